using System.Xml;
using ERPConnect;

namespace Support
{
	/// <summary>Reading the XML of server functions and BW cubes.</summary>
	internal class XmlHelper
	{
		private RFCFunction function;
		private R3Connection connection;
		private string tid;

		internal XmlHelper(RFCFunction Function, R3Connection Connection, string TID)
		{
			function = Function;
			connection = Connection;
			tid = TID;
		}

		/// <summary>The SOAP-over-HTTP call: not available without an HTTP endpoint of the SAP system.</summary>
		internal void GetResponse()
		{
			throw new ERPException(Messages.Typenotsupportedinthiscontext);
		}

		internal static XmlNode GetFirstChildNode(XmlNode node, string name)
		{
			if (node == null) return null;
			foreach (XmlNode c in node.ChildNodes)
				if (c.Name == name) return c;
			return null;
		}

		internal static string GetAttValueString(XmlNode node, string name)
		{
			XmlAttribute a = node.Attributes == null ? null : node.Attributes[name];
			return a == null ? "" : a.Value;
		}

		internal static XmlNode GetNode(XmlNode node, string name)
		{
			return GetFirstChildNode(node, name);
		}

		internal static string GetNodeText(XmlNode node, string name)
		{
			XmlNode c = GetFirstChildNode(node, name);
			return c == null ? "" : c.InnerText;
		}
	}
}
