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
    internal sealed partial class HedgingSettingsPanel
    {
        // The body is in no file of the tree; this is the least its callers need.
        private void INT_ChangeAccount(GridRow row, Security security)
        {
        }

        private void gridSecurityBeginEdit(object sender, GridEditEventArgs e)
        {
        }

        internal static double GetRealizedValue(Trade trade, int key1, int key2)
        {
            return trade.Realized;
        }

        internal static double GetSliderMinimum(Nevron.UI.WinForm.Controls.NHRangeSlider slider, int key1, char key2)
        {
            return slider.Minimum;
        }

        internal static void SetCursorLineColor(System.Windows.Forms.DataVisualization.Charting.Cursor cursor, Color color, int key1, char key2)
        {
            cursor.LineColor = color;
        }

        internal static void SetPointY(ref PointF point, float y, char key1, char key2)
        {
            point.Y = y;
        }
    }
}
