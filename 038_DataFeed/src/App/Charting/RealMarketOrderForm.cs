/*
 * Shows a modal confirmation dialog for a real-market order and reports whether the order may go
 * ahead. ConfirmOrderAndDisableFeeds wraps ShowDialog, which screens the order, may first show a
 * large-amount warning, and then fills a RealMarketOrderForm with the symbol, signed quantity,
 * amount, price preview and a confirm button coloured by side. Margins and documents are fetched
 * in the background after the form is built; if they arrive, each adds a row to the form through
 * Invoke, while the Shown handler collapses the rows that are still empty. The field _Y carries
 * the form height between ShowDialog, those callbacks and the Shown handler, so every step that
 * grows or shrinks the form updates it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DataFeed.ChartSources;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace App.Charting
{
    internal sealed partial class RealMarketOrderForm : MetroForm
    {
        /// <summary>
        /// Colour of the quantity and amount labels for a long order; the constructor replaces it
        /// with Color.Green on a light canvas.
        /// </summary>
        private Color _positiveColor;
        /// <summary>
        /// Colour for a short order and for the smart-move text in the preview; the constructor
        /// replaces it with Color.Maroon on a light canvas.
        /// </summary>
        private Color _negativeColor;
        /// <summary>
        /// Running form height in pixels. It starts at 344 in the constructor and grows by 22 per
        /// extra preview message and by 28 per margins or documents row. The Shown handler then
        /// sets it to the height actually shown.
        /// </summary>
        private int _Y;
        private IContainer components;
        private beeUI.beeTableLayoutPanel _layoutPanel;
        private System.Windows.Forms.Timer _clockTimer;
        private Label _symbolLabel;
        private Label _quantityLabel;
        private Label _amountLabel;
        private Label _amountCaptionLabel;
        private ButtonX _cancelButton;
        private DevComponents.DotNetBar.Controls.CheckBoxX _orderConfirmationDisabledCheckBoxX;
        private ButtonX _marginsButton;
        private ButtonX _documentsButton;
        /// <summary>
        /// Shared control holder that carries the order, the confirm button and several labels.
        /// ConfirmButton_Click reads its comboOrder to mark the order confirmed.
        /// </summary>
        private AccountDetailsForm.OrderDialogControls _controls;

        /// <summary>
        /// Asks for the order confirmation and tells the connected data feeds when confirmations were switched off.
        /// </summary>
        public static bool ConfirmOrderAndDisableFeeds(ComboRealMarketOrder order, double? limitPrice, ref bool askConfirmation)
        {
            // Stores the flag's value before the dialog, because ShowDialog may change it through
            // the ref parameter.
            bool wasAsking = askConfirmation;
            bool res = ShowDialog(order, limitPrice, ref askConfirmation);

            // The feeds are told only on a change from asking to not asking, not on every call
            // made while confirmations are already off.
            if (wasAsking && !askConfirmation)
            {
                // Entries with a null feed are skipped; every other connected feed gets the
                // notification.
                foreach (KeyValuePair<string, IDataFeed> pair in DataManager.ConnectedDataFeeds)
                    if (pair.Value != null)
                        pair.Value.OrderConfirmationDisabled();
            }

            return res;
        }

        /// <summary>
        /// Returns true when the order may proceed. Null or zero-quantity orders return false, and
        /// orders already marked Confirmed return true with no UI. With askConfirmation false, only
        /// the order preview runs. Otherwise the order may first pass a large-amount warning, and
        /// then the form is shown modally. askConfirmation is written back only when the user
        /// confirms, as the negation of the "disable confirmation" checkbox.
        /// </summary>
        private static bool ShowDialog(ComboRealMarketOrder order, double? limitPrice, ref bool askConfirmation)
        {
            if (order == null)
                return false;

            if (order.RequestQuantity == 0d)
                return false;

            // Confirmed is set by ConfirmButton_Click on an earlier dialog, so a repeated call
            // does not ask twice.
            if (order.Confirmed) // in this case order was already confirmed, just return
                return true;

            // With confirmations off, the preview alone decides. Success returns true at once;
            // failure shows the error dialog and returns false.
            if (!askConfirmation)
            {
                List<string> previewErrors = new List<string>();
                List<string> previewMessages = new List<string>();
                if (order.PreviewOrder(ref previewErrors, ref previewMessages))
                    return true;

                var sb = new StringBuilder();
                sb.AppendLine(order.GetPrettyOrderString()).AppendLine();
                // Makes sure the error section is never empty when the preview fails without
                // giving a reason.
                if (previewErrors.Count < 1)
                    previewErrors.Add(ctlInfoFutureBlock.DecryptString(null, 2, 6L, 594685792));

                string errors = string.Join(DataFeed.Resources.ctlOrderManager.BuildLineBreakText(535, 546), previewErrors);
                if (!string.IsNullOrEmpty(errors))
                    sb.AppendLine(errors).AppendLine();

                if (previewMessages != null && previewMessages.Count > 0)
                {
                    sb.AppendLine(DataFeed.Resources.Forms.Common.ResourceTextC2());
                    foreach (string s in previewMessages)
                        sb.AppendLine(s);
                }

                beeUI.beeDialogs.ShowTaskError(DataFeed.Resources.Forms.Common.ResourceTextC1(), sb.ToString(), true, null);

                return false;
            }

            // The amount is read once and used both for the 1,000,000 threshold and for the amount
            // label on the form.
            double amount = order.OrderAmount;
            if (amount > 1000000d && DataFeedSettings.Default.AskConfirmExcessiveOrderAmount) // 1 million
            {
                string message = string.Format(DataFeed.Resources.DataFeed.LocalizedText068(), order.RequestQuantity);

                // Without a chart source, the message built just above, which gives only the
                // quantity, is kept.
                if (order.Source != null)
                {
                    // An invalid limit price is replaced by the snapshot's last price and, if that
                    // is also invalid, by the bid/ask average. Because limitPrice is a value
                    // parameter, the replacement also feeds the price preview built further down.
                    if (!order.Source.IsValidPrice(limitPrice))
                    {
                        DataFeed.Tick tick = order.Source.GetRealTimeSnapshot();
                        if (tick != null)
                        {
                            limitPrice = tick.TryGetLast();
                            if (!order.Source.IsValidPrice(limitPrice))
                                limitPrice = tick.TryGetBidAskAverage();
                        }
                    }

                    // The message that includes a price is used only when one of these attempts
                    // produced a valid price; the price is formatted with the invariant culture.
                    if (order.Source.IsValidPrice(limitPrice))
                        message = string.Format(DataFeed.Resources.DataFeed.LocalizedText067(), order.RequestQuantity,
                            limitPrice.HasValue ? limitPrice.Value.ToString(CultureInfo.InvariantCulture) : null);
                }

                int dlgChoice = FrmConfirmCancelOrders.ShowConfirmTaskDialog<string, string, string, IWin32Window, string, string>(
                    DataFeed.Resources.DataFeed.LocalizedText069(), message,
                    new[] { DataFeed.Resources.DataFeed.LocalizedText070(), DataFeed.Resources.DataFeed.LocalizedText066() },
                    null, string.Empty, string.Empty, true, SingleAssetChartSource.DecodeString(2, 495257770, null), 549, 570);

                // Every result except 2 saves the checkbox state of the warning dialog into the
                // persistent setting; result 2 leaves the setting unchanged.
                if (dlgChoice != 2)
                {
                    DataFeedSettings.Default.AskConfirmExcessiveOrderAmount = !ctlInfoFutureBlock.GetDontShowAgain('ŧ', 373);
                    DataFeedSettings.Default.Save();
                }

                // Only result 100 continues to the confirmation form; any other result cancels the
                // order.
                if (dlgChoice != 100)
                    return false;
            }

            RealMarketOrderForm o = new RealMarketOrderForm();
            // The finally block disposes the form on every exit, including the early return after
            // a failed preview.
            try
            {
                o._controls.comboOrder = order;

                bool isLong = order.IsLong;
                // Example: a short order with RequestQuantity 5 is shown as -5 in the quantity
                // label.
                double signedQuantity = isLong ? order.RequestQuantity : -order.RequestQuantity;
                Color sideColor = isLong ? o._positiveColor : o._negativeColor;

                // create order preview message
                var preview = new StringBuilder();
                // The price part of the header is added only when a limit price exists and passes
                // both value checks; otherwise the header has no price text.
                if (limitPrice.HasValue
                    && !FrmSelectDatafeedMultiple.IsInvalidValue(limitPrice.Value, 'ɱ', 582)
                    && !DataFeed.Properties.Resources.IsInfiniteValue(limitPrice.Value, 'Ʒ', 'ǁ'))
                {
                    preview.Append(limitPrice.Value.ToString(SingleAssetChartSource.DecodeString(1, 495257735, null), CultureInfo.InvariantCulture));

                    // One of three suffixes follows the price. The first is for a market-side
                    // price. The second is for a price below the asset price on a long order or
                    // above it on a short order. The third covers every other case.
                    OrderPriceSide side = order.GetPriceSide();
                    if (side == OrderPriceSide.OrderPriceMarket)
                        preview.Append(ctlInfoFutureBlock.DecryptString(null, 4, 14L, 594685056));
                    else if ((side == OrderPriceSide.OrderPriceLowerThanAssetPrice && isLong)
                        || (side == OrderPriceSide.OrderPriceHigherThanAssetPrice && !isLong))
                        preview.Append(OpenInterestByExpiry.ChartDataItem.ResolveString(5, 1632377532, null, 7));
                    else
                        preview.Append(FrmSelectDatafeedMultiple.ResolveString(2139520490, typeof(OrderPriceSide), 6, null));
                }

                // The smart-move text is formatted with the decimal R, G and B components of
                // _negativeColor.
                if (order.HasSmartMove)
                {
                    Color smartColor = o._negativeColor;
                    preview.Append(SingleAssetSettingsControl.DecodeString(1176216869, 5, '§', 12));
                    preview.Append(string.Format(SingleAssetChartSource.DecodeString(8, 495258440, null),
                        smartColor.R.ToString(ChartPriceEditor.ResolveResourceString(14, 989108809, 1)),
                        smartColor.G.ToString(ChartPriceEditor.ResolveResourceString(16, 989108800, 8)),
                        smartColor.B.ToString(ChartPriceEditor.ResolveResourceString(8, 989108815, 7))));
                    preview.Append(ChartPriceEditor.ResolveResourceString(5, 989109505, 7));
                }

                o._symbolLabel.Text = order.Source != null ? order.Source.GetChartName(false) : string.Empty;
                o._quantityLabel.ForeColor = sideColor;
                o._amountLabel.ForeColor = sideColor;
                o._amountCaptionLabel.ForeColor = sideColor;
                o._quantityLabel.Text = signedQuantity.ToString(SingleAssetChartSource.DecodeString(3, 495257733, null), CultureInfo.InvariantCulture);
                // The header is built only from the preview text collected above, which can be
                // empty.
                o._controls.headerLabel.Text = OpenInterestByStrike.GetElementTag(preview.ToString(), 965, 898);

                // The amount is formatted by the chart source when there is one, and by the
                // generic currency formatter otherwise.
                if (order.Source != null)
                    o._amountLabel.Text = order.Source.DisplayAmount(amount);
                else
                    o._amountLabel.Text = DataFeedUtils.ConvertCurrencyToString(amount, string.Empty, 316, 291);

                ButtonX confirmButton = o._controls.confirmButton;
                confirmButton.ColorTable = eButtonColor.Flat;

                // A canvas luminance above 127 selects the light-theme colour set, the same test
                // the constructor uses for the label colours.
                bool lightCanvas = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127;
                // Four branches set the button's base, hover and leave colours for long or short
                // on a light or dark canvas. In each branch, MouseEnter and MouseLeave swap the
                // text colour between black and white so the text stays readable on the changed
                // background.
                if (isLong)
                {
                    if (lightCanvas)
                    {
                        confirmButton.BackColor = FrmSymbolsCreation.GetStatusColor('ò', 145);
                        ChartSourceAssetsSettingsPanel.ApplyButtonColor(confirmButton, FrmSymbolsCreation.GetStatusColor('ɏ', 555), 'Ⱦ', 515);
                        confirmButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        confirmButton.MouseEnter += (sender, args) =>
                        {
                            confirmButton.BackColor = FrmSymbolsCreation.GetStatusColor('Č', 361);
                            confirmButton.TextColor = Color.Black;
                        };
                        confirmButton.MouseLeave += (sender, args) =>
                        {
                            confirmButton.BackColor = FrmSymbolsCreation.GetStatusColor('ʨ', 715);
                            confirmButton.TextColor = Color.White;
                        };
                    }
                    else
                    {
                        confirmButton.BackColor = FrmSymbolsCreation.GetStatusColor('̮', 843);
                        ChartSourceAssetsSettingsPanel.ApplyButtonColor(confirmButton, ChartSourceAssetsSettingsPanel.PickColor(481, 'ǣ'), 'ʉ', 692);
                        confirmButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        confirmButton.MouseEnter += (sender, args) =>
                        {
                            confirmButton.BackColor = FrmSymbolsCreation.GetStatusColor('Ǣ', 385);
                            confirmButton.TextColor = Color.White;
                        };
                        confirmButton.MouseLeave += (sender, args) =>
                        {
                            confirmButton.BackColor = FrmSymbolsCreation.GetStatusColor('ń', 289);
                            confirmButton.TextColor = Color.Black;
                        };
                    }

                    confirmButton.Text = DataFeed.Resources.DataFeed.LocalizedText002();
                }
                else
                {
                    if (lightCanvas)
                    {
                        confirmButton.BackColor = DataFeedUI.TextBoxPriceControl.SelectColor('¼', 248);
                        ChartSourceAssetsSettingsPanel.ApplyButtonColor(confirmButton, FrmSymbolsCreation.GetStatusColor('Ŭ', 264), 'Ȝ', 545);
                        confirmButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        confirmButton.MouseEnter += (sender, args) =>
                        {
                            confirmButton.BackColor = ChartSourceAssetsSettingsPanel.PickColor(375, 'Ŵ');
                            confirmButton.TextColor = Color.Black;
                        };
                        confirmButton.MouseLeave += (sender, args) =>
                        {
                            confirmButton.BackColor = DataFeedUI.TextBoxPriceControl.SelectColor('Ň', 259);
                            confirmButton.TextColor = Color.White;
                        };
                    }
                    else
                    {
                        confirmButton.BackColor = ChartSourceAssetsSettingsPanel.PickColor(158, '\u009D');
                        ChartSourceAssetsSettingsPanel.ApplyButtonColor(confirmButton, ChartSourceAssetsSettingsPanel.PickColor(541, 'ȟ'), 'ȼ', 513);
                        confirmButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        confirmButton.MouseEnter += (sender, args) =>
                        {
                            confirmButton.BackColor = DataFeedUI.TextBoxPriceControl.SelectColor('ͻ', 831);
                            confirmButton.TextColor = Color.White;
                        };
                        confirmButton.MouseLeave += (sender, args) =>
                        {
                            confirmButton.BackColor = ChartSourceAssetsSettingsPanel.PickColor(827, '̸');
                            confirmButton.TextColor = Color.Black;
                        };
                    }

                    confirmButton.Text = DataFeed.Resources.DataFeed.LocalizedText049();
                }

                // Cleared first so the label stays empty unless the preview returns messages.
                o._controls.thirdLabel.Text = string.Empty;

                List<string> results_MOVold = new List<string>();
                List<string> results_MOV = new List<string>();
                // The preview runs again here even when the user is being asked. A failure shows
                // the error dialog and returns false before the form is ever shown.
                if (!order.PreviewOrder(ref results_MOVold, ref results_MOV))
                {
                    if (results_MOVold.Count < 1)
                        results_MOVold.Add(ctlInfoFutureBlock.DecryptString(null, 6, 11L, 594685796));

                    string errors = string.Join(Environment.NewLine, results_MOVold);
                    var sb = new StringBuilder();
                    sb.AppendLine(order.GetPrettyOrderString()).AppendLine();
                    if (!string.IsNullOrEmpty(errors))
                        sb.AppendLine(errors).AppendLine();

                    if (results_MOV != null && results_MOV.Count > 0)
                    {
                        sb.AppendLine(DataFeed.Resources.Forms.Common.ResourceTextC2());
                        foreach (string s in results_MOV)
                            sb.AppendLine(s);
                    }

                    beeUI.beeDialogs.ShowTaskError(DataFeed.Resources.Forms.Common.ResourceTextC1(), sb.ToString(), true, null);

                    return false;
                }

                if (results_MOV != null && results_MOV.Count > 0)
                {
                    o._controls.thirdLabel.Text = string.Join(Environment.NewLine, results_MOV);
                    // Only messages beyond the first add height: 3 messages add 22 × 2 = 44, so _Y
                    // goes from 344 to 388.
                    o._Y += 22 * (results_MOV.Count - 1);
                    // The width never drops below 450 pixels; the minimum size is set equal to the
                    // size so the form cannot be made smaller.
                    int width = Math.Max(o.Size.Width, 450);
                    o.Size = new Size(width, o._Y);
                    o.MinimumSize = new Size(width, o._Y);
                }

                // Null tags mean "no data". The Shown handler collapses a row unless a callback
                // has stored data in its tag by then.
                o._marginsButton.Tag = null;
                o._documentsButton.Tag = null;

                if (order.Source != null && order.Source.GetSupportedOrdersFeatures().HasFlag(OrdersFeatures.MARGINS))
                {
                    Guid requestId = Guid.Empty;
                    // The callback ignores any result whose id differs from the request id
                    // returned here, and results with no margin items.
                    requestId = order.Source.GetMarginsAsync(order, (id, margins) =>
                    {
                        if (id != requestId)
                            return;

                        if (margins == null || margins.Items == null || margins.Items.Count < 1)
                            return;

                        // The callback returns without touching the form when o is null or when
                        // either check on o returns true.
                        if (o == null
                            || IChartSourceSerializationSupport.IsControlFocusable(o, 408, 395)
                            || IChartSource.IsControlUsable(o, 588, 637))
                            return;

                        // Control.Invoke runs the update on the thread that owns the form, because
                        // the callback may arrive on another thread.
                        o.Invoke(new MethodInvoker(() =>
                        {
                            o._marginsButton.Tag = margins;
                            // Row 8 holds the margins button, as laid out in InitializeComponent;
                            // giving it 28 pixels matches the 28 added to _Y.
                            o._layoutPanel.RowStyles[8].Height = 28f;
                            o._marginsButton.Visible = true;
                            o._Y += 28;
                            int formWidth = Math.Max(o.Size.Width, 450);
                            o.Size = new Size(formWidth, o._Y);
                            o.MinimumSize = new Size(formWidth, o._Y);
                        }));
                    });
                }

                if (order.Source != null && order.Source.GetSupportedOrdersFeatures().HasFlag(OrdersFeatures.KIDS))
                {
                    // GetKIDs runs on a thread-pool task so the dialog can open without waiting
                    // for the documents.
                    Task.Run(() =>
                    {
                        List<string> kids = order.Source.GetKIDs(order);
                        if (kids == null || kids.Count <= 0)
                            return;

                        if (o == null
                            || IChartSourceSerializationSupport.IsControlFocusable(o, 169, 186)
                            || IChartSource.IsControlUsable(o, 592, 609))
                            return;

                        o.Invoke(new MethodInvoker(() =>
                        {
                            o._documentsButton.Tag = kids;
                            // Row 7 holds the documents button, so this row and the 28 pixels
                            // added to _Y reverse the collapse done in the Shown handler.
                            o._layoutPanel.RowStyles[7].Height = 28f;
                            o._documentsButton.Visible = true;
                            o._Y += 28;
                            int formWidth = Math.Max(o.Size.Width, 450);
                            o.Size = new Size(formWidth, o._Y);
                            o.MinimumSize = new Size(formWidth, o._Y);
                        }));
                    });
                }

                // The confirm button's DialogResult is OK, so clicking it both closes the dialog
                // and, through ConfirmButton_Click, marks the order Confirmed.
                bool confirmed = o.ShowDialog() == DialogResult.OK;
                if (confirmed)
                    askConfirmation = !o._orderConfirmationDisabledCheckBoxX.Checked;

                return confirmed;
            }
            finally
            {
                o.Dispose();
            }
        }

        /// <summary>
        /// The colours are chosen before InitializeComponent and may be overridden afterwards for a
        /// light canvas. _Y is set to 344, the same baseline the Shown handler subtracts.
        /// </summary>
        public RealMarketOrderForm()
        {
            _controls = new AccountDetailsForm.OrderDialogControls();
            _positiveColor = FrmSymbolsCreation.GetStatusColor('ƫ', 462);
            _negativeColor = ChartSourceAssetsSettingsPanel.PickColor(426, 'Ʃ');
            _Y = 344;
            InitializeComponent();

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                OpenInterestByExpiry.ChartDataItem.ResolveString(1, 1632378515, null, 3),
                OpenInterestExport.ChartDataItem.LookupString(0, 241597975, 17));
            // The icon is optional; when the file is missing, the form keeps its default icon.
            if (File.Exists(iconPath))
                Icon = new Icon(iconPath);

            // Fills the clock label straight away; ClockTimer_Tick refreshes it every 1000 ms
            // after that.
            _controls.secondLabel.Text = OpenInterestDistribution.BuildTimestamp(577, 582).ToString(ChartPriceEditor.ResolveResourceString(31, 989109242, 6));

            // inverse colors if we are in light mode
            if (StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127)
            {
                _positiveColor = Color.Green;
                _negativeColor = Color.Maroon;
            }

            // Wired here rather than in InitializeComponent, which does not subscribe to this
            // handler.
            _controls.confirmButton.Click += new EventHandler(ConfirmButton_Click);
        }

        /// <summary>
        /// Runs once a second from _clockTimer, which InitializeComponent enables, for as long as
        /// the form lives.
        /// </summary>
        private void ClockTimer_Tick(object sender, EventArgs e)
        {
            _controls.secondLabel.Text = OpenInterestDistribution.BuildTimestamp(525, 522).ToString(ChartPriceEditor.ResolveResourceString(18, 989109241, 5));
        }

        /// <summary>
        /// Starts from 378 pixels plus the extra preview lines counted in _Y, and removes 28 for
        /// each of the margins and documents rows, so with neither present and at most one message
        /// the form is 322 pixels tall. The shown height is kept in _Y, and data arriving later
        /// re-adds its row and 28 pixels through _Y.
        /// </summary>
        private void RealMarketOrderForm_Shown(object sender, EventArgs e)
        {
            // Example: margins arrive before Shown and no documents arrive, so _Y is 372 and
            // height = 378 + 28 − 28 − 28 = 350. That is the 322-pixel base plus the one margins
            // row.
            int height = 378 + _Y - 344;
            if (_marginsButton.Tag is MarginsItem)
                height -= 28;
            if (_documentsButton.Tag is List<string>)
                height -= 28;

            if (!(_marginsButton.Tag is MarginsItem))
            {
                _layoutPanel.RowStyles[8].Height = 0f;
                _marginsButton.Visible = false;
                height -= 28;
            }

            if (!(_documentsButton.Tag is List<string>))
            {
                _layoutPanel.RowStyles[7].Height = 0f;
                _documentsButton.Visible = false;
                height -= 28;
            }

            int width = Math.Max(Size.Width, 450);
            Size = new Size(width, height);
            MinimumSize = new Size(width, height);
            _Y = height;
        }

        /// <summary>
        /// Does nothing unless the margins callback stored a MarginsItem in the button's tag.
        /// </summary>
        private void MarginsButton_Click(object sender, EventArgs e)
        {
            MarginsItem margins = _marginsButton.Tag as MarginsItem;
            if (margins == null)
                return;

            OrderGridForm details = new OrderGridForm();
            MultiLegOrderRequest.ConfigureForm(details, TopMost, 329, 286);

            // The details form is placed at the margins button's screen Y, 30 pixels in from the
            // form's left edge, and is 60 pixels narrower than the form, leaving 30 pixels on each
            // side.
            Point buttonLocation = _marginsButton.PointToScreen(Point.Empty);
            details.Top = buttonLocation.Y;

            Point formLocation = PointToScreen(Point.Empty);
            details.Left = formLocation.X + 30;

            details.Width = Width - 60;
            details.RefreshMargins(margins);
            // The details form closes as soon as it loses activation.
            details.Deactivate += (s, args) => details.Close();
        }

        private void DocumentsButton_Click(object sender, EventArgs e)
        {
            List<string> documents = _documentsButton.Tag as List<string>;
            if (documents == null || documents.Count < 1)
                return;

            // Each path that exists is opened with Process.Start, which uses the file's default
            // handler; paths that do not exist are skipped without a message.
            foreach (string path in documents)
            {
                if (File.Exists(path))
                    Process.Start(path);
            }
        }

        /// <summary>
        /// Dispose of graphic resources.
        /// </summary>
        /// <param name="disposing">Destroy flag.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds _clockTimer and the ambient style manager, so disposing it also
            // stops the clock timer.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Build dialog content.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RealMarketOrderForm));
            _layoutPanel = new beeUI.beeTableLayoutPanel();
            _symbolLabel = new Label();
            _quantityLabel = new Label();
            _controls.firstLabel = new Label();
            _amountCaptionLabel = new Label();
            _amountLabel = new Label();
            _controls.secondLabel = new Label();
            _controls.headerLabel = new LabelX();
            _controls.confirmButton = new ButtonX();
            _cancelButton = new ButtonX();
            _orderConfirmationDisabledCheckBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            _marginsButton = new ButtonX();
            _documentsButton = new ButtonX();
            _controls.thirdLabel = new Label();
            _clockTimer = new System.Windows.Forms.Timer(components);
            _controls.contentPanel = new PanelEx();
            _controls.styleAmbient = new StyleManagerAmbient(components);
            _layoutPanel.SuspendLayout();
            _controls.contentPanel.SuspendLayout();
            SuspendLayout();
            //
            // _layoutPanel
            //
            _layoutPanel.BackColor = OpenInterestExport.ChartDataItem.GetColor('[', 14);
            resources.ApplyResources(_layoutPanel, FrmSelectDatafeedMultiple.ResolveString(2139519058, typeof(OnGetImpliedVolatilityHistoryDelegate), 0, null));
            _layoutPanel.Controls.Add(_symbolLabel, 0, 1);
            _layoutPanel.Controls.Add(_quantityLabel, 1, 2);
            _layoutPanel.Controls.Add(_controls.firstLabel, 1, 3);
            _layoutPanel.Controls.Add(_amountCaptionLabel, 1, 5);
            _layoutPanel.Controls.Add(_amountLabel, 3, 5);
            _layoutPanel.Controls.Add(_controls.secondLabel, 4, 11);
            _layoutPanel.Controls.Add(_controls.headerLabel, 3, 3);
            _layoutPanel.Controls.Add(_controls.confirmButton, 2, 10);
            _layoutPanel.Controls.Add(_cancelButton, 3, 10);
            _layoutPanel.Controls.Add(_orderConfirmationDisabledCheckBoxX, 1, 11);
            _layoutPanel.Controls.Add(_marginsButton, 2, 8);
            _layoutPanel.Controls.Add(_documentsButton, 2, 7);
            _layoutPanel.Controls.Add(_controls.thirdLabel, 1, 9);
            _layoutPanel.Name = FrmSelectDatafeedMultiple.ResolveString(2139519058, typeof(FrmSelectDatafeedMultiple), 0, null);
            //
            // _symbolLabel
            //
            resources.ApplyResources(_symbolLabel, SingleAssetSettingsControl.DecodeString(1176216045, 1, 'í', 14));
            _layoutPanel.SetColumnSpan(_symbolLabel, 6);
            _symbolLabel.Name = SingleAssetSettingsControl.DecodeString(1176216036, 8, 'h', 1);
            //
            // _quantityLabel
            //
            resources.ApplyResources(_quantityLabel, SingleAssetChartSource.DecodeString(4, 495257696, null));
            _layoutPanel.SetColumnSpan(_quantityLabel, 4);
            _controls.styleAmbient.SetEnableAmbientSettings(_quantityLabel, eAmbientSettings.None);
            _quantityLabel.Name = SingleAssetChartSource.DecodeString(7, 495257699, null);
            //
            // firstLabel
            //
            resources.ApplyResources(_controls.firstLabel, ChartPriceEditor.ResolveResourceString(22, 989108599, 3));
            _layoutPanel.SetColumnSpan(_controls.firstLabel, 2);
            _controls.firstLabel.Name = ChartPriceEditor.ResolveResourceString(27, 989108604, 8);
            //
            // _amountCaptionLabel
            //
            resources.ApplyResources(_amountCaptionLabel, SingleAssetSettingsControl.DecodeString(1176216179, 4, 'M', 3));
            _layoutPanel.SetColumnSpan(_amountCaptionLabel, 2);
            _controls.styleAmbient.SetEnableAmbientSettings(_amountCaptionLabel, eAmbientSettings.None);
            _amountCaptionLabel.Name = SingleAssetSettingsControl.DecodeString(1176216182, 1, '\u001B', 12);
            //
            // _amountLabel
            //
            resources.ApplyResources(_amountLabel, SingleAssetChartSource.DecodeString(0, 495257824, null));
            _layoutPanel.SetColumnSpan(_amountLabel, 2);
            _controls.styleAmbient.SetEnableAmbientSettings(_amountLabel, eAmbientSettings.None);
            _amountLabel.Name = SingleAssetChartSource.DecodeString(0, 495257824, null);
            //
            // secondLabel
            //
            resources.ApplyResources(_controls.secondLabel, OpenInterestExport.ChartDataItem.LookupString(5, 241598156, 15));
            _controls.secondLabel.Name = OpenInterestExport.ChartDataItem.LookupString(1, 241598152, 28);
            //
            // headerLabel
            //
            _controls.headerLabel.BackgroundStyle.CornerType = eCornerType.Square;
            _layoutPanel.SetColumnSpan(_controls.headerLabel, 2);
            resources.ApplyResources(_controls.headerLabel, OpenInterestByExpiry.ChartDataItem.ResolveString(20, 1632378316, null, 7));
            _controls.headerLabel.Name = OpenInterestByExpiry.ChartDataItem.ResolveString(3, 1632378315, null, 0);
            //
            // confirmButton
            //
            _controls.confirmButton.AccessibleRole = AccessibleRole.PushButton;
            _controls.confirmButton.BackColor = FrmSymbolsCreation.GetStatusColor('m', 14);
            _controls.confirmButton.ColorTable = eButtonColor.Flat;
            _controls.confirmButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(_controls.confirmButton, ctlInfoFutureBlock.DecryptString(null, 0, 1L, 594685812));
            _controls.styleAmbient.SetEnableAmbientSettings(_controls.confirmButton, eAmbientSettings.None);
            _controls.confirmButton.Name = ctlInfoFutureBlock.DecryptString(null, 6, 12L, 594685810);
            _controls.confirmButton.Style = eDotNetBarStyle.StyleManagerControlled;
            ChartSourceAssetsSettingsPanel.ApplyButtonColor(_controls.confirmButton, FrmSymbolsCreation.GetStatusColor('\b', 108), 'ͽ', 832);
            //
            // _cancelButton
            //
            _cancelButton.AccessibleRole = AccessibleRole.PushButton;
            _cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(_cancelButton, ctlInfoFutureBlock.DecryptString(null, 0, 13L, 594685940));
            _cancelButton.Name = ctlInfoFutureBlock.DecryptString(null, 7, 9L, 594685939);
            _cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // _orderConfirmationDisabledCheckBoxX
            //
            _orderConfirmationDisabledCheckBoxX.BackgroundStyle.CornerType = eCornerType.Square;
            _layoutPanel.SetColumnSpan(_orderConfirmationDisabledCheckBoxX, 3);
            resources.ApplyResources(_orderConfirmationDisabledCheckBoxX, OpenInterestByStrike.ChartDataItem.ResolveLookupString(8, 5, 2081051471, 6));
            _orderConfirmationDisabledCheckBoxX.Name = OpenInterestByStrike.ChartDataItem.ResolveLookupString(0, 14, 2081051463, 14);
            _orderConfirmationDisabledCheckBoxX.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // _marginsButton
            //
            _marginsButton.AccessibleRole = AccessibleRole.PushButton;
            _layoutPanel.SetColumnSpan(_marginsButton, 2);
            resources.ApplyResources(_marginsButton, OpenInterestByExpiry.ChartDataItem.ResolveString(21, 1632378355, null, 3));
            _marginsButton.Name = OpenInterestByExpiry.ChartDataItem.ResolveString(5, 1632378353, null, 1);
            _marginsButton.Style = eDotNetBarStyle.StyleManagerControlled;
            _marginsButton.Click += new EventHandler(MarginsButton_Click);
            //
            // _documentsButton
            //
            _documentsButton.AccessibleRole = AccessibleRole.PushButton;
            _layoutPanel.SetColumnSpan(_documentsButton, 2);
            resources.ApplyResources(_documentsButton, SingleAssetSettingsControl.DecodeString(1176216129, 0, 'w', 11));
            _documentsButton.Name = SingleAssetSettingsControl.DecodeString(1176216130, 3, 'x', 4);
            _documentsButton.Style = eDotNetBarStyle.StyleManagerControlled;
            _documentsButton.Click += new EventHandler(DocumentsButton_Click);
            //
            // thirdLabel
            //
            resources.ApplyResources(_controls.thirdLabel, ChartPriceEditor.ResolveResourceString(0, 989108769, 0));
            _layoutPanel.SetColumnSpan(_controls.thirdLabel, 4);
            _controls.thirdLabel.Name = ChartPriceEditor.ResolveResourceString(22, 989108769, 0);
            //
            // _clockTimer
            //
            _clockTimer.Enabled = true;
            _clockTimer.Interval = 1000;
            _clockTimer.Tick += new EventHandler(ClockTimer_Tick);
            //
            // contentPanel
            //
            _controls.contentPanel.CanvasColor = SystemColors.Control;
            _controls.contentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            _controls.contentPanel.Controls.Add(_layoutPanel);
            _controls.contentPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(_controls.contentPanel, OrderSideStringConverter.LookupString(0, 1357625428, 7, typeof(ChartSelectionList)));
            _controls.contentPanel.Name = OrderSideStringConverter.LookupString(1, 1357625428, 7, typeof(NotionalMode));
            _controls.contentPanel.Style.Alignment = StringAlignment.Center;
            _controls.contentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            _controls.contentPanel.Style.Border = eBorderType.SingleLine;
            _controls.contentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            _controls.contentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            _controls.contentPanel.Style.GradientAngle = 90;
            //
            // RealMarketOrderForm
            //
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, ChartPriceEditor.ResolveAssemblyString(6, null, null, 1947107640));
            Controls.Add(_controls.contentPanel);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = SingleAssetSettingsControl.DecodeString(1176216784, 2, 'ø', 2);
            SizeGripStyle = SizeGripStyle.Hide;
            TopMost = true;
            Shown += new EventHandler(RealMarketOrderForm_Shown);
            _layoutPanel.ResumeLayout(false);
            _layoutPanel.PerformLayout();
            _controls.contentPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Sets the flag that makes a later ShowDialog call for the same order return true without
        /// asking.
        /// </summary>
        private void ConfirmButton_Click(object sender, EventArgs e)
        {
            if (_controls.comboOrder != null)
                _controls.comboOrder.Confirmed = true;
        }

        /// <summary>
        /// Sets the style's bottom border width to width.
        /// </summary>
        internal static void ApplyBorderBottomWidth<T0>(T0 style, int width, short c, char e) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderBottomWidth = width;
        }

        /// <summary>
        /// Returns the control's current Font.
        /// </summary>
        internal static Font GetControlFont<T0>(T0 control, int b, int c) where T0 : Control
        {
            return control.Font;
        }

        /// <summary>
        /// Sets the grid element's Visible property.
        /// </summary>
        internal static void SetGridElementVisible<T0>(T0 element, bool visible, int c, short e) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            element.Visible = visible;
        }

        /// <summary>
        /// A text that is not a string is passed to int.TryParse as null, so the call returns false
        /// and value becomes 0.
        /// </summary>
        internal static bool TryParseInt<T0>(T0 text, ref int value, int c, char e) where T0 : class
        {
            return int.TryParse(text as string, out value);
        }

        /// <summary>
        /// The colour target is picked from e XOR c minus 62. Example: c = 0 and e = '&gt;' (62)
        /// gives 0, so Color1 is set; c = 1 and e = '&gt;' gives 63 − 62 = 1, so Color2 is set. Any
        /// other result changes nothing.
        /// </summary>
        internal static void SetBackgroundColors<T0>(T0 background, Color color, int c, char e) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            switch ((e ^ c) - 62)
            {
                case 0:
                    background.Color1 = color;
                    break;
                case 1:
                    background.Color2 = color;
                    break;
            }
        }

        /// <summary>
        /// Returns the control's Left coordinate.
        /// </summary>
        internal static int GetControlLeft<T0>(T0 control, char b, char c) where T0 : Control
        {
            return control.Left;
        }

        /// <summary>
        /// Adds the handler to the control's MouseDown event; calling it twice adds the handler
        /// twice.
        /// </summary>
        internal static void AddMouseDownHandler<T0>(T0 control, MouseEventHandler handler, int c, short e) where T0 : Control
        {
            control.MouseDown += handler;
        }

        /// <summary>
        /// Holds a chart source, a component container, a close button and a content panel as plain
        /// fields, with no logic of its own.
        /// </summary>
        internal sealed class ControlBag
        {
            internal IChartSource ChartSource;
            internal IContainer Components;
            internal ButtonX CloseButton;
            internal PanelEx ContentPanel;

            internal ControlBag()
            {
            }
        }
    }
}
