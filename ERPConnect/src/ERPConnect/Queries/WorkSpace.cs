/*
 * Picks the query area; StandardArea is 0, the default when unset.
 */
namespace ERPConnect.Queries
{
    #region Enums WorkSpace
    public enum WorkSpace
    {
        StandardArea,
        GlobalArea
    }
    #endregion
}
