/*
 * Enums for query selections: input kind, comparison option, and whether matching values are
 * included or excluded.
 */
namespace ERPConnect.Queries
{
    #region Enums Kind
    public enum Kind
    {
        SelectOption,
        Parameter
    }
    #endregion

    #region Enums RangeOption
    public enum RangeOption 
    {
        /// <summary>
        /// Values are implicit from 0, so inserting or reordering members changes their numbers.
        /// </summary>
        Equals,
        NotEquals,
        GreaterThan,
        LessThan,
        GreaterThanOrEqualTo,
        LessThanOrEqualTo,
        Between,
        NotBetween,
        MatchesPattern,
        NotMatchesPattern
    }
    #endregion

    #region Enums Sign
    public enum Sign
    {
        Include,
        Exclude
    }

    #endregion
}    
