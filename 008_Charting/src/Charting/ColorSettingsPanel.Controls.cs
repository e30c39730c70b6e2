using System.ComponentModel;
using DevComponents.DotNetBar;

namespace Charting
{
    internal sealed partial class ColorSettingsPanel
    {
        /// <summary>
        /// Designer controls and settings pages of StrategySettingsForm.
        /// </summary>
        internal sealed class ControlHolder
        {
            internal IContainer container;
            internal ButtonX OkButton;
            internal ButtonX CancelButton;
            internal SuperTabControl tabControl;
            internal SuperTabControlPanel tabPanel;
            internal SuperTabControlPanel secondTabPanel;
            internal SuperTabItem tabItem;
            internal ChartSettingsPanel ByteTables;
            internal beeUI.ctlFontSelection fontSelector;
            internal SelectChartControl Buffers;
            internal OptimizerSettingsPanel Settings;
        }
    }
}
