using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents a general selection for the database used by the software
    /// </summary>
    /// <remarks>
    /// <para>
    /// the database can potentially contain a zillion records, a selection restricts the 
    /// search to the records of interest. Certain selections can be specified by the user and
    /// can optionally be passed on to our software. 
    /// Examples of Selections are <see cref="SelectionGeneral"/> and <see cref="SelectionGL"/>.
    /// </para>
    /// <para>
    /// This particular selection applies to the general ledger parameters that control 
    /// ranges of validity for bank account transactions (cash transactions).
    /// </para>
    /// </remarks>
    public class SelectionGL : ISelectionGL
    {
        #region Public & Protected
        /// <summary>
        /// Gets the selection criteria for the general ledger starting date 
        /// </summary>
        /// <returns> 
        /// A <see href="TALDAVIA.DC.ISelectionDTM">ISelectionDTM</see> 
        /// object that represents the selection criteria for the starting date 
        /// </returns>
        /// <seealso cref="TALDAVIA.DC.SelectionDTM"/>
        public ISelectionDTM First { get { return this._first; } }
        /// <summary>
        /// Gets the selection criteria for the general ledger ending date 
        /// </summary>
        /// <returns> 
        /// A <see href="TALDAVIA.DC.ISelectionDTM">ISelectionDTM</see> object that represents the selection criteria for the ending date 
        /// </returns>
        /// <seealso cref="TALDAVIA.DC.SelectionDTM"/>
        public ISelectionDTM Last { get { return this._last; } }
        /// <summary>
        /// Gets the selection criteria for the general ledger master UDFs
        /// </summary>
        /// <returns> 
        /// A <see href="TALDAVIA.DC.ISelectionUDF">ISelectionUDF</see> object that represents the selection 
        /// criteria for the general ledger master UDFs
        /// </returns>
        /// <seealso cref="TALDAVIA.DC.SelectionUDF"/>
        public ISelectionUDF MasterUDF { get { return this._masterUDF; } }
        /// <summary>
        /// Gets the selection criteria for the general ledger detail UDFs
        /// </summary>
        /// <returns> 
        /// A <see href="TALDAVIA.DC.ISelectionUDF">ISelectionUDF</see> object that represents the selection criteria for the general ledger detail UDFs
        /// </returns>
        /// <seealso cref="TALDAVIA.DC.SelectionUDF"/>
        public ISelectionUDF DetailUDF { get { return this._detailUDF; } }
        #endregion
        #region Methods
        /// <summary>
        /// Initializes the property value with a specified parameter
        /// </summary>
        /// <param name="parameter"> A <see href="TALDAVIA.DC.IParameter"> parameter payload</see> object to deserialize</param>
        public void SetParameter(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            if (parameter.Scope != ParameterScope.Selection)
            {
                return;
            }

            if (parameter.Name == "gl.datefirst" ||
                parameter.Name == "gl.yearfirst" ||
                parameter.Name == "gl.periodfirst")
            {

                this.First.SetParameter(parameter);
            }
            else
                if (parameter.Name == "gl.datelast" ||
                    parameter.Name == "gl.yearlast" ||
                    parameter.Name == "gl.periodlast")
            {

                this.Last.SetParameter(parameter);
            }
            else
                if (
                    parameter.Name == "gl.master.udf1" ||
                    parameter.Name == "gl.master.udf2" ||
                    parameter.Name == "gl.master.udf3")
            {

                this.MasterUDF.SetParameter(parameter);
            }
            else if (
               parameter.Name == "gl.detail.udf1" ||
               parameter.Name == "gl.detail.udf2" ||
               parameter.Name == "gl.detail.udf3")
            {

                this.DetailUDF.SetParameter(parameter);
            }
        }
        #endregion

        #region Fields
        private readonly ISelectionDTM _first = new SelectionDTM();
        private readonly ISelectionDTM _last = new SelectionDTM();
        private readonly ISelectionUDF _masterUDF = new SelectionUDF();
        private readonly ISelectionUDF _detailUDF = new SelectionUDF();
        #endregion
    }
}
