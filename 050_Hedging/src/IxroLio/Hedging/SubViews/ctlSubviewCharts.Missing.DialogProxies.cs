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

namespace IxroLio.Hedging.SubViews
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    public partial class ctlSubviewCharts
    {
        internal static void BeginGridUpdate(SuperGridControl grid, int key1, int key2)
        {
            grid.BeginUpdate();
        }

        internal static DialogResult ShowFormDialog(Form dialog, int key1, int key2)
        {
            return dialog.ShowDialog();
        }

        internal static Task StartTask(Action action, int key1, int key2)
        {
            return Task.Factory.StartNew(action);
        }

        internal static string ToText<T0>(T0 value, int key1, char key2)
        {
            return Convert.ToString(value);
        }

        // Each caller hands it a chart's range slider just after its designer ran; the slider takes the Metro theme's
        // colours, as the plain slider set-ups of the sibling charts do it (048's GammaExposurePanel, 051's
        // OpenInterestPanel: UIStyler.SetMetroStyle).
        internal static void ApplyMetroStyle<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            if (control is Nevron.UI.WinForm.Controls.NHRangeSlider slider)
                beeUI.UIStyler.SetMetroStyle(slider);
        }
    }
}
