/*
 * Ledger accounts part of ISelection; it only accepts parameters.
 */
namespace TALDAVIA.DC
{
    public interface ISelectionLA
    {
        void SetParameter(IParameter parameter);
    }
}
