namespace Valdavan.WinApi
{
    /// <summary>
    /// Word helpers for message parameters, as the LOWORD and HIWORD macros: both unsigned.
    /// </summary>
    sealed class Common
    {
        public static int LoWord(int value)
        {
            return value & 0xFFFF;
        }

        public static int HiWord(int value)
        {
            return (value >> 16) & 0xFFFF;
        }

        private Common()
        {
        }
    }
}
