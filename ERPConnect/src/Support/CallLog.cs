using ERPConnect;

namespace Support
{
	internal partial class CallLog
	{
		/// <summary>Runs the function on its connection without the wrapper and logs it.</summary>
		internal void Execute()
		{
			_func.UseRFCWrapper = false;
			try
			{
				_func.Execute();
			}
			finally
			{
				_func.UseRFCWrapper = true;
			}
			SerializeTable();
		}

		private void SerializeTable()
		{
			rows.Clear();
			rows.Add(_func.Name);
			foreach (RFCParameter p in _func.Exports) rows.Add("> " + p.Name + " = " + p.ToString());
			foreach (RFCParameter p in _func.Imports) rows.Add("< " + p.Name + " = " + p.ToString());
			foreach (RFCTable t in _func.Tables) rows.Add("T " + t.Name + " " + t.RowCount);
		}
	}
}
