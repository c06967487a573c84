/*
 * One selectable field: an index with a description, settable by parameter.
 */
namespace TALDAVIA.DC
{
    public interface ISelectionFLD
    {
        int Index { get; set; }

        string Description { get; set; }

        void SetParameter(IParameter parameter);
    }
}
