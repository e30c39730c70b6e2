using System.ComponentModel;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar;

namespace DataFeed
{
    internal static partial class SecurityTypeConverter
    {
        /// <summary>The controls of FrmSelectMultiAssetChart.</summary>
        internal struct ControlSet
        {
            public IContainer Components;
            public ButtonX Button;
            public PanelEx Panel;
            public HandleRef Handle;
            public IChartSource ChartSource;
            public App.Charting.ChartSourceAssetsSettingsPanel Data;
        }
    }
}
