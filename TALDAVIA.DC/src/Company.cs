/*
 * Holds one bookkeeping company's details and its list of financial periods, with lookups that
 * fall back to whole calendar-year periods. Derived classes fill Periods and override Import and
 * the dimension lists; the base versions do nothing, return empty lists or throw. FindPeriod
 * matches by date, while FindHighPeriod, FindLowPeriod and GetPeriod match by financial year and
 * period number. Those three build a synthetic 1 January to 31 December period whenever the list
 * has nothing usable. Empty is a shared placeholder that IsEmpty recognises by reference.
 */
using System;
using System.Collections.Generic;

namespace TALDAVIA.DC
{
    /// <summary>
    /// ICompany. Implementation of the Company class.
    /// </summary>
    public class Company : ICompany
    {
        #region Static Members

        /// <summary>
        /// Shared placeholder company; IsEmpty compares against this exact instance, so a
        /// separately created Company with the same default values is not empty.
        /// </summary>
        public static readonly ICompany Empty = new Company();

        #endregion Static Members

        /// <summary>
        /// Starts as the shared empty connection; only derived classes can replace it, through the
        /// protected Connection setter.
        /// </summary>
        protected IConnection _connection = TALDAVIA.DC.Connection.Empty;
        protected string _id = string.Empty;
        protected string _location = string.Empty;
        protected string _name = string.Empty;

        protected int _auditfileVersion = 0;
        /// <summary>
        /// Null until assigned. FindPeriod accepts null, but FindHighPeriod, FindLowPeriod and
        /// GetPeriod read Count first, so Periods must be set before they are called.
        /// </summary>
        protected IList<Period> _periods = null; 
        protected int _actualFinancialYear;
        protected int _actualFinancialPeriod;
        protected int _lowFinancialYear;
        protected int _highFinancialYear;
        protected DateTime _financialYearStartDate;
        protected DateTime _financialYearEndDate;
        protected DateTime _dateOpenBalance;
        protected DateTime _dateAPAR;
        protected IList<string> _dimensionNames = null;
        protected IList<Dimension> _dimensionsInfo = null;


        #region Constructors

        /// <summary>
        /// Defaults come from the clock at construction: the actual period is the current month (1
        /// to 12) and the actual year is the current year. The opening balance date is 1 January
        /// and DateAPAR is 31 December of that year. DateTime.MinValue leaves both financial-year
        /// bounds unset, and the low and high financial years stay 0.
        /// </summary>
        protected Company()
        {
            FinancialYearStartDate = DateTime.MinValue;
            FinancialYearEndDate = DateTime.MinValue;
            ActualFinancialPeriod = DateTime.Now.Month;
            ActualFinancialYear = DateTime.Now.Year;
            DateOpenBalance = new DateTime(DateTime.Now.Year, 1, 1);
            DateAPAR = new DateTime(DateTime.Now.Year, 12, 31);
        }

        #endregion Constructors

        #region Public

        public bool IsEmpty
        {
            get { return object.ReferenceEquals(this, Empty); }
        }

        public IConnection Connection
        {
            get { return _connection; }
            protected set { _connection = value; }
        }

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Description
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public int AuditfileVersion
        {
            get { return _auditfileVersion; }
            set { _auditfileVersion = value; }
        }
        public IList<Period> Periods
        {
            get { return _periods; }
            set { _periods = value; }
        }
        public int ActualFinancialYear
        {
            get { return _actualFinancialYear; }
            set { _actualFinancialYear = value; }
        }
        public int ActualFinancialPeriod
        {
            get { return _actualFinancialPeriod; }
            set { _actualFinancialPeriod = value; }
        }
        public int HighFinancialYear
        {
            get { return _highFinancialYear; }
            set { _highFinancialYear = value; }
        }
        public int LowFinancialYear
        {
            get { return _lowFinancialYear; }
            set { _lowFinancialYear = value; }
        }
        public DateTime FinancialYearStartDate 
        {
            get { return _financialYearStartDate; }
            set { _financialYearStartDate = value; }
        }
        public DateTime FinancialYearEndDate 
        {
            get { return _financialYearEndDate; }
            set { _financialYearEndDate = value; }
        }
        public DateTime DateOpenBalance
        {
            get { return _dateOpenBalance; }
            set { _dateOpenBalance = value; }
        }
        public DateTime DateAPAR
        {
            get { return _dateAPAR; }
            set { _dateAPAR = value; }
        }

        /// <summary>
        /// Builds a new empty list on every call, so adding to the result changes nothing; the same
        /// holds for DimensionsInfoList unless a derived class overrides them.
        /// </summary>
        public virtual IList<string> DimensionNames
        {
            get { return new List<string>(); }
        }

        public virtual IList<Dimension> DimensionsInfoList
        {
            get { return new List<Dimension>(); }
        }
        #endregion Public

        #region Private

        /// <summary>
        /// Does nothing here and leaves Periods as it is; derived classes override it to fill
        /// Periods.
        /// </summary>
        public virtual void ReadPeriodTable()
        {
            // read periodtable from database
            // should be implemented in derived classes!
        }

        #endregion Private

        #region Public methods

        /// <summary>
        /// Scans in list order and returns the first period whose DateBegin and DateEnd enclose dt,
        /// with both bounds inclusive and time of day included. It returns Period.Empty when
        /// Periods is null or nothing matches, and never builds a fallback.
        /// </summary>
        public Period FindPeriod(DateTime dt)
        {
            if (Periods != null)
            {
                for (int i = 0; i < Periods.Count; i++)
                {
                    if (dt >= Periods[i].DateBegin && dt <= Periods[i].DateEnd)
                    {
                        return Periods[i];
                    }
                }
            }

            return Period.Empty;
        }

        /// <summary>
        /// Returns the period of year with the largest FinancialPeriod, taking the first one on
        /// ties. maxPeriod only numbers the fallback built for an empty list; the fallback for a
        /// year that has no periods is always numbered 12. Example: periods 1 to 13 for year Y give
        /// 13, and an empty list with maxPeriod 4 gives a calendar-year period numbered 4.
        /// </summary>
        public Period FindHighPeriod(int year, int? maxPeriod = null)
        {
            // Sentinel below any real period number; still -1 after the loop means the year has no
            // periods.
            int highestPeriod = -1;
            Period period = Period.Empty;
            try
            {
                if (Periods.Count == 0)
                {
                    Period noPeriod = new Period();
                    noPeriod.DateBegin = new DateTime(year, 1, 1);
                    noPeriod.DateEnd = new DateTime(year, 12, 31);
                    if (!maxPeriod.HasValue)
                    {
                        noPeriod.FinancialPeriod = 12;
                    }
                    else
                    {
                        noPeriod.FinancialPeriod = maxPeriod.Value;
                    }

                    noPeriod.FinancialYear = year;
                    noPeriod.Type = PeriodType.Regular;
                    return noPeriod;
                }
                else
                {
                    for (int i = 0; i < Periods.Count; i++)
                    {
                        if (year == Periods[i].FinancialYear)
                        {
                            if (Periods[i].FinancialPeriod > highestPeriod)
                            {
                                highestPeriod = Periods[i].FinancialPeriod;
                                period = Periods[i];
                            }
                        }
                    }
                    if (highestPeriod == -1)
                    {
                        return new Period()
                        {
                            DateBegin = new DateTime(year, 1, 1),
                            DateEnd = new DateTime(year, 12, 31),
                            FinancialPeriod = 12,
                            FinancialYear = year,
                            Type = PeriodType.Regular
                        };
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including a null Periods or a year that DateTime rejects, surfaces
                // as ConnectorException with the original as inner exception; FindLowPeriod does
                // the same.
                throw new ConnectorException(e.Message, e);
            }

            return period;
        }
        /// <summary>
        /// Mirror of FindHighPeriod for the smallest FinancialPeriod, taking the first one on ties.
        /// Both fallbacks are numbered 1. Example: periods 0 to 12 for year Y give period 0.
        /// </summary>
        public Period FindLowPeriod(int year)
        {
            // 999 is both the starting minimum and the not-found marker, so a period numbered 999
            // or more is never chosen and the year falls back as if it had none.
            int lowestPeriod = 999;
            Period period = Period.Empty;
            try
            {
                if (Periods.Count == 0)
                {
                    return new Period()
                    {
                        DateBegin = new DateTime(year, 1, 1),
                        DateEnd = new DateTime(year, 12, 31),
                        FinancialPeriod = 1,
                        FinancialYear = year,
                        Type = PeriodType.Regular
                    };
                }
                else
                {
                    for (int i = 0; i < Periods.Count; i++)
                    {
                        if (year == Periods[i].FinancialYear)
                        {
                            if (Periods[i].FinancialPeriod < lowestPeriod)
                            {
                                lowestPeriod = Periods[i].FinancialPeriod;
                                period = Periods[i];
                            }
                        }
                    }
                    if (lowestPeriod == 999)
                    {
                        return new Period()
                        {
                            DateBegin = new DateTime(year, 1, 1),
                            DateEnd = new DateTime(year, 12, 31),
                            FinancialPeriod = 1,
                            FinancialYear = year,
                            Type = PeriodType.Regular
                        };
                    }
                }
            }
            catch (Exception e)
            {
                throw new ConnectorException(e.Message, e);
            }

            return period;
        }

        /// <summary>
        /// Looks up an exact year and period number. An empty list yields a calendar-year period
        /// carrying the requested number. With a non-empty list, a miss on period 0 returns
        /// FindLowPeriod(year), and any other miss returns period 12. Example: GetPeriod(Y, 14)
        /// where only 1 to 12 exist returns a calendar-year period numbered 12. Exceptions here are
        /// not wrapped in ConnectorException.
        /// </summary>
        public Period GetPeriod(int year, int period)
        {
            if (Periods.Count == 0)
            {
                return new Period()
                {
                    DateBegin = new DateTime(year, 1, 1),
                    DateEnd = new DateTime(year, 12, 31),
                    FinancialPeriod = period,
                    FinancialYear = year,
                    Type = PeriodType.Regular
                };
            }
            else
            {
                for (int i = 0; i < Periods.Count; i++)
                {
                    if (year == Periods[i].FinancialYear)
                    {
                        if (Periods[i].FinancialPeriod == period)
                        {
                            return Periods[i];
                        }
                    }
                }
                if (period == 0)
                {
                    return FindLowPeriod(year);
                }
                else
                {
                    return new Period()
                    {
                        DateBegin = new DateTime(year, 1, 1),
                        DateEnd = new DateTime(year, 12, 31),
                        FinancialPeriod = 12,
                        FinancialYear = year,
                        Type = PeriodType.Regular
                    };
                }
            }
        }

        #endregion Public methods

        /// <summary>
        /// The base version always throws a plain Exception, so a derived class must override it
        /// before Import can be called.
        /// </summary>
        public virtual ICompanyReader Import(ISelection selection, ImportProgressCallback progressCallback)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override string ToString()
        {
            return ID;
        }

        #region IDisposable

        /// <summary>
        /// Standard dispose pattern: Dispose runs Dispose(true) and then suppresses finalization,
        /// while the finalizer passes false. The base Dispose(bool) releases nothing.
        /// </summary>
        ~Company()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion IDisposable
    }
}
