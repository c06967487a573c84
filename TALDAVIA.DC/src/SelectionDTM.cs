using System;
using System.Globalization;

namespace TALDAVIA.DC {
    /// <summary>
    /// Represents the date selectoin
    /// </summary>
    /// <remarks>
    /// <para>
    /// the database can potentially contain a zillion records, a selection restricts the search to the records of interest. 
    /// Certain selections can be specified by the user and can optionally be passed on to our software. 
    /// Examples of Selections are <see cref="SelectionGeneral"/> and <see cref="SelectionGL"/>
    /// </para>
    /// <para>
    /// This particular selection applies to a general ledger selection in the database, which in our terminology is 
    /// a particular fiscal date. This date is used to record (lock) any transactions either manual or via importation
    /// dated on or earlier than that date. Usually, that date will correspond to the last day of a given fiscal year.
    /// </para>
    /// </remarks>
    public class SelectionDTM : ISelectionDTM {
        /// <summary>
        /// Gets or sets the selection criteria for the general ledger date in the format YYYYMMDD
        /// </summary>
        /// <returns> 
        /// A <see href="System.Date">System.Date</see> 
        /// Value type that represents the selection criteria for the date in the format YYYYMMDD,
        /// or DateTime.MinValue while the year, month or day is zero (not specified)
        /// </returns>
        public DateTime Date {
            get { return this._year == 0 || this._month == 0 || this._day == 0 ? DateTime.MinValue : new DateTime(this._year, this._month, this._day); }
            set {
                this._year = value.Year;
                this._month = value.Month;
                this._day = value.Day;
            }
        }

        /// <summary>
        /// Gets or sets the selection criteria for the general ledger financial year 
        /// </summary>
        /// <returns> 
        /// An integer that represents the general ledger criteria for the selected financial year
        /// </returns>
        public int FinancialYear {
            get { return this._year; }
            set {
                if (value < 0) {
                    throw new ArgumentOutOfRangeException();
                }
                this._year = value;
            }
        }

        /// <summary>
        /// Gets or sets the general ledger criteria for the selected period of the selected financial year.
        /// </summary>
        /// <returns> 
        /// An integer that represents the general ledger criteria for the selected financial year period</returns>
        public int FinancialPeriod {
            get { return this._month; }
            set {
                if (value < 0) {
                    throw new ArgumentOutOfRangeException();
                }
                this._month = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the SelectionDTM class
        /// </summary>
        public SelectionDTM()
            : this(0, 0, 0) {
        }

        /// <summary>
        /// Initializes a new instance of the SelectionDTM class to the 
        /// specified year and month.
        /// </summary>
        /// <param name="dateTime">A <see href="System.DateTime">System.DateTime</see> Value Type to represent the selected Date time.</param>
        public SelectionDTM(DateTime dateTime)
            : this(dateTime.Year, dateTime.Month, dateTime.Day) {
        }

        /// <summary>
        /// Initializes a new instance of the SelectionDTM class to the 
        /// specified year and month.
        /// </summary>
        /// <param name="year">The financial year. Use zero for not specified (all financial years).</param>
        /// <param name="period">The financial period. Use zero for not specified (all fnancial periods)</param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Thrown when <paramref name="year"/> is less than zero
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Thrown when <paramref name="period"/> is less than zero
        /// </exception>
        public SelectionDTM(int year, int period)
            : this(year, period, 0) {
        }

        /// <summary>
        /// Initializes a new instance of the SelectionDTM class to the 
        /// specified year, month, and day.
        /// </summary>
        /// <param name="year">The financial year. Use zero for not specified 
        /// (all financial years).</param>
        /// <param name="month">The financial period. Use zero for not specified (all financial periods).</param>
        /// <param name="day">The calendar day. Use zero for not specified (all calendar days).</param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Thrown when <paramref name="year"/> is less than zero
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Thrown when <paramref name="month"/> is less than zero
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Thrown when <paramref name="day"/> is less than zero
        /// </exception>
        public SelectionDTM(int year, int month, int day) {
            if (year < 0) {
                throw new ArgumentOutOfRangeException("year");
            }
            if (month < 0) {
                throw new ArgumentOutOfRangeException("month");
            }
            if (day < 0) {
                throw new ArgumentOutOfRangeException("day");
            }
            this._year = year;
            this._month = month;
            this._day = day;
        }

        /// <summary>
        /// Initializes the property value with a specified parameter
        /// </summary>
        /// <param name="parameter"> A <see href="TALDAVIA.DC.IParameter"> parameter payload</see> object to deserialize</param>
        public void SetParameter(IParameter parameter) {
            if (parameter == null) {
                throw new ArgumentNullException("parameter");
            }
            if (parameter.Scope != ParameterScope.Selection) {
                return;
            }
            if (parameter.Name.EndsWith("datefirst") ||
                parameter.Name.EndsWith("datelast")) {
                this.Date = Convert.ToDateTime(parameter.Value);
            } else if (
                parameter.Name.EndsWith("yearfirst") ||
                parameter.Name.EndsWith("yearlast")) {
                this.FinancialYear = Convert.ToInt32(parameter.Value);
            } else if (
                parameter.Name.EndsWith("periodfirst") ||
                parameter.Name.EndsWith("periodlast")) {
                this.FinancialPeriod = Convert.ToInt32(parameter.Value);
            }
        }

        /// <summary>
        /// Represents the string display for the date selection
        /// </summary>
        /// <returns> A <see href="System.String">System.String</see> representing the date selection</returns>
        public override string ToString() {
            if (this._day != 0) {
                return this.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            } else {
                return string.Format("{0:D4}-{1:D2}", this.FinancialYear, this.FinancialPeriod);
            }
        }

        /// <summary>
        /// The actual year to print
        /// </summary>
        /// <remarks>
        /// <para>
        /// Zero means all years.
        /// </para>
        /// </remarks>
        private int _year;

        /// <summary>
        /// The actual period to print
        /// </summary>
        /// <remarks>
        /// <para>
        /// The range is from 0 to 13 (beyond the regular period of 1 though 12, 13 is the closing period).
        /// Zero means all periods.
        /// </para>
        /// </remarks>
        private int _month;

        /// <summary>
        /// The actual day to print
        /// </summary>
        /// <remarks>
        /// <para> 
        /// Zero means all days.
        /// </para>
        /// </remarks>
        private int _day;
    }
}
