using System.Drawing;
using System.Windows.Forms;

// Proxy wrappers that the analysis export panel's designer (AnalysisExportControl.InitializeComponent.cs) and the
// analysis pieces (DpdChartControl, PayoffChartPanel, SymbolGridControl) call and no file holds: each does what its
// name and arguments say, as its twins in other parts do (velroLio ProxyWrappers.SetControlDock, 008 DataEditForm
// GetColumnStyles/SetColumnCount, 009 CtlChartProxies.AddControlToLayout, ...); the trailing int/char arguments are
// obfuscation.
namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class PIEntry
    {
        internal static void SetControlDock<T0>(T0 control, DockStyle dock, int key1, int key2) where T0 : Control
        {
            control.Dock = dock;
        }

        internal static TableLayoutRowStyleCollection GetRowStyles<T0>(T0 panel, int key1, int key2) where T0 : TableLayoutPanel
        {
            return panel.RowStyles;
        }

        internal static void SetControlTabIndex<T0>(T0 control, int index, int key1, int key2) where T0 : Control
        {
            control.TabIndex = index;
        }
    }

    public partial class AddOptionToStrategyEventArgs
    {
        internal static void SetAutoSize<T0>(T0 control, bool autoSize, int key1, int key2) where T0 : Control
        {
            control.AutoSize = autoSize;
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumEntryList
    {
        internal static int AddColumnStyle<T0, T1>(T1 styles, T0 style, int key1, int key2) where T0 : ColumnStyle where T1 : TableLayoutColumnStyleCollection
        {
            return styles.Add(style);
        }
    }

    internal sealed partial class SymbolGridControl
    {
        internal static void AddControlToLayout<T0, T1>(T0 controls, T1 control, int column, int row, int key1, int key2) where T0 : TableLayoutControlCollection where T1 : Control
        {
            controls.Add(control, column, row);
        }
    }
}

namespace IxroLio.Tools
{
    public partial class ctlVolatilityCalculator
    {
        internal static TableLayoutControlCollection GetTableControls<T0>(T0 panel, int key1, int key2) where T0 : TableLayoutPanel
        {
            return panel.Controls;
        }
    }

    public partial class FrmExportSettings
    {
        internal static void SuspendControlLayout<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            control.SuspendLayout();
        }

        internal static void SetPanelRowCount<T0>(T0 panel, int count, int key1, int key2) where T0 : TableLayoutPanel
        {
            panel.RowCount = count;
        }
    }

    public partial class ctlOptionEvaluator
    {
        internal static Control.ControlCollection GetControls<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Controls;
        }
    }
}

namespace IxroLio.Tools.Forms
{
    internal static partial class frmOptionEvaluator
    {
        internal static void SetColumnCount<T0>(T0 panel, int count, int key1, int key2) where T0 : TableLayoutPanel
        {
            panel.ColumnCount = count;
        }
    }

    public partial class frmAnalysisChartSettings
    {
        internal static void ApplyColumnSpan<T0, T1>(T1 panel, T0 control, int span, int key1, int key2) where T0 : Control where T1 : TableLayoutPanel
        {
            panel.SetColumnSpan(control, span);
        }
    }
}
