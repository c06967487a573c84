using System;
using System.Collections;
using System.Data;
using ERPConnect;
using ERPConnect.Utils;
using Support;

namespace ERPConnect.BW
{
	#region MDX-Executer
	/// <summary>
	/// This class executes an MDX statement directly
	/// </summary>
	public class MDXExecuter
	{
		#region Delegates
		public delegate void OnDebuggingDetails(MDXExecuter Sender, string Message);
		public delegate void OnIncomingPackage(MDXExecuter Sender, DataTable PackageResult);
		#endregion

		#region Private member variables
			private R3Connection		_Connection		= null;
			private string				_MDX			= "";
			private bool				_FormattedValue	= false;
			private int					_PackageSize	= 0;
			private bool				_UnitsInDataSet	= false;
			private bool				_NewOlapBapis	= false;
			private DataTable			_Result			= null;
			private string				_DecimalSep		= "";

			// intern properties
			private int					_firstcolumn = 0;		// Stores the current colum, where to start writing in (depends on the count of dimensions)
			private int					_measurecolumns = 0;	// Stores the count of the columns that take the measures
			private int					_additionalmeasurecolumns = 0;	// Stores the count of the numeric columns
			private RFCFunction			_rficallreport = null;
			private string				_decsep = null;
			private System.Globalization.NumberFormatInfo _numberformat = null;
		#endregion

		#region Events
			/// <summary>
			/// Raised for every package of rows that was read
			/// </summary>
			public event OnIncomingPackage IncomingPackage;
			/// <summary>
			/// Raised, to give some debugging details
			/// </summary>
			public event OnDebuggingDetails DebuggingDetails;
		#endregion

		#region CTROR
			/// <param name="Connection">The connection to be used</param>
			public MDXExecuter(R3Connection Connection) 
			{
				_Connection = Connection;
			}
		#endregion

		#region Public properties
			/// <summary>The connection to be used</summary>
			public R3Connection Connection
			{ 
				set{_Connection = value;}get{return _Connection;}
			}
			/// <summary>The MDX-Statement</summary>
			public string MDX
			{ 
				set{_MDX = value;}get{return _MDX;}
			}
			/// <summary>Defines, wether to use formatted value</summary>
			public bool UseFormattedValue
			{ 
				set{_FormattedValue = value;}get{return _FormattedValue;}
			}
			/// <summary>
			/// <para>Defines how many rows should be transfered per package</para>
			/// <para>If this value is 0, the result is read at once and no incoming package event will be triggered</para>
			/// </summary>
			public int PackageSize
			{ 
				set{_PackageSize = value;}get{return _PackageSize;}
			}
			/// <summary>Contains the resultset</summary>
			public DataTable Result
			{ 
				get{return _Result;}
			}
			/// <summary>
			/// Decimal separator used in the numeric values. Mostly it's comma(,) or punctuation separator(.)
			/// </summary>
			public string DecimalSeparator
			{
				get{return _DecimalSep;}
				set{_DecimalSep = value;}
			}
			/// <summary>
			/// When using formatted values, you have the ability to show the units as well
			/// </summary>
			public bool UnitsInResultset
			{
				get{return _UnitsInDataSet;}
				set{_UnitsInDataSet = value;}
			}
			/// <summary>
			/// Use the new OLAP bapis for reading.
			/// Applicable from Rel 5.0B.
			/// </summary>
			public bool UseNewOlapBapis
			{
				get{return _NewOlapBapis;}
				set{_NewOlapBapis = value;}
			}
		#endregion

		#region Private methods
			/// <param name="Message">Message to print to the logfile</param>
			private void AddDebugEntry(string Message)
			{
				// Raise the event
				if( DebuggingDetails != null )
					DebuggingDetails(this, Message);
				
			}
			/// <summary>
			/// Executes the MDX-Statement
			/// </summary>
			public void Execute()
			{
				// Reset all counters
				_firstcolumn = 0;
				_measurecolumns = 0;
				_additionalmeasurecolumns = 0;

				DataTable Result = null;
				RFCFunction cellsetfunction, inforFunction;

				//---------------------------------------------------------------------------
				string CellSetId = OpenSapCursor();
					AddDebugEntry("Current CellSetID " + CellSetId + StringTable.ReadStringAt2984Len38() + ReplaceOlapBapiName("BAPI_MDDATASET_INIT"));

				// Now open a cursor
				RFCFunction initFunction = _Connection.CreateFunction(ReplaceOlapBapiName("BAPI_MDDATASET_INIT"));	
					initFunction.Exports["CELLSET"].ParamValue = CellSetId;
					initFunction.Execute();

					RFCStructure initReturn = initFunction.Imports["RETURN"].ToStructure();
					if( !initReturn["MESSAGE"].ToString().Trim().Equals("") )
						throw new ERPException(initReturn["MESSAGE"].ToString());

					AddDebugEntry(ReplaceOlapBapiName("BAPI_MDDATASET_INIT") + " was executed");
				//---------------------------------------------------------------------------

				if(PackageSize == 0)
				{
					AddDebugEntry("Using " + ReplaceOlapBapiName(StringTable.ReadStringAt46462Len56()) + StringTable.ReadStringAt47656Len32()
						+ CellSetId + StringTable.ReadStringAt46880Len16());
					// Now we execute the function to get the axes
					cellsetfunction = _Connection.CreateFunction(ReplaceOlapBapiName(StringTable.ReadStringAt46462Len56()));
					cellsetfunction.Exports["CELLSET"].ParamValue = CellSetId;
					cellsetfunction.Exports[StringTable.ReadStringAt12462Len8()].ParamValue = StringTable.ReadStringAt58Len2();
					cellsetfunction.Execute();

					AddDebugEntry(StringTable.ReadStringAt46444Len74());
					AddDebugEntry("Using " + ReplaceOlapBapiName(StringTable.ReadStringAt46462Len56()) + StringTable.ReadStringAt47656Len32()
						+ CellSetId + StringTable.ReadStringAt12458Len16());

					inforFunction = _Connection.CreateFunction(ReplaceOlapBapiName(StringTable.ReadStringAt46462Len56()));
					inforFunction.Exports["CELLSET"].ParamValue = CellSetId;
					inforFunction.Exports[StringTable.ReadStringAt12462Len8()].ParamValue = StringTable.ReadStringAt76Len2();
					inforFunction.Execute();

					AddDebugEntry(StringTable.ReadStringAt44376Len18() + ReplaceOlapBapiName(StringTable.ReadStringAt46462Len56()));

					if(inforFunction.Tables[StringTable.ReadStringAt27122Len26()].RowCount == 0)
						throw new ERPException("The cellset is empty -> no data to import");

					// Fill the datatable with the help of the RFC functions
					Result = FillDataTable(cellsetfunction, inforFunction);

					RFCStructure rlTemp = null;

					// Fill the datarows
					// The library stores the values by column and row, but we want them row and column
					AddDebugEntry("Moving cell-values into columns");
					try
					{
						string strCurrentRowNumber = "";
						DataRow currentrow = null;
						int currentcolumn = 0;
						string strColumnName = "";
						for(int i = 0; i < inforFunction.Tables[StringTable.ReadStringAt27122Len26()].RowCount; i++)
						{
							rlTemp = inforFunction.Tables[StringTable.ReadStringAt27122Len26()].Rows[i];
							strColumnName = rlTemp["DIMNAME"].ToString()
								.Replace("[","")
								.Replace("]","")
								.Replace(".",StringTable.ReadStringAt702Len2());
							if(!strCurrentRowNumber.Equals(rlTemp["ROWIDX"].ToString()))
							{
								// This is the first record of a row
								// insert it
								currentrow = Result.NewRow();
								Result.Rows.Add(currentrow);
								strCurrentRowNumber = rlTemp["ROWIDX"].ToString();
								currentcolumn = 0;
							}

							if(!strColumnName.Trim().Equals(""))
								currentrow[strColumnName] = rlTemp[StringTable.ReadStringAt39360Len14()].ToString();
							else
								currentrow[currentcolumn] = rlTemp[StringTable.ReadStringAt39360Len14()].ToString();
							currentcolumn++;
						}
					}
					catch(Exception e)
					{
						throw new ERPException("Error while moving cell-values to the resultset: " + e.Message, e);
					}

					// Now we get the characters if necessary
					AddDebugEntry("Now reading formatted values to columns");
					try
					{
						bool bPackageSizeNotReachedYet = false;
						for(int i = 0; i < inforFunction.Tables[StringTable.ReadStringAt34750Len36()].RowCount; i += _measurecolumns)
						{
							int pos = i / _measurecolumns;

							if(Result.Rows.Count > pos)
							{
								DataRow currentrow = Result.Rows[pos];
								for(int j = 0; j < _measurecolumns; j++)
								{
									rlTemp = inforFunction.Tables[StringTable.ReadStringAt34750Len36()].Rows[i + j];
									currentrow[_firstcolumn + j] = rlTemp[StringTable.ReadStringAt33950Len18()].ToString();
								}
							}
							else
							{
								if(!bPackageSizeNotReachedYet)
								{
									AddDebugEntry(String.Format("Package size not reached. i={0} - " +
										"_measurecolumns={1} - Result.Rows.Count={2}", i, _measurecolumns, Result.Rows.Count));
									bPackageSizeNotReachedYet = true;
								}
							}
						}
					}
					catch(Exception e)
					{
						throw new ERPException("Error while moving formatted cell-values to the resultset: " + e.ToString(),e);
					}

					// Now the numeric values are read
					try
					{
						AddDebugEntry(StringTable.ReadStringAt26696Len44() + ReplaceOlapBapiName(StringTable.ReadStringAt25416Len56())
							+ StringTable.ReadStringAt24340Len52());
						RFCFunction cellfunction = _Connection.CreateFunction(ReplaceOlapBapiName(StringTable.ReadStringAt25416Len56()));
						cellfunction.Exports["CELLSET"].ParamValue = CellSetId;
						cellfunction.Exports[StringTable.ReadStringAt23368Len20()].ParamValue = StringTable.ReadStringAt58Len2();
						cellfunction.Exports[StringTable.ReadStringAt24372Len16()].ParamValue = StringTable.ReadStringAt58Len2();
						cellfunction.Execute();

						AddDebugEntry(StringTable.ReadStringAt44376Len18() + ReplaceOlapBapiName(StringTable.ReadStringAt25416Len56())
							+ StringTable.ReadStringAt22632Len48());

						System.Globalization.NumberFormatInfo numberformat = new System.Globalization.NumberFormatInfo();
						numberformat.NumberDecimalSeparator = ".";
						numberformat.NumberGroupSeparator = "";

						int cellindex = 0;
						int targetcolumn = 0;
						RFCTable celldata = cellfunction.Tables[StringTable.ReadStringAt21656Len18()];
						for(int i = 0; i < Result.Rows.Count; i++)
						{
							for(int j = 0; j < _additionalmeasurecolumns; j++)
							{
								if(cellindex < celldata.Rows.Count)
								{
									if(_UnitsInDataSet)
									{
										targetcolumn = _firstcolumn + _measurecolumns + j * 2;
										string strUnit = celldata.Rows[cellindex, StringTable.ReadStringAt21212Len16()].ToString().Trim();
										if(string.IsNullOrEmpty(strUnit))
											strUnit = celldata.Rows[cellindex, StringTable.ReadStringAt20892Len8()].ToString().Trim();
										Result.Rows[i][targetcolumn + 1] = strUnit;
									}
									else
										targetcolumn = _firstcolumn + _measurecolumns + j;

									if(_FormattedValue)
									{
										string strValue = celldata.Rows[cellindex, StringTable.ReadStringAt20544Len30()].ToString().Trim();
										if(strValue.Equals(string.Empty))
											Result.Rows[i][targetcolumn] = 0;
										else
											Result.Rows[i][targetcolumn] = fConvert2Dec(strValue,
												Convert.ToInt32(celldata.Rows[cellindex, StringTable.ReadStringAt6282Len16()].ToString()));
									}
									else
									{
										string strValue = celldata.Rows[cellindex, StringTable.ReadStringAt1772Len10()].ToString();
										if(strValue.Equals(string.Empty))
											strValue = StringTable.ReadStringAt58Len2();
										if(celldata.Rows[cellindex, StringTable.ReadStringAt19892Len22()].ToString().Equals(StringTable.ReadStringAt476Len2())
											|| celldata.Rows[cellindex, StringTable.ReadStringAt19892Len22()].ToString().Equals(StringTable.ReadStringAt44Len2()))
											strValue = StringTable.ReadStringAt58Len2();
										Result.Rows[i][targetcolumn] = Convert.ToDecimal(strValue, numberformat);
									}
								}
								cellindex++;
							}
						}
					}
					catch(Exception e)
					{
						throw new ERPException(StringTable.ReadStringAt18978Len70(), e);
					}
					AddDebugEntry(StringTable.ReadStringAt17420Len68());
				}
				else
				{
					AddDebugEntry("Using " + ReplaceOlapBapiName(StringTable.ReadStringAt46462Len56()) + StringTable.ReadStringAt47656Len32()
						+ CellSetId + StringTable.ReadStringAt47980Len76());
					cellsetfunction = _Connection.CreateFunction(ReplaceOlapBapiName(StringTable.ReadStringAt46462Len56()));
					cellsetfunction.Exports["CELLSET"].ParamValue = CellSetId;
					cellsetfunction.Exports[StringTable.ReadStringAt12462Len8()].ParamValue = StringTable.ReadStringAt58Len2();
					cellsetfunction.Exports[StringTable.ReadStringAt12478Len22()].ParamValue = StringTable.ReadStringAt23502Len12();
					cellsetfunction.Exports[StringTable.ReadStringAt12508Len18()].ParamValue = StringTable.ReadStringAt12616Len12();

					AddDebugEntry(StringTable.ReadStringAt46444Len74());
					AddDebugEntry("Using " + ReplaceOlapBapiName(StringTable.ReadStringAt46462Len56()) + StringTable.ReadStringAt47656Len32()
						+ CellSetId + StringTable.ReadStringAt12458Len76());
					cellsetfunction.Execute();

					inforFunction = _Connection.CreateFunction(ReplaceOlapBapiName(StringTable.ReadStringAt46462Len56()));
					inforFunction.Exports["CELLSET"].ParamValue = CellSetId;
					inforFunction.Exports[StringTable.ReadStringAt12462Len8()].ParamValue = StringTable.ReadStringAt76Len2();
					inforFunction.Exports[StringTable.ReadStringAt12478Len22()].ParamValue = StringTable.ReadStringAt23502Len12();
					inforFunction.Exports[StringTable.ReadStringAt12508Len18()].ParamValue = StringTable.ReadStringAt12616Len12();
					inforFunction.Execute();

					AddDebugEntry(StringTable.ReadStringAt44376Len18() + ReplaceOlapBapiName(StringTable.ReadStringAt46462Len56()));
					if(inforFunction.Tables[StringTable.ReadStringAt27122Len26()].RowCount == 0)
						throw new ERPException("The cellset is empty -> no data to import");

					// Fill the datatable with the help of the RFC functions
					Result = FillDataTable(cellsetfunction, inforFunction);

					// Now fill the rows
					int LimitLower = 0;
					bool bImportLooping = true;
					while(bImportLooping)
					{
						FillRows(LimitLower, LimitLower + this.PackageSize - 1, Result, CellSetId);
						// Now check, wether the limit is reached or not. If not all rows are transfered, the limit is not reached
						if(Result.Rows.Count < this.PackageSize)
							bImportLooping = false;
						// Increase the limit
						LimitLower += Result.Rows.Count;
						// Execute the event to show the rows
						if(Result.Rows.Count > 0)
						{
							if(IncomingPackage != null)
								IncomingPackage(this, Result);
						}
					}

					// Clear the resultset
					Result.Rows.Clear();
					Result.AcceptChanges();
				}
				this._Result = Result;
			}
			/// <summary>
			/// Fills the datatable (including columns, except rows)
			/// </summary>
			/// <param name="cellsetfunction">The function holding the first axis</param>
			/// <param name="inforFunction">The function holding the second axis</param>
			private DataTable FillDataTable(RFCFunction cellsetfunction, RFCFunction inforFunction)
			{	
				DataTable Result = new DataTable("resultset");
					Result.BeginInit();

				RFCStructure rfc = null;

				// Insert the columns needed
				ArrayList dimcolumns = new ArrayList();
				for(int i = 0; i < inforFunction.Tables[StringTable.ReadStringAt27122Len26()].RowCount; i++)
				{
					rfc = inforFunction.Tables[StringTable.ReadStringAt27122Len26()].Rows[i];
					if(!dimcolumns.Contains(rfc["DIMNAME"].ToString()) )
						dimcolumns.Add(rfc["DIMNAME"].ToString());
					if(i > 2000)
						i = inforFunction.Tables[StringTable.ReadStringAt27122Len26()].RowCount;
				}
				for(int i = 0; i < dimcolumns.Count; i++)
				{
					_firstcolumn++;
					DataColumn column = Result.Columns.Add(dimcolumns[i].ToString()
						.Replace("[","")
						.Replace("]","")
						.Replace(".",StringTable.ReadStringAt702Len2()));
						column.DataType = System.Type.GetType("System.String");
				}

				for(int i = 0; i < inforFunction.Tables[StringTable.ReadStringAt9858Len36()].RowCount; i++)
				{
					rfc = inforFunction.Tables[StringTable.ReadStringAt9858Len36()].Rows[i];
					string strNameOfColumn = rfc["DIMCAPTION"].ToString()
						.Replace("[","")
						.Replace("]","")
						.Replace(".",StringTable.ReadStringAt702Len2());
					if(! (strNameOfColumn.Equals(StringTable.ReadStringAt9188Len28()) || strNameOfColumn.Equals("Datarange")) )
					{
						_measurecolumns++;
						if(Result.Columns.Contains(strNameOfColumn))
						{
							int counter = 2;
							while(Result.Columns.Contains(strNameOfColumn + counter.ToString()))
								counter ++;

							strNameOfColumn = strNameOfColumn + counter.ToString();
						}
						DataColumn column = Result.Columns.Add(strNameOfColumn);
						column.DataType = System.Type.GetType("System.String");
					}
				}
				
				for(int i = 0; i < cellsetfunction.Tables[StringTable.ReadStringAt27122Len26()].RowCount; i++)
				{
					_additionalmeasurecolumns++;
					rfc = cellsetfunction.Tables[StringTable.ReadStringAt27122Len26()].Rows[i];
					DataColumn column = Result.Columns.Add(rfc[StringTable.ReadStringAt7868Len16()].ToString()
						.Replace("[","")
						.Replace("]","")
						.Replace(".",StringTable.ReadStringAt702Len2()));
					column.DataType = System.Type.GetType("System.Decimal");
					column.Caption = rfc[StringTable.ReadStringAt39360Len14()].ToString();

					if(this.UnitsInResultset)
					{
						string strTemp = rfc[StringTable.ReadStringAt7868Len16()].ToString();
						strTemp = strTemp.Replace(rfc["DIMNAME"].ToString(),"Units");
						strTemp = strTemp
							.Replace("[","")
							.Replace("]","")
							.Replace(".",StringTable.ReadStringAt702Len2());
						DataColumn unit = Result.Columns.Add(strTemp);
							unit.Caption = "Unit " + rfc[StringTable.ReadStringAt39360Len14()].ToString();
					}
				}
				Result.EndInit();
				return Result;
			}
			/// <summary>
			/// Fills the rows of the MDX-Query with a package-wise execution of the RFC
			/// </summary>
			/// <param name="LLimit">The lower limit</param>
			/// <param name="HLimit">The upper limit</param>
			/// <param name="Result">The datatable to be filled</param>
			/// <param name="CellSetID">The CellSet-ID used</param>
			private void FillRows(int LLimit, int HLimit, DataTable Result, string CellSetID)
			{
				Result.Rows.Clear();
				Result.AcceptChanges();
				int columns, intcurrentColNr, intcurrentRowNr, intOldRowNr, intAxisCol, intDimCol, intFlatCol;
				DataRow dtrNew;
				string strCell, strAxis;

				// Create the BAPI
				if (this._rficallreport  == null)
					_rficallreport = _Connection.CreateFunction(ReplaceOlapBapiName(StringTable.ReadStringAt6072Len56()));
				else 
				{
					// Reset the tables
					_rficallreport.Tables[StringTable.ReadStringAt4980Len12()].Clear();
					_rficallreport.Tables[StringTable.ReadStringAt1088Len8()].Clear();
				}

				// Export the import-parameters
				_rficallreport.Exports["CELLSET"].ParamValue = CellSetID;
				_rficallreport.Exports["LIMIT_START"].ParamValue = LLimit.ToString();
				_rficallreport.Exports["LIMIT_END"].ParamValue = (HLimit + 10).ToString();

				AddDebugEntry("Calling " + ReplaceOlapBapiName(StringTable.ReadStringAt6072Len56()) + StringTable.ReadStringAt47656Len32()
					+ CellSetID + " with LLimit: " + LLimit.ToString() + " and HLimit: " + (HLimit + 10).ToString());
				
				_rficallreport.Execute();

				AddDebugEntry(StringTable.ReadStringAt44376Len18() + ReplaceOlapBapiName(StringTable.ReadStringAt6072Len56())
					+ StringTable.ReadStringAt48852Len48());

				// Check the number of columns
				columns = _rficallreport.Tables[StringTable.ReadStringAt4980Len12()].RowCount;
				if(this._UnitsInDataSet)
					columns = columns + _additionalmeasurecolumns;
				if(Result.Columns.Count != columns)
					throw new ERPException("DataTable has " + Result.Columns.Count.ToString() + 
						" columns. The result of the query " + _rficallreport.Tables[StringTable.ReadStringAt4980Len12()].RowCount.ToString() + 
						" (they don't match)");

				intcurrentColNr = 0;
				intcurrentRowNr = 0;
				intOldRowNr = 0;
				intAxisCol = 0;
				intDimCol = 0;
				intFlatCol = 0;

				dtrNew = null;

				foreach (RFCStructure rfcResult in _rficallreport.Tables[StringTable.ReadStringAt1088Len8()].Rows)
				{
					intcurrentColNr = Convert.ToInt32(rfcResult[StringTable.ReadStringAt40064Len12()]);
					intcurrentRowNr = Convert.ToInt32(rfcResult[StringTable.ReadStringAt3462Len6()]);
					// Only write, when within limits
					if(intcurrentRowNr >= LLimit && intcurrentRowNr <= HLimit)
					{
						if(intcurrentColNr == 0 || intOldRowNr != intcurrentRowNr)
						{
							intAxisCol = 0;
							intDimCol = 0;
							intFlatCol = 0;
							dtrNew = Result.NewRow();
							intOldRowNr = intcurrentRowNr;
						}
						strCell = rfcResult[StringTable.ReadStringAt1088Len8()].ToString();
						strAxis = _rficallreport.Tables[StringTable.ReadStringAt4980Len12()].Rows[intcurrentColNr, StringTable.ReadStringAt1088Len8()].ToString();
						try
						{
							if(strAxis.EndsWith(StringTable.ReadStringAt47866Len34()))
							{
								dtrNew[intAxisCol] = strCell;
								intAxisCol++;
							}
							else if(strAxis.StartsWith(StringTable.ReadStringAt47570Len20()))
							{
								if(this._UnitsInDataSet)
								{
									dtrNew[_measurecolumns + _firstcolumn + intFlatCol * 2] = fConvert2Dec(strCell);
									dtrNew[_measurecolumns + _firstcolumn + intFlatCol * 2 + 1] = fGetUnit(strCell);
								}
								else
								{
									dtrNew[_measurecolumns + _firstcolumn + intFlatCol] = fConvert2Dec(strCell);
								}
								intFlatCol++;
							}
							else
							{
								if(_firstcolumn + intDimCol < dtrNew.Table.Columns.Count)
									dtrNew[_firstcolumn + intDimCol] = strCell;
								else
									AddDebugEntry(String.Format(StringTable.ReadStringAt47036Len132(), dtrNew.Table.Columns.Count, _firstcolumn, intDimCol));
								intDimCol++;
							}
						}
						catch (Exception ex)
						{
							throw new ERPException("Error while writing the value '" + strCell
								+ StringTable.ReadStringAt42846Len30() + strAxis + StringTable.ReadStringAt42360Len10() + ex.Message,ex);
						}

						if(intcurrentColNr == 0)
							Result.Rows.Add(dtrNew);
					}
				}
				AddDebugEntry(StringTable.ReadStringAt42192Len62());
			}
			/// <summary>
			/// Return the default decimal separor
			/// </summary>
			/// <returns></returns>
			private string fGetDefault()
			{
				// Use a two-stage process to allow to get the country-specific
				// separator
				if(!DecimalSeparator.Equals(""))
					_decsep = DecimalSeparator;
				if(_decsep != null)
					return _decsep;

				// Query to get the setting
				string tempUserName = Connection.UserName.ToUpper();
				ReadTable rt = new ReadTable(this._Connection);
					rt.TableName = "USR02";
					rt.AddField("DCPFM");
					rt.AddCriteria("BNAME = " + '\'' + tempUserName.Replace("'", "''") + '\'');
				rt.Run();
				if(rt.Result.Rows.Count != 1)
				{
					throw new Exception("User '" + tempUserName + '\'');
				}
				
				if(rt.Result.Rows[0]["DCPFM"].ToString().Equals(" "))
				{
					_decsep = ".";
					return ".";
				}
				else
				{
					_decsep = ",";
					return ",";
				}		
			}
			/// <summary>
			/// Converts the MDX value into an decimal value
			/// </summary>
			/// <param name="strNumber">The value to be converted</param>
			/// <returns>A decimal value</returns>
			private decimal fConvert2Dec(string strNumber)
			{
				if(this._numberformat == null)
				{			
					_numberformat = new System.Globalization.NumberFormatInfo();
					_numberformat.NumberDecimalSeparator = ".";
					_numberformat.NumberGroupSeparator = "";
				}

				string strDecNumber = "";
				string strPoint = fGetDefault();
				for(int i = 0; i < strNumber.Length; i++)
				{
					if("0123456789+".IndexOf(strNumber.Substring(i, 1)) > -1 || strNumber.Substring(i, 1).Equals(strPoint))
							strDecNumber += strNumber.Substring(i, 1);
				}
				strDecNumber = strDecNumber.Replace(strPoint, ".");
				
				if(strDecNumber.Equals(""))
				{
					return 0;
				}
				else
				{
					try
					{
						// We must execute the common-way of (string;(decimal))convert.to because
						//it's now a known format
						decimal result = Convert.ToDecimal(strDecNumber, _numberformat);
						// Ok, now we need to check, wether the sign has also been transfered
						if(strNumber.IndexOf("-") > -1)
							result = result * new decimal(-1);
						return result;
					}
					catch (Exception ex)
					{
						throw new Exception("The value '" + strDecNumber + "' was not convertable. Please execute the report without units first - ", ex);
					}
				}
			}
			/// <summary>
			/// Gets the unit of the MDX value
			/// </summary>
			/// <param name="strNumber">The value</param>
			/// <returns>The characters before or after the number</returns>
			private string fGetUnit(string strNumber)
			{
				strNumber = strNumber.Trim();
				string strUnit = "";
				string strdigit = "";
				if(strNumber.Length == 0)
					return strUnit;

				// If the value ends with a digit, the unit stands in front of the number
				if("0123456789".Contains(strNumber.Substring(strNumber.Length - 1, 1)))
				{
					for(int i = 0; i < strNumber.Length; i++)
					{
						strdigit = strNumber.Substring(i, 1);
						if(!"0123456789".Contains(strdigit))
							strUnit += strdigit;
						else
							return strUnit;
					}
				}
				else
				{
					for(int i = strNumber.Length - 1; i >= 0; i--)
					{
						strdigit = strNumber.Substring(i, 1);
						if(!"0123456789".Contains(strdigit))
							strUnit = strdigit + strUnit;
						else
							return strUnit;
					}
				}
				return strUnit;
			}
			/// <summary>
			/// Converts the MDX value into a decimal value considering unit-decimals and sign
			/// </summary>
			/// <param name="strNumber">The value</param>
			/// <param name="intdecimals">Number of decimals</param>
			/// <returns>A decimal value</returns>
			private decimal fConvert2Dec(string strNumber, int intdecimals)
			{
				string strDecNumber = "";

				for(int i = 0; i < strNumber.Length; i++)
				{
					if("0123456789+".IndexOf(strNumber.Substring(i, 1)) >= 0)
						strDecNumber += strNumber.Substring(i, 1);
				}
				if(strDecNumber.Equals(""))
					strDecNumber = StringTable.ReadStringAt58Len2();

				// Convert the core number and restore the sign
				if(strNumber.IndexOf("-") >= 0)
					return new decimal(-1) * Convert.ToDecimal(strDecNumber) / new decimal(Math.Pow(10, intdecimals));
				return Convert.ToDecimal(strDecNumber) / new decimal(Math.Pow(10, intdecimals));
			}
			private string OpenSapCursor()
			{
				// Sanity check
				if(MDX.IndexOf(StringTable.ReadStringAt9188Len28()) == -1 && MDX.IndexOf("ON COLUMNS") >= 0 && PackageSize > 0)
					throw new ERPException("A limited result set can not be fetched if the query contains a MEASURE " + 
						"dimension, because a MEASURE dimension always lead to a result set with exactly 1 ROW");

				AddDebugEntry(StringTable.ReadStringAt44238Len54() + ReplaceOlapBapiName("BAPI_MDDATASET_CREATE_OBJECT"));
				RFCFunction funBAPIMDDATASETCREATEOBJECT = null;
				try
				{
				    funBAPIMDDATASETCREATEOBJECT = _Connection.CreateFunction(ReplaceOlapBapiName("BAPI_MDDATASET_CREATE_OBJECT"));
				}
				catch(ERPException    erpe)
				{
					if(erpe.ABAPException.Equals(StringTable.ReadStringAt27940Len24()) && _NewOlapBapis)
						throw new ERPException(StringTable.ReadStringAt27298Len184(), erpe);
					throw;
				}

				// Send the query in lines of 75 characters
				RFCTable mdxTable = funBAPIMDDATASETCREATEOBJECT.Tables[StringTable.ReadStringAt5142Len24()];
				for (int Current = 0; Current < MDX.Length; Current += 75)
				{
					RFCStructure mdxLine = mdxTable.AddRow();
					if (MDX.Length > Current + 75)
						mdxLine[StringTable.ReadStringAt12778Len8()] = MDX.Substring(Current, 75);
					else
						mdxLine[StringTable.ReadStringAt12778Len8()] = MDX.Substring(Current);
				}
				funBAPIMDDATASETCREATEOBJECT.Execute();
				return funBAPIMDDATASETCREATEOBJECT.Imports["CELLSET"].ToString();
			}
		#endregion
		
		#region Private methods to handle the OLAP BAPI names
			private string ReplaceOlapBapiName(string bapiName)
			{
				// Only the new OLAP BAPIs use other names
				if(!this._NewOlapBapis || bapiName.Equals("BAPI_MDDATASET_INIT"))
					return bapiName;
				return bapiName.Replace(StringTable.ReadStringAt2088Len28(), StringTable.ReadStringAt22576Len14());
			}
		#endregion
	}

	#endregion
}
