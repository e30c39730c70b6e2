using System;

namespace PortfolioCharts
{
    /// <summary>
    /// Holds a suspended strategy together with its strategy context and its suspended data
    /// </summary>
    internal sealed class SuspendedStrategy : Tuple<galdaLio.Strategies.StrategyContext, galdaLio.Strategies.SuspendedStrategyData>
    {
        /// <summary>
        /// Gets the strategy context
        /// </summary>
        /// <returns></returns>
        public galdaLio.Strategies.StrategyContext Context()
        {
            // Context and data are fixed at construction because the Tuple items are read-only,
            // whereas Note stays a writable field.
            return this.Item1;
        }

        /// <summary>
        /// Gets the suspended strategy's data
        /// </summary>
        /// <returns></returns>
        public galdaLio.Strategies.SuspendedStrategyData Data()
        {
            return this.Item2;
        }

        /// <summary>
        /// Contains the note attached to the suspended strategy
        /// </summary>
        public string Note = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="SuspendedStrategy"/> class
        /// </summary>
        /// <param name="note">Note attached to the suspended strategy</param>
        /// <param name="context">Strategy context</param>
        /// <param name="data">Suspended strategy's data</param>
        public SuspendedStrategy(string note, galdaLio.Strategies.StrategyContext context, galdaLio.Strategies.SuspendedStrategyData data)
            : base(context, data)
        {
            // This replaces the empty-string initializer, so a null note leaves Note null.
            // Equality and hashing come from Tuple and compare only the context and the data, so
            // instances that differ only in Note are equal.
            this.Note = note;
        }

        /// <summary>
        /// Formats the given format string with two arguments
        /// </summary>
        internal static string FormatText<T0, T1, T2>(T0 format, T2 first, T1 second, int key1, int key2) where T0 : class
        {
            // The casts through object box value-type arguments for string.Format. They throw
            // InvalidCastException when format is not a string. The third type parameter goes into
            // placeholder {0} and the second into {1}, so the type order differs from the argument
            // order.
            return string.Format((string)(object)format, first, second);
        }

        /// <summary>
        /// Gets the group-by row of a grid panel
        /// </summary>
        internal static DevComponents.DotNetBar.SuperGrid.GridGroupByRow ResolveGroupByRow<T0>(T0 panel, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            return panel.GroupByRow;
        }

        /// <summary>
        /// Gets the charts of a chart control
        /// </summary>
        internal static Nevron.Chart.NChartCollection ResolveCharts<T0>(T0 chartControl, char key1, short key2) where T0 : Nevron.Chart.WinForm.NChartControl
        {
            return chartControl.Charts;
        }

        /// <summary>
        /// Sets the back color of a control
        /// </summary>
        internal static void ApplyBackColor<T0>(T0 control, System.Drawing.Color color, short key1, int key2) where T0 : System.Windows.Forms.Control
        {
            control.BackColor = color;
        }

        /// <summary>
        /// Adds a row style to a row style collection
        /// </summary>
        internal static int AddRowStyle<T0, T1>(T1 rowStyles, T0 rowStyle, int key1, short key2) where T0 : System.Windows.Forms.RowStyle where T1 : System.Windows.Forms.TableLayoutRowStyleCollection
        {
            // The returned value is the position of the new style within the collection.
            return rowStyles.Add(rowStyle);
        }

        /// <summary>
        /// Assigns a tab item to a tab control panel
        /// </summary>
        internal static void AssignTabItem<T0, T1>(T1 panel, T0 tabItem, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperTabItem where T1 : DevComponents.DotNetBar.SuperTabControlPanel
        {
            panel.TabItem = tabItem;
        }

        /// <summary>
        /// Gets the history chart settings of the portfolio view settings
        /// </summary>
        internal static galdaLio.Portfolio.PortfolioViewHistoryDataSettings ResolveHistorySettings<T0>(T0 settings, short key1, short key2) where T0 : galdaLio.Portfolio.PortfolioViewSettings
        {
            object historyChart = settings.HistoryChart;
            // The "as" conversion yields null instead of throwing when HistoryChart is null or is
            // not PortfolioViewHistoryDataSettings, so callers must handle a null result.
            return historyChart as galdaLio.Portfolio.PortfolioViewHistoryDataSettings;
        }

        /// <summary>
        /// Sets the line color of a chart axis
        /// </summary>
        internal static void ApplyAxisLineColor<T0>(T0 axis, System.Drawing.Color color, char key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            axis.LineColor = color;
        }

        /// <summary>
        /// Gets the Y axis type of a chart series
        /// </summary>
        internal static System.Windows.Forms.DataVisualization.Charting.AxisType ResolveYAxisType<T0>(T0 series, short key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
        {
            return series.YAxisType;
        }

        /// <summary>
        /// Gets the number of expiries of an option chain
        /// </summary>
        internal static int ResolveExpiriesCount<T0>(T0 optionChain, int key1, short key2) where T0 : DataFeed.OptionChain
        {
            return optionChain.ExpiriesCount;
        }

        /// <summary>
        /// Gets the parent of a control
        /// </summary>
        internal static System.Windows.Forms.Control IntLookupTables<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            // This is null for a control that has not been added to any container.
            return control.Parent;
        }

        /// <summary>
        /// Gets the time frame of a portfolio history chart
        /// </summary>
        internal static DataFeed.PeriodicityPair ResolvePeriodicity<T0>(T0 chart, short key1, char key2) where T0 : class
        {
            // The chart is 060's built CtlPortfolioHistoryDataChart (sealed, so taken as a class and cast).
            object timeFrame = ((IxroLio.UI.Controls.CtlPortfolioHistoryDataChart)(object)chart).TimeFrame;
            // The "as" conversion yields null when TimeFrame is null or of another type, so
            // callers must check the result before use.
            return timeFrame as DataFeed.PeriodicityPair;
        }

        /// <summary>
        /// Gets the mark-to-market color of the history chart settings
        /// </summary>
        internal static System.Drawing.Color ResolveMarkToMarketColor<T0>(T0 settings, short key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewHistoryDataSettings
        {
            return settings.MarkToMarket;
        }

        /// <summary>
        /// Sets the interval of a timer
        /// </summary>
        internal static void ApplyTimerInterval<T0>(T0 timer, int interval, int key1, int key2) where T0 : System.Windows.Forms.Timer
        {
            // A Windows Forms timer requires an interval of at least one millisecond and throws
            // ArgumentOutOfRangeException below that.
            timer.Interval = interval;
        }

        /// <summary>
        /// Gets the value of a slider
        /// </summary>
        internal static int ResolveSliderValue<T0>(T0 slider, char key1, short key2) where T0 : DevComponents.DotNetBar.Controls.Slider
        {
            return slider.Value;
        }

        /// <summary>
        /// Sets the reference underlying of the simulation parameters
        /// </summary>
        internal static void ApplyReferenceUnderlying<T0, T1>(T0 parameters, T1 underlying, char key1, short key2) where T0 : galdaLio.Portfolio.PortfolioSimulationParameters where T1 : class
        {
            // The cast through object lets a null underlying pass through as null. Any other
            // non-string value throws InvalidCastException.
            parameters.ReferenceUnderlying = (string)(object)underlying;
        }

        /// <summary>
        /// Gets whether a grid element is visible
        /// </summary>
        internal static bool IsElementVisible<T0>(T0 element, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            return element.Visible;
        }

        /// <summary>
        /// Sets the bottom background color of the payoff settings
        /// </summary>
        internal static void ApplyBackgroundBottomColor<T0>(T0 settings, System.Drawing.Color color, short key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewPayoffSettings
        {
            settings.BackgroundBottomColor = color;
        }

        /// <summary>
        /// Sets whether a text box suppresses the beep on Enter
        /// </summary>
        internal static void ApplyPreventEnterBeep<T0>(T0 textBox, bool preventEnterBeep, char key1, short key2) where T0 : DevComponents.DotNetBar.Controls.TextBoxX
        {
            textBox.PreventEnterBeep = preventEnterBeep;
        }

        /// <summary>
        /// Holds the portfolio data and the user interface items that belong to it
        /// </summary>
        internal sealed class UiState
        {
            internal galdaLio.Portfolio.PortfolioData portfolioData;
            internal System.Threading.Timer timer;
            internal System.Windows.Forms.ToolStripMenuItem firstMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem secondMenuItem;
            internal DevComponents.DotNetBar.PanelEx panel;

            /// <summary>
            /// Every field starts null and nothing here assigns one, so each must be set before
            /// use.
            /// </summary>
            internal UiState()
            {
            }
        }

        /// <summary>
        /// Holds a set of labels and color pickers
        /// </summary>
        internal sealed class ControlSet
        {
            internal System.ComponentModel.IContainer components;
            internal System.Windows.Forms.Label label1;
            internal System.Windows.Forms.Label label2;
            internal System.Windows.Forms.Label label3;
            internal System.Windows.Forms.Label label4;
            internal System.Windows.Forms.Label label5;
            internal System.Windows.Forms.Label label6;
            internal System.Windows.Forms.Label label7;
            internal DevComponents.DotNetBar.PanelEx panel;
            internal DevComponents.DotNetBar.ColorPickerButton colorPicker1;
            internal DevComponents.DotNetBar.ColorPickerButton colorPicker2;
            internal DevComponents.DotNetBar.ColorPickerButton colorPicker3;
            internal DevComponents.DotNetBar.ColorPickerButton colorPicker4;
            internal DevComponents.DotNetBar.ColorPickerButton colorPicker5;
            internal DevComponents.DotNetBar.ColorPickerButton colorPicker6;
            internal DevComponents.DotNetBar.ColorPickerButton colorPicker7;

            /// <summary>
            /// Every control field and the components container start null and nothing here creates
            /// them.
            /// </summary>
            internal ControlSet()
            {
            }
        }
    }
}
