/*
 * Dimension part of a general selection, reached through ISelectionGeneral.DimensionDIM. It has
 * ten fixed slots, each an ISelectionFLD with an index and a description.
 */
namespace TALDAVIA.DC
{
    public interface ISelectionDIM
    {
        ISelectionFLD Dimension1 { get; }
        ISelectionFLD Dimension2 { get; }
        ISelectionFLD Dimension3 { get; }
        ISelectionFLD Dimension4 { get; }
        ISelectionFLD Dimension5 { get; }
        ISelectionFLD Dimension6 { get; }
        ISelectionFLD Dimension7 { get; }
        ISelectionFLD Dimension8 { get; }
        ISelectionFLD Dimension9 { get; }
        ISelectionFLD Dimension10 { get; }

        void SetParameter(IParameter parameter);
    }
}
