using System;
using System.Collections.Generic;
using System.ComponentModel;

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
    /// This particular selection applies to the parameters controlling the amount of information 
    /// included upon the creation of a user defined field (UDF), drop-down menu selection, or a dimension.
    /// The parameter value is a non-negative integer. 
    /// You may request mulitple indices. In this case you will still receive a value value and a description,
    /// but each of them will be displayed with comma.
    /// </para>
    /// </remarks>
    public class SelectionFLD : ISelectionFLD
    {
        #region Public & Protected
        /// <summary>
        /// Gets or sets the value of the UDF, drop-menu-menu selection or dimension index
        /// </summary>
        /// <returns> 
        ///<para> Non-negative integer that represents the UDF, drop-menu-menu selection 
        ///or dimension index</para>
        ///</returns>
        public int Index
        {
            get { return this._index; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this._index = value;
            }
        }

        /// <summary>
        /// Gets or sets the description of each index
        /// </summary>
        /// <returns> A <see href="System.String">System.String</see> Value Type to represent the selected UDF, drop-down or dimension index.</returns>
        public string Description
        {
            get { return this._description; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this._description = value;
            }
        }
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


            if (parameter.Type == ParameterType.StringList ||
                parameter.Type == ParameterType.Dimension)
            {
                this.Index = Convert.ToInt32(parameter.Value);  //set in selected index property
                this.Description = ((IList<string>)parameter.Default)[this.Index];
            }
        }
        #endregion
        #region Fields
        private int _index;
        private string _description = string.Empty;
        #endregion
    }
}
