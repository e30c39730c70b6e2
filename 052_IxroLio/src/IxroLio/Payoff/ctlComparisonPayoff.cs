/*
 * Handles mouse movement over the comparison payoff chart in one of two modes. When
 * exposure.PriceRange is set, horizontal drag distance pans the visible price window: it updates
 * the axis bounds, stores them back into lastPrice and exposure.strikePrice, and signals a redraw.
 * Otherwise the cursor's pixel X is turned into a price, which goes to the info bar calculator and
 * fills the crosshair with one value row per visible series at that price. Any exception is logged
 * and swallowed, so a failure never leaves the event handler.
 */
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.UI;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff
{
    namespace Controls
    {
        public partial class ctlComparisonPayoff : AbstractPartControl
        {

            private void OnChartMouseMove2(object sender, MouseEventArgs e)
            {
                try
                {
                    // The current window runs from lastPrice to exposure.strikePrice, and the
                    // handler stops here if IsWithinBounds rejects that pair.
                    var minimum = lastPrice;
                    var maximum = exposure.strikePrice;
                    if (!IsWithinBounds(ref minimum, ref maximum))
                        return;

                    var range = maximum - minimum;

                    if (exposure.PriceRange)
                    {
                        if (double.IsNaN(lastCursorY) || double.IsNaN(endPrice))
                            return;
                        if (lastCursorY < double.Epsilon || endPrice < double.Epsilon)
                            return;

                        // The pan keeps the window width given by endPrice minus lastCursorY and
                        // shifts it by the drag ratio. For example, lastCursorY 100 and endPrice
                        // 120 give a range of 20. A drag of 200 px on a 1000 px chart gives a
                        // ratio of 0.2, so the window becomes 96 to 116.
                        range = endPrice - lastCursorY;
                        if (range < double.Epsilon)
                            return;

                        double offsetX = e.X - dragIndex;
                        var ratio = offsetX / payoffChart.ClientSize.Width;

                        minimum = lastCursorY - ratio * range;
                        // The lower bound is clamped to a small positive value and to
                        // exposure.minimumPrice, and the upper bound is capped at anchorValue.
                        // Because of the cap, the window can come out narrower than range.
                        if (minimum < 1e-10)
                            minimum = 1e-10;
                        if (minimum < exposure.minimumPrice)
                            minimum = exposure.minimumPrice;

                        maximum = minimum + range;
                        if (maximum > anchorValue)
                            maximum = anchorValue;

                        if (!double.IsNaN(minimum) && !double.IsNaN(maximum))
                        {
                            // Reversed bounds are swapped, and a zero-width window is dropped so
                            // the axis never gets Minimum equal to Maximum.
                            if (minimum > maximum)
                            {
                                var swap = minimum;
                                minimum = maximum;
                                maximum = swap;
                            }
                            if (Math.Abs(minimum - maximum) < double.Epsilon)
                                return;
                        }

                        // The new bounds are written back so the next move starts from them.
                        // redrawSignal wakes whatever repaints the chart.
                        lastPrice = minimum;
                        exposure.strikePrice = maximum;
                        payoffChart.ChartAreas[0].AxisX.Minimum = minimum;
                        payoffChart.ChartAreas[0].AxisX.Maximum = maximum;
                        redrawSignal.Set();
                        return;
                    }

                    var price = double.NaN;
                    var area = payoffChart.ChartAreas[0];
                    var size = payoffChart.ClientSize;
                    // ChartArea.Position is a percentage of the chart, and InnerPlotPosition is a
                    // percentage of the area. With a width of 1000, area X 5 and width 90 give
                    // areaLeft 50 and areaWidth 900. Inner X 10 and width 80 then give plotLeft 90
                    // and plotWidth 720. For e.X of 500 the offset is 360, which maps to the
                    // middle of the price range.
                    var areaLeft = area.Position.X * size.Width / 100d;
                    var areaWidth = area.Position.Width * size.Width / 100d;
                    var plotLeft = area.InnerPlotPosition.X * areaWidth / 100d;
                    var plotWidth = area.InnerPlotPosition.Width * areaWidth / 100d;
                    var offset = e.X - areaLeft - plotLeft;

                    // Outside the plot area, price stays NaN and the cursor position is not
                    // recorded.
                    if (offset >= 0d && offset < plotWidth)
                    {
                        price = offset * range / plotWidth + minimum;
                        if (price < minimum || price > maximum)
                            return;

                        // Only the raw pixel coordinates of the cursor are stored here, not the
                        // price.
                        exposure.ReturnRange.Value = e.X;
                        exposure.LastMouseY.Value = e.Y;
                    }

                    if (HasInfoBar)
                    {
                        // The info bar gets the price even when it is NaN, and dataReadyEvent
                        // signals that a new strike is available.
                        calculator.Strike = price;
                        dataReadyEvent.Set();
                    }

                    if (!HasCrosshair)
                        return;

                    // The price range is split into 250 steps to pick a point index. For example,
                    // a range of 100 to 200 gives a step of 0.4, so a price of 150 gives index
                    // 125. Indexes outside 0 to 249 end the handler.
                    var step = (maximum - minimum) / 250d;
                    var index = (int)Math.Round((price - minimum) / step, 0);
                    if (index < 0 || index >= 250)
                        return;

                    crossHairHelper.Clear();
                    // int.MinValue means no digit count has been resolved yet. Each source below
                    // is tried only while it is still unset, and 2 is the final default.
                    var digits = int.MinValue;

                    if (strategy != null)
                    {
                        var exchangeInfo = strategy.MonetaryExchangeInfo;
                        if (exchangeInfo != null && exchangeInfo.ExchangeMode != StrategyMonetaryExchangeMode.None)
                        {
                            // The first source is a currency from Connection.currencies accepted
                            // by MatchesCurrency. It is used only when the strategy has a monetary
                            // exchange mode other than None.
                            var currency = Connection.currencies
                                    .Select(p => p.Value)
                                    .Where(MatchesCurrency)
                                    .FirstOrDefault();
                            if (currency != null)
                                digits = currency.Digits;
                        }

                        var underlying = strategy.Underlying;
                        if (underlying != null)
                        {
                            if (digits == int.MinValue)
                            {
                                // The next sources are the currency of the underlying's symbol
                                // selection and then the underlying's own PriceDecimalDigits.
                                if (underlying.ToSymbolSelection() != null)
                                {
                                    CurrencyDescription currency;
                                    if (!Connection.currencies.TryGetValue(underlying.ToSymbolSelection().CurrencyID, out currency))
                                        currency = null;
                                    if (currency != null)
                                        digits = currency.Digits;
                                }

                                if (digits == int.MinValue)
                                    digits = underlying.PriceDecimalDigits;
                            }

                            // The underlying's price row always uses the underlying's
                            // PriceDecimalDigits, not the resolved digits. It is followed by a row
                            // with an empty value.
                            crossHairHelper.AddOrUpdate(frmComparisonPayoffSettings.DecodeString(null, 1854201028, 4),
                                                        strategy.PayoffTemplate.PayoffChartColor,
                                                        price,
                                                        underlying.PriceDecimalDigits);
                            crossHairHelper.AddOrUpdate(frmComparisonPayoffSettings.DecodeString(null, 1854201342, 2),
                                                        ctlChartsCompound.GetLookupColor('Ħ', 'Ũ'),
                                                        string.Empty);
                        }
                    }

                    if (digits == int.MinValue)
                        digits = 2;

                    // Each value row is added only if the series has a point at the computed
                    // index.
                    if (primarySeries.Points.Count > index)
                        crossHairHelper.AddOrUpdate(primarySeries.Name, primarySeries.Color, primarySeries.Points[index].YValues[0], digits);

                    DataPointCustomProperties selected = null;
                    // CurrentStrategyIndex selects one of four series, and only while it is below
                    // the count of strategyContexts. Any other index leaves selected null, which
                    // skips the selected and at-now rows.
                    if (strategyContexts != null && CurrentStrategyIndex < strategyContexts.Count)
                    {
                        switch (CurrentStrategyIndex)
                        {
                            case 0: selected = secondarySeries; break;
                            case 1: selected = exposure.strategySeries2; break;
                            case 2: selected = exposure.currentDate; break;
                            case 3: selected = exposure.strategySeries4; break;
                        }
                    }

                    if (selected is Series selectedSeries)
                    {
                        if (selectedSeries.Points.Count > index)
                            crossHairHelper.AddOrUpdate(selectedSeries.Name, selectedSeries.Color, selectedSeries.Points[index].YValues[0], digits);

                        if (exposure.atNowSeries != null && AtNowVisible && exposure.atNowSeries.Points.Count > index)
                            crossHairHelper.AddOrUpdate(ctlXHistoryRiskReward.DecodeString(9, 4, 1851094777),
                                                        exposure.atNowSeries.Color,
                                                        exposure.atNowSeries.Points[index].YValues[0],
                                                        digits);
                    }

                    // Adds a row with empty text and a looked-up color.
                    crossHairHelper.AddOrUpdate(string.Empty, ctlChartsCompound.GetLookupColor('Ɂ', 'ȏ'), string.Empty);

                    var securitySeries = new List<Series>();
                    // Series that already have rows, along with the by-security payoffs, the
                    // marker series and empty series, are skipped. Series tagged with a Security
                    // are collected for a separate group. Unnamed series get no row.
                    foreach (var series in payoffChart.Series)
                    {
                        if (series == selected || series == primarySeries || series == exposure.atNowSeries ||
                            series == exposure.payoffsBySecurity || series == MarkerSeries)
                            continue;
                        if (series.Points.Count < 1)
                            continue;

                        if (series.Tag is Security)
                        {
                            securitySeries.Add(series);
                            continue;
                        }

                        var name = series.Name;
                        if (string.IsNullOrEmpty(name))
                            continue;

                        if (series.Points.Count > index)
                            crossHairHelper.AddOrUpdate(name, series.BorderColor, series.Points[index].YValues[0], digits);
                    }

                    if (securitySeries.Count > 0)
                    {
                        // The security series are listed under one heading row, in chart order,
                        // and they use BorderColor rather than Color.
                        crossHairHelper.AddOrUpdate(frmComparisonPayoffSettings.DecodeString(null, 1854201377, 7), Color.White, string.Empty);
                        foreach (var series in securitySeries)
                        {
                            if (series != null && series.Points.Count > index)
                                crossHairHelper.AddOrUpdate(series.Name, series.BorderColor, series.Points[index].YValues[0], digits);
                        }
                    }

                    // Update forces the chart to repaint at once, so the crosshair rows follow the
                    // cursor.
                    payoffChart.Update();
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
            }
        }
    }
}
