/*
 * Recolours chartPanel.ResultChart in a single pass through ConfigureChartAppearance. An integer d
 * is computed once from a colour that GetCanvasColor returns, and every later branch compares d
 * with 128 to pick between two colour choices. The foreground colour col and the grid colour
 * grayColor are chosen first and then spread over titles, axes, legends, series and the Y-axis
 * strip lines. The legend's custom items are filled last because they copy colours already written
 * to the strip lines and series.
 */
namespace IxroLio.Tools
{
    using IxroLio.Tools.LongShortPremiumIntelligence;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class DpdChartControl : UserControl
    {
        /// <summary>
        /// The method needs the chart to have at least one chart area, at least two series and
        /// three Y-axis strip lines, and a first legend with custom items up to index 5. Otherwise
        /// the collection indexers below throw.
        /// </summary>
        private void ConfigureChartAppearance()
        {
            // d holds the value that every light or dark branch below tests. The checks "d < 128"
            // and "d > 127" split int values at the same point, so they are exact opposites.
            int d;
            Color grayColor;
            // col is the single foreground colour reused for titles, axis lines, labels, tick
            // marks, legends, series borders and strip-line text.
            Color col;

            /// <summary>
            /// Step 1 Get the right color for the office 2016 colortable
            /// </summary>
            {
                // Each block declares its own x, so these parameter values stay local to the block
                // and are passed by ref to GetCanvasColor.
                DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters x = PremiumIntelligenceUi.PayoffChartPanel.GetMetroColorParameters('ɉ', 573);
                d = PremiumIntelligenceUi.PremiumEntryList.GetColorLuminance(ctlOptionEvaluator.GetCanvasColor(ref x, 'ʁ', 702), 847, 'ͯ');
                // For example, d = 100 takes the PickColor branch, while d = 200 takes
                // BuildColor(969, 955).
                col = (d < 128) ? IxroLio.Tools.Forms.CtlAnalysisChartSettingsAxis.PickColor('Ϟ', 923) : ctlVolatilityCalculator.BuildColor(969, 955);
            }

            /// <summary>
            /// Step 2 Get the right color for the office 2016 colortable grey color
            /// </summary>
            grayColor = (d < 128) ? IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.ResolveStatusColor(844, 768) : ctlVolatilityCalculator.BuildColor(421, 464);

            /// <summary>
            /// Step 3 Assign the background color
            /// </summary>
            {
                DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters x = PremiumIntelligenceUi.PayoffChartPanel.GetMetroColorParameters('ψ', 956);
                PremiumIntelligenceUi.AnalysisGridPanel.SetBackColor(chartPanel.ResultChart, ctlOptionEvaluator.GetCanvasColor(ref x, 'Λ', 932), 151, 139);
            }

            /// <summary>
            /// Step 3 Assign the chart colors
            /// </summary>
            {
                DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters x = PremiumIntelligenceUi.PayoffChartPanel.GetMetroColorParameters('â', 150);
                ctlOptionEvaluatorChart3D.SetChartColors(chartPanel.ResultChart, ctlOptionEvaluator.GetCanvasColor(ref x, 'ġ', 286), 'ƀ', 413);
            }
            // SetChartColors runs a second time with col, after the call that used the canvas
            // colour. Changing this order changes which colour is passed last.
            ctlOptionEvaluatorChart3D.SetChartColors(chartPanel.ResultChart, col, '͈', 854);

            /// <summary>
            /// Step 2 Update the Chart elements
            /// 
            /// Step 2.1 Update titles
            /// </summary>
            foreach (var title in IxroLio.Tools.Resources.ctlStrategyEvaluator.GetChartTitles(chartPanel.ResultChart, 50, 122))
            {
                // The "as Title" cast turns an item that is not a Title into null. Only the item
                // itself is null-checked before the call.
                if (title != null) PremiumIntelligenceUi.AnalysisGridPanel.ApplyTitleForeColor(title as Title, col, 'ë', 179);
            }

            /// <summary>
            /// Step 2.2: Update Axes, Grids, Title etc.
            /// 
            /// Identify all the axes 
            /// </summary>
            Axis[] axes = (Axis[])SkewCalculator.GetChartAxes(PIEntry.GetChartAreas(chartPanel.ResultChart, 'Ʌ', 612)[0], 786, '͆');
            for (int index = 0; index < axes.Length; index++)
            {
                Axis ax = axes[index];
                if (ax != null)
                {
                    IxroLio.Tools.Properties.Resources.SetAxisLineColor(ax, col, 340, 'Ť');
                    PremiumIntelligenceUi.PayoffChartPanel.SetLabelColor(DpdCalculator.GetLabelStyle(ax, 538, 632), col, 1000, 986);
                    SerializationSupport.SetTitleForeColor(ax, col, '̽', 834);
                    ProbabilityMapCalculator.SetLineColor(IxroLio.Tools.Resources.ctlMontecarlo.GetMajorTickMark(ax, 124, 74), col, 'ʠ', '˪');
                    // Tick marks get col, while the major grid gets grayColor, so grid lines can
                    // differ from the axis lines.
                    ProbabilityMapCalculator.SetLineColor(PIEntry.GetMajorGrid(ax, 'Ǚ', 459), grayColor, 'ī', 'š');
                }
            }

            /// <summary>
            /// Step 2.3 Update Legends
            /// </summary>
            foreach (var legend in GetLegends(chartPanel.ResultChart, 814, 858))
            {
                if (legend != null)
                {
                    // SetLegendColors is called twice with col but with different trailing
                    // arguments.
                    IxroLio.Tools.Resources.ctlStrategyEvaluator.SetLegendColors(legend, col, 'Ϯ', 'Ά');
                    IxroLio.Tools.Resources.ctlStrategyEvaluator.SetLegendColors(legend, col, 'ʗ', '˾');
                }
            }

            /// <summary>
            /// Step 2.4 Update Series Colors
            /// </summary>
            foreach (var singleSeries in IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.GetSeries(chartPanel.ResultChart, 'Ϧ', 'ο'))
            {
                if (singleSeries != null)
                {
                    ctlVolatilityCalculator.SetBorderColorCustom(singleSeries, col, 'Ȇ', 539);
                    IxroLio.Tools.Resources.ctlMarketStrategy.SetDataPointColors(singleSeries, col, 'ɲ', 590);
                }
            }

            /// <summary>
            /// Step 3 Assign the colors for the various strip lines
            /// </summary>
            IxroLio.Tools.Forms.frmOptionEvaluator.SetPointColor(IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.GetSeries(chartPanel.ResultChart, 'h', '1')[0], (d > 127) ? SerializationSupport.MakeColorFromArgb(192, 160, 53, 32, 337, 'ı') : SerializationSupport.MakeColorFromArgb(192, 160, 82, 45, 385, 'ǡ'), 'Ͻ', '΄');
            IxroLio.Tools.Resources.ctlMarketStrategy.SetDataPointColors(IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.GetSeries(chartPanel.ResultChart, 'Χ', 'Ͼ')[0], (d > 127) ? SerializationSupport.MakeColorFromArgb(192, 255, 106, 0, 272, 'Ű') : SerializationSupport.MakeColorFromArgb(192, 255, 165, 0, 262, 'Ŧ'), 'ǩ', 468);
            IxroLio.Tools.Forms.frmOptionEvaluator.SetPointColor(IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.GetSeries(chartPanel.ResultChart, 'ȿ', 'ɦ')[1], (d > 127) ? SerializationSupport.MakeColorFromArgb(192, 36, 0, 128, 474, 'ƺ') : SerializationSupport.MakeColorFromArgb(192, 128, 128, 128, 250, '\u009A'), 'Ŝ', 'ĥ');
            IxroLio.Tools.Resources.ctlMarketStrategy.SetDataPointColors(IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.GetSeries(chartPanel.ResultChart, 'ņ', 'ğ')[1], (d > 127) ? SerializationSupport.MakeColorFromArgb(192, 72, 0, 255, 706, 'ʢ') : SerializationSupport.MakeColorFromArgb(192, 255, 255, 255, 539, 'ɻ'), 'Ü', 225);
            IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.SetStripLineBorderColor(PropertyAccessors.GetStripLines(ctlOptionEvaluator.GetAxisY(PIEntry.GetChartAreas(chartPanel.ResultChart, '΅', 932)[0], 'Ȇ', 'Ⱥ'), 141, 252)[0], (d > 127) ? ctlVolatilityCalculator.BuildColor(447, 459) : ctlVolatilityCalculator.BuildColor(1011, 901), 49, '\n');
            PremiumIntelligenceUi.SymbolGridControl.SetStripLineColors(PropertyAccessors.GetStripLines(ctlOptionEvaluator.GetAxisY(PIEntry.GetChartAreas(chartPanel.ResultChart, '˛', 762)[0], '͕', 'ͩ'), 388, 501)[0], ctlVolatilityCalculator.GetStripLineColor(PropertyAccessors.GetStripLines(ctlOptionEvaluator.GetAxisY(PIEntry.GetChartAreas(chartPanel.ResultChart, 'ȗ', 566)[0], '¹', '\u0085'), 96, 17)[0], 'Ɂ', 540), 'ʖ', 750);
            PremiumIntelligenceUi.SymbolGridControl.SetStripLineColors(PropertyAccessors.GetStripLines(ctlOptionEvaluator.GetAxisY(PIEntry.GetChartAreas(chartPanel.ResultChart, '˪', 715)[0], '\u009D', '¡'), 655, 766)[0], col, 'ȡ', 600);

            IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.SetStripLineBorderColor(PropertyAccessors.GetStripLines(ctlOptionEvaluator.GetAxisY(PIEntry.GetChartAreas(chartPanel.ResultChart, 'ͩ', 840)[0], '˙', '˥'), 422, 471)[1], (d > 127) ? PickColor(549, 545) : IxroLio.Tools.Resources.ctlMarketStrategy.ChooseColorByCode(456, 436), 2, '9');
            PropertyAccessors.GetStripLines(ctlOptionEvaluator.GetAxisY(PIEntry.GetChartAreas(chartPanel.ResultChart, 'Á', 224)[0], 'ɻ', 'ɇ'), 487, 406)[1].BackColor = ctlVolatilityCalculator.GetStripLineColor(PropertyAccessors.GetStripLines(ctlOptionEvaluator.GetAxisY(PIEntry.GetChartAreas(chartPanel.ResultChart, 'Ť', 325)[0], 'ô', 'È'), 628, 517)[1], 'ɀ', 541);
            chartPanel.ResultChart.ChartAreas[0].AxisY.StripLines[1].ForeColor = col;

            // For example, d = 200 gives Green and d = 100 gives Lime.
            chartPanel.ResultChart.ChartAreas[0].AxisY.StripLines[2].BorderColor = (d > 127) ? Color.Green : Color.Lime;
            // This copies the border colour just set into BackColor, so both colours match. It
            // must stay after the line above.
            chartPanel.ResultChart.ChartAreas[0].AxisY.StripLines[2].BackColor = chartPanel.ResultChart.ChartAreas[0].AxisY.StripLines[2].BorderColor;
            chartPanel.ResultChart.ChartAreas[0].AxisY.StripLines[2].ForeColor = col;

            chartPanel.ResultChart.Legends[0].CustomItems[0].BorderColor = col;
            chartPanel.ResultChart.Legends[0].CustomItems[0].Color = chartPanel.ResultChart.ChartAreas[0].AxisY.StripLines[0].BackColor;
            chartPanel.ResultChart.Legends[0].CustomItems[1].BorderColor = col;
            chartPanel.ResultChart.Legends[0].CustomItems[1].Color = chartPanel.ResultChart.ChartAreas[0].AxisY.StripLines[1].BackColor;
            chartPanel.ResultChart.Legends[0].CustomItems[2].BorderColor = col;
            chartPanel.ResultChart.Legends[0].CustomItems[2].Color = chartPanel.ResultChart.ChartAreas[0].AxisY.StripLines[2].BackColor;
            // Index 3 is not touched here. Items 4 and 5 take the BackSecondaryColor of series 0
            // and 1, which is read as those series stand after the series steps above.
            chartPanel.ResultChart.Legends[0].CustomItems[4].BorderColor = col;
            chartPanel.ResultChart.Legends[0].CustomItems[4].Color = chartPanel.ResultChart.Series[0].BackSecondaryColor;
            chartPanel.ResultChart.Legends[0].CustomItems[5].BorderColor = col;
            chartPanel.ResultChart.Legends[0].CustomItems[5].Color = chartPanel.ResultChart.Series[1].BackSecondaryColor;
        }
    }
}
