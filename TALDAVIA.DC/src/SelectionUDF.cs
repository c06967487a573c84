using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents a general dimensions selection for the database used by the software
    /// </summary>
    /// <remarks>
    /// <para>
    /// the database can potentially contain a zillion records, a selection restricts the 
    /// search to the records of interest. Certain selections can be specified by the user and
    /// can optionally be passed on to our software. 
    /// Examples of Selections are <see cref="SelectionGeneral"/> and <see cref="SelectionGL"/>.
    /// </para>
    /// <para>
    /// This particular selectio applies to the parameters controlling the amount of information 
    /// included in the dimension entry.
    /// </para>
    /// </remarks>
    public class SelectionUDF : ISelectionUDF
    {
        #region Public & Protected
        /// <summary>
        /// Gets the selection criteria for the selected master UDF 1
        /// </summary>
        /// <returns> A <see href="TALDAVIA.DC.ISelectionFLD">ISelectionFLD</see> object that represents the selection criteria for the selected master UDF 1</returns>
        /// <seealso cref="TALDAVIA.DC.SelectionFLD"/>
        public ISelectionFLD Field1 { get { return this._field1; } }
        /// <summary>
        /// Gets the selection criteria for the selected master UDF 2
        /// </summary>
        /// <returns> A <see href="TALDAVIA.DC.ISelectionFLD">ISelectionFLD</see> object that represents the selection criteria for the selected master UDF 2</returns>
        /// <seealso cref="TALDAVIA.DC.SelectionFLD"/>
        public ISelectionFLD Field2 { get { return this._field2; } }
        /// <summary>
        /// Gets the selection criteria for the selected master UDF 3
        /// </summary>
        /// <returns> A <see href="TALDAVIA.DC.ISelectionFLD">ISelectionFLD</see> object that represents the selection criteria for the selected master UDF 3</returns>
        /// <seealso cref="TALDAVIA.DC.SelectionFLD"/>
        public ISelectionFLD Field3 { get { return this._field3; } }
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

            if (parameter.Name.EndsWith("udf1"))
            {
                this.Field1.SetParameter(parameter);
            }
            else
                if (parameter.Name.EndsWith("udf2"))
            {
                this.Field2.SetParameter(parameter);
            }

            if (parameter.Name.EndsWith("udf3"))
            {
                this.Field3.SetParameter(parameter);
            }
        }
        #endregion
        #region Fields
        private readonly ISelectionFLD _field1 = new SelectionFLD();
        private readonly ISelectionFLD _field2 = new SelectionFLD();
        private readonly ISelectionFLD _field3 = new SelectionFLD();
        #endregion
    }
}
