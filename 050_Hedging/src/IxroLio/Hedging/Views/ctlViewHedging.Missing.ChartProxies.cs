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

namespace IxroLio.Hedging.Views
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    public partial class ctlViewHedging
    {
        internal static Control.ControlCollection GetControlCollection(Control control, char key1, char key2)
        {
            return control.Controls;
        }

        internal static bool HandlesDiffer(IntPtr a, IntPtr b, int key1, int key2)
        {
            return a != b;
        }

        internal static bool IsPointEmpty(DataPoint point, int key1, int key2)
        {
            return point.IsEmpty;
        }

        internal static void SetAxisTextOrientation(Axis axis, TextOrientation orientation, char key1, int key2)
        {
            axis.TextOrientation = orientation;
        }

        internal static void SetExpressionSysFunction<T0>(T0 colors, Color color, char key1, char key2) where T0 : ExpressionColors
        {
            colors.SysFunction = color;
        }

        // The value SecurityChartControl.SetOptionThreshold writes back and the threshold-off edit compares with.
        internal static double ReadOptionThreshold<T0>(T0 option, int key1, char key2) where T0 : Option
        {
            return option.ThresholdOFF;
        }

        // Key-switched: 976 is the flag the hedging grid copies into SetUseForHedge; no caller pins the other keys.
        internal static bool ReadSecurityFlag<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            if (key1 == 976)
                return security.UseForHedge;
            return false;
        }
    }
}
