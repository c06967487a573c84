using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents a selection of year and period
    /// </summary>
    /// <remarks>
    /// <para>
    /// Use this class to specify a year and period pair in parameter selections 
    /// such as <see cref="SelectionGeneral.YearPeriodFirst" /> and <see cref="SelectionGeneral.YearPeriodLast" />. 
    /// An entry is uniquely identified by a year and period pair, where period represents 
    /// month of the year. The default value of the year or period should never be negative.
    /// </para>
    /// <para>
    /// For optional selection purposes, a YearPeriod consisting of only zeros should be assumed to 
    /// be null and therefore the whole range of values are valid. In other words if
    /// the year is zero then all years are valid and zero period means that all periods of a
    /// given year are valid. 
    /// </para>
    /// <para>
    /// In addition, ranges can be specified. In general, the database is likely to contain 
    /// more than 12 periods. In accounting, some systems have *thirteen periods. The extra period
    /// correspond to a closing period that are reserved to close a given year. The closing year
    /// is a pair of transactions, crediting and debiting all the balance accounts. In some rare
    /// instances periods larger than 12 are used for budget transactions or other non-reserved 
    /// characteristics. The key is to understand the database
    /// at hand and be very aware of the periods flexibility provided by Excel or Access. Using a 
    /// period of 999 will return all periods greater or equal to twelve starting from a given year 
    /// or without any year restrictions.
    /// </para>
    /// <para>
    /// Use the IsNullOrEmpty method to ensure the YearPeriod has proper normalization.
    /// The Empty field is provided to ease framework-level validation of fields that represents
    /// an year period.
    /// </para>
    /// </remarks>

    public class YearPeriod
    {
        #region Public & Protected
        /// <summary>
        /// An Empty value that corresponds to an year period consisting of zero values
        /// </summary>
        public static readonly YearPeriod Empty = new YearPeriod(0, 0);

        /// <summary>
        /// Gets a value indicating whether the year period is payload empty or corresponds to a valid instance of Empty.
        /// </summary>
        /// <returns> <c>True</c> if the year period is payload empty or year and perioıd are both equal to zero; otherwise, <c>False</c></returns>
        /// <seealso cref="YearPeriod.Empty"/>
        public bool IsEmpty
        {
            get { return this._year == 0 && this._period == 0; }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the period of the YearPeriod
        /// </summary>
        /// <remarks>
        /// <para>Suppossedly 13 is a closing period and 999 is a range flag used for most of the constructors, a general point of view for using selection period is:</para>
        /// <para>
        /// Zero usually indicates that no periods are included in that year. Otherwise, entries including
        /// zero are closing entries. Positive integer periods other than zero includes adjustement entries
        /// and full fledge period entries.</para> 
        /// <para>One is used to indicate an adjustement entry on December 31st, of the last financial year.</para>
        /// <para>Other periods varies from two to twelve to indicate from February to December.</para>
        /// <para>At times periods includes thirteen, which is usually used to indicate a custom period other
        /// than the standard closing period.</para>
        /// <para>An increasing few periods number array higher or equal to 999 are sometimes used
        /// which means that all periods should be included. In some instances this means monthly statements.
        /// But it usually means all periods.</para>
        /// </remarks>
        /// <returns> An integer that represents the period of the YearPeriod</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Thrown when value is less than zero
        /// </exception>
        public int Period
        {
            get { return this._period; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this._period = value;
            }
        }

        /// <summary>
        /// Gets or sets the year of the YearPeriod
        /// </summary>
        /// <remarks>
        /// <para>Zero usually indicates that no year has been selected, and,
        /// therefore, all valid years are selected. Otherwise, positive integers are only valid.</para>
        /// </remarks>
        /// <returns> An integer that represents the year of the YearPeriod</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Thrown when value is less than zero
        /// </exception>
        public int Year
        {
            get { return this._year; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this._year = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the YearPeriod class with specified year and period
        /// </summary>
        /// <param name="year"> An integer that represents the year of the YearPeriod. Use zero to select all years.</param>
        /// <param name="period"> An integer that represents the period of the YearPeriod. Use zero to select all periods.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Thrown when <paramref name="year"/> is less than zero
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Thrown when <paramref name="period"/> is less than zero
        /// </exception>
        public YearPeriod(int year, int period)
        {
            if (year < 0)
            {
                throw new ArgumentOutOfRangeException("year");
            }
            if (period < 0)
            {
                throw new ArgumentOutOfRangeException("period");
            }
            this._year = year;
            this._period = period;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Determines whether the specified year and period is either null or 
        /// corresponds to a valid instance of empty. 
        /// </summary>
        /// <param name="value"> The <see cref="YearPeriod"/> to test for emptyness.</param>
        /// <returns> <c>True</c> if the specified year and period is either null 
        /// or corresponds to a valid instance of empty; otherwise, <c>False</c>.
        /// </returns>
        public static bool IsNullOrEmpty(YearPeriod value)
        {
            return value == null || value.IsEmpty;
        }
        #endregion
        #region Fields

        private int _year;
        private int _period;
        #endregion
    }
}
