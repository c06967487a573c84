/*
 * Journal categories, with Unknown as -1 and the real kinds numbered 1 to 4.
 */
namespace TALDAVIA.DC
{
    public enum JournalType
    {
        Unknown = -1,
        CashBank = 1,
        Purchase = 2,
        Sales = 3,
        General = 4,
    }
}
