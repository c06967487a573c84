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
    /// This particular selection applies to general parameters not defined for general ledger, accounts payable 
    /// and accounts receivable. Examples of selection referring to such general selection are <see cref="TALDAVIA.DC.SelectionGL"/>,
    /// <see cref="TALDAVIA.DC.SelectionAP"/> and <see cref="TALDAVIA.DC.SelectionAR"/>
    /// </para>
    /// </remarks>
    public class SelectionGeneral : ISelectionGeneral
    {
        #region Public & Protected
        /// <summary>
        /// Gets or sets the first printing period
        /// </summary>
        /// <returns> A <see href="YearPeriod">YearPeriod</see> object that represents the first printing period</returns>
        /// <seealso cref="YearPeriod"/>
        public YearPeriod YearPeriodFirst
        {
            get { return this._yearPeriodFirst; }
            set { this._yearPeriodFirst = value; }
        }
        /// <summary>
        /// Gets or sets the last printing period
        /// </summary>
        /// <returns> A <see href="YearPeriod">YearPeriod</see> object that represents the last printing period</returns>
        /// <seealso cref="YearPeriod"/>
        public YearPeriod YearPeriodLast
        {
            get { return this._yearPeriodLast; }
            set { this._yearPeriodLast = value; }

        }
        /// <summary>
        /// Gets or sets a value indicating weather or not to listed by period or by date
        /// </summary>
        /// <returns> <c>True</c> if data is listed by date; otherwise, <c>False</c> </returns>
        public bool UseDate { get; set; }
        /// <summary>
        /// Gets or sets the first printing date
        /// </summary>
        /// <returns> A <see href="System.DateTime">System.DateTime</see> object that represents the first searched date in the database</returns>
        public DateTime DateFirst { get; set; }
        /// <summary>
        /// Gets or sets the last printing date
        /// </summary>
        /// <returns> A <see href="System.DateTime">System.DateTime</see> object that represents the last searched date in the database</returns>
        public DateTime DateLast { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to import a detailed opening balance 
        /// in the general ledger
        /// </summary>
        /// <returns> <c>True</c> if the opening balance is included in the general ledger; otherwise, <c>False</c> </returns>
        public bool ImportOpeningBalance
        {
            get
            {
                if (this.YearPeriodFirst.Period != 0)
                {
                    return false;
                }
                return true;
            }
            set { }
        }

        /// <summary>
        /// Gets or sets the cutoff date for accounts payable and
        /// account receivable
        /// </summary>
        /// <returns> A <see href="System.DateTime">System.DateTime</see> object that represents the earliest date in the database for 
        /// the accounts payable and accounts receivable</returns>
        public DateTime DateAPAR { get; set; }
        /// <summary>
        /// Gets or sets the opening balance date in the current file
        /// </summary>
        /// <returns> A <see href="System.DateTime">System.DateTime</see> object that represents the opening balance date in the database</returns>
        public DateTime DateOpeningBalance { get; set; }
        /// <summary>
        /// Gets the selection criteria for the dimension
        /// </summary>
        /// <returns> A <see href="TALDAVIA.DC.ISelectionDIM">ISelectionDIM</see> object that represents the selection criteria for the dimension</returns>
        /// <seealso cref="SelectionDIM"/>
        public ISelectionDIM DimensionDIM
        {
            get { return this._dimensionDIM; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Gets the first period in the given year.
        /// </summary>
        /// <returns> 
        /// <para>Returns the earliest period for the given year based on the YearPeriodFirst and YearPeriodLast</para>
        /// <para>If the given year has no recorded period returns zero. </para>
        /// <para>Returns 1 through 12 to indicate period number.</para>
        /// </returns>
        /// <param name="aYear">Financial year</param>
        public int FirstPeriodInYear(int aYear)
        {
            if (aYear != this.YearPeriodFirst.Year)
            {
                return 0;
            }
            return this.YearPeriodFirst.Period;
        }
        /// <summary>Gets the first year to be printed</summary>
        /// <returns>
        /// <para>The <see cref="TALDAVIA.DC.SelectionGeneral.YearPeriodFirst"/> that corresponds to the first printed year.</para>
        /// <para>Zero if there is no preset selection</para>
        /// </returns>
        public int FirstYear()
        {
            return this.YearPeriodFirst.Year;
        }
        /// <summary>
        /// Gets the last period in the given year.
        /// </summary>
        /// <returns>
        /// <para>Returns the last period in a given year.</para> 
        /// <para> The YearPeriodLast corresponds to 999 except for the last year which 
        /// corresponds to the YearPeriodLast selection.</para>
        /// <para>Zero usually indicate that no periods are included in that year.</para>
        /// <para>Returns 1 through 999 otherwise with</para>
        /// <para><i>Zero</i> being a closing entry,</para>
        /// <para><i>One</i> being a adjustement entry,</para>
        /// <para><i>others</i> corresponds to monthly entries and common value are 12 and 13.</para>
        /// </returns>
        /// <param name="aYear">Financial year</param>
        public int LastPeriodInYear(int aYear)
        {
            if (aYear != this.YearPeriodLast.Year)
            {
                return 999;
            }
            return this.YearPeriodLast.Period;
        }
        /// <summary>Gets the last year to be printed</summary>
        /// <returns>
        /// <para>The <see cref="TALDAVIA.DC.SelectionGeneral.YearPeriodLast"/> that corresponds to the last printed year.</para>
        /// <para>Zero if there is no preset selection</para>
        /// </returns>
        public int LastYear()
        {
            if (this.YearPeriodLast.Year == 0)
            {
                return this.YearPeriodFirst.Year;
            }
            return this.YearPeriodLast.Year;
        }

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
                case "datefirst":
                    this.DateFirst = (DateTime)parameter.Value;
                    break;

                case "datelast":
                    this.DateLast = (DateTime)parameter.Value;
                    break;

                case "yearfirst":
                    if (this.YearPeriodFirst == null || this.YearPeriodFirst == YearPeriod.Empty)
                    {
                        this.YearPeriodFirst = new YearPeriod(0, 0);
                    }

                    if (this.YearPeriodLast == null || this.YearPeriodLast == YearPeriod.Empty)
                    {
                        this.YearPeriodLast = new YearPeriod(0, 0);
                    }

                    this.YearPeriodFirst.Year = Convert.ToInt32(parameter.Value);

                    if (this.YearPeriodLast.Year == 0)
                    {
                        this.YearPeriodLast.Year = Convert.ToInt32(parameter.Value);
                    }
                    if (this.YearPeriodLast.Year >= this.YearPeriodFirst.Year)
                    {
                        break;
                    }
                    this.YearPeriodLast.Year = Convert.ToInt32(parameter.Value);
                    break;
                case "periodfirst":
                    if (this.YearPeriodFirst == null || this.YearPeriodFirst == YearPeriod.Empty)
                    {
                        this.YearPeriodFirst = new YearPeriod(0, 0);
                    }

                    if (string.IsNullOrEmpty(parameter.ValueString))
                    {
                        parameter.Value = 0;
                    }

                    this.YearPeriodFirst.Period = Convert.ToInt32(parameter.Value);

                    break;


                case "yearlast":
                    if (this.YearPeriodLast == null || this.YearPeriodLast == YearPeriod.Empty)
                    {
                        this.YearPeriodLast = new YearPeriod(0, 0);
                    }

                    this.YearPeriodLast.Year = Convert.ToInt32(parameter.Value);

                    break;
                case "periodlast":
                    if (this.YearPeriodLast == null || this.YearPeriodLast == YearPeriod.Empty)
                    {
                        this.YearPeriodLast = new YearPeriod(0, 0);
                    }

                    if (string.IsNullOrEmpty(parameter.ValueString))
                    {
                        parameter.Value = 0;
                    }

                    this.YearPeriodLast.Period = Convert.ToInt32(parameter.Value);

                    break;
                case "usedate":
                    this.UseDate = (bool)parameter.Value;
                    break;
                case "dateapar":
                    this.DateAPAR = (DateTime)parameter.Value;
                    break;
                case "dateopenbal":
                    this.DateOpeningBalance = (DateTime)parameter.Value;
                    break;
                case "dypoperator":
                    break;
                case "openbal":
                    break;
                case "useyearperiod":
                    break;

                case "dimension1":
                case "dimension2":
                case "dimension3":
                case "dimension4":
                case "dimension5":
                case "dimension6":
                case "dimension7":
                case "dimension8":
                case "dimension9":
                case "dimension10":
                    this.DimensionDIM.SetParameter(parameter);
                    break;
            }
        }
        #endregion
        #region Fields
        private YearPeriod _yearPeriodFirst = YearPeriod.Empty;
        private YearPeriod _yearPeriodLast = YearPeriod.Empty;
        private readonly ISelectionDIM _dimensionDIM = new SelectionDIM();
        #endregion
    }
}
