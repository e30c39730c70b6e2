/*
 * Builds the custom legend for the history charts and keeps the hosted chart controls in step with
 * the series switched on in the main history chart. PopulateLegendItems handles a legend customize
 * event and rebuilds every entry from a list of series. CollectHistorySeries combines, with
 * bitwise OR, the flag value stored in the Tag of each enabled series, and ApplyHistoryToCharts
 * gives that combined value to every hosted chart. RemoveHistoryCharts detaches each hosted chart
 * from its parent, unsubscribes its two handlers, disposes it and then empties the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.UI;
using IxroLio.UI.Controls;
using galdaLio;
using galdaLio.Portfolio;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Resources.Controls;
using PortfolioCharts;

namespace IxroLio.Portfolio.Views
{
        public partial class ctlViewHistoryMesh : AbstractPartControl
        {
            private void PopulateLegendItems(object sender, CustomizeLegendEventArgs e)
            {
                System.Windows.Forms.DataVisualization.Charting.LegendImageStyle style = LegendImageStyle.Line;

                object items = null;
                // The legend named "CtlPortfolioHistoryDataChart" takes its series from chartHost,
                // and any other legend uses chartSeries.
                if (e.LegendName == "CtlPortfolioHistoryDataChart")
                {
                    items = chartHost.SeriesItems;
                }
                else
                {
                    items = chartSeries;
                }

                // If the chosen source is null or is not a List<Series>, the method returns before
                // the clear below, so the legend keeps its default items.
                if (!(items is System.Collections.Generic.List<Series>))
                {
                    return;
                }

                // The luminance of the current canvas color decides below whether the series
                // symbols are drawn taller.
                int canvasLuminance = OptionsDialog.GetColorLuminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor, 677, 649);

                // reset the custom legend, we'll here rebuild it!
                e.LegendItems.Clear();

                // decorate final chart's series 
                foreach (var serie in (items as System.Collections.Generic.List<Series>))
                {
                    // A series hidden from the legend gets no entry at all.
                    if (!serie.IsVisibleInLegend) continue;

                    var messageno = serie.LegendText;
                    // When a series has no legend text, its name is shown instead.
                    if (string.IsNullOrEmpty(messageno))
                    {
                        messageno = serie.Name;
                    }

                    LegendItem item1 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
                    item1.BorderWidth = serie.BorderWidth;
                    item1.BorderColor = serie.BorderColor;
                    item1.Color = serie.Color;
                    item1.ImageStyle = style;
                    item1.SeriesName = serie.Name;

                    // add new legend item
                    LegendCell cell1 = new LegendCell();
                    cell1.CellType = LegendCellType.SeriesSymbol;
                    cell1.Text = String.Empty;
                    cell1.Alignment = ContentAlignment.MiddleCenter;
                    // On a canvas brighter than the midpoint of 127, only the symbol height is
                    // doubled. For example, a 20×6 symbol becomes 20×12.
                    if (canvasLuminance > 127)
                    {
                        var newImageSize = cell1.SeriesSymbolSize;
                        newImageSize = new Size(newImageSize.Width, newImageSize.Height * 2);
                        cell1.SeriesSymbolSize = newImageSize;
                    }
                    item1.Cells.Add(cell1);


                    cell1 = new LegendCell();
                    cell1.Alignment = ContentAlignment.MiddleLeft;
                    cell1.CellType = LegendCellType.Text;

                    //
                    // Check if the corresponding series is hidden or not
                    if (serie.Enabled)
                    {
                        // Enabled series get legendForeColor for their text and disabled ones get
                        // firstColor, so the legend shows which series are switched off.
                        cell1.ForeColor = legendForeColor;
                    }
                    else
                    {
                        cell1.ForeColor = firstColor;
                    }

                    cell1.Text = messageno;

                    item1.Cells.Add(cell1);
                    e.LegendItems.Add(item1);
                }
            }

            private CtlPortfolioHistoryDataChart.HistoryChartSeries CollectHistorySeries()
            {
                // Starts from the default value, so the result has no flags set when no enabled
                // series carries a tag.
                CtlPortfolioHistoryDataChart.HistoryChartSeries flags = default(CtlPortfolioHistoryDataChart.HistoryChartSeries);

                foreach (var series in historyChart.Series)
                {

                    // Skips entries that are not a Series, series without a Tag, and disabled
                    // series.
                    if (!(series as Series != null)) continue;

                    if ((series as Series).Tag == null) continue;

                    if (!(series as Series).Enabled) continue;

                    try
                    {
                        // A Tag that is not a HistoryChartSeries throws on this cast. The empty
                        // catch ignores it, so only tags of the right type are combined.
                        var flag = (CtlPortfolioHistoryDataChart.HistoryChartSeries)(series as Series).Tag;
                        flags |= flag;
                    }
                    catch
                    {
                    }
                }

                return flags;
            }
            private void ApplyHistoryToCharts()
            {
                CtlPortfolioHistoryDataChart.HistoryChartSeries flags = CollectHistorySeries();

                foreach (var chart in chartHost.ChartControls)
                {
                    if (chart != null)
                    {
                        // Every non-null hosted chart receives the same combined flags.
                        chart.EnabledSeries = flags;
                    }
                }
            }
            private void RemoveHistoryCharts()
            {
                foreach (var chart in chartHost.ChartControls)
                {
                    if (chart == null) continue;

                    if (chart.Parent != null)
                    {
                        chart.Parent.Controls.Remove(chart);
                    }

                    // Both handlers are removed before Dispose, so the chart no longer holds
                    // references to this control's methods.
                    chart.OnInfoPanelUpdate -= OnChartInfoPanelUpdate;

                    chart.OnToggleCheckInformationPanel -= new EventHandler(OnChartOpenZoom);

                    chart.Dispose();
                }

                // The list is emptied so later calls do not reach charts that are already
                // disposed.
                chartHost.ChartControls.Clear();
            }
        }
}
