/*
 * Debtor entries part of ISelection; it only accepts parameters.
 */
namespace TALDAVIA.DC
{
    public interface ISelectionDE
    {
        void SetParameter(IParameter parameter);
    }
}
