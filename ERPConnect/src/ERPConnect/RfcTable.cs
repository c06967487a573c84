/*
 * Describes a table's column layout, computes byte offsets so that each field lands on its natural
 * boundary, and moves rows between managed row collections and native tables. Column layouts come
 * either from callers, from XML, or from a data-dictionary function that is executed once per
 * structure and re-executed recursively for nested structures and inner tables. RFCTable owns one
 * RFCTableColumnCollection and one row collection built on it, and forwards row add, change and
 * delete notifications as ListChanged events for data binding. Native use follows a fixed order:
 * AllocateNativeTable, then the native call, then ReadNativeRows, then FreeNativeTable. Rows can
 * also be copied into DataTables, optionally filtered with a DataTable select expression.
 */
using System;
using System.Data;
using System.Xml;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

// Core SAP RFC implementation
namespace ERPConnect
{
	/// <summary>
	/// The RFCTableColumnCollection manages the columndefinition of a RFCTable
	/// </summary>
	public class RFCTableColumnCollection :CollectionBase, Support.IXmlPersistable
	{

		private string abapStructureName	= ""; // ABAPStructureName
		private int fixedLength		= 0;  // FixedLength
		/// <summary>
		/// Largest alignment of any column, where a nested column counts with its own collection's
		/// maximum; ComputeAlignment sets it and AlignOffsets uses it to pad the start and total
		/// width, and the initial 1 keeps AlignTo from taking a modulo by zero.
		/// </summary>
		private int maxAlignment	= 1;

		public string ABAPStructureName
		{
			get
			{
				return abapStructureName;
			}
			set
			{
				// Stored trimmed and upper-cased; LoadColumnsFromFunction and the XML reader
				// assign the field directly, so names from those paths are not normalised here.
				abapStructureName = value.Trim().ToUpper();
			}
		}
	
	
		/// <summary>
		/// Same value as FixedLength: the row width in bytes, set by AlignOffsets, by the
		/// dictionary load or by XML.
		/// </summary>
		public int RowLength
		{
			get
			{
				return fixedLength;
			}
		}

		public int FixedLength
		{
			get
			{
				return fixedLength;
			}
			set
			{
				fixedLength = value;
			}
		}

		public virtual RFCTableColumn this[int Index]
		{
			get
			{
				return (RFCTableColumn)List[Index];
			}
		}

		public virtual RFCTableColumn this[string Name]
		{
			get
			{
				// The lookup name is upper-cased but the stored names are compared exactly, so a
				// column stored in lower case is never found; with duplicate names the first match
				// wins, and a miss throws.
				Name = Name.ToUpper();
				for(int i=0;i<Count;i++)
				{
					if(this[i].Name==Name)
						return this[i];
				}
				throw new Exception(string.Format(Messages.CouldnotfindElement_0,Name));
			}
		}

		/// <summary>
		/// Returns a copy that is one element longer; the extra unnamed BYTE element of 64 bytes
		/// starts at fixedLength, right after the last real field, which matches the extra 64 bytes
		/// AllocateNativeTable adds to each native line.
		/// </summary>
		private RFC_TYPE_ELEMENT[] AppendTerminator(RFC_TYPE_ELEMENT[] Elements)
		{
			RFC_TYPE_ELEMENT[] coll	= new RFC_TYPE_ELEMENT[Elements.Length+1];
			Array.Copy(Elements,coll,Elements.Length);
			coll[Elements.Length].decimals		= 0;
			coll[Elements.Length].length		= 64;
			coll[Elements.Length].name			= String.Empty;
			coll[Elements.Length].offset		= fixedLength;
			coll[Elements.Length].type			= RFCTYPE.BYTE;
			return coll;
		}

		/// <summary>
		/// Copies each column's name, type, length, decimals and offset into native element
		/// records, appends the trailing element and registers the layout under typeName; returns 0
		/// when registration fails, so callers must treat 0 as no handle.
		/// </summary>
		internal int CreateTypeHandle(string typeName)
		{			
			int TypeHandle=0;

			// create copy of columndefinition
			RFC_TYPE_ELEMENT[] Elements	= new RFC_TYPE_ELEMENT[Count];
			for(int c=0;c<Count; c++)
			{
				Elements[c].decimals	= this[c].Decimals;
				Elements[c].length		= this[c].Length;
				Elements[c].name		= this[c].Name;
				Elements[c].offset		= this[c].Offset;
				Elements[c].type		= this[c].Type;
			}

			Elements	= AppendTerminator(Elements);
			RFC_RC rc	= (RFC_RC)Support.RfcNativeMethods.RfcInstallStructure(typeName,Elements,Elements.Length,ref TypeHandle);
			if(rc!=RFC_RC.RFC_OK)
			{
				return 0;
			}
			return TypeHandle;

		}

		/// <summary>
		/// Searches depth first through nested collections and returns true as soon as any column
		/// at any depth is an inner table, string or xstring; an empty collection returns false.
		/// </summary>
		internal bool HasVariableLength()
		{
			foreach(RFCTableColumn Element in List)
			{
				if(Element.NestedColumns!=null)
					if(Element.NestedColumns.HasVariableLength())
						return true;

				if(Element.Type  == RFCTYPE.ITAB
					||Element.Type==RFCTYPE.STRING
					||Element.Type==RFCTYPE.XSTRING)
					return true;
			}
			return false;
		}

		public virtual void Add(RFCTableColumn NewParameter)
		{
			//      Add the new parameter StructureElements to Coll
			List.Add(NewParameter);
		}

		public virtual void Add(string Name, int Length, int Decimals, RFCTYPE Type, int Offset)
		{
			//      Add the new parameter StructureElements to Coll
			List.Add(new RFCTableColumn(Name,Length,Decimals,Type,Offset));
		}

		internal void AddColumnWithValue(string name, int length, int decimals, RFCTYPE type, int offset, object value)
		{
			//      Add the new parameter StructureElements to Coll
			List.Add(new RFCTableColumn(name,length,decimals,type,offset,value));
		}

		public virtual void Add(string Name, int Length, int Decimals, RFCTYPE Type)
		{
			//      Add the new parameter StructureElements to Coll
			List.Add(new RFCTableColumn(Name,Length,Decimals,Type));
		}

		public virtual void Add(string Name, int Length, RFCTYPE Type)
		{
			//      Add the new parameter StructureElements to Coll
			List.Add(new RFCTableColumn(Name,Length,Type));
		}

		/// <summary>
		/// Rounds up to the next multiple, e.g. AlignTo(13,4): remainder 1, result 13-1+4 = 16;
		/// AlignTo(12,4) stays 12.
		/// </summary>
		private static int AlignTo(int value, int alignment)
		{
			int remainder = value % alignment;
			if(remainder==0)
				return value;
			else
				return value-remainder+alignment;
		}

		/// <summary>
		/// Character-like types need 2-byte alignment only in Unicode layouts; types not listed
		/// here, such as STRUCTURE, throw, so columns of those types must carry NestedColumns to
		/// reach the nested branch instead.
		/// </summary>
		private static int GetAlignment(RFCTYPE type, bool isUnicode)
		{
			switch(type)
			{
				case RFCTYPE.BCD: return 1;
				case RFCTYPE.BYTE: return 1;
				case RFCTYPE.CHAR: return isUnicode ? 2 : 1;
				case RFCTYPE.DATE: return isUnicode ? 2 : 1;
				case RFCTYPE.FLOAT: return 8;
				case RFCTYPE.INT: return 4;
				case RFCTYPE.INT1: return 1;
				case RFCTYPE.INT2: return 2;
				case RFCTYPE.ITAB: return 8;
				case RFCTYPE.NUM: return isUnicode ? 2 : 1;
				case RFCTYPE.STRING: return 4;
				case RFCTYPE.TIME: return isUnicode ? 2 : 1;
				case RFCTYPE.XSTRING: return 4;
				default: throw new ERPException(Support.StringTable.TextAt21366Len92()+type.ToString());
			}
		}

		/// <summary>
		/// ComputeAlignment must run first because AlignOffsets reads maxAlignment of this
		/// collection and of every nested collection.
		/// </summary>
		public void Align(bool isUnicode)
		{
			ComputeAlignment(isUnicode);
			AlignOffsets(0,isUnicode);
		}


		internal void AlignDefault()
		{
			Align(Support.RfcTypeRegistry.UseUnicode);
		}

		/// <summary>
		/// Resets maxAlignment and recurses into nested collections before reading their maximum,
		/// so each level reflects its deepest members.
		/// </summary>
		private void ComputeAlignment(bool isUnicode)
		{
			maxAlignment=1;

			int alignment;
			foreach(RFCTableColumn Element in List)
			{
				if(Element.NestedColumns==null)
					alignment = GetAlignment(Element.Type,isUnicode);
				else
				{
					Element.NestedColumns.ComputeAlignment(isUnicode);
					alignment = Element.NestedColumns.maxAlignment;
				}

				if(alignment > maxAlignment)
					maxAlignment = alignment;
			}
		}

		/// <summary>
		/// Assigns each column's Offset and recomputes fixedLength; offsets of nested columns are
		/// absolute within the outer row, not relative to their parent.
		/// </summary>
		private void AlignOffsets(int startOffset, bool isUnicode)
		{
			// Example without Unicode: columns CHAR(3), INT(4) and FLOAT(8) give maxAlignment 8;
			// CHAR sits at 0, INT is padded from 3 to 4, FLOAT sits at 8, the end is 16, and
			// fixedLength = AlignTo(16,8)-0 = 16.
			startOffset = AlignTo(startOffset,maxAlignment);
			int offset = startOffset;

			foreach(RFCTableColumn Element in List)
			{
				if(Element.NestedColumns==null)
				{
					int size = GetAlignment(Element.Type,isUnicode);
					offset = AlignTo(offset,size);
				}
				else
				{
					Element.NestedColumns.AlignOffsets(offset,isUnicode);
					// The nested collection has already padded its start to its own maxAlignment,
					// so the first nested column's offset becomes the parent's offset, and the
					// parent's Length becomes the nested width including any trailing padding.
					offset = Element.NestedColumns[0].Offset;
					Element.Length = Element.NestedColumns.fixedLength;
				}

				Element.Offset = offset;
				offset += Element.Length;
			}
			// Width is measured from the padded start, so a nested collection starting at 4 with
			// its last field ending at 14 and maxAlignment 8 gets AlignTo(14,8)-4 = 12.
			fixedLength = AlignTo(offset,maxAlignment)-startOffset;
		}


		/// <summary>
		/// Runs the dictionary function for one structure and builds its columns, recursing for
		/// referenced inner tables; the same function object is reused for every nested call, so
		/// its tables are reset before any recursion.
		/// </summary>
		internal static RFCTableColumnCollection LoadColumnsFromFunction(string structureName, RFCFunction function)
		{

			function.Exports[Support.StringTable.ReadStringAt1600Len14()].ParamValue=structureName;
			function.Execute();


			RFCStructure DDIF_RETURN = function.Imports[Support.StringTable.ReadStringAt4980Len12()].ToStructure();

			byte[] len;
			// The byte adjustment applies only when a codepage is set and, after trimming, equals
			// one specific value; in every other case the length bytes are left as read.
			if(!(function.Connection.Codepage==null || function.Connection.Codepage.Trim()!=Support.StringTable.TextAt1270Len8()))
			{
				len = (byte[])DDIF_RETURN[Support.StringTable.TextAt19532Len12()];
				len[1] <<= 1; // we have to double the length
			}

			string name 		= ((string)DDIF_RETURN[Support.StringTable.TextAt19178Len14()]).ToUpperInvariant().Trim();

			// The other value is necessary to determine if the table has no fields
			string AbapStruct	= ((string)DDIF_RETURN[Support.StringTable.TextAt18740Len14()]).ToUpperInvariant().Trim();



			RFCTable DDIF_FIELDINFO		= function.Tables[Support.StringTable.TextAt11718Len14()];

			// Replaces the result table with an empty one of the same name and layout, so a
			// recursive run of this function does not append to the rows held in DDIF_FIELDINFO,
			// which still refers to this call's rows.
			function.Tables.Clear();
			function.Tables.Add(new RFCTable(DDIF_FIELDINFO.Name,DDIF_FIELDINFO.Columns));


			RFCTableColumnCollection Columns = new RFCTableColumnCollection();
			Columns.abapStructureName	= structureName;
			// The total row width is taken from the return structure, not computed from the
			// fields; Align recomputes it later only if RowLength is 0 when a native table is
			// allocated.
			Columns.fixedLength			= Support.RfcTypeRegistry.xt((byte[])DDIF_RETURN[Support.StringTable.TextAt19532Len12()]);


			// Checks the field table's column layout, not its rows, for one particular column
			// name; ReadFields then prefers that column as the length source.
			bool hasExtendedLength = false;
			for(int i=0;i<DDIF_FIELDINFO.Columns.Count;i++)
			{
				hasExtendedLength = (DDIF_FIELDINFO.Columns[i].Name == Support.StringTable.TextAt18358Len18());
				if(hasExtendedLength) break;
			}

			#region No columns in structure ?

			// When either return value indicates a flat field list, the field rows are read
			// directly as this collection's columns.
			if(AbapStruct==Support.StringTable.LoadText221() || String.IsNullOrEmpty(name))
			{
				Columns.ReadFields(DDIF_FIELDINFO,0,0,function,hasExtendedLength);
			}
			else
			{
				bool isNonStructure = false;
				// Exactly one field row with a non-zero length, or with a type text other than one
				// fixed value, marks a line type that is not a structure; with zero or several
				// rows the code falls through to the recursive branch.
				if(DDIF_FIELDINFO.RowCount==1)
				{
					int len1 = Support.RfcTypeRegistry.xu((byte[])DDIF_FIELDINFO[0,Support.StringTable.TextAt17738Len16()]);
					string fn = ((string)DDIF_FIELDINFO[0,Support.StringTable.LoadText211()]).Trim().ToUpper();

					isNonStructure = (len1>0 || fn != Support.StringTable.ReadStringAt48Len2());
				}
				#endregion
				if(isNonStructure)
				{
					Columns.ReadFields(DDIF_FIELDINFO,0,0,function,hasExtendedLength);
					// Flags the single read column so that later code can tell the line is a plain
					// value and not a structure field.
					Columns[0].IsNonStructureLineType = true;
				}
				else
				{
					// Sub Structure ?
					RFCTableColumnCollection SubColumns = LoadColumnsFromFunction(name,function);

					// either new object or the same as above
					if(SubColumns.abapStructureName==name)
						Columns = SubColumns;

					else
					{
						// When the recursive load returns a different structure name, its columns
						// are wrapped in one ITAB column sized by this structure's width and
						// flagged as a non-structure line type.
						RFCTableColumn oSubCol			= new RFCTableColumn(name,Columns.fixedLength,RFCTYPE.ITAB);
						oSubCol.NestedColumns			= SubColumns;
						oSubCol.IsNonStructureLineType	= true;
						Columns.Add(oSubCol);
					}
				}
			}


			return Columns;
		}

		/// <summary>
		/// Consumes field rows starting at rowIndex and returns the index of the first row it did
		/// not consume, so a caller reading a nested structure can continue after the nested
		/// fields.
		/// </summary>
		private int ReadFields(RFCTable fieldTable, int rowIndex, int maxOffset, RFCFunction function, bool hasExtendedLength)
		{
			for(;rowIndex<fieldTable.RowCount;)
			{
				RFCStructure DDIFFIELD = fieldTable.Rows[rowIndex];

				// intlen is passed as the column's offset and intlen+extlen bounds a nested read,
				// e.g. a structure field at 10 with length 8 gives maxOffset 18: a child at 10
				// with length 4 ends at 14 and is read, a following field at 18 with length 2 ends
				// at 20 and stops the loop.
				int intlen	= Support.RfcTypeRegistry.xt((byte[])DDIFFIELD[Support.StringTable.ReadStringAt2972Len12()]);
				int extlen	= 0;
				if(hasExtendedLength)
					extlen = Support.RfcTypeRegistry.xt((byte[])DDIFFIELD[Support.StringTable.TextAt18358Len18()]);
				// When the extended length is absent or zero, the other length field is used; a
				// row that still reports length 0 is skipped.
				if(extlen == 0)
					extlen = Support.RfcTypeRegistry.xu((byte[])DDIFFIELD[Support.StringTable.TextAt16412Len16()]);

				// different tables (not multipe structure-definitions of one sturucture)
				// can be read this way
				if(maxOffset > 0 && intlen + extlen > maxOffset)
					break;

				if(extlen == 0)
				{
					// This is not an extended structure, increment the counter
					// and proceed normally
					rowIndex++;
				}
				else
				{
					string fieldname	= ((string)DDIFFIELD[Support.StringTable.ReadStringAt3384Len18()]).Trim();
					int    type			= ((byte[])DDIFFIELD[Support.StringTable.ReadStringAt10738Len16()])[0];

					RFCTYPE rfctype;
					try
					{
						// A type text that cannot be mapped is rethrown with the structure name
						// and field name added to the message, so the failing dictionary entry can
						// be identified.
						rfctype		= Support.RfcTypeRegistry.yp((string)DDIFFIELD[Support.StringTable.LoadText211()]);
					}
					catch(ERPException ex)
					{
						string name = (string)DDIFFIELD[Support.StringTable.ReadStringAt1600Len14()];
						throw new ERPException(Support.StringTable.TextAt28142Len52()+name+Support.StringTable.TextAt21652Len4() +fieldname+Support.StringTable.TextAt14560Len8() +ex.Message);
					}
					string reftable		= ((string)DDIFFIELD[Support.StringTable.LoadText302()]).Trim();

					RFCTableColumn myColumn = new RFCTableColumn(fieldname, extlen, type, rfctype, intlen);



					if(rfctype == RFCTYPE.STRUCTURE)
					{
						RFCTableColumnCollection MyColumnColl = new RFCTableColumnCollection();
						MyColumnColl.abapStructureName	= reftable;
						MyColumnColl.fixedLength		= extlen;
						// The nested collection reads the rows that follow the structure row up to
						// the structure's end, and its returned index becomes this loop's
						// position, so those rows are not read a second time at this level.
						rowIndex					= MyColumnColl.ReadFields(fieldTable, rowIndex+1, intlen+extlen, function, hasExtendedLength);
						myColumn.NestedColumns	= MyColumnColl;
					}
					else if(rfctype == RFCTYPE.ITAB)
					{
						// An inner table field has no rows of its own here, so its columns come
						// from a separate dictionary run for the referenced table.
						myColumn.NestedColumns = LoadColumnsFromFunction(reftable,function);
						rowIndex++;
					}
					else
					{
						// Unnamed fields take the type's name and are flagged as a non-structure
						// line type, so the column can still be found by name.
						if(String.IsNullOrEmpty(myColumn.Name))
						{
							myColumn.Name=rfctype.ToString();
							myColumn.IsNonStructureLineType =true;
						}
						rowIndex++;
					}

					this.Add(myColumn);

				}
			}
			return rowIndex;
		}
		#region IXmlSerializable Members

		/// <summary>
		/// Needed for exporting to Xml
		/// </summary>
		/// <param name="writer"></param>
		void Support.IXmlPersistable.Write(XmlWriter writer)
		{
			// Writes one element with the row width and structure name as attributes, followed by
			// each column's own XML as child elements.
			writer.WriteStartElement(Support.StringTable.ReadStringAt1298Len18());
			writer.WriteAttributeString(Support.StringTable.TextAt20900Len22(),fixedLength.ToString());
			writer.WriteAttributeString(Support.StringTable.TextAt13706Len34(),abapStructureName);
			foreach(Support.IXmlPersistable s in this)
			{
				s.Write(writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Does nothing unless the reader is positioned on the expected start element; a missing
		/// width attribute keeps the current fixedLength and a missing name becomes empty.
		/// </summary>
		void Support.IXmlPersistable.Read(XmlReader reader)
		{
			if(reader.IsStartElement(Support.StringTable.ReadStringAt1298Len18()))
			{
				string strN	= reader.GetAttribute(Support.StringTable.TextAt20900Len22());
				if(!String.IsNullOrEmpty(strN))
				{
					fixedLength 		= int.Parse(strN);
				}
				abapStructureName		= reader.GetAttribute(Support.StringTable.TextAt13706Len34());
				if(abapStructureName==null)
				{
					abapStructureName	= string.Empty;
				}


				// A self-closing element has no columns; otherwise every child start element is
				// read as a column and appended until the end tag is consumed.
				if(reader.IsEmptyElement)
				{
					reader.ReadStartElement();
				}
				else
				{
					reader.ReadStartElement();
					while(reader.IsStartElement())
					{
						RFCTableColumn myColumn	= new RFCTableColumn(string.Empty);
						((Support.IXmlPersistable)myColumn).Read(reader);
						Add(myColumn);
					}
					reader.ReadEndElement();
				}
			}
		}

		#endregion
	}


	/// <summary>
	/// A RFCTable-object can be filled from/transferred to a SAP System
	/// </summary>
	public class RFCTable :IEnumerable,ICollection,Support.IXmlPersistable,Support.IXmlRestorable,ITypedList,IDisposable,IList,IBindingList
	{
		// *****
		// Only used for runtime. Never stored on disk.
		// *****
		internal IntPtr tableHandle					= IntPtr.Zero;
		/// <summary>
		/// Always non-null and shared with the row collection created in each constructor.
		/// </summary>
		private RFCTableColumnCollection tableColumns = new RFCTableColumnCollection();
		private string tableName	="";
		/// <summary>
		/// Text returned by ToString; set through Xmldata and empty by default.
		/// </summary>
		private string xmlData=	string.Empty;

		#region internal propeties

		// ******
		// Internal
		// ******
		internal string Xmldata
		{
			get{return xmlData;}
			set{xmlData = value;}
		}

		/// <summary>
		/// Same value as RowLength(); the null checks return 0 and ignore writes when there is no
		/// column collection.
		/// </summary>
		internal int FixedLength
		{
			get
			{
				if(tableColumns!=null)
					return tableColumns.FixedLength;
				else
					return 0;
			}
			set
			{
				if(tableColumns!=null)
					tableColumns.FixedLength = value;
			}
		}

		#endregion


		public RFCTableColumnCollection Columns
		{
			get
			{
				return tableColumns;
			}
		}


		/// <summary>
		/// Created in every constructor from tableColumns, with its add, change and delete events
		/// forwarded to ListChanged.
		/// </summary>
		private RFCStructureCollection tableRows;
		public RFCStructureCollection Rows
		{
			get
			{
				return tableRows;
			}
		}



	


		public string Name
		{
			get
			{
				return tableName;
			}
			set
			{
				// Only upper-cased, whereas the constructors also trim.
				tableName = value.ToUpper();
			}
		}

		public int RowLength()
		{
			return tableColumns.RowLength;
		}

		public int RowCount
		{
			get
			{
				return tableRows.Count;
			}
		}
	

		/// <summary>
		/// The default table name comes from the string table; rows start empty and column events
		/// are wired as in the other constructors.
		/// </summary>
		public RFCTable()
		{
			tableName = Support.StringTable.TextAt13094Len10();
			tableRows = new RFCStructureCollection(tableColumns);
			tableRows.NewRowAdded			+=new RFCStructureCollection.m(OnRowAdded);
			tableRows.StructureElementChanged+=new RFCStructureCollection.l(OnRowChanged);
			tableRows.RowDeleted +=new RFCStructureCollection.n(OnRowDeleted);
		}

		public RFCTable(string Name)
		{
			tableName = Name.ToUpper().Trim();
			tableRows = new RFCStructureCollection(tableColumns);
			tableRows.NewRowAdded			+=new RFCStructureCollection.m(OnRowAdded);
			tableRows.StructureElementChanged+=new RFCStructureCollection.l(OnRowChanged);
			tableRows.RowDeleted +=new RFCStructureCollection.n(OnRowDeleted);
		}



		/// <summary>
		/// Uses the caller's collection object itself, so later changes to that collection also
		/// change this table's layout.
		/// </summary>
		internal RFCTable(string name, RFCTableColumnCollection columns)
		{
			tableColumns = columns;
			tableName	= name.ToUpper().Trim();
			tableRows = new RFCStructureCollection(tableColumns);
			tableRows.NewRowAdded +=new RFCStructureCollection.m(OnRowAdded);
			tableRows.StructureElementChanged     +=new RFCStructureCollection.l(OnRowChanged);
			tableRows.RowDeleted +=new RFCStructureCollection.n(OnRowDeleted);
		}

		/// <summary>
		/// Aligns a layout that has no width yet using the registry's Unicode setting and fails if
		/// the width is still 0; then creates the native table and copies every managed row into a
		/// newly appended native line.
		/// </summary>
		internal IntPtr AllocateNativeTable()
		{
			
			if(tableColumns.RowLength==0)
			{
				tableColumns.AlignDefault();
				if(tableColumns.RowLength==0)
					throw new ERPException(Messages.Tablehaswidth0);
			}

			// Each native line is 64 bytes wider than the row, matching the trailing element that
			// AppendTerminator adds.
			tableHandle = Support.RfcNativeMethods.ItCreate(Name,tableColumns.RowLength+64,0,0);
			// A zero or negative handle is treated as failure.
			if(tableHandle.ToInt64() <= 0)
				throw new Exception(Messages.Couldnotcreatenewinternaltable+Support.StringTable.TextAt12952Len10()+tableHandle.ToString());


			for(int i=0;i<tableRows.Count;i++)
			{
				IntPtr LinePtr =Support.RfcNativeMethods.ItAppLine(tableHandle);
				if(LinePtr==IntPtr.Zero)
					throw new Exception(string.Format(Messages.UnabletoallocateSpaceforTable_0_Line_1,Name,i.ToString()));
				
				RFCStructure myStruc		= tableRows[i];
				byte[] bLinebyte		= myStruc.ToByteArray();
				// The row's bytes and its Length go to RfcTypeRegistry.xx together with the native
				// line pointer.
				Support.RfcTypeRegistry.xx(bLinebyte, myStruc.Length, LinePtr);
			}

			// The handle is also kept in tableHandle, where ReadNativeRows and FreeNativeTable
			// expect it.
			return tableHandle;
		}


		/// <summary>
		/// The handle is reset to zero, so a second call does nothing.
		/// </summary>
		internal void FreeNativeTable()
		{
			if(tableHandle!=IntPtr.Zero)
			{
				Support.RfcNativeMethods.ItFree(tableHandle);
				Support.RfcNativeMethods.ItDelete(tableHandle);
				tableHandle = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Replaces all managed rows with the lines of the native table in tableHandle and returns
		/// the number of lines read; it requires a handle from AllocateNativeTable.
		/// </summary>
		internal int ReadNativeRows()
		{
			int count	= Support.RfcNativeMethods.ItFill(tableHandle);
			int linelen	= Support.RfcNativeMethods.ItLeng(tableHandle);
			Rows.Clear();
			for(int i=0;i<count;i++)
			{
				int size=0;
				if(FixedLength>0)
					size=FixedLength;
				else
					size = RowLength();

				byte[] bLinebyte	= new Byte[size];
				// Native line numbers start at 1, so row i is read as line i+1.
				IntPtr LinePtr		= Support.RfcNativeMethods.ItGetLine(tableHandle,i+1);
				if(LinePtr==IntPtr.Zero)
					throw new Exception(Messages.ItGetLinereturned0);
				
				
				// At most the row width is copied, e.g. native lines of 120 bytes into a 100-byte
				// row copy 100 bytes; a shorter native line leaves the rest of the buffer zero.
				if(linelen > size)
					linelen = size;
				
				Marshal.Copy(LinePtr, bLinebyte, 0, linelen);
				Rows.km(bLinebyte);
			}
			return count;
		}
	

		public virtual RFCStructure AddRow()
		{
			return Rows.Add();
		}

		public virtual object this[int RowIndex]
		{
			get
			{
				return tableRows[RowIndex];
			}
		}

		public virtual object this[int RowIndex, int ColIndex]
		{
			get
			{
				return tableRows[RowIndex,ColIndex];
			}
			set
			{
				tableRows[RowIndex,ColIndex] = value;
			}
		}

		public virtual object this[int RowIndex, string ColName]
		{
			get
			{
				return tableRows[RowIndex,ColName];
			}
			set
			{
				tableRows[RowIndex,ColName] = value;
			}
		}

		/// <summary>
		/// Clears rows before columns so that no row keeps values for the old layout, then loads
		/// the layout through a dictionary function created for the connection's Unicode setting
		/// and partner release.
		/// </summary>
		public void RetrieveColumnsByStructure(string StructureName, R3Connection Connection)
		{
			// remove rows and columns
			tableRows.Clear();
			// The existing collection object, which was passed to the row collection at
			// construction, is refilled rather than replaced.
			tableColumns.Clear();

			RFCFunction myDDIF = Support.RfcFunctionFactory.GetRetrieveColumnFunction(Connection.IsUnicode,Connection.PartnerRelease);
			myDDIF.Connection = Connection;
		
			RFCTableColumnCollection NewColumns = RFCTableColumnCollection.LoadColumnsFromFunction(StructureName,myDDIF);

			// Add the results
			tableColumns.ABAPStructureName	= NewColumns.ABAPStructureName;
			tableColumns.FixedLength			= NewColumns.FixedLength;
			foreach(RFCTableColumn Column in NewColumns)
			{
				tableColumns.Add(Column);
			}
		}

		/// <summary>
		/// Converts every column in column order by passing all column names to the overload below.
		/// </summary>
		public DataTable ToADOTable()
		{
			string[] myColumns = new String[Columns.Count];
			int i=0;
			foreach(RFCTableColumn Column in Columns)
			{
				myColumns[i] = tableColumns[i].Name;
				i+=1;
			}
			return ToADOTable(myColumns);
		}

		public DataTable ToADOTable(string[] MyColumns)
		{
			// Initialize DataTable
			DataTable myTable = new DataTable(Name);
			// Begin Init
			myTable.BeginInit();

			int i=0;
			for(;i<MyColumns.GetLength(0);i++)
			{
				// Trims and upper-cases the names in the caller's array itself; an unknown name
				// makes the column lookup throw, and a repeated name makes the DataTable reject
				// the second column.
				MyColumns[i] = MyColumns[i].Trim().ToUpper();

				DataColumn myColumn = myTable.Columns.Add(MyColumns[i]);
				RFCTableColumn rc	= tableColumns[MyColumns[i]];
				// Each DataColumn gets the .NET type that the registry maps the column's type to.
				myColumn.DataType=Support.RfcTypeRegistry.yq(rc.Type);
			}
			// End Init
			myTable.EndInit();

			i=0;
			for(;i<Rows.Count;i++)
			{
				object [] objRowItems = new object[MyColumns.GetLength(0)];
				for(int j=0;j<MyColumns.GetLength(0); j++)
				{
					object x = tableRows[i,MyColumns[j]];
					// Byte array values become a string by formatting each byte with the same
					// format string and joining the results; the capacity reserves two characters
					// per byte.
					if(x is byte[])
					{
						byte[] bp = (byte[])x;
						StringBuilder sb = new StringBuilder(bp.Length*2);
						foreach(byte b in bp)
						{
							sb.AppendFormat(Support.StringTable.TextAt12604Len12(), b);
						}
						objRowItems[j] = sb.ToString();
					}
					else
						objRowItems[j] = x;
				}

				myTable.Rows.Add(objRowItems);
			}
			return myTable;								
		}

		public DataTable ToADOTable(string MyFilter)
		{
			DataTable myADOTable = ToADOTable();
			return ApplyFilter(MyFilter,myADOTable);
		}

		public DataTable ToADOTable(string[] MyColumns, string MyFilter)
		{
			DataTable myADOTable = ToADOTable(MyColumns);
			return ApplyFilter(MyFilter,myADOTable);
		}

		/// <summary>
		/// Selects the matching rows, then copies their values by column index into a table with
		/// the same schema, so the result is independent of the source table.
		/// </summary>
		private DataTable ApplyFilter(string filter, DataTable sourceTable)
		{
			DataRow [] myFilteredRows		= sourceTable.Select(filter);


			DataTable resultTable				= sourceTable.Clone();
			// Add Rows fitting Criteria to ResultTable
			for(int i=0;i<myFilteredRows.GetLength(0);i++)
			{
				DataRow newRow = resultTable.NewRow();
				for(int j=0; j<resultTable.Columns.Count; j++)
				{
					newRow[j] = myFilteredRows[i][j];
				}
				resultTable.Rows.Add(newRow);
			}
			return resultTable;
		}

		#region IDisposable members


		/// <summary>
		/// Only empties the row collection.
		/// </summary>
		public void Dispose()
		{
			Rows.Clear();
		}

		#endregion

		#region ITypedList Members
		/// <summary>
		/// Property descriptors come from the first row, so binding needs at least one row.
		/// </summary>
		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			return ((ICustomTypeDescriptor)this[0]).GetProperties(null);
		}

		string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
		{
			return Support.StringTable.TextAt18724Len16();
		}

		#endregion

		#region IBindingList Members

		void IBindingList.AddIndex(PropertyDescriptor property)
		{
		}

		bool IBindingList.AllowNew
		{
			get
			{
				return true;
			}
		}

		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			throw new ERPException(Messages.Methodisnotimplemented);
		}

		PropertyDescriptor IBindingList.SortProperty
		{
			get
			{
				return null;
			}
		}

		int IBindingList.Find(PropertyDescriptor property, object key)
		{
			throw new ERPException(Messages.Methodisnotimplemented);
		}

		bool IBindingList.SupportsSorting
		{
			get
			{
				return false;
			}
		}

		bool IBindingList.IsSorted
		{
			get
			{
				return false;
			}
		}

		bool IBindingList.AllowRemove
		{
			get
			{
				return true;
			}
		}

		bool IBindingList.SupportsSearching
		{
			get
			{
				return false;
			}
		}
		ListSortDirection IBindingList.SortDirection
		{
			get
			{
				return ListSortDirection.Ascending;
			}
		}
		/// <summary>
		/// Backing delegate for ListChanged, invoked by the three row event handlers below.
		/// </summary>
		private ListChangedEventHandler listChanged;
		public event ListChangedEventHandler ListChanged
		{
			add
			{
				listChanged	+=value;
			}

			remove
			{
				listChanged -=value;
			}
		}

		bool IBindingList.SupportsChangeNotification
		{
			get
			{
				// Our Table supports this
				return true;
			}
		}

		void IBindingList.RemoveSort()
		{

		}

		object IBindingList.AddNew()
		{
			return AddRow();
		}

		bool IBindingList.AllowEdit
		{
			get
			{
				return true;
			}
		}

		void IBindingList.RemoveIndex(PropertyDescriptor property)
		{
		}

		#endregion

		#region IList Members

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
			}
		}

		void IList.RemoveAt(int index)
		{
			tableRows.RemoveAt(index);
		}

		void IList.Insert(int index, object value)
		{
			throw new ERPException(Messages.Methodisnotimplemented);
		}

		void IList.Remove(object value)
		{
			throw new ERPException(Messages.Methodisnotimplemented);
		}

		bool IList.Contains(object value)
		{
			return false;
		}

		public void Clear()
		{
			tableRows.Clear();

		}

		int IList.IndexOf(object value)
		{
			return 0;
		}

		/// <summary>
		/// Accepts only RFCStructure values, because of the cast, and returns the new row's index,
		/// which is Count-1 after the add.
		/// </summary>
		int IList.Add(object value)
		{
			Rows.Add((RFCStructure)value);
			return Rows.Count-1;
		}

		bool IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		#endregion

		#region ICollection Members

		bool ICollection.IsSynchronized
		{
			get
			{
				return false;
			}
		}

		int ICollection.Count
		{
			get
			{
				return tableRows.Count;
			}
		}

		void ICollection.CopyTo(Array array, int index)
		{
		}

		object ICollection.SyncRoot
		{
			get
			{
				return null;
			}
		}

		#endregion

		#region IEnumerable Members

		IEnumerator  IEnumerable.GetEnumerator()
		{
			return tableRows.GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Row data only; the column layout is written by the column collection's own persistence.
		/// </summary>
		void Support.IXmlRestorable.Write(XmlWriter writer)
		{
			Support.IXmlRestorable myset = tableRows;
			if(myset!=null)
			{
				myset.Write(writer);
			}
		}

		void Support.IXmlRestorable.Read(XmlReader reader)
		{
			Support.IXmlRestorable myset = tableRows;
			if(myset!=null)
			{
				myset.Read(reader);
			}
		}

		#region IXmlSerializable Members

		/// <summary>
		/// Delegates to the row collection as well, so neither XML path stores the table name or
		/// the columns.
		/// </summary>
		void Support.IXmlPersistable.Write(XmlWriter writer)
		{
			((Support.IXmlPersistable)tableRows).Write(writer);
		}

		void Support.IXmlPersistable.Read(XmlReader reader)
		{
			((Support.IXmlPersistable)tableRows).Read(reader);
		}

		#endregion

		/// <summary>
		/// Returns the Xmldata text, which is empty unless it has been set internally.
		/// </summary>
		public override string ToString()
		{
			return xmlData;
		}



		/// <summary>
		/// Each row event is turned into a ListChangedEventArgs of the matching kind with the row
		/// index and raised with this table as sender, which lets bound controls refresh.
		/// </summary>
		private void OnRowAdded(RFCStructureCollection collection, RFCStructure row, int index)
		{
			ListChangedEventArgs args = new ListChangedEventArgs(ListChangedType.ItemAdded, index);
			if(listChanged != null)
				listChanged(this, args);
		}

		private void OnRowChanged(RFCStructureCollection collection, RFCStructure row, int index, int column, object previousValue, object currentValue)
		{	
			if(listChanged != null)
			{
				ListChangedEventArgs args = new ListChangedEventArgs(ListChangedType.ItemChanged, index);
				listChanged(this, args);
			}	
		}

		private void OnRowDeleted(RFCStructureCollection collection, int index)
		{
			if(listChanged != null)
			{
				ListChangedEventArgs args = new ListChangedEventArgs(ListChangedType.ItemDeleted, index);
				listChanged(this, args);
			}	
		}
	}

}
