using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;

namespace IxroLio.Hedging.SubViews
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    public partial class ctlSubviewCharts
    {
        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroColorParameters(char key1, int key2)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }

        internal static Color MakeColor(int red, int green, int blue, char key1, int key2)
        {
            return Color.FromArgb(red, green, blue);
        }

        internal static void SetChartBackColor<T0>(T0 chart, Color color, char key1, int key2) where T0 : Chart
        {
            chart.BackColor = color;
        }

        internal static void SetControlSize<T0>(T0 control, Size size, int key1, int key2) where T0 : Control
        {
            control.Size = size;
        }

        internal static TableLayoutControlCollection GetTableControls<T0>(T0 panel, char key1, char key2) where T0 : TableLayoutPanel
        {
            return panel.Controls;
        }
    
        // Key-switched: the chart designer gives each strip line two colours; the other version of that designer
        // (ChartPanel.Designer) sets BackColor then BorderColor at the same steps: key 87 is the back colour, 88 the
        // border colour.
        internal static void SetStripLineColors<T0>(T0 stripLine, Color color, int key1, char key2) where T0 : StripLine
        {
            switch (key1 ^ key2)
            {
                case 87:
                    stripLine.BackColor = color;
                    break;
                case 88:
                    stripLine.BorderColor = color;
                    break;
            }
        }

        internal static double GetDoubleValue<T0>(T0 input, int key1, int key2) where T0 : DevComponents.Editors.DoubleInput
        {
            return input.Value;
        }

        // The handler names pin the two keys: 234 the mouse entering, 430 the mouse leaving.
        internal static void AttachEventHandler<T0>(T0 control, EventHandler handler, int key1, int key2) where T0 : Control
        {
            if (key1 == 234)
                control.MouseEnter += handler;
            else if (key1 == 430)
                control.MouseLeave += handler;
        }
}
}
