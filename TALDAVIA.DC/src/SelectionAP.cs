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
    /// <para> This particular selection applies to the accounts payable parameters.
    /// </para>
    /// </remarks>
    public class SelectionAP : ISelectionAP
    {
        #region Public & Protected
        /// <summary>
        /// Gets or sets the selection criteria for a detail list check.
        /// </summary>
        /// <returns>
        /// A <see href="System.DateTime">System.DateTime</see> Value Type to represent the selected Date
        /// </returns>
        public DateTime DetailCheckDate { get; set; }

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

            switch (parameter.Name)
            {
                case "checkdate":
                    this.DetailCheckDate = Convert.ToDateTime(parameter.Value);
                    break;
            }
        }
        #endregion
    }
}
