using System.Collections;

namespace ERPConnect.BW.Loader
{
	/// <summary>The fields of an InfoPackage's transfer structure, in order.</summary>
	public class TranferStructure : CollectionBase
	{
		public virtual TransferField Add(string InfoObject, string FieldName, string DataType, int Length, int Decimals)
		{
			TransferField f = new TransferField();
			f.InfoObject = InfoObject;
			f.FieldName = FieldName;
			f.DataType = DataType;
			f.Length = Length;
			f.Decimals = Decimals;
			List.Add(f);
			return f;
		}

		public virtual TransferField this[int Index]
		{
			get { return (TransferField)List[Index]; }
		}
	}
}
