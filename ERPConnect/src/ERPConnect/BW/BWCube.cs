/*
 * Holds the metadata of one OLAP cube and turns a selection on it into a flat MDX query. The
 * metadata covers dimensions, measures, their properties and hierarchies, and variables.
 * CreateCube fills these collections through a series of RFC function calls on the shared
 * connection, and RefreshMetaData later reconciles them with the server by adding new entries and
 * removing vanished ones. Callers mark dimensions, properties and measures with SelectForFlatMDX
 * and fill variable ranges; GetFlatMDX renders that state as text, and Execute runs it through an
 * MDXExecuter, relabels column captions and can reorder columns by FlatOrdinal. The same state can
 * be written to XML and read back, and when PackageSize is positive each partial result is relayed
 * through the IncomingPackage event.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Text;
using System.Collections;
using ERPConnect;
using Support;

namespace ERPConnect.BW
{
	/// <summary>
	/// An instance has no cube until CreateCube or one of the LoadFrom methods fills Name and the
	/// collections; GetFlatMDX on a fresh instance throws because no dimension is selected.
	/// </summary>
	public class BWCube
	{
		/// <summary>
		/// Raised once per partial result, and only when PackageSize was positive as ExecuteMDX
		/// ran, because only then is the internal handler attached; captions on the passed table
		/// are already adjusted.
		/// </summary>
		public event OnIncomingPackage IncomingPackage;
		public delegate void OnIncomingPackage(BWCube Sender,MDXExecuter mdxexecuter, DataTable PackageResult);

		
		#region Members

		/// <summary>
		/// Used for every RFC call made here and handed to each dimension, hierarchy and executer
		/// that is created.
		/// </summary>
		private R3Connection conn = null;
		/// <summary>
		/// Upper case whenever set through Name or CreateCube; RefreshMetaData refuses to run while
		/// it is empty.
		/// </summary>
		private string _Name = String.Empty;
		private DimensionCollection _Dimensions = new DimensionCollection();
		private DimensionCollection _Measures = new DimensionCollection();
		private BWVariableCollection _Variables = new BWVariableCollection();
		/// <summary>
		/// When true, ExecuteMDX rebuilds the result table with columns sorted by FlatOrdinal
		/// instead of the order returned.
		/// </summary>
		private bool _AdjustFlatOutputColumnsOrdinal = false;
		private bool _UseFormattedValue = false;
		/// <summary>
		/// Zero or less means the result arrives in one piece; a positive value both changes the
		/// MDX text written before the first property and attaches the package handler in
		/// ExecuteMDX.
		/// </summary>
		private Int32 _PackageSize = 0;
		private bool _UseNewOlapBapis = false;

		#endregion

		#region Constructor
		/// <summary>
		/// Only stores the connection; no metadata is read until CreateCube, RefreshMetaData or an
		/// XML load.
		/// </summary>
		public BWCube(R3Connection Connection)
		{
			conn = Connection;
		}
		#endregion

		#region Properties

		public R3Connection Connection{
			get {return conn;}
			set {conn = value;}
		}

		public String Name{
			get {return _Name;}
			// Upper-cases on set, so names loaded from XML end up in the same case CreateCube
			// produces; a null value throws at ToUpper.
			set {_Name = value.ToUpper();}
		}
		public DimensionCollection Dimensions{
			get {return _Dimensions;}
			set {_Dimensions = value;}
		}
		public DimensionCollection Measures{
			get {return _Measures;}
			set {_Measures = value;}
		}
		public BWVariableCollection Variables{
			get {return _Variables;}
			set {_Variables = value;}
		}

		public bool AdjustFlatOutputColumnsOrdinal{
			get {return _AdjustFlatOutputColumnsOrdinal;}
			set {_AdjustFlatOutputColumnsOrdinal = value;}
		}

		public bool UseFormattedValue{
			get {return _UseFormattedValue;}
			set {_UseFormattedValue = value;}
		}

		public Int32 PackageSize{
			get {return _PackageSize;}
			set {_PackageSize = value;}
		}

		/// <summary>
		/// This property defines which kind of SAP bapis will be called
		/// </summary>
		public bool UseNewOlapBapis{
			// Only copied onto each MDXExecuter in ExecuteMDX; the metadata calls in CreateCube
			// and RefreshMetaData don't read it.
			get {return _UseNewOlapBapis;}
			set {_UseNewOlapBapis = value;}
		}


		#endregion


		#region CreateCube
		/// <summary>
		/// Creates a cube object with Metadata
		/// </summary>
		public void CreateCube(String CubeName){
			// Upper-cases and trims, then adds a fixed prefix unless the name already contains one
			// marker text or starts with that prefix, so the short and the prefixed form of a name
			// end up equal.
			CubeName = CubeName.ToUpper().Trim();
			if(!CubeName.Contains(StringTable.ReadStringAt612Len2()) && !CubeName.StartsWith(StringTable.LoadText094())) CubeName = StringTable.LoadText094() + CubeName;
			_Name = CubeName;
			// Dimensions and measures are cleared before any call, so a failing call leaves the
			// cube without them; variables are cleared only just before their own call further
			// down.
			this.Dimensions.Clear();
			this.Measures.Clear();

			/*******************************
			 * Dimension List*
			 *******************************/
			RFCFunction function = conn.CreateFunction(StringTable.LoadText072());
			// Every call in this method passes the normalised cube name under the same export
			// parameter.
			function.Exports[StringTable.ReadStringAt11614Len16()].ParamValue = CubeName;
			function.Execute();
			// An empty dimension table ends creation with an ERPException that includes the cube
			// name, and measures and the rest are not read.
			if(function.Tables[StringTable.LoadText073()].RowCount == 0) throw new ERPException(StringTable.LoadText095() + CubeName + StringTable.ReadStringAt0Len2());
			for (int i=0; i < function.Tables[StringTable.LoadText073()].Rows.Count; i++)
			{
				RFCStructure row;
				row = function.Tables[StringTable.LoadText073()].Rows[i];
				// The type column picks Normal or Time; a row matching neither value is skipped
				// and no dimension is created for it.
				if(row[StringTable.LoadText075()].ToString().Equals(StringTable.LoadText076())){
					Dimensions.Add(conn,this,row[StringTable.LoadText074()].ToString(),row[StringTable.ReadStringAt9356Len16()].ToString(),row[StringTable.LoadText069()].ToString() ,row[StringTable.LoadText077()].ToString(),DimensionType.Normal);
				}
				else if(row[StringTable.LoadText075()].ToString().Equals(StringTable.ReadStringAt76Len2())){
					Dimensions.Add(conn,this,row[StringTable.LoadText074()].ToString(),row[StringTable.ReadStringAt9356Len16()].ToString(),row[StringTable.LoadText069()].ToString() ,row[StringTable.LoadText077()].ToString(),DimensionType.Time);
				}
			}

			/*******************************
			 * Measures List*
			 *******************************/
			RFCFunction function1 = conn.CreateFunction(StringTable.LoadText065());
			function1.Exports[StringTable.ReadStringAt11614Len16()].ParamValue = CubeName;
			function1.Execute();
			for (int i=0; i < function1.Tables[StringTable.LoadText066()].Rows.Count; i++)
			{
				RFCStructure row;
				row = function1.Tables[StringTable.LoadText066()].Rows[i];
				int decimals = 0;
				// A decimals field that does not parse as an integer, such as blank text, falls
				// back to 0 rather than failing.
				if(!int.TryParse(row[StringTable.ReadStringAt6282Len16()].ToString(),out decimals)) decimals = 0;
				Measures.Add(conn,this,row[StringTable.LoadText067()].ToString(),row[StringTable.LoadText068()].ToString(),row[StringTable.LoadText069()].ToString() ,row[StringTable.LoadText070()].ToString(),DimensionType.Measure,row[StringTable.LoadText071()].ToString(),decimals);
			}

			/*******************************
			 * Properties List*
			 *******************************/
			try {
				// Any exception raised in this block, whether from the call or from adding a
				// hierarchy, is rethrown as an ERPException with the hierarchy message and the
				// cause as inner exception.
				RFCFunction function2 = conn.CreateFunction(StringTable.LoadText096());
				function2.Exports[StringTable.ReadStringAt11614Len16()].ParamValue = CubeName;
				function2.Execute();
				for (int i=0; i < function2.Tables[StringTable.LoadText097()].Rows.Count; i++)
				{
					RFCStructure row;
					row = function2.Tables[StringTable.LoadText097()].Rows[i];

					string dimName = row[StringTable.LoadText098()].ToString();

					//BWHierarchies
					if(dimName != ""){
						// Rows with an empty hierarchy name are skipped; the rest attach to the
						// dimension named in the row, looked up among the dimensions read above.
						Dimensions[row[StringTable.ReadStringAt9356Len16()].ToString()].Hierarchies.Add(conn,this,dimName,row[StringTable.ReadStringAt3146Len16()].ToString(),row[StringTable.LoadText099()].ToString());
					}
				}
			} catch(Exception e) {
				throw new ERPException(Messages.ErrorwhilereadingHierarchies, e);
			}

			// Properties are read after hierarchies and outside the try, so a failure here reaches
			// the caller without the hierarchy wrapper.
			RFCFunction function21 = conn.CreateFunction(StringTable.LoadText078());
			function21.Exports[StringTable.ReadStringAt11614Len16()].ParamValue = CubeName;
			function21.Execute();
			for (int i=0; i < function21.Tables[StringTable.LoadText079()].Rows.Count; i++)
			{
				RFCStructure row;
				row = function21.Tables[StringTable.LoadText079()].Rows[i];
				// Only rows whose flag column matches the compared value become properties; the
				// others are ignored.
				if(row[StringTable.LoadText080()].ToString().Equals(StringTable.ReadStringAt76Len2()))
				{
					Dimension dim = Dimensions[row[StringTable.ReadStringAt9356Len16()].ToString()];
					dim.Properties.Add(row[StringTable.ReadStringAt49154Len18()].ToString(),row[StringTable.LoadText081()].ToString(),row[StringTable.LoadText071()].ToString());
				}
			}

			RFCFunction function3 = conn.CreateFunction(StringTable.LoadText082());
			function3.Exports[StringTable.ReadStringAt11614Len16()].ParamValue = CubeName;
			// Cleared after the export is set but before Execute, so a failing call still leaves
			// the variable list empty.
			this.Variables.Clear();
			function3.Execute();
			for (int i=0; i < function3.Tables[StringTable.LoadText083()].Rows.Count; i++)
			{
				RFCStructure row;
				row = function3.Tables[StringTable.LoadText083()].Rows[i];

				// Defaults to Single; each later comparison may overwrite it, so a type text
				// matching none of the three values stays Single.
				BWVariableSelectionType varSelectionType = BWVariableSelectionType.Single;
				string type = row[StringTable.LoadText085()].ToString();
				if(type.Equals(StringTable.LoadText086())) varSelectionType = BWVariableSelectionType.Interval;
				if(type.Equals(StringTable.LoadText076())) varSelectionType = BWVariableSelectionType.Complex;
				if(type.Equals(StringTable.LoadText087())) varSelectionType = BWVariableSelectionType.MultipleSingle;

				// Defaults to Member, so a text matching none of the values stays Member; the
				// first comparison only restates the default.
				BWVariableType varType = BWVariableType.Member;
				if(row[StringTable.LoadText088()].ToString().Equals(StringTable.ReadStringAt76Len2())) varType = BWVariableType.Member;
				if(row[StringTable.LoadText088()].ToString().Equals(StringTable.LoadText086())) varType = BWVariableType.Numeric;
				if(row[StringTable.LoadText088()].ToString().Equals(StringTable.LoadText076())) varType = BWVariableType.Hierarchy;

				string varName = row[StringTable.LoadText084()].ToString().Trim();
				// Strips one leading and one trailing marker character so names are stored bare;
				// RefreshMetaData applies the same stripping before it compares names.
				if (varName.StartsWith(StringTable.ReadStringAt9262Len2())) varName = varName.Substring(1);
				if (varName.EndsWith(StringTable.ReadStringAt9270Len2())) varName = varName.Substring(0,varName.Length-1);

				string referenceDimension = row[StringTable.LoadText089()].ToString().Trim();

				string fieldLow = row[StringTable.LoadText090()].ToString().Trim();
				string fieldHigh = row[StringTable.LoadText091()].ToString().Trim();

				// A value prefixed with the reference dimension and separator is cut down to the
				// member part. For reference DIM, length 3, the first 5 characters go, then one
				// trailing marker character if present. Values without that prefix are kept as
				// they are.
				if(fieldLow.StartsWith(referenceDimension + StringTable.LoadText051()))
				{
					fieldLow = fieldLow.Substring(referenceDimension.Length + 2);
					if(fieldLow.EndsWith(StringTable.ReadStringAt9270Len2()))fieldLow = fieldLow.Substring(0,fieldLow.Length-1);
				}
				if(fieldHigh.StartsWith(referenceDimension + StringTable.LoadText051()))
				{
					fieldHigh = fieldHigh.Substring(referenceDimension.Length + 2);
					if(fieldHigh.EndsWith(StringTable.ReadStringAt9270Len2()))fieldHigh = fieldHigh.Substring(0,fieldHigh.Length-1);
				}

				// Required is true for every flag value except the one compared here.
				BWVariable variable = this.Variables.Add(this,varName,row[StringTable.LoadText092()].ToString().Trim() , row[StringTable.LoadText071()].ToString() ,!row[StringTable.LoadText093()].ToString().Equals(StringTable.ReadStringAt58Len2()), varSelectionType, referenceDimension, varType);

				// Single and Interval variables keep the default as bounds of the single range;
				// MultipleSingle and Complex put it into ComplexRanges.
				if(varSelectionType == BWVariableSelectionType.Interval || varSelectionType == BWVariableSelectionType.Single)
				{
					variable.SingleRange.LowValue = fieldLow;
					variable.SingleRange.HighValue = fieldHigh;
				}
				if(varSelectionType == BWVariableSelectionType.MultipleSingle)
				{
					// An empty default adds no range, so such a variable starts with an empty
					// ComplexRanges list.
					if(!fieldLow.Equals("")) variable.ComplexRanges.Add(ERPConnect.Queries.Sign.Include, ERPConnect.Queries.RangeOption.Equals,fieldLow);
				}
				if(varSelectionType == BWVariableSelectionType.Complex)
				{
					// Added as one Include Between range when either bound is non-empty; with both
					// empty the list stays empty.
					if(!fieldLow.Equals("") || !fieldHigh.Equals("")) variable.ComplexRanges.Add(ERPConnect.Queries.Sign.Include,ERPConnect.Queries.RangeOption.Between,fieldLow,fieldHigh);
				}
			}
		}
		#endregion

		#region RefreshMetaData
		/// <summary>
		/// Refres the cube metadata
		/// New dimensions,measures,properties,variables are add
		/// Deleted dimensions,measures,variables are also deleted
		/// </summary>
		public void RefreshMetaData(){
			// Needs a cube name from CreateCube, Name or an XML load; otherwise a plain Exception
			// is thrown before any call.
			if(this.Name.Equals("")) throw new Exception(StringTable.LoadText064());

			#region Load new Measures Metadata

			//Get Measures Name List
			ArrayList measLst = new ArrayList();
			// Names still left in this list after the loop below are those the server no longer
			// returns, and they are removed from the collection.
			for(int i = 0; i < this.Measures.Count; i++)
			{
				measLst.Add(this.Measures[i].Name);
			}

			RFCFunction function1 = conn.CreateFunction(StringTable.LoadText065());
			function1.Exports[StringTable.ReadStringAt11614Len16()].ParamValue = this.Name;
			function1.Execute();
			for(int i=0; i < function1.Tables[StringTable.LoadText066()].Rows.Count; i++)
			{
				RFCStructure row;
				row = function1.Tables[StringTable.LoadText066()].Rows[i];

				// Existing measures are matched by name only and left unchanged; only names
				// missing locally are added with fresh metadata. Example: local A and B against
				// server B and C adds C, strikes B from the list and leaves A to be removed.
				if(!measLst.Contains(row[StringTable.LoadText067()].ToString()))
				{
					int decimals = 0;
					if(!int.TryParse(row[StringTable.ReadStringAt6282Len16()].ToString(),out decimals)) decimals = 0;
					Measures.Add(conn,this,row[StringTable.LoadText067()].ToString(),row[StringTable.LoadText068()].ToString(),row[StringTable.LoadText069()].ToString()
						,row[StringTable.LoadText070()].ToString(),DimensionType.Measure,row[StringTable.LoadText071()].ToString(),decimals);
				}
				else
				{
					// ArrayList.Remove drops only the first matching entry, so a name held twice
					// locally leaves one copy that is then removed from the collection.
					measLst.Remove(row[StringTable.LoadText067()].ToString());
				}
			}

			// delete not existing measures
			if(measLst.Count > 0)
			{
				foreach(string name in measLst)
				{
					// Removal happens after the loop, so the collection is not changed while the
					// server rows are being walked.
					this.Measures.Remove(name);
				}
			}

			#endregion

			#region Load new Dimensions Metadata

			//Get Dimension Name List
			ArrayList dimLst = new ArrayList();
			for(int i = 0; i < this.Dimensions.Count; i++)
			{
				dimLst.Add(this.Dimensions[i].Name);
			}

			// Same reconciliation as for measures; a new row whose type column matches neither
			// value is skipped, and hierarchies are not read again.
			RFCFunction function = conn.CreateFunction(StringTable.LoadText072());
			function.Exports[StringTable.ReadStringAt11614Len16()].ParamValue = this.Name;
			function.Execute();
			for (int i=0; i < function.Tables[StringTable.LoadText073()].Rows.Count; i++)
			{
				RFCStructure row;
				row = function.Tables[StringTable.LoadText073()].Rows[i];
				if(!dimLst.Contains(row[StringTable.LoadText074()].ToString()))
				{
					if(row[StringTable.LoadText075()].ToString().Equals(StringTable.LoadText076()))
					{
						Dimensions.Add(conn,this,row[StringTable.LoadText074()].ToString(),row[StringTable.ReadStringAt9356Len16()].ToString(),row[StringTable.LoadText069()].ToString() ,row[StringTable.LoadText077()].ToString(),DimensionType.Normal);
					}
					else if(row[StringTable.LoadText075()].ToString().Equals(StringTable.ReadStringAt76Len2()))
					{
						Dimensions.Add(conn,this,row[StringTable.LoadText074()].ToString(),row[StringTable.ReadStringAt9356Len16()].ToString(),row[StringTable.LoadText069()].ToString() ,row[StringTable.LoadText077()].ToString(),DimensionType.Time);
					}
				}
				else
				{
					dimLst.Remove(row[StringTable.LoadText074()].ToString());
				}
			}

			// delete not existing dimensions
			if(dimLst.Count > 0)
			{
				foreach(string name in dimLst)
				{
					// Properties and hierarchies of a removed dimension go with it; those of kept
					// dimensions are not re-read, apart from new properties below.
					this.Dimensions.Remove(name);
				}
			}
			#endregion

			
			#region Load new Properties Metadata

			// Runs after dimensions are reconciled, so properties of newly added dimensions find
			// their dimension; existing properties are never removed or updated, only missing
			// names are added.
			RFCFunction function21 = conn.CreateFunction(StringTable.LoadText078());
			function21.Exports[StringTable.ReadStringAt11614Len16()].ParamValue = this.Name;
			function21.Execute();
			for (int i=0; i < function21.Tables[StringTable.LoadText079()].Rows.Count; i++)
			{
				RFCStructure row;
				row = function21.Tables[StringTable.LoadText079()].Rows[i];
				if(row[StringTable.LoadText080()].ToString().Equals(StringTable.ReadStringAt76Len2()))
				{
					Dimension dim = Dimensions[row[StringTable.ReadStringAt9356Len16()].ToString()];
					if(!dim.Properties.Contains(row[StringTable.ReadStringAt49154Len18()].ToString()))
						dim.Properties.Add(row[StringTable.ReadStringAt49154Len18()].ToString(),row[StringTable.LoadText081()].ToString(),row[StringTable.LoadText071()].ToString());
				}
			}

			#endregion
			
			#region Load new Variables Metadata
			
			//Get Variables Name List
			ArrayList varLst = new ArrayList();
			// Compared against the bare names stored by CreateCube, which is why each server name
			// is stripped the same way below.
			for(int i = 0; i < this.Variables.Count; i++)
			{
				varLst.Add(this.Variables[i].Name);
			}


			RFCFunction function3 = conn.CreateFunction(StringTable.LoadText082());
			function3.Exports[StringTable.ReadStringAt11614Len16()].ParamValue = this.Name;
			function3.Execute();

			for (int i=0; i < function3.Tables[StringTable.LoadText083()].Rows.Count; i++)
			{
				RFCStructure row;
				row = function3.Tables[StringTable.LoadText083()].Rows[i];

				// The name is trimmed and stripped of its brackets as the stored names are.
				string varName = row[StringTable.LoadText084()].ToString().Trim();
				if (varName.StartsWith(StringTable.ReadStringAt9262Len2())) varName = varName.Substring(1);
				if (varName.EndsWith(StringTable.ReadStringAt9270Len2())) varName = varName.Substring(0,varName.Length-1);

				// New variables are built exactly as in CreateCube, including default ranges; kept
				// variables retain their current ranges and settings.
				if(!varLst.Contains(varName))
				{
					BWVariableSelectionType varSelectionType = BWVariableSelectionType.Single;
					string type = row[StringTable.LoadText085()].ToString();
					if(type.Equals(StringTable.LoadText086())) varSelectionType = BWVariableSelectionType.Interval;
					if(type.Equals(StringTable.LoadText076())) varSelectionType = BWVariableSelectionType.Complex;
					if(type.Equals(StringTable.LoadText087())) varSelectionType = BWVariableSelectionType.MultipleSingle;

					BWVariableType varType = BWVariableType.Member;
					if(row[StringTable.LoadText088()].ToString().Equals(StringTable.ReadStringAt76Len2())) varType = BWVariableType.Member;
					if(row[StringTable.LoadText088()].ToString().Equals(StringTable.LoadText086())) varType = BWVariableType.Numeric;
					if(row[StringTable.LoadText088()].ToString().Equals(StringTable.LoadText076())) varType = BWVariableType.Hierarchy;

					string referenceDimension = row[StringTable.LoadText089()].ToString().Trim();

					string fieldLow = row[StringTable.LoadText090()].ToString().Trim();
					string fieldHigh = row[StringTable.LoadText091()].ToString().Trim();

					if(fieldLow.StartsWith(referenceDimension + StringTable.LoadText051()))
					{
						fieldLow = fieldLow.Substring(referenceDimension.Length + 2);
						if(fieldLow.EndsWith(StringTable.ReadStringAt9270Len2()))fieldLow = fieldLow.Substring(0,fieldLow.Length-1);
					}
					if(fieldHigh.StartsWith(referenceDimension + StringTable.LoadText051()))
					{
						fieldHigh = fieldHigh.Substring(referenceDimension.Length + 2);
						if(fieldHigh.EndsWith(StringTable.ReadStringAt9270Len2()))fieldHigh = fieldHigh.Substring(0,fieldHigh.Length-1);
					}

					BWVariable variable = this.Variables.Add(this,varName,row[StringTable.LoadText092()].ToString().Trim() , row[StringTable.LoadText071()].ToString() ,!row[StringTable.LoadText093()].ToString().Equals(StringTable.ReadStringAt58Len2()), varSelectionType, referenceDimension, varType);

					if(varSelectionType == BWVariableSelectionType.Interval || varSelectionType == BWVariableSelectionType.Single)
					{
						variable.SingleRange.LowValue = fieldLow;
						variable.SingleRange.HighValue = fieldHigh;
					}
					if(varSelectionType == BWVariableSelectionType.MultipleSingle)
					{
						if(!fieldLow.Equals("")) variable.ComplexRanges.Add(ERPConnect.Queries.Sign.Include, ERPConnect.Queries.RangeOption.Equals,fieldLow);
					}
					if(varSelectionType == BWVariableSelectionType.Complex)
					{
						if(!fieldLow.Equals("") || !fieldHigh.Equals("")) variable.ComplexRanges.Add(ERPConnect.Queries.Sign.Include,ERPConnect.Queries.RangeOption.Between,fieldLow,fieldHigh);
					}
				}
				else
				{
					varLst.Remove(varName);
				}
			}

			//delete not existing variables
			if(varLst.Count > 0)
			{
				foreach(string name in varLst)
				{
					// Removing a vanished variable also drops any ranges a caller had set on it
					// from this cube.
					this.Variables.Remove(name);
				}
			}
			#endregion

		}
		#endregion



		#region Misc functions
		/// <summary>
		/// Overridden ToString() Method. Retrieves general information about a Cube
		/// </summary>
		public override string ToString(){
			// Builds a readable summary: a header with the cube name, then each dimension with
			// unique name, caption and properties, then the measures in the same layout, then the
			// variables' own text. Hierarchies are not included.
			string outString = "";
			outString = outString + StringTable.LoadText058() + Name + StringTable.LoadText059();
			outString += StringTable.LoadText060();
			for(int i=0;i<Dimensions.Count;i++){
				outString = outString + StringTable.ReadStringAt1632Len2() + Dimensions[i].Name + StringTable.LoadText061() + Dimensions[i].UniqueName + StringTable.ReadStringAt10098Len4();
				outString = outString + StringTable.ReadStringAt1632Len2() + Dimensions[i].Caption + StringTable.ReadStringAt10098Len4();
				for(int x=0;x<Dimensions[i].Properties.Count;x++){
					outString = outString + StringTable.LoadText062() + Dimensions[i].Properties[x].Name + StringTable.LoadText045() + Dimensions[i].Properties[x].Caption + StringTable.ReadStringAt10098Len4();
				}
			}
			outString += StringTable.LoadText063();
			for(int i=0;i<Measures.Count;i++){
				outString = outString + StringTable.ReadStringAt1632Len2() + Measures[i].Name + StringTable.LoadText061() + Measures[i].UniqueName + StringTable.ReadStringAt10098Len4();
				outString = outString + StringTable.ReadStringAt1632Len2() + Measures[i].Caption + StringTable.ReadStringAt10098Len4();
				for(int x=0;x<Measures[i].Properties.Count;x++){
					outString = outString + StringTable.LoadText062() + Measures[i].Properties[x].Name + StringTable.LoadText045() + Measures[i].Properties[x].Caption + StringTable.ReadStringAt10098Len4();
				}
			}
			outString += Variables.ToString();
			return outString;
		}

		#endregion

		#region GetData and more
		/// <summary>
		/// Marks every dimension, dimension property and measure for the flat query and gives them
		/// all ordinal 100. ExecuteMDX resolves the equal ordinals by bumping collisions, so
		/// reordered output keeps the natural order of dimensions, then properties, then measures,
		/// numbered 100, 101, 102 and on.
		/// </summary>
		public void SelectAllForFlatMDX()
		{
			for (int i=0; i<Dimensions.Count; i++)
			{
				for (int j=0; j<Dimensions[i].Properties.Count; j++)
				{
					Dimensions[i].Properties[j].SelectForFlatMDX = true;
					Dimensions[i].Properties[j].FlatOrdinal = 100;
				}
				Dimensions[i].SelectForFlatMDX = true;
				Dimensions[i].FlatOrdinal = 100;
			}

			for (int i=0; i<Measures.Count; i++)
			{
				Measures[i].SelectForFlatMDX = true;
				Measures[i].FlatOrdinal = 100;
			}
		}


		/// <summary>
		/// Builds the flat MDX from the current selection in a fixed order: selected measures,
		/// selected dimensions, selected properties of selected dimensions, the cube name, then
		/// restrictions from the variables. Selection flags and variable ranges must be set
		/// beforehand; this method only reads them.
		/// </summary>
		public string GetFlatMDX(){
			string outString = "";
			outString = StringTable.LoadText038();
			bool moreOne = false;
			// Selected measure unique names are joined with the separator; with no measure
			// selected the list is simply empty and nothing is thrown.
			for (int i=0;i<Measures.Count;i++)
			{
				if (Measures[i].SelectForFlatMDX)
				{
					outString += (moreOne?StringTable.ReadStringAt13766Len2():"") + Measures[i].UniqueName;
					moreOne = true;
				}
			}
			outString += StringTable.LoadText039();
			moreOne = false;
			string tmpString = @"";

			// Dimensions nest rather than list. The first selected one writes its unique name and
			// a suffix; each later one wraps all text so far in an opening text, the separator,
			// its own unique name and a closing text. With A, B and C selected: open, open,
			// A-part, sep, B, close, sep, C, close.
			for (int i=0;i<Dimensions.Count;i++)
			{
				if (Dimensions[i].SelectForFlatMDX)
				{
					if (!moreOne) tmpString += Dimensions[i].UniqueName + StringTable.LoadText040();
					else tmpString = StringTable.LoadText041() + tmpString + StringTable.ReadStringAt13766Len2() + Dimensions[i].UniqueName + StringTable.LoadText042();
					moreOne = true;
				}
			}
			// At least one selected dimension is required; with none an ERPException is thrown and
			// no query is returned.
			if (!moreOne) throw new ERPException(Messages.Noselecteddimensionsfound);
			outString += tmpString;
			moreOne = false;

			for (int i=0;i<Dimensions.Count;i++)
			{
				if (Dimensions[i].SelectForFlatMDX)
				{
					// Properties count only when their dimension is selected too, the same rule
					// AdjustCaptions and ExecuteMDX follow when they map columns.
					for (int j=0;j<Dimensions[i].Properties.Count;j++)
					{
						if (Dimensions[i].Properties[j].SelectForFlatMDX)
						{
							if (!moreOne)
							{
								// The opening text before the first property differs when
								// PackageSize is positive; later properties only get the
								// separator.
								if (_PackageSize > 0)
								{
									outString += StringTable.LoadText043() + Dimensions[i].UniqueName + StringTable.ReadStringAt642Len2() + Dimensions[i].Properties[j].Name;
								}
								else
								{
									outString += StringTable.LoadText044() + Dimensions[i].UniqueName + StringTable.ReadStringAt642Len2() + Dimensions[i].Properties[j].Name;
								}
							}
							else
							{
								outString += StringTable.LoadText045() + Dimensions[i].UniqueName + StringTable.ReadStringAt642Len2() + Dimensions[i].Properties[j].Name;
							}
							moreOne = true;
						}
					}
				}
			}
			outString = outString + StringTable.LoadText046() + Name + StringTable.LoadText047();
			// Set so the first restriction written below is preceded by the connecting text; each
			// restriction written clears it, so later ones get no connecting text.
			moreOne = true;

			foreach(BWVariable var in Variables)
			{
				// Complex and MultipleSingle variables are rendered from ComplexRanges, one clause
				// per range; a variable with no ranges adds nothing.
				if(var.SelectionType == BWVariableSelectionType.Complex || var.SelectionType == BWVariableSelectionType.MultipleSingle)
				{
					if(var.ComplexRanges.Count > 0)
					{
						if(moreOne) outString += StringTable.LoadText048();
						foreach(ERPConnect.Queries.Range range in var.ComplexRanges)
						{
							outString = outString + StringTable.ReadStringAt9262Len2() + var.Name + StringTable.LoadText047();
							if(range.Sign == ERPConnect.Queries.Sign.Include) outString = outString + StringTable.LoadText049();
							else outString = outString + StringTable.LoadText050();
							// Member variables qualify each bound with the reference dimension
							// name and separator; other types write the raw values inside the
							// quoting text.
							if(range.Option == ERPConnect.Queries.RangeOption.Between)
							{
								if(var.Type == BWVariableType.Member) outString = outString + var.ReferenceDimensionName + StringTable.LoadText051() + range.LowValue + StringTable.LoadText052() + var.ReferenceDimensionName + StringTable.LoadText051() + range.HighValue + StringTable.LoadText047();
								else outString = outString + StringTable.ReadStringAt2Len2() + range.LowValue + StringTable.ReadStringAt514Len2() + range.HighValue + StringTable.ReadStringAt2Len2();
							}
							else
							{
								// Only these five options add an operator text; Equals and any
								// other option write the value with nothing in front.
								if(range.Option == ERPConnect.Queries.RangeOption.GreaterThan) outString = outString + StringTable.LoadText053();
								if(range.Option == ERPConnect.Queries.RangeOption.LessThan) outString = outString + StringTable.LoadText054();
								if(range.Option == ERPConnect.Queries.RangeOption.GreaterThanOrEqualTo) outString = outString + StringTable.LoadText055();
								if(range.Option == ERPConnect.Queries.RangeOption.LessThanOrEqualTo) outString = outString + StringTable.LoadText056();
								if(range.Option == ERPConnect.Queries.RangeOption.NotEquals) outString = outString + StringTable.LoadText057();
								if(var.Type == BWVariableType.Member) outString = outString + var.ReferenceDimensionName + StringTable.LoadText051() + range.LowValue + StringTable.LoadText047();
								else outString = outString + StringTable.ReadStringAt2Len2() + range.LowValue + StringTable.ReadStringAt2Len2();
							}

							moreOne = false;
						}
					}
				}
				else if(!var.SingleRange.LowValue.Equals(""))
				{
					// Reached only for Single and Interval variables with a non-empty low value;
					// an empty low value leaves the variable out of the query, and sign and option
					// come from SingleRange as the caller set them.
					if(moreOne) outString += StringTable.LoadText048();
					outString = outString + StringTable.ReadStringAt9262Len2() + var.Name + StringTable.LoadText047();

					if(var.SingleRange.Sign == ERPConnect.Queries.Sign.Include) outString = outString + StringTable.LoadText049();
					else outString = outString + StringTable.LoadText050();

					if(var.SingleRange.Option == ERPConnect.Queries.RangeOption.Between)
					{
						if(var.Type == BWVariableType.Member) outString = outString + var.ReferenceDimensionName + StringTable.LoadText051() + var.SingleRange.LowValue + StringTable.LoadText052() + var.ReferenceDimensionName + StringTable.LoadText051() + var.SingleRange.HighValue + StringTable.LoadText047();
						else outString = outString + StringTable.ReadStringAt2Len2() + var.SingleRange.LowValue + StringTable.ReadStringAt514Len2() + var.SingleRange.HighValue + StringTable.ReadStringAt2Len2();
					}
					else
					{
						if(var.SingleRange.Option == ERPConnect.Queries.RangeOption.GreaterThan) outString = outString + StringTable.LoadText053();
						if(var.SingleRange.Option == ERPConnect.Queries.RangeOption.LessThan) outString = outString + StringTable.LoadText054();
						if(var.SingleRange.Option == ERPConnect.Queries.RangeOption.GreaterThanOrEqualTo) outString = outString + StringTable.LoadText055();
						if(var.SingleRange.Option == ERPConnect.Queries.RangeOption.LessThanOrEqualTo) outString = outString + StringTable.LoadText056();
						if(var.SingleRange.Option == ERPConnect.Queries.RangeOption.NotEquals) outString = outString + StringTable.LoadText057();
						if(var.Type == BWVariableType.Member) outString = outString + var.ReferenceDimensionName + StringTable.LoadText051() + var.SingleRange.LowValue + StringTable.LoadText047();
						else outString = outString + StringTable.ReadStringAt2Len2() + var.SingleRange.LowValue + StringTable.ReadStringAt2Len2();
					}

					moreOne = false; 
				}

			}
			return outString;
		}

		/// <summary>
		/// Regenerates the query from the current selection on every call; no MDX text is cached.
		/// </summary>
		public DataTable Execute(){
			return this.ExecuteMDX(GetFlatMDX());
		}



		private DataTable ExecuteMDX(string mdx)
		{
			// A fresh executer per call, so the settings copied here apply only to this run and no
			// handler outlives it.
			MDXExecuter mdxExecuter = new MDXExecuter(this.Connection);
			mdxExecuter.UseNewOlapBapis = UseNewOlapBapis;
			mdxExecuter.UseFormattedValue = this.UseFormattedValue;
			mdxExecuter.PackageSize = this.PackageSize;
			// The package handler is attached only for positive PackageSize, so IncomingPackage
			// never fires otherwise.
			if(this.PackageSize > 0) mdxExecuter.IncomingPackage += new MDXExecuter.OnIncomingPackage(mdxExecuter_IncomingPackage);
			mdxExecuter.MDX = mdx;

			mdxExecuter.Execute();

			DataTable outTable = mdxExecuter.Result;
			// Captions are set before any reordering, and the reordered table copies them column
			// by column.
			AdjustCaptions(outTable);
			if(!this.AdjustFlatOutputColumnsOrdinal) 
				return outTable;

			else
			{
				// Maps FlatOrdinal to result column name; SortedList keeps its keys ascending,
				// which gives the new column order.
				SortedList tmplist = new SortedList();
				// The result is taken to list columns as selected dimensions, then selected
				// properties of selected dimensions, then selected measures; start walks that
				// order by position.
				int start = 0;
				for(int i = 0; i < this.Dimensions.Count; i++)
				{
					if(this.Dimensions[i].SelectForFlatMDX)
					{
						// On a clash the ordinal is raised until free and written back, so the
						// object's FlatOrdinal changes for good. Example: two dimensions with
						// ordinal 1 become 1 and 2, and a measure with ordinal 2 then becomes 3.
						while(tmplist.Contains(this.Dimensions[i].FlatOrdinal))
							Dimensions[i].FlatOrdinal = Dimensions[i].FlatOrdinal + 1;
						tmplist.Add(Dimensions[i].FlatOrdinal, outTable.Columns[start].ColumnName);
						start = start + 1;
					}
				}
				for(int i = 0; i < this.Dimensions.Count; i++)
				{
					if(this.Dimensions[i].SelectForFlatMDX)
					{
						for(int x = 0; x < this.Dimensions[i].Properties.Count; x++)
						{
							if(this.Dimensions[i].Properties[x].SelectForFlatMDX)
							{
								while(tmplist.Contains(this.Dimensions[i].Properties[x].FlatOrdinal))
									Dimensions[i].Properties[x].FlatOrdinal = Dimensions[i].Properties[x].FlatOrdinal + 1;
								tmplist.Add(this.Dimensions[i].Properties[x].FlatOrdinal, outTable.Columns[start].ColumnName);
								start = start + 1;
							}
						}
					}
				}

				for(int i = 0; i < this.Measures.Count; i++)
				{
					if(this.Measures[i].SelectForFlatMDX)
					{
						while(tmplist.Contains(this.Measures[i].FlatOrdinal))
							Measures[i].FlatOrdinal = Measures[i].FlatOrdinal + 1;
						tmplist.Add(this.Measures[i].FlatOrdinal, outTable.Columns[start].ColumnName);
						start = start + 1;
					}
				}
			
				// Columns are recreated with the old name, data type and caption in ascending
				// ordinal order.
				DataTable newTable = new DataTable();
				newTable.BeginInit();
				for(int i = 0; i < tmplist.Count; i++)
				{
					string name = tmplist.GetByIndex(i).ToString();
					DataColumn column = new DataColumn(name);
					column.DataType = outTable.Columns[name].DataType;
					column.Caption = outTable.Columns[name].Caption;
					newTable.Columns.Add(column);
				}
				newTable.EndInit();

				// Values are copied by column name, so only the order changes, not the content.
				for(int i = 0; i < outTable.Rows.Count; i++)
				{
					DataRow newRow = newTable.NewRow();
					for(int x = 0; x < tmplist.Count; x++)	
					{
						newRow[x] = outTable.Rows[i][tmplist.GetByIndex(x).ToString()];
					}
					newTable.Rows.Add(newRow);
				}
				return newTable;
			}
		}


		

		/// <summary>
		/// Gives the first columns, one per selected dimension, that dimension's Description, and
		/// the following columns, one per selected property of a selected dimension, the dimension
		/// caption joined to the property caption. Measure columns keep their captions. It relies
		/// on the same column order as the reordering in ExecuteMDX.
		/// </summary>
		private void AdjustCaptions(DataTable outTable)
		{
			int column = 0;
			for(int i = 0; i < this.Dimensions.Count; i++)
			{
				if(this.Dimensions[i].SelectForFlatMDX)
				{
					outTable.Columns[column].Caption = this.Dimensions[i].Description;
					column = column + 1;
				}
			}
			for(int i = 0; i < this.Dimensions.Count; i++)
			{
				if(this.Dimensions[i].SelectForFlatMDX)
				{
					for(int x = 0; x < this.Dimensions[i].Properties.Count; x++)
					{
						if(this.Dimensions[i].Properties[x].SelectForFlatMDX)
						{
							outTable.Columns[column].Caption = this.Dimensions[i].Caption.Trim() + StringTable.LoadText037() +  this.Dimensions[i].Properties[x].Caption.Trim();
							column = column + 1;
						}
					}
				}
			}
		}

		#endregion

		#region Xml Handling

		/// <summary>
		/// The text is parsed into an XmlDocument before saving, so text that is not well-formed
		/// throws and no file is written.
		/// </summary>
		public void SaveToXML(String Filename){
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(SaveToXML());
			doc.Save(Filename);
		}

		/// <summary>
		/// Writes the XML by hand: cube name, dimension list, measure list and variable list, each
		/// through an AppendMetaData overload; LoadInTree reads back this layout.
		/// </summary>
		public string SaveToXML(){
			StringBuilder xml = new StringBuilder();
			xml.Append(StringTable.LoadText028());
			xml.Append(StringTable.LoadText029() + Name + StringTable.LoadText014());

			// store Dimensions and their properties and hierarchies
			xml.Append(StringTable.LoadText030());
			// Measures use the same overload as dimensions, so they are written with type,
			// decimals and nested property and hierarchy lists in the same form.
			AppendMetaData(xml,this.Dimensions);
			xml.Append(StringTable.LoadText031());


			// store Measures and their properties
			xml.Append(StringTable.LoadText032());
			AppendMetaData(xml,this.Measures);
			xml.Append(StringTable.LoadText033());
		
			// store Variables
			xml.Append(StringTable.LoadText034());
			AppendMetaData(xml, this.Variables);
			xml.Append(StringTable.LoadText035());
			xml.Append(StringTable.LoadText036());
			return xml.ToString();
		}

		private static void AppendMetaData(StringBuilder xml, DimensionCollection dimensions)
		{
			
			for(int i = 0; i < dimensions.Count; i++)
			{
				// Names, captions and description pass through RemoveXmlChar; Type is written as
				// its enum name, which LoadDimensions compares against. SelectForFlatMDX is
				// written as one marker text or nothing and read back by comparing with the same
				// marker.
				xml.Append(StringTable.LoadText020() + RfcTypeRegistry.RemoveXmlChar(dimensions[i].UniqueName) + StringTable.LoadText021() + RfcTypeRegistry.RemoveXmlChar(dimensions[i].Name) + StringTable.LoadText001() + RfcTypeRegistry.RemoveXmlChar(dimensions[i].Caption) + StringTable.LoadText011() + dimensions[i].Type.ToString() + StringTable.LoadText006() + dimensions[i].DataType + StringTable.LoadText022() + dimensions[i].Decimals.ToString() + StringTable.LoadText007() + (dimensions[i].SelectForFlatMDX? StringTable.ReadStringAt628Len2() : "") + StringTable.LoadText023() + RfcTypeRegistry.RemoveXmlChar(dimensions[i].Description) + StringTable.LoadText014());
				xml.Append(StringTable.LoadText024());
				AppendMetaData(xml, dimensions[i].Properties);
				xml.Append(StringTable.LoadText025());
				xml.Append(StringTable.LoadText026());
				AppendMetaData(xml, dimensions[i].Hierarchies);
				xml.Append(StringTable.LoadText004());
				xml.Append(StringTable.LoadText027());
			}
		}

		private static void AppendMetaData(StringBuilder xml, BWVariableCollection variables)
		{
			for(int i = 0; i < variables.Count; i++)
			{
				// Selection type and variable type are written as enum names and parsed back by
				// comparing with them; Required uses the same marker text as the selection flags.
				xml.Append(StringTable.LoadText009() + RfcTypeRegistry.RemoveXmlChar(variables[i].Name) + StringTable.LoadText001() + RfcTypeRegistry.RemoveXmlChar(variables[i].Caption) + StringTable.LoadText010() + variables[i].SelectionType.ToString() + StringTable.LoadText011() + variables[i].Type.ToString() + StringTable.LoadText006() + variables[i].DataType + StringTable.LoadText012() + (variables[i].Required? StringTable.ReadStringAt628Len2() : "") + StringTable.LoadText013() + RfcTypeRegistry.RemoveXmlChar(variables[i].ReferenceDimensionName) + StringTable.LoadText014());
				// store single value as static Range
				xml.Append(StringTable.LoadText015());
				// The single range is saved in the same element form as a complex range, so
				// LoadRange reads both.
				AppendMetaData(xml, variables[i].SingleRange);
				xml.Append(StringTable.LoadText016());
				xml.Append(StringTable.LoadText017());
				foreach(ERPConnect.Queries.Range range in variables[i].ComplexRanges)
				{
					AppendMetaData(xml, range);
				}
				xml.Append(StringTable.LoadText018());
				xml.Append(StringTable.LoadText019());
			}
		}

		private static void AppendMetaData(StringBuilder xml, PropertyCollection properties)
		{
			for(int i = 0; i < properties.Count; i++)
			{
				xml.Append(StringTable.LoadText005() + RfcTypeRegistry.RemoveXmlChar(properties[i].Name) + StringTable.LoadText001() + RfcTypeRegistry.RemoveXmlChar(properties[i].Caption) + StringTable.LoadText006() + properties[i].DataType + StringTable.LoadText007() + (properties[i].SelectForFlatMDX? StringTable.ReadStringAt628Len2() : "") + StringTable.LoadText003());
				xml.Append(StringTable.LoadText008());
			}
		}

		private static void AppendMetaData(StringBuilder xml, HierarchyCollection hierarchies)
		{
			for(int i = 0; i < hierarchies.Count; i++)
			{
				xml.Append(StringTable.ReadStringAt8190Len34() + RfcTypeRegistry.RemoveXmlChar(hierarchies[i].Name) + StringTable.LoadText001() + RfcTypeRegistry.RemoveXmlChar(hierarchies[i].Caption) + StringTable.LoadText002() + RfcTypeRegistry.RemoveXmlChar(hierarchies[i].UniqueName) + StringTable.LoadText003());
				xml.Append(StringTable.LoadText004());
			}
		}

		private static void AppendMetaData(StringBuilder xml, ERPConnect.Queries.Range range)
		{
			// Writes one range element holding sign, option, low and high; sign and option go out
			// as enum names so LoadRange can match them.
			xml.Append(StringTable.ReadStringAt6260Len14());
			xml.Append(StringTable.ReadStringAt6060Len12() + range.Sign.ToString() + StringTable.ReadStringAt5904Len14());
			xml.Append(StringTable.ReadStringAt5480Len16() + range.Option.ToString() + StringTable.ReadStringAt5040Len18());
			xml.Append(StringTable.ReadStringAt25208Len10() + RfcTypeRegistry.RemoveXmlChar(range.LowValue) + StringTable.ReadStringAt4622Len12());
			xml.Append(StringTable.ReadStringAt4408Len12() + RfcTypeRegistry.RemoveXmlChar(range.HighValue) + StringTable.ReadStringAt4160Len14());
			xml.Append(StringTable.ReadStringAt3916Len16());
		}

		public void LoadFromXML(String FileName)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, loading does not fetch external resources such as DTDs or
			// entities; the other two load methods set the same.
			doc.XmlResolver = null;
			doc.Load(FileName);
			LoadInTree(doc);
		}
		public void LoadFromXML(StreamReader reader)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(reader);
			LoadInTree(doc);
		}
		public void LoadFromXMLString(String XMLString){
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(XMLString);
			LoadInTree(doc);
		}


		/// <summary>
		/// Clears all three collections first, so an exception from a missing section leaves the
		/// cube with only what was loaded before it. Dimensions, measures and variables are read in
		/// that order and each section is required.
		/// </summary>
		private void LoadInTree(XmlDocument doc){
			this.Dimensions.Clear();
			this.Measures.Clear();
			this.Variables.Clear();
			XmlElement el = doc.DocumentElement;
			if (!el.HasChildNodes) throw new ERPException(Messages.Nonodesfound);
			XmlNode bwCube = XmlHelper.GetNode(el, StringTable.ReadStringAt3726Len12());
			if (bwCube == null) throw new ERPException(Messages.NoRfcFunctionnodefound);
			// Assigned through the property, so the stored name is upper-cased.
			this.Name = XmlHelper.GetNodeText(bwCube, StringTable.ReadStringAt3484Len8());
			XmlNode dimensionList = XmlHelper.GetNode(bwCube, StringTable.ReadStringAt26310Len20());
			if (dimensionList == null) throw new ERPException(Messages.NoDimensionsnodefound);
			LoadDimensions(this, dimensionList,this.Dimensions);
			
			XmlNode measuresList = XmlHelper.GetNode(bwCube, StringTable.ReadStringAt3022Len16());
			if (measuresList == null) throw new ERPException(Messages.NoMeasuresnodefound);
			LoadDimensions(this, measuresList,this.Measures);

			XmlNode variablesList = XmlHelper.GetNode(bwCube, StringTable.ReadStringAt8422Len18());
			if (variablesList == null) throw new ERPException(Messages.NoVariablesnodefound);
			LoadVariables(this, variablesList,this.Variables);
		}

		private static void LoadDimensions(BWCube cube, XmlNode dimensionsList ,DimensionCollection dimensions)
		{
			foreach(XmlNode dimension in dimensionsList.ChildNodes)
			{
				// Names, captions and unique names go through AdjustInput; data type and type
				// texts are used as read.
				string name = RfcTypeRegistry.AdjustInput(XmlHelper.GetNodeText(dimension, StringTable.ReadStringAt3484Len8()));
				string caption = RfcTypeRegistry.AdjustInput(XmlHelper.GetNodeText(dimension, StringTable.ReadStringAt1634Len14()));
				string dataType = XmlHelper.GetNodeText(dimension, StringTable.ReadStringAt1400Len16());
				string uniqueName = RfcTypeRegistry.AdjustInput(XmlHelper.GetNodeText(dimension, StringTable.ReadStringAt7030Len20()));
				int decimals = 0;
				// Non-numeric or missing decimals fall back to 0.
				if(!int.TryParse(XmlHelper.GetNodeText(dimension, StringTable.ReadStringAt1106Len16()),out decimals)) decimals = 0;
				string dimtypeStr = XmlHelper.GetNodeText(dimension, StringTable.ReadStringAt826Len8());
				bool selectForFlatMDX = XmlHelper.GetNodeText(dimension, StringTable.ReadStringAt20292Len32()).ToString().Equals(StringTable.ReadStringAt628Len2());
				string description = RfcTypeRegistry.AdjustInput(XmlHelper.GetNodeText(dimension, StringTable.ReadStringAt19438Len22()));
				DimensionType type;
				// Any type text other than Measure or Normal becomes Time.
				if(dimtypeStr == DimensionType.Measure.ToString()) type = DimensionType.Measure;
				else if(dimtypeStr == DimensionType.Normal.ToString()) type = DimensionType.Normal;
				else type = DimensionType.Time;
				// The selection flag is applied after Add; FlatOrdinal is not read from the XML.
				Dimension newDim = dimensions.Add(cube.Connection, cube, name, uniqueName,  description, caption, type, dataType, decimals); 
				newDim.SelectForFlatMDX = selectForFlatMDX;
				XmlNode dimProperties = XmlHelper.GetNode(dimension, StringTable.ReadStringAt17212Len20());
				// Property and hierarchy sections are optional for each dimension.
				if(dimProperties != null) LoadDimensionProperties(dimProperties, newDim.Properties);
				XmlNode dimHierarchies = XmlHelper.GetNode(dimension, StringTable.ReadStringAt3432Len18());
				if(dimHierarchies != null) LoadDimensionHierarchies(cube, dimHierarchies, newDim.Hierarchies);

			}
		}

		private static void LoadDimensionProperties(XmlNode dimProperties, PropertyCollection propertyCollection)
		{
			foreach(XmlNode property in dimProperties.ChildNodes)
			{
				string name = RfcTypeRegistry.AdjustInput(XmlHelper.GetNodeText(property, StringTable.ReadStringAt3484Len8()));
				string caption = RfcTypeRegistry.AdjustInput(XmlHelper.GetNodeText(property, StringTable.ReadStringAt1634Len14()));
				string dataType = XmlHelper.GetNodeText(property, StringTable.ReadStringAt1400Len16());
				bool selectForFlatMDX = XmlHelper.GetNodeText(property, StringTable.ReadStringAt20292Len32()).ToString().Equals(StringTable.ReadStringAt628Len2());
				// Only name, caption, data type and the selection flag are restored for a
				// property.
				Property prop = propertyCollection.Add(name,caption, dataType);
				prop.SelectForFlatMDX = selectForFlatMDX;
			}
		}

		private static void LoadDimensionHierarchies(BWCube cube, XmlNode dimHierarchies, HierarchyCollection hierarchyCollection)
		{
			foreach(XmlNode hierarchy in dimHierarchies.ChildNodes)
			{
				string name = RfcTypeRegistry.AdjustInput(XmlHelper.GetNodeText(hierarchy, StringTable.ReadStringAt3484Len8()));
				string text = RfcTypeRegistry.AdjustInput(XmlHelper.GetNodeText(hierarchy, StringTable.ReadStringAt1634Len14()));
				string uniqueName = RfcTypeRegistry.AdjustInput(XmlHelper.GetNodeText(hierarchy, StringTable.ReadStringAt7030Len20()));
				// Each hierarchy receives the cube's current Connection along with the cube.
				hierarchyCollection.Add(cube.Connection, cube, name, uniqueName, text);
			}
		}

		private static void LoadVariables(BWCube cube, XmlNode variablesList, BWVariableCollection variables)
		{
			foreach(XmlNode variable in variablesList.ChildNodes)
			{
				string name = RfcTypeRegistry.AdjustInput(XmlHelper.GetNodeText(variable, StringTable.ReadStringAt3484Len8()));
				string text = RfcTypeRegistry.AdjustInput(XmlHelper.GetNodeText(variable, StringTable.ReadStringAt1634Len14()));
				string dataType = XmlHelper.GetNodeText(variable, StringTable.ReadStringAt1400Len16());
				string referenceDim = RfcTypeRegistry.AdjustInput(XmlHelper.GetNodeText(variable, StringTable.ReadStringAt13272Len44()));
				string selectionTypeStr = XmlHelper.GetNodeText(variable, StringTable.ReadStringAt14196Len26());
				BWVariableSelectionType selectionType;
				// Unknown selection type text falls back to Single, and unknown variable type text
				// to Numeric, unlike CreateCube, whose variable type default is Member.
				if(selectionTypeStr == BWVariableSelectionType.Complex.ToString()) selectionType = BWVariableSelectionType.Complex;
				else if(selectionTypeStr == BWVariableSelectionType.Interval.ToString()) selectionType = BWVariableSelectionType.Interval;
				else if(selectionTypeStr == BWVariableSelectionType.MultipleSingle.ToString()) selectionType = BWVariableSelectionType.MultipleSingle;
				else selectionType = BWVariableSelectionType.Single;
				string varTypeStr = XmlHelper.GetNodeText(variable, StringTable.ReadStringAt826Len8());
				BWVariableType varType;
				if(varTypeStr == BWVariableType.Member.ToString()) varType = BWVariableType.Member;
				else if(varTypeStr == BWVariableType.Hierarchy.ToString()) varType = BWVariableType.Hierarchy;
				else varType = BWVariableType.Numeric;
				// Required only when the stored text equals the marker that SaveToXML writes for
				// true.
				bool required = XmlHelper.GetNodeText(variable, StringTable.ReadStringAt13674Len16()).ToString().Equals(StringTable.ReadStringAt628Len2());

				BWVariable newVar = variables.Add(cube,name,text,dataType, required, selectionType, referenceDim, varType);

				XmlNode singleRange = XmlHelper.GetNode(variable, StringTable.ReadStringAt11590Len22());
				// Without a single range section, the single range keeps whatever values Add gave
				// it.
				if(singleRange!=null) LoadRange(singleRange, newVar.SingleRange);
				
				XmlNode rangeList = XmlHelper.GetNode(variable, StringTable.ReadStringAt10278Len26());
				if(rangeList != null)
				{
					// Only children with the range element name become complex ranges; other nodes
					// are skipped.
					foreach(XmlNode range in rangeList.ChildNodes)
						if(range.Name == StringTable.ReadStringAt3920Len10())
						{
							// The range is added to the list before LoadRange fills its fields.
							ERPConnect.Queries.Range temRange = new ERPConnect.Queries.Range();
							newVar.ComplexRanges.Add(temRange);
							LoadRange(range, temRange);
						}
				}
			}
		}

		private static void LoadRange(XmlNode range, ERPConnect.Queries.Range staticRange)
		{
			// Sign and option are chosen by matching enum names, and text matching none leaves the
			// current value. If GetNode returns null for a missing child, reading InnerXml throws.
			XmlNode sign = XmlHelper.GetNode(range,StringTable.ReadStringAt5908Len8());
			if(sign.InnerXml.Equals(ERPConnect.Queries.Sign.Include.ToString())) staticRange.Sign = ERPConnect.Queries.Sign.Include;
			if(sign.InnerXml.Equals(ERPConnect.Queries.Sign.Exclude.ToString())) staticRange.Sign = ERPConnect.Queries.Sign.Exclude;
			sign = XmlHelper.GetNode(range,StringTable.ReadStringAt5044Len12());
			if(sign.InnerXml.Equals(ERPConnect.Queries.RangeOption.Between.ToString())) staticRange.Option = ERPConnect.Queries.RangeOption.Between;
			if(sign.InnerXml.Equals(ERPConnect.Queries.RangeOption.Equals.ToString())) staticRange.Option = ERPConnect.Queries.RangeOption.Equals;
			if(sign.InnerXml.Equals(ERPConnect.Queries.RangeOption.GreaterThan.ToString())) staticRange.Option = ERPConnect.Queries.RangeOption.GreaterThan;
			if(sign.InnerXml.Equals(ERPConnect.Queries.RangeOption.GreaterThanOrEqualTo.ToString())) staticRange.Option = ERPConnect.Queries.RangeOption.GreaterThanOrEqualTo;
			if(sign.InnerXml.Equals(ERPConnect.Queries.RangeOption.LessThan.ToString())) staticRange.Option = ERPConnect.Queries.RangeOption.LessThan;
			if(sign.InnerXml.Equals(ERPConnect.Queries.RangeOption.LessThanOrEqualTo.ToString())) staticRange.Option = ERPConnect.Queries.RangeOption.LessThanOrEqualTo;
			if(sign.InnerXml.Equals(ERPConnect.Queries.RangeOption.MatchesPattern.ToString())) staticRange.Option = ERPConnect.Queries.RangeOption.MatchesPattern;
			if(sign.InnerXml.Equals(ERPConnect.Queries.RangeOption.NotBetween.ToString())) staticRange.Option = ERPConnect.Queries.RangeOption.NotBetween;
			if(sign.InnerXml.Equals(ERPConnect.Queries.RangeOption.NotEquals.ToString())) staticRange.Option = ERPConnect.Queries.RangeOption.NotEquals;
			if(sign.InnerXml.Equals(ERPConnect.Queries.RangeOption.NotMatchesPattern.ToString())) staticRange.Option = ERPConnect.Queries.RangeOption.NotMatchesPattern;
			sign = XmlHelper.GetNode(range,StringTable.ReadStringAt4626Len6());
			// Low and high are taken from InnerXml and passed through AdjustInput.
			staticRange.LowValue = RfcTypeRegistry.AdjustInput(sign.InnerXml);
			sign = XmlHelper.GetNode(range,StringTable.ReadStringAt4164Len8());
			staticRange.HighValue = RfcTypeRegistry.AdjustInput(sign.InnerXml);
		}
		#endregion		
	
		/// <summary>
		/// Attached only when PackageSize is positive. Each package gets the same caption mapping
		/// as the final result and is then relayed with this cube as sender; with no subscriber the
		/// package is processed but not passed on.
		/// </summary>
		private void mdxExecuter_IncomingPackage(MDXExecuter sender, DataTable result)
		{
			AdjustCaptions(result);
			if(IncomingPackage != null) IncomingPackage(this, sender, result);
		}
		
	}
}
