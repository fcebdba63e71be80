/*
 * Each state value is a distinct single bit, so several states can be combined with bitwise OR.
 */
namespace Valdavan.UI
{
    public enum ButtonState //must be 32 bits
    {
        disabled = 0x0001,
        normal = 0x0002,
        hot = 0x0004,
        pressed = 0x0008,
        dropped = 0x0010,
        forceredraw = 0x0020,
        pushed = 0x0040
    }




}
