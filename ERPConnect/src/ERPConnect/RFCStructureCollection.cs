using System.Collections;
using System.Xml;
using Support;

namespace ERPConnect
{
	/// <summary>The rows of an RFCTable.</summary>
	public class RFCStructureCollection : CollectionBase, IXmlPersistable, IXmlRestorable
	{
		public delegate void m(RFCStructureCollection Collection, RFCStructure Row, int Index);
		public delegate void l(RFCStructureCollection Collection, RFCStructure Row, int Index, int Column, object PreviousValue, object CurrentValue);
		public delegate void n(RFCStructureCollection Collection, int Index);

		public event m NewRowAdded;
		public event l StructureElementChanged;
		public event n RowDeleted;

		private RFCTableColumnCollection _Columns;

		public RFCStructureCollection(RFCTableColumnCollection Columns)
		{
			_Columns = Columns;
		}

		public RFCStructure Add()
		{
			RFCStructure row = new RFCStructure(_Columns);
			Add(row);
			return row;
		}

		public void Add(RFCStructure Row)
		{
			Row.owner = this;
			List.Add(Row);
		}

		/// <summary>Appends a row read from native bytes.</summary>
		internal void km(byte[] data)
		{
			RFCStructure row = new RFCStructure(_Columns);
			row.SetData(data);
			Add(row);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			if (NewRowAdded != null) NewRowAdded(this, (RFCStructure)value, index);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			if (RowDeleted != null) RowDeleted(this, index);
		}

		internal void RaiseChanged(RFCStructure row, int column, object prev, object cur)
		{
			if (StructureElementChanged != null) StructureElementChanged(this, row, List.IndexOf(row), column, prev, cur);
		}

		public RFCStructure this[int Index]
		{
			get { return (RFCStructure)List[Index]; }
		}

		public object this[int RowIndex, int ColIndex]
		{
			get { return this[RowIndex][ColIndex]; }
			set { this[RowIndex][ColIndex] = value; }
		}

		public object this[int RowIndex, string ColName]
		{
			get { return this[RowIndex][ColName]; }
			set { this[RowIndex][ColName] = value; }
		}

		void IXmlPersistable.Write(XmlWriter writer)
		{
			foreach (IXmlPersistable row in List) row.Write(writer);
		}

		void IXmlPersistable.Read(XmlReader reader)
		{
			Clear();
			while (reader.IsStartElement("LINE"))
			{
				RFCStructure row = Add();
				((IXmlPersistable)row).Read(reader);
			}
		}

		void IXmlRestorable.Write(XmlWriter writer)
		{
			foreach (IXmlRestorable row in List)
			{
				writer.WriteStartElement("item");
				row.Write(writer);
				writer.WriteEndElement();
			}
		}

		void IXmlRestorable.Read(XmlReader reader)
		{
			Clear();
			while (reader.IsStartElement("item"))
			{
				RFCStructure row = Add();
				if (reader.IsEmptyElement) { reader.ReadStartElement(); continue; }
				reader.ReadStartElement();
				((IXmlRestorable)row).Read(reader);
				reader.ReadEndElement();
			}
		}
	}
}
