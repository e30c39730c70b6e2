using System.Drawing;

namespace PortfolioCharts
{
    // The keyed colour SimulationAnalysisView(.3/.Designer),
    // GridPartControl.ControlBuilding and other portfolio window files take from this form, which no file holds: keys 12 give the black of a
    // light canvas (as GetDefaultColor), 13 the red first band of SimulationAnalysisView.Surface's rainbow palette (as
    // the twin PortfolioAnalysisControl.Surface starts it with RenameDialog.PickColor's red).
    internal sealed partial class HedgeSettingsForm
    {
        internal static Color GetDefaultColor(int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 12: return Color.Black;
                case 13: return Color.Red;
                default: return default(Color);
            }
        }
    }
}
