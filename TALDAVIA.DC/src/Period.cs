using System;
using System.Collections.Generic;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Defines a period element in an accounting software
    /// </summary>
    /// 
    ///<remarks>
    ///A period is a time interval (such as one or more days, weeks or months in which business affairs are conducted.
    ///The time period represented by the object can be defined using three different calendar types:\n
    ///<list type="bullet">
    ///  <item ><description>Calendar</description></item>
    ///  <item><description>Financial</description></item>
    ///  <item><description>Budget</description></item>
    ///</list>
    ///</remarks>
    /// <seealso cref="PeriodType"/>
    public class Period : Entity<int>
    {
        #region Public & Protected

        /// <summary>The maximum valid Period date value. This field is read-only</summary>
        public static readonly DateTime MaxValue = new DateTime(9999, 12, 31);

        /// <summary>The smallest valid Period date value. This field is read-only</summary>
        public static readonly DateTime MinValue = new DateTime(1753, 1, 1);

        /// <summary>
        /// Enum value for an empty period
        /// </summary>
        /// <returns> A Period instance </returns>
        public static readonly Period Empty = new Period() { DateBegin = MinValue, DateEnd = MaxValue };
        #endregion

        #region Properties
        public PeriodType Type { get; set; }
        public string Description { get; set; }
        /// <summary>Gets or sets the starting date of the period. Earliest Supported Date = 1/1/1753</summary>
        /// <returns> A date type value which represents the starting date of the period </returns>
        public DateTime DateBegin
        {
            get { return this._begin; }
            set { this._begin = value; }
        }

        /// <summary>Gets or sets the ending date of the period. Latest Supported Date = 12/31/9999</summary>
        /// <returns> A date type value which represents the ending date of the period </returns>
        public DateTime DateEnd
        {
            get { return this._end; }
            set { this._end = value; }
        }

        public int FinancialYear { get; set; }
        public int FinancialPeriod { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the Period class
        /// </summary>
        public Period()
        {
            this.Type = PeriodType.Unknown;
            this._begin = MinValue;
            this._end = MaxValue;
            this.FinancialYear = 0;
            this.FinancialPeriod = 0;
        }
        #endregion

        #region Fields

        private DateTime _begin;
        private DateTime _end;
        #endregion
    }

    /// <summary>
    /// Sorts Period objects according the begin dates then according to the period type
    /// (i.e. financial period-year, budget period-year, calendar period-year).
    /// </summary>
    public class PeriodBeginDateComparer : IComparer<Period>
    {
        #region IComparer<Period> Members

        /// <summary>
        /// Compares two Period objects by sorting according the begin dates or according to the 
        /// period end year or period of a financial period-year, budget period-year, or calendar period-year.
        /// </summary>
        /// <param name="aP">First Period to compare</param>
        /// <param name="aQ">Second Period to Compare</param>
        /// <returns> 
        /// An integer that represents the ascending result of comparisons below:
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// if they have the same date begin or
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// if one begin date is larger than the other by the order Calendar-Financial-Budget.
        /// </description>
        /// </item>
        ///</list>
        ///</returns>
        public int Compare(Period aP, Period aQ)
        {
            int result = aP.DateBegin.CompareTo(aQ.DateBegin);
            if (result == 0)
            {
                result = (int)aP.Type - (int)aQ.Type;
            }
            return result;
        }

        #endregion

        #region Static

        ///<summary>Default IComparer implementation for Period objects</summary>
        ///<returns>An IComparer that implements PeriodBeginDateComparer that sorts syscal or calendar-financial-budget periods begin dates.</returns>
        public static readonly IComparer<Period> Default = new PeriodBeginDateComparer();

        #endregion
    }

    /// <summary>
    /// Sorts Period objects according the ending year then according to the period of a financial period-year, 
    /// budget period-year, or calendar period-year.
    /// </summary>
    public class PeriodFinancialYearPeriodComparer : IComparer<Period>
    {
        #region IComparer<Period> Members

        /// <summary>
        /// Compares two Period objects by sorting according the ending dates or according to the 
        /// period end year or period of a financial period-year, budget period-year, or calendar period-year.
        /// </summary>
        /// <param name="aP">First Period to compare</param>
        /// <param name="aQ">Second Period to Compare</param>
        /// <returns> 
        /// An integer that represents the ascending result of comparisons below:
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// if they have the same financial year or
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// if one ending year is larger than the other or
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// if one financial period is larger than the other 
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// if they have the same financial period or one financial penod is larger, then the period type
        /// </description>
        /// </item>
        ///</list>
        ///</returns>
        public int Compare(Period aP, Period aQ)
        {
            int res = aP.FinancialYear - aQ.FinancialYear;
            if (res == 0)
            {
                res = aP.FinancialPeriod - aQ.FinancialPeriod;
                if (res == 0)
                {
                    res = (int)aP.Type - (int)aQ.Type;
                }
            }
            return res;
        }
        #endregion
        #region Static

        ///<summary>Default IComparer implementation for Period objects</summary>
        public static readonly IComparer<Period> Default = new PeriodFinancialYearPeriodComparer();

        #endregion
    }
}
