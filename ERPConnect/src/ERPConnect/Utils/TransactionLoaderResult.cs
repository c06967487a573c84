/*
 * Option enums for running transactions: dialog display, update mode, and single versus multiple
 * transactions.
 */
using System;

namespace ERPConnect.Utils
{
    #region Enums TransactionDialogMode
    public enum TransactionDialogMode
    {
        /// <summary>
        /// ShowAll is 0, so it is the value of an unset field.
        /// </summary>
        ShowAll,
        ShowOnlyErrors,
        Background
    }

    #endregion

    #region Enums TransactionUpdateMode
    public enum TransactionUpdateMode
    {
        Asynchronous,
        Synchronous,
        Local
    }
    #endregion

    #region Enums TransactionType
    public enum TransactionType
    {
        Single,
        Multiple
    }
    #endregion
}
