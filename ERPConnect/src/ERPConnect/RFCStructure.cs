/*
 * A row or structure: one value per column of an RFCTableColumnCollection, turned into the row's
 * bytes (columns at their offsets) and back.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml;
using Support;

namespace ERPConnect
{
	public class RFCStructure : IXmlPersistable, IXmlRestorable, ICustomTypeDescriptor
	{
		private RFCTableColumnCollection _Columns;
		private Hashtable _Values = new Hashtable();
		internal RFCStructureCollection owner;

		public RFCStructure() : this(new RFCTableColumnCollection())
		{
		}

		public RFCStructure(RFCTableColumnCollection Columns)
		{
			_Columns = Columns;
		}

		public RFCTableColumnCollection Columns
		{
			get { return _Columns; }
		}

		/// <summary>Width of the row in bytes; 0 until the columns are aligned.</summary>
		public int Length
		{
			get { return _Columns.RowLength; }
		}

		internal static object DefaultValue(RFCTableColumn col)
		{
			switch (col.Type)
			{
				case RFCTYPE.INT:
				case RFCTYPE.INT1:
				case RFCTYPE.INT2: return 0;
				case RFCTYPE.FLOAT: return (double)0;
				case RFCTYPE.BCD: return Decimal.Zero;
				case RFCTYPE.BYTE: return new byte[col.Length];
				case RFCTYPE.XSTRING: return new byte[0];
				case RFCTYPE.STRUCTURE: return new RFCStructure(col.NestedColumns != null ? col.NestedColumns : new RFCTableColumnCollection());
				case RFCTYPE.ITAB: return new RFCTable(col.Name, col.NestedColumns != null ? col.NestedColumns : new RFCTableColumnCollection());
				default: return "";
			}
		}

		private object GetValue(RFCTableColumn col)
		{
			if (!_Values.ContainsKey(col))
				_Values[col] = DefaultValue(col);
			return _Values[col];
		}

		private void SetValue(RFCTableColumn col, object value)
		{
			object prev = _Values[col];
			_Values[col] = value;
			if (owner != null)
				owner.RaiseChanged(this, ((IList)_Columns).IndexOf(col), prev, value);
		}

		public object this[string Name]
		{
			get { return GetValue(_Columns[Name]); }
			set { SetValue(_Columns[Name], value); }
		}

		public object this[int Index]
		{
			get { return GetValue(_Columns[Index]); }
			set { SetValue(_Columns[Index], value); }
		}

		/// <summary>The row as bytes, each column at its offset.</summary>
		public byte[] ToByteArray()
		{
			byte[] buf = new byte[Length];
			WriteTo(buf);
			return buf;
		}

		private void WriteTo(byte[] buf)
		{
			foreach (RFCTableColumn col in _Columns)
			{
				object v = GetValue(col);
				byte[] b;
				switch (col.Type)
				{
					case RFCTYPE.STRUCTURE:
						((RFCStructure)v).WriteTo(buf);
						continue;
					case RFCTYPE.INT:
					case RFCTYPE.INT1:
					case RFCTYPE.INT2:
						b = RfcTypeRegistry.IntToByte(Convert.ToInt32(v), col.Length); break;
					case RFCTYPE.FLOAT:
						b = RfcTypeRegistry.DoubleToByte(Convert.ToDouble(v), col.Length); break;
					case RFCTYPE.BCD:
						b = RfcTypeRegistry.DecimalToByte(Convert.ToDecimal(v), col.Length, col.Decimals); break;
					case RFCTYPE.BYTE:
						b = (byte[])v; break;
					case RFCTYPE.CHAR:
					case RFCTYPE.NUM:
					case RFCTYPE.DATE:
					case RFCTYPE.TIME:
						b = RfcTypeRegistry.StrToByte(Convert.ToString(v), col.Length, col.Type); break;
					default:
						continue; // variable-length values travel as XML, not in the row
				}
				if (col.Offset < buf.Length)
					Array.Copy(b, 0, buf, col.Offset, Math.Min(Math.Min(b.Length, col.Length), buf.Length - col.Offset));
			}
		}

		/// <summary>Fills the values from the row's bytes.</summary>
		public void SetData(byte[] data)
		{
			foreach (RFCTableColumn col in _Columns)
			{
				if (col.Offset + col.Length > data.Length && col.Type != RFCTYPE.STRUCTURE)
					continue;
				object v;
				switch (col.Type)
				{
					case RFCTYPE.STRUCTURE:
						RFCStructure s = (RFCStructure)GetValue(col);
						s.SetData(data);
						continue;
					case RFCTYPE.INT:
					case RFCTYPE.INT1:
					case RFCTYPE.INT2:
						v = RfcTypeRegistry.ByteToInt(data, col.Offset, col.Length); break;
					case RFCTYPE.FLOAT:
						v = RfcTypeRegistry.ByteToDouble(data, col.Offset, col.Length); break;
					case RFCTYPE.BCD:
						v = RfcTypeRegistry.ByteToDecimal(data, col.Offset, col.Length, col.Decimals); break;
					case RFCTYPE.BYTE:
						byte[] b = new byte[col.Length];
						Array.Copy(data, col.Offset, b, 0, col.Length);
						v = b; break;
					case RFCTYPE.CHAR:
					case RFCTYPE.NUM:
					case RFCTYPE.DATE:
					case RFCTYPE.TIME:
						v = RfcTypeRegistry.ByteToStr(data, col.Offset, col.Length, col.Type); break;
					default:
						continue;
				}
				_Values[col] = v;
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < _Columns.Count; i++)
			{
				if (i > 0) sb.Append(';');
				sb.Append(Convert.ToString(this[i]));
			}
			return sb.ToString();
		}

		#region XML

		void IXmlPersistable.Write(XmlWriter writer)
		{
			writer.WriteStartElement("LINE");
			for (int i = 0; i < _Columns.Count; i++)
			{
				RFCTableColumn col = _Columns[i];
				writer.WriteStartElement(RfcTypeRegistry.CodeElementName(col.Name));
				object v = this[i];
				if (v is IXmlPersistable)
				{
					if (v is RFCTable)
						(((RFCTable)v).Columns as IXmlPersistable).Write(writer);
					((IXmlPersistable)v).Write(writer);
				}
				else
					writer.WriteValue(RfcTypeRegistry.BuildString(v, col.Type));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		void IXmlPersistable.Read(XmlReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.ReadStartElement();
				return;
			}
			reader.ReadStartElement();
			while (reader.IsStartElement())
			{
				string name = RfcTypeRegistry.DecodeElementName(reader.Name);
				RFCTableColumn col = FindColumn(name);
				if (col == null || reader.IsEmptyElement)
				{
					reader.Skip();
					continue;
				}
				object v = GetValue(col);
				if (v is IXmlPersistable)
				{
					reader.ReadStartElement();
					if (v is RFCTable && reader.IsStartElement())
					{
						RFCTableColumnCollection cols = new RFCTableColumnCollection();
						(cols as IXmlPersistable).Read(reader);
					}
					while (reader.IsStartElement())
						((IXmlPersistable)v).Read(reader);
					reader.ReadEndElement();
				}
				else
					_Values[col] = RfcTypeRegistry.DeBuildString(reader.ReadElementContentAsString(), col.Type);
			}
			reader.ReadEndElement();
		}

		private RFCTableColumn FindColumn(string name)
		{
			foreach (RFCTableColumn c in _Columns)
				if (c.Name == name) return c;
			return null;
		}

		void IXmlRestorable.Write(XmlWriter writer)
		{
			for (int i = 0; i < _Columns.Count; i++)
			{
				RFCTableColumn col = _Columns[i];
				writer.WriteStartElement(RfcTypeRegistry.EncodeLocalName(col.Name));
				object v = this[i];
				if (v is IXmlRestorable)
					((IXmlRestorable)v).Write(writer);
				else
					writer.WriteString(RfcTypeRegistry.BuildString(v, col.Type));
				writer.WriteEndElement();
			}
		}

		void IXmlRestorable.Read(XmlReader reader)
		{
			while (reader.IsStartElement())
			{
				RFCTableColumn col = FindColumn(RfcTypeRegistry.FromXmlElementName(reader.LocalName));
				if (col == null || reader.IsEmptyElement)
				{
					reader.Skip();
					continue;
				}
				object v = GetValue(col);
				if (v is IXmlRestorable)
				{
					reader.ReadStartElement();
					((IXmlRestorable)v).Read(reader);
					reader.ReadEndElement();
				}
				else
					_Values[col] = RfcTypeRegistry.DeBuildString(reader.ReadElementContentAsString(), col.Type);
			}
		}

		#endregion

		#region ICustomTypeDescriptor

		private class ColumnDescriptor : PropertyDescriptor
		{
			private RFCTableColumn col;
			public ColumnDescriptor(RFCTableColumn col) : base(col.Name, null) { this.col = col; }
			public override bool CanResetValue(object component) { return false; }
			public override Type ComponentType { get { return typeof(RFCStructure); } }
			public override object GetValue(object component) { return ((RFCStructure)component)[col.Name]; }
			public override bool IsReadOnly { get { return false; } }
			public override Type PropertyType { get { return RfcTypeRegistry.yq(col.Type); } }
			public override void ResetValue(object component) { }
			public override void SetValue(object component, object value) { ((RFCStructure)component)[col.Name] = value; }
			public override bool ShouldSerializeValue(object component) { return false; }
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			PropertyDescriptor[] p = new PropertyDescriptor[_Columns.Count];
			for (int i = 0; i < p.Length; i++) p[i] = new ColumnDescriptor(_Columns[i]);
			return new PropertyDescriptorCollection(p);
		}
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return ((ICustomTypeDescriptor)this).GetProperties(null); }
		AttributeCollection ICustomTypeDescriptor.GetAttributes() { return AttributeCollection.Empty; }
		string ICustomTypeDescriptor.GetClassName() { return GetType().Name; }
		string ICustomTypeDescriptor.GetComponentName() { return null; }
		TypeConverter ICustomTypeDescriptor.GetConverter() { return null; }
		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return null; }
		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return null; }
		object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return null; }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return EventDescriptorCollection.Empty; }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return EventDescriptorCollection.Empty; }
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }

		#endregion
	}
}
