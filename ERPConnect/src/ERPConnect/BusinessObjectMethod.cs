/*
 * Runs a business-object method as an RFC function and then turns its returned status records into
 * BapiReturn entries. Execute first runs the base call, then rebuilds Returns from two places:
 * every row of each table with a fixed name, and each import structure of that same name whose
 * type field is not blank. CommitWork and RollbackWork run the transaction commit and rollback
 * functions as separate calls on the same Connection.
 */
using System;
using Support;

namespace ERPConnect
{
	#region  BapiFunction

	/// <summary>
	/// 
	/// </summary>
	public class BusinessObjectMethod: RFCFunction
	{		
		private string FObjectName = "";
		private string FMethodName = "";
		/// <summary>
		/// Rebuilt on each successful Execute; the setter can replace the whole collection.
		/// </summary>
		private BapiReturnCollection FReturns = new BapiReturnCollection();

		#region "Properties"
		/// <summary>
		/// 
		/// </summary>
		public string ObjectName
		{
			get{return this.FObjectName;}
			set{this.FObjectName = value.Trim().ToUpper();}
		}

		/// <summary>
		/// 
		/// </summary>
		public string MethodName
		{
			get{return this.FMethodName;}
			set{this.FMethodName = value.Trim().ToUpper();}
		}

		/// <summary>
		/// 
		/// </summary>
		public BapiReturnCollection Returns
		{
			get{return this.FReturns;}
			set{this.FReturns = value;}
		}
		#endregion
		
		/// <summary>
		/// 
		/// </summary>
		public BusinessObjectMethod(R3Connection Connection) : base(Connection,  "")
		{
			
		}

		/// <summary>
		/// 
		/// </summary>
		public override void Execute()
		{
			// The base call runs before Clear, so if it throws, Returns still holds the previous
			// call's entries.
			base.Execute();
			
			FReturns.Clear();

			// tables
			for(int i = 0; i <this.Tables.Count;i++)
			{
				// The name is trimmed before comparing, and the comparison is case-sensitive.
				if(this.Tables[i].Name.Trim().Equals(StringTable.ReadStringAt33856Len12()))
				{
					RFCTable t = this.Tables[i];

					for(int j = 0; j<t.Rows.Count; j++)
					{
						BapiReturn Entry = new BapiReturn();
						Entry.Message = t[j, StringTable.ReadStringAt14568Len14()].ToString();
						Entry.Type = t[j, StringTable.ReadStringAt884Len8()].ToString();
                        // Code is tried from two fields in turn, and a missing field's exception
                        // is ignored. When both fields exist, the second read overwrites the
                        // first.
                        try
                        {
                            Entry.Code = t[j, StringTable.ReadStringAt5172Len8()].ToString();
                        }
                        catch
                        {
                        }
						try
						{
							Entry.Code = t[j, StringTable.ReadStringAt1204Len12()].ToString();
						}
						catch
						{
						}
						// LogMessageNumber is also read twice, and the second value wins. These
						// reads are not guarded, so a row without either field throws.
						Entry.LogMessageNumber = t[j, StringTable.ReadStringAt32274Len12()].ToString();
						Entry.LogMessageNumber = t[j, StringTable.ReadStringAt17400Len20()].ToString();
						Entry.MessageVariable1 = t[j, StringTable.ReadStringAt31352Len20()].ToString();
						Entry.MessageVariable2 = t[j, StringTable.ReadStringAt30956Len20()].ToString();
						Entry.MessageVariable3 = t[j, StringTable.ReadStringAt15588Len20()].ToString();
						Entry.MessageVariable4 = t[j, StringTable.ReadStringAt14568Len20()].ToString();
						
						FReturns.Add(Entry);
					}
				}
			}

			// Imports
			for(int i = 0; i <this.Imports.Count;i++)
			{
				if(this.Imports[i].Name.Trim().Equals(StringTable.ReadStringAt33856Len12()) && this.Imports[i].IsStructure())
				{
					RFCStructure s = this.Imports[i].ToStructure();
					// Unlike table rows, which are all added, a structure becomes an entry only
					// when its type field is not blank after trimming.
					if(!s[StringTable.ReadStringAt884Len8()].ToString().Trim().Equals(""))
					{
						BapiReturn Entry = new BapiReturn();
						Entry.Message = s[StringTable.ReadStringAt14568Len14()].ToString();
						Entry.Type = s[StringTable.ReadStringAt884Len8()].ToString();
						try{Entry.Code = s[StringTable.ReadStringAt5172Len8()].ToString();}catch{}
						try{Entry.Code = s[StringTable.ReadStringAt1204Len12()].ToString();}catch{}
						Entry.LogMessageNumber = s[StringTable.ReadStringAt32274Len12()].ToString();
						Entry.LogMessageNumber = s[StringTable.ReadStringAt17400Len20()].ToString();
						Entry.MessageVariable1 = s[StringTable.ReadStringAt31352Len20()].ToString();
						Entry.MessageVariable2 = s[StringTable.ReadStringAt30956Len20()].ToString();
						Entry.MessageVariable3 = s[StringTable.ReadStringAt15588Len20()].ToString();
						Entry.MessageVariable4 = s[StringTable.ReadStringAt14568Len20()].ToString();

						FReturns.Add(Entry);
					}
				}
			}
		}


		/// <summary>
		/// Concrete commit of changes denoted in the SAP GUI as 'save'.
		/// </summary>
		/// <param name="Wait">If true, the commit will be synchronous. If false, it will be asynchronous</param>
		public void CommitWork(bool Wait)
		{
			// Wait 
			RFCFunction CommitWork = new RFCFunction(Connection,"BAPI_TRANSACTION_COMMIT");
			// WAIT is one character long, which takes 2 bytes on a Unicode connection and 1
			// otherwise.
			CommitWork.Exports.Add("WAIT",RFCTYPE.CHAR,(Connection.IsUnicode ? 2 : 1));
			// "X" is set only when Wait is true; otherwise WAIT stays unset, which the doc comment
			// describes as an asynchronous commit.
			if(Wait)CommitWork.Exports["WAIT"].ParamValue = "X";
			CommitWork.Execute();
		}


		/// <summary>
		/// Rollback of this.Execute()
		/// </summary>
		public void RollbackWork()
		{
			RFCFunction BapiRollback = new RFCFunction(Connection,"BAPI_TRANSACTION_ROLLBACK");
			BapiRollback.Execute();
		}
	}
	#endregion
}
