/*
 * Journal entry dimensions part of ISelection; it only accepts parameters.
 */
namespace TALDAVIA.DC
{
    public interface ISelectionJD
    {
        void SetParameter(IParameter parameter);
    }
}
