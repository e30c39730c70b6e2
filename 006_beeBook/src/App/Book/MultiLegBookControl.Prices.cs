/*
 * Keeps the multi-leg book's price display in step with its data. RefreshOrders totals the signed
 * traded quantity of the given orders, stores the filled and partially filled ones in
 * marketOrders, and shows the total through FormatPriceLabel. UpdateControls writes the
 * thread-safe average and total values into two labels, colors them by the ask and bid highlight
 * states, and may reset priceBox to a tick-rounded price built from them. FormatPriceLabel formats
 * a number, colors the label or its parent panel by highlight status, and shrinks the font until
 * long text fits.
 */
using calneVo;
using DataFeed;
using DataFeedUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ButtonStyle = beeBook.ButtonStyle;
using ControlHelpers = beeBook.ButtonStyle.ControlHelpers;
using AssemblyResolver = beeBook.ButtonStyle.AssemblyResolver;
using ResourceHelpers = beeBook.Resources.beeBook;
using ControlAccessors = beeBook.Resources.beeBook.ControlAccessors;

namespace App.Book
{
    internal sealed partial class MultiLegBookControl : CtlBaseBook
    {
        #region Methods

        /// <summary>
        /// Rebuilds the order list from scratch on each call; a null id list gives an empty list
        /// and a shown total of zero. Any exception is logged and swallowed, so the label and list
        /// keep their old values if the failure happens before they are assigned.
        /// </summary>
        private void RefreshOrders(List<Guid> orderIds)
        {
            try
            {
                double tradedTotal = 0d;
                var orders = new List<SingleRealMarketOrder>();

                if (orderIds != null)
                {
                    foreach (Guid id in orderIds)
                    {
                        // Ids that do not resolve to a SingleRealMarketOrder are skipped and add
                        // nothing to the total.
                        var order = ResourceHelpers.FindOrderById(id, 460, 422) as SingleRealMarketOrder;
                        if (order == null)
                            continue;

                        // Buy, BuyToCover and BuyToOpen count as +1; every other side counts as
                        // -1, so buys raise the total and sells lower it.
                        int sign = ControlAccessors.GetRequestSide<RealMarketOrder>(order, 185, '\u00D7') == Side.Buy
                                   || ControlAccessors.GetRequestSide<RealMarketOrder>(order, 485, '\u018B') == Side.BuyToCover
                                   || ControlAccessors.GetRequestSide<RealMarketOrder>(order, 317, '\u0153') == Side.BuyToOpen
                            ? 1
                            : -1;

                        OrderStatus status = ControlHelpers.GetOrderStatus<RealMarketOrder>(order, 608, 520);
                        switch (status)
                        {
                            // A filled order adds its full requested quantity. Orders in any
                            // status other than these two are left out of both the total and the
                            // list.
                            case OrderStatus.Filled:
                                tradedTotal += sign * AssemblyResolver.GetRequestQuantity<RealMarketOrder>(order, 620, 546);
                                orders.Add(order);
                                break;

                            // Adds the filled quantity.
                            case OrderStatus.PartiallyFilled:
                                tradedTotal += sign * ControlAccessors.GetFilledQuantity<RealMarketOrder>(order, 1000, 964);
                                orders.Add(order);
                                break;
                        }
                    }
                }

                marketOrders.Value = orders;

                // Only the sign reaches the enum: buys filled at 10 plus a sell partly filled at 4
                // give 10 - 4 = 6, so Math.Sign gives 1.
                var highlight = (BookHighlightStatus)Math.Sign(tradedTotal);
                // No currency, panel highlight or caption is used here, so the label shows the
                // plain trimmed number with a red, green or ask-colored font.
                FormatPriceLabel(lastPriceLabel, tradedTotal, false, highlight, false, false);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Either control flag being set stops the whole update before any label or the price box
        /// is touched.
        /// </summary>
        private void UpdateControls()
        {
            if (ControlHelpers.ReadControlFlag<Control>(this, 27, '\u0014'))
                return;
            if (ControlHelpers.ReadControlFlag<Control>(this, 128, '\u0090'))
                return;

            // Called off the UI thread, it posts message 1025 (WM_USER + 1) to the control's
            // window handle and returns without changing anything.
            if (InvokeRequired)
            {
                ControlHelpers.PostWindowMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero, 558, 576);
                return;
            }

            double average = ControlHelpers.GetThreadSafeValue<ThreadSafeDouble>(state.SafeAverage, 938, '\u03D5');
            double total = ControlHelpers.GetThreadSafeValue<ThreadSafeDouble>(state.SafeTotal, 630, '\u0209');

            // A value counts as clean only if it passes both IsInvalidPrice checks; an unclean
            // value blanks its label rather than showing a number.
            bool averageIsClean = !ControlHelpers.IsInvalidPrice(average, '\u017F', '\u0134')
                                  && !ControlHelpers.IsInvalidPrice(average, ' ', 'l');
            bool totalIsClean = !ControlHelpers.IsInvalidPrice(total, '\u02CD', '\u0286')
                                && !ControlHelpers.IsInvalidPrice(total, '\u015D', '\u0111');

            if (averageIsClean)
            {
                ControlAccessors.SetControlText<Control, string>(buyPriceLabel,
                    average.ToString(ControlAccessors.DecodeStringResource(null, 709095583, 6, '\t'),
                        (IFormatProvider)AssemblyResolver.GetInvariantCulture(406, '\u0182')),
                    '\u01E4', 474);

                // Negative highlight switches to alternateTextColor, Positive to
                // state.HighlightColor, and any other state keeps askColor.
                Color fontColorFirst = askColor;
                BookHighlightStatus highlightFirst = askHighlight.Value;
                if (highlightFirst == BookHighlightStatus.Negative)
                    fontColorFirst = alternateTextColor;
                else if (highlightFirst == BookHighlightStatus.Positive)
                    fontColorFirst = state.HighlightColor;

                ResourceHelpers.SetColors<Control>(buyPriceLabel, fontColorFirst, '\u03AF', 935);
            }
            else
            {
                ControlAccessors.SetControlText<Control, string>(buyPriceLabel, string.Empty, '\u00A1', 159);
            }

            if (totalIsClean)
            {
                ControlAccessors.SetControlText<Control, string>(cursorLabel,
                    total.ToString(ControlAccessors.DecodeStringResource(null, 709095582, 7, 'C'),
                        (IFormatProvider)AssemblyResolver.GetInvariantCulture(8, '\u001C')),
                    '\u032F', 785);

                // The same color rule is applied here, but driven by bidHighlight instead of
                // askHighlight, with askColor as the default.
                Color fontColorSecond = askColor;
                BookHighlightStatus highlightSecond = bidHighlight.Value;
                if (highlightSecond == BookHighlightStatus.Negative)
                    fontColorSecond = alternateTextColor;
                else if (highlightSecond == BookHighlightStatus.Positive)
                    fontColorSecond = state.HighlightColor;

                ResourceHelpers.SetColors<Control>(cursorLabel, fontColorSecond, '\u027D', 629);
            }
            else
            {
                ControlAccessors.SetControlText<Control, string>(cursorLabel, string.Empty, '\u01B9', 391);
            }

            // While not dirty, the price box is left alone if its popup is open, it has focus, or
            // it already holds a number; a dirty state skips these checks and always overwrites
            // it.
            if (!isDirty)
            {
                if (ButtonStyle.IsPopupOpen<TextBoxPriceControl>(priceBox, '\u035A', '\u0373'))
                    return;
                if (priceBox.Focused)
                    return;
                if (!double.IsNaN(priceBox.CurrentValue))
                    return;
            }

            // With both clean, the midpoint is used, e.g. 100.2 and 100.4 give 100.3. With only
            // the average clean, the average is used; otherwise total is used, even when total is
            // not clean.
            double price = 0d;
            if (averageIsClean & totalIsClean)
                price = (average + total) * 0.5;
            else if (averageIsClean)
                price = average;
            else
                price = total;

            var datafeed = Datafeed as IDataFeed;
            // When the data feed is an IDataFeed, the price is rounded to the symbol's tick;
            // otherwise the unrounded value is set.
            if (datafeed != null)
                price = datafeed.RoundTick(MLSymbol, price);

            // isInitialized is true only for the duration of this one assignment to CurrentValue.
            isInitialized = true;
            priceBox.CurrentValue = price;
            isInitialized = false;

            isDirty = false;
        }

        private void FormatPriceLabel(Label label, double value, bool asCurrency, BookHighlightStatus status, bool highlightPanel, bool useCaption)
        {
            if (label == null)
                return;

            ControlAccessors.InitializeControl<Control>(label, 807, 850);
            // The raw number is stored in the label's Tag before any formatting, so the Tag keeps
            // the unrounded value whatever text is shown.
            AssemblyResolver.SetControlTag<object, Control>(label, value, 828, 837);

            // The label must sit directly in a Panel; if it does not, nothing is colored or
            // written.
            var panel = ButtonStyle.GetParentControl<Control>(label, 650, '\u02B6') as Panel;
            if (panel == null)
                return;

            string text = string.Empty;

            if (asCurrency)
            {
                // The currency text decoded here is replaced by the leg currency whenever the
                // control has a MultiLegSymbol.
                string currency = ControlAccessors.DecodeStringResource(null, 709095556, 2, '\u00D1');
                var symbol = AssemblyResolver.GetMultiLegSymbol<CtlBaseBook>(this, '\u02B3', '\u02F1') as MultiLegSymbol;
                if (symbol != null)
                    currency = ButtonStyle.GetLegCurrencySymbol<MultiLegSymbol>(symbol, 621, 575);

                text = ButtonStyle.TrimText<string>(ButtonStyle.FormatCurrency<string>(value, currency, '\u0120', '\u0177'), 927, 930);
            }
            else if (useCaption && !ControlHelpers.IsEmptyString<string>(state.Caption, 389, '\u01E7'))
            {
                string plainText = ButtonStyle.TrimText<string>(value.ToString(), 969, 1012);
                string formattedText = ButtonStyle.TrimText<string>(AssemblyResolver.FormatValue<string>(ref value, state.Caption, '\u0103', '\u0107'), 368, 333);

                // The shorter of the plain and caption-formatted strings wins; on equal length the
                // plain text is kept.
                text = ButtonStyle.GetTextLength<string>(plainText, 657, 750) > ButtonStyle.GetTextLength<string>(formattedText, 650, 757)
                    ? formattedText
                    : plainText;
            }
            else
            {
                text = ButtonStyle.TrimText<string>(value.ToString(), 566, 523);
            }

            // With panel highlighting, the panel gets the status color (192,0,0 or 0,192,0, or an
            // indexed color by default) and the label gets a contrasting color. Without it, only
            // the label's foreground carries the status color.
            if (highlightPanel)
            {
                switch (status)
                {
                    case BookHighlightStatus.Negative:
                        ResourceHelpers.SetColors<Control>(panel, ControlHelpers.MakeColorFromRgb(192, 0, 0, 477, 434), '\u029B', 668);
                        ResourceHelpers.SetColors<Control>(label, ResourceHelpers.ChooseColor('\u0379', '\u0329'), '\u00BC', 180);
                        break;

                    case BookHighlightStatus.Positive:
                        ResourceHelpers.SetColors<Control>(panel, ControlHelpers.MakeColorFromRgb(0, 192, 0, 826, 853), '\u00EF', 232);
                        ResourceHelpers.SetColors<Control>(label, ResourceHelpers.ChooseColor('8', 'h'), '\u026B', 611);
                        break;

                    default:
                        ResourceHelpers.SetColors<Control>(panel, ControlAccessors.GetColorByIndex(573, '\u0232'), '\u036C', 875);
                        ResourceHelpers.SetColors<Control>(label, askColor, '\u00A1', 169);
                        break;
                }

                ControlAccessors.SetControlText<Control, string>(label, text, '\u00FE', 192);
            }
            else
            {
                if (status == BookHighlightStatus.Negative)
                    ResourceHelpers.SetColors<Control>(label, ControlHelpers.MakeColorFromRgb(192, 0, 0, 750, 641), 'r', 122);
                else if (status == BookHighlightStatus.Positive)
                    label.ForeColor = ControlHelpers.MakeColorFromRgb(0, 192, 0, 180, 219);
                else
                    label.ForeColor = askColor;

                label.Text = text;
            }

            // Text of up to ten characters uses headerFont as is; longer text is shrunk to fit the
            // label's width.
            if (text.Length <= 10)
            {
                label.Font = headerFont;
            }
            else
            {
                float fontSize = headerFont.Size;

                // The size steps down by 0.5 point until the text is narrower than the label.
                // After 5 point fails, the loop stops at 4.5 without measuring it, so a 12 point
                // header can end at 4.5.
                while (true)
                {
                    using (var sizedFont = new Font(ResourceHelpers.Ⴜ(null, 1821902672, 2, 5), fontSize, FontStyle.Regular, GraphicsUnit.Point, 0))
                    {
                        if (TextRenderer.MeasureText(text, sizedFont).Width < label.ClientSize.Width)
                            break;

                        fontSize -= 0.5f;
                        if (fontSize < 5f)
                            break;
                    }
                }

                // If the first size already fit, headerFont is reused instead of creating a new
                // Font at the same size.
                if (Math.Abs(fontSize - headerFont.Size) < float.Epsilon)
                    label.Font = headerFont;
                else
                    label.Font = new Font(ResourceHelpers.Ⴜ(null, 1821902678, 0, 3), fontSize, FontStyle.Regular);
            }

            label.ResumeLayout();
        }

        #endregion Methods
    }
}
