/*
 * Describes an RFC function served to an SAP caller: its import, export and table parameters, and
 * the handler that runs when a call arrives. RFCServer drives Execute with a call handle. Execute
 * sets the thread's encoding and pulls the caller's imports and tables through RfcGetData into the
 * collections. It then raises IncomingCall so user code can read Imports and fill Exports and
 * Tables, and sends the results back with RfcSendData. Any failure becomes an ABAP exception
 * raised to the caller and a return value of 1. SaveToXML and LoadFromXML write and read the
 * parameter definitions and data as XML, and RFCServerException lets a handler pick the ABAP
 * exception name.
 */
using System;
using System.Xml;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

using ERPConnect;
using Support;


namespace ERPConnect
{
   /// <summary>
	/// Eine RFC-Funktion, die von einem RFC-Server bereitgestellt wird.
	/// </summary>
	public class RFCServerFunction
	{
		/// <summary>
		/// Raised by Execute once the inputs have been read. With no subscriber the call fails with
		/// an ABAP exception built from SM.No_Function_defined.
		/// </summary>
		internal delegate void IncomingCallHandler(RFCServerFunction Sender);
        internal event IncomingCallHandler IncomingCall;

        /// <summary>
        /// Reports exceptions caught inside Execute, except RFCServerException, which goes to the
        /// caller without this notification.
        /// </summary>
        internal delegate void ExceptionHandler(RFCServerFunction Sender, Exception e);
        internal event ExceptionHandler InternalException;

		/// <summary>
		/// The three collections are created once and reused for every call, so values from an
		/// earlier call stay until overwritten; Execute clears only the table rows.
		/// </summary>
		private RFCParameterCollection	Imp				= new RFCParameterCollection();		// Imports Empfangen/Senden
		private RFCParameterCollection	Exp				= new RFCParameterCollection();		// Exports Senden/Empfangen	
		private RFCTableCollection		Tab				= new RFCTableCollection();
		/// <summary>
		/// When true, Execute fills no export values and sends no tables back.
		/// </summary>
		private bool					_UseTRFC		= false;							// Verwendet TRFC zur Rückmeldung
		private string					_FunctionName	= "";								// Name der RFC-Funktion

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="FunctionName">Name der RFC-Funktion</param>
		public RFCServerFunction(string FunctionName)
		{
			// Upper-cased both here and in the FunctionName setter, so the stored name is always
			// upper case.
			_FunctionName = FunctionName.ToUpper();
		}

		#region Helper Functions

		/// <summary>
		/// Handles one incoming call on handle h and returns 0 on success or 1 on any failure.
		/// Every exception is caught inside, so none propagates to the caller.
		/// </summary>
		internal int Execute(int h, RFCServer ActualServer)
		{
			try
			{
				// Each native array is sized to the sum of all three collection counts plus one,
				// so only the leading entries are filled and at least one default entry follows
				// them. For example, 2 imports, 1 export and 1 table give arrays of length 5.
				RFC_PARAMETER[] Import	= new RFC_PARAMETER[Exports.Count + Imports.Count	+ Tables.Count + 1];
				RFC_PARAMETER[] Export	= new RFC_PARAMETER[Exports.Count + Imports.Count	+ Tables.Count + 1];
				RFC_TABLE[] ATable		= new RFC_TABLE[Exports.Count + Imports.Count		+ Tables.Count + 1];

				int erg;

				// DEFAULT Encoding ist UNICODE
				if(ActualServer.IsUnicode)
					RfcTypeRegistry.CurrentEncoding = System.Text.Encoding.Unicode;
				else
					RfcTypeRegistry.CurrentEncoding = Encoding.GetEncoding(1252);

				// CurrentEncoding and UseUnicode are thread-static, so they apply only to the
				// thread running this call. The encoding is Unicode for a Unicode server and code
				// page 1252 otherwise.
				RfcTypeRegistry.UseUnicode = ActualServer.IsUnicode;

                // Set integertype
                RfcTypeRegistry.IntegerType = ActualServer.IntegerType;

				// INPORTS an Parameterstruktur anfügen
			
				ActualServer.Log(SM.Exports_erzeugen);
				// Import values sit at the same indexes as in the Imports collection, which the
				// read-back loop after RfcGetData relies on.
				for(int i = 0; i < Imports.Count; i++)
					Import[i] = Imports[i].CreateNativeParameter();

				// TABLES an Parameterstruktur anfügen
				ActualServer.Log(SM.Tables_erzeugen);
				for(int i = 0; i < Tables.Count; i++)
				{
					// Rows left from an earlier call are dropped before a fresh native table is
					// allocated for the incoming data.
					Tables[i].Rows.Clear();
					IntPtr test = Tables[i].AllocateNativeTable();
					ATable[i]= new RFC_TABLE(Tables[i].Name, 0, Tables[i].RowLength(), test);
				}

				// INPORTS von Struktur holen
				ActualServer.Log(SM.Functionscall);
				// Fills Import and ATable from the call; a nonzero result aborts through the outer
				// catch.
				erg = RfcNativeMethods.RfcGetData(h, Import, ATable);
				if(erg != 0)
					throw new Exception(String.Format(Messages.InternalFunction_0_returned_1, SM.RfcGetData, erg.ToString()));

				// Return IMPORT values to class
				for(int i = 0; i < Imports.Count; i++)
					Imports[i].ReadFromNativeParameter(Import[i]);

				// Return Table values
				for(int i = 0; i < Tables.Count; i++)
				{
					// The handle reported back in ATable is stored on the table. Rows are copied
					// into the managed table and the native table is freed before the handler
					// runs.
					Tables[i].tableHandle = ATable[i].ithandle;
					if( Tables[i].tableHandle != IntPtr.Zero)
					{
						int x = Tables[i].ReadNativeRows();
						Tables[i].FreeNativeTable();
					}
				}

				// Actual Function
				try
				{
                    ActualServer.Log(SM.Functionscall_this_code);

					// With no subscriber, the ERPException thrown here is caught by the inner
					// general catch. It is then raised to the caller as its message and passed to
					// InternalException.
					if(IncomingCall != null)
						IncomingCall(this);
					else
						throw new ERPException(SM.No_Function_defined);
				}
				catch(RFCServerException rferr)
				{
					// Raises the handler's chosen ABAP exception name and ends the call without
					// notifying InternalException.
					RfcNativeMethods.RfcRaise(h, rferr.ABAPException);
                    return 1;
				}
				catch(Exception ex)
				{
					// Any other handler failure is raised with its message as the exception text.
					RfcNativeMethods.RfcRaise(h, ex.Message);

					if( this.InternalException != null )
						this.InternalException(this, ex);

                    return 1;
				}




				// Get Output (sync)
				if(!this.UseTRFC)
				{
					// Builds the native export parameters and fresh native tables from what the
					// handler left in Exports and Tables.
					lock (RfcTypeRegistry.CurrentEncoding)
					{
                        // DEFAULT Encoding ist UNICODE
                        if (ActualServer.IsUnicode)
                            RfcTypeRegistry.CurrentEncoding = System.Text.Encoding.Unicode;
                        else
                            RfcTypeRegistry.CurrentEncoding = Encoding.GetEncoding(1252);

						// Output-Parameterstruktur zu Export fuellen
						for(int i = 0; i < Exports.Count; i++)
						{
							// Export entries keep their Exports indexes, so the release loop at
							// the end can pair them.
							Export[i] = Exports[i].CreateNativeParameterForXml(false);
						}

						// Output-Tabellendaten in Return kopieren
						for(int i = 0; i < Tables.Count; i++)
						{
							IntPtr test = Tables[i].AllocateNativeTable();
							ATable[i]= new RFC_TABLE(Tables[i].Name, 0, Tables[i].RowLength(), test);
						}
					}
					// A synchronous call returns exports and tables together; the TRFC branch
					// sends the Export array unfilled and no tables.
					erg = RfcNativeMethods.RfcSendData(h, Export, ATable);	
				}
				else
					erg = RfcNativeMethods.RfcSendData(h, Export, null);


				// A nonzero send result skips the cleanup below and is logged and reported by the
				// outer catch.
				if(erg != 0)
					throw new Exception(String.Format(Messages.InternalFunction_0_returned_1, SM.RfcReturn, erg.ToString()));


				// TABLES in .NET Komponenten eintragen
				for(int i = 0; i < Tables.Count; i++)
					Tables[i].FreeNativeTable();

				// EXPORTS in Return kopieren
				for(int i = 0; i < Exports.Count; i++)
				{
					// Frees the native memory created for each export once it has been sent.
					Exports[i].ReleaseNativeParameter(Export[i]);
				}
			}
			catch(ERPException rferr)
			{
				// ERPException and all other exceptions are handled the same way apart from the
				// log prefix.
				ActualServer.Log(SM.Error_1 + rferr.ToString());
				if( this.InternalException != null )
					InternalException(this, rferr);
				return 1;
			}
			catch(Exception ex)
			{
				ActualServer.Log(SM.Error_2 + ex.ToString());
				if( this.InternalException != null )
					InternalException(this, ex);
				return 1;
			}

			ActualServer.Log(SM.Callback_successfull);
			
			return 0;
		}

		#endregion

		#region " Properties "




		/// <summary>
		/// Import-Parameter der Funktion
		/// </summary>
		public RFCParameterCollection Imports
		{
			get {return Imp;}
		
		}

		/// <summary>
		/// Export-Parameter der Funktion
		/// </summary>
		public RFCParameterCollection Exports
		{
			get {return Exp;}
		
		}

		/// <summary>
		/// Tabellen der Funktion
		/// </summary>
		public RFCTableCollection Tables
		{
			get {return Tab;}
		
		}

		/// <summary>
		/// TRUE, falls die Funktion per TRFC aufgerufen wird
		/// </summary>
		public bool UseTRFC
		{
			set { _UseTRFC = value; }
			get {return _UseTRFC;}
		
		}

		/// <summary>
		/// Name der aufzurufenden RFC-Funktion
		/// </summary>
		public string FunctionName
		{
			set { _FunctionName = value.ToUpper(); }
			get {return _FunctionName;}
		}


		#endregion

		/// <summary>
		/// Speichert die Funktion im XML-Format unter dem angegebenen Dateinamen
		/// </summary>
		/// <param name="Filename">Dateiname für die Struktur</param>
		public void SaveToXML(string Filename)
		{
            // Builds the document as text from SM markup constants, with imports, exports and
            // tables in that order inside the function element. It is then parsed with XmlDocument
            // before saving, so text that is not well-formed XML throws XmlException and no file
            // is written.
            System.Text.StringBuilder def = new StringBuilder();
            def.Append(SM.XMLHeader);
            def.Append(SM.RFCFuncStart + FunctionName + SM.XMLInnerEnd);
            
            // Imports

            def.Append(SM.ImportsStart);
            CreateHeaderDef(def, Imp);
            def.Append(SM.ImportsEnd);
            
            // Exports

            def.Append(SM.ExportsStart);
            CreateHeaderDef(def, Exp);
            def.Append(SM.ExportsEnd);

            // Tables

            def.Append(SM.TablesStart);
            CreateTableDef(def, Tab);
            def.Append(SM.TablesEnd);

            def.Append(SM.RFCFuncEnd);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(def.ToString());
            System.Xml.XmlElement root = doc.DocumentElement;
   
            doc.Save(Filename);

		}

		/// <summary>
		/// Lädt ein RFC-Funktion aus einer XML-Datei
		/// </summary>
		/// <param name="FileName">Dateiname</param>
		public void LoadFromXML(String FileName)
		{
			// XML-Dokument laden
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			// With no resolver, external resources referenced by the document are not fetched
			// while it loads.
			doc.XmlResolver = null;
			doc.Load(FileName);
            this.LoadFromXmlDocument(doc);
		}

        /// <summary>
        /// Lädt ein RFC-Funktion aus einem StreamReader
        /// </summary>
        /// <param name="reader">Zugriff auf eine Datei</param>
        public void LoadFromXML(StreamReader reader)
        {
            // XML-Dokument laden
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            doc.Load(reader);
            this.LoadFromXmlDocument(doc);
        }

        /// <summary>
        /// Clears all three collections first, so a document that fails part way leaves the
        /// function holding only what was read before the error. The root must contain an
        /// RFCFUNCTION node with IMPORTS, EXPORTS and TABLES children; a missing one throws
        /// ERPException.
        /// </summary>
        private void LoadFromXmlDocument(System.Xml.XmlDocument doc)
        {
			// Vorbereiten...
			Imports.Clear();
			Exports.Clear();
			Tables.Clear();

			// Root-Element holen
			System.Xml.XmlElement root = doc.DocumentElement;

			// Allgemeine Infos holen
			if(!root.HasChildNodes)
				throw new ERPException(Messages.Nonodesfound);

			// RFC-Funktion holen
			System.Xml.XmlNode rfcfunc = XmlHelper.GetFirstChildNode(root, "RFCFUNCTION");
			if(rfcfunc == null)
				throw new ERPException(Messages.NoRfcFunctionnodefound);

			// Goes through the FunctionName setter, so the loaded name is upper-cased.
			FunctionName = XmlHelper.GetAttValueString(rfcfunc, "NAME");

			// IMPORTS ----------------------------------------
			System.Xml.XmlNode sub = XmlHelper.GetFirstChildNode(rfcfunc, "IMPORTS");
			if(sub == null)
				throw new ERPException(Messages.NoImportsnodefound);

			LoadHeaderDefinition(sub, Imports);

			// EXPORTS ----------------------------------------
			sub = XmlHelper.GetFirstChildNode(rfcfunc, "EXPORTS");
			if(sub == null)
				throw new ERPException(Messages.NoExportsnodefound);

			LoadHeaderDefinition(sub, Exports);

			// TABLES -----------------------------------------

			sub = XmlHelper.GetFirstChildNode(rfcfunc, "TABLES");
			if(sub == null)
				throw new ERPException(Messages.NoTablesnodefound);
            
            // Each child of TABLES is one table named by its element name. Its STRUCTURE child
            // gives the columns, each LINE child becomes a row, and other children are ignored.
            foreach (System.Xml.XmlNode node in sub.ChildNodes)
			{
				RFCTable rfctable = Tables.Add(node.Name);
				System.Xml.XmlNode tablestructure = XmlHelper.GetFirstChildNode(node, "STRUCTURE");
				if(tablestructure == null)
					throw new ERPException(String.Format(Messages.Couldnotfindstructurenodefortable_0, node.Name));
				// Spaltenstruktur laden
				LoadColumnHeader(tablestructure, rfctable.Columns);
				// FixedLength prüfen
				rfctable.FixedLength = rfctable.Columns.FixedLength;
				// Daten laden

                foreach (System.Xml.XmlNode datanode in node.ChildNodes)
				{
					if(datanode.Name == "LINE")
					{
						RFCStructure line = rfctable.AddRow();
                            
						LoadRowData(datanode, line);
					}
				}
			}
		}

		/// <summary>
		/// Each child element is one parameter named by the element, with TYPE, LENGTH and DECIMALS
		/// attributes. Convert.ToInt32 throws FormatException when LENGTH or DECIMALS is not
		/// numeric text.
		/// </summary>
		private static void LoadHeaderDefinition(System.Xml.XmlNode sub, RFCParameterCollection Headers)
		{
			foreach(System.Xml.XmlNode node in sub.ChildNodes)
			{
				string name = node.Name;
				RFCTYPE type = RfcTypeRegistry.NameToType(XmlHelper.GetAttValueString(node, "TYPE"));

				int length = System.Convert.ToInt32(XmlHelper.GetAttValueString(node, "LENGTH"));
				int decimals = System.Convert.ToInt32(XmlHelper.GetAttValueString(node, "DECIMALS"));

				RFCParameter param = Headers.Add(name, type, length, decimals);
				// A structure parameter needs a STRUCTURE child for its columns and may carry one
				// LINE child with values. Any other type takes its value from the element's inner
				// XML, converted by its type.
				if(param.Type == RFCTYPE.STRUCTURE)
				{
					System.Xml.XmlNode strucnode = XmlHelper.GetFirstChildNode(node , "STRUCTURE");
					if(strucnode == null)
						throw new ERPException(SM.Exportstructure_Node_Json + node.Name);
					RFCTableColumnCollection cols = new RFCTableColumnCollection();

					LoadColumnHeader(strucnode, cols);
					RFCStructure data = new RFCStructure(cols);
					param.ParamValue = data;

                    System.Xml.XmlNode subnode = XmlHelper.GetFirstChildNode(node , "LINE");
					if(subnode != null)
						LoadRowData(subnode , param.ToStructure());
				}
				else
					param.ParamValue = RfcTypeRegistry.ConvertStringToType(node.InnerXml, param.Type, false);
			}
		}

		/// <summary>
		/// Each child element is one column, added in document order with its LENGTH, DECIMALS,
		/// OFFSET and TYPE attributes.
		/// </summary>
		private static void LoadColumnHeader(System.Xml.XmlNode node, RFCTableColumnCollection Columns)
		{
            foreach(System.Xml.XmlNode columnnode in node.ChildNodes)
			{
				int length		= Convert.ToInt32(XmlHelper.GetAttValueString(columnnode, "LENGTH"));
				int decimals	= Convert.ToInt32(XmlHelper.GetAttValueString(columnnode, "DECIMALS"));
				int offset		= Convert.ToInt32(XmlHelper.GetAttValueString(columnnode, "OFFSET"));
				RFCTYPE type	= RfcTypeRegistry.NameToType(XmlHelper.GetAttValueString(columnnode, "TYPE"));
				string name		= columnnode.Name;

				Columns.Add(name, length, decimals, type, offset);
			}
		}

		/// <summary>
		/// Each child element sets the cell whose column has the same name, converting its text
		/// with that column's type.
		/// </summary>
		private static void LoadRowData(System.Xml.XmlNode node, RFCStructure Row)
		{
			foreach(System.Xml.XmlNode cell in node)
			{
				string name = cell.Name;

				object val = RfcTypeRegistry.ConvertStringToType(cell.InnerXml, Row.Columns[name].Type, false);
				Row[name] = val;
			}
		}

		/// <summary>
		/// Writes each parameter as an element with type, length and decimals attributes. The
		/// element holds the value as text or, for a structure, a STRUCTURE block followed by one
		/// LINE with a child per column.
		/// </summary>
		private static void CreateHeaderDef(System.Text.StringBuilder sb, RFCParameterCollection Headers)
		{
			for(int i = 0; i < Headers.Count; i++)
			{
				sb.Append(SM.LT + Headers[i].Name + SM.XATT_TYPE + ((RFCTYPE)Headers[i].Type).ToString() 
					+ SM.XATT_LENGTH + Headers[i].Length.ToString() + SM.XATT_DECIMALS + Headers[i].Decimals.ToString()
					+ SM.XMLInnerEnd);

				if(!Headers[i].IsStructure())
				{
					sb.Append(RfcTypeRegistry.ConvertTypeToString(Headers[i].ParamValue, Headers[i].Type));
				}
				else
				{
					RFCStructure table = Headers[i].ToStructure();
					CreateColumnDef(sb, table.Columns);
					sb.Append(SM.LINESTART);
					for(int j = 0; j < table.Columns.Count; j++)
					{
						sb.Append(SM.LT + table.Columns[j].Name + SM.GT);
						sb.Append(RfcTypeRegistry.ConvertTypeToString(table[j], table.Columns[j].Type));
						sb.Append(SM.LTend + table.Columns[j].Name + SM.GT);
					}
					sb.Append(SM.LINEEND);
				}

				sb.Append(SM.LTend + Headers[i].Name + SM.GT);
		
			}
		}

		/// <summary>
		/// Writes each table as an element holding its column block and one LINE per row, each LINE
		/// with one child element per column in column order.
		/// </summary>
		private static void CreateTableDef(System.Text.StringBuilder sb, RFCTableCollection Tables)
		{
			for(int i = 0; i < Tables.Count; i++)
			{
				sb.Append(SM.LT + Tables[i].Name + SM.GT);
                
				CreateColumnDef(sb, Tables[i].Columns);
                
				// Datenzeilen einfügen
				
				for(int r = 0; r < Tables[i].RowCount; r++)
				{
					sb.Append(SM.LINESTART);
					
					for(int c = 0; c < Tables[i].Columns.Count; c++)
					{
						sb.Append(SM.LT + Tables[i].Columns[c].Name + SM.GT);
			
						sb.Append(RfcTypeRegistry.ConvertTypeToString(Tables[i][r, c], Tables[i].Columns[c].Type));
						
						sb.Append(SM.LTend + Tables[i].Columns[c].Name + SM.GT);
					}
					sb.Append(SM.LINEEND);
				}
				sb.Append(SM.LTend + Tables[i].Name + SM.GT);
			}
		}

		/// <summary>
		/// Wraps the columns in the STRUCTURE markup; each column is an empty element whose
		/// attributes carry its type, length, offset and decimals.
		/// </summary>
		private static void CreateColumnDef(System.Text.StringBuilder sb, RFCTableColumnCollection Columns)
		{
			sb.Append(SM.STRUCTUREStart);
			foreach(RFCTableColumn col in Columns)
			{
				sb.Append(SM.LT + col.Name + SM.XATT_TYPE + col.Type.ToString() 
					+ SM.XATT_LENGTH + col.Length.ToString()+ SM.XATT_OFFSET + col.Offset.ToString()
					+ SM.XATT_DECIMALS + col.Decimals.ToString() + SM.XMLInnerEnd);

				sb.Append(SM.LTend + col.Name + SM.GT);
			}
			sb.Append(SM.STRUCTUREEND);
		}
	}

	/// <summary>
	/// Defines an exception in an RFC server function which should be sent to the SAP server
	/// </summary>
	public class RFCServerException: System.Exception
    {
        /// <summary>
        /// Name of the ABAP exception that is sent to the SAP server
        /// </summary>
        public string ABAPException = SM.ERP_ECCTABLE;

        /// <summary>
        /// Defines an exception in an RFC server function which should be sent to the SAP server
        /// </summary>
        public RFCServerException(string AbapException)
        {
            // Replaces the field's default name; the name is upper-cased before Execute raises it.
            ABAPException = AbapException.ToUpper();
        }
    }

}
