using System;
using System.Collections;
using ERPConnect;
using Support;

namespace ERPConnect.BW.Loader
{
	/// <summary>
	/// Class representing a BW Infopackage
	/// </summary>
	public class InfoPackage
	{
		/// <summary>
		/// An InformationEvent was send by SAP-System
		/// </summary>
		/// <param name="Sender">Event-Sender</param>
		/// <param name="MessageType">Type of the message (Information,...)</param>
		/// <param name="Message">Message-Text</param>
		public delegate void OnInfoMessage(InfoPackage Sender, string MessageType, string Message);
		/// <summary>
		/// An InformationEvent was send by SAP-System
		/// </summary>
		public event OnInfoMessage InfoMessage;
		private void _CallInfoMessage(string type, string message)
		{
			if (InfoMessage!=null) InfoMessage(this,type,message);
		}

		/// <summary>
		/// Constructor of the class
		/// </summary>
		/// <param name="Con">A open connection to a SAP system</param>
		public InfoPackage(R3Connection Con)
		{
			conn=Con;
		}


		private R3Connection conn=null;
		/// <summary>
		/// Connection to the SAP system
		/// </summary>
		public R3Connection Connection
		{
			get { return conn; }
			set { conn=value; }
		}

		private RFCServer rfcserv;
		private bool _RFCStarted = false;
		private Exception _RFCException = null;
		private string gwhost="";
		/// <summary>
		/// Host-Name of the SAP Gateway
		/// </summary>
		public string GatewayHost
		{
			get { return gwhost; }
			set { gwhost=value; }
		}

		private string infosource = "";
		/// <summary>
		/// The Information-Source of the InfoPackage
		/// </summary>
		public string InfoSource
		{
			get { return infosource; }
			set { infosource=value; }
		}

		private string ssys = "";
		/// <summary>
		/// The source-system of the InfoPackage
		/// </summary>
		public string SourceSystem
		{
			get { return ssys; }
			set { ssys=value; }
		}

		private RequestType reqtyp = RequestType.SomethingElse;
		/// <summary>
		/// The type of the InfoPackage-Request
		/// </summary>
		public RequestType RequestType
		{
			get { return reqtyp; }
			set { if(reqtyp!=value) dataTransferFunction=null; reqtyp=value; } //the cached transfer function belongs to the old type
		}

		private string gwsrv = StringTable.DecodeText17();
		/// <summary>
		/// Dispatchering-Service-Name of the SAP-Gateway
		/// </summary>
		public string GatewayService
		{
			get { return gwsrv; }
			set { gwsrv=value; }
		}

		private string progid="";
		/// <summary>
		/// Program-ID for the RFC-Connection
		/// </summary>
		public string ProgramID
		{
			get { return progid; }
			set { progid=value;}
		}

		private string ipname="";
		/// <summary>
		/// Technical Name of the InfoPackage
		/// </summary>
		public string Name
		{
			get { return ipname; }
			set { ipname=value.ToUpper();}
		}

		private string reqid="";
		/// <summary>
		/// Request-ID of the Request
		/// </summary>
		public string RequestID
		{
			get { return reqid; }
			set { reqid=value.ToUpper();}
		}

		private int to=10;
		/// <summary>
		/// Timeout (in seconds) while waiting for the TID
		/// </summary>
		public int TimeOut
		{
			get { return to;  }
			set { to=value;   }
		}

		private int pgsize = 0;
		/// <summary>
		/// Number of Rows tosend per packet
		/// </summary>
		public int PackageSize
		{
			get{ return pgsize; }
			set{ pgsize=value; }
		}

		private bool notify = false;
		/// <summary>
		/// If set, no request is started, only the notify of the SAP system is awaited
		/// </summary>
		public bool OnlyWaitForNotify
		{
			get { return notify; }
			set { notify=value;  }
		}

		private TranferStructure trstr = new TranferStructure();
		/// <summary>
		/// The Communication-Structure of the InfoPackage
		/// </summary>
		public TranferStructure TranferStructure
		{
			get { return trstr; }
		}

		private string hiername = "";
		private string hierid = "";
		internal RFCFunction dataTransferFunction = null;
		private int fmbufferrowcount = 0;
		private RFCFunction CheckRequestStatusFunc = null;


		/// <summary>
		/// Sets all properties of the InfoPackage for the Data-Upload
		/// </summary>
		/// <param name="InfoPackageName"></param>
		public void Initialize(string InfoPackageName)
		{
			Name = InfoPackageName;
			RFCFunction func = Connection.CreateFunction(StringTable.DecodeText06()); //read the infopackage-settings from SAP
			func.Exports[StringTable.TextAt1122Len22()].ParamValue = InfoPackageName;
			func.Execute();
			InfoSource = func.Imports[StringTable.DecodeText07()].ToStructure()[StringTable.TextAt1380Len20()].ToString();
			SourceSystem = func.Imports[StringTable.DecodeText07()].ToStructure()[StringTable.DecodeText08()].ToString();
			string reqtype = func.Imports[StringTable.DecodeText07()].ToStructure()[StringTable.DecodeText09()].ToString();
			if (reqtype.Equals(StringTable.LoadText221())) RequestType = RequestType.Texts;
			else if (reqtype.Equals(StringTable.DecodeText10())) RequestType = RequestType.MasterDataAttributes;
			else if(reqtype.Equals(StringTable.ReadStringAt30Len2())) RequestType = RequestType.TransactionData;
			else if (reqtype.Equals(StringTable.DecodeText11()))
			{
				RequestType = RequestType.Hierarchy;
				
				this.hierid = func.Imports[StringTable.DecodeText12()].ToStructure()[StringTable.DecodeText13()].ToString().Trim();
				
				RFCFunction func2 = this.Connection.CreateFunction(StringTable.DecodeText14());
				func2.Exports[StringTable.TextAt1380Len20()].ParamValue = this.InfoSource;
				func2.Exports[StringTable.TextAt16208Len24()].ParamValue = this.SourceSystem;
				func2.Execute();
				
				bool foundhiername = false;

				foreach(RFCStructure struc in func2.Tables[StringTable.DecodeText15()].Rows)
				{
					if(struc[StringTable.ReadStringAt590Len8()].ToString().Trim().Equals(this.hierid))
					{
						this.hiername = struc[StringTable.DecodeText04()].ToString().Trim();
						foundhiername = true;
					}
				}
				if(!foundhiername) throw new ERPException(StringTable.DecodeText16() + this.hierid);
			}
			else RequestType = RequestType.SomethingElse;

			PrepareStructure();
		}

		/// <summary>
		/// Fills the TransferStructure
		/// </summary>
		private void PrepareStructure()
		{
			if (this.RequestType == RequestType.TransactionData)
			{
				RFCFunction func = conn.CreateFunction(StringTable.TextAt12688Len54());  //detect which infoobjects are the transferstructure of an infopackage 
				func.Exports[StringTable.TextAt1380Len20()].ParamValue = InfoSource;
				func.Exports[StringTable.TextAt16208Len24()].ParamValue = SourceSystem;
				func.Execute();
				RFCTable tab =  func.Tables[StringTable.TextAt11548Len38()];

				TranferStructure.Clear();
				foreach(RFCStructure r in tab.Rows)
				{
					this.TranferStructure.Add(r[StringTable.TextAt30108Len20()].ToString(), r[StringTable.TextAt40992Len18()].ToString(), r[StringTable.LoadText205()].ToString(), Convert.ToInt32(r[StringTable.LoadText304()]), Convert.ToInt32(r[StringTable.ReadStringAt10738Len16()]));
				}

			}
			else if (this.RequestType==RequestType.MasterDataAttributes || this.RequestType==RequestType.Texts)	
			{
				RFCFunction func = conn.CreateFunction(StringTable.DecodeText01()); //detect which infoobjects are the transferstructure of an infopackage (masterdata/Texts)
				func.Exports[StringTable.TextAt1380Len20()].ParamValue = InfoSource;
				func.Exports[StringTable.TextAt16208Len24()].ParamValue = SourceSystem;
				func.Execute();
				this.TranferStructure.Clear();

				if(this.RequestType==RequestType.MasterDataAttributes)
				{
					RFCTable tab = func.Tables[StringTable.TextAt11548Len38()];

					foreach(RFCStructure r in tab.Rows)
					{
						this.TranferStructure.Add(r[StringTable.TextAt30108Len20()].ToString(), r[StringTable.TextAt40992Len18()].ToString(), r[StringTable.LoadText205()].ToString(), Convert.ToInt32(r[StringTable.LoadText304()]), Convert.ToInt32(r[StringTable.ReadStringAt10738Len16()]));
					}
				}
				else
				{
					RFCTable tab = func.Tables[StringTable.DecodeText02()];

					foreach(RFCStructure r in tab.Rows)
					{
						this.TranferStructure.Add(r[StringTable.TextAt30108Len20()].ToString(), r[StringTable.TextAt40992Len18()].ToString(), r[StringTable.LoadText205()].ToString(), Convert.ToInt32(r[StringTable.LoadText304()]), Convert.ToInt32(r[StringTable.ReadStringAt10738Len16()]));
					}


				}

			}
			else if(this.RequestType==RequestType.Hierarchy)
			{
				RFCFunction func = conn.CreateFunction(StringTable.DecodeText03()); //detect which infoobjects are the transferstructure of an infopackage (hierarchies)
				func.Exports[StringTable.DecodeText04()].ParamValue = this.hiername;
				func.Execute();
				this.TranferStructure.Clear();

				RFCTable tab = func.Tables[StringTable.TextAt11548Len38()];
				foreach(RFCStructure r in tab.Rows)
				{

					this.TranferStructure.Add(r[StringTable.DecodeText05()].ToString(), r[StringTable.TextAt40992Len18()].ToString(), r[StringTable.LoadText205()].ToString(), Convert.ToInt32(r[StringTable.LoadText304()]), Convert.ToInt32(r[StringTable.ReadStringAt10738Len16()]));
				}
				
			}
			else throw new ERPException(Messages.UnabletodetectRequestType);


		}

		/// <summary>
		/// Creates an empty DataTable to fill with data to transfer
		/// </summary>
		/// <returns></returns>
		public System.Data.DataTable PrepareDataTable()
		{

			if (TranferStructure.Count ==0) PrepareStructure();
			
			System.Data.DataTable ergebnis = new System.Data.DataTable(Name);

			ergebnis.BeginInit();


			foreach (TransferField f in TranferStructure)
			{
				ergebnis.Columns.Add(f.InfoObject);
			}

			ergebnis.EndInit();
			return ergebnis;
		}

		/// <summary>
		/// Reqiuest Key (=Request Number) generated by SAP
		/// </summary>
		string genkey = "";

		/// <summary>
		/// Initializes a Request and returns the SAP-Request-ID
		/// </summary>
		/// <returns></returns>
		public string InitRequest()
		{
			if(this.rfcserv!=null) this.rfcserv.Stop(); //Stop the server of an earlier request
			this.rfcserv = new RFCServer(this.GatewayHost, this.GatewayService, this.ProgramID);  //Register TID-Method
			this.rfcserv.RegisteredFunctions.Add(CreateTIDFM());
			this.rfcserv.IncomingCall += new RFCServer.OnIncomingCall(rfcserv_IncomingCall);
			this.rfcserv.InternalException += new RFCServer.OnInternalException(rfcserv_InternalException);
			_RFCStarted=false;
			_RFCException=null;
			this.rfcserv.CancelRegisteredServers();
			this.rfcserv.Start();

			DateTime dapoint = DateTime.Now;
			
			if(_RFCStarted==true) //already called by SAP, wait another 500 ms
			{
				dapoint=DateTime.Now;while(dapoint.AddMilliseconds(500)>DateTime.Now);
			}


			if(this.OnlyWaitForNotify==true) //only wait for the notify of SAP without starting a request
			{
				dapoint=DateTime.Now;
				while (_RFCStarted==false && _RFCException==null && (  dapoint.AddSeconds(this.TimeOut) > DateTime.Now || this.TimeOut==0)) 
				{
				}

				if(this.genkey.Equals(""))
				{
					throw new Exception(Messages.Notifycouldnotbereceived);
				}  
				else
				{	
					//wait another 500 ms
					if(_RFCStarted==true) {dapoint=DateTime.Now;while(dapoint.AddMilliseconds(500)>DateTime.Now);} 

					if(_RFCException!=null) throw this._RFCException;  //eventually throw exception while waiting for calls from sap 
					if(!_RFCStarted) throw new System.Exception(Messages.TimeoutwhilewaitingforRequest);
					this.RequestID=this.genkey;
					return this.genkey;
				}
			}


			else // Standard, start the request
			{
				//prepare the start-call
				RFCFunction func = this.Connection.CreateFunction(StringTable.TextAt35568Len30()); 


				func.Exports[StringTable.TextAt1122Len22()].ParamValue = this.Name;
				func.Exports[StringTable.TextAt5000Len14()].ParamValue = StringTable.TextAt34986Len10()+this.Name;

				_CallInfoMessage(StringTable.ReadStringAt836Len2(), StringTable.TextAt34680Len58());
				func.Execute();
				string requestkey = func.Imports[StringTable.ReadStringAt48056Len18()].ParamValue.ToString();
				_CallInfoMessage(StringTable.ReadStringAt836Len2(), StringTable.TextAt33304Len70()+requestkey.Trim()+StringTable.ReadStringAt6336Len2());
				this.RequestID=requestkey;

				if(!requestkey.Trim().Equals(""))
				{
					//wait for call my SAP - only if a request-key was sucessfully received
					dapoint = DateTime.Now;
					while (_RFCStarted==false && _RFCException==null && (  dapoint.AddSeconds(this.TimeOut) > DateTime.Now || this.TimeOut==0)) 
					{
					}


					if(_RFCStarted==true) {dapoint=DateTime.Now;while(dapoint.AddMilliseconds(500)>DateTime.Now);} //wait another 500 ms

					//throw exceptions
					if(_RFCException!=null) throw this._RFCException;
					if(!_RFCStarted) throw new System.Exception(Messages.TimeoutwhilewaitingforRequest);
					return requestkey;
				}

				else //throw exception if no request was created .. eventually not enough or wrong authority
				{

					if(func.Tables[0].Rows.Count==0) throw new Exception(Messages.UnabletostartRequest);
					else throw new Exception(Messages.UnabletostartRequest+StringTable.ReadStringAt2Len2()+func.Tables[StringTable.ReadStringAt33856Len12()][0, StringTable.ReadStringAt14568Len14()].ToString());
				}
			}
		}

		//certain field types need special treatment


		/// <summary>
		/// Sends Data to the SAP system
		/// </summary>
		/// <param name="data">the data to be sent</param>
		public void SendData(System.Data.DataTable data) // The DataTable wil be automatically splitted into packets if PackageSize is > 0
		{
			if(PackageSize>0 && data.Rows.Count>PackageSize)
			{
				int packcount=1;
				System.Data.DataTable subtable = data.Clone();

				for(int row=0; row<data.Rows.Count; row++) // Split the table
				{
					subtable.ImportRow(data.Rows[row]);

					if(subtable.Rows.Count == pgsize || row==data.Rows.Count-1 ) // table has to many rows or is last table
					{
						if(subtable.Rows.Count==pgsize && row<data.Rows.Count-1) SendData(subtable, packcount, false); //subtable not last table
						else SendData(subtable, packcount, true); //subtable is last table
						subtable.Rows.Clear();
						subtable.AcceptChanges();
						packcount++;
					}

				}
			}
			else
			{
				SendData(data, 1, true); //if no package size is specified send the data as package no 1
			}
		}

		/// <summary>
		/// Sends the submitted data to the SAP BW that belongs to the specified Request-ID
		/// </summary>
		/// <param name="data">Datatable with data to send</param>
		/// <param name="PacketNumber">Package-Number for the current packet of data</param>
		/// <param name="LastPacket">Mark the current Package as the last one</param>
		public void SendData(System.Data.DataTable data, int PacketNumber, bool LastPacket) //Packetnumber has to count from upwards from 1
		{
			//Initialize the funktion
			CreateFunktion();
			dataTransferFunction.Exports[StringTable.ReadStringAt48056Len18()].ParamValue = RequestID; //Reqest-Number
			dataTransferFunction.Exports[StringTable.TextAt31566Len26()].ParamValue = ConversionUtils.NetDate2SAPDate(DateTime.Now);
			dataTransferFunction.Exports[StringTable.TextAt30988Len26()].ParamValue = DateTime.Now.Hour.ToString().PadLeft(2,StringTable.ReadStringAt58Len2().ToCharArray()[0])+DateTime.Now.Minute.ToString().PadLeft(2, StringTable.ReadStringAt58Len2().ToCharArray()[0])+DateTime.Now.Second.ToString().PadLeft(2, StringTable.ReadStringAt58Len2().ToCharArray()[0]);

			

			RFCTable tabel = dataTransferFunction.Tables[StringTable.ReadStringAt1088Len8()];
			_CallInfoMessage(StringTable.ReadStringAt836Len2(), StringTable.TextAt25106Len50());
			//Store data in the functions data-table
			if(this.RequestType!=RequestType.Hierarchy)
			{
				dataTransferFunction.Exports[StringTable.TextAt7814Len24()].ParamValue = PacketNumber.ToString().PadLeft(6, StringTable.ReadStringAt58Len2().ToCharArray()[0]);//Suffix of the request for larger requests
				dataTransferFunction.Exports[StringTable.TextAt30186Len20()].ParamValue = LastPacket?StringTable.ReadStringAt628Len2():StringTable.ReadStringAt2Len2(); //last packet of request
			}

			string outp="";
			foreach(System.Data.DataRow r in data.Rows)
			{

				outp="";
				foreach(TransferField t in this.TranferStructure) //create a record with a complete row for the data-table of the RFC-func
				{
					if(t.DataType.Equals(StringTable.TextAt47772Len8()) ||t.DataType.Equals(StringTable.TextAt20654Len8()))
					{
						string val=r[t.InfoObject].ToString();
						try
						{
							if(Convert.ToDecimal(val)<0)
							{
								decimal erg= Convert.ToDecimal(val)*-1;
								val = erg.ToString().Replace(StringTable.ReadStringAt13766Len2(),StringTable.ReadStringAt642Len2())+StringTable.ReadStringAt1632Len2();
							}
							else val=val.Replace(StringTable.ReadStringAt13766Len2(),StringTable.ReadStringAt642Len2()); 

							outp += val.PadRight(t.Length).Substring(0, t.Length);

						}catch(Exception ex)
						{
							throw new ERPException(string.Format(Messages.Unabletoconvertvalue_0_todecimal,val), ex);
						}
					}
					else  outp += r[t.InfoObject].ToString().PadRight(t.Length).Substring(0, t.Length);
				}

				int rows = outp.Length/250 +1; //Dataset is seperated by 250-chars in SAP-Data-Tables
				outp+=StringTable.ReadStringAt2Len2().PadLeft(251); //End-Marker
				for(int ro=0; ro<rows; ro++)//write current line to the datatable
				{
					RFCStructure strr = tabel.AddRow(); // Create a row
					strr[StringTable.ReadStringAt1088Len8()] = outp.Substring(ro*250, 250);//Set the data of the row
					if(ro>0 && rows>1) strr[StringTable.TextAt42670Len24()]=StringTable.ReadStringAt628Len2();//more than one line stuff
				}



			}




			_CallInfoMessage(StringTable.ReadStringAt836Len2(), StringTable.TextAt27618Len50()+data.Rows.Count.ToString()+StringTable.ReadStringAt1030Len10());
			dataTransferFunction.Execute(); //Start the call
			_CallInfoMessage(StringTable.ReadStringAt836Len2(), StringTable.TextAt14114Len24());


			RFCStructure retstruc =  dataTransferFunction.Imports[StringTable.ReadStringAt33856Len12()].ToStructure();
			if(!retstruc[StringTable.ReadStringAt14568Len14()].ToString().Trim().Equals(""))
				throw new ERPException(StringTable.TextAt32536Len130() + retstruc[StringTable.ReadStringAt14568Len14()].ToString().Trim());
		}


		void CreateFunktion()
		{
			if(dataTransferFunction==null)
			{
				if(this.RequestType==RequestType.TransactionData) this.dataTransferFunction = this.Connection.CreateFunction(StringTable.TextAt18154Len44());
				else if(this.RequestType==RequestType.MasterDataAttributes) this.dataTransferFunction = this.Connection.CreateFunction(StringTable.TextAt21508Len44());
				else if(this.RequestType==RequestType.Texts) this.dataTransferFunction = this.Connection.CreateFunction(StringTable.TextAt21508Len50());
				else if(this.RequestType==RequestType.Hierarchy) this.dataTransferFunction = this.Connection.CreateFunction(StringTable.TextAt20406Len44());
		
				else throw new ERPException(Messages.UnabletodetectRequestType);
			}

			
			foreach(RFCTable t in dataTransferFunction.Tables) t.Rows.Clear();
		}

		/// <summary>
		/// Prepare the buffer for writing to the SAP BW. This will not call the function, hence you have to call SpeedBufferSend
		/// to write the data to the BW.
		/// </summary>
		/// <param name="PacketNumber"></param>
		public void SpeedBufferInit(int PacketNumber) //Packetnumber has to count from upwards from 1
		{
			//Initialize the funktion
			fmbufferrowcount = 0;
			CreateFunktion();
			dataTransferFunction.Exports[StringTable.ReadStringAt48056Len18()].ParamValue = RequestID; //Reqest-Number
			if(this.RequestType!=RequestType.Hierarchy)
			{
				dataTransferFunction.Exports[StringTable.TextAt7814Len24()].ParamValue = PacketNumber.ToString().PadLeft(6, StringTable.ReadStringAt58Len2().ToCharArray()[0]);//Suffix of the request for larger requests
			}
			dataTransferFunction.Exports[StringTable.TextAt31566Len26()].ParamValue = ConversionUtils.NetDate2SAPDate(DateTime.Now);
			dataTransferFunction.Exports[StringTable.TextAt30988Len26()].ParamValue = DateTime.Now.Hour.ToString().PadLeft(2, StringTable.ReadStringAt58Len2().ToCharArray()[0])+DateTime.Now.Minute.ToString().PadLeft(2, StringTable.ReadStringAt58Len2().ToCharArray()[0])+DateTime.Now.Second.ToString().PadLeft(2, StringTable.ReadStringAt58Len2().ToCharArray()[0]);

		}

		/// <summary>
		/// Adds one row to the databuffer of the RFCFunction. Length of Values has to equal the length of the Datastructure.
		/// </summary>
		/// <param name="Values"></param>
		public void SpeedBufferAddRowData(string[] Values)
		{
			if(Values.Length!=this.TranferStructure.Count) throw new ERPException (StringTable.TextAt19544Len28()+Values.Length.ToString()+StringTable.TextAt18754Len56()+this.TranferStructure.Count.ToString());

			RFCTable tabel = dataTransferFunction.Tables[StringTable.ReadStringAt1088Len8()];

			string outp="";
			if(fmbufferrowcount==0) _CallInfoMessage(StringTable.ReadStringAt836Len2(), StringTable.TextAt25106Len50());

			fmbufferrowcount++;
			for(int row=0; row<Values.Length; row++)
			{
				if(this.TranferStructure[row].DataType.Equals(StringTable.TextAt47772Len8()) ||this.TranferStructure[row].DataType.Equals(StringTable.TextAt20654Len8()))
				{
					try
					{
						if(Convert.ToDecimal(Values[row])<0)
						{
							decimal erg= Convert.ToDecimal(Values[row])*-1;
							Values[row] = erg.ToString().Replace(StringTable.ReadStringAt13766Len2(),StringTable.ReadStringAt642Len2())+StringTable.ReadStringAt1632Len2();
						}
						else Values[row]=Values[row].Replace(StringTable.ReadStringAt13766Len2(),StringTable.ReadStringAt642Len2()); 

						outp += Values[row].PadRight(this.TranferStructure[row].Length).Substring(0, this.TranferStructure[row].Length);

					}catch(Exception ex)
					{
						throw new ERPException(string.Format(Messages.Unabletoconvertvalue_0_todecimal,Values[row]), ex);
					}
				}
				else outp += Values[row].PadRight(this.TranferStructure[row].Length).Substring(0, this.TranferStructure[row].Length);
			}

			int rows = outp.Length/250 +1; //Dataset is seperated by 250-chars in SAP-Data-Tables
			outp+=StringTable.ReadStringAt2Len2().PadLeft(251) ; //End-Marker
			for(int ro=0; ro<rows; ro++)//write current line to the datatable
			{
				RFCStructure strr = tabel.AddRow();
				strr[StringTable.ReadStringAt1088Len8()] = outp.Substring(ro*250, 250);
				if(ro>0 && rows>1) strr[StringTable.TextAt42670Len24()]=StringTable.ReadStringAt628Len2();//more than one line stuff
			}
		}

		/// <summary>
		/// Sends the data in the currently initialized buffer to the BW
		/// </summary>
		/// <param name="LastPacket">determines wether the package is the last one in the request or not</param>
		public void SpeedBufferSend(bool LastPacket)
		{

			if(this.RequestType!=RequestType.Hierarchy)
			{
				dataTransferFunction.Exports[StringTable.TextAt30186Len20()].ParamValue = LastPacket?StringTable.ReadStringAt628Len2():StringTable.ReadStringAt2Len2(); //last packet of request
			}

			_CallInfoMessage(StringTable.ReadStringAt836Len2(), StringTable.TextAt27618Len50()+fmbufferrowcount.ToString()+StringTable.ReadStringAt1030Len10());
			dataTransferFunction.Execute(); //Start the call
			_CallInfoMessage(StringTable.ReadStringAt836Len2(), StringTable.TextAt14114Len24());


			RFCStructure retstruc =  dataTransferFunction.Imports[StringTable.ReadStringAt33856Len12()].ToStructure();
			if(!retstruc[StringTable.ReadStringAt14568Len14()].ToString().Trim().Equals(""))
				throw new ERPException(StringTable.TextAt32536Len130() + retstruc[StringTable.ReadStringAt14568Len14()].ToString().Trim());

		}

		/// <summary>
		/// Returns the number of rows currently stored in the local buffer
		/// </summary>
		/// <returns></returns>
		public int SpeedBufferGetNumberOfUnsentRows()
		{
			return fmbufferrowcount;
		}


		/// <summary>
		/// SAP-Callback Handler for an incoming Call of the registered function
		/// </summary>
		/// <param name="con"></param>
		/// <param name="func"></param>
		private void rfcserv_IncomingCall(RFCServer con, RFCServerFunction func)
		{   
			genkey = func.Imports[StringTable.ReadStringAt48056Len18()].ParamValue.ToString();
			_RFCStarted=true;
		}

		private void rfcserv_InternalException(RFCServer con, Exception ex)
		{
			_RFCException = ex ;


		}

		/// <summary>
		/// Creates the Callback for the RFC Method called by the BW to send the TID
		/// </summary>
		/// <returns></returns>
		private static RFCServerFunction CreateTIDFM()
		{
			RFCServerFunction func = new RFCServerFunction(StringTable.TextAt17678Len46());
			func.Exports.Add(StringTable.ReadStringAt33856Len12(), RFCTYPE.CHAR, 548);
			func.Imports.Add(StringTable.TextAt16062Len8(), RFCTYPE.DATE, 8,0);
			func.Imports.Add(StringTable.TextAt15834Len18(), RFCTYPE.CHAR, 49, 0);
			func.Imports.Add(StringTable.TextAt1380Len20(), RFCTYPE.CHAR, 30,0);
			func.Imports.Add(StringTable.ReadStringAt48056Len18(), RFCTYPE.CHAR, 30, 0);
			func.Imports.Add(StringTable.TextAt16208Len24(), RFCTYPE.CHAR, 10,0);
			func.Imports.Add(StringTable.TextAt1994Len8(), RFCTYPE.TIME, 6,0);
			func.Imports.Add(StringTable.ReadStringAt884Len8(), RFCTYPE.CHAR, 1,0);
			func.Imports.Add(StringTable.TextAt33836Len20(), RFCTYPE.CHAR, 2,0);
			func.Imports.Add(StringTable.TextAt8568Len16(), RFCTYPE.CHAR, 12,0);
			RFCTable oneway = func.Tables.Add(StringTable.TextAt2816Len20());

			oneway.Columns.Add(StringTable.TextAt32260Len14(), 30, 0, RFCTYPE.CHAR, 0);
			oneway.Columns.Add(StringTable.TextAt1766Len16(), 128, 0, RFCTYPE.CHAR,30);
			RFCTable twoway = func.Tables.Add(StringTable.TextAt19488Len14());
			twoway.Columns.Add(StringTable.TextAt30108Len20(), 30, 0, RFCTYPE.CHAR, 0);
			twoway.Columns.Add(StringTable.ReadStringAt12986Len8(), 1, 0, RFCTYPE.CHAR,30);
			twoway.Columns.Add(StringTable.ReadStringAt2180Len12(), 2, 0, RFCTYPE.CHAR,31);
			twoway.Columns.Add(StringTable.ReadStringAt11122Len6(), 45, 0, RFCTYPE.CHAR,33);
			twoway.Columns.Add(StringTable.ReadStringAt11004Len8(), 45, 0, RFCTYPE.CHAR,78);
			RFCTable threeway = func.Tables.Add(StringTable.TextAt1144Len24());
			threeway.Columns.Add(StringTable.ReadStringAt1150Len10(), 1, 0, RFCTYPE.CHAR,0);
			return func;
		}

		/// <summary>
		/// Checks the status of the current request
		/// </summary>
		/// <returns></returns>
		public RequestStatus GetRequestStatus()
		{
			if(this.CheckRequestStatusFunc==null) this.CheckRequestStatusFunc = this.Connection.CreateFunction(StringTable.TextAt5278Len48());

			this.CheckRequestStatusFunc.Exports[StringTable.ReadStringAt48056Len18()].ParamValue = this.RequestID;
			this.CheckRequestStatusFunc.Execute();

			if(this.CheckRequestStatusFunc.Imports[StringTable.TextAt29748Len20()].ToString().Equals(StringTable.TextAt912Len2())) return RequestStatus.UpdatedSuccessfully;
			else if(this.CheckRequestStatusFunc.Imports[StringTable.TextAt29748Len20()].ToString().Equals(StringTable.TextAt158Len2())) return RequestStatus.BeingProcessed;
			else if(this.CheckRequestStatusFunc.Imports[StringTable.TextAt29748Len20()].ToString().Equals(StringTable.TextAt544Len2())) return RequestStatus.IncorrectOrTerminated;
			else return RequestStatus.Unknown;

		}

		/// <summary>
		///  Waits until the request-processing is done, checks only the status not the result is can not be ensured that the request was really successful!
		/// </summary>
		public void WaitToFinish()
		{
			while (GetRequestStatus()==RequestStatus.BeingProcessed)
			{
				System.Threading.Thread.Sleep(5000); //Wait for 5 seconds
			}
		}



	}
}
