/*
 * Decides whether an order request may go ahead, either silently after a data feed preview or
 * through a modal FrmOrderConfirmation dialog. ConfirmOrder rejects incomplete orders, accepts
 * already-confirmed ones, and when askConfirmation is false only runs the feed's PreviewOrder and
 * reports its errors. Otherwise it picks a display price, may ask a separate question for large
 * order amounts, fills a new form with order details and side-dependent button colors, previews
 * again, starts margin and KID loading in the background through a shared ConfirmationState, and
 * shows the form. The ref askConfirmation flag changes only when the user confirms, and the form
 * is disposed in the finally block on every exit.
 */
using App.Charting;
using calneVo;
using renlaVel;
using beeNetwork;
using DataFeed.Properties;
using DataFeed.Resources.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DataFeed
{
    public partial class FrmOrderConfirmation : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Returns true when the order may proceed and false when it is rejected or declined;
        /// askConfirmation selects the silent path on entry and may be cleared by the dialog's
        /// checkbox on the way out.
        /// </summary>
        private static Boolean ConfirmOrder(OrderRequest order, double theorePrice, ref Boolean askConfirmation)
        {
            if (order == null)
                return false;
            // A quantity whose absolute value is below Double.Epsilon counts as zero, so both 0
            // and -0.0 are rejected before any feed is consulted.
            if (Math.Abs(order.Quantity) < Double.Epsilon)
                return false;
            if (order.SymbolSelection == null)
                return false;
            // An order already marked Confirmed skips both the preview and the dialog.
            if (order.Confirmed)
                return true;

            // Silent path: no dialog is shown, and the only thing that can reject the order here
            // is a failed preview.
            if (!askConfirmation)
            {
                object dataFeed = AvailableDataFeeds.GetBySymbolSelection(order.SymbolSelection);
                // When the lookup returns anything that is not an IDataFeed, including null, no
                // preview runs and the order passes at the return below.
                if (dataFeed is IDataFeed)
                {
                    List<String> errorMessages = new List<String>();
                    String warningMessage;
                    // errorMessages is passed by ref, so the feed may replace the list; this is
                    // why the null check below is needed before reading Count.
                    if (!(dataFeed as IDataFeed).PreviewOrder(order, out warningMessage, false, ref errorMessages))
                    {
                        StringBuilder errorMessage = new StringBuilder();
                        // The error text is laid out as the pretty order string, a blank line, an
                        // optional warning with its own blank line, then a heading followed by one
                        // line per error.
                        errorMessage.AppendLine(order.GetPrettyOrderString()).AppendLine();
                        if (!string.IsNullOrEmpty(warningMessage))
                            errorMessage.AppendLine(warningMessage).AppendLine();
                        if (errorMessages != null && errorMessages.Count > 0)
                        {
                            errorMessage.AppendLine(Common.ResourceTextC2());
                            foreach (String item in errorMessages)
                                errorMessage.AppendLine(item);
                        }
                        beeUI.beeDialogs.ShowTaskError(Common.ResourceTextC1(), errorMessage.ToString(), true, null);
                        return false;
                    }
                }
                return true;
            }

            // Price stays 0 when theorePrice is unusable and no tick is cached for the symbol
            // identifier; it is used only in the large-amount question.
            Double price = 0;
            // A theoretical price that is NaN, infinite or effectively zero falls back to the
            // cached tick's last price; for example NaN with a tick last of 101.5 gives price
            // 101.5.
            if (double.IsNaN(theorePrice) || double.IsInfinity(theorePrice) || Math.Abs(theorePrice) < Double.Epsilon)
            {
                Tick tick = TickCache.GetCacheDataByKey(order.SymbolSelection.Identifier);
                if (tick != null)
                    price = tick.TryGetLast();
            }
            else
                price = theorePrice;

            Double orderAmount;
            // orderAmount is filled through the out parameter and drives the threshold check; the
            // returned string is shown later in QuantityLabel.
            String orderAmountString = order.GetOrderAmountString(out orderAmount, 0d, 0d, false);
            // The threshold compares the absolute amount, so both 1,500,000 and -1,500,000 trigger
            // the question, and only while the setting is enabled.
            if (Math.Abs(orderAmount) > 1000000 && DataFeedSettings.Default.AskConfirmExcessiveOrderAmount)
            {
                // The price goes into the question with the invariant culture, so its decimal
                // separator does not depend on the user's locale.
                String question = String.Format(Resources.DataFeed.LocalizedText067(), order.Quantity, price.ToString(CultureInfo.InvariantCulture));
                int result = FrmConfirmCancelOrders.ShowConfirmTaskDialog<string, string, string, IWin32Window, string, string>(
                    Resources.DataFeed.LocalizedText069(),
                    question,
                    new string[] { Resources.DataFeed.LocalizedText070(), Resources.DataFeed.LocalizedText066() },
                    null,
                    string.Empty,
                    string.Empty,
                    true,
                    SingleAssetChartSource.DecodeString(0, 495257768, null),
                    101,
                    122);
                // Any result other than 2 writes the negated don't-show-again state back into the
                // setting and saves it.
                if (result != 2)
                {
                    DataFeedSettings.Default.AskConfirmExcessiveOrderAmount = !ctlInfoFutureBlock.GetDontShowAgain('\u009B', 137);
                    DataFeedSettings.Default.Save();
                }
                // Only a result of 100 lets the flow continue; every other result rejects the
                // order.
                if (result != 100)
                    return false;
            }

            // The handlers object owns the form, and the finally block disposes it through
            // handlers.Owner.
            ButtonColorHandlers handlers = new ButtonColorHandlers();
            handlers.Owner = new FrmOrderConfirmation();
            try
            {
                // state holds the handlers and, further down, the feed, and it is what the
                // background margin and KID loaders receive.
                ConfirmationState state = new ConfirmationState();
                state.Handlers = handlers;
                FrmOrderConfirmation frm = state.Handlers.Owner;
                frm.SecurityInfo.Order = order;

                bool isLong = order.IsLong;
                // The displayed quantity carries the side as its sign; a short order with Quantity
                // 5 is shown as -5.
                Double signedQuantity = isLong ? order.Quantity : -order.Quantity;
                Color sideColor = isLong ? frm.SecurityInfo.LongColor : frm.SecurityInfo.ShortColor;
                StringBuilder priceDetails = new StringBuilder();
                // Price details start with the theoretical price only when it is finite and
                // nonzero; the tick fallback price is not shown here.
                if (!double.IsNaN(theorePrice) && !double.IsInfinity(theorePrice) && Math.Abs(theorePrice) > Double.Epsilon)
                    priceDetails.Append(order.SymbolSelection.GetPriceString(theorePrice));
                if (!string.IsNullOrEmpty(order.BrokerOrderType))
                {
                    priceDetails.Append(OpenInterestByExpiry.ChartDataItem.ResolveString(2, 1632377548, null, 8))
                        .Append(OpenInterestByStrike.GetElementTag(order.BrokerOrderType, 817, 886))
                        .Append(FrmSelectDatafeedMultiple.ResolveString(2139520411, typeof(RealMarketOrderEvents.OnOrderStatusChangedDelegate), 1, null));
                }
                // For smart-move orders the red component and two further components of ShortColor
                // are each formatted and inserted into a resolved format string appended to the
                // details.
                if (order.HasSmartMove)
                {
                    Color smartMoveColor = frm.SecurityInfo.ShortColor;
                    priceDetails.Append(SingleAssetSettingsControl.DecodeString(1176216872, 8, 'ó', 8));
                    String colorFormat = SingleAssetChartSource.DecodeString(5, 495258437, null);
                    byte component = FrmConfirmCancelOrders.GetRedComponent(ref smartMoveColor, 691, 'ʙ');
                    String firstComponent = component.ToString(ChartPriceEditor.ResolveResourceString(9, 989108812, 4));
                    component = OrderBracketsInfo.GetColorComponent(ref smartMoveColor, 694, '˻');
                    String secondComponent = component.ToString(ChartPriceEditor.ResolveResourceString(22, 989108811, 3));
                    component = OrderBracketsInfo.GetColorComponent(ref smartMoveColor, 18, '\\');
                    priceDetails.Append(String.Format(colorFormat, firstComponent, secondComponent, component.ToString(ChartPriceEditor.ResolveResourceString(7, 989108808, 0))));
                    priceDetails.Append(ChartPriceEditor.ResolveResourceString(26, 989109511, 1));
                }

                // The signed quantity, quantity and symbol labels all take the long or short
                // color, so the side reads at a glance.
                frm.SecurityInfo.SignedQuantityLabel.ForeColor = sideColor;
                frm.QuantityLabel.ForeColor = sideColor;
                frm.SymbolLabel.ForeColor = sideColor;
                // PriceLabel receives the symbol name, and QuantityLabel further down receives the
                // order amount string.
                frm.PriceLabel.Text = order.SymbolSelection.Name;
                frm.SecurityInfo.SignedQuantityLabel.Text = signedQuantity.ToString(SingleAssetChartSource.DecodeString(6, 495257728, null), CultureInfo.InvariantCulture);
                frm.SecurityInfo.PriceDetailsLabel.Text = OpenInterestByStrike.GetElementTag(priceDetails.ToString(), 1021, 954);
                frm.SecurityInfo.BrokerParametersLabel.Text = order.SymbolSelection.BrokerOrderParameters.ToString();
                // When the broker parameters render as an empty string, a resolved fallback text
                // is shown instead.
                if (string.IsNullOrEmpty(frm.SecurityInfo.BrokerParametersLabel.Text))
                    frm.SecurityInfo.BrokerParametersLabel.Text = FrmSelectDatafeedMultiple.ResolveString(2139520406, typeof(HistoryContextEvents), 7, null);
                frm.QuantityLabel.Text = orderAmountString;

                frm.HelpToolTip.SetToolTip(frm.PriceLabel, frm.PriceLabel.Text);
                frm.HelpToolTip.SetToolTip(frm.SecurityInfo.SignedQuantityLabel, frm.SecurityInfo.SignedQuantityLabel.Text);
                // Unlike the other tooltips, the price details tooltip passes the label text
                // through GetPlainText rather than reusing it directly.
                frm.HelpToolTip.SetToolTip(frm.SecurityInfo.PriceDetailsLabel, Properties.Resources.GetPlainText(frm.SecurityInfo.PriceDetailsLabel.Text, 911, 916));
                frm.HelpToolTip.SetToolTip(frm.QuantityLabel, frm.QuantityLabel.Text);
                frm.HelpToolTip.SetToolTip(frm.SecurityInfo.BrokerParametersLabel, frm.SecurityInfo.BrokerParametersLabel.Text);
                frm.HelpToolTip.SetToolTip(frm.SecurityInfo.BrokerParametersLabel, frm.SecurityInfo.BrokerParametersLabel.Text);
                frm.HelpToolTip.SetToolTip(frm.YesButton, order.GetPrettyOrderString());
                frm.YesButton.ColorTable = eButtonColor.Office2007WithBackground;

                // The button colors depend on the side and on whether a palette color's luminance
                // is above 127, the midpoint of the 0 to 255 range; each branch wires its own
                // MouseEnter and MouseLeave pair on handlers so the text color swaps on hover.
                if (isLong)
                {
                    MetroColorGeneratorParameters colorParameters = Resources.Images.GetMetroColorParameters(476, 441);
                    if (BookSettingsControl.GetLuminance(OpenInterestDistribution.GetPaletteColor(ref colorParameters, 687, '˖'), 648, 'ʑ') > 127)
                    {
                        frm.YesButton.BackColor = FrmSymbolsCreation.GetStatusColor('Ɖ', 490);
                        frm.YesButton.TextColor = FrmSymbolsCreation.GetStatusColor('˾', 666);
                        frm.YesButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        frm.YesButton.MouseEnter += new EventHandler(handlers.ApplyBlackText);
                        frm.YesButton.MouseLeave += new EventHandler(handlers.ApplyWhiteText);
                    }
                    else
                    {
                        frm.YesButton.BackColor = FrmSymbolsCreation.GetStatusColor('\n', 111);
                        frm.YesButton.TextColor = ChartSourceAssetsSettingsPanel.PickColor(15, '\r');
                        frm.YesButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        frm.YesButton.MouseEnter += new EventHandler(handlers.ApplyWhiteTextDelayed);
                        frm.YesButton.MouseLeave += new EventHandler(handlers.ApplyBlackTextDelayed);
                    }
                    // The button caption also depends on the side, with one localized text for
                    // long orders and another for short ones.
                    frm.YesButton.Text = Resources.DataFeed.LocalizedText002();
                }
                else
                {
                    MetroColorGeneratorParameters colorParameters = Resources.Images.GetMetroColorParameters(948, 977);
                    if (BookSettingsControl.GetLuminance(OpenInterestDistribution.GetPaletteColor(ref colorParameters, 456, 'Ʊ'), 910, 'Η') > 127)
                    {
                        frm.YesButton.BackColor = DataFeedUI.TextBoxPriceControl.SelectColor('|', 56);
                        frm.YesButton.TextColor = FrmSymbolsCreation.GetStatusColor('Ô', 176);
                        frm.YesButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        frm.YesButton.MouseEnter += new EventHandler(handlers.SetPrimaryTextBlack);
                        frm.YesButton.MouseLeave += new EventHandler(handlers.SetPrimaryTextWhite);
                    }
                    else
                    {
                        frm.YesButton.BackColor = ChartSourceAssetsSettingsPanel.PickColor(652, 'ʏ');
                        frm.YesButton.TextColor = Color.Black;
                        frm.YesButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        frm.YesButton.MouseEnter += new EventHandler(handlers.SetSecondaryTextWhite);
                        frm.YesButton.MouseLeave += new EventHandler(handlers.SetSecondaryTextBlack);
                    }
                    frm.YesButton.Text = Resources.DataFeed.LocalizedText049();
                }
                // The note is cleared so that it shows only messages from the preview below.
                frm.NoteLabel.Text = string.Empty;

                // The second preview mirrors the silent path's error report; a failure returns
                // before the dialog is shown, and the finally block still disposes the form.
                state.Feed = AvailableDataFeeds.GetBySymbolSelection(order.SymbolSelection);
                if (state.Feed != null)
                {
                    List<String> errorMessages = new List<String>();
                    String warningMessage;
                    if (!state.Feed.PreviewOrder(order, out warningMessage, false, ref errorMessages))
                    {
                        StringBuilder errText = new StringBuilder();
                        errText.AppendLine(order.GetPrettyOrderString()).AppendLine();
                        if (!string.IsNullOrEmpty(warningMessage))
                            errText.AppendLine(warningMessage).AppendLine();
                        if (errorMessages != null && errorMessages.Count > 0)
                        {
                            errText.AppendLine(Common.ResourceTextC2());
                            foreach (String item in errorMessages)
                                errText.AppendLine(item);
                        }
                        beeUI.beeDialogs.ShowTaskError(Common.ResourceTextC1(), errText.ToString(), true, null);
                        return false;
                    }

                    // The resize runs even when the list is empty, in which case the note stays
                    // empty and only its measured height plus 6 is added.
                    if (errorMessages != null)
                    {
                        if (errorMessages.Count > 0)
                            frm.NoteLabel.Text = String.Join(Environment.NewLine, errorMessages);
                        frm.HelpToolTip.SetToolTip(frm.NoteLabel, frm.NoteLabel.Text);
                        // Height comes from wrapping the note at the label's width; for example a
                        // measured 40 pixels grows StepIndex by 46.
                        int totalHeight = TextRenderer.MeasureText(frm.NoteLabel.Text, frm.Font, new Size(frm.NoteLabel.Width, 0), TextFormatFlags.WordBreak).Height;
                        frm.StepIndex += totalHeight + 6;
                        // The form is at least 450 pixels wide, and its minimum size matches the
                        // new size so the user cannot shrink it below the note.
                        int formWidth = Math.Max(frm.Size.Width, 450);
                        frm.Size = new Size(formWidth, frm.StepIndex);
                        frm.MinimumSize = new Size(formWidth, frm.StepIndex);
                    }
                }

                // Both Tag values are reset to null before the margin and KID loaders are started.
                frm.CancelButton.Tag = null;
                frm.SecurityInfo.MaxLimitButton.Tag = null;

                if (state.Feed != null && state.Feed.CONFIG.Features.HasFlag(DatafeedFeatures.Margins))
                {
                    // ConfirmationId starts as Guid.Empty and is replaced by the id that
                    // GetMarginsAsync returns; the callback receives a Guid together with a
                    // MarginsItem.
                    ConfirmationLoader marginsLoader = new ConfirmationLoader { Parent = state, ConfirmationId = Guid.Empty };
                    Action<Guid, MarginsItem> callback = new Action<Guid, MarginsItem>(marginsLoader.LoadConfirmation);
                    marginsLoader.ConfirmationId = DataManager.GetMarginsAsync(order, callback);
                }

                if (state.Feed != null && state.Feed.CONFIG.Features.HasFlag(DatafeedFeatures.KIDs))
                {
                    ConfirmButtonResource kidsLoader = new ConfirmButtonResource();
                    kidsLoader.Holder = state;
                    kidsLoader.Request = order;
                    // KID loading runs on the thread pool and is not awaited, so it may still be
                    // running while the dialog is open or after it closes.
                    Task.Run(new Action(kidsLoader.LoadKids));
                }

                // Only DialogResult.OK counts as confirmation, and askConfirmation is set to the
                // opposite of the checkbox only in that case.
                bool confirmed = frm.ShowDialog() == DialogResult.OK;
                if (confirmed)
                    askConfirmation = !frm.DontAskAgainCheckBox.Checked;
                return confirmed;
            }
            finally
            {
                // This disposes the form whether it was shown, rejected before showing, or left by
                // an exception.
                if (handlers.Owner != null)
                    handlers.Owner.Dispose();
            }
        }
    }
}
