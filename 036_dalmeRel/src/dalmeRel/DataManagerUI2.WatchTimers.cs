/*
 * Runs two timer callbacks and handles quick alerts for the watchlist's rows. Each callback stops
 * its own timer and posts a window message to dataManagerState.HandleReference only when it can
 * flip a flag from false to true. It then rearms the timer unless the control is closing or being
 * disposed. Quick alerts are kept in each RowTag's QuickAlerts list. ShowQuickAlerts and HasRowTag
 * walk the rows gathered by CollectNestedRowTags, and AddQuickAlert creates an alert through an
 * editor dialog and attaches it to a row.
 */
namespace dalmeRel
{
    using System;
    using System.Windows.Forms;
    using veltaNix;
    using System.Collections.Generic;
    using dalmeRel.Resources;
    using DataFeed;
    using lorreRia;
    using zalneBex;

    public partial class DataManagerUI2 : ctlWatchlist
    {
        /// <summary>
        /// Watch timer callback
        /// </summary>
        private void StartWatchTimer(object e)
        {
            // Exceptions are logged here instead of escaping the timer callback.
            try
            {
                if (isClosing.Value)
                    return;

                if (!IsHandleCreated || Visible)
                    return;

                // Stopping the timer first keeps another tick from starting while this one runs.
                // The timer is restarted below with a 200 ms due time and period.
                if (refreshTimer != null)
                    refreshTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);

                // TestAndSet succeeds only while isBusy2 is false, so message 1039 is not posted
                // again while the flag stays true.
                if (isBusy2.TestAndSet(false, true))
                    beeUI.UIExtensions.PostMessage(dataManagerState.HandleReference, 1039u, IntPtr.Zero, IntPtr.Zero);

                // Rearming is skipped once closing or disposal has begun, so the timer is left
                // stopped from then on.
                if (!isClosing.Value)
                    if (!IsDisposed)
                        if (!Disposing)
                            if (refreshTimer != null)
                                refreshTimer.Change(200, 200);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Scan timer callback
        /// </summary>
        private void StartScanTimer(object e)
        {
            try
            {
                if (isClosing.Value)
                    return;

                if (!IsHandleCreated || Visible)
                    return;

                // This follows the same pattern as the watch timer, but uses refreshTimer2, the
                // IsExpanded flag, message 1040 and a 500 ms interval.
                if (refreshTimer2 != null)
                    refreshTimer2.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);

                if (dataManagerState.IsExpanded.TestAndSet(false, true))
                    beeUI.UIExtensions.PostMessage(dataManagerState.HandleReference, 1040u, IntPtr.Zero, IntPtr.Zero);

                if (!isClosing.Value)
                    if (!IsDisposed)
                        if (!Disposing)
                            if (refreshTimer2 != null)
                                refreshTimer2.Change(500, 500);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Show quick alerts of all rows
        /// </summary>
        public override void ShowQuickAlerts()
        {
            List<AlertBase> quickAlerts = new List<AlertBase>();
            List<RowTag> rows = null;
            // The rows list is created through the ref parameter, and null tags in it are skipped
            // below.
            CollectNestedRowTags(null, ref rows);
            foreach (var row in rows)
            {
                var tag = row;
                if (tag != null)
                    foreach (var alert in tag.QuickAlerts)
                        quickAlerts.Add(alert);
            }

            // The dialog receives the alerts of every row in one list, together with this
            // control's ID.
            var frmList = new frmAlertList(quickAlerts, ID);
            frmList.Show();
        }

        /// <summary>
        /// Add quick alert to selected row.
        /// </summary>
        /// <param name="itemName"></param>
        public override void AddQuickAlert(string itemName)
        {
            // When no RowTag is selected, no alert is added.
            RowTag tag = GetSelectedRow() as RowTag;
            if (tag == null)
                return;

            AddQuickAlert(tag, itemName);
        }

        /// <summary>
        /// Add quick alert to row.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="itemName"></param>
        public override void AddQuickAlert(RowTag tag, string itemName)
        {
            // Without a tag, a chart selection and a symbol selection there is no symbol name for
            // the alert, so nothing is added.
            if (tag == null)
                return;

            if (tag.ChartSelection == null)
                return;

            if (tag.ChartSelection.SymbolSelection == null)
                return;

            string symbolName = tag.ChartSelection.SymbolSelection.Name;

            // The item name is checked against all six resource captions, and each caption selects
            // the bid, last or ask item. If captions are equal, the last matching check wins. An
            // unmatched name leaves item null, and no dialog opens.
            object item = null;
            if (itemName == Resources.DataManager.GetCaptionText())
                item = tag.EnsureBidItem();
            if (itemName == Resources.DataManager.GetHeaderText())
                item = tag.EnsureLastItem();
            if (itemName == Resources.DataManager.GetMessageText())
                item = tag.EnsureAskItem();
            if (itemName == Resources.DataManager.GetPromptText())
                item = tag.EnsureLastItem();
            if (itemName == Resources.DataManager.GetTitleText())
                item = tag.EnsureLastItem();
            if (itemName == Resources.DataManager.GetLabelText())
                item = tag.EnsureAskItem();

            if (item is ValueItem)
            {
                using (FrmAlertEditor form = new FrmAlertEditor(symbolName, item as ValueItem))
                {
                    //event Hooking
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        AlertBase _item = form.Alert;
                        if (_item != null)
                        {
                            // The row's handlers are subscribed to the alert's edit, remove and
                            // show-list events, and pause events go to frmAlertList.
                            _item.OnEdited += tag.OnEditQuickAlert;
                            _item.OnRemove += tag.OnRemoveQuickAlert;
                            _item.OnShowList += tag.OnQuickAlertsShowList;
                            _item.OnPaused += frmAlertList.NotifyAlertPaused;

                            // The alert is kept on the row and reported to frmAlertList with this
                            // control's ID.
                            tag.QuickAlerts.Add(_item);
                            frmAlertList.NotifyAlertAdded(_item, ID);
                        }
                    }
                }
            }
        }

        /// <summary> 判断一个行提示是否属于本界面 </summary>
        /// <param name="tag">需要查找的行提示</param>
        /// <returns>表示属于本界面（true）或不属于（false）</returns>
        public override bool HasRowTag(RowTag tag)
        {
            // 遍历本界面的所有行，当找到有某行提示为指定要找的行提示时，立刻返回
            List<RowTag> rows = null;
            // The search stops at the first row for which row == tag.
            CollectNestedRowTags(null, ref rows);
            foreach (var row in rows)
            {
                if (row != null && row == tag)
                    return true;
            }

            // An empty row list, or one with no match, gives false.
            return false;
        }
    }
}
