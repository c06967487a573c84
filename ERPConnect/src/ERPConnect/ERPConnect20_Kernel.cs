using System;
using System.Runtime.InteropServices;

namespace ERPConnect
{
	/// <summary>
	/// Protocols to use on a Client Connection
	/// </summary>
	public enum ClientProtocol 
	{
		#region [-- Protocol Policy --]
		/// <summary>
		/// SAP RFC Protocol ( Native Connection )
		/// </summary>
		RFC,
		/// <summary>
		/// SOAP-RFC via HTTP/HTTPS
		/// </summary>
		HttpSoap
		#endregion
		
	}

	internal enum RFC_ERROR_GROUP
	{
		RFC_NO_ERROR   =    0 ,
		RFC_ERROR_PROGRAM             = 101,
		RFC_ERROR_COMMUNICATION       = 102,
		RFC_ERROR_LOGON_FAILURE       = 103,
		RFC_ERROR_SYSTEM_FAILURE      = 104,
		RFC_ERROR_APPLICATION_EXCEPTION = 105,
		RFC_ERROR_RESOURCE            = 106,
		RFC_ERROR_PROTOCOL            = 107,
		RFC_ERROR_public              = 108,
		RFC_ERROR_CANCELLED           = 109,
		RFC_ERROR_BUSY                = 110
	}

	/// <summary>
	/// Enumeration of all available data types for SAP RFC function parameters.
	/// </summary>
	public enum RFCTYPE
	{
		#region [ -- RFC Types -- ]
		/// <summary>
		/// CHAR, Fixed-length character string (ABAP: C; RFCTYPE_CHAR = 0)
		/// </summary>
		CHAR,
		/// <summary>
		/// DATE, Date specification (ABAP: D; RFCTYPE_DATE = 1)
		/// </summary>
		DATE,
		/// <summary>
		/// BCD, Packed decimal number (ABAP: P; RFCTYPE_BCD = 2)
		/// </summary>
		BCD,
		/// <summary>
		/// TIME, Time specification (ABAP: T; RFCTYPE_TIME = 3)
		/// </summary>
		TIME,
		/// <summary>
		/// BYTE, Fixed-length hex string (ABAP: X; RFCTYPE_BYTE = 4)
		/// </summary>
		BYTE,
		/// <summary>
		/// ITAB, Internal table (ABAP: Table Tabletypes; RFCTYPE_TABLE = 5)
		/// </summary>
		ITAB,
		/// <summary>
		/// NUM, Pure numeric string (ABAP: N; RFCTYPE_NUM = 6)
		/// </summary>
		NUM,
		/// <summary>
		/// FLOAT, IEEE floating point number (ABAP: F; RFCTYPE_FLOAT = 7)
		/// </summary>
		FLOAT,
		/// <summary>
		/// INT, 4-byte integer (ABAP: I; RFCTYPE_INT = 8)
		/// </summary>
		INT,
		/// <summary>
		/// INT2, 2-byte integer (ABAP: S; RFCTYPE_INT2 = 9)
		/// </summary>
		INT2,
		/// <summary>
		/// INT1, 1-byte integer (ABAP: B; RFCTYPE_INT1 = 10)
		/// </summary>
		INT1,
		/// <summary>
		/// STRUCTURE, Flat structure without internal tables (ABAP: Structure; RFCTYPE_STRUCTURE = 17)
		/// </summary>
		STRUCTURE = 17,
		/// <summary>
		/// XMLDATA, XML data with leading encoding tag
		/// </summary>
		XMLDATA = 28,
		/// <summary>
		/// STRING, ABAP type STRING
		/// </summary>
		STRING,
		/// <summary>
		/// XSTRING, ABAP type XSTRING
		/// </summary>
		XSTRING
		#endregion
	}

    /// <summary>
    /// The protection mechanism used by the interface. 
    /// </summary>
    public enum SNCMechanism
    {
        /// <summary>Kerberos 5.</summary>
        Kerberos5 = 1,

        /// <summary>NTLM enables you to use Windows NT authentication if NTLM is configured on your SAP system and if you are on a client that supports it. Windows 95, Windows 98, and Windows NT as well as OS/2 are such clients. </summary>
        NTLM = 0,
    }

    /// <summary>
    /// The desired level of protection. 
    /// </summary>
    /// <remarks>
    /// <para>In each case, <b>Default</b> and/or <b>Maximum</b> represent 
    /// system-wide values that must be agreed upon between the client and the 
    /// server. They link specific protection levels to quality of protection 
    /// parameters.</para>
    /// </remarks>
    public enum SNCQualityOfProtection
    {
        /// <summary>Communication is integrity-protected.</summary>
        Integrity = 2,
        /// <summary>Communication is privacy-protected. </summary>
        Privacy = 3,

        /// <summary>Equivalent to a desired level of 1. </summary>
        Authentication = 1,
        /// <summary>Undefined</summary>
        Undefined = 0,

        /// <summary>
        /// Communication is protected according to the system-wide level 
        /// specified as default. This level is specific to the program/external 
        /// server that is connecting, for example "R3 connections use <b>Default</b>".
        /// </summary>
        Default = 8,
        /// <summary>
        /// Communication is protected according to the system-wide level 
        /// specified as maximum. This level is independent of the program/external 
        /// server that is connecting, for example "All R3 clients and R3/Gateway connections use <b>Maximum</b>".
        /// </summary>
        Maximum = 9
    }

	internal struct RFC_ATTRIBUTES
	{
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 65 )]
		internal string dest;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 101 )]
		internal string own_host;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 101 )]
		internal string partner_host;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 3 )]
		internal string systnr;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 9)]
		internal string sysid;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 4 )]
		internal string client;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 13 )]
		internal string user;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 2 )]
		internal string language;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 1 )]
		internal string trace;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 3 )]
		internal string ISO_language;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 5 )]
		internal string own_codepage;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 5 )]
		internal string partner_codepage;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 1 )]
		internal string rfc_role;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 1 )]
		internal string own_type;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 5 )]
		internal string own_rel;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 1 )]
		internal string partner_type;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 5 )]
		internal string partner_rel;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 5 )]
		internal string kernel_rel;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 9 )]
		internal string CPIC_convid;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 1 )]
		internal string password_sate;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 5 )]
		internal string own_codepage_pcs;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 2 )]
		internal string pcs;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 5 )]
		internal string real_partner_codepage;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 41 )]
		internal string progname;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 161 )]
		internal string reserved;
	}

	
	struct RFC_XSTRING 
	{
		internal int length;
		internal IntPtr content;
	}

	/*
	 * Errors that can occur during an RFC call.
	 */
	struct RFC_ERROR_INFO_EX
	{
		[MarshalAs( UnmanagedType.I4 )]
		public uint group;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 33 )]
		public string key;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 513 )]
		public string message;
	}

	enum RFC_RC
	{
		RFC_OK =                 0,
		RFC_FAILURE =            1,
		RFC_EXCEPTION =          2,
		RFC_SYS_EXCEPTION =      3,
		RFC_CALL =               4,
		RFC_public_COM =          5,
		RFC_CLOSED =             6,
		RFC_RETRY =              7,
		RFC_NO_TID =             8,
		RFC_EXECUTED =           9,
		RFC_SYNCHRONIZE =       10,
		RFC_MEMORY_INSUFFICIENT = 11,
		RFC_VERSION_MISMATCH =  12,
		RFC_NOT_FOUND =         13,
		RFC_CALL_NOT_SUPPORTED = 14,
		RFC_NOT_OWNER =         15,
		RFC_NOT_INITIALIZED =   16,
		RFC_SYSTEM_CALLED =     17,
		RFC_INVALID_HANDLE =    18,
		RFC_INVALID_PARAMETER = 19,
		RFC_CANCELED =          20        
	}
}
