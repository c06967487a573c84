using System;
using ERPConnect;
using ERPConnect.Tables;
using Support;

namespace ERPConnect.BW
{
	#region BWVariable	
	/// <summary>
	/// This class holds the definition of variables used in a BWQuery
	/// </summary>
	public class BWVariable
	{
		#region Private field
		private BWCube			_Cube					= null;
		private string			_Name					= "";
		private string			_Caption				= "";
		private string			_ReferenceDimensionName	= "";
		private string			_DataType				= "CHAR";
		private bool			_Required				= false;
		private BWVariableSelectionType	_SelectionType;
		private ERPConnect.Queries.Range				_SingleRange	= new ERPConnect.Queries.Range();
		private ERPConnect.Queries.RangeCollection	    _ComplexRanges	= new ERPConnect.Queries.RangeCollection();
		private BWVariableType	_Type;
		#endregion

		#region Contructors
			public BWVariable(){}
			/// <summary>
			/// This constructor allows to create an instance and setting all properties at once
			/// </summary>
			/// <param name="Cube">The cube the variable belongs to</param>
			/// <param name="Name">The name of the variable</param>
			/// <param name="Caption">The caption of the variable</param>
			/// <param name="DataType">The data type the variable belongs to</param>
			/// <param name="Required">Defines wether the variable is required or not</param>
			/// <param name="SelectionType">Defines the selection-type of the variable</param>
			/// <param name="ReferenceDimensionName">The Dimension name the variable refers to</param>
			/// <param name="Type">The variable-type</param>
			public BWVariable(BWCube Cube, string Name, string Caption, String DataType, bool Required, 
				BWVariableSelectionType SelectionType, string ReferenceDimensionName, BWVariableType Type)
			{
				this.Cube					= Cube;
				this.Name					= Name;
				this.Caption				= Caption;
				this.DataType				= DataType;
				this.Required				= Required;
				this.SelectionType			= SelectionType;
				this.ReferenceDimensionName	= ReferenceDimensionName;
				this.Type					= Type;
			}
		#endregion

		#region Public properties
			/// <summary>The cube the query is defined upon</summary>
			public BWCube Cube
			{
				set{_Cube = value;}
				get{return _Cube;}
			}
			/// <summary>Name of the variable</summary>
			public string Name
			{
				set{_Name = value;}
				get{return _Name;}
			}
			/// <summary>Caption of the variable</summary>
			public string Caption
			{	
				set{ _Caption = value;}
				get{ return _Caption;}	
			}
			/// <summary>The name of the referenced dimension</summary>
			public string ReferenceDimensionName
			{	
				set{ _ReferenceDimensionName = value;}
				get{ return _ReferenceDimensionName;}
			}
			/// <summary>Datatype (CHAR, NUMERIC, DATA, ...)</summary>
			public string DataType	
			{	
				set{ _DataType = value;}
				get{ return _DataType;}	
			}
			/// <summary>Defines wether this variable is required or not</summary>
			public bool Required
			{	
				set{ _Required = value;}
				get{ return _Required;}	
			}
			/// <summary>Defines, how this variable with be inserted into the resulting MDX-Statement</summary>
			public BWVariableSelectionType SelectionType
			{	
				set{ _SelectionType = value;}
				get{ return _SelectionType;}	
			}
			/// <summary>Type of the variable</summary>
			public BWVariableType Type
			{	
				set{ _Type = value;}
				get{ return _Type;}	
			}
			/// <summary>Holds the single range, in case this variable will be a single-one</summary>
			public ERPConnect.Queries.Range SingleRange
			{
				set{ _SingleRange = value;}
				get{ return _SingleRange;}
			}
			/// <summary>Holds the complex ranges, in case this variable will be a complex one</summary>
			public ERPConnect.Queries.RangeCollection ComplexRanges
			{
				set{ _ComplexRanges = value;}
				get{ return _ComplexRanges;}
			}
		#endregion

		#region Public methods
		/// <summary>
		/// Overriden base-method "toString()" to give an ease of output
		/// </summary>
		/// <returns>A string containing name, caption of the variable,...</returns>
		public override string ToString()
		{
			return this.Name + StringTable.ReadStringAt8120Len4() + this.Caption + StringTable.ReadStringAt6336Len2() + this.DataType
				+ StringTable.ReadStringAt2Len2() + this.SelectionType.ToString()
				 + StringTable.ReadStringAt13672Len20() + this.Required.ToString();
		}
		/// <summary>
		/// Get all possibles values of the variable (if more then rows and endrows are available, these values are not fetched)
		/// </summary>
		/// <param name="StartRow">The offset, where to start reading data</param>
		/// <param name="EndRow">The upper limit for the data to be read</param>
		/// <returns>A member data table</returns>
		public MembersDataTable GetMembers(int StartRow, int EndRow)
		{
			// Sanity checks
			if(this.Cube == null)
				throw new ERPException(Messages.NoCubepropertyassigned);
			if(this.Cube.Connection == null)
				throw new ERPException(Messages.NoConnectionAssigned);
			
			// Read data
			MembersDataTable ResultMember = new MembersDataTable();
			try
			{
				RFCFunction rfcMembers	= this.Cube.Connection.CreateFunction("BAPI_MDDIMENSION_GETDETAIL");
				rfcMembers.Exports["INFOCUBE"].ParamValue		= this.Cube.Name;
				rfcMembers.Exports[StringTable.ReadStringAt9356Len16()].ParamValue		= this.ReferenceDimensionName;
				rfcMembers.Exports["DATA_PACKID"].ParamValue	= "";
				rfcMembers.Exports["LIMIT_START"].ParamValue	= StartRow.ToString();
				rfcMembers.Exports["LIMIT_END"].ParamValue		= EndRow.ToString();
				rfcMembers.Execute();

				RFCStructure thisMbrs;
				for(int i = 0; i < rfcMembers.Tables["MEMBERS"].Rows.Count; i++)
				{
					thisMbrs = rfcMembers.Tables["MEMBERS"].Rows[i];
					ResultMember.AddMembersRow(thisMbrs["MEMBER_KEY"].ToString(), //InternalKey
						thisMbrs[StringTable.ReadStringAt7868Len16()].ToString(), //Description
						thisMbrs["MEMBER_TEX"].ToString(), //Text
						thisMbrs[StringTable.ReadStringAt39360Len14()].ToString()); //Hierarchylevel
				}
			}
			catch ( Exception e)
			{
				throw new ERPException(Messages.ErrorwhilereadingMembers, e);
			}
			return ResultMember;
		}
		#endregion
	}
	#endregion
}
