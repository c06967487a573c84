/*
 * Holds one named call parameter, typed by RFCTYPE, with its length, decimals and value. The
 * ParamValue setter converts an assigned value to the CLR type that the native conversions expect,
 * or rejects it. Before a call, CreateNativeParameter or CreateNativeParameterForXml allocates an
 * unmanaged buffer (fixed bytes, a string handle or an XString block). After the call,
 * ReadFromNativeParameter turns that buffer back into ParamValue and frees it through
 * ReleaseNativeParameter. Tables, and structures with variable-length columns, travel as XML text
 * through the IXmlRestorable members. IXmlPersistable saves and restores the whole parameter,
 * including its type, length, tag and decimals.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.IO;

using Support;

#pragma warning disable 1591

namespace ERPConnect
{
	public class RFCParameter : IXmlPersistable, IXmlRestorable, IDisposable
	{
		// RFC parameter descriptions
		private string _Name=String.Empty;
		private int _Length=0;
		private int _Decimals=0;
		private RFCTYPE _Type=RFCTYPE.CHAR;
		private object _ParamValue=String.Empty;
		private string _DDICFieldType = String.Empty;
    private object _Tag = null;

		// Property wrapper for ABAP Parameter name
		public string Name
		{
			get{return _Name;}
			// Names are stored upper-cased, so the name indexer in RFCParameterCollection matches
			// regardless of the caller's case; assigning null throws NullReferenceException from
			// ToUpper.
			set{_Name=value.ToUpper();}
		}

    // Property wrapper for ABAP Parameter value
    public object ParamValue
    {
      get { return _ParamValue; }
      set 
      {
        bool isok = false;
        int intlen;
        // Each case either converts the value to the CLR type that _ToIntPtr later casts to, or
        // only tests the type; anything not accepted falls through to the ERPException below.
        switch (_Type)
        {
          case RFCTYPE.BCD:
            // Convert.ToDecimal accepts any numeric type and numeric strings, so an int 12 becomes
            // 12m and is later packed by DecimalToByte.
            value = Convert.ToDecimal(value);
            isok = true;
            break;
          case RFCTYPE.BYTE:
            // A byte array is accepted as given, without the length check applied to the string
            // path below.
            if (value is byte[])
            { 
              isok = true;
            }
            else
            {
              // Other values go through StrToByteX on their string form, and the result must be
              // exactly Length bytes; for example, a 3-byte result for a Length of 4 throws, with
              // the expected length appended to the message.
              byte[] b = RfcTypeRegistry.StrToByteX(value.ToString(), out intlen);
              value = b;
              if (b.Length != this.Length )
                throw new Exception(StringTable.ReadStringAt25156Len52() + Length);
              isok = true;
            }
            break;
          case RFCTYPE.CHAR:
            isok = value is string;
            break;
          case RFCTYPE.DATE:
            isok = value is string;
            break;
          case RFCTYPE.FLOAT:
            value = Convert.ToDouble(value);
            isok = true;
            break;
          case RFCTYPE.INT:
            // INT, INT1 and INT2 are all stored as Int32 because _ToIntPtr casts each of them with
            // (int) before IntToByte.
            value = Convert.ToInt32(value);
            isok = true;
            break;
          case RFCTYPE.INT1:
            value = Convert.ToInt32(value);
            isok = true;
            break;
          case RFCTYPE.INT2:
            value = Convert.ToInt32(value);
            isok = true;
            break;
          case RFCTYPE.ITAB:
            // Strings and StringBuilders are reduced to a string, so CreateNativeParameterForXml
            // sends them as raw text; an RFCTable is kept and later serialised as XML.
            isok = (value is string || value is StringBuilder || value is RFCTable);
            if (value is string || value is StringBuilder)
            {
                value = Regex.Replace(value.ToString(), StringTable.ReadStringAt24180Len36(), String.Empty);
            }
            break;
          case RFCTYPE.NUM:
            isok = value is string;
            break;
          case RFCTYPE.STRING:
            isok = value is string;
            break;
          case RFCTYPE.STRUCTURE:
            isok = value is RFCStructure;
            break;
          case RFCTYPE.TIME:
            isok = value is string;
            break;
          case RFCTYPE.XMLDATA:
            // XMLDATA accepts any value unchanged.
            isok = true;
            break;
          case RFCTYPE.XSTRING:
            isok = value is byte[];
            break;
        }
        if (isok)
        {
          _ParamValue = value;
        }
        else
        {
          throw new ERPException(String.Format(Messages.Pleasedonotassignavalueoftype_0_toaRFCparameteroftype_1, value.GetType().ToString(), _Type.ToString()));
        }
      }
    }

    // Property Wrapper Decimals
    public int Decimals
    {
      get{return _Decimals;}
      set{_Decimals=value;}
    }
    // Property Wrapper Length
    public int Length
    {
      get{return _Length;}
      set{_Length=value;}
    }

    public int GetLength()
    {
      // A structure with no stored length reports its structure's computed length, but _Length
      // itself is not updated here.
      if (_Type == RFCTYPE.STRUCTURE && _Length == 0)
        return ToStructure().Length;
      else
        return _Length;
    }

    // Property wrapper DDIC field type
    public string DDICFieldType
    {
      get { return _DDICFieldType; }
      set { _DDICFieldType = value.ToUpper().Trim(); }
    }

		// Property wrapper RFC Parameter Type
		public RFCTYPE Type
		{
			get{return _Type;}
			set{_Type=value;}
		}
	  
    // Property wrapper RFC Parameter Tag
    public object Tag
    {
      get{return _Tag;}
      set{_Tag=value;}
    }

		// Constructor for Table parameters
		// can only be used for tables and scalars
		// all others need to use the function RetrieveColumnsByStructure to completely initialize the parameter
		private void _init(string Name, RFCTYPE Type, int Length, int Decimals, object ParamValue)
		{	
			// Sets all fields directly, so values given here skip the checks and conversions of
			// the ParamValue setter.
			_Name = Name.Trim().ToUpper();																																								   
			_Type = Type;
			_Length = Length;
			_Decimals = Decimals;
			_ParamValue = ParamValue;

			// A DATE or TIME with Length 0 gets 8 or 6 respectively; a DATE given 10 keeps 10.
			bool _back=Type != RFCTYPE.DATE || Length !=0;							//======= Date Length ======================
			if (!_back)  _Length=8;

			_back=Type != RFCTYPE.TIME || Length !=0;								//======= Time Length ======================
			if (!_back)  _Length=6;

			// An INT or FLOAT given no length gets 4, or 8 with 16 decimals.
			_back=_Length!=0;														
			if (!_back)
			{
				_back=Type != RFCTYPE.INT;
				if(!_back) _Length=4;
				_back=Type != RFCTYPE.FLOAT;
				if(!_back)
				{
					_Length=8;
					_Decimals=16;
				}
			}
			
			
		}

		/// <summary>
		/// Picks a default value matching the type, then hands off to _init; a type not listed
		/// here, such as XMLDATA, throws ERPException.
		/// </summary>
		private void _InitNull(string Name, RFCTYPE Type, int Length, int Decimals)
		{
			//Wenn kein ParamValue angegeben wurde,
			//wird immer default-typadäquater Parameter(null/""/0) gesetzt.

			if ((Type == RFCTYPE.CHAR || Type == RFCTYPE.STRING))
			{
				_ParamValue = "";
			}
			else if (Type == RFCTYPE.DATE)
			{
				// DATE and TIME defaults come from the string table.
				_ParamValue = StringTable.ReadStringAt23502Len16();
			}
			else if (Type == RFCTYPE.TIME)
			{
				_ParamValue = StringTable.ReadStringAt23502Len12();
			}
			else if (Type == RFCTYPE.BCD)
			{
				_ParamValue = Decimal.Zero;
			}
			else if (Type == RFCTYPE.INT || Type == RFCTYPE.INT1
				|| Type == RFCTYPE.INT2)
			{
				_ParamValue = 0;
			}
			else if (Type == RFCTYPE.NUM)
			{
				_ParamValue = "";
			}
			else if (Type == RFCTYPE.FLOAT)
			{
				_ParamValue = (double)0;
			}
			else if (Type  == RFCTYPE.BYTE)
			{
				// BYTE starts as a zeroed array of the requested length, so Length 0 gives an
				// empty array.
				_ParamValue = new byte[Length];
			}
			else if (Type == RFCTYPE.STRUCTURE)
			{
				// A structure starts empty; RetrieveColumnsByStructure or the column constructor
				// is needed to give it columns.
				_ParamValue = new RFCStructure();
			}
			else if (Type == RFCTYPE.XSTRING)
			{
				_ParamValue = new byte[0];
			}
			else if (Type == RFCTYPE.ITAB)
			{
				// A table starts as an empty string, which CreateNativeParameterForXml sends as
				// raw text.
				_ParamValue = "";
			}
			else
			{
				throw new ERPException(StringTable.ReadStringAt23086Len60()+Type.ToString()+StringTable.ReadStringAt21870Len62());
			}
			
			_init(Name, Type, Length, Decimals, _ParamValue);
		}

		// Constructor for scalars
		public RFCParameter(string Name, RFCTYPE Type, int Length, int Decimals, object ParamValue)
		{
			// The value is stored without conversion, so it must already have the CLR type
			// _ToIntPtr casts to (for example a decimal for BCD), or the cast throws
			// InvalidCastException when the native buffer is filled.
			_init(Name,Type,Length,Decimals,ParamValue);
		}
		// Constructor for scalars defaulting the value
		public RFCParameter(string Name, RFCTYPE Type, int Length, int Decimals)
		{
			_InitNull(Name,Type,Length,Decimals);
		}

		// Constructor for scalars
		public RFCParameter(string Name, RFCTYPE Type, int Length)
		{
			_InitNull(Name,Type,Length, 0);
		}
	
		// Constructor for scalars without a length
		public RFCParameter(string Name, RFCTYPE Type)
		{
			_InitNull(Name,Type,0,0);
		}
		// Constructor for structures with RFCTableColumnCollection
		public RFCParameter(string Name, RFCTableColumnCollection Columns)
		{
			_Type=RFCTYPE.STRUCTURE;
			// The length comes from the columns' RowLength rather than from any alignment done
			// later.
			_Length = Columns.RowLength;
			_Name=Name.Trim().ToUpper();
			RFCStructure s = new RFCStructure(Columns);
    _ParamValue = s;
  }

  // Builds the RFC datatypes for this RFCpara
  internal RFC_PARAMETER CreateNativeParameter()
  {
    // structure, table ??
    if (this.CheckDynamicTabType())
    {
      // Tables and variable-length structures get type code XMLDATA and an empty string handle; the
      // returned text is parsed as XML by ReadFromNativeParameter.
      return new RFC_PARAMETER(_Name, (int) RFCTYPE.XMLDATA, 0, RfcTypeRegistry.StrAssignFill(new byte[0]));
    }
    else if (_Type == RFCTYPE.STRING)
    {
      return new RFC_PARAMETER(_Name, (int) _Type, 0, RfcTypeRegistry.StrAssignFill(new byte[0]));
    }
    else if (_Type == RFCTYPE.XSTRING)
    {
      // XSTRING gets an RFC_XSTRING-sized block resized to zero content, so the callee can fill
      // it.
      IntPtr addr = RfcTypeRegistry.Alloc(Marshal.SizeOf(typeof(RFC_XSTRING)));
      RfcNativeMethods.RfcResizeXString(addr, 0);//length
      return new RFC_PARAMETER(_Name, (int) _Type, 0, addr);
    }
    else if (_Type == RFCTYPE.STRUCTURE)
    {
      RFCStructure rfcs = ToStructure();
      // A structure with zero length is laid out with default alignment first, and its resulting
      // length becomes _Length, so the buffer is not allocated empty.
      if (rfcs.Length == 0)
      {
        rfcs.Columns.AlignDefault();
        _Length = rfcs.Length;
      }
      return new RFC_PARAMETER(_Name, 0, _Length, RfcTypeRegistry.Alloc(_Length));
    }

    // Fixed-length scalars get an unfilled buffer of _Length bytes; every buffer made here must go
    // through ReleaseNativeParameter.
    return new RFC_PARAMETER(_Name, (int) _Type, _Length, RfcTypeRegistry.Alloc(_Length));
}

  /// <summary>
  /// Builds a filled buffer for sending, unlike CreateNativeParameter, which allocates empty space
  /// for results.
  /// </summary>
  internal RFC_PARAMETER CreateNativeParameterForXml(bool XMLContent)
  {
    if (_Type == RFCTYPE.ITAB && _ParamValue is string)
    {
      // Raw table text is encoded as UTF-8 on Unicode connections and in the current encoding
      // otherwise.
      Encoding enc = RfcTypeRegistry.UseUnicode ? Encoding.UTF8 : RfcTypeRegistry.CurrentEncoding;
      byte[] bytes = enc.GetBytes((string) _ParamValue);
      return new RFC_PARAMETER(_Name, (int) RFCTYPE.XMLDATA, bytes.Length, RfcTypeRegistry.StrAssignFill(bytes));
    }
    else if (this.CheckDynamicTabType())
    {
      byte[] bytes = null;
      using (MemoryStream ms = new MemoryStream())
      {
        XmlWriterSettings setting = new XmlWriterSettings();
        // XML goes out as UTF-8 without a byte-order mark, with a declaration.
        setting.Encoding = new UTF8Encoding(false);
        setting.OmitXmlDeclaration = false;
        using (XmlWriter writer = XmlWriter.Create(ms, setting))
        {
          ((IXmlRestorable)this).Write(writer);
          writer.Flush();
          if (XMLContent)
          {
            // With XMLContent, the XML must fit in 8222 bytes and is padded with spaces to exactly
            // that size; for example, 8000 bytes of XML get 222 trailing 0x20 bytes, and 8223
            // bytes throw.
            if (ms.Length > 8222)
            {
              throw new ERPException(this.Name + StringTable.ReadStringAt20502Len42());
            }
            bytes = new byte[8222];
            byte[] tmpbytes = ms.ToArray();
            Array.Copy(tmpbytes, bytes, tmpbytes.Length);
            for (int i = tmpbytes.Length; i < bytes.Length; i++)
            {
              bytes[i] = 0x20;
              //write a blank for the remaining bytes
            }
          }
          else
          {
            // Without XMLContent, the buffer is exactly the XML's length.
            bytes = ms.ToArray();
          }
        }
      }
      return new RFC_PARAMETER(_Name, (int) RFCTYPE.XMLDATA, bytes.Length, RfcTypeRegistry.StrAssignFill(bytes));
    }
    else if (_Type == RFCTYPE.STRUCTURE)
    {
      RFCStructure rfcs = ToStructure();
      if (rfcs.Length == 0)
      {
        rfcs.Columns.AlignDefault();
        _Length = rfcs.Length;
      }
      // A declared length that differs from the laid-out structure throws; for example, a _Length
      // of 20 with columns totalling 24.
      if (_Length != rfcs.Length)
      {
        throw new ERPException(StringTable.ReadStringAt19766Len102());
      }
      return new RFC_PARAMETER(_Name, 0, _Length, _ToIntPtr());
    }
    else
    {
      return new RFC_PARAMETER(_Name, (int)_Type, _Length, _ToIntPtr());
    }
  }

  internal void ReadFromNativeParameter(RFC_PARAMETER para)
  {
    if (CheckDynamicTabType())
    {
      // The parameter's buffer holds a pointer to a null-terminated byte string, whose length
      // lstrlen counts.
      IntPtr strpara = Marshal.ReadIntPtr(para.addr);
      int length = RfcNativeMethods.lstrlen(strpara);
      if (length == 0)
      {
        // Empty text replaces the whole value with an empty string, even if it held a table or
        // structure.
        _ParamValue = string.Empty;
      }
      else
      {
        byte[] bytes = new byte[length];
        Marshal.Copy(strpara, bytes, 0, length);
        using (MemoryStream src = new MemoryStream(bytes))
        {
          XmlReaderSettings settings = new XmlReaderSettings();
          XmlNamespaceManager mgr = new XmlNamespaceManager(new NameTable());
          Encoding upn = Encoding.UTF8;
          // The parser context forces UTF-8, matching the encoding used when sending.
          XmlParserContext context = new XmlParserContext(null, mgr, null, XmlSpace.None, upn);
          using (XmlReader reader = XmlReader.Create(src, settings, context))
          {
            ((IXmlRestorable)this).Read(reader);
          }
          // The raw XML is also kept on the table, in Xmldata.
          if (_ParamValue is RFCTable)
          {
            (_ParamValue as RFCTable).Xmldata = upn.GetString(bytes);
          }
        }
      }
    }
    else
    {
      ExportScalarToParamValue(para.addr);
    }
    // The buffer is always freed here, so the RFC_PARAMETER must not be used afterwards.
    ReleaseNativeParameter(para);			
  }

  internal void ReleaseNativeParameter(RFC_PARAMETER para)
  {
    // The free routine must match how the buffer was allocated: string handles, XString blocks, or
    // plain blocks.
    if (CheckDynamicTabType() || _Type == RFCTYPE.STRING)
      RfcTypeRegistry.StrFree(ref para.addr);
    else if (_Type == RFCTYPE.XSTRING)
      RfcTypeRegistry.XStrFree(ref para.addr);
    else
      RfcTypeRegistry.Free(ref para.addr);
  }

		/// <summary>
		/// Produces a filled unmanaged buffer from _ParamValue; its casts depend on the value
		/// having the CLR type the setter produces.
		/// </summary>
		private IntPtr _ToIntPtr()
		{
			// Convert data to unmanaged IntPtr as needed by the RFC functions
		
			IntPtr _ptr=IntPtr.Zero;

			switch(_Type)
			{
				case RFCTYPE.BCD:
				{
          // The decimal is packed into _Length bytes, using _Decimals for the scale.
          byte[] helper = RfcTypeRegistry.DecimalToByte((decimal)_ParamValue, _Length, _Decimals);
          _ptr = RfcTypeRegistry.ByteAssignFill(helper, helper.Length);
					break;
				}
				case RFCTYPE.BYTE:
				{
          return RfcTypeRegistry.ByteAssignFill((byte[])_ParamValue, _Length);
				}
				case RFCTYPE.CHAR:
				{
          byte[] helper = RfcTypeRegistry.StrToByte(_ParamValue.ToString(), _Length, _Type);
          _ptr = RfcTypeRegistry.ByteAssignFill(helper, helper.Length); break;
				}
				case RFCTYPE.DATE:
				{
          byte[] helper = RfcTypeRegistry.StrToByte(_ParamValue.ToString(), _Length, _Type);
          _ptr = RfcTypeRegistry.ByteAssignFill(helper, helper.Length); break;
				}
				case RFCTYPE.FLOAT:
				{
          byte[] helper = RfcTypeRegistry.DoubleToByte((Double)_ParamValue, _Length);
          _ptr = RfcTypeRegistry.ByteAssignFill(helper, helper.Length); break;
                }
				case RFCTYPE.INT:
				{
          byte[] helper = RfcTypeRegistry.IntToByte((int)_ParamValue, _Length);
          _ptr = RfcTypeRegistry.ByteAssignFill(helper, helper.Length); break;
				}
				case RFCTYPE.INT1:
				{
          byte[] helper = RfcTypeRegistry.IntToByte((int)_ParamValue, _Length);
          _ptr = RfcTypeRegistry.ByteAssignFill(helper, helper.Length); break;
				}
				case RFCTYPE.INT2:
				{
          byte[] helper = RfcTypeRegistry.IntToByte((int)_ParamValue, _Length);
          _ptr = RfcTypeRegistry.ByteAssignFill(helper, helper.Length); break;
				}
				case RFCTYPE.NUM:
				{
          byte[] helper = RfcTypeRegistry.StrToByte(_ParamValue.ToString(), _Length, _Type);
          _ptr = RfcTypeRegistry.ByteAssignFill(helper, helper.Length); break;
				}
				case RFCTYPE.STRING:
				{
          // STRING values always use UTF-8, whatever the connection's encoding.
          Encoding enc = System.Text.Encoding.UTF8;
          byte[] bytes = enc.GetBytes(_ParamValue.ToString());
          _ptr = RfcTypeRegistry.StrAssignFill(bytes);
					break;
				}
				case RFCTYPE.STRUCTURE:
				{
          RFCStructure rfcs = ToStructure();
          byte[] bytes = rfcs.ToByteArray();
          // The structure's bytes are placed into a buffer of _Length bytes, so _Length must
          // already match the layout (see the check in CreateNativeParameterForXml).
          _ptr = RfcTypeRegistry.ByteAssignFill(bytes, _Length);
          break;
        }
				case RFCTYPE.TIME:
				{
          byte[] helper = RfcTypeRegistry.StrToByte(_ParamValue.ToString(), _Length, _Type);
          _ptr = RfcTypeRegistry.ByteAssignFill(helper, helper.Length); break;
        }
        case RFCTYPE.XSTRING:
        {
          byte[] bytes = (byte[])_ParamValue;
          int stringsize = Marshal.SizeOf(typeof(RFC_XSTRING));
          _ptr = RfcTypeRegistry.Alloc(stringsize);
          // The XString is resized to the array's length before copying, so content points to
          // enough space; an empty array copies nothing.
          RfcNativeMethods.RfcResizeXString(_ptr, bytes.Length);
          RFC_XSTRING rfc_xstring = (RFC_XSTRING)Marshal.PtrToStructure(_ptr, typeof(RFC_XSTRING));
          if (bytes.Length > 0)
            Marshal.Copy(bytes, 0, rfc_xstring.content, bytes.Length);
          break;
        }
				default:
				{
          // Types with no fixed binary form here, such as ITAB or XMLDATA, throw.
          throw new Exception(Messages.Typenotsupportedinthiscontext);
				}
			}
			return _ptr;
		}

		/// <summary>
		/// Reverses _ToIntPtr: reads _Length bytes, or follows the string or XString pointer, and
		/// converts the result back to the CLR type the setter uses.
		/// </summary>
		private void ExportScalarToParamValue(IntPtr _ptr)
		{
			byte[] theBytes;
			switch(_Type)
			{
				case RFCTYPE.BCD:
				{
					byte[] bytes=RfcTypeRegistry.ByteValue(_ptr, _Length);
					_ParamValue=RfcTypeRegistry.ByteToDecimal(bytes, 0, _Length, _Decimals);
					break;
				}
				case RFCTYPE.BYTE:
				{
					_ParamValue=RfcTypeRegistry.ByteValue(_ptr, _Length);
					break;
				}
				case RFCTYPE.CHAR:
				{
					byte[] bytes=RfcTypeRegistry.ByteValue(_ptr, _Length);
					_ParamValue=RfcTypeRegistry.ByteToStr(bytes, 0, _Length, Type);
					break;
				}
				case RFCTYPE.DATE:
				{
					byte[] bytes=RfcTypeRegistry.ByteValue(_ptr, _Length);
					_ParamValue=RfcTypeRegistry.ByteToStr(bytes, 0, _Length, Type);
					break;
				}
				case RFCTYPE.FLOAT:
				{
					byte[] bytes=RfcTypeRegistry.ByteValue(_ptr, _Length);
					_ParamValue=RfcTypeRegistry.ByteToDouble(bytes, 0, _Length);
					break;
				}

				case RFCTYPE.INT:
				{
					byte[] bytes=RfcTypeRegistry.ByteValue(_ptr, _Length);
					_ParamValue=RfcTypeRegistry.ByteToInt(bytes, 0, _Length);
					break;
				}
				case RFCTYPE.INT1:
				{
					byte[] bytes=RfcTypeRegistry.ByteValue(_ptr, _Length);
					_ParamValue=RfcTypeRegistry.ByteToInt(bytes, 0, _Length);
					break;
				}
				case RFCTYPE.INT2:
				{
					byte[] bytes=RfcTypeRegistry.ByteValue(_ptr, _Length);
					_ParamValue=RfcTypeRegistry.ByteToInt(bytes, 0, _Length);
					break;
				}
				case RFCTYPE.NUM:
				{
					byte[] bytes=RfcTypeRegistry.ByteValue(_ptr, _Length);
					_ParamValue=RfcTypeRegistry.ByteToStr(bytes, 0, _Length, Type);
					break;
				}
				case RFCTYPE.STRING:
				{
          // The buffer holds a pointer to a null-terminated string; a zero length yields
          // String.Empty without copying.
          IntPtr pt = Marshal.ReadIntPtr(_ptr);
          int len = RfcNativeMethods.lstrlen(pt);
          if (len == 0)
          {
            _ParamValue = String.Empty;
          }
          else
          {
            byte[] bytes = new byte[len];
            Marshal.Copy(pt, bytes, 0, len);
            Encoding enc = System.Text.Encoding.UTF8;
            _ParamValue = enc.GetString(bytes);
          }
					break;
				}
				case RFCTYPE.STRUCTURE:
				{
					theBytes =  RfcTypeRegistry.ByteValue(_ptr, _Length);
					// Structure data is written into the existing RFCStructure in place, so
					// references to it already held by callers see the new values.
					ToStructure().SetData(theBytes);
					break;
				}
				case RFCTYPE.TIME:
				{
					byte[] bytes=RfcTypeRegistry.ByteValue(_ptr, _Length);
					_ParamValue=RfcTypeRegistry.ByteToStr(bytes, 0, _Length, Type);
					break;
				}
				case RFCTYPE.XSTRING:
				{
          RFC_XSTRING rfc_xstring = (RFC_XSTRING)Marshal.PtrToStructure(_ptr, typeof(RFC_XSTRING));
          // A zero-length XString gives an empty array rather than null.
          byte[] bytes = new byte[rfc_xstring.length];
          if (rfc_xstring.length > 0)
          {
            Marshal.Copy(rfc_xstring.content, bytes, 0, rfc_xstring.length);
          }
          _ParamValue = bytes;
					break;
				}
				default:
				{
          throw new System.Exception(Messages.Typenotsupportedinthiscontext);
				}
			}
		}

		// Retrieve Structure informations like columns and lengths from SAP
		// The current connection of the running instance is used for this
		
		public void RetrieveColumnsByStructure(R3Connection Connection, string StructureName)
		{
      // The metadata function is chosen by the connection's Unicode flag and partner release, then
      // runs on that connection to load the named structure's columns.
      RFCFunction fRetrieveColumns = RfcFunctionFactory.GetRetrieveColumnFunction(Connection.IsUnicode, Connection.PartnerRelease);
			// Get Columns
			fRetrieveColumns.Connection=Connection;

      RFCTableColumnCollection c = RFCTableColumnCollection.LoadColumnsFromFunction(StructureName, fRetrieveColumns);
			
			// Set the length of the parameter

			bool initialized=false;

			// Check if this is a structure the create a structure
			if (Type == RFCTYPE.STRUCTURE)
			{
				// Assigning through ParamValue applies the setter's type checks to the new
				// structure or table.
				this.ParamValue= new RFCStructure(c);
				initialized=true;
			}

			// Check if this is a table then create a table
			if (Type == RFCTYPE.ITAB)
			{
				this.ParamValue= new RFCTable(_Name, c);
				initialized=true;
			}

			// Check the length
			if (this.Length == 0)
			{
				// An explicit length is kept; only a zero length takes the columns' FixedLength.
				this.Length=c.FixedLength;
			}

			if (!initialized)
				throw new Exception(Messages.Cantretrievestructureinfoforascalarparameter);

		}

    /// <summary>
    /// True only for a structure that has at least one STRING, STRUCTURE, XSTRING or ITAB column;
    /// tables and scalars give false.
    /// </summary>
    internal bool HasScalarColumn()
    {
      if (IsStructure())
      {
        RFCStructure rfcs = ToStructure();
        for (int i = 0; i < rfcs.Columns.Count; i++)
        {
          if (rfcs.Columns[i].Type == RFCTYPE.STRING ||
          rfcs.Columns[i].Type == RFCTYPE.STRUCTURE ||
          rfcs.Columns[i].Type == RFCTYPE.XSTRING ||
          rfcs.Columns[i].Type == RFCTYPE.ITAB)
          {
            return true;
          }
        }
        return false;
      }
      return false;
    }

    private bool CheckDynamicTabType()
    {
      // Decides which values travel as XML: every table, and only those structures whose columns
      // include a variable-length one.
      if (Type == RFCTYPE.ITAB)
        return true;
      if (Type == RFCTYPE.STRUCTURE)
        return ToStructure().Columns.HasVariableLength();
      return false;
    }

  public bool IsStructure()
	{
    if (_Type == RFCTYPE.STRUCTURE)
      return true;
    return false;
  }

	public bool IsTable()
	{
    if (_Type == RFCTYPE.ITAB)
      return true;
    return false;
  }

	public override string ToString()
	{
		return _ParamValue.ToString();
	}

  public byte[] ToBytes()
  {
    // Throws InvalidCastException unless the value is a byte array, as for BYTE and XSTRING.
    return (byte[])_ParamValue;
  }

    public int ToInt32()
    {
		    return Convert.ToInt32(_ParamValue);
    }

    public double ToDouble()
    {
		    return Convert.ToDouble(_ParamValue);
    }
    
    public RFCStructure ToStructure()
	{
		return((RFCStructure)_ParamValue);
    }

    public RFCTable ToTable()
    {
      return ((RFCTable)_ParamValue);
    }

    #region IDisposable Members

    public void Dispose()
    {
    }

    #endregion

    void IXmlRestorable.Write(XmlWriter writer)
    {
      // Writes the encoded name as an element; only values that are IXmlRestorable add content, so
      // scalars produce an empty element.
      writer.WriteStartElement(RfcTypeRegistry.EncodeLocalName(this._Name));
      if (this._ParamValue is IXmlRestorable)
      {
        (this._ParamValue as IXmlRestorable).Write(writer);
      }
      // WriteFullEndElement always emits a separate end tag rather than a self-closing one.
      writer.WriteFullEndElement();
    }

    void IXmlRestorable.Read(XmlReader reader)
    {
      IXmlRestorable ser = this._ParamValue as IXmlRestorable;
      // The children are read into the existing value only when it is restorable, the element is
      // non-empty and carries this parameter's encoded name; otherwise a single node is consumed
      // and the value stays unchanged.
      if (!(ser != null && !reader.IsEmptyElement && reader.IsStartElement(RfcTypeRegistry.EncodeLocalName(this._Name))))
        reader.Read();
      else
      {
        reader.ReadStartElement();
        ser.Read(reader);
        reader.ReadEndElement();
      }
    }

    void IXmlPersistable.Write(XmlWriter writer)
    {
      string localName = RfcTypeRegistry.ToXmlElementName(_Name);
      writer.WriteStartElement(localName);
      // Type, length, tag and decimals are written as attributes so that Read can rebuild the
      // parameter before its value.
      writer.WriteAttributeString(StringTable.ReadStringAt826Len8(), _Type.ToString());
      writer.WriteAttributeString(StringTable.ReadStringAt17504Len12(), _Length.ToString());
      writer.WriteAttributeString(StringTable.ReadStringAt47002Len6(), _Tag == null ? string.Empty : _Tag.ToString());
      writer.WriteAttributeString(StringTable.ReadStringAt1106Len16(), _Decimals.ToString());
      if (this._ParamValue is IXmlPersistable)
      {
        IXmlPersistable node = this._ParamValue as IXmlPersistable;
        // Columns are written before the data so Read can build the structure or table before
        // filling it.
        if (IsStructure())
        {
          (ToStructure().Columns as IXmlPersistable).Write(writer);
        }
        else if (IsTable())
        {
          (ToTable().Columns as IXmlPersistable).Write(writer);
        }
        node.Write(writer);
      }
      else
      {
        //We should never put structure/table belows to condition. So, it is treated as scalar
        string strParamValue = RfcTypeRegistry.BuildString(_ParamValue, _Type);
        writer.WriteValue(strParamValue);
      }
      writer.WriteEndElement();
    }

    void IXmlPersistable.Read(XmlReader reader)
    {
      if (reader.IsStartElement())
      {
        // Fields are set directly, bypassing the setters' upper-casing and checks; missing
        // attributes leave the current type, length and decimals in place.
        _Name = RfcTypeRegistry.FromXmlElementName(reader.Name);
        string strtype = reader.GetAttribute(StringTable.ReadStringAt826Len8());
        if (!string.IsNullOrEmpty(strtype))
        {
          _Type = (RFCTYPE) Enum.Parse(typeof (RFCTYPE), strtype);
        }
        string strlen = reader.GetAttribute(StringTable.ReadStringAt17504Len12());
        if (!string.IsNullOrEmpty(strlen))
        {
          _Length = int.Parse(strlen);
        }
        // Tag is restored as a string, or null when the attribute is absent.
        _Tag = reader.GetAttribute(StringTable.ReadStringAt47002Len6());
        string strdec = reader.GetAttribute(StringTable.ReadStringAt1106Len16());
        if (!string.IsNullOrEmpty(strdec))
        {
          _Decimals = int.Parse(strdec);
        }
        if (!reader.IsEmptyElement)
        {
          reader.ReadStartElement();
          if (reader.HasValue)
          {
            // Text content is converted with the type just restored, so a type attribute must come
            // before any value.
            _ParamValue = RfcTypeRegistry.DeBuildString(reader.ReadContentAsString(), _Type);
            reader.ReadEndElement();
          }
          else if (reader.IsStartElement(StringTable.ReadStringAt1298Len18()))
          {
            RFCTableColumnCollection cols = new RFCTableColumnCollection();
            (cols as IXmlPersistable).Read(reader);
            if (IsStructure())
            {
              RFCStructure st = new RFCStructure(cols);
              if (reader.IsStartElement(StringTable.ReadStringAt19916Len8()))
                (st as IXmlPersistable).Read(reader);
              _ParamValue = st;
            }
            else if (IsTable())
            {
              RFCTable tb = new RFCTable(_Name, cols);
              if (reader.IsStartElement(StringTable.ReadStringAt19916Len8()))
                (tb as IXmlPersistable).Read(reader);
              _ParamValue = tb;
            }
            reader.ReadEndElement();
          }
          else
            reader.Skip();
        }
        else
          reader.ReadStartElement();
      }
    }
  }
}
