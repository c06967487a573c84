/*
 * Journal entries part of ISelection; it only accepts parameters.
 */
namespace TALDAVIA.DC
{
    public interface ISelectionJE
    {
        void SetParameter(IParameter parameter);
    }
}
