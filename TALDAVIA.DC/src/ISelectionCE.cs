/*
 * Creditor entries part of ISelection; it only accepts parameters.
 */
namespace TALDAVIA.DC
{
    public interface ISelectionCE
    {
        void SetParameter(IParameter parameter);
    }
}
