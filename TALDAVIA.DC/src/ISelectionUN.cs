/*
 * User names part of ISelection; it only accepts parameters.
 */
namespace TALDAVIA.DC
{
    public interface ISelectionUN
    {
        void SetParameter(IParameter parameter);
    }
}
