/*
 * Ledger account categories numbered 1 to 7, with Unknown as -1.
 */
namespace TALDAVIA.DC
{
    public enum LedgerAccountType
    {
        Unknown = -1,
        BalanceSheet=1,
        IncomeStatement=2,
        Assets=3,
        Liabilities=4,
        Equity=5,
        Revenues=6,
        Expenses=7,
    }
}
