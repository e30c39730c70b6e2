// The proxies and decoder key types the daily realized grid (CtlDailyRealizedGeneric) calls on other classes, in no file;
// written from its calls. The grid-option setters are key-switched and no call pins what they set: they do nothing.
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Forms.Portfolio
{
    public partial class FrmPortfolioHistorySettings
    {
        // unpinned keys: nothing is set
        internal static void SetPanelOption<T0>(T0 panel, bool value, char key1, int key2) where T0 : GridPanel
        {
        }
    }
}

namespace IxroLio.UI.Forms.Securities
{
    public partial class TShortPutExercisePosition
    {
        // unpinned keys: nothing is set
        internal static void SetContainerOption<T0>(T0 container, bool value, char key1, char key2) where T0 : GridContainer
        {
        }
    }
}

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmUnderlyingInfo
    {
        // the grid column a column tag describes
        internal static object CreateGridColumn<T0>(T0 columnTag, char key1, char key2) where T0 : beeUI.GenericColumnTag
        {
            return columnTag.GetColum();
        }
    }
}

namespace IxroLio.UI.Forms.Security_Editors
{
    public partial class frmEditOption
    {
        // unpinned keys: nothing is set
        internal static void SetPanelFlag<T0>(T0 panel, bool value, char key1, char key2) where T0 : GridPanel
        {
        }
    }
}

namespace IxroLio.UI
{
    public static partial class SerializationSupport
    {
        // unpinned keys: nothing is set
        internal static void SetControlFlag<T0>(T0 grid, bool value, int key1, char key2) where T0 : SuperGridControl
        {
        }
    }
}

namespace App.OptionStrategyEditors
{
    internal sealed partial class DividendsEditor
    {
        // unpinned keys: nothing is set
        internal static void ApplyPanelOptions<T0>(T0 panel, bool value, char key1, int key2) where T0 : GridPanel
        {
        }
    }
}

namespace App.MarketSessions
{
    internal sealed partial class BrokerAccountsPanel
    {
        internal static void CreateGridRowCells<T0, T1>(T0 row, T1 panel) where T0 : GridRow where T1 : GridPanel
        {
            row.CreateCells(panel);
        }
    }
}

namespace IxroLio.UI.Resources
{
    internal static partial class CtlFuturesTermStructure
    {
        // releases a collapsed row's nested panel
        internal static void ReleaseContainer<T0>(T0 container) where T0 : GridContainer
        {
            container.Dispose();
        }
    }

    // decoder key type (named only in typeof)
    internal sealed partial class FrmAnalysisOutputSetup
    {
    }
}

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlFuturesTermStructure
    {
        internal static void ClearContainer<T0>(T0 panel, char key1, int key2) where T0 : GridPanel
        {
            panel.Rows.Clear();
        }
    }

    public partial class CtlStrategyGreeksChart
    {
        internal static void ApplyPanelFont<T0>(T0 panel, Font font, char key1, int key2) where T0 : GridPanel
        {
            panel.DefaultVisualStyles.CellStyles.Default.Font = font;
        }

        // decoder key type (named only in typeof here; the left-out ctlStrategyGreeksChart.2.2 uses it as an enum)
        internal enum RangeMode
        {
            // The members the greeks chart's .2, .3 and .4 select (the enum's own file is in no part)
            None, TotalExtended, Stacked, TotalOnly, Full, Unchanged, Default, FourPoints, Keep, FollowEnd, LastPoints
        }
    }

    public sealed partial class CtlPortfolioHistoryDataChart
    {
        public partial class ChartStatus
        {
            internal static void BuildGridColumns<T0>(T0 panel, object[] additionalParameters, int key1, int key2) where T0 : GridPanel
            {
                galdaLio.Strategies.DailyRealizedDividend.CreateGridColumns(panel, additionalParameters);
            }
        }
    }
}
