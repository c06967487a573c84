/*
 * Types that the library's files call but that were missing, written from their callers.
 */
using System;
using System.Collections;
using System.Data;

namespace ERPConnect
{
	/// <summary>Byte order of integers in RFC buffers.</summary>
	public enum IntegerType
	{
		LittleEndian,
		BigEndian
	}

	/// <summary>One entry of a BAPI's RETURN table or structure.</summary>
	public class BapiReturn
	{
		public string Code = "";
		public string LogMessageNumber = "";
		public string Message = "";
		public string MessageVariable1 = "";
		public string MessageVariable2 = "";
		public string MessageVariable3 = "";
		public string MessageVariable4 = "";
		public string Type = "";

		public BapiReturn()
		{
		}

		public override string ToString()
		{
			return Type + " " + Message;
		}
	}

	/// <summary>Conversions between .NET and SAP value formats.</summary>
	public class ConversionUtils
	{
		/// <summary>A date as SAP writes it: YYYYMMDD.</summary>
		public static string NetDate2SAPDate(DateTime Date)
		{
			return Date.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}

namespace ERPConnect.Queries
{
	/// <summary>A selection range: sign, option, low and high value.</summary>
	public class Range
	{
		private Sign _Sign = Sign.Include;
		private RangeOption _Option = RangeOption.Equals;
		private string _LowValue = "";
		private string _HighValue = "";

		public Range()
		{
		}

		public Range(Sign Sign, RangeOption Option, string LowValue, string HighValue)
		{
			_Sign = Sign;
			_Option = Option;
			this.LowValue = LowValue;
			this.HighValue = HighValue;
		}

		public Sign Sign { get { return _Sign; } set { _Sign = value; } }
		public RangeOption Option { get { return _Option; } set { _Option = value; } }
		public string LowValue { get { return _LowValue; } set { _LowValue = value == null ? "" : value; } }
		public string HighValue { get { return _HighValue; } set { _HighValue = value == null ? "" : value; } }
	}

	/// <summary>List of ranges.</summary>
	public class RangeCollection : CollectionBase
	{
		public virtual void Add(Range NewRange)
		{
			List.Add(NewRange);
		}

		public virtual Range Add(Sign Sign, RangeOption Option, string LowValue)
		{
			return Add(Sign, Option, LowValue, "");
		}

		public virtual Range Add(Sign Sign, RangeOption Option, string LowValue, string HighValue)
		{
			Range r = new Range(Sign, Option, LowValue, HighValue);
			List.Add(r);
			return r;
		}

		public virtual Range this[int Index]
		{
			get { return (Range)List[Index]; }
		}
	}

	/// <summary>A selection parameter or select-option of a query.</summary>
	public class QuerySelectionParameter
	{
		private string _Name = "";
		private string _Type = "";
		private string _DescriptionText = "";
		private int _Length = 0;
		private bool _Obligatory = false;
		private bool _NoDisplay = false;
		private Kind _Kind = Kind.SelectOption;
		private RangeCollection _Ranges = new RangeCollection();

		public QuerySelectionParameter(string Name, string Type, string DescriptionText, int Length, bool Obligatory, bool NoDisplay, Kind Kind)
		{
			_Name = Name.Trim().ToUpper();
			_Type = Type;
			_DescriptionText = DescriptionText;
			_Length = Length;
			_Obligatory = Obligatory;
			_NoDisplay = NoDisplay;
			_Kind = Kind;
		}

		public string Name { get { return _Name; } }
		public string Type { get { return _Type; } }
		public string DescriptionText { get { return _DescriptionText; } }
		public int Length { get { return _Length; } }
		public bool Obligatory { get { return _Obligatory; } }
		public bool NoDisplay { get { return _NoDisplay; } }
		public Kind Kind { get { return _Kind; } }
		public RangeCollection Ranges { get { return _Ranges; } }
	}

	/// <summary>The selection parameters of a query.</summary>
	public class QuerySelectionParameterCollection : CollectionBase
	{
		public virtual void Add(QuerySelectionParameter NewParameter)
		{
			List.Add(NewParameter);
		}

		public virtual QuerySelectionParameter this[int Index]
		{
			get { return (QuerySelectionParameter)List[Index]; }
		}
	}
}

namespace ERPConnect.Tables
{
	/// <summary>Members of a BW dimension or variable: key, description, text and level.</summary>
	public class MembersDataTable : DataTable
	{
		public MembersDataTable() : base("Members")
		{
			Columns.Add("InternalKey");
			Columns.Add("Description");
			Columns.Add("Text");
			Columns.Add("HierarchyLevel");
		}

		public DataRow AddMembersRow(string InternalKey, string Description, string Text, string HierarchyLevel)
		{
			return Rows.Add(InternalKey, Description, Text, HierarchyLevel);
		}
	}
}

namespace ERPConnect.BW
{
	/// <summary>A hierarchy of a dimension.</summary>
	public class Hierarchy
	{
		public R3Connection Connection;
		public BWCube Cube;
		public string Name = "";
		public string UniqueName = "";
		public string Caption = "";
	}

	/// <summary>The hierarchies of a dimension.</summary>
	public class HierarchyCollection : CollectionBase
	{
		public virtual Hierarchy Add(R3Connection Connection, BWCube Cube, string Name, string UniqueName, string Caption)
		{
			Hierarchy h = new Hierarchy();
			h.Connection = Connection;
			h.Cube = Cube;
			h.Name = Name;
			h.UniqueName = UniqueName;
			h.Caption = Caption == null ? "" : Caption;
			List.Add(h);
			return h;
		}

		public virtual Hierarchy this[int Index]
		{
			get { return (Hierarchy)List[Index]; }
		}
	}

	/// <summary>An attribute of a dimension.</summary>
	public class Property
	{
		public string Name = "";
		public string Caption = "";
		public string DataType = "";
		public bool SelectForFlatMDX = false;
		public int FlatOrdinal = 0;
	}

	/// <summary>The attributes of a dimension.</summary>
	public class PropertyCollection : CollectionBase
	{
		public virtual Property Add(string Name, string Caption, string DataType)
		{
			Property p = new Property();
			p.Name = Name;
			p.Caption = Caption == null ? "" : Caption;
			p.DataType = DataType;
			List.Add(p);
			return p;
		}

		public virtual Property this[int Index]
		{
			get { return (Property)List[Index]; }
		}

		public bool Contains(string Name)
		{
			foreach (Property p in List)
				if (p.Name == Name) return true;
			return false;
		}
	}
}

namespace ERPConnect.BW.Loader
{
	/// <summary>One field of an InfoPackage's transfer structure.</summary>
	public class TransferField
	{
		public string InfoObject = "";
		public string FieldName = "";
		public string DataType = "";
		public int Length = 0;
		public int Decimals = 0;
	}

	/// <summary>The fields of an InfoPackage's transfer structure, in order.</summary>
	public class TranferStructure : CollectionBase
	{
		public virtual TransferField Add(string InfoObject, string FieldName, string DataType, int Length, int Decimals)
		{
			TransferField f = new TransferField();
			f.InfoObject = InfoObject;
			f.FieldName = FieldName;
			f.DataType = DataType;
			f.Length = Length;
			f.Decimals = Decimals;
			List.Add(f);
			return f;
		}

		public virtual TransferField this[int Index]
		{
			get { return (TransferField)List[Index]; }
		}
	}
}

namespace ERPConnect.Idocs
{
	/// <summary>A field of an IDoc segment.</summary>
	public class IdocSegmentField
	{
		private string _FieldName = "";
		public string Description = "";
		public int Length = 0;
		public int Offset = 0;
		public string DataType = "";
		public object FieldValue = "";

		public IdocSegmentField(string Name)
		{
			FieldName = Name;
		}

		public IdocSegmentField(string Name, string Description, int Length, int Offset, string DataType, object FieldValue)
		{
			FieldName = Name;
			this.Description = Description;
			this.Length = Length;
			this.Offset = Offset;
			this.DataType = DataType;
			this.FieldValue = FieldValue;
		}

		public string FieldName
		{
			get { return _FieldName; }
			set { _FieldName = value.ToUpper().Trim(); }
		}
	}

	/// <summary>A status record of an IDoc.</summary>
	public class IdocStatus
	{
		public string Status = "";
		public string Description = "";
	}
}
