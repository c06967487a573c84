/*
 * Creditors part of ISelection; it only accepts parameters.
 */
namespace TALDAVIA.DC
{
    public interface ISelectionC
    {
        void SetParameter(IParameter parameter);
    }
}
