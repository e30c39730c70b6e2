using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio.Options;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace IxroLio.Volatility.Controls.Charts;

partial class CtlRealTimeImpliedVolatility
{
    private void BuildChartLegend(object d, CustomizeLegendEventArgs m)
    {
        try
        {
            if (strategy == null || strategy.Options == null)
            {
                return;
            }

            LegendImageStyle imageStyle = LegendImageStyle.Line;
            List<Series> legendSeries = new List<Series>();
            if (viewState.series != null)
            {
                legendSeries.Add(viewState.series);
            }

            IEnumerable<Option> sortedOptions = new List<Option>(strategy.Options)
                .OrderBy<Option, OptionSeries>(OptionSelectors.Instance.SelectSeriesForOption)
                .ThenBy<Option, DateTime>(OptionSelectors.Instance.GetOptionExpiry)
                .ThenBy<Option, double>(OptionSelectors.Instance.GetOptionMetric);

            foreach (Option option in sortedOptions)
            {
                foreach (Series series in volatilityChart.Series)
                {
                    Option seriesOption = series.Tag as Option;
                    if (seriesOption != null && ReferenceEquals(seriesOption, option))
                    {
                        legendSeries.Add(series);
                        break;
                    }
                }
            }

            MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
            int luminance = ctlImpliedCompare.GetLuminance(metroParameters.CanvasColor);
            m.LegendItems.Clear();

            foreach (Series series in legendSeries)
            {
                if (!series.IsVisibleInLegend)
                {
                    continue;
                }

                string text = series.LegendText;
                if (string.IsNullOrEmpty(text))
                {
                    text = series.Name;
                }

                LegendItem legendItem = new LegendItem();
                legendItem.BorderWidth = series.BorderWidth;
                legendItem.Color = series.Color;
                legendItem.BorderColor = series.Color;
                legendItem.ImageStyle = imageStyle;
                legendItem.SeriesName = series.Name;

                LegendCell symbolCell = new LegendCell();
                symbolCell.CellType = LegendCellType.SeriesSymbol;
                symbolCell.Text = string.Empty;
                symbolCell.Alignment = ContentAlignment.MiddleCenter;
                if (luminance > 127)
                {
                    Size symbolSize = symbolCell.SeriesSymbolSize;
                    symbolCell.SeriesSymbolSize = new Size(symbolSize.Width, symbolSize.Height * 2);
                }
                legendItem.Cells.Add(symbolCell);

                LegendCell textCell = new LegendCell
                {
                    Alignment = ContentAlignment.MiddleLeft,
                    CellType = LegendCellType.Text
                };
                textCell.ForeColor = series.Enabled ? viewState.primaryColor : viewState.secondaryColor;
                textCell.Text = text;
                legendItem.Cells.Add(textCell);

                m.LegendItems.Add(legendItem);
            }
        }
        catch (Exception ex)
        {
            Logger.Iceberg.Error(ex);
        }
    }

    private void ToggleSeriesOnClick(object d, MouseEventArgs m)
    {
        try
        {
            if (m.Button != MouseButtons.Left)
            {
                return;
            }

            HitTestResult hitResult = volatilityChart.HitTest(m.X, m.Y);
            if (hitResult == null || hitResult.ChartElementType != ChartElementType.LegendItem)
            {
                return;
            }

            LegendItem legendItem = hitResult.Object as LegendItem;
            if (legendItem == null)
            {
                return;
            }

            Series series = volatilityChart.Series[legendItem.SeriesName];
            series.Enabled = !series.Enabled;
            UpdateAxisScales(false);
        }
        catch (Exception ex)
        {
            Logger.Iceberg.Error(ex);
        }
    }

    private void FocusChartOnActivate(object d, EventArgs m)
    {
        try
        {
            viewState.hostControl = null;
            if (Form.ActiveForm != FindForm())
            {
                return;
            }

            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
            {
                viewState.hostControl = Control.FromHandle(focusedHandle);
            }

            volatilityChart.Focus();
        }
        catch (Exception ex)
        {
            Logger.Iceberg.Error(ex);
        }
    }

    private void RefreshStripLines(object d, EventArgs m)
    {
        try
        {
            RemoveMarkerLabels();
            volatilityChart.ChartAreas[0].AxisX.StripLines[0].Interval = double.NegativeInfinity;

            if (viewState.hostControl != null)
            {
                viewState.hostControl.Focus();
            }
        }
        catch (Exception ex)
        {
            Logger.Iceberg.Error(ex);
        }
    }
}
