/*
 * Adds two handlers to ctlBook2. One is a static handler that cancels the pending orders of a
 * control's chart source: it asks for confirmation if requested, tries to cancel each order
 * through the data feed for that order's symbol, and collects every failure into one error dialog.
 * The other is an event handler that makes quantityInput's visibility and durationInput's enabled
 * state follow askConfirmButton's checked state.
 */
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace beeBook
{
    public partial class ctlBook2 : UserControl
    {
        #region Members

        #endregion
        #region Constructor and Destructor

        /// <summary>
        /// Cancels every pending order of the shown account; does nothing unless the sender is a
        /// ctlBook2 with a ChartSource set.
        /// </summary>
        public static void Default_OnClearPendingOrders(object sender, bool askConfirm)
        {
            // The pattern test both checks the type and binds ctl, so a null sender also returns
            // here.
            if (!(sender is ctlBook2 ctl) || ctl.ChartSource == null)
                return;

            // The account number is read once and reused in the confirmation texts and the error
            // summary.
            string accountNumber = ButtonStyle.ControlHelpers.GetChartName(ctl.ChartSource, false, 87, 109);

            if (askConfirm)
            {
                // The dialog offers a clear button and a cancel button; any result other than 100
                // returns before any order is touched.
                if (ButtonStyle.ControlHelpers.ShowTaskDialogWithResult<string, string, IWin32Window, string, string, string>(
                        Resources.beeBook.ConfirmClearOrdersCaption(),
                        Resources.beeBook.ControlAccessors.FormatText<object, string>(
                            Resources.beeBook.ConfirmClearOrdersText(), accountNumber, 912, 967),
                        new string[]
                        {
                            Resources.beeBook.ControlAccessors.FormatText<object, string>(
                                Resources.beeBook.ClearOrdersButtonText(), accountNumber, 1004, 955),
                            Resources.beeBook.CancelButtonText()
                        },
                        Resources.beeBook.GetActiveForm('\u0019', 64),
                        Resources.beeBook.ControlAccessors.DecodeStringResource(null, 709095567, 5, '³'),
                        Resources.beeBook.ControlAccessors.DecodeStringResource(null, 709095566, 4, '\u0019'),
                        false,
                        Resources.beeBook.ControlAccessors.DecodeStringResource(null, 709095561, 3, '{'),
                        738, 734) != 100)
                    return;
            }

            // Failures are gathered rather than reported at once, so one failed cancel does not
            // stop the remaining orders.
            List<string> errMsgList = new List<string>();

            // If GetPendingOrders does not return a List<RealMarketOrder>, including null, nothing
            // is cancelled and no error is shown.
            if (ctl.ChartSource.GetPendingOrders() is List<RealMarketOrder> orders)
            {
                foreach (var order in orders)
                {
                    // Orders of other types are skipped without any message.
                    if (!(order is SingleRealMarketOrder modOrder))
                        continue;

                    var source = Resources.beeBook.ControlAccessors.FindDataFeed(
                        Resources.beeBook.GetOrderSymbol(modOrder, 'û', 'û'), 'î', 130) as IDataFeed;

                    // An order whose symbol has no matching IDataFeed is skipped silently, not
                    // counted as a failure.
                    if (source == null)
                        continue;

                    string cancelMsg = string.Empty;

                    if (!source.CancelOrder(Resources.beeBook.GetOrderId<RealMarketOrder>(modOrder, 'ͤ', 846), out cancelMsg))
                    {
                        // An empty reason gives a message with only the order id; otherwise the
                        // feed's reason is included.
                        if (ButtonStyle.ControlHelpers.IsEmptyString(cancelMsg, 336, 'Ĳ'))
                            errMsgList.Add(Resources.beeBook.ControlAccessors.FormatText<object, string>(
                                Resources.beeBook.CancelOrderFailedText(),
                                Resources.beeBook.GetOrderId<RealMarketOrder>(modOrder, '˪', 704), 719, 664));
                        else
                            errMsgList.Add(ButtonStyle.FormatText<object, object, string>(
                                Resources.beeBook.CancelOrderFailedReasonText(),
                                Resources.beeBook.GetOrderId<RealMarketOrder>(modOrder, 'f', 76), cancelMsg, '¹', 246));
                    }
                }
            }

            // Successful runs stay silent; the dialog lists one failure per line.
            if (errMsgList.Count > 0)
            {
                string errMsg = string.Format(Resources.beeBook.ClearOrdersErrorText(), accountNumber,
                    errMsgList.StringListJoin(Environment.NewLine));
                    
                beeDialogs.ShowTaskError(Resources.beeBook.ClearOrdersCaption(), errMsg, true, null);
            }
        }

        #endregion
        #region Reused Functions

        #endregion
        #region Events

        /// <summary>
        /// The discarded parameters match the EventHandler shape so this can be attached to events.
        /// </summary>
        private void UpdateLimitEnabled(object _, EventArgs __)
        {
            Resources.beeBook.ApplyVisibility<Control>(quantityInput,
                ButtonStyle.IsButtonChecked<ButtonX>(askConfirmButton, 859, 849), 586, 'ȏ');
            // This uses the same checked state that sets quantityInput's visibility above.
            durationInput.Enabled = askConfirmButton.Checked;
        }

        #endregion
    }
}
