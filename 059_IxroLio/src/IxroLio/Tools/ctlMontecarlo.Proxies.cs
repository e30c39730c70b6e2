// Proxy wrappers that the Monte Carlo panel (ctlMontecarlo) calls, in the classes its calls name; no file of the part
// holds them. Each does what its name and arguments say; the trailing char/int arguments are obfuscation. Where one name
// stands for several behaviours, the keys (key1 ^ key2) choose, and only the cases that the calls pin are filled (each
// says what pins it). Colour proxies whose key no call pins give Color.Empty.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluator
    {
        // ctlOptionEvaluator's constructor colours its tab strip and control box from the canvas colour of the same
        // parameters where ctlMontecarlo's calls GetBaseColor: the canvas colour.
        internal static Color GetBaseColor(ref MetroColorGeneratorParameters parameters, char key1, int key2)
        {
            return parameters.CanvasColor;
        }

        // Guess: the canvas colour too (ctlMontecarlo.InitializeChartSeries takes the light/dark choice and the chart back
        // colours from it, as the other tools do from the canvas colour).
        internal static Color GetMetroColor(ref MetroColorGeneratorParameters parameters, char key1, int key2)
        {
            return parameters.CanvasColor;
        }

        // ctlMontecarlo.ProgressLogger pins the keys: key 41 keeps the running minimum, key 42 the running maximum.
        internal static double ႥႷ(double current, double value, char key1, char key2)
        {
            switch ((key1 ^ key2) - 41)
            {
                case 0:
                    return Math.Min(current, value);
                case 1:
                    return Math.Max(current, value);
            }
            return current;
        }
    }

    public partial class ctlVolatilityCalculator
    {
        // The keys are optional: ctlMarketStrategy.ChartTheme.cs calls it with none.
        internal static Color BuildColor(int key1 = 0, int key2 = 0)
        {
            return Color.Empty;
        }

        internal static SuperTabLinearGradientColorTable GetSuperTabGradient(SuperTabColorTable table, char key1, char key2)
        {
            return table.Background;
        }

        internal static void SetGridReadOnly(GridPanel panel, bool value, char key1, char key2)
        {
            panel.ReadOnly = value;
        }

        internal static void ClearGridSorting(GridPanel panel, int key1, int key2)
        {
            panel.ClearSort();
        }

        internal static double[] GetDataPointValues<T0>(T0 point, char key1, char key2) where T0 : DataPoint
        {
            return point.YValues;
        }

        // The simulated paths as one flat array, columns × rows (FillVirtualRow and RenderSimulationChart check its length
        // against XSize × YSize).
        internal static object GetSimulationResults(Montecarlo.Montecarlo simulator, char key1, int key2)
        {
            return simulator.GetMatrice();
        }

        internal static double[] GetValues(Montecarlo.Montecarlo simulator, char key1, int key2)
        {
            return simulator.GetMatrice();
        }

        internal static void SetBorderColorCustom<T0>(T0 properties, Color color, char key1, int key2) where T0 : DataPointCustomProperties
        {
            properties.BorderColor = color;
        }
    }

    public partial class DpdCalculator
    {
        internal static LabelStyle GetLabelStyle<T0>(T0 axis, int key1, int key2) where T0 : Axis
        {
            return axis.LabelStyle;
        }

        internal static void SetRowHeaders(GridPanel panel, bool value, char key1, int key2)
        {
            panel.ShowRowHeaders = value;
        }
    }

    public partial class DpdChartControl
    {
        // IsNaNValue and ComputeSqrtCeiling moved from DpdChartControl.WorkspaceRestore.cs, which the Monte Carlo panel and the premium intelligence entries call.
        [SecuritySafeCritical]
        internal static bool IsNaNValue(double d, short e, int m)
        {
            return double.IsNaN(d);
        }

        /// <summary>
        /// Despite the name, this returns the plain square root with no rounding up; for example,
        /// 10 gives about 3.162, not 4.
        /// </summary>
        [SecuritySafeCritical]
        internal static double ComputeSqrtCeiling(double d, char e, char m)
        {
            return Math.Sqrt(d);
        }
    }

    public partial class FrmExportSettings
    {
        internal static Font GetControlFont<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Font;
        }
    }

    public partial class ProbabilityMapCalculator
    {
        internal static calneVo.LanguageSettings.Language GetCurrentLanguage(int key1, int key2)
        {
            return calneVo.LanguageSettings.CurrentLanguageID;
        }

        internal static void GetPriceExtremes(Montecarlo.Montecarlo simulator, ref double lowest, ref double highest, int key1, int key2)
        {
            simulator.GetFinalPricesExtremes(out lowest, out highest);
        }

        internal static void SetIntegerValue(DevComponents.Editors.IntegerInput input, int value, int key1, int key2)
        {
            input.Value = value;
        }

        internal static void SetLineColor<T0>(T0 grid, Color color, char key1, char key2) where T0 : Grid
        {
            grid.LineColor = color;
        }
    }

    public static partial class SerializationSupport
    {
        internal static Color MakeColorFromArgb(int alpha, int red, int green, int blue, int key1, char key2)
        {
            return Color.FromArgb(alpha, red, green, blue);
        }

        internal static double GetProbEndUpper(Montecarlo.Montecarlo simulator, double upLimit, int key1, int key2)
        {
            return simulator.ProbEndUpper(upLimit);
        }

        // ctlMontecarlo.RefreshResults pins the keys: key 31 gives the share of runs that end between the two levels,
        // key 32 the share of runs that are between them (the path block).
        internal static double CalculateProbability(Montecarlo.Montecarlo simulator, double lowLimit, double highLimit, int key1, int key2)
        {
            if ((key1 ^ key2) == 32)
                return simulator.ProbBetween(lowLimit, highLimit);
            return simulator.ProbEndBetween(lowLimit, highLimit);
        }

        internal static int GetYSize(Montecarlo.Montecarlo simulator, char key1, int key2)
        {
            return simulator.YSize();
        }

        internal static bool IsDataPointEmpty<T0>(T0 point, int key1, char key2) where T0 : DataPoint
        {
            return point.IsEmpty;
        }

        internal static void SetTitleForeColor<T0>(T0 axis, Color color, char key1, int key2) where T0 : Axis
        {
            axis.TitleForeColor = color;
        }

        internal static void SetVisible(GridGroupByRow row, bool visible, char key1, int key2)
        {
            row.Visible = visible;
        }
    }

    internal static partial class PropertyAccessors
    {
        internal static StripLinesCollection GetStripLines<T0>(T0 axis, int key1, int key2) where T0 : Axis
        {
            return axis.StripLines;
        }

        internal static double GetLowerProbability(Montecarlo.Montecarlo simulator, double downLimit, char key1, int key2)
        {
            return simulator.ProbLower(downLimit);
        }
    }
}

namespace IxroLio.Tools.Resources
{
    internal sealed partial class ctlMarketStrategy
    {
        internal static void ApplyGridPanelFilterSettings<T0>(T0 panel, bool value, int key1, char key2) where T0 : GridPanel
        {
            panel.EnableFiltering = value;
        }

        internal static Color ChooseColorByCode(int key1, int key2)
        {
            return Color.Empty;
        }

        internal static long GetElapsedTicks<T0>(T0 stopwatch, char key1, int key2) where T0 : Stopwatch
        {
            return stopwatch.ElapsedTicks;
        }

        internal static void SetSelectedIndex(DevComponents.DotNetBar.Controls.ComboBoxEx comboBox, int index, int key1, int key2)
        {
            comboBox.SelectedIndex = index;
        }
    }

    internal sealed partial class ctlMontecarlo
    {
        internal static Grid GetMajorTickMark<T0>(T0 axis, int key1, int key2) where T0 : Axis
        {
            return axis.MajorTickMark;
        }

        // The texts of the two result choices are resources that are not in the source.
        internal static string LookupResourceText()
        {
            return string.Empty;
        }

        internal static string LookupResourceAlternate()
        {
            return string.Empty;
        }
    }
}

namespace IxroLio.Tools.Forms
{
    internal partial class CtlAnalysisChartSettingsAxis
    {
        internal static double GetProbEndLower(Montecarlo.Montecarlo simulator, double downLimit, int key1, char key2)
        {
            return simulator.ProbEndLower(downLimit);
        }

        // The keys are optional: ctlMarketStrategy.ChartTheme.cs calls it with none.
        internal static Color PickColor(char key1 = default, int key2 = 0)
        {
            return Color.Empty;
        }

        internal static void SetControlFont(Control control, Font font, int key1, int key2)
        {
            control.Font = font;
        }

        internal static void SetSelectedTabIndex(SuperTabControl tabs, int index, int key1, char key2)
        {
            tabs.SelectedTabIndex = index;
        }
    }

    internal static partial class frmOptionEvaluator
    {
        internal static Color GetBackColor<T0>(T0 stripLine, int key1, int key2) where T0 : StripLine
        {
            return stripLine.BackColor;
        }

        // Guess: nothing pins what the default constructor does to its two charts here (the other constructor does
        // without it); the chart is redrawn.
        internal static void InitializeChart<T0>(T0 chart, int key1, int key2) where T0 : Chart
        {
            chart.Invalidate();
        }

        internal static void SetPointColor<T0>(T0 properties, Color color, char key1, char key2) where T0 : DataPointCustomProperties
        {
            properties.Color = color;
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class AddOptionToStrategyEventArgs
    {
        // The keys are optional: ctlMarketStrategy.ChartTheme.cs calls it with none.
        internal static Color ResolveStatusColor(int key1 = 0, int key2 = 0)
        {
            return Color.Empty;
        }

        internal static void RestartTimer<T0>(T0 stopwatch, char key1, char key2) where T0 : Stopwatch
        {
            stopwatch.Restart();
        }

        internal static void SetStripLineBorderColor<T0>(T0 stripLine, Color color, int key1, char key2) where T0 : StripLine
        {
            stripLine.BorderColor = color;
        }
    }

    public partial class PIEntry
    {
        internal static ChartAreaCollection GetChartAreas<T0>(T0 chart, char key1, int key2) where T0 : Chart
        {
            return chart.ChartAreas;
        }

        internal static Grid GetMajorGrid<T0>(T0 axis, char key1, int key2) where T0 : Axis
        {
            return axis.MajorGrid;
        }

        internal static Color GetPointColor<T0>(T0 properties, int key1, int key2) where T0 : DataPointCustomProperties
        {
            return properties.Color;
        }
    }

    public partial class PremiumIntelligenceData
    {
        // The constructors create the window handle only when this says it is not there yet (ctlOptionEvaluator's
        // constructor does the same with IsHandleCreated).
        internal static bool FocusIfReady<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            return control.IsHandleCreated;
        }

        internal static SuperTabControlBoxStateColorTable GetControlBoxColors(SuperTabColorTable table, int key1, int key2)
        {
            return table.ControlBoxDefault;
        }

        internal static SeriesCollection GetSeries<T0>(T0 chart, char key1, char key2) where T0 : Chart
        {
            return chart.Series;
        }

        internal static double[] GetSimulatedPrices(Montecarlo.Montecarlo simulator, int key1, int key2)
        {
            return simulator.GetFinalPrices();
        }

        // Set to 1 as the market strategy grid sets RowHeaderIndexOffset in its designer.
        internal static void SetRowMetrics(GridPanel panel, int value, int key1, char key2)
        {
            panel.RowHeaderIndexOffset = value;
        }
    }

    public static partial class SerializationSupport
    {
        internal static void InitializeControl<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            DevComponents.DotNetBar.StyleManager.UpdateAmbientColors(control);
        }

        internal static void SetControlVisibility(Control control, bool visible, int key1, int key2)
        {
            control.Visible = visible;
        }
    }

    public partial class SymbolDefinitionList
    {
        internal static int GetCalcIndex<T0>(T0 simulator, int ix, int iy, char key1, char key2) where T0 : Montecarlo.Montecarlo
        {
            return simulator.CalcIndex(ix, iy);
        }

        internal static GridGroupByRow GetGroupByRow(GridPanel panel, int key1, char key2)
        {
            return panel.GroupByRow;
        }

        internal static SuperTabColorTable GetTabStripColor(SuperTabControl tabs, int key1, char key2)
        {
            return tabs.TabStripColor;
        }

        internal static void SetSliderValue(DevComponents.DotNetBar.Controls.Slider slider, int value, int key1, char key2)
        {
            slider.Value = value;
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed partial class AnalysisGridPanel
    {
        // ApplyTitleForeColor moved from AnalysisGridPanel.ChartProxies.cs.
        [System.Security.SecuritySafeCritical]
        internal static void ApplyTitleForeColor<TTitle>(TTitle title, System.Drawing.Color color, char key1, short key2) where TTitle : System.Windows.Forms.DataVisualization.Charting.Title
        {
            title.ForeColor = color;
        }

        internal static string CombineFormat(string first, string second, string third, char key1, char key2)
        {
            return string.Concat(first, second, third);
        }

        internal static void SetBackColor<T0>(T0 control, Color color, int key1, int key2) where T0 : Control
        {
            control.BackColor = color;
        }
    }

    // GetMetroColorParameters and GetPrimaryGrid moved from PayoffChartPanel.PayoffEvaluation.cs.
    internal sealed partial class PayoffChartPanel
    {
        [SecuritySafeCritical]
        internal static MetroColorGeneratorParameters GetMetroColorParameters(char check1, short check2)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }

        [SecuritySafeCritical]
        internal static GridPanel GetPrimaryGrid<T0>(T0 grid, short check1, int check2) where T0 : SuperGridControl
        {
            return grid.PrimaryGrid;
        }
    }

    internal sealed partial class PremiumEntryList
    {
        internal static int GetColorLuminance(Color color, int key1, char key2)
        {
            return calneVo.Extensions.Luminance(color);
        }

        // ctlMontecarlo.OnCustomizeLegend calls it without the trailing arguments.
        internal static int GetColorLuminance(Color color)
        {
            return calneVo.Extensions.Luminance(color);
        }

        internal static double GetProbabilityUpper(Montecarlo.Montecarlo simulator, double upLimit, char key1, int key2)
        {
            return simulator.ProbUpper(upLimit);
        }

        internal static void SetTabBoxImage(SuperTabControlBoxStateColorTable colors, Color color, char key1, char key2)
        {
            colors.Image = color;
        }
    }

    internal sealed partial class SymbolGridControl
    {
        internal static void LogError(zalneBex.Logger logger, Exception exception, char key1, int key2)
        {
            logger.Error(exception);
        }

        // ctlMontecarlo.InitializeChartSeries pins the keys: it colours each level strip line with key 120 (then the border
        // from the back colour) and with key 121 takes the back colour again for the label, as its comment says and as it
        // sets BackColor, BorderColor and ForeColor of the distribution chart's strip lines in the same order.
        internal static void SetStripLineColors<T0>(T0 stripLine, Color color, char key1, int key2) where T0 : StripLine
        {
            switch ((key1 ^ key2) - 120)
            {
                case 0:
                    stripLine.BackColor = color;
                    break;
                case 1:
                    stripLine.ForeColor = color;
                    break;
            }
        }
    }
}
