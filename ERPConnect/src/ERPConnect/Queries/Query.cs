/*
 * Builds a query call to SAP from the name, user group, work area, variant, row limit and
 * selection ranges, runs it as a remote function and turns the reply into a DataTable that Result
 * exposes. Execute first checks obligatory selection parameters when no variant is set. It then
 * fills the export parameters and adds one selection row per range, and maps known ABAP exception
 * names to specific ERPException messages. Next it rebuilds Fields from the returned field
 * metadata and decodes the returned text lines, which hold length-prefixed values, into typed
 * cells. LoadDefinition is internal and refills Fields and SelectionParameters from the query's
 * stored definition; ToString prints both collections. Fields is shared state: Execute clears and
 * refills it, and its order sets the column index used while parsing.
 */
using System;
using System.Data;
using System.Text;
using Support;
namespace ERPConnect.Queries
{
	/// <summary>
	/// Defines a SAP query and executes it
	/// </summary>
	public class Query
	{
		#region private fields
		/// <summary>
		/// Used to create and run both remote calls. It is set only in the constructor, so a null
		/// connection fails only when Execute or LoadDefinition runs.
		/// </summary>
		private R3Connection myConnection;
		/// <summary>
		/// Name, user group and variant start empty, and their setters trim and upper-case every
		/// assigned value, so the emptiness checks in Execute and LoadDefinition see normalized
		/// text.
		/// </summary>
		private string myName = "";
		private string myUserGroup = "";
		private string myVariant = "";
		/// <summary>
		/// Sent unchanged as an export parameter; the property documentation gives 0 as "all rows".
		/// </summary>
		private int myMaxRows = 0;
		/// <summary>
		/// Decides which of two fixed values goes into the same work-area export, in both Execute
		/// and LoadDefinition.
		/// </summary>
		private WorkSpace myWorkArea = WorkSpace.StandardArea;
		/// <summary>
		/// Execute clears this and refills it from the server reply, and the parser assigns cell
		/// values by position in this collection.
		/// </summary>
		private QueryFieldCollection myFields = new QueryFieldCollection();
		private QuerySelectionParameterCollection mySelectionParameters = new QuerySelectionParameterCollection();
		/// <summary>
		/// Stays null until an Execute call finishes. An Execute that throws leaves the earlier
		/// table in place.
		/// </summary>
		private DataTable myResult = null;
		#endregion private fileds
		#region public properties
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Connection">Connection</param>
		public Query(R3Connection Connection)
		{
			// Only stores the reference; no remote call happens until Execute or LoadDefinition.
			myConnection = Connection;
		}

		/// <summary>
		/// The name of the query
		/// </summary>
		public string Name
		{
			get{return myName;}
			// Calling Trim on a null value throws NullReferenceException, so null cannot be
			// assigned; the same holds for UserGroup and Variant.
			set{myName = value.Trim().ToUpper();}
		}

		/// <summary>
		/// The name of the corresponding user group
		/// </summary>
		public string UserGroup
		{
			get{return myUserGroup;}
			set{myUserGroup = value.Trim().ToUpper();}
		}

		/// <summary>
		/// The variant which is to be executed
		/// If this field remains empty, the variant most recently used will be executed
		/// </summary>
		public string Variant
		{
			get{return myVariant;}
			set{myVariant = value.Trim().ToUpper();}
		}

		/// <summary>
		/// Maximum number of rows to be returned by the query
		/// 0 returns all rows
		/// </summary>
		public int MaxRows
		{
			get{return myMaxRows;}
			// No range check is made, so any integer, including a negative one, is passed to the
			// server as it is.
			set{myMaxRows = value;}
		}

		/// <summary>
		/// The workarea of the query,
		/// that means wether query is a normal Standard Area Query
		/// or a Cross Client Area Query
		/// WorkSpace.StandardArea | WorkSpace.CrossClientArea
		/// </summary>
		public WorkSpace WorkArea 
		{
			get{return myWorkArea;}
			set{myWorkArea = value;}
		}

		/// <summary>
		/// A collection of all fields that will be returned by the query
		/// </summary>
		public QueryFieldCollection Fields 
		{
			get{return myFields;}
			// A replacement collection is allowed, but Execute clears whatever collection is set
			// here and refills it from the reply.
			set{myFields = value;}
		}

		/// <summary>
		/// A collection of selection parameters
		/// </summary>
		public QuerySelectionParameterCollection SelectionParameters
		{
			get{return mySelectionParameters;}
			// Execute both validates these parameters and sends their ranges, so changes must be
			// made before Execute is called.
			set{mySelectionParameters = value;}
		}

		/// <summary>
		/// Query returns the result in a System.Data.DataTable
		/// </summary>
		public DataTable Result
		{
			// Read-only; only the end of Execute assigns it.
			get{return myResult;}
		}
		#endregion public properties
		#region methods
		/// <summary>
		/// Executes the query
		/// </summary>
		public void Execute()
		{
			#region prepare Selection Paramters
			//***prepare Selection Parameters
			//*no variant so far, means using a new (first) selection
			//check for obligatory parameters
			if (Variant.Trim().Equals(""))
			{
				// Runs only when no variant is named. For example, a parameter that is Obligatory,
				// has zero ranges and has NoDisplay false throws before any remote call, but the
				// same parameter with NoDisplay true passes.
				foreach (QuerySelectionParameter selectionParameter in mySelectionParameters)
				{
					if (selectionParameter.Obligatory && selectionParameter.Ranges.Count==0 && !selectionParameter.NoDisplay )
					{
						throw new ERPException(string.Format(Messages.Theselectionparameter_0_isobligatoryandthereisnovalueprovided,selectionParameter.Name));
					}
				}
			}
			#endregion prepare Selection Parameters
			#region RFC call
			//***call RFC function
			RFCFunction rfcQueryCall = myConnection.CreateFunction(StringTable.ReadStringAt18680Len44());
			rfcQueryCall.Connection = myConnection;
			// Same work-area choice as in LoadDefinition: StandardArea gets one code and every
			// other value gets the second.
			if (myWorkArea == WorkSpace.StandardArea)
			{
				rfcQueryCall.Exports[StringTable.ReadStringAt17856Len18()].ParamValue = StringTable.ReadStringAt2Len2();
			}
			else
			{
				rfcQueryCall.Exports[StringTable.ReadStringAt17856Len18()].ParamValue = StringTable.ReadStringAt628Len2();
			}
			
			// Name and user group together identify the query on the server; an empty variant is
			// sent as it is.
			rfcQueryCall.Exports[StringTable.ReadStringAt2892Len10()].ParamValue = myName;
			rfcQueryCall.Exports[StringTable.ReadStringAt10624Len18()].ParamValue = myUserGroup;
			//QueryCallParameters
			//set specific variant to be displayed
			rfcQueryCall.Exports[StringTable.ReadStringAt8686Len14()].ParamValue = myVariant;
			// These two exports always get the same fixed code, whatever the query settings are.
			rfcQueryCall.Exports[StringTable.ReadStringAt15806Len28()].ParamValue = StringTable.ReadStringAt628Len2();
			rfcQueryCall.Exports[StringTable.ReadStringAt6170Len28()].ParamValue = StringTable.ReadStringAt628Len2();
			//lines limited?
			rfcQueryCall.Exports[StringTable.ReadStringAt14182Len10()].ParamValue = myMaxRows;

			//fill all selection criteria
			foreach (QuerySelectionParameter selectionParameter in SelectionParameters)
			{
				// Each range becomes its own table row. A parameter with three ranges adds three
				// rows that share its name and kind, and a parameter with no ranges adds none.
				for (int selindex=0; selindex < selectionParameter.Ranges.Count; selindex ++)
				{
					RFCStructure rfcRow = rfcQueryCall.Tables[StringTable.ReadStringAt14018Len30()].AddRow();
					rfcRow[StringTable.ReadStringAt13638Len14()] = selectionParameter.Name;  //Fieldname in the query or variable name
					// Kind.Parameter maps to one code and every other kind maps to a second code;
					// LoadDefinition reads that second code back as SelectOption.
					rfcRow[StringTable.ReadStringAt13320Len8()] = selectionParameter.Kind == Kind.Parameter ? StringTable.ReadStringAt630Len2(): StringTable.ReadStringAt46Len2();  //fieldname is a variable

					//Inclusion/Exclusion switch
					rfcRow[StringTable.ReadStringAt12986Len8()] = selectionParameter.Ranges[selindex].Sign==Sign.Include ? StringTable.ReadStringAt836Len2():StringTable.ReadStringAt44Len2(); 
				
					#region Conversion methodes for Range Options
					//convert value of RangeOption to SAP methode
					switch (selectionParameter.Ranges[selindex].Option)
					{
						// Each listed RangeOption maps to a four-character option code. An
						// unlisted value reaches the default branch and throws a plain Exception
						// before the call runs.
						case RangeOption.Between:
							rfcRow[StringTable.ReadStringAt2180Len12()] =StringTable.ReadStringAt7662Len4(); 
							break;
						case RangeOption.Equals:
							rfcRow[StringTable.ReadStringAt2180Len12()] =StringTable.ReadStringAt5294Len4(); 
							break;
						case RangeOption.GreaterThan:
							rfcRow[StringTable.ReadStringAt2180Len12()] =StringTable.ReadStringAt912Len4(); 
							break;
						case RangeOption.GreaterThanOrEqualTo:
							rfcRow[StringTable.ReadStringAt2180Len12()] =StringTable.ReadStringAt1140Len4(); 
							break;
						case RangeOption.LessThan:
							rfcRow[StringTable.ReadStringAt2180Len12()] =StringTable.ReadStringAt11758Len4(); 
							break;
						case RangeOption.LessThanOrEqualTo:
							rfcRow[StringTable.ReadStringAt2180Len12()] =StringTable.ReadStringAt2122Len4(); 
							break;
						case RangeOption.MatchesPattern:
							rfcRow[StringTable.ReadStringAt2180Len12()] =StringTable.ReadStringAt5896Len4(); 
							break;
						case RangeOption.NotEquals:
							rfcRow[StringTable.ReadStringAt2180Len12()] =StringTable.ReadStringAt1428Len4(); 
							break;
						case RangeOption.NotBetween:
							rfcRow[StringTable.ReadStringAt2180Len12()] =StringTable.ReadStringAt11458Len4(); 
							break;
						case RangeOption.NotMatchesPattern:
							rfcRow[StringTable.ReadStringAt2180Len12()] =StringTable.ReadStringAt11370Len4(); 
							break;
						default:
							throw new Exception(string.Format(Messages.Unabletoconvert_0,selectionParameter.Ranges[selindex].Option.ToString()));
					}
					#endregion Conversion methodes for Range Options

					//Filling Low and High Values
					rfcRow[StringTable.ReadStringAt11122Len6()] = selectionParameter.Ranges[selindex].LowValue;
					// HighValue is written for every option, including single-value ones such as
					// Equals.
					rfcRow[StringTable.ReadStringAt11004Len8()] = selectionParameter.Ranges[selindex].HighValue;
				}
			}
			
			//***executing Query
			try
			{
				// Only ERPException is caught. Other exception types pass through without
				// translation.
				rfcQueryCall.Execute();
			}
			catch (ERPException ex) //general Try -- Catch Block
			{
				// Each recognized ABAP exception name is rewrapped with its own message, keeping
				// the original as the inner exception and passing the name along. Unrecognized
				// names are rethrown.
				if (ex.ABAPException.Equals(StringTable.ReadStringAt10618Len24())) throw new ERPException (Messages.Usergroupdoesnotexist, ex, ex.ABAPException );
				else if (ex.ABAPException.Equals(StringTable.ReadStringAt10240Len16()))throw new ERPException (Messages.Querydoesnotexists, ex, ex.ABAPException );
				else if (ex.ABAPException.Equals(StringTable.ReadStringAt21944Len24()))throw new ERPException (Messages.Querylocked, ex, ex.ABAPException );
				else if (ex.ABAPException.Equals(StringTable.ReadStringAt9442Len24()))throw new ERPException (Messages.PleasedefineaselectionorusetheMaxRowsproperty, ex, ex.ABAPException );
				else if (ex.ABAPException.Equals(StringTable.ReadStringAt8988Len20()))throw new ERPException (Messages.Novariantorvariantinvalid, ex, ex.ABAPException );
				else if (ex.ABAPException.Equals(StringTable.ReadStringAt8668Len32()))throw new ERPException (Messages.Querymusthaveavariant, ex, ex.ABAPException );
				else if (ex.ABAPException.Equals(StringTable.ReadStringAt7946Len28()))throw new ERPException (Messages.Badauthentication, ex, ex.ABAPException );
				else if (ex.ABAPException.Equals(StringTable.ReadStringAt18850Len32()))throw new ERPException (Messages.Nodatacouldbeselected, ex, ex.ABAPException );
				else if (ex.ABAPException.Equals(StringTable.ReadStringAt6170Len54()))throw new ERPException (Messages.ErrorduringSAPmemoryallocation, ex, ex.ABAPException );
				else throw ex;
			}
			#endregion RFC call
			#region build and fill result table
			// Filling metadata housed within QueryCollection
			myFields.Clear();
			// prev takes its value from the first row's grouping column, and only rows with that
			// same value are used. With grouping values A, A, B, only the two A rows give fields.
			string prev = "";
			foreach (RFCStructure rfcRow in rfcQueryCall.Tables[StringTable.ReadStringAt5104Len16()].Rows)
			{
				if (prev == "")
				{
					prev = rfcRow[StringTable.ReadStringAt4776Len6()].ToString();
				}
				if (rfcRow[StringTable.ReadStringAt4776Len6()].ToString() == prev)
				{
					// Duplicate names within the group are skipped by a linear scan, so each field
					// name appears in Fields only once.
					bool isInList = false;
					for (int index=0; index<myFields.Count;index++)
					{
						if (myFields[index].Name.Equals(rfcRow[StringTable.ReadStringAt4702Len16()].ToString()))
						isInList=true;
					}
					if (!isInList)
					{
						// Two numeric columns are parsed with Convert.ToInt32, so non-numeric text
						// there throws FormatException that is not translated.
						myFields.Add(new QueryField(rfcRow[StringTable.ReadStringAt4702Len16()].ToString(), rfcRow[StringTable.ReadStringAt4496Len8()].ToString(),
							Convert.ToInt32(rfcRow[StringTable.ReadStringAt4332Len8()].ToString()), Convert.ToInt32(rfcRow[StringTable.ReadStringAt4152Len8()].ToString()),
							rfcRow[StringTable.ReadStringAt4078Len10()].ToString()));
					}
				}
			}

			// Generate result table according to metadata in the collection
			DataTable resultDataTable = new DataTable();
			// BeginInit and EndInit bracket the column setup.
			resultDataTable.BeginInit();

			// Each field's ABAP type code picks the column type: three known codes get their own
			// Type.GetType name, and any other code gets the fallback name.
			for (int index=0; index < myFields.Count;index++)
			{
				// Get names of the fields
				string fieldName = myFields[index].Name;
				DataColumn resultColumn = new DataColumn(fieldName);
				// Get field label
				resultColumn.Caption = myFields[index].Description;

				// Type of Field
				if (myFields[index].ABAPType.Equals(StringTable.ReadStringAt836Len2())) resultColumn.DataType = Type.GetType(StringTable.ReadStringAt3824Len24());
				else if (myFields[index].ABAPType.Equals(StringTable.ReadStringAt108Len2())) resultColumn.DataType =  Type.GetType(StringTable.ReadStringAt3402Len26());
				else if (myFields[index].ABAPType.Equals(StringTable.ReadStringAt630Len2())) resultColumn.DataType = Type.GetType(StringTable.ReadStringAt7476Len28());
				else resultColumn.DataType = Type.GetType(StringTable.ReadStringAt10306Len26());

				// Avoiding duplicate columns in result table
				if (!duplicateCols(resultDataTable, fieldName))
				{
					// A column is added only when no column of the same name exists yet, so the
					// first occurrence wins.
					resultDataTable.Columns.Add(resultColumn);
				}
			}

			resultDataTable.EndInit();
			// Filling result table with corresponding data from SAP
			int offset = 0;
			// offset is the read position in the current data line, colIndex is the field that
			// receives the next value, and rfcResultRows is the index of the line being read.
			int colIndex = 0;
			int rfcResultRows = 0;
			
			string rawDataString = "";
			string cellValue = "";
			bool blnRows = true;
			RFCStructure rfcDataRow =null;
			// With no data lines, Result becomes a table that has columns but no rows.
			if (rfcQueryCall.Tables[StringTable.ReadStringAt2860Len10()].Rows.Count > 0)
			{
				// One DataRow is filled field by field and added only after the last field. A row
				// can span several data lines, and a row that is only partly filled when parsing
				// stops is never added.
				DataRow newRow = resultDataTable.NewRow();
				while (blnRows)
				{
					rfcDataRow = rfcQueryCall.Tables[StringTable.ReadStringAt2860Len10()].Rows[rfcResultRows];
					// Padding to 1050 characters lets the three-character reads near the end of a
					// short line succeed; the padded part reads as spaces.
					rawDataString = rfcDataRow[StringTable.ReadStringAt12778Len8()].ToString().PadRight(1050);
					//check for condensing
					string testLength = rawDataString.Substring(offset,3);
					// When the three-character window holds a certain marker and offset is above
					// 1, the window moves back one position. This happens at most twice.
					if (testLength.Contains(StringTable.ReadStringAt514Len2()) && offset>1)
					{
						offset --;
						testLength = rawDataString.Substring(offset,3);
					}
					if (testLength.Contains(StringTable.ReadStringAt514Len2()) && offset>1)
					{
						offset --;
						testLength = rawDataString.Substring(offset,3);
					}
					// This marker ends the current line. The parser moves to the next line with
					// offset 0, or stops after the last line; colIndex and newRow are kept, so a
					// row continues across lines.
					if (testLength.Equals(StringTable.ReadStringAt2410Len6()))
					{
						//original count of rows unequal counter of result lines from SAP server
						if (rfcResultRows < rfcQueryCall.Tables[StringTable.ReadStringAt2860Len10()].Rows.Count-1)
						{
							rfcResultRows ++;
							offset=0;
						} 
						else
						{
							blnRows=false;
						}
					} 
						//fix for partial relation -- not supported
					else if (testLength.Equals(StringTable.ReadStringAt2210Len6()))
					{
						blnRows=false;
					}
					else
					{
						// Any other window must be a decimal length. For example, "005" at offset
						// 0 reads the characters at positions 4 to 8 and moves the next offset to
						// 10; text that is not a number throws FormatException that is not
						// translated.
						int dataLength = Convert.ToInt32(testLength);
						offset += 4;
						cellValue = rawDataString.Substring(offset, dataLength);
						#region convert value for DataTable
						// Integer field: a trailing sign character is removed and the number is
						// negated, so "42" followed by that character becomes -42. Convert.ToInt32
						// accepts surrounding white space.
						if (myFields[colIndex].ABAPType.Equals(StringTable.ReadStringAt836Len2()))
						{
							try
							{
								bool sign = false;
								if (cellValue.EndsWith(StringTable.ReadStringAt1632Len2()))
								{
									sign = true;
									cellValue = cellValue.Substring(0,cellValue.Length-1);
								}
								
								int val = Convert.ToInt32(cellValue);
									
								if (sign) val = val*-1;

								newRow[colIndex] = val;

							}
							catch (Exception ex)
							{
								throw new ERPException(StringTable.ReadStringAt36386Len38() + cellValue + StringTable.ReadStringAt2140Len40(), ex);
							}
							
						}
						else if (myFields[colIndex].ABAPType.Equals(StringTable.ReadStringAt630Len2()))
						{
							//parse data string according to field definition
							cellValue = cellValue.Replace(StringTable.ReadStringAt642Len2(),"");
							cellValue = cellValue.Replace(StringTable.ReadStringAt13766Len2(),"");
							bool sign = false;

							try
							{
								if (cellValue.EndsWith(StringTable.ReadStringAt1632Len2()))
								{
									sign = true;
									cellValue = cellValue.Substring(0,cellValue.Length-1);
								}

								int lengthValue = cellValue.Length;
								// The last Decimals characters form the fraction. For example,
								// "12345" with Decimals 2 gives 123 + 45/100 = 123.45; if Decimals
								// is larger than the length, Substring throws and the error is
								// wrapped.
								string decimalDigits = cellValue.Substring(lengthValue-myFields[colIndex].Decimals, myFields[colIndex].Decimals);
								string intDigits = cellValue.Substring(0, lengthValue-myFields[colIndex].Decimals);

								// When Decimals is 0 the fraction text is empty, and
								// Convert.ToDecimal would throw on it, so a value from StringTable
								// is used instead.
								if (decimalDigits.Equals("")) decimalDigits = StringTable.ReadStringAt58Len2();  //Fix convert to int not correct if just 0 or other just leading digits

								// Math.Pow returns a double, which is converted to decimal before
								// the division.
								Decimal val = Convert.ToDecimal(intDigits)
									+ (Convert.ToDecimal(decimalDigits)/ Convert.ToDecimal(Math.Pow(10,myFields[colIndex].Decimals)));

								if (sign) 
								{
									val = val * -1;
								}

								newRow[colIndex] = val;
							}
							catch (Exception ex)
							{
								throw new ERPException(StringTable.ReadStringAt36386Len38() + cellValue + StringTable.ReadStringAt1318Len44(), ex);
							}						
						} 
						else if (myFields[colIndex].ABAPType.Equals(StringTable.ReadStringAt108Len2()))
						{
							try
							{
								newRow[colIndex] = Convert.ToDouble(cellValue);
							}
							catch (Exception ex)
							{
								throw new ERPException(StringTable.ReadStringAt36386Len38() + cellValue + StringTable.ReadStringAt0Len42(), ex);
							}
						} 
						else
						{
							try
							{
								// All other types are stored as raw text, with any padding inside
								// the value kept.
								newRow[colIndex] = cellValue;
							}
							catch (Exception ex)
							{
								throw new ERPException(StringTable.ReadStringAt28538Len50() + cellValue +StringTable.ReadStringAt0Len2(), ex);
							}
						}
						#endregion convert value for DataTable		
						
						// Skips the value and the single character after it, so the next read
						// starts at the next length prefix.
						offset += dataLength + 1;

						// After the last field, the row is added and a fresh one is started at
						// column 0.
						if (colIndex == myFields.Count-1)
						{
							resultDataTable.Rows.Add(newRow);
							newRow = resultDataTable.NewRow();
							colIndex = 0;
						} 
						else colIndex++;	
					}
				}
			}
			// Pass DataTable to read-only Result 
			myResult = resultDataTable;
			#endregion build and fill result table
		}
		#region private supporting methods
		// Avoiding duplicate columns in result table
		private bool duplicateCols(DataTable table, string columnName)
		{
			// Compares with each existing column name using case-sensitive string equality and
			// returns true at the first match.
			for (int clmnIndex=0; clmnIndex < table.Columns.Count;clmnIndex++)
			{
				if (columnName.Equals(table.Columns[clmnIndex].ColumnName)) return true;
			}
			return false;
		}
		/// <summary>
		/// Reads an existing query from SAP System
		/// The result will not be stored in a System.Data.DataTable object
		/// </summary>
		internal void LoadDefinition()
		{
			#region call RFC function
			// Both names must be set; the setters have already trimmed them.
			if (UserGroup.Trim().Equals("") || Name.Trim().Equals(""))
			{
				throw new ERPException(Messages.PleasemakesurethatthefieldsUserGroupandNamearefilledcorrectly);
			}
			// The factory builds the definition-reading function, choosing it by the connection's
			// Unicode flag.
			RFCFunction queryTakeCall = RfcFunctionFactory.rfm_rfqreadc(myConnection.IsUnicode);
			queryTakeCall.Connection = myConnection;
			if (myWorkArea == WorkSpace.StandardArea)
			{
				queryTakeCall.Exports[StringTable.ReadStringAt17856Len18()].ParamValue = StringTable.ReadStringAt2Len2();
			}
			else
			{
				queryTakeCall.Exports[StringTable.ReadStringAt17856Len18()].ParamValue = StringTable.ReadStringAt628Len2();
			}
			queryTakeCall.Exports[StringTable.ReadStringAt2892Len10()].ParamValue = myName;
			queryTakeCall.Exports[StringTable.ReadStringAt10624Len18()].ParamValue = myUserGroup;
			// Unlike in Execute, exceptions from this call are not translated.
			queryTakeCall.Execute();

			// By their use below, the first table supplies the field definitions and the second
			// the selection parameters.
			RFCTable returntable1 = queryTakeCall.Tables[StringTable.ReadStringAt11574Len12()];
			RFCTable returntable2 = queryTakeCall.Tables[StringTable.ReadStringAt27246Len20()];
			#endregion call RFC function
			#region collecting fields
			// Both collections are cleared, so fields or parameters set by the caller are
			// replaced.
			myFields.Clear();
			mySelectionParameters.Clear();
			// Same first-group filter as in Execute: only rows whose grouping value equals the
			// first row's value are used.
			string prev = "";
			QueryField curField;
			foreach (RFCStructure rfcRow in returntable1.Rows)
			{
				if (prev == "")
				{
					prev = rfcRow[StringTable.ReadStringAt4776Len6()].ToString();
				}
				if (rfcRow[StringTable.ReadStringAt4776Len6()].ToString() == prev)
				{
					// split currency and quantity fields
					curField = new QueryField(rfcRow[StringTable.ReadStringAt590Len8()].ToString(),rfcRow[StringTable.ReadStringAt884Len8()].ToString(),
						Convert.ToInt32(rfcRow[StringTable.ReadStringAt46616Len10()]), Convert.ToInt32(rfcRow[StringTable.ReadStringAt10738Len16()]), "");
					myFields.Add(curField);
					// Because && binds before ||, the condition is true when the reference column
					// is non-empty and differs from one code, or when it equals another code.
					if (!rfcRow[StringTable.ReadStringAt46250Len10()].ToString().Trim().Equals("") && !rfcRow[StringTable.ReadStringAt46250Len10()].ToString().Trim().Equals(StringTable.ReadStringAt834Len2())
						|| rfcRow[StringTable.ReadStringAt46250Len10()].ToString().Trim().Equals(StringTable.ReadStringAt44Len2()))
					{
						// The extra field's name joins the base name, a separator and two columns
						// of the row. It gets a fixed type code, the numbers 10 and 0 and an empty
						// description, and is added directly after its base field.
						QueryField addCurField = new QueryField(rfcRow[StringTable.ReadStringAt590Len8()].ToString() +StringTable.ReadStringAt1632Len2() + rfcRow[StringTable.ReadStringAt12778Len8()].ToString() + rfcRow[StringTable.ReadStringAt4428Len6()].ToString(), StringTable.ReadStringAt48Len2(), 10 ,0 , "");
						myFields.Add(addCurField);
					} 
				}
			}
			#endregion collecting fields
			#region collecting selection parameters
			foreach (RFCStructure rfcRow in returntable2.Rows)
			{
				// Rows whose name starts with a certain character are skipped; an empty name makes
				// Substring(0,1) throw.
				if (!rfcRow[StringTable.ReadStringAt45940Len12()].ToString().Substring(0,1).Equals(StringTable.ReadStringAt3582Len2()))
				{
					string value = rfcRow[StringTable.ReadStringAt44960Len10()].ToString();
					// When the value starts with a certain prefix, its first eight characters are
					// dropped.
					if (value.StartsWith(StringTable.ReadStringAt44508Len16()))
					{
						value = value.Substring(8); //offset
					}
					// Both boolean flags compare a column against the same code. The kind becomes
					// SelectOption when the kind column holds the code that Execute writes for
					// non-Parameter kinds, and Parameter otherwise.
					QuerySelectionParameter curSelectionParameter = new QuerySelectionParameter(
						rfcRow[StringTable.ReadStringAt45940Len12()].ToString(), 
						rfcRow[StringTable.ReadStringAt1418Len10()].ToString(),
						value, 
						Convert.ToInt32(rfcRow[StringTable.ReadStringAt16416Len12()]),
						rfcRow[StringTable.ReadStringAt44002Len20()].ToString().Equals(StringTable.ReadStringAt628Len2()),
						rfcRow[StringTable.ReadStringAt23530Len18()].ToString().Equals(StringTable.ReadStringAt628Len2()),
						(rfcRow[StringTable.ReadStringAt13320Len8()].ToString().Equals(StringTable.ReadStringAt46Len2())) ? Kind.SelectOption : Kind.Parameter);
					// Parameters are added in row order, and Execute sends their ranges in that
					// same order.
					mySelectionParameters.Add(curSelectionParameter);
				}
			}
			#endregion collecting selection parameters
		}
		#endregion private supporting methods
		#endregion methods
		#region overriden default methods
		/// <summary>
		/// Returns a string that represents the current Query
		/// </summary>
		/// <returns>String describing name, user group, work area, variant, selection parameters and fields</returns>
		public override System.String ToString()
		{
			// Header lines use labels padded to 20 characters, followed by a parameter section and
			// a field section, each opened by two fixed lines.
			StringBuilder b = new StringBuilder();
			b.Append(StringTable.ReadStringAt42640Len12().PadRight(20) + Name + StringTable.ReadStringAt10098Len4());
			b.Append(StringTable.ReadStringAt42484Len22().PadRight(20) + UserGroup + StringTable.ReadStringAt10098Len4()); 
			b.Append(StringTable.ReadStringAt42172Len20().PadRight(20) + WorkArea + StringTable.ReadStringAt10098Len4());
			b.Append(StringTable.ReadStringAt41672Len18().PadRight(20) + Variant + StringTable.ReadStringAt10098Len4());
			b.Append(StringTable.ReadStringAt10098Len4());
			b.Append(StringTable.ReadStringAt41010Len36());
			b.Append(StringTable.ReadStringAt40348Len36());
			foreach(QuerySelectionParameter selectionParameter in SelectionParameters)
			{
				// One line per parameter: padded name, kind, description text, and an extra suffix
				// only when the parameter is obligatory.
				b.Append(selectionParameter.Name.PadRight(20) + StringTable.ReadStringAt8120Len4() + selectionParameter.Kind + StringTable.ReadStringAt39282Len10()
					+ selectionParameter.DescriptionText + StringTable.ReadStringAt2Len2()
					+ (selectionParameter.Obligatory ? StringTable.ReadStringAt38872Len26():"") + StringTable.ReadStringAt10098Len4()
				 );
			}
			b.Append(StringTable.ReadStringAt10098Len4());
			b.Append(StringTable.ReadStringAt38174Len30());
			b.Append(StringTable.ReadStringAt37696Len30());
			foreach (QueryField field in Fields)
			{
				// One line per field, giving its padded name and ABAP type code.
				b.Append(field.Name.PadRight(20) + StringTable.ReadStringAt8120Len4() + field.ABAPType + StringTable.ReadStringAt36982Len6());
			}
			return b.ToString();
		}

		#endregion overriden default methods
	}
}
