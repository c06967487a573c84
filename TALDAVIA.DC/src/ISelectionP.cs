/*
 * Periods part of ISelection; it only accepts parameters.
 */
namespace TALDAVIA.DC
{
    public interface ISelectionP
    {
        void SetParameter(IParameter parameter);
    }
}
