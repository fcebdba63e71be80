 
/*
 * Declares how a type writes itself to XML and reads itself back, each time through a shared
 * converter.
 */
using System.Xml;

namespace Valdavan.Shared.Serialization
{
    interface IIxtaTiaSerializable
    {
        void Deserialize(IxtaTiaObjectStringConverter converter, XmlTextReader xmlTextReader);
        void Serialize(IxtaTiaObjectStringConverter converter, XmlTextWriter xmlTextWriter);
    }
}
