using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    internal static partial class FlickerFreeRichTextBox
    {
        internal static Security CopySecurity(Security security, int key1, char key2)
        {
            return Security.CreateSecurityCopy(security);
        }

        internal static ExpressionColors GetFilterExpressionColors<T0>(T0 grid, int key1, int key2) where T0 : SuperGridControl
        {
            return grid.FilterExpressionColors;
        }
    }
}
