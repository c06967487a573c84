/*
 * Models one dimension of a BW cube with its names, type, data format, properties and hierarchies,
 * and can fetch the dimension's members from the SAP system through an RFC call. A Dimension needs
 * both its connection and its cube set, by constructor or property, before GetMembers can run.
 * DimensionCollection keeps dimensions in a CollectionBase list and finds them by a
 * case-insensitive key compared to both UniqueName and Name, with and without square brackets.
 */
using System;
using System.Collections;
using ERPConnect.Tables;

namespace ERPConnect.BW
{
	/// <summary>
	/// Klasse zur Repräsentation eines BW MultiProvider Dimension
	/// </summary>
	public class Dimension
	{
		#region Private Fields
		/// <summary>
		/// Both stay null after the parameterless constructor; GetMembers checks them and throws an
		/// ERPException until they are set.
		/// </summary>
		private R3Connection _connection;
		private BWCube _cube;
		private String _name = "";
		private String _uniqueName ="";
		private String _description="";
		private String _caption = "";
		/// <summary>
		/// These defaults are kept by the parameterless and seven-argument constructors, which set
		/// neither data type nor decimals.
		/// </summary>
		private String _dataType =  Messages.STRING;
		private int    _decimals=0;
		private int		_flatOrdinal = 0;
		private DimensionType _type = DimensionType.Normal;
		/// <summary>
		/// Created here, so both collections exist from construction and stay non-null unless a
		/// caller assigns null through the setter.
		/// </summary>
		private	PropertyCollection _properties = new PropertyCollection();
		private	HierarchyCollection _hierarchies = new HierarchyCollection();
		/// <summary>
		/// Backs only the own flag of SelectForFlatMDX; the getter also checks the properties, so
		/// this field alone does not decide the result.
		/// </summary>
		private bool   _passAtFlatMDX = false;
		#endregion
		#region Constructors
		public Dimension()
		{
		}
		public Dimension(R3Connection Connection,BWCube Cube, String Name,String UniqueName, String Description,String Caption, DimensionType Type)
		{
			this.Name = Name;
			this.UniqueName = UniqueName;
			this.Description = Description;
			this.Caption = Caption;
			this.Type = Type;
			_connection = Connection;
			_cube = Cube;
		}
		public Dimension(R3Connection Connection,BWCube Cube, String Name,String UniqueName, String Description,String Caption, DimensionType Type, String DataType, int Decimals)
		{
			this.Name = Name;
			this.UniqueName = UniqueName;
			this.Description = Description;
			this.Caption = Caption;
			this.Type = Type;
			this.DataType = DataType;
			this.Decimals = Decimals;
			_connection = Connection;
			_cube = Cube;
		}
		#endregion
		#region Public Properties
		public R3Connection Connection
		{
			get{return _connection;}
			set{_connection = value;}
		}
		public String Name
		{
			get{return _name;}
			set{ _name = value;}
		}
		public String UniqueName
		{
			get{return _uniqueName;}
			set
			{
				_uniqueName = value;
			}
		}
		public String Description
		{
			get{return _description;}
			set{_description = value;}
		}
		public String Caption
		{
			get{return _caption;}
			set{_caption = value;}
		}
		public String DataType
		{
			get{return _dataType;}
			set{_dataType = value;}
		}
		public int Decimals
		{
			get{return _decimals;}
			set{_decimals = value;}
		}
		public int FlatOrdinal
		{
			get{return _flatOrdinal;}
			set{_flatOrdinal = value;}
		}
		public BWCube Cube
		{
			get{return _cube;}
			set{_cube = value;}
		}
		public DimensionType Type
		{
			get{return _type;}
			set{_type = value;}
		}
		public PropertyCollection Properties
		{
			get{return _properties;}
			set{_properties = value;}
		}
		public HierarchyCollection Hierarchies
		{
			get{return _hierarchies;}
			set{_hierarchies = value;}
		}
		/// <summary>
		/// True when this dimension's own flag is set or any of its properties is flagged; setting
		/// false clears only the own flag, so the getter still returns true while a property stays
		/// selected.
		/// </summary>
		public bool SelectForFlatMDX
		{
			get
			{
				if(_passAtFlatMDX)
					return(true);
				for(int i = 0; i < _properties.Count;i++)
					if(_properties[i].SelectForFlatMDX)	
						return(true);
				return(false);
			}
			set{_passAtFlatMDX = value;}
		}
		#endregion

		#region Public Method
		public MembersDataTable GetMembers()
		{
			// Shorthand for the overload below with both row arguments 0, which reach the function
			// as the strings "0".
			return(this.GetMembers(0,0));
		}
		public MembersDataTable GetMembers(int StartRow,int EndRow)
		{
			// These checks sit outside the try block, so their ERPExceptions reach the caller
			// unwrapped.
			if(_connection == null)
				throw new ERPConnect.ERPException(Messages.NoConnectionAssigned);
			if(_cube == null)
				throw new ERPConnect.ERPException(Messages.NoCubepropertyassignedtoDimensionclass);

			MembersDataTable Members = new MembersDataTable();

			try
			{
				RFCFunction function = _connection.CreateFunction("RSDRI_GET_MEMBERS");

				function.Exports["I_INFOCUBE"].ParamValue = _cube.Name;
				function.Exports["I_CHANM"].ParamValue = this.UniqueName;
				function.Exports["I_LANGU"].ParamValue = "";
				// StartRow goes into I_BATCHSIZE and EndRow into I_MAXROWS, both as decimal
				// strings; e.g. GetMembers(100, 500) sends "100" and "500".
				function.Exports["I_BATCHSIZE"].ParamValue = StartRow.ToString();

				function.Exports["I_MAXROWS"].ParamValue = EndRow.ToString();

				function.Execute();

				// Each row of the returned MEMBERS table becomes one MembersDataTable row built
				// from its CHANM, VALUE, TEXTMED and LAYOUT fields, in table order.
				for(int i = 0; i < function.Tables["MEMBERS"].Rows.Count;i++)
				{
					RFCStructure Row = function.Tables["MEMBERS"].Rows[i];
					Members.AddMembersRow(Row["CHANM"].ToString(),Row["VALUE"].ToString(),Row["TEXTMED"].ToString(),Row["LAYOUT"].ToString());
				}
			}
			catch(Exception ex)
			{
				// Any failure while calling or reading is rethrown as an ERPException with the
				// original as inner exception; rows already added are lost with the table.
				throw new ERPConnect.ERPException(Messages.ErrorwhilereadingMembers,ex);
			}	
			return(Members);
		}
		#endregion
	}
	#region DimensionCollection
	/// <summary>
	/// Auflistung der Dimensionen eines BW Cubes,wie Infoobjekt,Klassen oder flache Dimensionen
	///</summary>
	public class DimensionCollection: CollectionBase
	{
		public DimensionCollection()
		{
		}
		
		public virtual void Add(Dimension NewParameter)
		{
			List.Add(NewParameter);
		}
		public virtual Dimension Add(R3Connection Connection, BWCube Cube,String Name, String UniqueName, String Description,String Caption,DimensionType Type)
		{
			Dimension NewParameter = new Dimension(Connection,Cube,Name,UniqueName,Description,Caption,Type);
			this.Add(NewParameter);
			return(NewParameter);
		}
		public virtual Dimension Add(R3Connection Connection, BWCube Cube,String Name, String UniqueName, String Description,String Caption,DimensionType Type, String DataType, int Decimals)
		{
			Dimension NewParameter = new Dimension(Connection,Cube,Name,UniqueName,Description,Caption,Type,DataType,Decimals);
			this.Add(NewParameter);
			return(NewParameter);
		}
		public virtual void Insert(int Index, Dimension NewParameter)
		{
			List.Insert(Index, NewParameter);
		}

		public virtual Dimension this[int Index]
		{
			get{return (Dimension) List[Index];}
			set{List[Index] = value;}
		}

		/// <summary>
		/// Searches in four passes in a fixed order: exact UniqueName, exact Name, bracketed
		/// UniqueName, bracketed Name. An earlier pass wins even if another element matches later;
		/// e.g. for key "0material" an element named "0MATERIAL" is found before one whose
		/// UniqueName is "[0MATERIAL]".
		/// </summary>
		public virtual Dimension this[String UniqueName]
		{
			get
			{
				UniqueName = UniqueName.ToUpper().Trim();
				for (int i = 0; i < Count; i++)
					if (this[i].UniqueName.ToUpper().Equals(UniqueName))
						return this[i];
				for (int i = 0; i < Count; i++)
					if (this[i].Name.ToUpper().Equals(UniqueName))
						return this[i];
				for (int i = 0; i < Count; i++)
					if (this[i].UniqueName.ToUpper().Equals("[" + UniqueName + "]"))
						return this[i];
				for (int i = 0; i < Count; i++)
					if (this[i].Name.ToUpper().Equals("[" + UniqueName + "]"))
						return this[i];
				throw new ERPConnect.ERPException(String.Format(Messages.CouldnotfindElement_0, UniqueName));
			}
			set
			{
				// The setter replaces the element found by the same four-pass search and throws if
				// none matches.
				UniqueName = UniqueName.ToUpper().Trim();
				for (int i = 0; i < Count; i++)
					if (this[i].UniqueName.ToUpper().Equals(UniqueName))
					{
						this[i] = value;
						return;
					}
				for (int i = 0; i < Count; i++)
					if (this[i].Name.ToUpper().Equals(UniqueName))
					{
						this[i] = value;
						return;
					}
				for (int i = 0; i < Count; i++)
					if (this[i].UniqueName.ToUpper().Equals("[" + UniqueName + "]"))
					{
						this[i] = value;
						return;
					}
				for (int i = 0; i < Count; i++)
					if (this[i].Name.ToUpper().Equals("[" + UniqueName + "]"))
					{
						this[i] = value;
						return;
					}
				throw new ERPConnect.ERPException(String.Format(Messages.CouldnotfindElement_0, UniqueName));
			}
		}

		/// <summary>
		/// Uses the same search order as the string indexer but returns false instead of throwing.
		/// </summary>
		public bool ContainsDimension(String DimensionName)
		{
			DimensionName = DimensionName.ToUpper().Trim();
			for (int i = 0; i < Count; i++)
				if (this[i].UniqueName.ToUpper().Equals(DimensionName))
					return true;
			for (int i = 0; i < Count; i++)
				if (this[i].Name.ToUpper().Equals(DimensionName))
					return true;
			for (int i = 0; i < Count; i++)
				if (this[i].UniqueName.ToUpper().Equals("[" + DimensionName + "]"))
					return true;
			for (int i = 0; i < Count; i++)
				if (this[i].Name.ToUpper().Equals("[" + DimensionName + "]"))
					return true;
			return false;
		}

		/// <summary>
		/// Removes the first element found by the four-pass search; unlike
		/// BWVariableCollection.Remove it returns silently when nothing matches.
		/// </summary>
		public void Remove(String DimensionName)
		{
			DimensionName = DimensionName.ToUpper().Trim();
			for (int i = 0; i < Count; i++)
				if (this[i].UniqueName.ToUpper().Equals(DimensionName))
				{
					RemoveAt(i);
					return;
				}
			for (int i = 0; i < Count; i++)
				if (this[i].Name.ToUpper().Equals(DimensionName))
				{
					RemoveAt(i);
					return;
				}
			for (int i = 0; i < Count; i++)
				if (this[i].UniqueName.ToUpper().Equals("[" + DimensionName + "]"))
				{
					RemoveAt(i);
					return;
				}
			for (int i = 0; i < Count; i++)
				if (this[i].Name.ToUpper().Equals("[" + DimensionName + "]"))
				{
					RemoveAt(i);
					return;
				}
		}
	}
	#endregion
}
