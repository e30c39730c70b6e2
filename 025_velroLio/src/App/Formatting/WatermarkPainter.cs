/*
 * Draws a text watermark on a Nevron watermark panel, and holds static helpers that set or read
 * properties on grid, panel, chart, input and date values. The constructor creates one NWatermark,
 * styles it and registers this instance as its paint callback. The panel then calls OnAfterPaint,
 * which reads the public fields Text, WatermarkFont, FontSize, FontStyle, TextColor and IsVisible
 * at that moment, so a change shows on the next repaint. Several helpers choose which property to
 * set, or which comparison to make, from the XOR of their two key arguments minus a fixed offset.
 */
using System;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using Nevron.Chart;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using zalneBex;
using velroLio;
using System.Drawing;
using System.Windows.Forms;

namespace App.Formatting
{
    internal sealed partial class WatermarkPainter : INPaintCallback
    {
        /// <summary>
        /// Only a family is taken from this font, through TPOChart.GetFontFamily. The size and
        /// style of the drawn text come from FontSize and FontStyle.
        /// </summary>
        public Font WatermarkFont;

        /// <summary>
        /// Created once in the constructor. GetWatermark returns this same instance every time.
        /// </summary>
        private readonly NWatermark watermark;

        /// <summary>
        /// Empty by default, and OnAfterPaint returns at once for null or empty text, so nothing is
        /// drawn until this is set.
        /// </summary>
        public string Text = string.Empty;

        public Color TextColor = TPOChart.MakeColorFromArgb(32, 255, 255, 255, 668, 652);

        /// <summary>
        /// The Font constructor used in OnAfterPaint treats this as a size in points.
        /// </summary>
        public float FontSize = 72f;

        public FontStyle FontStyle = FontStyle.Bold;

        /// <summary>
        /// This field only chooses where the text goes. It does not stop the text from being drawn.
        /// </summary>
        public bool IsVisible = true;

        public NWatermark GetWatermark()
        {
            return watermark;
        }

        [System.Security.SecuritySafeCritical]
        static WatermarkPainter()
        {
            // A static constructor runs once, before the first instance is made or any static
            // member is used, so this registration happens before any helper below runs.
            Dimensions.RegisterResourceResolver();
        }

        public WatermarkPainter()
        {
            watermark = new NWatermark();
            TpoOptionsPanel2.SetDockMode<NDockPanel>(watermark, PanelDockMode.Top, 361, 321);
            TPOProfitGroupInfo.SetAutomaticSize<NAutoSizeableDockPanel>(watermark, true, 'ʶ', 696);
            watermark.BackgroundFillStyle = new NColorFillStyle(Quadrant.PickStyleColor(530, 588));
            watermark.FillStyle = new NColorFillStyle(Color.Transparent);
            // Registering the instance here is what makes the panel call OnBeforePaint and
            // OnAfterPaint. Without it the watermark text is never painted.
            watermark.PaintCallback = this;
        }

        public void OnAfterPaint(NPanel c, NPanelPaintEventArgs e)
        {
            // The keys select case 0: 'Q' is 81, 81 XOR 18 is 67, and 67 − 67 is 0. So this is a
            // string.IsNullOrEmpty check on Text.
            if (IsEmptyOrMissingFile(Text, 18, 'Q'))
            {
                return;
            }
            // A new font is built on each paint and disposed in the outer finally, so no GDI font
            // outlives the call.
            Font font = new Font(TPOChart.GetFontFamily(WatermarkFont, 39, 67), FontSize, FontStyle);
            try
            {
                // If this lookup returns a device Graphics, the text is drawn with plain GDI+ and
                // a SolidBrush. If it returns null, drawing falls back to Nevron's own MeasureText
                // and PaintText.
                if (TPOProfitGroupInfo.GetDeviceGraphics(TPOPriceLevelGroupInfo.GetGraphics(e, 'ͯ', '͎'), 271, 354) != null)
                {
                    SolidBrush obj = new SolidBrush(TextColor);
                    try
                    {
                        PointF point;
                        if (!IsVisible)
                        {
                            // Only the height of this measured size is used, to move the text up
                            // from the bottom edge.
                            SizeF sizeF = TpoOptionsPanel.MeasureString<string, Font, Graphics>(TPOProfitGroupInfo.GetDeviceGraphics(TPOPriceLevelGroupInfo.GetGraphics(e, 'ǎ', 'ǯ'), 891, 790), Text, font, '\u0085', 129);
                            RectangleF bounds = KeyResolver.GetVisibleClipBounds(TPOProfitGroupInfo.GetDeviceGraphics(TPOPriceLevelGroupInfo.GetGraphics(e, '¿', '\u009E'), 90, 55), 366, 265);
                            // The y value is the bottom of the clip bounds minus three text
                            // heights minus 8. For example, a bottom of 400 and a height of 20
                            // give 400 − 60 − 8 = 332, with x fixed at 8.
                            point = new PointF(8f, TPOBar.GetRectBottom(ref bounds, 283, 280) - 3f * TPOBar.GetSizeHeight(ref sizeF, 42, 95) - 8f);
                        }
                        else
                        {
                            // A fixed offset near the top-left corner of the panel.
                            point = new PointF(1f, 8f);
                        }

                        TPOProfitGroupInfo.GetDeviceGraphics(TPOPriceLevelGroupInfo.GetGraphics(e, 'Ƨ', 'Ɔ'), 787, 894).DrawString(Text, font, obj, point);
                    }
                    finally
                    {
                        // Runs even if DrawString throws, so the brush is always released.
                        obj?.Dispose();
                    }
                }
                else
                {
                    NTextStyle textStyle = new NTextStyle(font, TextColor);
                    NSizeF nSizeF = e.Graphics.MeasureText(Text, textStyle);
                    // The x value is half the measured width plus 36, and the y value is fixed at
                    // 36. For example, a width of 200 gives the point (136, 36).
                    NPointF location = new NPointF(nSizeF.Width / 2f + 36f, 36f);
                    e.Graphics.PaintText(Text, textStyle, location);
                }
            }
            finally
            {
                font?.Dispose();
            }
        }

        /// <summary>
        /// Left empty because all drawing happens after the panel paints.
        /// </summary>
        public void OnBeforePaint(NPanel c, NPanelPaintEventArgs e)
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetGridCellValue<T0, T1>(T1 cell, T0 value, int key1, char key2) where T1 : GridCell
        {
            cell.Value = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SuspendLayoutOf<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            control.SuspendLayout();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlBackColor<T0>(T0 control, Color color, char key1, short key2) where T0 : Control
        {
            control.BackColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static TableLayoutControlCollection GetTableLayoutControls<T0>(T0 panel, short key1, short key2) where T0 : TableLayoutPanel
        {
            return panel.Controls;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetShowCheckBox<T0>(T0 container, bool value, short key1, short key2) where T0 : GridContainer
        {
            container.ShowCheckBox = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPanelCanvasColor<T0>(T0 panel, Color color, short key1, int key2) where T0 : PanelEx
        {
            // A key XOR of 17 sets CanvasColor, and 18 sets DisabledBackColor. Any other key pair
            // changes nothing.
            switch ((key2 ^ key1) - 17)
            {
                case 0:
                    panel.CanvasColor = color;
                    break;
                case 1:
                    panel.DisabledBackColor = color;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetIntegerMaxValue<T0>(T0 input, int value, char key1, int key2) where T0 : IntegerInput
        {
            input.MaxValue = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetItemAlignment<T0>(T0 style, StringAlignment alignment, short key1, int key2) where T0 : ItemStyle
        {
            style.Alignment = alignment;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetItemBorder<T0>(T0 style, eBorderType border, int key1, char key2) where T0 : ItemStyle
        {
            style.Border = border;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetGroupDisabledBackColor<T0>(T0 panel, Color color, char key1, char key2) where T0 : GroupPanel
        {
            panel.DisabledBackColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool CompareDates(DateTime first, DateTime second, short key1, short key2)
        {
            // For example, keys 16 and 1 XOR to 17, which gives case 1 and the <= test. A result
            // of 2 gives <, and every other value gives >=.
            switch ((key1 ^ key2) - 16)
            {
                case 1:
                    return first <= second;
                case 2:
                    return first < second;
                default:
                    return first >= second;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static long GetDateTicks(ref DateTime date, char key1, char key2)
        {
            return date.Ticks;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetPagingBeginValue<T0>(T0 view, int key1, char key2) where T0 : NAxisPagingView
        {
            return view.BeginValue;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetPagingEndValue<T0>(T0 view, short key1, int key2) where T0 : NAxisPagingView
        {
            return view.EndValue;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool TransformPointToScale(ref NViewToScale2DTransformation transformation, NPointF point, ref NVector2DD result, char key1, int key2)
        {
            // Passes the result of Transform back unchanged. The transformed point comes back
            // through the ref argument result.
            return transformation.Transform(point, ref result);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsEmptyOrMissingFile<T0>(T0 value, int key1, char key2) where T0 : class
        {
            // A key XOR of 67 tests the value for null or empty. A key XOR of 68 returns
            // File.Exists for the value as a path. Any other key pair returns true, and the value
            // is cast to string in both tested cases.
            switch ((key2 ^ key1) - 67)
            {
                case 0:
                    return string.IsNullOrEmpty((string)(object)value);
                case 1:
                    return System.IO.File.Exists((string)(object)value);
                default:
                    return true;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetMouseX<T0>(T0 args, char key1, int key2) where T0 : MouseEventArgs
        {
            return args.X;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSliderMinimum<T0>(T0 slider, double value, char key1, short key2) where T0 : NRangeSlider
        {
            // A key XOR of 86 sets Minimum, and 87 sets LargeChange. Other key pairs leave the
            // slider unchanged.
            switch ((key1 ^ key2) - 86)
            {
                case 0:
                    slider.Minimum = value;
                    break;
                case 1:
                    slider.LargeChange = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDockPanelLocation<T0>(T0 panel, NPointL location, int key1, char key2) where T0 : NDockPanel
        {
            panel.Location = location;
        }

        [System.Security.SecuritySafeCritical]
        internal static NSizeF GetAxisZoneSize<T0>(T0 chart, AxisDockZone zone, short key1, int key2) where T0 : NCartesianChart
        {
            return chart.GetAxisDockZoneSize(zone);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBackgroundFillStyle<T0, T1>(T1 style, T0 fillStyle, int key1, char key2) where T0 : NFillStyle where T1 : NBackgroundStyle
        {
            style.FillStyle = fillStyle;
        }

        [System.Security.SecuritySafeCritical]
        internal static NSeriesCollection GetChartSeries<T0>(T0 chart, int key1, int key2) where T0 : NChart
        {
            return chart.Series;
        }

        [System.Security.SecuritySafeCritical]
        internal static NLegend GetLegendAt<T0>(T0 legends, int index, int key1, char key2) where T0 : NLegendCollection
        {
            // The as-cast gives null when the item at index is not an NLegend, so callers must
            // check the result before use.
            return legends[index] as NLegend;
        }

        [System.Security.SecuritySafeCritical]
        internal static void LogError<T0, T1>(T0 logger, T1 message, char key1, short key2) where T0 : Logger
        {
            logger.Error(message);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool AreGuidsEqual(Guid first, Guid second, short key1, short key2)
        {
            return first == second;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool AreHandlesDifferent(IntPtr first, IntPtr second, short key1, int key2)
        {
            return first != second;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetComboSelectedIndex<T0>(T0 combo, char key1, int key2) where T0 : ComboBoxItem
        {
            return combo.SelectedIndex;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetScaleGridShowAtWall<T0>(T0 style, ChartWallType wall, bool show, char key1, char key2) where T0 : NScaleGridStyle
        {
            style.SetShowAtWall(wall, show);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetGridAllowUserRows<T0>(T0 grid, bool value, short key1, int key2) where T0 : DataGridView
        {
            // A key XOR of 110 sets AllowUserToDeleteRows, and 111 sets AllowUserToResizeRows. Any
            // other pair sets neither.
            switch ((key2 ^ key1) - 110)
            {
                case 0:
                    grid.AllowUserToDeleteRows = value;
                    break;
                case 1:
                    grid.AllowUserToResizeRows = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static DataGridViewColumnCollection GetGridColumns<T0>(T0 grid, char key1, char key2) where T0 : DataGridView
        {
            return grid.Columns;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Reflection.Assembly LoadCurrentAssembly(char key1, short key2)
        {
            // GetExecutingAssembly returns the assembly that contains this code, not the assembly
            // of the caller.
            return System.Reflection.Assembly.GetExecutingAssembly();
        }
    }
}
