// Members 053's ctlViewHistoryMesh (.3/.4) sets on its charts and no piece holds under these names.
using System;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataChart
    {
        public bool AutoHistoryViewSettings { get; set; }

        public ChartType HistoryViewType { get { return DrawingMode; } set { DrawingMode = value; } }

        public HistoryChartSeries SeriesType { get { return EnabledSeries; } set { EnabledSeries = value; } }

        // the mesh view removes with this what it added with OnOpenZoom
        public event EventHandler OnToggleCheckInformationPanel { add { openZoomHandler += value; } remove { openZoomHandler -= value; } }
    }
}
