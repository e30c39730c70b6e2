/*
 * Themes a payoff chart and notes box from the metro canvas colour, and handles one custom window
 * message and strike-step changes. ApplyChartTheme picks light-canvas or dark-canvas colours from
 * the canvas luminance and applies them to titles, axes, legends, series and the first X-axis
 * strip line. WndProc catches message 0x401 and passes the chart view's shared state to
 * PopulateStrategyReport. RefreshStrikeStep clears the view and repaints before storing a changed
 * step.
 */
namespace IxroLio.Tools;

using DevComponents.DotNetBar;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using PremiumIntelligenceUi;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

public partial class ctlMarketStrategy : UserControl
{
    /// <summary>
    /// Overrides the <see cref="Control.WndProc" />.
    /// </summary>
    /// <param name="m">The Windows <see cref="Message">System.Windows.Forms.Message</see> to process.</param>
    protected override void WndProc(ref Message m)
    {
        if (m.Msg == 0x401)
        {
            object report = null;
            // The predicate always returns true, and the second callback copies the state into
            // report; if that callback doesn't run, null is passed on.
            chartView.SharedState.TestAndSet(_ => true, state => report = state);
            PopulateStrategyReport(report);
            // Returning keeps this message from base.WndProc; all other messages reach the base
            // handler.
            return;
        }
        base.WndProc(ref m);
    }

    private void ApplyChartTheme()
    {
        var luminance = PremiumEntryList.GetColorLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor);

        // Luminance above 127 takes the first colour of each pair, and exactly 127 counts as dark;
        // for example, 200 gives BuildColor for grey and grid and PickColor for markers.
        var colorGrey = luminance > 127
            ? ctlVolatilityCalculator.BuildColor()
            : CtlAnalysisChartSettingsAxis.PickColor();

        var colorGrid = luminance > 127
            ? ctlVolatilityCalculator.BuildColor()
            : AddOptionToStrategyEventArgs.ResolveStatusColor();

        var colorX = luminance > 127
            ? CtlAnalysisChartSettingsAxis.PickColor()
            : ctlVolatilityCalculator.BuildColor();

        chartView.NotesBox.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
        chartView.PayoffChart.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
        // The chart's second background colour, then its border, as ctlMontecarlo themes its price chart (the same keys).
        ctlOptionEvaluatorChart3D.SetChartColors(chartView.PayoffChart, StyleManager.MetroColorGeneratorParameters.CanvasColor, '\u0242', 607);
        ctlOptionEvaluatorChart3D.SetChartColors(chartView.PayoffChart, colorGrey, 'k', 117);

        foreach (var item in chartView.PayoffChart.Titles)
            if (item is Title title)
                title.ForeColor = colorGrey;

        // ChartAreas[0] and, later, StripLines[0] must exist, or indexing throws
        // ArgumentOutOfRangeException.
        foreach (var item in chartView.PayoffChart.ChartAreas[0].Axes)
        {
            if (item is null)
                continue;

            // Axes whose line already equals BuildColor() keep it.
            if (item.LineColor != ctlVolatilityCalculator.BuildColor())
                item.LineColor = colorGrey;

            item.LabelStyle.ForeColor = colorGrey;
            item.TitleForeColor = colorGrey;
            item.MajorTickMark.LineColor = colorGrey;
            item.MajorGrid.LineColor = colorGrid;
        }

        foreach (var item in chartView.PayoffChart.Legends)
            if (item is not null)
                item.ForeColor = colorGrey;

        foreach (var item in chartView.PayoffChart.Series)
        {
            if (item is null)
                continue;
            item.BorderColor = colorGrey;
            item.LabelForeColor = colorGrey;
            item.MarkerBorderColor = colorGrey;

            item.MarkerColor = colorX;
        }

        chartView.PayoffChart.ChartAreas[0].AxisX.StripLines[0].BorderColor = luminance > 127
            ? Color.Navy
            : Color.Yellow;
        // Back and fore colours copy the border, so the strip line is navy on a light canvas and
        // yellow on a dark one.
        chartView.PayoffChart.ChartAreas[0].AxisX.StripLines[0].BackColor =
            chartView.PayoffChart.ChartAreas[0].AxisX.StripLines[0].BorderColor;

        chartView.PayoffChart.ChartAreas[0].AxisX.StripLines[0].ForeColor =
            chartView.PayoffChart.ChartAreas[0].AxisX.StripLines[0].BorderColor;
    }

    private void RefreshStrikeStep()
    {
        if (chartView.Calculator == null)
            return;

        var strikeStepValue = strikeStepInput.Value;

        // Only equal values differ by less than double.Epsilon, so any change resets the view.
        if (Math.Abs(strikeStepValue - chartView.Calculator.StrikeStep) < double.Epsilon)
            return;

        chartView.PayoffChart.Series[0].Points.Clear();
        chartView.PayoffChart.Titles[0].Visible = true;

        chartView.NotesBox.Text = string.Empty;
        dataGrid.PrimaryGrid.Rows.Clear();

        // The cleared chart and grid are repainted at once, before the calculator gets the new
        // step.
        Invalidate();
        Update();

        chartView.Calculator.StrikeStep = strikeStepValue;
    }
}
