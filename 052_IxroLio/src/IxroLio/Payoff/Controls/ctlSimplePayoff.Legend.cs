/*
 * Rebuilds the chart legend when the chart raises its customize-legend event, replacing the
 * default entries with a chosen set of series. It always lists xSeries and ySeries, adds further
 * series only when flags read from the strategy's payoff template allow them, and then adds the
 * xOI series tagged with a Security. For each series it builds a legend item that copies the
 * series' fill, border and marker styling, followed by a text cell whose colour shows whether the
 * series is enabled.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using galdaLio;
using galdaLio.Strategies;
using zalneBex;
using IxroLio.Payoff.Resources;
using Security = galdaLio.Security;
using IxroLio.Payoff.Forms;
using System.Drawing;
using static System.Linq.Queryable;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using beeUI;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlSimplePayoff : IxroLio.UI.AbstractPartControl
    {
        #region Events

        /// <summary>
        /// Returns without touching the legend when the event, its item collection, the strategy or
        /// its payoff template is null, so the chart keeps its own default entries in that case.
        /// </summary>
        private void BuildLegend(object sender, CustomizeLegendEventArgs e)
        {
            try
            {
                if (e == null || e.LegendItems == null || strategy == null || strategy.PayoffTemplate == null)
                    return;

                // Removes the items the chart generated itself, so only the entries built below
                // are shown and none appear twice.
                e.LegendItems.Clear();

                // Entries appear in the order series are added to this list, so these two always
                // come first.
                var list = new List<Series> { chartView.xSeries, chartView.ySeries };

                var template = strategy.PayoffTemplate;

                // Each template flag decides whether its series gets a legend entry, so series the
                // template turns off are left out of the legend.
                if (global::Support.PayoffColorSettingsPanel.GetDisplayFlag(template, '¢', 'ö'))
                    list.Add(chartView.xStock);

                if (global::Support.PayoffColorSettingsPanel.GetDisplayFlag(template, 'Ś', 'č'))
                    list.Add(breakEvenSeries);

                if (global::Support.PayoffSettingsControl2.GetPayoffFlag(template, 398, 'ǖ'))
                    list.Add(payoffSeries);

                if (global::Support.PayoffSettingsControl2.GetPayoffFlag(template, 130, 'Û'))
                    list.Add(currentSeries);

                if (global::Support.PayoffColorSettingsPanel.GetDisplayFlag(template, 'À', '\u0098'))
                    list.Add(chartView.xStockCurrent);

                if (global::Support.PayoffColorSettingsPanel.GetDisplayFlag(template, 'ă', 'ŕ'))
                    list.Add(chartView.xStockBreakEven);

                if (global::Support.PayoffSettingsControl2.GetPayoffFlag(template, 612, 'Ⱦ'))
                    list.Add(chartView.xFuture);

                // The gamma scalping entry needs three things: HasGammaScalping is true, a gamma
                // scalping strategy is found, and that strategy passes the enabled check.
                if (HasGammaScalping)
                {
                    var gammaScalping = IxroLio.Payoff.Forms.frmPayoffTemplateSettings.GetGammaScalpingStrategy(strategy, 591, 520);

                    if (gammaScalping != null && IxroLio.Payoff.Resources.ctlXHistoryRiskReward.IsGammaScalpingEnabled(gammaScalping, 249, 131))
                        list.Add(chartView.xGammaScalping);
                }

                // Only xOI series whose Tag is a Security are listed; the other series in that
                // chart are skipped.
                list.AddRange(chartView.xOI.Series.Where(s => s.Tag is Security));

                foreach (var item in list)
                {
                    // When LegendText is empty and the series is tagged with a Security, the
                    // security's name is used instead; an untagged series keeps its empty text.
                    object text = item.LegendText;

                    if (string.IsNullOrEmpty(text as string) && item.Tag is Security sec)
                        text = IxroLio.Payoff.Resources.ctlSimplePayoff.GetSecurityName(sec, 294, 'Ř');

                    var legItem = new LegendItem();
                    legItem.BackGradientStyle = item.BackGradientStyle;
                    legItem.BackHatchStyle = item.BackHatchStyle;
                    legItem.BackImageTransparentColor = item.BackImageTransparentColor;
                    legItem.BackSecondaryColor = item.BackSecondaryColor;
                    legItem.BorderColor = item.BorderColor;
                    legItem.BorderDashStyle = item.BorderDashStyle;
                    legItem.BorderWidth = item.BorderWidth;
                    legItem.Color = item.Color;

                    // Area series get a filled rectangle swatch and every other chart type gets a
                    // line swatch.
                    if (item.ChartType == SeriesChartType.Area)
                        legItem.ImageStyle = LegendImageStyle.Rectangle;
                    else
                        legItem.ImageStyle = LegendImageStyle.Line;

                    legItem.MarkerBorderColor = item.MarkerBorderColor;
                    legItem.MarkerBorderWidth = item.MarkerBorderWidth;
                    legItem.MarkerColor = item.MarkerColor;
                    legItem.MarkerImageTransparentColor = item.MarkerImageTransparentColor;
                    legItem.MarkerSize = item.MarkerSize;
                    legItem.MarkerStyle = item.MarkerStyle;
                    legItem.SeriesName = item.Name;
                    legItem.ToolTip = text as string;
                    // The symbol cell is added before the text cell, so the swatch sits to the
                    // left of the label.
                    legItem.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleCenter);

                    var cellText = new LegendCell
                    {
                        Alignment = ContentAlignment.MiddleLeft,
                        BackColor = Color.Transparent,
                        CellType = LegendCellType.Text,
                        Font = this.Font
                    };

                    // Disabled series use the template's grid colour, so their labels look dimmed
                    // next to the foreground colour of enabled ones.
                    if (item.Enabled)
                        cellText.ForeColor = strategy.PayoffTemplate.ForegroundColor;
                    else
                        cellText.ForeColor = strategy.PayoffTemplate.GridColor;

                    cellText.Text = text as string;

                    legItem.Cells.Add(cellText as LegendCell);

                    e.LegendItems.Add(legItem);
                }
            }
            catch (Exception e_)
            {
                // Errors are logged rather than thrown; any items already added before the failure
                // stay in the legend.
                Logger.Iceberg.Error(e_);
            }
        }

        #endregion


    }
}
