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
        public ControlHelpers(DataFeed.BarSerie serie, DataFeed.PeriodicityPair periodicity)
        {
            // The holder must exist before InitializeComponent runs, because InitializeComponent
            // assigns its Chart and would otherwise throw a NullReferenceException.
            chartStyle = new dalmeRel.Resources.DataManagerUI2.ChartStyleHolder();
            // These colours are only starting values. ApplyTheme replaces them, so they remain in
            // effect only if ApplyTheme throws before reaching its assignments.
            this.chartStyle.BackColor = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u00F7', 225);
            this.upColor = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u01E2', 501);
            this.downColor = ChartSelectionForm.PickColor(122, 102);
            this.InitializeComponent();
            // A failure while theming or loading is logged rather than rethrown, so the control is
            // still constructed, possibly with an empty or unthemed chart.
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

        private void ApplyTheme()
        {
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters = ProgressForm.GetColorParameters(91, 83);
            Color canvasColor = dalmeRel.Properties.Resources.GetCanvasColor(ref parameters, '\u0396', '\u0388');
            // A luminance above 127 is treated as a light canvas, and each colour pair below picks
            // its first option for that case. For example, 128 selects the light-theme colours and
            // 127 selects the dark ones.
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
            // This overwrites the background value assigned in the constructor with the text
            // colour.
            this.chartStyle.BackColor = textColor;
            Chart chart = this.chartStyle.Chart;
            chart.BackColor = canvasColor;
            chart.BackSecondaryColor = canvasColor;
            // All four axes are styled because the series is plotted on the secondary Y axis.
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
            foreach (Title title in chart.Titles)
            {
                title.ForeColor = textColor;
            }
            foreach (Legend legend in chart.Legends)
            {
                legend.ForeColor = textColor;
            }
        }
    }
}
