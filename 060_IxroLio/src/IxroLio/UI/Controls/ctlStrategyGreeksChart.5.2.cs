/*
 * Plots values as chart points with tooltips and sign-based colours, maps the range slider onto
 * the X axis, and rebuilds the legend from the chart's series. Slider handlers and AddPoint share
 * chartState, GreeksChart and serieDelta, with the slider's valid range tied to serieDelta's point
 * count. Each slider change updates the axis bounds and then always calls ResetXAxis.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using beeBook;
using renlaVel;
using beeHistoricalData;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.Analysis;
using beeTheoreticals;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using IxroLio.UI.Forms.Portfolio;
using IxroLio.UI.Resources;

namespace IxroLio.UI.Controls
{
    public partial class ctlStrategyGreeksChart : AbstractPartControl
    {
        #region functions
        protected void AddPoint(Series serie, double value, string text, int index, string currencySymbol)
        {
            if (serie is null) return;

            // The point's X value is the caller's index rather than a sequential position, so gaps
            // in index leave gaps on the axis.
            int objectIndex = serie.Points.AddXY(index, value);
            DataPointCustomProperties p = serie.Points[objectIndex];

            if (!(p is DataPoint)) return;

            // A zero value becomes an empty point and gets no tooltip, label or colour.
            if (Math.Abs(value) < double.Epsilon)
            {
                ((DataPoint)p).IsEmpty = true;
                return;
            }

            // The strategy's symbol is used only when the caller passes none, and the exchange
            // info's symbol overrides it when present.
            if (string.IsNullOrEmpty(currencySymbol) && strategy != null)
            {
                currencySymbol = strategy.CurrencySymbol;
                if (strategy.MonetaryExchangeInfo != null) currencySymbol = strategy.MonetaryExchangeInfo.CurrencySymbol;
            }

            ((DataPointCustomProperties)p).ToolTip = (!string.IsNullOrEmpty(text)) ? text + " = " + value.ToCurrencyString(currencySymbol) : value.ToCurrencyString(currencySymbol);
            ((DataPoint)p).IsValueShownAsLabel = false;
            ((DataPointCustomProperties)p).Label = value.ToScaledString(1);
            ((DataPoint)p).Color = (value < 0) ? AccentColor : LabelColor;
        }

        private void OnRangeSliderChanged(object sender, RangeSliderEventArgs e)
        {
            int begin;
            int end;

            try
            {
                begin = (int)Math.Round(chartState.rangeSlider.Range.Begin);
                end = (int)Math.Round(chartState.rangeSlider.Range.End);

                // Clamping caps end at the point count plus one; for example, with 10 points a
                // slider end of 14 becomes 11.
                if (begin < 0) begin = 0;
                if (end > serieDelta.Points.Count + 1) end = serieDelta.Points.Count + 1;

                // When the clamped range collapses or inverts, NaN bounds return the axis to
                // automatic scaling.
                if (begin < end)
                {
                    GreeksChart.ChartAreas[0].AxisX.Minimum = begin;
                    GreeksChart.ChartAreas[0].AxisX.Maximum = end;
                }
                else
                {
                    GreeksChart.ChartAreas[0].AxisX.Minimum = double.NaN;
                    GreeksChart.ChartAreas[0].AxisX.Maximum = double.NaN;
                }
            }

            finally
            {
                // Runs even if reading the slider throws, so the axis is refreshed before the
                // exception propagates.
                ResetXAxis();
            }
        }

        private void OnRangeSliderMouseMove(object sender, MouseEventArgs e)
        {
            NRangeSlider slider = (NRangeSlider)chartState.rangeSlider;

            // A slider spanning one unit or less cannot be narrowed, so wheel input is ignored.
            if ((int)slider.Maximum - (int)slider.Minimum <= 1) return;

            // Each 120 units of wheel delta is one step, and integer division drops partial steps;
            // a delta of 240 gives 2, a negative delta widens.
            int range = e.Delta / 120;
            int begin = (int)slider.Range.Begin;
            int end = (int)slider.Range.End;

            // When the range touches the maximum, only begin moves, by twice the step, so the
            // window keeps its right edge; otherwise both ends move inward by one step.
            if (Math.Abs(end - slider.Maximum) < double.Epsilon)
            {
                begin += 2 * range;
            }
            else
            {
                begin += range;
                end -= range;
            }

            if (end > slider.Maximum)
                end = (int)slider.Maximum;

            if (begin < slider.Minimum)
                begin = (int)slider.Minimum;

            // An update that would leave an empty or inverted range is dropped and the slider
            // keeps its old range.
            if (begin >= end) return;

            slider.Range = new NRange1DD(begin, end);
        }

        // Aggiorna asse delle ascisse
        private void ResetXAxis() => GreeksChart.UpdateAxis(0, true, AxisType.Primary, true, 0d, true);

        // Aggiorna asse delle ordinate
        private void ResetYAxis() => GreeksChart.UpdateAxis(1, true, AxisType.Secondary, true, 0d, true);

        private void CustomizeLegend(object sender, CustomizeLegendEventArgs e)
        {
            try
            {
                //Creazione lista di legende
                e.LegendItems.Clear();
                // Series hidden from the legend are skipped, and the legend text falls back to the
                // series name when empty.
                foreach (var item in GreeksChart.Series)
                {
                    if (!item.IsVisibleInLegend) continue;

                    //Identificativo
                    var Id = item.LegendText;
                    if (string.IsNullOrEmpty(Id)) Id = item.Name;

                    //Creazione legenda
                    var legItem = new LegendItem();
                    legItem.BorderWidth = item.BorderWidth;
                    legItem.Color = item.Color;
                    legItem.BorderColor = item.BorderColor;
                    legItem.ImageStyle = LegendImageStyle.Rectangle;
                    legItem.Name = item.Name;
                    legItem.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);

                    //Creazione cella con la firma della serie
                    var cell = new LegendCell
                    {
                        Alignment = ContentAlignment.MiddleLeft,
                        CellType = LegendCellType.Text
                    };

                    // Disabled series get LabelColor text, setting them apart from enabled ones
                    // drawn in the chart's text colour.
                    if (item.Enabled) cell.ForeColor = chartState.textColor;
                    else cell.ForeColor = LabelColor;

                    cell.Text = Id;

                    //Aggiunta cella a legenda
                    legItem.Cells.Add(cell);

                    //Aggiunta legenda a lista di legende
                    e.LegendItems.Add(legItem);
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
