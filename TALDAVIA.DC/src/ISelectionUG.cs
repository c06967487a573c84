/*
 * User group names part of ISelection; it only accepts parameters.
 */
namespace TALDAVIA.DC
{
    public interface ISelectionUG
    {
        void SetParameter(IParameter parameter);
    }
}
