using System;

namespace ERPConnect
{
	/// <summary>
	/// Orignial Struct of a RFC-Table. Changes had to be done due to incompatibilities between .NET Common Language Specification (CLS) and ANSI C/C++
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		internal struct RFC_TABLE
	{
		/// <summary>
		/// Name of the RFC-Table
		/// </summary>
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] 
			internal  string name;
		/// <summary>
		/// Length of the Name
		/// </summary>
		internal  int nlen;
		/// <summary>
		/// RFC-Type
		/// </summary>
		internal  int type;
		/// <summary>
		/// Length oh the content
		/// </summary>
		internal  int leng;
		/// <summary>
		/// Handle of the Table
		/// </summary>
		internal  IntPtr ithandle;//HITAB 
		/// <summary>
		/// Iteration mode of the table
		/// </summary>
		internal  int itmode;
		/// <summary>
		/// 1 = RFM will allocate a new internal table and set this field to 1
		/// </summary>
		internal  int newitab;
	
		/// <summary>
		/// Initial C-Struct
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="Type"></param>
		/// <param name="Length"></param>
		/// <param name="Handle"></param>
		internal RFC_TABLE(string Name, int Type, int Length, IntPtr Handle)
		{
			this.name=Name;
			if(Name!=null)nlen =  Name.Length;
			else nlen=0;
			this.type=Type;
			this.leng=Length;
			this.ithandle=Handle;
			this.itmode=0;
			this.newitab=0;
		}
	}

	/// <summary>
	/// Struct of a RFC parameter, laid out like RFC_TABLE above: name, its length, the RFC type,
	/// the length of the value and the address of the value.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		internal struct RFC_PARAMETER
	{
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] 
			internal  string name;
		internal  int nlen;
		internal  int type;
		internal  int leng;
		internal  IntPtr addr;

		internal RFC_PARAMETER(string Name, int Type, int Length, IntPtr Addr)
		{
			this.name=Name;
			if(Name!=null)nlen =  Name.Length;
			else nlen=0;
			this.type=Type;
			this.leng=Length;
			this.addr=Addr;
		}
	}

	/// <summary>
	/// One field of a structure as RfcInstallStructure takes it.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		internal struct RFC_TYPE_ELEMENT
	{
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] 
			internal  string name;
		internal  RFCTYPE type;
		internal  int length;
		internal  int decimals;
		internal  int offset;
	}
}
