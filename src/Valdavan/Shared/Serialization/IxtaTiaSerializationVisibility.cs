 

/*
 * Enumerates four visibility levels, Hidden through Reference, valued zero to three.
 */
namespace Valdavan.Shared.Serialization
{
    enum IxtaTiaSerializationVisibility
    {
        Hidden,
        Content,
        Class,
        Reference
    }
}
