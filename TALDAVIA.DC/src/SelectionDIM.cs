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
    /// This particular selection applies to the parameters controlling the amount of information 
    /// included in the dimension entry.
    /// </para>
    /// </remarks>
    public class SelectionDIM : ISelectionDIM
    {
        #region Public & Protected
        /// <summary>
        /// Gets the selection criteria for dimension 1
        /// </summary>
        /// <returns> A <see href="TALDAVIA.DC.ISelectionFLD">ISelectionFLD</see> object that represents the selection criteria for dimension 1</returns>
        /// <seealso cref="TALDAVIA.DC.SelectionFLD"/>
        public ISelectionFLD Dimension1 { get { return this._dimension1; } }
        /// <summary>
        /// Gets the selection criteria for dimension 2
        /// </summary>
        /// <returns> A <see href="TALDAVIA.DC.ISelectionFLD">ISelectionFLD</see> object that represents the selection criteria for dimension 2</returns>
        /// <seealso cref="TALDAVIA.DC.SelectionFLD"/>
        public ISelectionFLD Dimension2 { get { return this._dimension2; } }
        /// <summary>
        /// Gets the selection criteria for dimension 3
        /// </summary>
        /// <returns> A <see href="TALDAVIA.DC.ISelectionFLD">ISelectionFLD</see> object that represents the selection criteria for dimension 3</returns>
        /// <seealso cref="TALDAVIA.DC.SelectionFLD"/>
        public ISelectionFLD Dimension3 { get { return this._dimension3; } }
        /// <summary>
        /// Gets the selection criteria for dimension 4
        /// </summary>
        /// <returns> A <see href="TALDAVIA.DC.ISelectionFLD">ISelectionFLD</see> object that represents the selection criteria for dimension 4</returns>
        /// <seealso cref="TALDAVIA.DC.SelectionFLD"/>
        public ISelectionFLD Dimension4 { get { return this._dimension4; } }
        /// <summary>
        /// Gets the selection criteria for dimension 5
        /// </summary>
        /// <returns> A <see href="TALDAVIA.DC.ISelectionFLD">ISelectionFLD</see> object that represents the selection criteria for dimension 5</returns>
        /// <seealso cref="TALDAVIA.DC.SelectionFLD"/>
        public ISelectionFLD Dimension5 { get { return this._dimension5; } }
        /// <summary>
        /// Gets the selection criteria for dimension 6
        /// </summary>
        /// <returns> A <see href="TALDAVIA.DC.ISelectionFLD">ISelectionFLD</see> object that represents the selection criteria for dimension 6</returns>
        /// <seealso cref="TALDAVIA.DC.SelectionFLD"/>
        public ISelectionFLD Dimension6 { get { return this._dimension6; } }
        /// <summary>
        /// Gets the selection criteria for dimension 7
        /// </summary>
        /// <returns> A <see href="TALDAVIA.DC.ISelectionFLD">ISelectionFLD</see> object that represents the selection criteria for dimension 7</returns>
        /// <seealso cref="TALDAVIA.DC.SelectionFLD"/>
        public ISelectionFLD Dimension7 { get { return this._dimension7; } }
        /// <summary>
        /// Gets the selection criteria for dimension 8
        /// </summary>
        /// <returns> A <see href="TALDAVIA.DC.ISelectionFLD">ISelectionFLD</see> object that represents the selection criteria for dimension 8</returns>
        /// <seealso cref="TALDAVIA.DC.SelectionFLD"/>
        public ISelectionFLD Dimension8 { get { return this._dimension8; } }
        /// <summary>
        /// Gets the selection criteria for dimension 9
        /// </summary>
        /// <returns> A <see href="TALDAVIA.DC.ISelectionFLD">ISelectionFLD</see> object that represents the selection criteria for dimension 9</returns>
        /// <seealso cref="TALDAVIA.DC.SelectionFLD"/>
        public ISelectionFLD Dimension9 { get { return this._dimension9; } }
        /// <summary>
        /// Gets the selection criteria for dimension 10
        /// </summary>
        /// <returns> A <see href="TALDAVIA.DC.ISelectionFLD">ISelectionFLD</see> object that represents the selection criteria for dimension 10</returns>
        /// <seealso cref="TALDAVIA.DC.SelectionFLD"/>
        public ISelectionFLD Dimension10 { get { return this._dimension10; } }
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
            if (parameter.Name.EndsWith("dimension1"))
            {
                this.Dimension1.SetParameter(parameter);
            }
            else if (parameter.Name.EndsWith("dimension2"))
            {
                this.Dimension2.SetParameter(parameter);
            }
            else if (parameter.Name.EndsWith("dimension3"))
            {
                this.Dimension3.SetParameter(parameter);
            }
            else if (parameter.Name.EndsWith("dimension4"))
            {
                this.Dimension4.SetParameter(parameter);
            }
            else if (parameter.Name.EndsWith("dimension5"))
            {
                this.Dimension5.SetParameter(parameter);
            }
            else if (parameter.Name.EndsWith("dimension6"))
            {
                this.Dimension6.SetParameter(parameter);
            }
            else if (parameter.Name.EndsWith("dimension7"))
            {
                this.Dimension7.SetParameter(parameter);
            }
            else if (parameter.Name.EndsWith("dimension8"))
            {
                this.Dimension8.SetParameter(parameter);
            }
            else if (parameter.Name.EndsWith("dimension9"))
            {
                this.Dimension9.SetParameter(parameter);
            }
            else if (parameter.Name.EndsWith("dimension10"))
            {
                this.Dimension10.SetParameter(parameter);
            }
        }
        #endregion
        #region Fields
        private readonly ISelectionFLD _dimension1 = new SelectionFLD();
        private readonly ISelectionFLD _dimension2 = new SelectionFLD();
        private readonly ISelectionFLD _dimension3 = new SelectionFLD();
        private readonly ISelectionFLD _dimension4 = new SelectionFLD();
        private readonly ISelectionFLD _dimension5 = new SelectionFLD();
        private readonly ISelectionFLD _dimension6 = new SelectionFLD();
        private readonly ISelectionFLD _dimension7 = new SelectionFLD();
        private readonly ISelectionFLD _dimension8 = new SelectionFLD();
        private readonly ISelectionFLD _dimension9 = new SelectionFLD();
        private readonly ISelectionFLD _dimension10 = new SelectionFLD();
        #endregion
    }
}
