/*
 * States a BW loader request can report; UpdatedSuccessfully is 0, Unknown 3.
 */
namespace ERPConnect.BW.Loader
{
    public enum RequestStatus
    {
        UpdatedSuccessfully,
        BeingProcessed,
        IncorrectOrTerminated,
        Unknown
    }
}
