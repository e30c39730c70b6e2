/*
 * Shows a bar series as a stock chart of high, low, open and close values inside a WinForms user
 * control, and can capture that chart as a bitmap. The constructor creates the chart holder and
 * starting colors, builds the panel and chart in InitializeComponent, then runs ApplyTheme before
 * LoadBars so that the themed up and down colors are already set when LoadBars colors each point.
 * Both steps share the upColor, downColor and chartStyle fields, and an exception from either is
 * logged instead of thrown. The static generic members each do one property access or call on a
 * control, grid, dialog or other object, and only when their two key arguments XOR to a fixed
 * value; otherwise they return a fixed fallback or do nothing. A nested class groups the fields of
 * a progress panel.
 */
namespace Support
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using zalneBex;

    internal sealed partial class ControlHelpers : UserControl
    {
        /// <summary>
        /// Fill, border and marker color for points whose close is above their open. The
        /// constructor sets it, and ApplyTheme then replaces it.
        /// </summary>
        private Color upColor;
        /// <summary>
        /// Color for points whose close is equal to or below their open, so a flat bar also gets
        /// this color.
        /// </summary>
        private Color downColor;
        private IContainer components;
        private PanelEx panel;
        /// <summary>
        /// Holds the Chart that InitializeComponent creates, plus a BackColor that ApplyTheme sets
        /// to the text color.
        /// </summary>
        private dalmeRel.Resources.DataManagerUI2.ChartStyleHolder chartStyle;

        public ControlHelpers(DataFeed.BarSerie serie, DataFeed.PeriodicityPair periodicity)
        {
            // Must be created before InitializeComponent, which stores the new Chart in this
            // holder. In the other order, that assignment would throw a NullReferenceException.
            chartStyle = new dalmeRel.Resources.DataManagerUI2.ChartStyleHolder();
            // These starting values remain only when ApplyTheme throws before it reassigns them.
            this.chartStyle.BackColor = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u00F7', 225);
            this.upColor = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u01E2', 501);
            this.downColor = ChartSelectionForm.PickColor(122, 102);
            this.InitializeComponent();
            // If ApplyTheme throws, LoadBars is skipped and the chart stays empty. In every case
            // the control is still constructed, because the exception is only logged.
            try
            {
                this.ApplyTheme();
                this.LoadBars(serie, periodicity);
            }
            catch (Exception exception)
            {
                Logger.Main.Error(exception);
            }
        }

        /// <summary>
        /// Returns without touching the chart when serie is null, when the bar count check is below
        /// 3, or when periodicity is null. Otherwise it replaces every point of the first series
        /// with one point per bar: the X value is the bar index and the Y values are high, low,
        /// open and close.
        /// </summary>
        private void LoadBars(DataFeed.BarSerie serie, DataFeed.PeriodicityPair periodicity)
        {
            if (serie == null)
            {
                return;
            }
            // With fewer than 3 bars nothing is drawn, and any points already in the series stay
            // as they were.
            if (dalmeRel.frmDataManagerIndicatorParameters2.CountBarSeries<DataFeed.BarSerieInterface>(serie, 311, '\u016B') < 3)
            {
                return;
            }
            if (periodicity == null)
            {
                return;
            }
            // Picks the axis label format from the periodicity value cast to int. Values 0 to 2
            // take the first string and 3 or higher take the second.
            string labelFormat = (int)dalmeRel.Resources.ctlChart.GetPeriodicity<DataFeed.PeriodicityPair>(periodicity, '\u01B7', '\u0197') < 3
                ? dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(dalmeRel.DataManagerUI2), 6, 1935498844)
                : SettingsForm.DecodeString(124039246, 4L, 3);
            // Index 0 is the only series that InitializeComponent adds.
            Series series = this.chartStyle.Chart.Series[0];
            if (series == null)
            {
                return;
            }
            // Declared once outside the loop because GetBarValues fills them by reference for each
            // bar in turn.
            int count;
            DateTime time = default(DateTime);
            double open = 0, high = 0, low = 0, close = 0, volume = 0;
            // Defers redraws while points are added. The finally block resumes updates even after
            // an exception, so the chart is never left frozen.
            series.Points.SuspendUpdates();
            try
            {
                // Clearing first means a reload replaces the old points instead of adding to them.
                series.Points.Clear();
                // The count is read again here, and the loop visits indexes 0 through count minus
                // 1.
                count = dalmeRel.frmDataManagerIndicatorParameters2.CountBarSeries<DataFeed.BarSerieInterface>(serie, 385, '\u01DD');
                for (int index = 0; index < count; index++)
                {
                    dalmeRel.Properties.Resources.GetBarValues<DataFeed.BarSerieInterface>(serie, index, ref time, ref open, ref high, ref low, ref close, ref volume, '\u0352', 795);
                    // A Stock chart reads its four Y values in the order high, low, open, close.
                    // This order matches YValuesPerPoint being set to 4 in InitializeComponent.
                    object[] values = new object[] { high, low, open, close };
                    // AddXY returns the position of the new point, which is then used to style
                    // that point.
                    int pointIndex = series.Points.AddXY(index, values);
                    DataPoint point = series.Points[pointIndex];
                    // Each point is labeled with its bar time in the format chosen above, not with
                    // its numeric X index.
                    point.AxisLabel = time.ToString(labelFormat);
                    // Example: open 10 and close 12 takes upColor, while open 10 and close 10
                    // falls to the else branch and takes downColor.
                    if (close > open)
                    {
                        point.Color = this.upColor;
                    }
                    else
                    {
                        point.Color = this.downColor;
                    }
                    // Border and marker reuse the fill color so each bar is drawn in a single
                    // color, and the width of 2 makes the lines thicker.
                    point.BorderColor = point.Color;
                    point.MarkerColor = point.Color;
                    point.BorderWidth = 2;
                }
            }
            catch (Exception exception)
            {
                Logger.Main.Error(exception);
            }
            finally
            {
                series.Points.ResumeUpdates();
            }
        }

        /// <summary>
        /// Gets a canvas color from the metro color parameters and passes it to
        /// ComputeLuminanceIndex. The result is compared with 127 to choose one of two sets of
        /// text, grid, up and down colors. Example: a result of 200 takes the first branch of every
        /// choice, while exactly 127 takes the second branch because the test is strictly greater.
        /// </summary>
        private void ApplyTheme()
        {
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters = ProgressForm.GetColorParameters(91, 83);
            Color canvasColor = dalmeRel.Properties.Resources.GetCanvasColor(ref parameters, '\u0396', '\u0388');
            int luminance = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.ComputeLuminanceIndex(canvasColor, 95, 90);
            Color textColor = luminance > 127
                ? SettingsForm.PickColor(23, 'o')
                : dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u00AF', 185);
            Color gridColor = luminance > 127
                ? dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u0199', 385)
                : SettingsForm.PickColor(1010, '\u038B');
            this.upColor = luminance > 127
                ? ChartSelectionForm.PickColor(431, 434)
                : dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u017F', 360);
            this.downColor = luminance > 127
                ? SettingsForm.PickColorPair(413, 491)
                : ChartSelectionForm.PickColor(641, 669);
            this.chartStyle.BackColor = textColor;
            Chart chart = this.chartStyle.Chart;
            // The primary and secondary back colors are both the canvas color, so even a gradient
            // background shows as one flat color.
            chart.BackColor = canvasColor;
            chart.BackSecondaryColor = canvasColor;
            // Each chart area gets fixed back colors that do not depend on the comparison. Its
            // labels, tick marks, axis lines and titles get the text color, and its major grid
            // lines get the grid color, on all four axes.
            foreach (ChartArea area in chart.ChartAreas)
            {
                area.BackColor = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u01C8', 465);
                area.BackSecondaryColor = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u03A6', 959);
                area.AxisX.LabelStyle.ForeColor = textColor;
                area.AxisX2.LabelStyle.ForeColor = textColor;
                area.AxisY.LabelStyle.ForeColor = textColor;
                area.AxisY2.LabelStyle.ForeColor = textColor;
                area.AxisX.MajorTickMark.LineColor = textColor;
                area.AxisX2.MajorTickMark.LineColor = textColor;
                area.AxisY.MajorTickMark.LineColor = textColor;
                area.AxisY2.MajorTickMark.LineColor = textColor;
                area.AxisX.LineColor = textColor;
                area.AxisX2.LineColor = textColor;
                area.AxisY.LineColor = textColor;
                area.AxisY2.LineColor = textColor;
                area.AxisX.TitleForeColor = textColor;
                area.AxisX2.TitleForeColor = textColor;
                area.AxisY.TitleForeColor = textColor;
                area.AxisY2.TitleForeColor = textColor;
                area.AxisX.MajorGrid.LineColor = gridColor;
                area.AxisX2.MajorGrid.LineColor = gridColor;
                area.AxisY.MajorGrid.LineColor = gridColor;
                area.AxisY2.MajorGrid.LineColor = gridColor;
            }
            // InitializeComponent adds no titles and only one legend, which is disabled. These
            // loops still cover any titles or legends added later.
            foreach (Title title in chart.Titles)
            {
                title.ForeColor = textColor;
            }
            foreach (Legend legend in chart.Legends)
            {
                legend.ForeColor = textColor;
            }
        }

        /// <summary>
        /// Draws the chart at its current width and height into a new bitmap. The caller owns the
        /// returned image and should dispose it. Any failure, such as the Bitmap constructor
        /// rejecting a zero width or height, is logged and yields null, so callers must check for
        /// null.
        /// </summary>
        public Image CreateChartImage()
        {
            Image image;
            try
            {
                Bitmap bitmap = new Bitmap(this.chartStyle.Chart.Width, this.chartStyle.Chart.Height);
                this.chartStyle.Chart.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                image = bitmap;
            }
            catch (Exception exception)
            {
                Logger.Main.Error(exception);
                image = null;
            }
            return image;
        }

        /// <summary>
        /// components is disposed only on an explicit dispose; the base class then releases the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks a PanelEx to fill the control and docks the chart to fill the panel. The chart
        /// gets one area, one disabled legend and one Stock series on the secondary Y axis with
        /// four Y values per point. AxisY2.IsStartedFromZero is false so the price scale need not
        /// include zero. The series finds its area and legend by name strings, so those names must
        /// agree with the ones given to the area and legend. BeginInit, EndInit and SuspendLayout,
        /// ResumeLayout wrap the setup so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea = new ChartArea();
            Legend legend = new Legend();
            Series series = new Series();
            this.panel = new PanelEx();
            this.chartStyle.Chart = new Chart();
            this.panel.SuspendLayout();
            ((ISupportInitialize)this.chartStyle.Chart).BeginInit();
            this.SuspendLayout();
            this.panel.CanvasColor = Color.Empty;
            this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.chartStyle.Chart);
            this.panel.DisabledBackColor = Color.Empty;
            this.panel.Dock = DockStyle.Fill;
            this.panel.Location = new Point(0, 0);
            this.panel.Name = dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(14, 1661188870, 2);
            this.panel.Size = new Size(320, 200);
            this.panel.Style.Alignment = StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panel.Style.Border = eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            this.panel.TabIndex = 0;
            chartArea.AxisY2.IsStartedFromZero = false;
            chartArea.Name = SettingsForm.DecodeString(124039236, 7L, 4);
            this.chartStyle.Chart.ChartAreas.Add(chartArea);
            this.chartStyle.Chart.Dock = DockStyle.Fill;
            legend.Enabled = false;
            legend.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(dalmeRel.IWatchlist), 4, 1935498829);
            this.chartStyle.Chart.Legends.Add(legend);
            this.chartStyle.Chart.Location = new Point(0, 0);
            this.chartStyle.Chart.Name = dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(11, 1661188872, 8);
            series.ChartArea = SettingsForm.DecodeString(124039234, 14L, 2);
            series.ChartType = SeriesChartType.Stock;
            series.Legend = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(dalmeRel.DataManagerUI2), 2, 1935498827);
            series.Name = dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(8, 1661188872, 4);
            series.YAxisType = AxisType.Secondary;
            series.YValuesPerPoint = 4;
            this.chartStyle.Chart.Series.Add(series);
            this.chartStyle.Chart.Size = new Size(320, 200);
            this.chartStyle.Chart.TabIndex = 0;
            this.chartStyle.Chart.Text = dalmeRel.Resources.DataManager.DecodeString(3, 94398265, 9);
            this.AutoScaleDimensions = new SizeF(7f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Font = new Font(SettingsForm.DecodeString(124039250, 2L, 5), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(14, 1661188880, 6);
            this.Size = new Size(320, 200);
            this.panel.ResumeLayout(false);
            ((ISupportInitialize)this.chartStyle.Chart).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs HookResourceResolver once, before any instance or static member of this type is
        /// first used.
        /// </summary>
        static ControlHelpers()
        {
            ChartSelectionForm.HookResourceResolver();
        }

        /// <summary>
        /// Returns the chart's series collection only when key2 XOR key1 equals 125, otherwise
        /// null. The wrappers below follow this pattern, each with its own expected value and
        /// fallback.
        /// </summary>
        internal static SeriesCollection GetSeries<T0>(T0 chart, char key1, short key2) where T0 : Chart
        {
            return (key2 ^ key1) == 125 ? chart.Series : null;
        }

        /// <summary>
        /// Does nothing unless the keys XOR to 108.
        /// </summary>
        internal static void SetBackSecondaryColor<T0>(T0 chart, Color color, char key1, int key2) where T0 : Chart
        {
            if ((key2 ^ key1) == 108)
            {
                chart.BackSecondaryColor = color;
            }
        }

        /// <summary>
        /// XOR results 118 and 120 both return Height, 119 returns Width, 121 returns Left, and any
        /// other result returns the constant 4.
        /// </summary>
        internal static int GetControlMetric<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            switch (key2 ^ key1)
            {
                case 118:
                    return control.Height;
                case 119:
                    return control.Width;
                case 120:
                    return control.Height;
                case 121:
                    return control.Left;
                default:
                    return 4;
            }
        }

        /// <summary>
        /// Returns the constant 15 instead of the width when the keys do not match.
        /// </summary>
        internal static int GetImageWidth<T0>(T0 image, short key1, char key2) where T0 : Image
        {
            return (key1 ^ key2) == 116 ? image.Width : 15;
        }

        /// <summary>
        /// XOR 71 suspends layout and XOR 72 invalidates. No result resumes layout, so a suspend
        /// must be undone elsewhere.
        /// </summary>
        internal static void SuspendOrInvalidate<T0>(T0 control, char key1, short key2) where T0 : Control
        {
            switch (key2 ^ key1)
            {
                case 71:
                    control.SuspendLayout();
                    break;
                case 72:
                    control.Invalidate();
                    break;
            }
        }

        /// <summary>
        /// Returns null on mismatch, so callers that enumerate the result must pass matching keys.
        /// </summary>
        internal static Control.ControlCollection GetControls<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            return (key2 ^ key1) == 61 ? control.Controls : null;
        }

        internal static ColorEx GetBackColor1<T0>(T0 style, short key1, int key2) where T0 : ItemStyle
        {
            return (key1 ^ key2) == 126 ? style.BackColor1 : null;
        }

        /// <summary>
        /// Returns null without showing anything unless the keys XOR to 107. message and caption
        /// are cast to string, so a non-string argument throws InvalidCastException. The dialog
        /// result becomes null when it is not a Form.
        /// </summary>
        internal static Form ShowTaskMessage<T0, T1, T2>(T1 message, T2 caption, bool option, T0 owner, short key1, int key2) where T0 : IWin32Window where T1 : class where T2 : class
        {
            if ((key2 ^ key1) != 107)
            {
                return null;
            }
            object result = beeUI.beeDialogs.ShowTaskMessage((string)(object)message, (string)(object)caption, option, owner);
            return result as Form;
        }

        /// <summary>
        /// Sets the corner type only when the keys XOR to 115.
        /// </summary>
        internal static void SetCornerType<T0>(T0 style, eCornerType cornerType, short key1, short key2) where T0 : ElementStyle
        {
            if ((key1 ^ key2) == 115)
            {
                style.CornerType = cornerType;
            }
        }

        /// <summary>
        /// Sets the minimum only when the keys XOR to 113.
        /// </summary>
        internal static void SetMinValue<T0>(T0 input, int value, char key1, char key2) where T0 : DevComponents.Editors.IntegerInput
        {
            if ((key2 ^ key1) == 113)
            {
                input.MinValue = value;
            }
        }

        internal static void SetDrawMode<T0>(T0 comboBox, DrawMode drawMode, int key1, char key2) where T0 : ComboBox
        {
            if ((key1 ^ key2) == 3)
            {
                comboBox.DrawMode = drawMode;
            }
        }

        /// <summary>
        /// Returns the executing assembly when the keys XOR to 103, otherwise null.
        /// </summary>
        internal static Assembly GetExecutingAssembly(char key1, short key2)
        {
            return (key1 ^ key2) == 103 ? Assembly.GetExecutingAssembly() : null;
        }

        /// <summary>
        /// Both arguments are cast to string before concatenation, and the result is null when the
        /// keys do not XOR to 38.
        /// </summary>
        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
        {
            return (key2 ^ key1) == 38 ? string.Concat((string)(object)first, (string)(object)second) : null;
        }

        /// <summary>
        /// Cancels only when the keys XOR to 9.
        /// </summary>
        internal static void SetCancel<T0>(T0 args, bool cancel, int key1, char key2) where T0 : CancelEventArgs
        {
            if ((key2 ^ key1) == 9)
            {
                args.Cancel = cancel;
            }
        }

        internal static void SetReadOnly<T0>(T0 container, bool readOnly, int key1, int key2) where T0 : GridContainer
        {
            if ((key2 ^ key1) == 24)
            {
                container.ReadOnly = readOnly;
            }
        }

        /// <summary>
        /// Returns the constant 14 instead of the message id when the keys do not XOR to 74.
        /// </summary>
        internal static int GetMessageId(ref Message message, char key1, char key2)
        {
            return (key2 ^ key1) == 74 ? message.Msg : 14;
        }

        /// <summary>
        /// The as cast gives null both on a key mismatch and when MoneyManagement is not a
        /// WatchlistMoneyManagement.
        /// </summary>
        internal static lorreRia.WatchlistMoneyManagement GetMoneyManagement<T0>(T0 item, int key1, char key2) where T0 : lorreRia.WatchlistItem
        {
            return (key2 ^ key1) == 76 ? (object)item.MoneyManagement as lorreRia.WatchlistMoneyManagement : null;
        }

        /// <summary>
        /// XOR 104 sets RowHeaderIndexOffset, 105 sets VirtualRowHeight and 106 sets
        /// GroupHeaderHeight. Any other result changes nothing.
        /// </summary>
        internal static void SetPanelMetric<T0>(T0 gridPanel, int value, char key1, short key2) where T0 : GridPanel
        {
            switch (key1 ^ key2)
            {
                case 104:
                    gridPanel.RowHeaderIndexOffset = value;
                    break;
                case 105:
                    gridPanel.VirtualRowHeight = value;
                    break;
                case 106:
                    gridPanel.GroupHeaderHeight = value;
                    break;
            }
        }

        /// <summary>
        /// CreateCopy is called only when the keys XOR to 126. A copy that is not a SymbolSelection
        /// comes back as null.
        /// </summary>
        internal static DataFeed.SymbolSelection CopySelection<T0>(T0 selection, short key1, int key2) where T0 : DataFeed.SymbolSelection
        {
            return (key2 ^ key1) == 126 ? (object)selection.CreateCopy() as DataFeed.SymbolSelection : null;
        }

        internal static object GetSelectedItem<T0>(T0 comboBox, char key1, char key2) where T0 : ComboBox
        {
            return (key1 ^ key2) == 57 ? comboBox.SelectedItem : null;
        }

        /// <summary>
        /// Returns an empty Size on mismatch.
        /// </summary>
        internal static Size GetFormSize<T0>(T0 form, int key1, short key2) where T0 : Form
        {
            return (key1 ^ key2) == 1 ? form.Size : default(Size);
        }

        internal static void SetSortIndicator<T0>(T0 column, SortIndicator sortIndicator, char key1, char key2) where T0 : GridColumn
        {
            if ((key1 ^ key2) == 84)
            {
                column.SortIndicator = sortIndicator;
            }
        }

        internal static void SetSelectedColorImageRectangle<T0>(T0 button, Rectangle rectangle, int key1, short key2) where T0 : ColorPickerButton
        {
            if ((key2 ^ key1) == 113)
            {
                button.SelectedColorImageRectangle = rectangle;
            }
        }

        internal static void SetBorderStyle<T0>(T0 target, BorderStyle borderStyle, char key1, short key2) where T0 : Panel
        {
            if ((key1 ^ key2) == 42)
            {
                target.BorderStyle = borderStyle;
            }
        }

        /// <summary>
        /// XOR 36 returns Width, 37 returns Right and 38 returns Y. Any other result returns the
        /// constant 6.
        /// </summary>
        internal static int GetRectangleMetric(ref Rectangle rectangle, short key1, short key2)
        {
            switch (key1 ^ key2)
            {
                case 36:
                    return rectangle.Width;
                case 37:
                    return rectangle.Right;
                case 38:
                    return rectangle.Y;
                default:
                    return 6;
            }
        }

        /// <summary>
        /// On mismatch it returns a fixed fraction instead of a floor, so the result is only a
        /// floor when the keys XOR to 2.
        /// </summary>
        internal static double Floor(double value, int key1, short key2)
        {
            return (key2 ^ key1) == 2 ? Math.Floor(value) : 0.6737471247264227;
        }

        internal static Color GetColor1<T0>(T0 background, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            return (key1 ^ key2) == 74 ? background.Color1 : default(Color);
        }

        /// <summary>
        /// Pumps pending window messages only when the keys XOR to 28. This can run other event
        /// handlers again before the call returns.
        /// </summary>
        internal static void DoEvents(short key1, short key2)
        {
            if ((key1 ^ key2) == 28)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so no native message is sent unless the keys XOR to 77.
        /// </summary>
        internal static bool SendMessage(HandleRef handle, uint message, IntPtr wParam, IntPtr lParam, short key1, char key2)
        {
            return (key2 ^ key1) == 77 && beeUI.UIExtensions.SendMessage(handle, message, wParam, lParam);
        }

        /// <summary>
        /// Returns a fixed fraction instead of the quantity when the keys do not XOR to 62.
        /// </summary>
        internal static double GetQuantity<T0>(T0 order, short key1, short key2) where T0 : DataFeed.ChartMarketOrderParameters
        {
            return (key1 ^ key2) == 62 ? order.Quantity : 0.5740006441066778;
        }

        /// <summary>
        /// Blocks the calling thread until the task completes when the keys XOR to 77. Exceptions
        /// from the task surface from Wait.
        /// </summary>
        internal static void WaitTask<T0>(T0 task, int key1, int key2) where T0 : Task
        {
            if ((key1 ^ key2) == 77)
            {
                task.Wait();
            }
        }

        internal static void SetBodyImage<T0, T1>(T1 info, T0 image, char key1, char key2) where T0 : Image where T1 : SuperTooltipInfo
        {
            if ((key1 ^ key2) == 55)
            {
                info.BodyImage = image;
            }
        }

        /// <summary>
        /// The permission lookup runs only when the keys XOR to 17. A mismatch reports no
        /// permission.
        /// </summary>
        internal static bool HasPermission(calneVo.UserPermissions permission, char key1, short key2)
        {
            return (key1 ^ key2) == 17 && calneVo.UserInfo.HasPermission(permission);
        }

        internal static IGridCellEditControl GetRenderControl<T0>(T0 column, char key1, short key2) where T0 : GridColumn
        {
            return (key1 ^ key2) == 38 ? column.RenderControl as IGridCellEditControl : null;
        }

        /// <summary>
        /// The path is cast to string. When the keys XOR to 87 the directory is created, together
        /// with any missing parent folders.
        /// </summary>
        internal static DirectoryInfo CreateDirectory<T0>(T0 path, int key1, int key2) where T0 : class
        {
            return (key2 ^ key1) == 87 ? Directory.CreateDirectory((string)(object)path) : null;
        }

        /// <summary>
        /// XOR 29 begins an update and XOR 30 ends it, so each begin needs a later call with the
        /// matching end keys.
        /// </summary>
        internal static void BeginOrEndUpdate<T0>(T0 grid, short key1, char key2) where T0 : SuperGridControl
        {
            switch (key2 ^ key1)
            {
                case 29:
                    grid.BeginUpdate();
                    break;
                case 30:
                    grid.EndUpdate();
                    break;
            }
        }

        internal static void SetCurrencySymbol<T0, T1>(T0 cell, T1 symbol, char key1, short key2) where T0 : beeUI.CurrencyGridCell where T1 : class
        {
            if ((key2 ^ key1) == 17)
            {
                cell.CurrencySymbol = (string)(object)symbol;
            }
        }

        internal static void ClearRowTag<T0>(T0 rowTag, char key1, short key2) where T0 : lorreRia.RowTag
        {
            if ((key2 ^ key1) == 122)
            {
                rowTag.Clear();
            }
        }

        /// <summary>
        /// Returns DialogResult.None without showing the dialog when the keys do not XOR to 88.
        /// </summary>
        internal static DialogResult ShowDialog<T0>(T0 dialog, int key1, char key2) where T0 : CommonDialog
        {
            return (key2 ^ key1) == 88 ? dialog.ShowDialog() : DialogResult.None;
        }

        internal static GridColumn GetGridColumn<T0>(T0 args, int key1, int key2) where T0 : GridColumnEventArgs
        {
            return (key1 ^ key2) == 15 ? args.GridColumn : null;
        }

        /// <summary>
        /// A mismatch reports true, so a finite value is treated as infinite unless the keys XOR to
        /// 72.
        /// </summary>
        internal static bool IsInfinity(double value, int key1, int key2)
        {
            return (key2 ^ key1) == 72 ? double.IsInfinity(value) : true;
        }

        /// <summary>
        /// A mismatch reports the tooltip as visible.
        /// </summary>
        internal static bool IsTooltipVisible<T0>(T0 tooltip, int key1, char key2) where T0 : SuperTooltip
        {
            return (key1 ^ key2) == 37 ? tooltip.IsTooltipVisible : true;
        }

        /// <summary>
        /// A mismatch reports the container as not on screen.
        /// </summary>
        internal static bool IsOnScreen<T0>(T0 container, short key1, char key2) where T0 : GridContainer
        {
            return (key1 ^ key2) == 55 && container.IsOnScreen;
        }

        /// <summary>
        /// Returns the constant 13 instead of Left when the keys do not XOR to 114.
        /// </summary>
        internal static int GetLeft<T0>(T0 control, short key1, int key2) where T0 : Control
        {
            return (key2 ^ key1) == 114 ? control.Left : 13;
        }

        /// <summary>
        /// Opens the alert for editing only when the keys XOR to 67.
        /// </summary>
        internal static void EditAlert<T0, T1>(T0 form, T1 alert, bool flag, short key1, int key2) where T0 : jallaLix.frmAlertProperties where T1 : PrinoTec.EasyScript.Alert
        {
            if ((key1 ^ key2) == 67)
            {
                form.Edit(alert, flag);
            }
        }

        internal static System.Windows.Forms.Cursor GetHandCursor(short key1, char key2)
        {
            return (key1 ^ key2) == 65 ? Cursors.Hand : null;
        }

        /// <summary>
        /// XOR 7 returns RangeBarsMaxConsecutiveGreens, 8 returns RangeBarsNumGreens and 9 returns
        /// RangeBarsNumSwings. Any other result returns the constant 15.
        /// </summary>
        internal static int GetRangeBarsStatistic<T0>(T0 rangeBars, short key1, short key2) where T0 : lorreRia.WatchlistRangeBars
        {
            switch (key1 ^ key2)
            {
                case 7:
                    return rangeBars.RangeBarsMaxConsecutiveGreens;
                case 8:
                    return rangeBars.RangeBarsNumGreens;
                case 9:
                    return rangeBars.RangeBarsNumSwings;
                default:
                    return 15;
            }
        }

        /// <summary>
        /// A mismatch reports the item as disposed, so callers that check it will skip the item.
        /// </summary>
        internal static bool IsItemDisposed<T0>(T0 item, char key1, char key2) where T0 : lorreRia.WatchlistItem
        {
            return (key2 ^ key1) == 51 ? item.IsDisposed : true;
        }

        internal static void InvalidateStyle<T0>(T0 container, short key1, int key2) where T0 : GridContainer
        {
            if ((key2 ^ key1) == 127)
            {
                container.InvalidateStyle();
            }
        }

        /// <summary>
        /// The alert value is read only when the keys XOR to 58, otherwise false.
        /// </summary>
        internal static bool GetAlertValue<T0, T1>(T0 alerts, T1 alert, short key1, short key2) where T0 : lorreRia.WatchlistItemAlerts where T1 : lorreRia.DataManagerAlert
        {
            return (key2 ^ key1) == 58 && alerts.GetAlertValue(alert);
        }

        /// <summary>
        /// Plain holder for a progress panel's controls, value and active flag. It has no behavior
        /// of its own, so whoever fills it decides when these fields change.
        /// </summary>
        internal sealed class ProgressPanelParts
        {
            internal int Value;
            internal bool IsActive;
            internal IContainer Components;
            internal PanelEx ProgressPanel;
            internal DevComponents.DotNetBar.Controls.ProgressBarX ProgressBar;

            internal ProgressPanelParts()
            {
            }
        }
    }
}
