// The three chart-event delegates of ctlSpreadViewComplete that its pieces and the spread charts (SpreadChartView2,
// SpreadChartControl, SpreadChartControl2/3) name and that no file holds: their signatures are those of the
// handlers the view passes (SaveStateAndWait, UpdatePanelsForSender, ResetPanelsForSender).
namespace lorriTix
{
    public partial class ctlSpreadViewComplete
    {
        public delegate void TGenericChartOnMouseMove(object sender, double X, double Y);

        public delegate void TGenericChartZoomIn(object sender, double min, double max);

        public delegate void TGenericChartResetZoom(object sender);
    }
}
