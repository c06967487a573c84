/*
 * A client connection to an SAP system through librfc32: Open and Close, the settings that the
 * function calls read, and CreateFunction, which asks the system for a function's interface.
 */
using System;
using System.Text;
using Support;

namespace ERPConnect
{
	public class R3Connection : IDisposable
	{
		private static int connectionCounter = 0;
		private int connectionNumber;

		public string Host = "";
		public int SystemNumber = 0;
		public string MessageServer = "";
		public string LogonGroup = "";
		public string SID = "";
		public string Client = "";
		public string UserName = "";
		public string Password = "";
		public string Language = "EN";

		public ClientProtocol Protocol = ClientProtocol.RFC;
		public int RFCHandle = 0;
		public bool IsBusy = false;
		public bool MultithreadingEnvironment = false;
		public Encoding Encoding = Encoding.GetEncoding(1252);
		public bool IsUnicode = false;
		public IntegerType IntegerType = IntegerType.LittleEndian;
		public string LogDir = "";
		public string PartnerRelease = "";
		public string Codepage = null;
		public bool Logging = false;

		public R3Connection()
		{
			connectionNumber = System.Threading.Interlocked.Increment(ref connectionCounter);
		}

		public R3Connection(string Host, int SystemNumber, string UserName, string Password, string Language, string Client) : this()
		{
			this.Host = Host;
			this.SystemNumber = SystemNumber;
			this.UserName = UserName;
			this.Password = Password;
			this.Language = Language;
			this.Client = Client;
		}

		public int GetConnectionNumber()
		{
			return connectionNumber;
		}

		public bool Ready
		{
			get { return RFCHandle > 0; }
		}

		/// <summary>Logs on with RfcOpenEx and reads the partner's release and code page.</summary>
		public void Open()
		{
			StringBuilder cs = new StringBuilder();
			if (Host.Trim() != "")
				cs.Append("TYPE=3 ASHOST=" + Host + " SYSNR=" + SystemNumber.ToString("00"));
			else
				cs.Append("TYPE=3 MSHOST=" + MessageServer + " R3NAME=" + SID + " GROUP=" + LogonGroup);
			cs.Append(" CLIENT=" + Client + " USER=" + UserName + " PASSWD=" + Password + " LANG=" + Language);

			RFC_ERROR_INFO_EX error = new RFC_ERROR_INFO_EX();
			int h = RfcNativeMethods.RfcOpenEx(cs.ToString(), ref error);
			if (h <= 0)
				throw new ERPException(error.message);
			RFCHandle = h;

			RFC_ATTRIBUTES att = new RFC_ATTRIBUTES();
			if (RfcNativeMethods.RfcGetAttributes(h, ref att) == 0)
			{
				PartnerRelease = att.partner_rel;
				Codepage = att.partner_codepage;
				IsUnicode = Codepage != null && Codepage.StartsWith("41");
				Encoding = IsUnicode ? Encoding.Unicode : Encoding.GetEncoding(1252);
			}
		}

		public void Close()
		{
			if (RFCHandle > 0)
				RfcNativeMethods.RfcClose(RFCHandle);
			RFCHandle = 0;
		}

		public void Dispose()
		{
			Close();
		}

		/// <summary>
		/// The function with its parameters as the SAP system describes them
		/// (RFC_GET_FUNCTION_INTERFACE); structures and tables get their columns from the dictionary.
		/// </summary>
		public RFCFunction CreateFunction(string FunctionName)
		{
			int cs = IsUnicode ? 2 : 1;
			RFCFunction iface = new RFCFunction(this, "RFC_GET_FUNCTION_INTERFACE");
			iface.Exports.Add("FUNCNAME", RFCTYPE.CHAR, 30 * cs).ParamValue = FunctionName.ToUpper().Trim();
			RFCTable p = iface.Tables.Add("PARAMS");
			p.Columns.Add("PARAMCLASS", 1 * cs, RFCTYPE.CHAR);
			p.Columns.Add("PARAMETER", 30 * cs, RFCTYPE.CHAR);
			p.Columns.Add("TABNAME", 30 * cs, RFCTYPE.CHAR);
			p.Columns.Add("FIELDNAME", 30 * cs, RFCTYPE.CHAR);
			p.Columns.Add("EXID", 1 * cs, RFCTYPE.CHAR);
			p.Columns.Add("POSITION", 4, RFCTYPE.INT);
			p.Columns.Add("OFFSET", 4, RFCTYPE.INT);
			p.Columns.Add("INTLENGTH", 4, RFCTYPE.INT);
			p.Columns.Add("DECIMALS", 4, RFCTYPE.INT);
			p.Columns.Add("DEFAULT", 21 * cs, RFCTYPE.CHAR);
			p.Columns.Add("PARAMTEXT", 79 * cs, RFCTYPE.CHAR);
			p.Columns.Add("OPTIONAL", 1 * cs, RFCTYPE.CHAR);
			p.Columns.Align(IsUnicode);
			iface.Execute();

			RFCFunction f = new RFCFunction(this, FunctionName);
			foreach (RFCStructure row in p.Rows)
			{
				string cls = row["PARAMCLASS"].ToString().Trim();
				string name = row["PARAMETER"].ToString().Trim();
				string tab = row["TABNAME"].ToString().Trim();
				int len = Convert.ToInt32(row["INTLENGTH"]);
				int dec = Convert.ToInt32(row["DECIMALS"]);
				if (cls == "T")
				{
					f.Tables.Add(name).RetrieveColumnsByStructure(tab, this);
					continue;
				}
				RFCParameterCollection target = cls == "I" ? f.Exports : cls == "E" ? f.Imports : cls == "C" ? f.Changings : null;
				if (target == null) continue;
				RFCTYPE type = RfcTypeRegistry.yp(row["EXID"].ToString());
				RFCParameter param = target.Add(name, type, len, dec);
				if (type == RFCTYPE.STRUCTURE || type == RFCTYPE.ITAB)
					param.RetrieveColumnsByStructure(this, tab);
			}
			return f;
		}
	}
}
