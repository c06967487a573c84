/*
 * Holds one remote function's parameters, runs it on an R3Connection and copies the results back
 * into the same collections. On the RFC protocol, Execute() turns Exports, Imports, Changings and
 * Tables into native arrays and calls RfcCallReceiveEx. It maps each return code to an
 * ERPException, then reads Imports, Changings and Tables back and releases the native memory.
 * Execute(byte[]) sends the call under a 24-byte transaction id and reads nothing back. Other
 * protocols go through Execute(string) to XmlHelper. SaveToXML and LoadFromXML persist the name
 * and all four collections through IXmlPersistable, and Execute writes such a snapshot before and
 * after the call whenever the connection's LogDir is non-empty.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using ERPConnect.Utils;
using System.Xml;
using System.IO;
using Support;

namespace ERPConnect
{
	#region  RFCFunction

	/// <summary>
	/// 
	/// </summary>
	public class RFCFunction : IXmlPersistable, IDisposable
	{		
		/// <summary>
		/// Upper-cased and trimmed by both constructors and by the Name setter, so " bapi_x " is
		/// stored as "BAPI_X". IXmlPersistable.Read stores the attribute value without this step.
		/// </summary>
		private string FFunctionName = "";
		private R3Connection FConnection;
		internal System.Collections.ArrayList pendingItems = new System.Collections.ArrayList();

		/// <summary>
		/// Values received from the function: each one is only a receive buffer before the call and
		/// is filled by ReadFromNativeParameter after a successful call.
		/// </summary>
		private RFCParameterCollection FImports = new RFCParameterCollection();
		public RFCParameterCollection Imports{
			get{
				return this.FImports;
			}
		}

		/// <summary>
		/// Values sent to the function; their native copies are released after a successful call.
		/// </summary>
		private RFCParameterCollection FExports = new RFCParameterCollection();
		public RFCParameterCollection Exports{
			get{
				return this.FExports;
			}
		}

		/// <summary>
		/// Sent like exports, but marshaled with CreateNativeParameterForXml(true) and read back
		/// after the call like imports.
		/// </summary>
		private RFCParameterCollection FChangings = new RFCParameterCollection();
		public RFCParameterCollection Changings{
			get{
				return this.FChangings;
			}
		}

		/// <summary>
		/// Each table gets native row memory before the call; its rows are read back and the memory
		/// freed only on the success path.
		/// </summary>
		private RFCTableCollection FTables = new RFCTableCollection();
		public RFCTableCollection Tables{
			get{
				return this.FTables;
			}
		}

		#region  Properties

		/// <summary>
		/// 
		/// </summary>
		public string Name
		{
			get{return FFunctionName;}
			// Calls ToUpper on the value first, so assigning null throws NullReferenceException.
			set{FFunctionName = value.ToUpper().Trim();}
		}

		/// <summary>
		/// 
		/// </summary>
		public R3Connection Connection
		{
			get{return FConnection;}
			set{FConnection = value;}
		}

		private bool FSendHttpCommitWork = false;
		/// <summary>
		/// 
		/// </summary>
		public bool SendHttpCommitWork
		{
			get{ return FSendHttpCommitWork;}
			set{ FSendHttpCommitWork = value;}
		}

		/// <summary>
		/// When true, both RFC-protocol Execute overloads hand the whole call to CallLog and return
		/// without marshaling, locking or logging here.
		/// </summary>
		private bool FUseRFCWrapper = false;
		/// <summary>
		/// 
		/// </summary>
		public bool UseRFCWrapper
		{
			get{ return FUseRFCWrapper;}
			set{ FUseRFCWrapper = value;}
		}

		/// <summary>
		/// Needed only when the back-end calls back into the client (return code 4); without it
		/// such a call is aborted with an error.
		/// </summary>
		private RFCServer FCallBackServer = null;
		/// <summary>
		/// 
		/// </summary>
		public RFCServer CallBackServer
		{
			get{ return FCallBackServer;}
			set{ FCallBackServer = value;}
		}
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Connection">Corresponding SAPConnection</param>
		/// <param name="FunctionName">Name of the function</param>
		public RFCFunction(R3Connection Connection, string FunctionName)
		{
			this.FConnection = Connection;
			this.FFunctionName = FunctionName.ToUpper().Trim();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="FunctionName">Name of the function</param>
		public RFCFunction(string FunctionName)
		{
			this.FFunctionName = FunctionName.ToUpper().Trim();
		}

		/// <summary>
		/// 
		/// </summary>
		public virtual void Execute()
		{
			// Every Execute overload requires a connection before it looks at the protocol.
			if (FConnection == null) throw new ERPException(Messages.NoConnectionAssigned);

			if (FConnection.Protocol == ClientProtocol.RFC )
			{
				if(this.FUseRFCWrapper == true)
				{
					CallLog re = new CallLog(this);
					re.Execute();
					return;
				}
				// The monitor is entered and exited only when MultithreadingEnvironment is true;
				// the same flag is checked in finally, so it must not change while a call is
				// running.
				try
				{
				// Lock the SAPConnection for Multithreading
  				if(FConnection.MultithreadingEnvironment == true) System.Threading.Monitor.Enter(FConnection);

				// Set the actual Encoding for conversions
  				RfcTypeRegistry.CurrentEncoding = FConnection.Encoding; 
				
				// Checks
				if(this.FConnection.RFCHandle <= 0) throw new ERPException(Messages.ConnectionIsNotValid);

				// Define the Exports, Imports and Tablestructure				
				RFC_PARAMETER[] exports	= new RFC_PARAMETER[Exports.Count+1];
				// Each native array is one slot longer than its collection, and the last slot
				// keeps its default value; two imports give a length-3 array with index 2 unset.
				RFC_PARAMETER[] imports	= new RFC_PARAMETER[Imports.Count+1];
				RFC_PARAMETER[] changings = new RFC_PARAMETER[Changings.Count+1];
				RFC_TABLE[]	tables		= new RFC_TABLE[Tables.Count+1];
				// These registry settings are static and shared by the whole process, so they are
				// set from this connection immediately before marshaling.
				RfcTypeRegistry.UseUnicode     = FConnection.IsUnicode;

				RfcTypeRegistry.IntegerType = FConnection.IntegerType; 
				
				//write XML to file
				if(!FConnection.LogDir.Equals(""))SaveToXML(FConnection.LogDir + FConnection.GetConnectionNumber() + "-" + Name.Replace(StringTable.ReadStringAt612Len2(), "-") + StringTable.ReadStringAt43626Len30()); 

				// Serialize
 				for(int i = 0; i<Exports.Count; i++)
				{
					// Exports are built with CreateNativeParameterForXml(false), while Changings
					// pass true.
					exports[i]	= ((RFCParameter) Exports[i]).CreateNativeParameterForXml(false);
				}

				for(int i = 0; i<Imports.Count; i++)
				{
					// Imports use CreateNativeParameter, because they only provide space for the
					// values the function returns.
					imports[i]		= ((RFCParameter) this.Imports[i]).CreateNativeParameter();
				}

				for(int i = 0; i<Changings.Count; i++)
				{				
					changings[i] = ((RFCParameter) this.Changings[i]).CreateNativeParameterForXml(true);		
				}

				for(int i = 0; i<Tables.Count; i++)
				{
					// Native row memory allocated here is released by FreeNativeTable after
					// ReadNativeRows has copied the rows back.
					IntPtr lines			= this.Tables[i].AllocateNativeTable();
					// The structure length comes from the columns' ABAP structure name; the
					// transactional overload passes 0 here instead.
					int  ABAPStructureLen	= this.Tables[i].Columns.CreateTypeHandle(this.Tables[i].Columns.ABAPStructureName);
					tables[i]				= new RFC_TABLE(this.Tables[i].Name, ABAPStructureLen,this.Tables[i].RowLength(), lines);
				}

				//Now call
				IntPtr hServer = IntPtr.Zero;
				// Sends the call and waits for the answer. hServer is also an out value, and for
				// return code 2 it is read as the error text.
				int rc = RfcNativeMethods.RfcCallReceiveEx(FConnection.RFCHandle, Name, exports, imports, changings, tables, out hServer);
		
				// Check for Exceptions
				if(rc != 0)
				{
					// Codes 1 and 3 take their text from RfcLastErrorEx. If that lookup itself
					// fails, a generic failure message is used.
					if(rc == 3 || rc == 1)
					{
						RFC_ERROR_INFO_EX Error = new RFC_ERROR_INFO_EX(); 
						int GetErrorRC = RfcNativeMethods.RfcLastErrorEx(ref Error);
						if(GetErrorRC == 0) throw new ERPException(Error.message);
						else throw new ERPException(Messages.Systemfailureduringcall);
					}
					else if (rc == 4)
					{
						// Code 4 with no CallBackServer: an error message is raised on the
						// connection before the call is given up.
						if(CallBackServer == null)
						{
							RfcNativeMethods.RfcRaiseErrorMessage(FConnection.RFCHandle, StringTable.ReadStringAt27184Len44(), null, "");
							throw new ERPException(StringTable.ReadStringAt41846Len48());
						}
						else
						{
							// Each pass prepares the callback server on this handle and then waits
							// again with RfcReceive. A result of 0 leaves the loop and goes on to
							// read the results.
							while(rc == 4)
							{
								if(rc == 4)
								{
									CallBackServer.IsRunning = true;
									CallBackServer.RFCHandle = FConnection.RFCHandle;
									CallBackServer.RunCallbackAsyncThread();
									CallBackServer.EnableCancelCheck(FConnection.RFCHandle);
								}

								IntPtr ErrorMessage = IntPtr.Zero;
								// RfcReceive is given only the imports and tables arrays, not
								// changings.
								rc = RfcNativeMethods.RfcReceive(FConnection.RFCHandle, imports, tables, out ErrorMessage);
		
								if(rc == 3 || rc == 1)
								{
									RFC_ERROR_INFO_EX Error = new RFC_ERROR_INFO_EX(); 
									int GetErrorRC = RfcNativeMethods.RfcLastErrorEx(ref Error);
									if(GetErrorRC == 0) throw new ERPException(Error.message);
									else throw new ERPException(Messages.Systemfailureduringcall);
								}
								else if (rc == 2)throw new ERPException(Marshal.PtrToStringAnsi(ErrorMessage) + StringTable.ReadStringAt2Len2() + Messages.Executionfailed + StringTable.ReadStringAt2Len2() ,Marshal.PtrToStringAnsi(ErrorMessage));
								else if (rc != 0 && rc != 4) throw new ERPException(Messages.Systemfailureduringcall2);
						
							}
						}
					}
					else if (rc == 2)
					{
						// The pointer is read as an ANSI string. That text becomes both the
						// ABAPException value and the start of the message, which is text,
						// separator, Executionfailed, separator.
						string ErrMessage = Marshal.PtrToStringAnsi(hServer);						
						throw new ERPException(ErrMessage.ToString() + StringTable.ReadStringAt2Len2() + Messages.Executionfailed + StringTable.ReadStringAt2Len2() ,ErrMessage.ToString());
					}
					else throw new ERPException(Messages.Systemfailureduringcall2);

				}
								
				// Deserialize
				for(int i = 0; i<Imports.Count; i++)
				{				
					// Reading back happens only after rc is 0 or the callback loop has ended, and
					// in the order imports, changings, tables, then exports.
					this.Imports[i].ReadFromNativeParameter(imports[i]);
				}
				
				for(int i = 0; i<Changings.Count; i++)
				{				
					((RFCParameter) this.Changings[i]).ReadFromNativeParameter(changings[i]);
				}

				for(int i = 0; i<Tables.Count; i++)
				{
			
					// ReadNativeRows must run before FreeNativeTable, since it reads the memory
					// that FreeNativeTable releases.
					int Count = this.Tables[i].ReadNativeRows();
					this.Tables[i].FreeNativeTable();
				}

				for(int i = 0; i<Exports.Count; i++)
				{				
					// Export values are not read back; their native copies are only released.
					this.Exports[i].ReleaseNativeParameter(exports[i]);
				}			

				//write XML to file
				if(!FConnection.LogDir.Equals(""))SaveToXML(FConnection.LogDir + FConnection.GetConnectionNumber() + "-" + Name.Replace(StringTable.ReadStringAt612Len2(), "-") + StringTable.ReadStringAt40538Len32());

				}
				catch(ERPException erpe)
				{
						throw erpe;
				}
				catch(Exception e)
				{
					throw e;
				}
				finally
				{
					// Paired with the conditional Monitor.Enter at the start of the try block, and
					// runs on failure too.
					if(FConnection.MultithreadingEnvironment == true) System.Threading.Monitor.Exit(FConnection);
				}
			}
			else
			{
				// Non-RFC protocols run through Execute(string) with an empty transaction id.
				Execute("");
			}
		}				

		/// <summary>
		/// Execution of tRFC calls.
		/// </summary>
		/// <param name="TID">TransactionID</param>
		public void Execute(byte[] TID)
		{
			if (FConnection == null) throw new ERPException(Messages.NoConnectionAssigned);

			if (FConnection.Protocol == ClientProtocol.RFC )
			{

				// Like Execute(): with the wrapper on, the call goes to CallLog and the IsBusy
				// handling below is skipped.
				if(this.FUseRFCWrapper == true)
				{
					CallLog re = new CallLog(this);
					re.Execute();
					return;
				}

				try
				{
										
					// The check and the set run as one step under the connection's lock.
					lock(FConnection)
					{
						// Polls IsBusy while MultithreadingEnvironment is set. new TimeSpan(100) is
						// 100 ticks, which is 10 microseconds per sleep.
						if(FConnection.MultithreadingEnvironment == true) 
						{
							while (FConnection.IsBusy == true) 
							{
								System.Threading.Thread.Sleep(new TimeSpan(100));
							}
						}

						// IsBusy is set on every RFC call through this overload, not only in
						// multithreading mode, and finally clears it.
						FConnection.IsBusy = true;
					}

					// Define the Exports, Imports and Tablestructure				
					RFC_PARAMETER[] exports	= new RFC_PARAMETER[Exports.Count+1];
					// Only exports and tables are marshaled here. Tables pass a structure length
					// of 0, and no imports or changings are sent.
					RFC_TABLE[]	tables		= new RFC_TABLE[Tables.Count+1]; 

					//write XML to file
					if(!FConnection.LogDir.Equals(""))SaveToXML(FConnection.LogDir + FConnection.GetConnectionNumber() + "-" + Name.Replace(StringTable.ReadStringAt612Len2(), "-") + StringTable.ReadStringAt43626Len30()); 				

					// Serialize
 					for(int i = 0; i<Exports.Count; i++)
					{
						exports[i]	= ((RFCParameter) Exports[i]).CreateNativeParameterForXml(false);
					}					

					for(int i = 0; i<Tables.Count; i++)
					{
						IntPtr lines	= this.Tables[i].AllocateNativeTable();
						tables[i]		= new RFC_TABLE(this.Tables[i].Name, 0,this.Tables[i].RowLength(), lines);
					}

					//Now call
					IntPtr nativeTID = RfcTypeRegistry.WStoByteArray(TID,24);					
					// RfcIndirectCallEx gets the 24-byte transaction id and returns no data; the
					// tables are not read back. Their native rows, the exports' native copies and the
					// id are released whatever the call returns.
					int rc = RfcNativeMethods.RfcIndirectCallEx(FConnection.RFCHandle, Name, exports, tables, nativeTID);
					for(int i = 0; i<Tables.Count; i++) this.Tables[i].FreeNativeTable();
					for(int i = 0; i<Exports.Count; i++) this.Exports[i].ReleaseNativeParameter(exports[i]);
					RfcTypeRegistry.Free(ref nativeTID);
		
					// Check for Exceptions
					if(rc != 0)
					{
						// Any nonzero code is reported through RfcLastErrorEx, or a generic
						// message if that lookup fails.
						RFC_ERROR_INFO_EX Error = new RFC_ERROR_INFO_EX(); 
						int GetErrorRC = RfcNativeMethods.RfcLastErrorEx(ref Error);
						if(GetErrorRC == 0) throw new ERPException(Error.message);
						else throw new ERPException(Messages.Systemfailureduringcall);
					}		
				}
				catch(ERPException erpe)
				{
					throw erpe;
				}
				catch(Exception e)
				{
					// Exceptions other than ERPException are wrapped with a fixed message and kept
					// as the inner exception.
					throw new Exception(StringTable.ReadStringAt39842Len54(), e);
				}
				finally
				{
					FConnection.IsBusy = false;
				}
			}
			else
			{
				// This overload supports only the RFC protocol.
				throw new Exception(StringTable.ReadStringAt38204Len112());
			}
		}				

		/// <summary>
		/// 
		/// </summary>
		/// <param name="TID"></param>
		public void Execute(string TID)
		{				
			if (FConnection == null) throw new ERPException(Messages.NoConnectionAssigned);
			

			if (FConnection.Protocol == ClientProtocol.RFC )
			{
				// pad TID with spaces
				TID = TID.PadRight(24);
				// The id is padded to 24 characters and encoded with the system default ANSI code
				// page. "ABC" becomes "ABC" plus 21 spaces, which is 24 bytes on a single-byte
				// code page. PadRight never shortens an id that is longer than 24.
				byte[] ID = System.Text.Encoding.Default.GetBytes(TID);

				//execute 
				Execute(ID);
			}
			else
			{
				// Other protocols pass the unpadded id to XmlHelper; for Execute() it is "".
				XmlHelper ne = new XmlHelper(this, FConnection, TID);
				ne.GetResponse();
			}
			
		}				

		#region "IO-Operations"		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="writer"></param>
		public void SaveToXML(System.Xml.XmlWriter writer)
		{
			((IXmlPersistable)this).Write(writer);
			// Flushes so that everything Write produced reaches the underlying file or string
			// before the caller closes the writer.
			writer.Flush();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="Filename"></param>
		public void SaveToXML(string Filename)
		{	
			// Fragment conformance lets the function element be written without a declaration, and
			// CheckCharacters off lets parameter values with characters invalid in XML through.
			System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
			settings.Encoding = System.Text.Encoding.UTF8;
			settings.ConformanceLevel = System.Xml.ConformanceLevel.Fragment;
			settings.CheckCharacters = false;

			using(System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(Filename, settings))
			{
				SaveToXML(writer);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public string SaveToXML()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder(); 

			System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
			settings.Encoding = System.Text.Encoding.UTF8;
			settings.ConformanceLevel = System.Xml.ConformanceLevel.Fragment;
			settings.CheckCharacters = false;

			using(System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(s, settings))
			{
				SaveToXML(writer);
			}

			return s.ToString();
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="reader"></param>
		public void LoadFromXML(System.Xml.XmlReader reader)
		{
			((IXmlPersistable)this).Read(reader);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="FileName"></param>
		public void LoadFromXML(string FileName)
		{
			// These settings match what SaveToXML(string) writes (fragment, no character checks),
			// so its log files load back.
			System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
			settings.CheckCharacters = false;
			settings.ConformanceLevel = System.Xml.ConformanceLevel.Fragment;
			settings.IgnoreProcessingInstructions = true;
			settings.IgnoreComments = true;
			settings.ValidationFlags = System.Xml.Schema.XmlSchemaValidationFlags.None;			

			using(System.Xml.XmlReader reader = System.Xml.XmlReader.Create(FileName, settings))
			{
				LoadFromXML(reader);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="reader"></param>
		public void LoadFromXML(System.IO.StreamReader reader)
		{
			// Uses default XmlReader settings, unlike the file overload, so character checking and
			// document conformance stay on; LoadFromXMLString does the same.
			using(System.Xml.XmlReader r = System.Xml.XmlReader.Create(reader))
			{
				LoadFromXML(r);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="XMLString"></param>
		public void LoadFromXMLString(string XMLString)
		{
			System.IO.StringReader r = new StringReader(XMLString);
			using(System.Xml.XmlReader reader = System.Xml.XmlReader.Create(r))
			{
				LoadFromXML(reader);
			}
		}
		#endregion


		#region"Freigabe ressourcen"
		/// <summary>
		/// 
		/// </summary>
		public void Dispose()
		{
			// Each parameter and table is disposed and then removed, so the function can be reused
			// with empty Exports, Imports, Changings and Tables.
			foreach(RFCParameter o in Exports)
			{
                o.Dispose();
			}
			Exports.Clear();

			foreach(RFCParameter o in Imports)
			{
                o.Dispose();
 			}
			Imports.Clear();

			foreach(RFCParameter o in Changings)
			{
				o.Dispose();
			}
			Changings.Clear();

			foreach(RFCTable o in Tables)
			{
				o.Dispose();
			}
			Tables.Clear();
		}
		#endregion

		#region "XML-Serializable"
		/// <summary>
		/// 
		/// </summary>
		/// <param name="writer"></param>
		void IXmlPersistable.Write(XmlWriter writer) 
		{
			// Writes the function element with the name as an attribute, then one wrapper element
			// each for imports, exports, changings and tables. Each collection writes its own
			// content inside its wrapper.
			writer.WriteStartElement(StringTable.ReadStringAt31142Len22());
			writer.WriteAttributeString(StringTable.ReadStringAt3484Len8(), FFunctionName);

			writer.WriteStartElement(StringTable.ReadStringAt30282Len14());
			((IXmlPersistable)Imports).Write(writer);
			writer.WriteEndElement();

			writer.WriteStartElement(StringTable.ReadStringAt29128Len14());
			((IXmlPersistable)Exports).Write(writer);
			writer.WriteEndElement();

			writer.WriteStartElement(StringTable.ReadStringAt34510Len18());
			((IXmlPersistable)Changings).Write(writer);
			writer.WriteEndElement();

			writer.WriteStartElement(StringTable.ReadStringAt30356Len12());
			((IXmlPersistable)Tables).Write(writer);
			writer.WriteEndElement();
			
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="reader"></param>
		void IXmlPersistable.Read(XmlReader reader)
		{
			// All four collections are cleared before anything is read, so a failed load leaves
			// them empty.
			this.Imports.Clear();
			this.Exports.Clear();
			this.Changings.Clear();
			this.Tables.Clear();

			// The reader must be positioned on the function element; any other start element
			// throws NoRfcFunctionnodefound.
			if (reader.IsStartElement(StringTable.ReadStringAt31142Len22()) == true)
			{
				FFunctionName = reader.GetAttribute(StringTable.ReadStringAt3484Len8());
				// A missing name attribute gives an empty name rather than null.
				if (FFunctionName == null)
				{
					FFunctionName = string.Empty;					
				}
				reader.ReadStartElement();
			}
			else
			{
				throw new ERPException(Messages.NoRfcFunctionnodefound);
			}

			//Fill RFCFields with data;
			while(reader.IsStartElement())
			{
				// Empty child elements are consumed without effect. Known wrappers may come in any
				// order, and unknown elements are skipped.
				if(reader.IsEmptyElement == true)
				{
					reader.ReadStartElement();
				}
				else 
				{
					string elementName = reader.Name;
					if (elementName == StringTable.ReadStringAt30282Len14())
					{
						reader.ReadStartElement();
						((IXmlPersistable)this.Imports).Read(reader);
						reader.ReadEndElement();
					}
					else if (elementName == StringTable.ReadStringAt29128Len14())
					{
						reader.ReadStartElement();
						((IXmlPersistable)this.Exports).Read(reader);
						reader.ReadEndElement();
					}
					else if (elementName == StringTable.ReadStringAt34510Len18())
					{
						reader.ReadStartElement();
						((IXmlPersistable)this.Changings).Read(reader);
						reader.ReadEndElement();
					}
					else if (elementName == StringTable.ReadStringAt30356Len12())
					{
						reader.ReadStartElement();
						((IXmlPersistable)this.Tables).Read(reader);
						reader.ReadEndElement();
					}
					else
					{
						reader.Skip();
					}
				}
			}
			// Consumes the function element's end tag, so the reader is left after the whole
			// function.
			reader.ReadEndElement();
		}
		#endregion

	}
	#endregion



}
