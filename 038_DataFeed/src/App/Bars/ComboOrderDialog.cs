/*
 * Shows a modal confirmation for a combo market order and reports whether the order may go ahead.
 * ConfirmOrder wraps ShowConfirmation and tells each connected data feed when the user switches
 * confirmations off. ShowConfirmation runs quick checks first. When confirmations are off it
 * previews the order silently; otherwise it may ask about a very large amount, then builds and
 * fills a ComboOrderDialog. The dialog height is kept in controlBag.Flags, which warnings, the
 * Shown handler and background margin and document lookups adjust before resizing the form from
 * it. Clicking OK marks the order Confirmed, and the remember check box feeds back into the
 * caller's confirmOrdersEnabled flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using beeUI;

namespace App.Bars
{
    /// <summary>
    /// Modal form whose main controls live in controlBag; ShowConfirmation in this class creates
    /// it, fills it, shows it and disposes it afterwards.
    /// </summary>
    internal sealed class ComboOrderDialog : MetroForm
    {
        /// <summary>
        /// Side colors for buy and sell. The constructor sets them from theme colors and replaces
        /// them with Green and Maroon on a light canvas.
        /// </summary>
        private System.Drawing.Color _greenColor;
        private System.Drawing.Color _redColor;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblDateTitle;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblExpiry;
        /// <summary>
        /// If this is checked when OK is pressed, the caller's confirmOrdersEnabled becomes false,
        /// so later orders skip this dialog.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX chkRememberParameters;
        private DevComponents.DotNetBar.ButtonX cmdMargins;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient1;
        private DevComponents.DotNetBar.ButtonX cmdChartSources;
        /// <summary>
        /// Holds the shared controls, the order and Flags, the running form height. It must exist
        /// before InitializeComponent runs, because that method assigns controls into it.
        /// </summary>
        private SingleAssetSettingsControl.ControlBag controlBag;

        /// <summary>
        /// Returns ShowConfirmation's answer. wasEnabled is read first because ShowConfirmation can
        /// clear the ref flag. Feeds are notified only on a change from true to false, so a flag
        /// that was already false notifies none.
        /// </summary>
        public static bool ConfirmOrder(DataFeed.ComboRealMarketOrder order, double? price, ref bool confirmOrdersEnabled)
        {
            bool rv;

            var wasEnabled = confirmOrdersEnabled;

            rv = ShowConfirmation(order, price, ref confirmOrdersEnabled);

            if (wasEnabled && !confirmOrdersEnabled)
            {
                // Each connected feed is told that confirmations were switched off; null entries
                // in the map are skipped.
                foreach (var it in DataFeed.DataManager.ConnectedDataFeeds)
                {
                    var fi = it.Value;
                    if (fi == null)
                        continue;

                    fi.OrderConfirmationDisabled();
                }
            }

            return rv;
        }

        /// <summary>
        /// Returns true when the order may go ahead. The checks run in a fixed order: nothing to
        /// send, already confirmed, silent preview when confirmations are off, the large-amount
        /// question, then the dialog. False means the user declined or a preview failed.
        /// </summary>
        private static bool ShowConfirmation(DataFeed.ComboRealMarketOrder order, double? price, ref bool confirmOrdersEnabled)
        {
            if (order == null)
                return false;

            // A zero quantity is refused without any message.
            if (order.RequestQuantity == 0)
                return false;

            // OkButton_Click sets this flag, so an order confirmed once passes without a second
            // dialog.
            if (order.Confirmed)
                return true;

            // With confirmations off, a passing preview is accepted with no dialog; a failing one
            // is reported in a task error and refused.
            if (!confirmOrdersEnabled)
            {
                List<string> errors = new List<string>();
                List<string> warnings = new List<string>();
                if (order.PreviewOrder(ref errors, ref warnings))
                    return true;

                var sb = new StringBuilder();
                sb.AppendLine(order.GetPrettyOrderString()).AppendLine();

                // Ensures the report has at least one error line even when the preview failed
                // without giving a reason.
                if (errors.Count < 1)
                    errors.Add(DataFeed.ExchangeSession.DecodeString(28, 741555390, 7));

                string errorText = string.Join(Environment.NewLine, errors);
                if (!string.IsNullOrEmpty(errorText))
                    sb.AppendLine(errorText).AppendLine();

                // Warnings are listed under their own heading after the errors.
                if ((warnings != null) && (warnings.Count > 0))
                {
                    sb.AppendLine(DataFeed.Resources.Forms.Common.PotentialLevel1RisksString);
                    foreach (string item in warnings)
                        sb.AppendLine(item);
                }

                beeDialogs.ShowTaskError(DataFeed.Resources.Forms.Common.WarningCaption, sb.ToString(), true, null);
                return false;
            }

            // Example: an amount of 1,500,000 with the setting on asks the extra question first;
            // exactly 1,000,000 does not.
            double amount = order.OrderAmount;
            if (amount > 1000000 && DataFeed.DataFeedSettings.Default.AskConfirmExcessiveOrderAmount)
            {
                // This default text mentions only the quantity. It is replaced by the
                // quantity-and-price text when a valid price is found.
                string text = string.Format(DataFeed.Resources.DataFeed.SeveralQuantityAreYouSureString, (object)order.RequestQuantity);

                if (order.Source != null)
                {
                    if (order.Source.IsValidPrice(price))
                    {
                        text = string.Format(DataFeed.Resources.DataFeed.SeveralQuantityAreYouSureToAddItString, (object)order.RequestQuantity,
                            price.HasValue ? price.GetValueOrDefault().ToString(DataFeed.CtlHistoryParameters.GetFormatProvider(364, 'ś')) : null);
                    }
                    else
                    {
                        // With no usable price passed in, the last trade is tried, then the
                        // bid/ask average. The found price is written back to price and also
                        // appears later in the dialog's info line.
                        DataFeed.Tick snapshot = order.Source.GetRealTimeSnapshot();
                        if (snapshot != null)
                        {
                            price = snapshot.TryGetLast();
                            if (!order.Source.IsValidPrice(price))
                                price = snapshot.TryGetBidAskAverage();

                            if (order.Source.IsValidPrice(price))
                                text = string.Format(DataFeed.Resources.DataFeed.SeveralQuantityAreYouSureToAddItString, (object)order.RequestQuantity,
                                    price.HasValue ? price.GetValueOrDefault().ToString(DataFeed.CtlHistoryParameters.GetFormatProvider(856, 'ͯ')) : null);
                        }
                    }
                }

                int result = SingleAssetSettingsControl.ShowTaskMessage(DataFeed.Resources.DataFeed.ExcessiveQuantityConfirmQuantityCaption, text,
                    new string[] { DataFeed.Resources.DataFeed.Yes, DataFeed.Resources.DataFeed.No }, (IWin32Window)null, string.Empty, string.Empty, true,
                    DataFeed.ChartSourceAssetElement.DecodeString(1216058651, 4, null), 845, 791);
                // For every result except 2, AskConfirmExcessiveOrderAmount becomes the negation
                // of IsVerificationChecked and is saved at once.
                if (result != 2)
                {
                    DataFeed.DataFeedSettings.Default.AskConfirmExcessiveOrderAmount = !DataFeed.ChartMarketOrderParameters.IsVerificationChecked(918, 965);
                    DataFeed.DataFeedSettings.Default.Save();
                }

                // Only result 100 lets the order continue to the confirmation dialog.
                if (result != 100)
                    return false;
            }

            // The finally block disposes the dialog on every path, including the early return
            // after a failed preview.
            ComboOrderDialog dialog = new ComboOrderDialog();
            try
            {
                dialog.controlBag.OrderCombo = order;

                bool isLong = order.IsLong;
                // Sell orders show a negative quantity; selling 5 displays -5 in HintLabel.
                double quantity = isLong ? order.RequestQuantity : -order.RequestQuantity;
                Color sideColor = isLong ? dialog._greenColor : dialog._redColor;

                var sb = new StringBuilder();
                // The price part is written only when a price exists and passes both the
                // invalid-number check and the non-finite check.
                if (price.HasValue && !DataFeed.ChartSources.FrmChartOrderQuantity.IsInvalidNumber(price.Value, 856, 824) && !ButtonPanel.IsNonFiniteScaled(price.Value, 717, 763))
                {
                    sb.Append(price.GetValueOrDefault().ToString(OrderBookForm.DecodeText(1059252088, 16, 14L, 2), DataFeed.CtlHistoryParameters.GetFormatProvider(610, 'ɕ')));

                    // Market orders get one suffix. A buy below or a sell above the asset price
                    // share a second suffix, and a buy above or a sell below share a third. Other
                    // sides add nothing.
                    DataFeed.OrderPriceSide priceSide = order.GetPriceSide();
                    if (priceSide == DataFeed.OrderPriceSide.OrderPriceMarket)
                        sb.Append(DataFeed.ExchangeSession.DecodeString(9, 741555712, 5));
                    else if ((priceSide == DataFeed.OrderPriceSide.OrderPriceLowerThanAssetPrice && isLong) || (priceSide == DataFeed.OrderPriceSide.OrderPriceHigherThanAssetPrice && !isLong))
                        sb.Append(DataFeed.FrmSelectDatafeedMultiple.DecodeString(4, typeof(DataFeed.TickCache.TickBucket), 1411206890, 5));
                    else if ((priceSide == DataFeed.OrderPriceSide.OrderPriceHigherThanAssetPrice && isLong) || (priceSide == DataFeed.OrderPriceSide.OrderPriceLowerThanAssetPrice && !isLong))
                        sb.Append(OrderBookForm.DecodeText(1059250620, 17, 1L, 6));
                }

                // The smart-move text is formatted with the red side color's R, G and B values,
                // whichever side the order is on.
                if (order.HasSmartMove)
                {
                    Color smartMoveColor = dialog._redColor;
                    sb.Append(DataFeed.ChartSourceAssetElement.DecodeString(1216057451, 4, null));
                    sb.Append(string.Format(AssetsSettingsPanel.ResolveString(412780324, 3, 0L),
                        smartMoveColor.R.ToString(OrderBookForm.DecodeText(1059251785, 22, 5L, 0)),
                        smartMoveColor.G.ToString(OrderBookForm.DecodeText(1059251791, 17, 5L, 6)),
                        smartMoveColor.B.ToString(OrderBookForm.DecodeText(1059251789, 9, 15L, 4))));
                }
                sb.Append(AssetsSettingsPanel.ResolveString(412779205, 0, 8L));

                // Left empty when the order has no source.
                dialog.lblDate.Text = order.Source != null ? order.Source.GetChartName(false) : string.Empty;
                dialog.controlBag.HintLabel.ForeColor = sideColor;
                dialog.controlBag.CaptionLabel.ForeColor = sideColor;
                dialog.lblExpiry.ForeColor = sideColor;
                dialog.controlBag.HintLabel.Text = quantity.ToString(OrderBookForm.DecodeText(1059252095, 18, 2L, 5), DataFeed.CtlHistoryParameters.GetFormatProvider(217, 'î'));
                dialog.controlBag.InfoLabel.Text = DataFeed.SymbolSelectionWindow.NormalizeText(sb.ToString(), 'Ʋ', 'ǣ');

                // A source formats the amount itself; without one, the generic currency formatter
                // is used.
                if (order.Source != null)
                    dialog.controlBag.CaptionLabel.Text = order.Source.DisplayAmount(amount);
                else
                    dialog.controlBag.CaptionLabel.Text = OrderEditPanel.FormatCurrency(amount, string.Empty, 'ʧ', 675);

                dialog.controlBag.OkButton.ColorTable = eButtonColor.Flat;

                // The OK button colors depend on the side and on whether canvas luminance is above
                // 127. Each branch also installs hover handlers that swap back and text colors on
                // enter and restore them on leave.
                if (isLong)
                {
                    if (calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127)
                    {
                        dialog.controlBag.OkButton.BackColor = DataFeed.AccountsDetailsControl.GetThemeColor(800, 800);
                        dialog.controlBag.OkButton.TextColor = DataFeed.HistoryContextEvents.GetThemeColor('Ȑ', 528);
                        dialog.controlBag.OkButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        dialog.controlBag.OkButton.MouseEnter += delegate (object s, EventArgs a)
                        {
                            dialog.controlBag.OkButton.BackColor = DataFeed.Selections.FrmSelectSingleAssetChart.GetThemeColor(716, 665);
                            dialog.controlBag.OkButton.TextColor = Color.Black;
                        };
                        dialog.controlBag.OkButton.MouseLeave += delegate (object s, EventArgs a)
                        {
                            dialog.controlBag.OkButton.BackColor = DataFeed.AccountsDetailsControl.GetThemeColor(851, 851);
                            dialog.controlBag.OkButton.TextColor = Color.White;
                        };
                    }
                    else
                    {
                        dialog.controlBag.OkButton.BackColor = DataFeed.Selections.FrmSelectSingleAssetChart.GetThemeColor(158, 203);
                        dialog.controlBag.OkButton.TextColor = DataFeed.SecurityTypeConverter.GetThemeColor(190, 174);
                        dialog.controlBag.OkButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        dialog.controlBag.OkButton.MouseEnter += delegate (object s, EventArgs a)
                        {
                            dialog.controlBag.OkButton.BackColor = DataFeed.AccountsDetailsControl.GetThemeColor(187, 187);
                            dialog.controlBag.OkButton.TextColor = Color.White;
                        };
                        dialog.controlBag.OkButton.MouseLeave += delegate (object s, EventArgs a)
                        {
                            dialog.controlBag.OkButton.BackColor = DataFeed.Selections.FrmSelectSingleAssetChart.GetThemeColor(198, 147);
                            dialog.controlBag.OkButton.TextColor = Color.Black;
                        };
                    }
                    dialog.controlBag.OkButton.Text = DataFeed.Resources.DataFeed.BuyString;
                }
                else
                {
                    if (calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127)
                    {
                        dialog.controlBag.OkButton.BackColor = DataFeed.HistoryContextEvents.GetThemeColor('č', 271);
                        dialog.controlBag.OkButton.TextColor = DataFeed.HistoryContextEvents.GetThemeColor('Ĭ', 300);
                        dialog.controlBag.OkButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        dialog.controlBag.OkButton.MouseEnter += delegate (object s, EventArgs a)
                        {
                            dialog.controlBag.OkButton.BackColor = DataFeed.HistoryContextEvents.GetThemeColor('ʫ', 682);
                            dialog.controlBag.OkButton.TextColor = Color.Black;
                        };
                        dialog.controlBag.OkButton.MouseLeave += delegate (object s, EventArgs a)
                        {
                            dialog.controlBag.OkButton.BackColor = DataFeed.HistoryContextEvents.GetThemeColor('¥', 167);
                            dialog.controlBag.OkButton.TextColor = Color.White;
                        };
                    }
                    else
                    {
                        dialog.controlBag.OkButton.BackColor = DataFeed.HistoryContextEvents.GetThemeColor('ͳ', 882);
                        dialog.controlBag.OkButton.TextColor = DataFeed.SecurityTypeConverter.GetThemeColor(963, 979);
                        dialog.controlBag.OkButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        dialog.controlBag.OkButton.MouseEnter += delegate (object s, EventArgs a)
                        {
                            dialog.controlBag.OkButton.BackColor = DataFeed.HistoryContextEvents.GetThemeColor('̿', 829);
                            dialog.controlBag.OkButton.TextColor = Color.White;
                        };
                        dialog.controlBag.OkButton.MouseLeave += delegate (object s, EventArgs a)
                        {
                            dialog.controlBag.OkButton.BackColor = DataFeed.HistoryContextEvents.GetThemeColor('ş', 350);
                            dialog.controlBag.OkButton.TextColor = Color.Black;
                        };
                    }
                    dialog.controlBag.OkButton.Text = DataFeed.Resources.DataFeed.SellString;
                }

                // Cleared before the preview so that it shows only this preview's warnings.
                dialog.controlBag.DetailLabel.Text = string.Empty;

                List<string> errors = new List<string>();
                List<string> warnings = new List<string>();
                // A failing preview reports errors and warnings in a task error and refuses the
                // order without showing the dialog.
                if (!order.PreviewOrder(ref errors, ref warnings))
                {
                    if (errors.Count < 1)
                        errors.Add(DataFeed.ExchangeSession.DecodeString(4, 741555388, 5));

                    string errorText = string.Join(Environment.NewLine, errors);
                    var report = new StringBuilder();
                    report.AppendLine(order.GetPrettyOrderString()).AppendLine();
                    if (!string.IsNullOrEmpty(errorText))
                        report.AppendLine(errorText).AppendLine();

                    if ((warnings != null) && (warnings.Count > 0))
                    {
                        report.AppendLine(DataFeed.Resources.Forms.Common.PotentialLevel1RisksString);
                        foreach (string item in warnings)
                            report.AppendLine(item);
                    }

                    beeDialogs.ShowTaskError(DataFeed.Resources.Forms.Common.WarningCaption, report.ToString(), true, null);
                    return false;
                }

                if ((warnings != null) && (warnings.Count > 0))
                {
                    dialog.controlBag.DetailLabel.Text = string.Join(Environment.NewLine, warnings);
                    // Each warning beyond the first adds 22 to the height. Example: three warnings
                    // raise Flags from 344 to 388, and the form is sized 388 high and at least 450
                    // wide.
                    dialog.controlBag.Flags += 22 * (warnings.Count - 1);
                    int optWidth = Math.Max(dialog.Size.Width, 450);
                    dialog.Size = new Size(optWidth, dialog.controlBag.Flags);
                    dialog.MinimumSize = new Size(optWidth, dialog.controlBag.Flags);
                }

                // Both tags start empty. The Shown handler hides the margins and documents rows
                // while their tags hold no data.
                dialog.cmdMargins.Tag = null;
                dialog.cmdChartSources.Tag = null;

                // Margins are fetched asynchronously when the source supports them. The callback
                // keeps an answer only when its id matches the one GetMarginsAsync returned, it
                // has at least one item, and the dialog is not disposed.
                if (order.Source != null && order.Source.GetSupportedOrdersFeatures().HasFlag(DataFeed.OrdersFeatures.MARGINS))
                {
                    Guid ug = Guid.Empty;
                    Action<Guid, DataFeed.MarginsItem> act = delegate (Guid u, DataFeed.MarginsItem mi)
                    {
                        if (u != ug)
                            return;
                        if (mi == null)
                            return;
                        if (mi.Items == null)
                            return;
                        if (mi.Items.Count < 1)
                            return;
                        if (dialog == null || dialog.IsDisposed || dialog.Disposing)
                            return;

                        // Invoke moves the update to the UI thread: the tag is stored, row 8 opens
                        // to 28, and Flags grows by 28 before the form is resized.
                        dialog.Invoke(new MethodInvoker(delegate ()
                        {
                            dialog.cmdMargins.Tag = mi;
                            dialog.controlBag.MainTable.RowStyles[8].Height = 28;
                            dialog.cmdMargins.Visible = true;
                            dialog.controlBag.Flags += 28;
                            int width = Math.Max(dialog.Size.Width, 450);
                            dialog.Size = new Size(width, dialog.controlBag.Flags);
                            dialog.MinimumSize = new Size(width, dialog.controlBag.Flags);
                        }));
                    };
                    ug = order.Source.GetMarginsAsync(order, act);
                }

                // Documents are looked up on a thread-pool task. A non-empty list of paths opens
                // row 7 in the same way as the margins row.
                if (order.Source != null && order.Source.GetSupportedOrdersFeatures().HasFlag(DataFeed.OrdersFeatures.KIDS))
                    Task.Factory.StartNew(delegate ()
                    {
                        List<string> kids = order.Source.GetKIDs(order);
                        if (kids == null)
                            return;
                        if (kids.Count <= 0)
                            return;
                        if (dialog == null || dialog.IsDisposed || dialog.Disposing)
                            return;

                        dialog.Invoke(new MethodInvoker(delegate ()
                        {
                            dialog.cmdChartSources.Tag = kids;
                            dialog.controlBag.MainTable.RowStyles[7].Height = 28;
                            dialog.cmdChartSources.Visible = true;
                            dialog.controlBag.Flags += 28;
                            int width = Math.Max(dialog.Size.Width, 450);
                            dialog.Size = new Size(width, dialog.controlBag.Flags);
                            dialog.MinimumSize = new Size(width, dialog.controlBag.Flags);
                        }));
                    });

                // Blocks until the dialog closes. The OK button's DialogResult.OK gives true; any
                // other close gives false.
                var confirmed = dialog.ShowDialog() == DialogResult.OK;

                // NOTE: trick - we set flag in outer routine
                if (confirmed)
                    confirmOrdersEnabled = !dialog.chkRememberParameters.Checked;

                return confirmed;
            }
            finally
            {
                if (dialog != null)
                    dialog.Dispose();
            }
        }

        /// <summary>
        /// controlBag must be created before InitializeComponent because the designer code assigns
        /// into it. Flags starts at 344, the base height the Shown handler measures against.
        /// </summary>
        public ComboOrderDialog()
        {
            controlBag = new SingleAssetSettingsControl.ControlBag();
            _greenColor = DataFeed.Selections.FrmSelectSingleAssetChart.GetThemeColor(944, 997);
            _redColor = DataFeed.HistoryContextEvents.GetThemeColor('5', 52);
            controlBag.Flags = 344;

            InitializeComponent();

            // If the icon file is missing, the default icon stays.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                DataFeed.FrmSelectDatafeedMultiple.DecodeString(6, typeof(BarBuilderHost.BarFilter), 1411205646, 5),
                DataFeed.Selections.FrmSelectSingleAssetChart.DecodeString(660367237, 0L, 7));
            if (File.Exists(iconPath))
                Icon = new Icon(iconPath);

            // Shows the current time at once; RefreshTimer_Tick updates it every second after
            // that.
            lblDateTitle.Text = DataFeed.ChartMarketOrderParameters.GetCurrentTime(738, 731).ToString(DataFeed.FrmSelectDatafeedMultiple.DecodeString(5, typeof(SelectionTypeSource), 1411205410, 1));

            var parameters = StyleManager.MetroColorGeneratorParameters;
            // On a light canvas, with luminance above 127, fixed darker side colors replace the
            // theme colors.
            if (calneVo.Extensions.Luminance(parameters.CanvasColor) > 127)
            {
                _greenColor = Color.Green;
                _redColor = Color.Maroon;
            }

            // Clicking OK also marks the order Confirmed.
            controlBag.OkButton.Click += new EventHandler(OkButton_Click);
        }

        /// <summary>
        /// Fired every second by RefreshTimer, which InitializeComponent enables.
        /// </summary>
        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            lblDateTitle.Text = DataFeed.ChartMarketOrderParameters.GetCurrentTime(911, 950).ToString(DataFeed.FrmSelectDatafeedMultiple.DecodeString(18, typeof(OrderEditPanel.TruePredicates), 1411205412, 7));
        }

        /// <summary>
        /// Starts from the full height, 378, plus the extra warning lines counted in Flags, and
        /// takes 28 off for each optional row still empty. With no margins, no documents and at
        /// most one warning: 378 - 28 - 28 = 322. The shown height is kept in Flags.
        /// </summary>
        private void ComboOrderDialog_Shown(object sender, EventArgs e)
        {
            // Flags already counts 28 for each row filled before Shown, which the full height holds.
            int height = 378 + controlBag.Flags - 344;
            // A margins row filled before Shown is counted both in 378 and in Flags, so 28 comes
            // off once here.
            if (cmdMargins.Tag is DataFeed.MarginsItem)
                height -= 28;
            if (cmdChartSources.Tag is List<string>)
                height -= 28;

            // An empty margins row is collapsed and hidden and also takes off 28. Each optional
            // row therefore subtracts 28 exactly once, filled or not.
            if (!(cmdMargins.Tag is DataFeed.MarginsItem))
            {
                controlBag.MainTable.RowStyles[8].Height = 0;
                cmdMargins.Visible = false;
                height -= 28;
            }

            if (!(cmdChartSources.Tag is List<string>))
            {
                controlBag.MainTable.RowStyles[7].Height = 0;
                cmdChartSources.Visible = false;
                height -= 28;
            }

            var s = Size;
            var optWidth = Math.Max(s.Width, 450);

            Size = new Size(optWidth, height);
            MinimumSize = new Size(optWidth, height);
            // Flags now holds the shown height, so a margins or documents result arriving later
            // adds 28 on top of it; 322 becomes 350.
            controlBag.Flags = height;
        }

        /// <summary>
        /// Places a DatafeedSelectionForm at the margins button's screen height, inset 30 pixels
        /// from each side of the dialog. It fills the form from the stored MarginsItem and closes
        /// it when it loses focus. Does nothing while no margins have arrived.
        /// </summary>
        private void cmdMargins_Click(object sender, EventArgs e)
        {
            DataFeed.MarginsItem margins = cmdMargins.Tag as DataFeed.MarginsItem;
            if (margins == null)
                return;

            DatafeedSelectionForm form = new DatafeedSelectionForm();
            form.TopMost = TopMost;

            Point buttonLocation = cmdMargins.PointToScreen(Point.Empty);
            form.Top = buttonLocation.Y;

            Point formLocation = PointToScreen(Point.Empty);
            form.Left = formLocation.X + 30;

            form.Width = Width - 60;
            form.PopulateGrid(margins);
            form.Deactivate += delegate (object s, EventArgs a)
            {
                form.Close();
            };
        }

        /// <summary>
        /// Opens each stored document path that exists with its associated program. Missing paths
        /// are skipped silently.
        /// </summary>
        private void cmdChartSources_Click(object sender, EventArgs e)
        {
            List<string> documents = cmdChartSources.Tag as List<string>;
            if (documents == null)
                return;
            if (documents.Count < 1)
                return;

            foreach (string path in documents)
            {
                if (File.Exists(path))
                    Process.Start(path);
            }
        }

        /// <summary>
        /// Marks the order Confirmed so that later ShowConfirmation calls for it return true at
        /// once.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            if (controlBag.OrderCombo != null)
                controlBag.OrderCombo.Confirmed = true;
        }

        /// <summary>
        /// Disposes components, which owns RefreshTimer and the style manager, then lets the base
        /// form dispose its controls.
        /// </summary>
        protected override void Dispose(bool a)
        {
            if ((a) && (components != null))
                components.Dispose();
            base.Dispose(a);
        }

        /// <summary>
        /// Builds the controls into controlBag and this form and places them in MainTable's grid,
        /// with the chart sources button in row 7 and margins in row 8 for the handlers above to
        /// resize. OK and Cancel close the form with their DialogResult. RefreshTimer starts at
        /// 1000 ms, and the Shown handler is wired. Names and layout come from the form resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComboOrderDialog));
            this.controlBag.MainTable = new beeUI.beeTableLayoutPanel();
            this.lblDate = new System.Windows.Forms.Label();
            this.controlBag.HintLabel = new System.Windows.Forms.Label();
            this.controlBag.TitleLabel = new System.Windows.Forms.Label();
            this.lblExpiry = new System.Windows.Forms.Label();
            this.controlBag.CaptionLabel = new System.Windows.Forms.Label();
            this.lblDateTitle = new System.Windows.Forms.Label();
            this.controlBag.InfoLabel = new DevComponents.DotNetBar.LabelX();
            this.controlBag.OkButton = new DevComponents.DotNetBar.ButtonX();
            this.controlBag.CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.chkRememberParameters = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cmdMargins = new DevComponents.DotNetBar.ButtonX();
            this.cmdChartSources = new DevComponents.DotNetBar.ButtonX();
            this.controlBag.DetailLabel = new System.Windows.Forms.Label();
            this.controlBag.RefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.controlBag.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.styleManagerAmbient1 = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.controlBag.MainTable.SuspendLayout();
            this.controlBag.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTable
            // 
            this.controlBag.MainTable.BackColor = DataFeed.ChartMarketOrderParameters.GetThemeColor(1015, 'ϙ');
            resources.ApplyResources(this.controlBag.MainTable, DataFeed.FrmSelectDatafeedMultiple.DecodeString(17, typeof(DataFeed.Selections.FrmSplitAmount), 1411205632, 3));
            this.controlBag.MainTable.Controls.Add(this.lblDate, 0, 1);
            this.controlBag.MainTable.Controls.Add(this.controlBag.HintLabel, 1, 2);
            this.controlBag.MainTable.Controls.Add(this.controlBag.TitleLabel, 1, 3);
            this.controlBag.MainTable.Controls.Add(this.lblExpiry, 1, 5);
            this.controlBag.MainTable.Controls.Add(this.controlBag.CaptionLabel, 3, 5);
            this.controlBag.MainTable.Controls.Add(this.lblDateTitle, 4, 11);
            this.controlBag.MainTable.Controls.Add(this.controlBag.InfoLabel, 3, 3);
            this.controlBag.MainTable.Controls.Add(this.controlBag.OkButton, 2, 10);
            this.controlBag.MainTable.Controls.Add(this.controlBag.CancelButton, 3, 10);
            this.controlBag.MainTable.Controls.Add(this.chkRememberParameters, 1, 11);
            this.controlBag.MainTable.Controls.Add(this.cmdMargins, 2, 8);
            this.controlBag.MainTable.Controls.Add(this.cmdChartSources, 2, 7);
            this.controlBag.MainTable.Controls.Add(this.controlBag.DetailLabel, 1, 9);
            this.controlBag.MainTable.Name = DataFeed.FrmSelectDatafeedMultiple.DecodeString(9, typeof(DataFeed.NotionalMode), 1411205635, 0);
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, DataFeed.Resources.ctlOrderManager.DecodeString(13L, null, 634768152, 5));
            this.controlBag.MainTable.SetColumnSpan(this.lblDate, 6);
            this.lblDate.Name = DataFeed.Resources.ctlOrderManager.DecodeString(5L, null, 634768158, 3);
            // 
            // HintLabel
            // 
            resources.ApplyResources(this.controlBag.HintLabel, DataFeed.IChartSourceSerializationSupport.DecodeString(8, 862356009, null, null));
            this.controlBag.MainTable.SetColumnSpan(this.controlBag.HintLabel, 4);
            this.styleManagerAmbient1.SetEnableAmbientSettings(this.controlBag.HintLabel, DevComponents.DotNetBar.eAmbientSettings.None);
            this.controlBag.HintLabel.Name = DataFeed.IChartSourceSerializationSupport.DecodeString(2, 862356003, null, null);
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.controlBag.TitleLabel, OrderBookForm.DecodeText(1059252109, 30, 0L, 4));
            this.controlBag.MainTable.SetColumnSpan(this.controlBag.TitleLabel, 2);
            this.controlBag.TitleLabel.Name = OrderBookForm.DecodeText(1059252109, 29, 0L, 4);
            // 
            // lblExpiry
            // 
            resources.ApplyResources(this.lblExpiry, DataFeed.ChartSourceAssetElement.DecodeString(1216057408, 5, null));
            this.controlBag.MainTable.SetColumnSpan(this.lblExpiry, 2);
            this.styleManagerAmbient1.SetEnableAmbientSettings(this.lblExpiry, DevComponents.DotNetBar.eAmbientSettings.None);
            this.lblExpiry.Name = DataFeed.ChartSourceAssetElement.DecodeString(1216057413, 0, null);
            // 
            // CaptionLabel
            // 
            resources.ApplyResources(this.controlBag.CaptionLabel, DataFeed.IChartSourceSerializationSupport.DecodeString(8, 862356180, null, null));
            this.controlBag.MainTable.SetColumnSpan(this.controlBag.CaptionLabel, 2);
            this.styleManagerAmbient1.SetEnableAmbientSettings(this.controlBag.CaptionLabel, DevComponents.DotNetBar.eAmbientSettings.None);
            this.controlBag.CaptionLabel.Name = DataFeed.IChartSourceSerializationSupport.DecodeString(1, 862356189, null, null);
            // 
            // lblDateTitle
            // 
            resources.ApplyResources(this.lblDateTitle, DataFeed.Resources.ctlOrderManager.DecodeString(15L, null, 634768156, 5));
            this.lblDateTitle.Name = DataFeed.Resources.ctlOrderManager.DecodeString(12L, null, 634768145, 8);
            // 
            // InfoLabel
            // 
            this.controlBag.InfoLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controlBag.MainTable.SetColumnSpan(this.controlBag.InfoLabel, 2);
            resources.ApplyResources(this.controlBag.InfoLabel, DataFeed.ExchangeSession.DecodeString(31, 741555740, 5));
            this.controlBag.InfoLabel.Name = DataFeed.ExchangeSession.DecodeString(17, 741555729, 8);
            // 
            // OkButton
            // 
            this.controlBag.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.controlBag.OkButton.BackColor = DataFeed.AccountsDetailsControl.GetThemeColor(188, 188);
            this.controlBag.OkButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.controlBag.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.controlBag.OkButton, DataFeed.ChartSourceAssetElement.DecodeString(1216058636, 3, null));
            this.styleManagerAmbient1.SetEnableAmbientSettings(this.controlBag.OkButton, DevComponents.DotNetBar.eAmbientSettings.None);
            this.controlBag.OkButton.Name = DataFeed.ChartSourceAssetElement.DecodeString(1216058631, 8, null);
            this.controlBag.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.controlBag.OkButton.TextColor = DataFeed.HistoryContextEvents.GetThemeColor('ʂ', 642);
            // 
            // CancelButton
            // 
            this.controlBag.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.controlBag.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.controlBag.CancelButton, DataFeed.QuantityAmountSelection.DecodeString(null, 8, 286964678, 8));
            this.controlBag.CancelButton.Name = DataFeed.QuantityAmountSelection.DecodeString(null, 11, 286964687, 1);
            this.controlBag.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // chkRememberParameters
            // 
            this.chkRememberParameters.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controlBag.MainTable.SetColumnSpan(this.chkRememberParameters, 3);
            resources.ApplyResources(this.chkRememberParameters, DataFeed.FrmSelectDatafeedMultiple.DecodeString(30, typeof(DataFeed.SymbolSelectionCache.CacheEntry), 1411205426, 1));
            this.chkRememberParameters.Name = DataFeed.FrmSelectDatafeedMultiple.DecodeString(31, typeof(DataFeed.OptionChain.ChainEntry), 1411205424, 3);
            this.chkRememberParameters.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmdMargins
            // 
            this.cmdMargins.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.controlBag.MainTable.SetColumnSpan(this.cmdMargins, 2);
            resources.ApplyResources(this.cmdMargins, DataFeed.OrderBracketsInfo.DecodeString(null, 424838372, 2));
            this.cmdMargins.Name = DataFeed.OrderBracketsInfo.DecodeString(null, 424838368, 6);
            this.cmdMargins.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmdMargins.Click += new System.EventHandler(this.cmdMargins_Click);
            // 
            // cmdChartSources
            // 
            this.cmdChartSources.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.controlBag.MainTable.SetColumnSpan(this.cmdChartSources, 2);
            resources.ApplyResources(this.cmdChartSources, DataFeed.IChartSourceSerializationSupport.DecodeString(5, 862355648, null, null));
            this.cmdChartSources.Name = DataFeed.IChartSourceSerializationSupport.DecodeString(7, 862355650, null, null);
            this.cmdChartSources.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmdChartSources.Click += new System.EventHandler(this.cmdChartSources_Click);
            // 
            // DetailLabel
            // 
            resources.ApplyResources(this.controlBag.DetailLabel, DataFeed.QuantityAmountSelection.DecodeString(null, 13, 286964214, 1));
            this.controlBag.MainTable.SetColumnSpan(this.controlBag.DetailLabel, 4);
            this.controlBag.DetailLabel.Name = DataFeed.QuantityAmountSelection.DecodeString(null, 9, 286964215, 0);
            // 
            // RefreshTimer
            // 
            this.controlBag.RefreshTimer.Enabled = true;
            this.controlBag.RefreshTimer.Interval = 1000;
            this.controlBag.RefreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
            // 
            // ContentPanel
            // 
            this.controlBag.ContentPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.controlBag.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.controlBag.ContentPanel.Controls.Add(this.controlBag.MainTable);
            this.controlBag.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.controlBag.ContentPanel, DataFeed.IChartSourceSerializationSupport.DecodeString(2, 862355827, null, null));
            this.controlBag.ContentPanel.Name = DataFeed.IChartSourceSerializationSupport.DecodeString(8, 862355833, null, null);
            this.controlBag.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.controlBag.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controlBag.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.controlBag.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.controlBag.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.controlBag.ContentPanel.Style.GradientAngle = 90;
            // 
            // ComboOrderDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, DataFeed.QuantityAmountSelection.DecodeString(null, 8, 286963733, 1));
            this.Controls.Add(this.controlBag.ContentPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = OrderBookForm.DecodeText(1059250636, 8, 15L, 7);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.ComboOrderDialog_Shown);
            this.controlBag.MainTable.ResumeLayout(false);
            this.controlBag.MainTable.PerformLayout();
            this.controlBag.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
