/*
 * Helpers for reading XML with an XmlReader: collecting the current node's attributes as
 * name/value pairs and skipping forward to the next element node.
 */
using System.Collections.Generic;
using System.Xml;

namespace TALDAVIA.Base {
    public static class XML {
        /// <summary>
        /// Equality and hashing use only Name, compared case-sensitively. Two attributes with the
        /// same name but different values therefore count as equal in sets and dictionaries.
        /// </summary>
        public class Attribute: System.IEquatable<Attribute> {
            public readonly string Name;
            public readonly string Value;

            public Attribute(string name, string value) {
                Name = name;
                Value = value;
            }

            public bool Equals(Attribute attribute) {
                return Name.Equals(attribute.Name);
            }

            public override bool Equals(object value) {
                if (!(value is Attribute))
                    return false;

                return Equals(value as Attribute);
            }

            public override int GetHashCode() {
                return Name.GetHashCode();
            }

            public override string ToString() {
                return Name + "=" + Value;
            }
        }

        /// <summary>
        /// Returns the attributes with names and values trimmed; a node with none gives an empty
        /// list. Afterwards the reader stays on the last attribute, not on the element.
        /// </summary>
        public static IList<Attribute> GetAttributes(XmlReader reader) {
            IList<Attribute> attributes = new List<Attribute>();

            if (reader.MoveToFirstAttribute()) {
                do {
                    attributes.Add(new Attribute(reader.Name.Trim(), reader.Value.Trim()));
                } while (reader.MoveToNextAttribute());
            }

            return attributes;
        }

        public static bool MoveToNextElement(XmlReader reader) {
            // Reads past text, end tags, comments and other non-element nodes. Returns true when
            // positioned on the next element, or false at the end of input.
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Element) {
                    return true;
                }
            }

            return false;
        }
    }
}
