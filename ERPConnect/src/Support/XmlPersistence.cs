/*
 * Two interfaces with identical XmlWriter Write and XmlReader Read members; neither extends the
 * other.
 */
using System.Xml;

namespace Support
{
    internal interface IXmlPersistable
    {
        void Write(XmlWriter writer);
        void Read(XmlReader reader);
    }

    internal interface IXmlRestorable
    {
        void Write(XmlWriter writer);
        void Read(XmlReader reader);
    }
}
