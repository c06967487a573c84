using System;
using System.Collections;
using System.Xml;
using Support;

namespace ERPConnect
{
	/// <summary>The tables of a function.</summary>
	public class RFCTableCollection : CollectionBase, IXmlPersistable
	{
		public RFCTable Add(string Name)
		{
			RFCTable t = new RFCTable(Name);
			List.Add(t);
			return t;
		}

		public void Add(RFCTable Table)
		{
			List.Add(Table);
		}

		public RFCTable this[int Index]
		{
			get { return (RFCTable)List[Index]; }
		}

		public RFCTable this[string Name]
		{
			get
			{
				string key = Name.ToUpper().Trim();
				foreach (RFCTable t in List)
					if (t.Name == key) return t;
				throw new IndexOutOfRangeException(String.Format(Messages.CouldnotfindElement_0, key));
			}
		}

		void IXmlPersistable.Write(XmlWriter writer)
		{
			foreach (RFCTable t in List)
			{
				writer.WriteStartElement(RfcTypeRegistry.ToXmlElementName(t.Name));
				(t.Columns as IXmlPersistable).Write(writer);
				(t as IXmlPersistable).Write(writer);
				writer.WriteEndElement();
			}
		}

		void IXmlPersistable.Read(XmlReader reader)
		{
			while (reader.IsStartElement())
			{
				string name = RfcTypeRegistry.FromXmlElementName(reader.Name);
				if (reader.IsEmptyElement)
				{
					reader.ReadStartElement();
					Add(name);
					continue;
				}
				reader.ReadStartElement();
				RFCTableColumnCollection cols = new RFCTableColumnCollection();
				(cols as IXmlPersistable).Read(reader);
				RFCTable t = new RFCTable(name, cols);
				(t as IXmlPersistable).Read(reader);
				Add(t);
				reader.ReadEndElement();
			}
		}
	}
}
