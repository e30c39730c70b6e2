/*
 * Holds a rename setting made of a name, a ratio and a limit, and builds text from them. The name
 * lives in its own field, while the ratio and limit are stored on a nested RenameScale object that
 * the get/set pairs forward to. The static constructor prepares resource lookup before FormatLabel
 * and ToString fetch their format strings. The class also carries static generic helpers that each
 * read, set or call a single member on a constrained target, and three nested classes that only
 * group related UI and data fields.
 */
using System;

namespace PortfolioCharts
{
    internal sealed partial class RenameOptions
    {
        /// <summary>
        /// Starts as an empty string from the constructor; SetName stores whatever it is given, so
        /// a later call can still leave null here.
        /// </summary>
        private string name;

        public string GetName()
        {
            return name;
        }

        public void SetName(string value)
        {
            name = value;
        }

        /// <summary>
        /// Ratio has no field of its own in this class; the value lives on the scale object, so it
        /// is shared with anything else holding that same scale.
        /// </summary>
        public double GetRatio()
        {
            return scale.Ratio;
        }

        public void SetRatio(double value)
        {
            scale.Ratio = value;
        }

        public double GetLimit()
        {
            return scale.Limit;
        }

        public void SetLimit(double value)
        {
            scale.Limit = value;
        }

        /// <summary>
        /// The field initializer runs before the constructor body, so scale already exists when the
        /// constructor calls SetRatio and SetLimit.
        /// </summary>
        private IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.RenameScale scale = new IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.RenameScale();

        /// <summary>
        /// Defaults: empty name, ratio 1.0 and limit 5.0, with the last two written straight into
        /// scale.
        /// </summary>
        public RenameOptions()
        {
            SetName(string.Empty);
            SetRatio(1.0);
            SetLimit(5.0);
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used. This means
        /// EnsureResourceResolver has already been called by the time FormatLabel or ToString look
        /// up strings.
        /// </summary>
        static RenameOptions()
        {
            BloombergCurrencyForm.EnsureResourceResolver();
        }

        /// <summary>
        /// Passes second ahead of first to FormatText, so the looked-up template receives the
        /// arguments in the reverse of this method's parameter order.
        /// </summary>
        public static string FormatLabel(string first, string second)
        {
            return SuspendedStrategy.FormatText<string, object, object>(
                ResourceLookup.GetString('b', 7, typeof(IxroLio.Portfolio.Forms.FrmPortfolioSettings), 1188598078),
                second,
                first,
                940,
                1015);
        }

        /// <summary>
        /// The ratio and the limit are each turned into text with their own format string and the
        /// provider from GetFormatProvider. The name is inserted unchanged, and all three then fill
        /// a format string fetched at run time.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494300613, null, '`', 7),
                GetName(),
                GetRatio().ToString(
                    PortfolioChartControl2.DecodeString(1773931983, 8, 'É', null),
                    IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetFormatProvider(533, 'ȋ')),
                GetLimit().ToString(
                    PortfolioChartControl2.DecodeString(1773931968, 7, 'A', null),
                    IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetFormatProvider(446, 'Ơ')));
        }

        /// <summary>
        /// Returns target.RulerStyle; the generic constraint lets any NScaleConfigurator subtype be
        /// passed.
        /// </summary>
        internal static Nevron.Chart.NRulerStyle GetRulerStyle<T0>(T0 target, short key1, int key2) where T0 : Nevron.Chart.NScaleConfigurator
        {
            return target.RulerStyle;
        }

        internal static void AppendValue<T0>(T0 target, double value, int key1, int key2) where T0 : Nevron.Chart.NDataSeriesDouble
        {
            // Adds one value to the end of the series through its own Add.
            target.Add(value);
        }

        internal static beeUI.Chart3DAxisInput GetXAxisInput<T0>(T0 target, int key1, char key2) where T0 : IxroLio.Tools.Forms.frmAnalysisChartSettings
        {
            return target.XAxisInput;
        }

        /// <summary>
        /// Writes the chart type straight onto the series; any redraw is left to the charting
        /// library.
        /// </summary>
        internal static void ApplyChartType<T0>(T0 target, System.Windows.Forms.DataVisualization.Charting.SeriesChartType chartType, char key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
        {
            target.ChartType = chartType;
        }

        internal static galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings GetHedgeHistorySettings<T0>(T0 target, char key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewSettings
        {
            return target.HedgeHistoryChart;
        }

        internal static void ApplyAutoScaleMode<T0>(T0 target, System.Windows.Forms.AutoScaleMode mode, short key1, short key2) where T0 : System.Windows.Forms.ContainerControl
        {
            target.AutoScaleMode = mode;
        }

        /// <summary>
        /// Passes through whatever LoadSave.GetLastException reports, with no wrapping or clearing
        /// here.
        /// </summary>
        internal static Exception GetLastLoadError(char key1, char key2)
        {
            return calneVo.LoadSave.GetLastException();
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetNewActiveCell<T0>(T0 target, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCellActivatedEventArgs
        {
            return target.NewActiveCell;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetGridColumn<T0>(T0 target, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnEventArgs
        {
            return target.GridColumn;
        }

        internal static int GetCurrencyDigits<T0>(T0 target, short key1, short key2) where T0 : galdaLio.Portfolio.PortfolioData
        {
            return target.CurrencyDecimalDigits;
        }

        /// <summary>
        /// Reads AppDomain.CurrentDomain anew on each call, so callers get the domain of the
        /// calling code.
        /// </summary>
        internal static AppDomain GetCurrentDomain(short key1, int key2)
        {
            return AppDomain.CurrentDomain;
        }

        /// <summary>
        /// Returns the result of RemoveSecurity as is and forwards flag unchanged to it.
        /// </summary>
        internal static bool TryRemoveSecurity<T0, T1>(T0 context, T1 security, bool flag, int key1, short key2) where T0 : galdaLio.Strategies.StrategyContext where T1 : galdaLio.Security
        {
            return context.RemoveSecurity(security, flag);
        }

        internal static int GetUseDeltaRatio<T0>(T0 target, char key1, char key2) where T0 : galdaLio.BloombergImport.DbBloombergMultipliers
        {
            return target.UseDeltaRatio;
        }

        internal static double GetPriceMultiplier<T0>(T0 target, char key1, short key2) where T0 : galdaLio.BloombergImport.DbBloombergAnalysis
        {
            return target.PriceMultiplier;
        }

        /// <summary>
        /// A plain holder for chart display state and legend controls, with no constructor. Its
        /// reference fields, including IsBusy and Labels, stay null until a caller assigns them.
        /// </summary>
        internal sealed class ChartControlSet
        {
            internal double BarWidth;
            internal calneVo.ThreadSafeBool IsBusy;
            internal bool IsVisible;
            internal double Opacity;
            internal System.Collections.Generic.List<System.Windows.Forms.Label> Labels;
            internal beeUI.beeTableLayoutPanel legendTable;
            internal System.Windows.Forms.Label hedgesLabel;
            internal System.Windows.Forms.Label strategiesLabel;
            internal System.Windows.Forms.PictureBox iconPicture;
            internal System.Windows.Forms.Panel legendPanel;
        }

        /// <summary>
        /// Groups the pieces of a tabbed settings layout: two settings controls, the tab control
        /// with four panels and a tab item, a container panel and a component container. All of
        /// them are null until assigned.
        /// </summary>
        internal sealed class SettingsTabsLayout
        {
            internal ExposureSettingsControl ExposureSettings;
            internal PortfolioSettingsPanel2 SettingsPanel;
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.SuperTabControl TabControl;
            internal DevComponents.DotNetBar.SuperTabControlPanel FirstPanel;
            internal DevComponents.DotNetBar.SuperTabControlPanel SecondPanel;
            internal DevComponents.DotNetBar.SuperTabItem TabItem;
            internal DevComponents.DotNetBar.SuperTabControlPanel ThirdPanel;
            internal DevComponents.DotNetBar.SuperTabControlPanel FourthPanel;
            internal DevComponents.DotNetBar.PanelEx ContainerPanel;
        }

        /// <summary>
        /// Pairs one portfolio's data with a caption label and six color picker buttons. Nothing
        /// here links a picker to a portfolio color, so callers must make that link themselves.
        /// </summary>
        internal sealed class PortfolioSettingsModel
        {
            internal galdaLio.Portfolio.PortfolioData Portfolio;
            internal System.Windows.Forms.Label CaptionLabel;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker1;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker2;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker3;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker4;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker5;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker6;
        }
    }
}
