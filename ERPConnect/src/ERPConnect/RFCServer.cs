/*
 * An RFC server registered at an SAP gateway through librfc32: installs a handler for each
 * registered function, listens and dispatches the calls, and passes them to the functions.
 */
using System;
using System.Collections;
using System.Threading;
using Support;

namespace ERPConnect
{
	public class RFCServer
	{
		public delegate void OnIncomingCall(RFCServer Sender, RFCServerFunction CalledFunction);
		public delegate void OnInternalException(RFCServer Sender, Exception e);
		public event OnIncomingCall IncomingCall;
		public event OnInternalException InternalException;

		public string GatewayHost = "";
		public string GatewayService = "";
		public string ProgramID = "";
		public bool IsUnicode = false;
		public IntegerType IntegerType = IntegerType.LittleEndian;
		public string LogFile = "";

		private RFCServerFunctionCollection functions = new RFCServerFunctionCollection();
		private ArrayList handlers = new ArrayList();
		private bool running = false;
		private int handle = 0;
		private Thread thread;

		public RFCServer(string GatewayHost, string GatewayService, string ProgramID)
		{
			this.GatewayHost = GatewayHost;
			this.GatewayService = GatewayService;
			this.ProgramID = ProgramID;
		}

		public RFCServerFunctionCollection RegisteredFunctions
		{
			get { return functions; }
		}

		public bool IsRunning
		{
			get { return running; }
			set { running = value; }
		}

		public int RFCHandle
		{
			get { return handle; }
			set { handle = value; }
		}

		internal void Log(string text)
		{
			if (LogFile != "")
				System.IO.File.AppendAllText(LogFile, DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
		}

		private void InstallFunctions()
		{
			handlers.Clear();
			foreach (RFCServerFunction f in functions)
			{
				RFCServerFunction func = f;
				func.IncomingCall -= Relay;
				func.IncomingCall += Relay;
				func.InternalException -= RelayException;
				func.InternalException += RelayException;
				RfcNativeMethods.FunctionHandler h = delegate(int hRfc) { return func.Execute(hRfc, this); };
				handlers.Add(h);
				if (handle > 0)
					RfcNativeMethods.RfcInstallFunctionExt(handle, func.FunctionName, h, "");
				else
					RfcNativeMethods.RfcInstallFunction(func.FunctionName, h, "");
			}
		}

		private void Relay(RFCServerFunction func)
		{
			if (IncomingCall != null) IncomingCall(this, func);
		}

		private void RelayException(RFCServerFunction func, Exception e)
		{
			if (InternalException != null) InternalException(this, e);
		}

		/// <summary>Cancels servers registered under the same program id at the gateway.</summary>
		public void CancelRegisteredServers()
		{
			int cancelled = 0, status = 0;
			RFC_ERROR_INFO_EX error = new RFC_ERROR_INFO_EX();
			RfcNativeMethods.RfcCancelRegisterServer(ProgramID, GatewayHost, GatewayService, ref cancelled, ref status, ref error);
		}

		/// <summary>Registers at the gateway and serves calls on a background thread.</summary>
		public void Start()
		{
			handle = RfcNativeMethods.RfcAcceptExt("-a " + ProgramID + " -g " + GatewayHost + " -x " + GatewayService);
			if (handle <= 0)
			{
				RFC_ERROR_INFO_EX error = new RFC_ERROR_INFO_EX();
				RfcNativeMethods.RfcLastErrorEx(ref error);
				throw new ERPException(error.message);
			}
			InstallFunctions();
			running = true;
			thread = new Thread(Loop);
			thread.IsBackground = true;
			thread.Start();
		}

		private void Loop()
		{
			while (running)
			{
				RFC_RC rc = RfcNativeMethods.RfcWaitForRequest(handle, 1);
				if (rc == RFC_RC.RFC_RETRY) continue;
				if (rc != RFC_RC.RFC_OK) break;
				rc = RfcNativeMethods.RfcDispatch(handle);
				if (rc != RFC_RC.RFC_OK) break;
			}
			running = false;
		}

		/// <summary>Serves the calls the SAP system makes back on a client handle.</summary>
		internal void RunCallbackAsyncThread()
		{
			InstallFunctions();
		}

		internal void EnableCancelCheck(int h)
		{
			handle = h;
		}

		public void Stop()
		{
			running = false;
			if (handle > 0) RfcNativeMethods.RfcClose(handle);
			handle = 0;
		}
	}
}
