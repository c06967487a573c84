using System;
using System.Collections;
using System.Collections.Generic;

using ERPConnect;


namespace ERPConnect.Queries
{
	/// <summary>
	/// Defines a field for the SAP-Table Query
	/// </summary>
	public class QueryField
	{
		private string _Name = "";
		private string _Description = "";
		private string _ABAPType = "";
		private int _Length = 0;
		private int _Decimals = 0;

		/// <summary>
		/// Generic Constructor
		/// </summary>
		public QueryField()
		{	
		}

		/// <summary>
		/// Generic Constructor for a new Query-Field
		/// </summary>
		/// <param name="Name">Fieldname</param>
		/// <param name="ABAPType">ABAP-Datatype. Allowed values are: DATS, NUMC, CLNT, CUKY, CHAR, DEC, FLTP, INT1, INT2, INT4, LANG, LCHR, LRAW, PREC, QUAN, RAW, RSTR, SSTR, STRG, TIMS, UNIT, VARC, XSTR </param>
		/// <param name="Length">Fieldlength in the SAP-Table</param>
		/// <param name="Decimals">Decimals in the SAP-Table</param>
		/// <param name="Description">Description of the Field</param>
		public QueryField(String Name, string ABAPType, int Length, int Decimals, string Description)
		{
			this.Name = Name;
			this.ABAPType = ABAPType;
			this.Length = Length;
			this.Decimals = Decimals;
			this.Description = Description;
		}

		/// <summary>
		/// Property Name. Name of Field in SAP-Table
		/// </summary>
		public string Name 
		{
			get {return _Name;}
			set {_Name = value.Trim().ToUpper();}
		}

		/// <summary>
		/// Property Description. Description of Field in SAP-Table
		/// </summary>
		public string Description 
		{
			get {return _Description;}
			set {_Description = value.Trim();}
		}

		/// <summary>
		/// Property ABAPType. ABAP-Datatype of Field in SAP-Table (e.g. DATS, NUMC, CLNT, CUKY, CHAR, DEC, FLTP, INT1, INT2, INT4, LANG, LCHR, LRAW, PREC, QUAN, RAW, RSTR, SSTR, STRG, TIMS, UNIT, VARC, XSTR)
		/// </summary>
		public String ABAPType 
		{
			get {return _ABAPType;}
			set {_ABAPType = value.Trim().ToUpper();}
		}

		/// <summary>
		/// Property Length. Fieldlength of Field in SAP-Table
		/// </summary>
		public int Length
		{
			get {return _Length;}
			set {_Length = value;}
		}

		/// <summary>
		/// Property Decimals. Decimals of Field in SAP-Table
		/// </summary>
		public int Decimals
		{
			get {return _Decimals;}
			set {_Decimals = value;}
		}

	}

	/// <summary>
	/// Collection of Query-Fields
	/// </summary>
	public class QueryFieldCollection : CollectionBase
	{


		/// <summary>
		/// Adding a new QueryField to the internal List
		/// </summary>
		/// <param name="NewParameter">QueryField</param>
		public virtual void Add(QueryField NewParameter)
		{
			List.Add(NewParameter);
		}
		
		/// <summary>
		/// Property. This indexer returns a QueryField
		/// </summary>
		public virtual QueryField this [int Index] 
		{
			get 
			{ 
				return (QueryField)List[Index]; 
			} 
			set 
			{ 
				List[Index] = value; 
			} 
		}

		/// <summary>
		/// Property. This indexer returns a QueryField 
		/// </summary>
		public virtual QueryField this [string Name] 
		{
			get 
			{ 
				Name = Name.ToUpper().Trim();
				for(int i = 0; i < Count; i++)
				{
					if(this[i].Name == Name)
						return this[i];
				}
				throw new Exception(string.Format(Messages.CouldnotfindElement_0, Name));
			} 
			set {
				Name = Name.ToUpper().Trim();
				for(int i = 0; i < Count; i++)
				{
					if(this[i].Name == Name)
					{
						this[i] = value;
						return;
					}
				}
				throw new Exception(string.Format(Messages.CouldnotfindElement_0, Name));
			}
		}
	}






}
