/*
 * Refreshes the book control's labels and panels from its chart source. It styles a caption by the
 * sign of one scale value, shows the position quantity and average price, and picks a displayed
 * price with a title naming how it was chosen. It also sets position texts, a profit/loss hint and
 * a PnL label. The displayed price comes from a chain of fallbacks: the BidPrice control, the mean
 * of askPrice and askPrice2, the first included ask and bid depth entries, the ProfitLossPriceMode
 * override, the bar series' last price, and finally 0. CurrentValue keeps the previously shown
 * price between calls so the price label can be highlighted by direction of change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataFeed;

namespace beeBook;

public partial class ctlBook2 : UserControl
{
    private void RefreshBook()
    {
        // Without a chart source nothing can be priced, so every label keeps what it showed
        // before.
        if (bookView.ChartSource == null)
        {
            return;
        }
        // num drives both the choice of profit/loss calculation below and the final PnL product;
        // num2 only drives the caption label and its highlight.
        double num = ButtonStyle.GetScaleValue(bookView.ChartSource, 'Ȝ', 'Ɏ');
        double num2 = ButtonStyle.GetScaleValue(bookView.ChartSource, 'ǅ', 'Ɩ');
        CtlBaseBook.BookHighlightStatus bookHighlightStatus = CtlBaseBook.BookHighlightStatus.Neutral;
        // The sign picks the highlight: 1.5 gives Positive and -0.2 gives Negative. Exactly 0
        // stays Neutral, and so does NaN, because every comparison with NaN is false.
        if (num2 > 0.0)
        {
            bookHighlightStatus = CtlBaseBook.BookHighlightStatus.Positive;
        }
        else if (num2 < 0.0)
        {
            bookHighlightStatus = CtlBaseBook.BookHighlightStatus.Negative;
        }
        StyleBookLabel(CaptionLabel, num2, false, bookHighlightStatus, false);
        // The default title survives only if ProfitLossPriceMode matches none of the switch cases
        // below.
        string text = Resources.beeBook.DefaultPriceTitle();

        double num3 = ButtonStyle.ControlHelpers.GetThreadSafeValue(BidPrice, 67, '<');
        if (!bookView.ChartSource.IsValidPrice(num3))
        {
            // The fallback averages the two ask controls; for example, 100.2 and 100.4 give 100.3.
            num3 = (ButtonStyle.ControlHelpers.GetThreadSafeValue(askPrice, 155, 'ä') + ButtonStyle.ControlHelpers.GetThreadSafeValue(askPrice2, 235, '\u0094')) * 0.5;
            // Depth is consulted only when marketDepth has a value; otherwise num3 keeps the
            // invalid mean and the later fallbacks handle it.
            if (!bookView.ChartSource.IsValidPrice(num3) && marketDepth != null)
            {
                MarketDepth depth = new MarketDepth(marketDepth.Value);
                // NaN marks a side that has no usable depth entry.
                double num4 = double.NaN;
                double num5 = double.NaN;
                if (depth.AskOrders != null)
                {
                    // Entries are sorted by key and the first one passing IsAskItemIncluded is
                    // taken; when none qualifies, FirstOrDefault yields null and num4 stays NaN.
                    MarketDepthItem obj = depth.AskOrders.OrderBy(x => x.Key).Select(x => x.Value)
                        .Where(IsAskItemIncluded).FirstOrDefault();
                    if (obj != null)
                    {
                        num4 = ButtonStyle.GetDepthItemValue(obj, 410, 'Ǽ');
                    }
                }
                if (depth.BidOrders != null)
                {
                    MarketDepthItem obj2 = depth.BidOrders.OrderBy(x => x.Key).Select(x => x.Value)
                        .Where(IsBidItemIncluded).FirstOrDefault();
                    if (obj2 != null)
                    {
                        num5 = ButtonStyle.GetDepthItemValue(obj2, 742, 'ʀ');
                    }
                }
                // With both sides valid their midpoint is used, so 99.8 and 100.2 give 100.0. One
                // valid side is used alone. If neither is valid, num5 is still assigned and
                // validity is checked again further down.
                if (bookView.ChartSource.IsValidPrice(num4) && bookView.ChartSource.IsValidPrice(num5))
                {
                    num3 = (num4 + num5) * 0.5;
                }
                else if (bookView.ChartSource.IsValidPrice(num4))
                {
                    num3 = num4;
                }
                else
                {
                    num3 = num5;
                }
            }
        }

        // Stays NaN when there is no open position; the hint label is then Neutral because
        // Math.Abs(NaN) > Epsilon is false.
        double num6 = double.NaN;
        OpenPosition openPosition = ButtonStyle.FindOpenPosition(bookView.ChartSource, 284, 'ľ');
        if (openPosition != null)
        {
            CtlBaseBook.BookHighlightStatus bookHighlightStatus2 = CtlBaseBook.BookHighlightStatus.Neutral;
            // A long quantity is highlighted Positive and a short one Negative.
            if (openPosition.Quantity > 0.0)
            {
                bookHighlightStatus2 = CtlBaseBook.BookHighlightStatus.Positive;
            }
            else if (openPosition.Quantity < 0.0)
            {
                bookHighlightStatus2 = CtlBaseBook.BookHighlightStatus.Negative;
            }
            StyleBookLabel(bookView.SummaryLabel, openPosition.Quantity, false, bookHighlightStatus2, false);
            StyleBookLabel(bookView.CaptionLabel, openPosition.AveragePrice, false, CtlBaseBook.BookHighlightStatus.Neutral, false);
        }
        else
        {
            // Without a position both labels are reset to 0 and Neutral, so values from an earlier
            // refresh do not linger.
            StyleBookLabel(bookView.SummaryLabel, 0.0, false, CtlBaseBook.BookHighlightStatus.Neutral, false);
            StyleBookLabel(bookView.CaptionLabel, 0.0, false, CtlBaseBook.BookHighlightStatus.Neutral, false);
        }

        // Each mode replaces num3 only with a valid quote, so an invalid quote keeps the fallback
        // price found above; the title is set either way.
        switch (ProfitLossPriceMode)
        {
            case ProfitLossPrice.BID:
                {
                    // The BID mode takes its quote from askPrice2.
                    double num7 = ButtonStyle.ControlHelpers.GetThreadSafeValue(askPrice2, 972, 'γ');
                    if (bookView.ChartSource.IsValidPrice(num7))
                    {
                        num3 = num7;
                    }
                    text = Resources.beeBook.BidPriceTitle();
                    break;
                }
            case ProfitLossPrice.ASK:
                {
                    double num8 = ButtonStyle.ControlHelpers.GetThreadSafeValue(askPrice, 254, '\u0081');
                    if (bookView.ChartSource.IsValidPrice(num8))
                    {
                        num3 = num8;
                    }
                    text = Resources.beeBook.AskPriceTitle();
                    break;
                }
            case ProfitLossPrice.MEDIAN:
                {
                    // Both quotes valid give their mean (100.2 and 100.4 give 100.3); otherwise
                    // whichever single quote is valid is used.
                    double num12 = ButtonStyle.ControlHelpers.GetThreadSafeValue(askPrice, 853, '̪');
                    double num13 = ButtonStyle.ControlHelpers.GetThreadSafeValue(askPrice2, 75, '4');
                    if (bookView.ChartSource.IsValidPrice(num12) && bookView.ChartSource.IsValidPrice(num13))
                    {
                        num3 = (num12 + num13) / 2.0;
                    }
                    else if (bookView.ChartSource.IsValidPrice(num12))
                    {
                        num3 = num12;
                    }
                    else if (bookView.ChartSource.IsValidPrice(num13))
                    {
                        num3 = num13;
                    }
                    text = Resources.beeBook.MidPriceTitle();
                    break;
                }
            case ProfitLossPrice.MARKET:
                {
                    // A long position is valued at askPrice2 and a short one at askPrice; a flat
                    // position or no position keeps num3.
                    if (openPosition != null && openPosition.Quantity != 0.0)
                    {
                        double num14 = ButtonStyle.ControlHelpers.GetThreadSafeValue(askPrice, 427, 'ǔ');
                        double num15 = ButtonStyle.ControlHelpers.GetThreadSafeValue(askPrice2, 961, 'ξ');
                        if (openPosition.Quantity > 0.0)
                        {
                            if (bookView.ChartSource.IsValidPrice(num15))
                            {
                                num3 = num15;
                            }
                        }
                        else if (bookView.ChartSource.IsValidPrice(num14))
                        {
                            num3 = num14;
                        }
                    }
                    text = Resources.beeBook.PositionPriceTitle();
                    break;
                }
        }

        // Before falling back to zero, the last price of the chart source's bar series is tried,
        // but only when GetBarSeries returns a BarSerie.
        if (!bookView.ChartSource.IsValidPrice(num3))
        {
            if (ButtonStyle.GetBarSeries(bookView.ChartSource, 28, 110) is BarSerie barSerie)
            {
                num3 = ButtonStyle.AssemblyResolver.BarSerieLastPrice<BarSerieInterface>(barSerie, 749, 761);
            }
        }
        if (!bookView.ChartSource.IsValidPrice(num3))
        {
            // Zero ensures priceLabel and CurrentValue never receive an invalid price.
            num3 = 0.0;
        }

        CtlBaseBook.BookHighlightStatus bookHighlightStatus3 = CtlBaseBook.BookHighlightStatus.Neutral;
        // The highlight compares against the price shown on the previous refresh, so CurrentValue
        // must be overwritten only after this check. For example, 100.3 after 100.1 is Positive,
        // and an unchanged price is Neutral.
        if (ButtonStyle.AssemblyResolver.GetAbsoluteValue(num3 - CurrentValue, 738, 'ʨ') > double.Epsilon)
        {
            bookHighlightStatus3 = (num3 > CurrentValue) ? CtlBaseBook.BookHighlightStatus.Positive : CtlBaseBook.BookHighlightStatus.Negative;
        }
        StyleBookLabel(priceLabel, num3, false, bookHighlightStatus3, true);
        CurrentValue = num3;

        Resources.beeBook.ControlAccessors.SetControlText(titleLabel, text, '¼', 130);
        if (openPosition != null)
        {
            double averagePrice = openPosition.AveragePrice;
            // Built with FormatText from decoded format strings and the control's Caption. The
            // average price is formatted under the invariant culture, so its decimal separator
            // does not depend on the user's locale.
            Resources.beeBook.ControlAccessors.SetControlText(summaryPanel, ButtonStyle.FormatText(Resources.beeBook.DecodeString(null, 1821901997, 21, 6), Caption, averagePrice.ToString(Resources.beeBook.DecodeString(null, 1821902152, 26, 3), ButtonStyle.AssemblyResolver.GetInvariantCulture(46, ':')), 'd', 43), 'ŏ', 369);
            Resources.beeBook.ControlAccessors.SetControlText(bookView.CenterPanel, ButtonStyle.FormatText(Resources.beeBook.DecodeString(null, 1821901987, 22, 8), Caption, (object)openPosition.Quantity, '͜', 787), '̜', 802);
            // When IsInvalidPrice reports true for num, profit/loss is computed by
            // PositionProfitLoss from num and the displayed price num3; otherwise the position's
            // own ProfitLoss is used.
            if (ButtonStyle.ControlHelpers.IsInvalidPrice(num, 'Å', '\u0088'))
            {
                num6 = ButtonStyle.AssemblyResolver.PositionProfitLoss(openPosition, num, num3, 950, 'Μ');
            }
            else
            {
                num6 = openPosition.ProfitLoss;
            }
        }
        else
        {
            // Without a position both panels get fixed decoded texts instead of position details.
            summaryPanel.Text = Resources.beeBook.ControlAccessors.DecodeStringResource(null, 709095593, 7, 'z');
            bookView.CenterPanel.Text = Resources.beeBook.ControlAccessors.DecodeStringResource(null, 709095596, 2, '\u0081');
        }

        CtlBaseBook.BookHighlightStatus bookHighlightStatus4 = CtlBaseBook.BookHighlightStatus.Neutral;
        // A nonzero profit/loss is highlighted by its sign; zero stays Neutral.
        if (Math.Abs(num6) > double.Epsilon)
        {
            bookHighlightStatus4 = (num6 > 0.0) ? CtlBaseBook.BookHighlightStatus.Positive : CtlBaseBook.BookHighlightStatus.Negative;
        }
        StyleBookLabel(bookView.HintLabel, num6, true, bookHighlightStatus4, true);

        // While priceState is anything other than None, the PnL label keeps its previous value.
        if (priceState != PriceState.None)
        {
            return;
        }
        // The PnL is the product of base, rate and num; for example, base 10, rate 2 and num 0.5
        // give 10. It is styled Neutral whatever its sign.
        double num9 = GetPnlBase() * GetPnlRate() * num;
        StyleBookLabel(pnlLabel, num9, true, CtlBaseBook.BookHighlightStatus.Neutral, false);
    }
}
