using System;
using System.Data.SqlTypes;

namespace ERPConnect.BW
{
    /// <summary>
    /// Represents the different types of variables that are available in BW.
    /// </summary>
    public enum BWVariableType
    {
        Member = 1,
        Numeric = 2,
        Hierarchy = 3
    }

    public enum BWVariableSelectionType
    {
        Single = 0,
        Interval = 1,
        Complex = 2,
        MultipleSingle= 3
    }
}
