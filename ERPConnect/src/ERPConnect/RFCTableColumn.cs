/*
 * Describes one column of an RFC table or structure: name, type, length, offset and decimals, plus
 * an optional tag and nested columns for structure or table-typed columns. Every constructor and
 * the Name setter trim and upper-case the name. The IXmlPersistable members write a column as one
 * element with its settings as attributes and its nested columns inside. They read that shape
 * back, recursing through the nested collection.
 */
using System;
using System.Xml;

using ERPConnect;
using Support;


namespace ERPConnect
{
	/// <summary>
	/// Defines a column in an Internal Table
	/// </summary>
	public class RFCTableColumn: IXmlPersistable
	{
	
		#region Data

		private string _Name = "";
		/// <summary>
		/// A column left unset defaults to length 1, no decimals, offset 0 and type CHAR.
		/// </summary>
		private int _Length = 1;
		private int _Decimals = 0;
		private int _Offset = 0;
		private RFCTYPE _Type = RFCTYPE.CHAR;
		private object _Tag = null;
		private RFCTableColumnCollection _NestedColumns = null;
		private bool _IsNonStructureLineType = false;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a column with the given name
		/// </summary>
		/// <param name="Name">Name of the column</param>
		public RFCTableColumn(String Name)
		{
			this._Name = Name.Trim().ToUpper();
		}

		internal RFCTableColumn(String name, int length, int decimals, RFCTYPE type, int offset)
		{
			this._Offset = offset;
			this._Name = name.Trim().ToUpper();
			this._Length = length;
			this._Decimals = decimals;
			this._Type = type;
		}

		internal RFCTableColumn(String name, int length, int decimals, RFCTYPE type, int offset, object tag)
		{
			this._Offset = offset;
			this._Name = name.Trim().ToUpper();
			this._Length = length;
			this._Decimals = decimals;
			this._Type = type;
			this._Tag = tag;
		}

		/// <summary>
		/// Creates a column with name, length, decimals and type
		/// </summary>
		/// <param name="Name">Name of the column</param>
		/// <param name="Length">Length of the column</param>
		/// <param name="Decimals">Decimals of the column</param>
		/// <param name="Type">Type of the column</param>
		public RFCTableColumn(string Name, int Length, int Decimals, RFCTYPE Type)
		{
			this._Name		= Name.Trim().ToUpper();
			this._Length	= Length;
			this._Decimals	= Decimals;
			this._Type		= Type;
		}

		/// <summary>
		/// Creates a column with name, length and type
		/// </summary>
		/// <param name="Name">Name of the column</param>
		/// <param name="Length">Length of the column</param>
		/// <param name="Type">Type of the column</param>
		public RFCTableColumn(string Name, int Length, RFCTYPE Type)
		{
			this._Name		= Name.Trim().ToUpper();
			this._Length	= Length;
			this._Decimals	= 0;
			this._Type		= Type;
		}

		#endregion


		#region Public Properties

		/// <summary>
		/// Name
		/// </summary>
		public string Name 
		{
			get {return _Name;}
			set {_Name = value.ToUpper().Trim();}
		}

		/// <summary>
		/// Length
		/// </summary>
		public int Length 
		{
			get {return _Length;}
			set {_Length = value;}
		}
	
		/// <summary>
		/// Offset
		/// </summary>
		public int Offset 
		{
			get {return _Offset;}
			set {_Offset = value;}
		}
		
		/// <summary>
		/// Decimals
		/// </summary>
		public int Decimals 
		{
			get {return _Decimals;}
			set {_Decimals = value;}
		}

		/// <summary>
		/// Type
		/// </summary>
		public RFCTYPE Type 
		{
			get {return _Type;}
			set {_Type = value;}
		}

		/// <summary>
		/// Tag
		/// </summary>
		public object Tag
		{
			get {return _Tag;}
			set {_Tag = value;}
		}

		/// <summary>
		/// NestedColumns
		/// </summary>
		public RFCTableColumnCollection NestedColumns
		{
			get {return _NestedColumns;}
			set {_NestedColumns = value;}
		}
		
		/// <summary>
		/// IsNonStructureLineType
		/// </summary>
		public bool IsNonStructureLineType
		{
			get {return _IsNonStructureLineType;}
			set {_IsNonStructureLineType = value;}
		}

		#endregion


		#region XML Serialization

		void IXmlPersistable.Write(System.Xml.XmlWriter writer)
		{
			// The name goes through CodeElementName before it becomes the element name, and Read
			// reverses this with DecodeElementName.
			string encname = RfcTypeRegistry.CodeElementName(this._Name);

			writer.WriteStartElement( encname );
			writer.WriteAttributeString( SM.ATT_TYPE, this._Type.ToString() );
			writer.WriteAttributeString( SM.ATT_LENGTH, this._Length.ToString() );
			writer.WriteAttributeString( SM.ATT_OFFSET, this._Offset.ToString() );
			writer.WriteAttributeString( SM.ATT_DECIMALS, this._Decimals.ToString() );
			// A null tag is written as an empty attribute.
			writer.WriteAttributeString( SM.ATT_TAG, this._Tag == null? string.Empty: this._Tag.ToString() );
			writer.WriteAttributeString( SM.ATT_NONSTRUCTURELINETYPE, this._IsNonStructureLineType.ToString());

			// Nested columns are written only when the collection exists and implements
			// IXmlPersistable.
			IXmlPersistable ret = this._NestedColumns as IXmlPersistable;
			if( ret != null )
			{
				ret.Write( writer );
			}

			writer.WriteEndElement();
		}

		void IXmlPersistable.Read( System.Xml.XmlReader reader )
		{
			// Nothing is read or consumed unless the reader is positioned on a start element.
			if( reader.IsStartElement() )
			{
				this._Name = RfcTypeRegistry.DecodeElementName( reader.Name );
                
				string strType = reader.GetAttribute( SM.ATT_TYPE );
				// A missing or empty attribute leaves the current value in place. A present one
				// must parse, since Enum.Parse is case-sensitive and it and Int32.Parse throw on
				// text they cannot read.
				if( !String.IsNullOrEmpty( strType ) )
				{
					this._Type = (RFCTYPE)Enum.Parse( typeof( RFCTYPE ), strType );
				}
				string strLength = reader.GetAttribute( SM.ATT_LENGTH );
				if( !String.IsNullOrEmpty( strLength ) )
				{
					this._Length = Int32.Parse( strLength );
				}
				string strOffset = reader.GetAttribute( SM.ATT_OFFSET );
				if( !String.IsNullOrEmpty( strOffset ) )
				{
					this._Offset = Int32.Parse( strOffset );
				}
				string strDecimals = reader.GetAttribute( SM.ATT_DECIMALS );
				if( !String.IsNullOrEmpty( strDecimals ) )
				{
					this._Decimals = Int32.Parse( strDecimals );
				}
				// The tag always comes back as the attribute string, or null when absent, whatever
				// object type was stored before writing.
				this._Tag = reader.GetAttribute( SM.ATT_TAG );
                
				string strIsNonStructureLineType = reader.GetAttribute( SM.ATT_NONSTRUCTURELINETYPE );
				if( !String.IsNullOrEmpty( strIsNonStructureLineType ) )
				{
					this._IsNonStructureLineType = Boolean.Parse( strIsNonStructureLineType );
				}

				// An empty element is consumed with ReadStartElement so the reader moves past it.
				if( reader.IsEmptyElement )
				{
					reader.ReadStartElement();
				}
				else
				{
					// Only STRUCTURE and ITAB columns read their content as a nested column
					// collection between the start and end tags. For other types, Skip consumes
					// the element and all its content.
					if( (this._Type == RFCTYPE.STRUCTURE) || (this._Type == RFCTYPE.ITAB) )
					{
						reader.ReadStartElement();

						RFCTableColumnCollection nested = new RFCTableColumnCollection();
						((IXmlPersistable)nested).Read( reader );
						this._NestedColumns = nested;

						reader.ReadEndElement();
					}
					else
					{
						reader.Skip();
					}
				}
			}
		}

		#endregion


	}
}
