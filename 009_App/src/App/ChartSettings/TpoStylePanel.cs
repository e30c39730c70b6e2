using System.Windows.Forms;
using StockChartDX;

namespace App.ChartSettings
{
	/// <summary>
	/// An editing control for <see cref="TPOParameters"/> instances.
	/// </summary>
	internal sealed partial class TpoStylePanel : PriceStyleSettingsPanel
	{
        /// <summary>
        /// Holds the last non-null parameters passed to SetParameters; GetParameters returns this
        /// same instance after the editors write into it.
        /// </summary>
        private TPOParameters _oldStyle;
        private readonly TpoSettingsForm userControl1;
        private ChartHelpers.SuperTabState tabState = new ChartHelpers.SuperTabState();
    }
}
