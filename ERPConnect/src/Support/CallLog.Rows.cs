using System;
using ERPConnect;

namespace Support
{
	internal partial class CallLog
	{
		RFCFunction _func=null;
		System.Collections.ArrayList rows = new System.Collections.ArrayList();
		System.Text.StringBuilder erg = new System.Text.StringBuilder();

		public CallLog(RFCFunction func)
		{
			_func=func;
			SerializeTable();

			if(func.Connection.Logging)
				{
					System.IO.StreamWriter writ = new System.IO.StreamWriter(DateTime.Now.ToString().Replace(StringTable.ReadStringAt514Len2(), StringTable.ReadStringAt642Len2()).Replace(StringTable.ReadStringAt2Len2(), StringTable.ReadStringAt702Len2())+StringTable.TextAt28646Len32(), false);
					for(int i=0; i<rows.Count; i++)
					{
						writ.WriteLine((string) rows[i]);
					}
					writ.Flush();
					writ.Close();
				}
		}

		public override string ToString()
		{

			string ret="";

			for(int i=0; i<rows.Count ;i++)
			{
				ret += (string) rows[i] + StringTable.ReadStringAt10098Len4();
			}

			return ret;
		}
		
	}
}
