using System;
using System.Diagnostics;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;

namespace PortfolioCharts
{
    /// <summary>
    /// One row of an imported strategy file, as the importers pass it by reference. No file held the
    /// class: the importers built on SecurityImporterBase named it ChartSettings and those built on
    /// SecurityPricer named it OptionPanelState (same place in the same signatures), so it stands once
    /// under the second name. Each importer family reads the member names its own parser sets
    /// (SecurityImporterBase.ParseHedgeStrategy for the first), with the types its callers use.
    /// </summary>
    internal sealed partial class OptionPanelState
    {
        // read by both importer families
        public string Description;
        public double LowerBound;
        public double UpperBound;
        public string Subtitle;
        public double StepSize;
        public DateTime StartDate;
        public DateTime EndDate;
        public TimeSpan Duration;
        public DataFeed.OptionSeries Series;
        public string Tooltip;

        // set by SecurityImporterBase.ParseHedgeStrategy, read by the importers built on SecurityImporterBase
        public string Footer;
        public double Offset;
        public double Spread;
        public double Threshold;
        public double ScaleFactor;
        public double Margin;
        public string Prefix;
        public double Ratio;
        public string Suffix;
        public double Weight;
        public double Tolerance;
        public double Minimum;
        public double Maximum;
        public double Baseline;
        public double Amplitude;
        public double Padding;
        public double Interval;
        public string Note;
        public string Unit;
        public double Limit;
        public double Gap;
        public double Opacity;
        public string Caption;
        public string Heading;

        // read by the importers built on SecurityPricer
        public string Category;
        public string Title;
        public string Currency;
        public string Label;
        public string Notes;
        public string Symbol;
        public double Delta;
        public double Gamma;
        public double Vega;
        public double Theta;
        public double Rho;
        public double Volatility;
        public double Strike;
        public double Multiplier;
        public double InterestRate;
        public double MinValue;
        public double OffsetValue;
        public double TotalValue;

        [SecuritySafeCritical]
        internal static LabelStyle GetLabelStyle<T0>(T0 axis, int key1, int key2) where T0 : Axis
        {
            return axis.LabelStyle;
        }

        [SecuritySafeCritical]
        internal static void SetLabelEnabled<T0>(T0 labelStyle, bool enabled, int key1, int key2) where T0 : LabelStyle
        {
            labelStyle.Enabled = enabled;
        }

        [SecuritySafeCritical]
        internal static void SetTitleForeColor<T0>(T0 title, Color color, int key1, int key2) where T0 : Title
        {
            title.ForeColor = color;
        }

        [SecuritySafeCritical]
        internal static Color GetBackgroundTopColor<T0>(T0 settings, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewGreeksSettings
        {
            return settings.BackgroundTopColor;
        }

        // The callers create the handle when this answers false ("if (!...) CreateHandle()").
        [SecuritySafeCritical]
        internal static bool IsControlFocusable<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.IsHandleCreated;
        }

        [SecuritySafeCritical]
        internal static void ApplyDisabledBackColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx
        {
            panel.DisabledBackColor = color;
        }

        // The caller gives the result the PanelBackground scheme part, which a panel's style takes on BackColor1.
        [SecuritySafeCritical]
        internal static ColorEx GetItemColor<T0>(T0 style, int key1, int key2) where T0 : ItemStyle
        {
            return style.BackColor1;
        }

        [SecuritySafeCritical]
        internal static void ApplyPanelFont<T0, T1>(T0 panel, T1 font, int key1, int key2) where T0 : GridPanel where T1 : class
        {
            panel.DefaultVisualStyles.CellStyles.Default.Font = font as Font;
        }

        [SecuritySafeCritical]
        internal static void SetPanelFont<T0, T1>(T1 panel, T0 font, int key1, int key2) where T0 : class where T1 : GridPanel
        {
            panel.DefaultVisualStyles.CellStyles.Default.Font = font as Font;
        }

        [SecuritySafeCritical]
        internal static Color BlendColorScale(double value, double min, double max, bool centralTransparency, Color invalidColor, int fullScale, int key1, int key2)
        {
            return value.CalculateColorScale(min, max, centralTransparency, invalidColor, fullScale);
        }

        [SecuritySafeCritical]
        internal static string ShowOpenDialog<T0, T1, T2>(T0 title, T1 folder, T2 filter, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Title = title as string, InitialDirectory = folder as string, Filter = filter as string })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        // Every call passes a key pair whose xor is 99, at the head of a designer: layout is suspended.
        [SecuritySafeCritical]
        internal static void SuspendAndBringToFront<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            if ((key1 ^ key2) == 99)
                control.SuspendLayout();
        }

        [SecuritySafeCritical]
        internal static object GetControlTag<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Tag;
        }

        [SecuritySafeCritical]
        internal static double ComputeMaximum(double first, double second, int key1, int key2)
        {
            return Math.Max(first, second);
        }

        [SecuritySafeCritical]
        internal static int GetLengthOrDefault<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return (text as string).Length;
        }

        [SecuritySafeCritical]
        internal static int GetProcessExitCode<T0>(T0 process, int key1, int key2) where T0 : Process
        {
            return process.ExitCode;
        }

        [SecuritySafeCritical]
        internal static void LogError<T0, T1>(T0 logger, T1 message, int key1, int key2) where T0 : Logger
        {
            logger.Error(message);
        }

        [SecuritySafeCritical]
        internal static void SetUseSimulatedGreeks<T0>(T0 option, bool value, int key1, int key2) where T0 : galdaLio.Options.Option
        {
            option.UseSimulatedGreeks = value;
        }

        // These bodies are not pinned by any caller (not by the name, the argument types, the use of a result,
        // a twin call in another version, nor a field they must touch): they do the least the callers need.
        [SecuritySafeCritical]
        internal static void ApplyGridRowStyle(GridRow row, int key1, int key2)
        {
        }
    }
}
