/*
 * Kinds of BW loader request; SomethingElse (4) covers any other kind.
 */
namespace ERPConnect.BW.Loader
{
    public enum RequestType
    {
        TransactionData,
        MasterDataAttributes,
        Texts,
        Hierarchy,
        SomethingElse
    }

}
