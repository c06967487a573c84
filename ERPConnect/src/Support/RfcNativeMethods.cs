/*
 * Declares the P/Invoke surface for librfc32.dll and a few kernel32 memory and text helpers, as
 * one static-only class with no state of its own. Handles are plain int values, which the open,
 * accept, call, dispatch and close declarations return or take. Native strings, tables and buffers
 * travel as IntPtr, and parameter and table arrays are marshalled from the RFC_PARAMETER and
 * RFC_TABLE structs of the ERPConnect namespace. The int from RfcAllocParamSpace is the same kind
 * of value the parameterSpace arguments take. Managed delegates go out as callbacks for installed
 * functions and transaction steps.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace Support
{
	/// <summary>
	/// Every native entry point here carries SuppressUnmanagedCodeSecurity, so where code access
	/// security applies the runtime skips the stack walk for unmanaged code permission on each
	/// call. PreserveSig = true keeps the native int or pointer as the return value rather than
	/// turning it into an exception, so a failure shows only in what is returned.
	/// </summary>
	internal class RfcNativeMethods
	{
		/// <summary>
		/// The exception name and message go out as ANSI strings through LPStr, and tables is
		/// marked [In] only.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcRaiseErrorMessage(int handle, [In] [MarshalAs(UnmanagedType.LPStr)] string exception, [In] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] global::ERPConnect.RFC_TABLE[] tables, [In] [MarshalAs(UnmanagedType.LPStr)] string message);

		/// <summary>
		/// parameters and tables are [In] [Out], so values the native side writes into their
		/// elements are visible in the managed arrays after return. exception comes back as a raw
		/// pointer that the caller turns into text itself, for example with
		/// Marshal.PtrToStringAnsi.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcReceive(int handle, [In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] global::ERPConnect.RFC_PARAMETER[] parameters, [In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] global::ERPConnect.RFC_TABLE[] tables, out IntPtr exception);

		/// <summary>
		/// Unlike RfcCallReceiveEx, exception here is an out string, so the marshaller builds the
		/// managed string from the returned ANSI pointer. exporting is input only, while importing
		/// and tables are copied back.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcCallReceive(int handle, [MarshalAs(UnmanagedType.LPStr)] string function, [In] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] global::ERPConnect.RFC_PARAMETER[] exporting, [In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] global::ERPConnect.RFC_PARAMETER[] importing, [In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] global::ERPConnect.RFC_TABLE[] tables, [MarshalAs(UnmanagedType.LPStr)] out string exception);

		/// <summary>
		/// The only argument is one ANSI string, and no handle is passed.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcAllowStartProgram([MarshalAs(UnmanagedType.LPStr)] string programs);

		/// <summary>
		/// Both arrays use ArraySubType Struct with no direction attributes, so the default array
		/// direction applies. RfcGetData below declares the same arrays with [In] [Out].
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcSendData(int handle, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct)] global::ERPConnect.RFC_PARAMETER[] parameters, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct)] global::ERPConnect.RFC_TABLE[] tables);

		/// <summary>
		/// transactionId is a raw pointer, so the caller owns and sizes that buffer.
		/// RfcConfirmTransID and RfcIndirectCallEx take it in the same IntPtr form.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcCreateTransID(int handle, IntPtr transactionId);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcConfirmTransID(int handle, IntPtr transactionId);

		/// <summary>
		/// parameters goes in only, tables is copied back, and transactionId is the same IntPtr
		/// form that RfcCreateTransID takes.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcIndirectCallEx(int handle, [MarshalAs(UnmanagedType.LPStr)] string function, [In] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] global::ERPConnect.RFC_PARAMETER[] parameters, [In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] global::ERPConnect.RFC_TABLE[] tables, IntPtr transactionId);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcGetData(int handle, [In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct)] global::ERPConnect.RFC_PARAMETER[] parameters, [In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct)] global::ERPConnect.RFC_TABLE[] tables);

		/// <summary>
		/// The widest call form, with separate exporting, importing and changing arrays plus
		/// tables. All but exporting are [In] [Out], and exception is returned as an IntPtr rather
		/// than marshalled into a string.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcCallReceiveEx(int handle, [MarshalAs(UnmanagedType.LPStr)] string function, [In] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] global::ERPConnect.RFC_PARAMETER[] exporting, [In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] global::ERPConnect.RFC_PARAMETER[] importing, [In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] global::ERPConnect.RFC_PARAMETER[] changing, [In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] global::ERPConnect.RFC_TABLE[] tables, out IntPtr exception);

		/// <summary>
		/// Takes the pointer form that RfcAllocString returns. No managed marshaller frees these
		/// strings, so each release has to go through this call.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern void RfcFreeString(IntPtr value);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern IntPtr RfcAllocString(int length);

		/// <summary>
		/// RfcGetName writes into a caller-supplied buffer passed as IntPtr, while RfcGetNameEx
		/// below hands back a pointer through an out parameter.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcGetName(int handle, [Out] IntPtr name);

		/// <summary>
		/// exception has no MarshalAs but is still passed as ANSI because of CharSet.Ansi, as are
		/// codePage and the other plain string parameters below.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcRaise(int handle, string exception);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcSetCodePage(int handle, string codePage);

		/// <summary>
		/// Returns a table as IntPtr, the same pointer form the It* functions take, given a
		/// parameter space value and an index.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern IntPtr RfcGetTableHandle(int parameterSpace, int index);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcGetNameEx(int handle, out IntPtr name);

		/// <summary>
		/// RfcDispatch and RfcWaitForRequest return the RFC_RC enum directly, while most other
		/// calls here return a plain int.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern global::ERPConnect.RFC_RC RfcDispatch(int handle);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern global::ERPConnect.RFC_RC RfcWaitForRequest(int handle, int timeout);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcListen(int handle);

		/// <summary>
		/// RfcGetDataExt and RfcSendDataExt take a handle plus a parameter space value instead of
		/// the struct arrays used by RfcGetData and RfcSendData.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcGetDataExt(int handle, int parameterSpace);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcSendDataExt(int handle, int parameterSpace);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcFreeParamSpace(int parameterSpace);

		/// <summary>
		/// decimals is ref, so native code can both read and change it. bcd is caller-owned memory
		/// of bcdLength bytes, and valueLength is passed separately from the string.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcConvertCharToBcd(string value, int valueLength, ref int decimals, IntPtr bcd, int bcdLength);

		/// <summary>
		/// buffer is a StringBuilder, so its Capacity must be at least bufferLength before the
		/// call. The marshaller passes a native buffer of that capacity and copies the text back
		/// afterwards.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcConvertBcdToChar(IntPtr bcd, int bcdLength, int decimals, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buffer, int bufferLength);

		/// <summary>
		/// errorInfo is ref, so the caller passes an initialised RFC_ERROR_INFO_EX that the call
		/// can fill. RfcIsValidHandle, the register server calls, RfcLastErrorEx and RfcGuiPrepare
		/// use the same pattern.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcOpenEx(string connectionString, ref global::ERPConnect.RFC_ERROR_INFO_EX errorInfo);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcIsValidHandle(int handle, ref global::ERPConnect.RFC_ERROR_INFO_EX errorInfo);

		/// <summary>
		/// The four count and status arguments are ref int, so each comes back holding whatever
		/// native code wrote. Program id, gateway host and service go out as ANSI strings.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcCheckRegisterServer([MarshalAs(UnmanagedType.LPStr)] string programId, [MarshalAs(UnmanagedType.LPStr)] string gatewayHost, [MarshalAs(UnmanagedType.LPStr)] string gatewayService, ref int registeredCount, ref int status, ref int busyCount, ref int connectionCount, ref global::ERPConnect.RFC_ERROR_INFO_EX errorInfo);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcCancelRegisterServer([MarshalAs(UnmanagedType.LPStr)] string programId, [MarshalAs(UnmanagedType.LPStr)] string gatewayHost, [MarshalAs(UnmanagedType.LPStr)] string gatewayService, ref int cancelledCount, ref int status, ref global::ERPConnect.RFC_ERROR_INFO_EX errorInfo);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcLastErrorEx(ref global::ERPConnect.RFC_ERROR_INFO_EX errorInfo);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcGuiPrepare(int handle, int guiMode, int option1, int option2, string parameter1, string parameter2, ref global::ERPConnect.RFC_ERROR_INFO_EX errorInfo);

		/// <summary>
		/// RfcAccept takes a StringBuilder, whose Capacity bounds any text written back, while
		/// RfcAcceptExt takes a plain string. Both return an int.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcAccept(StringBuilder commandLine);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcAcceptExt([MarshalAs(UnmanagedType.LPStr)] string connectionString);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcClose(int handle);

		/// <summary>
		/// attributes is ref, so the struct is passed by address and its fields are read back after
		/// the call.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcGetAttributes(int handle, ref global::ERPConnect.RFC_ATTRIBUTES attributes);

		/// <summary>
		/// exception is a StringBuilder here, so its Capacity must cover any text the call writes
		/// into it.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcCallReceiveExt(int handle, int parameterSpace, string function, StringBuilder exception);

		/// <summary>
		/// ticket is a caller-owned buffer passed as a raw pointer.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcGetTicket(int handle, IntPtr ticket);

		/// <summary>
		/// Takes export, import and table counts as three ints. The Add, Define and Get calls below
		/// address a parameter space by an index argument.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcAllocParamSpace(int exportCount, int importCount, int tableCount);

		/// <summary>
		/// The two RfcAddExportParam overloads differ only in the last argument. The IntPtr form
		/// passes a pointer, the int form passes a 32-bit integer in the same position, and C#
		/// picks one by the static type of value.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcAddExportParam(int parameterSpace, int index, string name, int nameLength, global::ERPConnect.RFCTYPE type, int length, IntPtr value);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcAddExportParam(int parameterSpace, int index, string name, int nameLength, global::ERPConnect.RFCTYPE type, int length, int value);

		/// <summary>
		/// RfcDefineImportParam has no value argument. RfcGetImportParam takes a pointer for the
		/// value at an index.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcDefineImportParam(int parameterSpace, int index, string name, int nameLength, global::ERPConnect.RFCTYPE type, int length);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcGetImportParam(int parameterSpace, int index, IntPtr value);

		/// <summary>
		/// type is a plain int here, rather than RFCTYPE as in the parameter calls.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcAddTable(int parameterSpace, int index, string name, int nameLength, int type, int length, IntPtr table);

		/// <summary>
		/// The FunctionHandler is turned into a native function pointer that stays valid only while
		/// the delegate object is reachable. The caller must keep a managed reference to it, for
		/// example in a static field, for as long as native code may call it. This also holds for
		/// RfcInstallFunctionExt.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcInstallFunction(string name, RfcNativeMethods.FunctionHandler handler, string documentation);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcInstallFunctionExt(int handle, string name, RfcNativeMethods.FunctionHandler handler, string documentation);

		/// <summary>
		/// Both transaction control declarations take the same four delegates and differ only in
		/// return type. Each delegate must stay referenced from managed code for as long as it is
		/// installed.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcInstallTransactionControl(RfcNativeMethods.CheckTransactionHandler onCheck, RfcNativeMethods.CommitTransactionHandler onCommit, RfcNativeMethods.RollbackTransactionHandler onRollback, RfcNativeMethods.ConfirmTransactionHandler onConfirm);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern void RfcInstallTransactionControl2(RfcNativeMethods.CheckTransactionHandler onCheck, RfcNativeMethods.CommitTransactionHandler onCommit, RfcNativeMethods.RollbackTransactionHandler onRollback, RfcNativeMethods.ConfirmTransactionHandler onConfirm);

		/// <summary>
		/// Returns RFC_RC rather than int, like RfcDispatch.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern global::ERPConnect.RFC_RC RfcResizeXString(IntPtr value, int length);

		/// <summary>
		/// SizeParamIndex = 2 names elementCount, the third argument counting from zero, as the
		/// array length for the marshaller, so elementCount should equal elements.Length.
		/// typeHandle is ref and is read back after the call.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int RfcInstallStructure([MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeParamIndex = 2)] global::ERPConnect.RFC_TYPE_ELEMENT[] elements, int elementCount, ref int typeHandle);

		/// <summary>
		/// Returns the table as an IntPtr, and the It* calls below all take that pointer.
		/// lineLength, occurs and memory are plain ints.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern IntPtr ItCreate(string name, int lineLength, int occurs, int memory);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int ItDelete(IntPtr table);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int ItDelLine(IntPtr table, int line);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int ItFree(IntPtr table);

		/// <summary>
		/// ItGetLine and ItAppLine return raw pointers with no length attached, so a caller copying
		/// through them must supply the byte count itself, for example to RtlMoveMemory.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern IntPtr ItGetLine(IntPtr table, int line);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern IntPtr ItAppLine(IntPtr table);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int ItFill(IntPtr table);

		[SuppressUnmanagedCodeSecurity]
		[DllImport("librfc32.dll", CharSet = CharSet.Ansi, PreserveSig = true)]
		internal static extern int ItLeng(IntPtr table);

		/// <summary>
		/// FunctionHandler receives the int hRfc and returns an int to native code. It has no
		/// UnmanagedFunctionPointer attribute, so the default platform calling convention applies,
		/// as it does for the delegates below.
		/// </summary>
		public delegate int FunctionHandler(int hRfc);

		/// <summary>
		/// The transaction delegates get tid as a managed string that the marshaller builds from
		/// the native ANSI text.
		/// </summary>
		public delegate int CheckTransactionHandler(string tid);

		public delegate int CommitTransactionHandler(string tid);

		/// <summary>
		/// RollbackTransactionHandler returns void, unlike the other three transaction delegates.
		/// </summary>
		public delegate void RollbackTransactionHandler(string tid);

		public delegate int ConfirmTransactionHandler(string tid);

		/// <summary>
		/// No CharSet is set, so the DllImport default of Ansi applies. lstrlen returns the length
		/// of the zero-terminated string at value.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("kernel32.dll", PreserveSig = true)]
		internal static extern int lstrlen(IntPtr value);

		/// <summary>
		/// Writes the fill byte into length bytes starting at destination. The pointer is not
		/// checked, so length must fit the buffer.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("kernel32.dll", PreserveSig = true)]
		internal static extern void RtlFillMemory(IntPtr destination, int length, byte fill);

		/// <summary>
		/// Copies length bytes and allows source and destination to overlap. Neither pointer is
		/// checked, so length must fit both buffers.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("kernel32.dll", PreserveSig = true)]
		internal static extern void RtlMoveMemory(IntPtr destination, IntPtr source, int length);

		/// <summary>
		/// Converts multiByteLength bytes in codePage to UTF-16. A wideCharLength of 0 makes it
		/// return the needed size in characters without writing. A multiByteLength of -1 means the
		/// input runs to its terminating zero, and that zero is counted in the result.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[DllImport("kernel32.dll", PreserveSig = true)]
		internal static extern int MultiByteToWideChar(uint codePage, uint flags, IntPtr multiByteText, int multiByteLength, IntPtr wideCharText, int wideCharLength);
	}
}
