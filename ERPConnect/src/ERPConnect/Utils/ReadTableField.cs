/*
 * Describes fields of a dictionary view (name, byte length, decimals, ABAP type and text) and
 * keeps them in a typed list. Its internal TotalLength sums the field lengths to give the width of
 * one row.
 */
using System;
using System.Collections;
using Support;

namespace ERPConnect.Utils
{
    #region ReadTableField

    /// <summary>
    /// This class represents a field in a ABAP Dictionary-view. Characteristics of a field are the fieldname and the byte-length of the field.
    /// </summary>
    public class ReadTableField
    {
	    private string mFieldName = "";
	    private int mLength = 0;
        private int mDecimals = 0;
        private string mABAPType = "";
        private string mFieldText = "";

        internal string tag = "";

	    /// <summary>
	    /// 
	    /// </summary>
	    public ReadTableField()
	    {
	    }
         		
	    /// <summary>
	    /// 
	    /// </summary>
	    /// <param name="FieldName"></param>
        /// <param name="Length"></param>   
	    /// <param name="ABAPType"></param>	    
	    /// <param name="FieldText"></param>
        /// <param name="Decimals"></param>
        public ReadTableField(string FieldName, int Length, string ABAPType, string FieldText, int Decimals)
	    {
		    // The constructor stores name and type unchanged; only the property setters upper-case
		    // and trim them.
		    this.mFieldName = FieldName;
		    this.mLength = Length;
            this.mABAPType = ABAPType;
            this.mFieldText = FieldText;
            this.mDecimals = Decimals;
	    }

	    #region "Properties"
	    /// <summary>
	    /// 
	    /// </summary>
	    public  string FieldName
	    {
		    get{return mFieldName;}
		    // value.ToUpper runs first, so null throws; " matnr " is stored as "MATNR".
		    set{mFieldName = value.ToUpper().Trim();}
	    }

        /// <summary>
        /// 
        /// </summary>
        public int Length
        {
            get { return mLength; }
            set { mLength = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public int Decimals
        {
            get { return mDecimals; }
            set { mDecimals = value; }
        }

	    /// <summary>
	    /// 
	    /// </summary>
        public string ABAPType
	    {
            get { return mABAPType; }
            // Normalized in the same way as FieldName.
            set { mABAPType = value.ToUpper().Trim(); }
	    }

	    /// <summary>
	    /// 
	    /// </summary>
        public string FieldText
	    {
            get { return mFieldText; }
            set { mFieldText = value; }
	    }

	    #endregion
    }
    #endregion

    #region  ReadTableFieldCollection

    /// <summary>
    /// Strongly typed collection for ReadTableField.
    /// </summary>
    public class ReadTableFieldCollection : System.Collections.CollectionBase
    {    
	    /// <summary>
	    /// 
	    /// </summary>
	    /// <param name="NewParameter"></param>
	    public virtual void Add (ReadTableField NewParameter)
	    {
		    // No duplicate check is made, so two fields with the same name both count in
		    // TotalLength.
		    this.List.Add (NewParameter);
	    }      
              
	    /// <summary>
	    /// 
	    /// </summary>
	    /// <param name="Index"></param>
	    /// <returns></returns>
	    public virtual ReadTableField this[int Index]
	    {
		    get {return (ReadTableField) List[Index];}
		    set {List[Index] = value;}
	    }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        internal int TotalLength()
        {
            // Adds each field's Length in list order; lengths 10, 4 and 8 give 22, and an empty
            // list gives 0.
            int ges_len = 0;
            foreach ( ReadTableField field in this )
            {
                ges_len = ges_len + field.Length;
            }

            return ges_len;
        }
    }
    #endregion

}
