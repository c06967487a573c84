using System;
using System.Collections.Generic;
using System.Linq;
using TALDAVIA.DC;
using Xunit;

namespace Backend.Tests.DC
{
    internal class PeriodCompany : Company
    {
        public PeriodCompany(IList<Period> periods)
        {
            Periods = periods;
        }

        // Twelve months of 2020 and a closing period 13 on the last day.
        public static PeriodCompany Year2020()
        {
            List<Period> periods = Enumerable.Range(1, 12).Select(m => new Period
            {
                FinancialYear = 2020,
                FinancialPeriod = m,
                DateBegin = new DateTime(2020, m, 1),
                DateEnd = new DateTime(2020, m, DateTime.DaysInMonth(2020, m)),
            }).ToList();
            periods.Add(new Period { FinancialYear = 2020, FinancialPeriod = 13, DateBegin = new DateTime(2020, 12, 31), DateEnd = new DateTime(2020, 12, 31) });
            return new PeriodCompany(periods);
        }
    }

    public class CompanyPeriodTests
    {
        [Fact]
        public void FindPeriod_matches_by_date_and_gives_Empty_otherwise()
        {
            Company company = PeriodCompany.Year2020();
            Assert.Equal(3, company.FindPeriod(new DateTime(2020, 3, 31)).FinancialPeriod);
            Assert.Equal(12, company.FindPeriod(new DateTime(2020, 12, 31)).FinancialPeriod);
            Assert.Same(Period.Empty, company.FindPeriod(new DateTime(2021, 1, 1)));
            Assert.Same(Period.Empty, new PeriodCompany(null).FindPeriod(DateTime.Today));
        }

        [Fact]
        public void High_low_and_exact_lookups_use_the_year_periods()
        {
            Company company = PeriodCompany.Year2020();
            Assert.Same(company.Periods[12], company.FindHighPeriod(2020));
            Assert.Same(company.Periods[0], company.FindLowPeriod(2020));
            Assert.Same(company.Periods[4], company.GetPeriod(2020, 5));
            Assert.Same(company.Periods[0], company.GetPeriod(2020, 0));
        }

        public static IEnumerable<object[]> Fallbacks()
        {
            Company year2020 = PeriodCompany.Year2020();
            Company none = new PeriodCompany(new List<Period>());
            yield return new object[] { year2020.FindHighPeriod(2019, 4), 2019, 12 };
            yield return new object[] { year2020.FindLowPeriod(2019), 2019, 1 };
            yield return new object[] { year2020.GetPeriod(2020, 14), 2020, 12 };
            yield return new object[] { none.FindHighPeriod(2021, 4), 2021, 4 };
            yield return new object[] { none.FindHighPeriod(2021), 2021, 12 };
            yield return new object[] { none.FindLowPeriod(2021), 2021, 1 };
            yield return new object[] { none.GetPeriod(2021, 7), 2021, 7 };
        }

        [Theory]
        [MemberData(nameof(Fallbacks))]
        public void Missing_years_fall_back_to_a_calendar_year_period(Period period, int year, int number)
        {
            Assert.Equal(year, period.FinancialYear);
            Assert.Equal(number, period.FinancialPeriod);
            Assert.Equal(new DateTime(year, 1, 1), period.DateBegin);
            Assert.Equal(new DateTime(year, 12, 31), period.DateEnd);
            Assert.Equal(PeriodType.Regular, period.Type);
        }

        [Fact]
        public void High_and_low_lookups_without_periods_throw_ConnectorException()
        {
            Company company = new PeriodCompany(null);
            Assert.IsType<NullReferenceException>(Assert.Throws<ConnectorException>(() => company.FindHighPeriod(2020)).InnerException);
            Assert.IsType<NullReferenceException>(Assert.Throws<ConnectorException>(() => company.FindLowPeriod(2020)).InnerException);
        }
    }

    public class SelectionTests
    {
        private static Parameter P(string name, object value, ParameterScope scope = ParameterScope.Selection)
        {
            return new Parameter { Name = name, Value = value, Scope = scope };
        }

        [Fact]
        public void SetParameters_routes_by_prefix_and_fills_the_general_selection()
        {
            Company company = PeriodCompany.Year2020();
            Selection selection = new Selection();
            selection.SetParameters(new IParameter[]
            {
                P("company", company),
                P("yearfirst", 2020), P("periodfirst", 3), P("yearlast", 2021), P("periodlast", 2),
                P("datefirst", new DateTime(2020, 3, 1)), P("usedate", true),
                P("dateapar", new DateTime(2020, 12, 31)), P("checkdate", new DateTime(2020, 6, 30)),
                P("gl.yearfirst", 2019), P("gl.periodlast", 11),
                P("dimension1", null, ParameterScope.Connection),
            });

            Assert.Same(company, selection.Company);
            Assert.Equal(12, selection.Parameters.Count());
            ISelectionGeneral general = selection.General;
            Assert.Equal(2020, general.YearPeriodFirst.Year);
            Assert.Equal(3, general.YearPeriodFirst.Period);
            Assert.Equal(2021, general.YearPeriodLast.Year);
            Assert.Equal(2, general.YearPeriodLast.Period);
            Assert.Equal(new DateTime(2020, 3, 1), general.DateFirst);
            Assert.True(general.UseDate);
            Assert.False(general.ImportOpeningBalance);
            Assert.Equal(new DateTime(2020, 12, 31), general.DateAPAR);
            Assert.Equal(new DateTime(2020, 6, 30), ((SelectionAP)selection.AccountsPayable).DetailCheckDate);
            Assert.Equal(new DateTime(2020, 6, 30), ((SelectionAR)selection.AccountsReceivable).DetailCheckDate);
            Assert.Equal(2019, selection.GeneralLedger.First.FinancialYear);
            Assert.Equal(11, selection.GeneralLedger.Last.FinancialPeriod);
            Assert.Equal(DateTime.MinValue, selection.GeneralLedger.First.Date);   // no day given
        }

        [Fact]
        public void A_routed_parameter_updates_the_selection_when_its_value_changes()
        {
            Selection selection = new Selection();
            selection.SetParameter(P("yearlast", 2021));
            Parameter year = P("yearfirst", 2020);
            selection.SetParameter(year);
            year.Value = 2018;
            Assert.Equal(2018, selection.General.YearPeriodFirst.Year);
            Assert.Equal(2021, selection.General.YearPeriodLast.Year);

            Parameter other = P("yearlast", 2020, ParameterScope.Connection);
            selection.SetParameter(other);
            Assert.Null(other.OnUpdate);
        }

        [Fact]
        public void Company_financial_year_dates_override_the_date_parameters()
        {
            Company company = PeriodCompany.Year2020();
            company.FinancialYearStartDate = new DateTime(2020, 4, 1);
            company.FinancialYearEndDate = new DateTime(2021, 3, 31);
            company.ActualFinancialYear = 2021;
            Selection selection = new Selection();
            selection.SetParameter(P("company", company));
            Parameter first = P("datefirst", new DateTime(2020, 1, 1));
            selection.SetParameter(first);
            selection.SetParameter(P("datelast", new DateTime(2020, 12, 31)));
            Parameter yearFirst = P("yearfirst", 2021);
            selection.SetParameter(yearFirst);

            Assert.Equal(new DateTime(2020, 4, 1), first.Value);
            Assert.Equal(2020, yearFirst.Value);
            Assert.Equal(new DateTime(2020, 4, 1), selection.General.DateFirst);
            Assert.Equal(new DateTime(2021, 3, 31), selection.General.DateLast);
        }

        [Fact]
        public void Null_parameters_are_rejected()
        {
            Selection selection = new Selection();
            Assert.Throws<ArgumentNullException>(() => selection.SetParameter(null));
            Assert.Throws<ArgumentNullException>(() => selection.SetParameters(null));
            Assert.Throws<ArgumentNullException>(() => selection.General.SetParameter(null));
        }

        [Fact]
        public void SelectionGeneral_year_and_period_bounds()
        {
            SelectionGeneral general = new SelectionGeneral { YearPeriodFirst = new YearPeriod(2019, 0), YearPeriodLast = new YearPeriod(2021, 6) };
            Assert.Equal(0, general.FirstPeriodInYear(2019));
            Assert.True(general.ImportOpeningBalance);
            Assert.Equal(0, general.FirstPeriodInYear(2020));
            Assert.Equal(999, general.LastPeriodInYear(2020));
            Assert.Equal(6, general.LastPeriodInYear(2021));
            Assert.Equal(2019, general.FirstYear());
            Assert.Equal(2021, general.LastYear());

            general.YearPeriodLast = new YearPeriod(0, 0);
            Assert.Equal(2019, general.LastYear());
            Assert.True(YearPeriod.IsNullOrEmpty(YearPeriod.Empty));
            Assert.True(YearPeriod.IsNullOrEmpty(new YearPeriod(0, 0)));
            Assert.False(YearPeriod.IsNullOrEmpty(new YearPeriod(0, 1)));
        }
    }

    public class ParameterTests
    {
        [Theory]
        [InlineData(ParameterType.StringList, 1, "Monthly")]
        [InlineData(ParameterType.Dimension, 0, "Daily")]
        [InlineData(ParameterType.Number, 12, "12")]
        [InlineData(ParameterType.String, null, "")]
        public void ValueString_renders_the_value_by_type(ParameterType type, object value, string expected)
        {
            Parameter parameter = new Parameter { Type = type, Value = value, Default = new List<string> { "Daily", "Monthly" } };
            Assert.Equal(expected, parameter.ValueString);
        }

        [Fact]
        public void ValueString_writes_dates_as_year_month_day()
        {
            Assert.Equal("2020-03-01", new Parameter { Type = ParameterType.DateTime, Value = new DateTime(2020, 3, 1, 13, 5, 0) }.ValueString);
        }

        [Fact]
        public void Find_by_name_or_type_returns_the_first_match_or_Empty()
        {
            IParameter[] parameters =
            {
                new Parameter { Name = "Host", Type = ParameterType.SQLServer },
                new Parameter { Name = "host", Type = ParameterType.String },
                new Parameter { Name = "Password", Type = ParameterType.Password },
            };
            Assert.Same(parameters[0], Parameter.Find(parameters, "HOST"));
            Assert.Same(parameters[2], Parameter.Find(parameters, ParameterType.Password));
            Assert.True(Parameter.Find(parameters, "port").IsEmpty);
            Assert.True(Parameter.Find(parameters, ParameterType.Company).IsEmpty);
            Assert.False(new Parameter().IsEmpty);
        }

        [Fact]
        public void Clone_copies_the_value_and_shares_the_update_handler()
        {
            int updates = 0;
            Parameter original = new Parameter { Name = "yearfirst", Value = 2020, Scope = ParameterScope.Selection };
            original.OnUpdate = p => updates++;
            IParameter clone = original.Clone();
            Assert.NotSame(original, clone);
            Assert.Equal("yearfirst", clone.Name);
            Assert.Equal(2020, clone.Value);

            clone.Value = 2021;
            Assert.Equal(2020, original.Value);
            Assert.Equal(1, updates);
        }
    }
}
