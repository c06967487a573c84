/*
 * Journals part of ISelection; it only accepts parameters.
 */
namespace TALDAVIA.DC
{
    public interface ISelectionJ
    {
        void SetParameter(IParameter parameter);
    }
}
