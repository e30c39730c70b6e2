using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    internal sealed partial class HedgingOptionsView
    {
        // The body is in no file of the tree; this is the least its callers need.
        private double RefreshRow(GridRow row, Option option)
        {
            return 0.0;
        }

        internal static DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable GetBackgroundGradient(DevComponents.DotNetBar.Rendering.SuperTabColorTable table, char key1, char key2)
        {
            return table.Background;
        }

        internal static DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable GetControlBoxState(DevComponents.DotNetBar.Rendering.SuperTabColorTable table, int key1, int key2)
        {
            return table.ControlBoxDefault;
        }

        internal static double GetDeltaProtect<T0>(T0 strategy, char key1, int key2) where T0 : StrategyContext
        {
            return strategy.DeltaProtect;
        }

        internal static int GetIdealHeight2(CtlStrategyPropertiesHorizontal properties, int key1, int key2)
        {
            return properties.GetIdealHeight();
        }

        internal static void SetMoveTicks<T0>(T0 move, int ticks, char key1, char key2) where T0 : OrderSmartMove
        {
            move.MoveTicks = ticks;
        }

        internal static void SetTitleAlignment(Title title, ContentAlignment alignment, int key1, char key2)
        {
            title.Alignment = alignment;
        }

        // Not pinned by any caller: each calls it on a chart its designer has just set up, and no file says what more it does.
        internal static void InitializeChart<T0>(T0 chart, char key1, int key2) where T0 : Chart
        {
        }
    }
}
