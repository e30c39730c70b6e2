// The greeks chart's designer state holder, in no file: its designer creates the controls under `df`, its other
// pieces read the same holder as `sliderHost` (Components = the designer's container, RangeSlider / m_nRangeSlider =
// the range slider). Typed by those uses.
namespace IxroLio.UI
{
    public partial class AbstractPartControl
    {
        internal sealed class PartSettings
        {
            internal System.ComponentModel.IContainer _Components;
            internal System.Windows.Forms.ToolStripMenuItem _editItem;
            internal System.Windows.Forms.ToolStripSeparator Ⴈ;
            internal System.Windows.Forms.ToolStripMenuItem Ⴀ;
            internal System.Windows.Forms.ToolTip Ⴍ;
            internal Nevron.UI.WinForm.Controls.NHRangeSlider Ⴃ;
            internal DevComponents.DotNetBar.PanelEx Ⴅ;

            internal System.ComponentModel.IContainer Components { get => _Components; set => _Components = value; }
            internal Nevron.UI.WinForm.Controls.NHRangeSlider RangeSlider => Ⴃ;
            internal Nevron.UI.WinForm.Controls.NHRangeSlider m_nRangeSlider => Ⴃ;
            internal System.Windows.Forms.ToolStripMenuItem editItem => _editItem;
        }
    }
}

namespace IxroLio.UI.Controls
{
    public partial class CtlStrategyGreeksChart
    {
        private AbstractPartControl.PartSettings df => sliderHost ?? (sliderHost = new AbstractPartControl.PartSettings());

        // the save dialog its designer creates and its save handler reads
        private System.Windows.Forms.SaveFileDialog saveDialog;
    }

    public sealed partial class CtlFuturesTermStructure
    {
        // the leg's delta beside its theta, vega and rho, which the greeks chart reads from the leg directly
        internal static double EffectiveStrategyDelta(galdaLio.Security security)
        {
            return security.Delta;
        }

        // the leg's label and tooltip: its symbol's name (the twin call site in ctlStrategyGreeksChart.2.2 shows the symbol)
        internal static string EffectiveStrategySecurityId(galdaLio.Security security)
        {
            return security.Name;
        }
    }


}

namespace IxroLio.UI.Forms.Portfolio
{
    public partial class FrmPortfolioHistorySettings
    {
        // the time the saved image is named after (as 006's ButtonStyle.AssemblyResolver.GetTimestamp)
        internal static System.DateTime GetTimestamp(int key1, char key2)
        {
            return System.DateTime.Now;
        }
    }
}

namespace App.OptionStrategyEditors
{
    internal partial class DividendsForm
    {
        // the brush the printed title is drawn with (as 015's frmSignalNotification.GetBrush)
        internal static System.Drawing.Brush GetBrush(char key1, char key2)
        {
            return System.Drawing.Brushes.Black;
        }
    }
}

namespace IxroLio.UI
{
    // These bodies are not pinned by any caller (the greeks chart's): they do nothing / return the empty value of their type.
    public partial class AbstractPartControl
    {
        internal static string GetChartSeriesName(galdaLio.Strategies.StrategyContext strategy)
        {
            return string.Empty;
        }

        internal static void PrepareChart(System.Windows.Forms.DataVisualization.Charting.Chart chart, char key1, char key2)
        {
        }
    }
}

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyPropertiesHorizontalSnapshot
    {
        // not pinned by any caller (the greeks chart designer's series border colour)
        internal static System.Drawing.Color ႤႤ(int key1, char key2)
        {
            return System.Drawing.Color.Empty;
        }
    }

    public partial class CtlStrategyMixedLegs
    {
        // decoder key type (named only in typeof by the greeks chart designer)
        internal sealed class LegColorState
        {
        }
    }
}

namespace IxroLio.UI.Forms.Security_Editors
{
    public partial class frmEditDividends
    {
        // decoder key type (named only in typeof by the greeks chart designer)
        internal sealed class a
        {
        }
    }
}
