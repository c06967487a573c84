/*
 * Tax codes part of ISelection; it only accepts parameters.
 */
namespace TALDAVIA.DC
{
    public interface ISelectionTC
    {
        void SetParameter(IParameter parameter);
    }
}
