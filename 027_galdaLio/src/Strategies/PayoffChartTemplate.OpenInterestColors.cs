// The two same-price open-interest colours the payoff template's DPD/OI colour tab (052 ColorSettingsPanels.ColorSettingsPanel)
// shows and writes back; no piece of the template held them.
using System.Drawing;

namespace galdaLio.Strategies
{
	public partial class PayoffChartTemplate
	{
		public Color Perc_OI_SamePriceCallColor { get; set; }

		public Color Perc_OI_SamePricePutColor { get; set; }
	}
}
