/*
 * Debtors part of ISelection; it only accepts parameters.
 */
namespace TALDAVIA.DC
{
    public interface ISelectionD
    {
        void SetParameter(IParameter parameter);
    }
}
