using System.Drawing;

namespace galdaLio.Portfolio
{
    // The history colours 053's ctlViewHistoryMesh.Template (ApplyTemplate) reads by names no piece declares; each returns the
    // existing colour of that use. Reading: the history series (0 and 1) as MarkToMarket, the mesh's accent as UnRealized, the
    // chart's back colour (and series 3) as BackgroundTopColor.
    public partial class PortfolioViewHistoryDataSettings
    {
        public Color HistoryColor => MarkToMarket;

        public Color HistoryDataColor => UnRealized;

        public Color BackTransparentColor => BackgroundTopColor;
    }
}
