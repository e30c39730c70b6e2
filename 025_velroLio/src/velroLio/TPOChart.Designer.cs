namespace velroLio
{
    using zalneBex;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.Editors;
    using Nevron.Chart;
    using Nevron.GraphicsCore;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Security;
    using System.Windows.Forms;

    public partial class TPOChart : UserControl
    {
        private bool IsAboveThreshold(int cnt)
        {
            return cnt > this.PanelWidth;
        }

        private bool IsBelowThreshold(int cnt)
        {
            return cnt < this.PanelWidth;
        }

        private void RefreshTemplate(object sender, EventArgs e)
        {
            this.ApplyTemplate();
        }

        [SecuritySafeCritical]
        static TPOChart()
        {
            Dimensions.RegisterResourceResolver();
        }

        [SecuritySafeCritical]
        internal static void SetControlNameAndText<TValue, TControl>(TControl control, TValue value, char key1, char key2) where TValue : class where TControl : Control
        {
            switch ((key2 ^ key1) - 98)
            {
                case 0:
                    control.Name = (string)(object)value;
                    break;

                case 1:
                    control.Text = (string)(object)value;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetExpandButtonType<TGrid>(TGrid grid, ExpandButtonType type, short key1, short key2) where TGrid : SuperGridControl
        {
            if ((key1 ^ key2) - 94 == 0)
            {
                grid.ExpandButtonType = type;
            }
        }

        [SecuritySafeCritical]
        internal static ExpressionColors GetFilterExprColors<TGrid>(TGrid grid, short key1, short key2) where TGrid : SuperGridControl
        {
            if ((key1 ^ key2) - 77 == 0)
            {
                return grid.FilterExprColors;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static int GetIntegerInputValue<TInput>(TInput input, char key1, int key2) where TInput : IntegerInput
        {
            if ((key2 ^ key1) - 23 == 0)
            {
                return input.Value;
            }
            return 6;
        }

        [SecuritySafeCritical]
        internal static ColorEx GetItemStyleColor<TStyle>(TStyle style, short key1, short key2) where TStyle : ItemStyle
        {
            object color;
            switch ((key1 ^ key2) - 70)
            {
                case 0:
                    color = style.BackColor1;
                    break;

                case 1:
                    color = style.BorderColor;
                    break;

                case 2:
                    color = style.ForeColor;
                    break;

                default:
                    color = null;
                    break;
            }
            return (ColorEx)color;
        }

        [SecuritySafeCritical]
        internal static void SetGradientAngle<TStyle>(TStyle style, int angle, int key1, short key2) where TStyle : ItemStyle
        {
            if ((key1 ^ key2) - 66 == 0)
            {
                style.GradientAngle = angle;
            }
        }

        [SecuritySafeCritical]
        internal static void SetBorderColorSchemePart<TStyle>(TStyle style, eColorSchemePart part, short key1, short key2) where TStyle : ElementStyle
        {
            if ((key1 ^ key2) - 11 == 0)
            {
                style.BorderColorSchemePart = part;
            }
        }

        [SecuritySafeCritical]
        internal static Logger GetMainLogger(int key1, char key2)
        {
            if ((key2 ^ key1) - 53 == 0)
            {
                return Logger.Main;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static double RoundValue(double value, int digits, int key1, short key2)
        {
            if ((key1 ^ key2) - 87 == 0)
            {
                return Math.Round(value, digits);
            }
            return 1.3118429783614185;
        }

        [SecuritySafeCritical]
        internal static Color MakeColorFromArgb(int alpha, int red, int green, int blue, int key1, int key2)
        {
            if ((key1 ^ key2) - 16 == 0)
            {
                return Color.FromArgb(alpha, red, green, blue);
            }
            return default(Color);
        }

        [SecuritySafeCritical]
        internal static ChartSelection ReadChartSelection<TReader>(TReader reader, char key1, short key2) where TReader : BinaryReader
        {
            if ((key2 ^ key1) - 40 == 0)
            {
                return reader.ReadChartSelection();
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static bool AreChartSelectionsEqual<TFirst, TSecond>(TFirst first, TSecond second, int key1, short key2) where TFirst : ChartSelection where TSecond : ChartSelection
        {
            if ((key2 ^ key1) - 98 == 0)
            {
                ChartSelection left = first;
                ChartSelection right = second;
                return left == right;
            }
            return false;
        }

        [SecuritySafeCritical]
        internal static bool IsControlUsable<TControl>(TControl control, short key1, short key2) where TControl : Control
        {
            switch ((key1 ^ key2) - 17)
            {
                case 0:
                    return control.IsHandleCreated;

                case 1:
                    return control.Disposing;

                case 2:
                    return control.Focus();

                default:
                    return false;
            }
        }

        [SecuritySafeCritical]
        internal static DataGridViewRowCollection GetDataGridRows<TGrid>(TGrid grid, char key1, short key2) where TGrid : DataGridView
        {
            if ((key2 ^ key1) - 38 == 0)
            {
                return grid.Rows;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static NChart GetChartAt<TCharts>(TCharts charts, int index, int key1, char key2) where TCharts : NChartCollection
        {
            if ((key2 ^ key1) - 22 == 0)
            {
                return (NChart)charts[index];
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetContentMargins<TPanel>(TPanel panel, NMarginsL margins, char key1, char key2) where TPanel : NContentPanel
        {
            if ((key2 ^ key1) - 108 == 0)
            {
                panel.Margins = margins;
            }
        }

        [SecuritySafeCritical]
        internal static void SetFillColor<TFill>(TFill fill, Color color, int key1, short key2) where TFill : NColorFillStyle
        {
            if ((key1 ^ key2) - 16 == 0)
            {
                fill.Color = color;
            }
        }
    }
}
