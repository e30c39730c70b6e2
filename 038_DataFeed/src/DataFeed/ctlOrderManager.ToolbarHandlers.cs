/*
 * Toolbar, filter and workspace handlers for the order manager control. Status filters, the
 * selected account and the sort state are packed into a FilterSort object, written to bytes by
 * GetWorkspaceData and read back by SetWorkspaceData, which then refreshes the grid. Export writes
 * every single-order notification to a user-chosen file as JSON. Open-position loading starts one
 * asynchronous request per connected data feed, and all of them share one PortfolioRefreshState
 * and one callback.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using App.Charting;
using calneVo;
using renlaVel;
using zalneBex;
using Newtonsoft.Json;

namespace DataFeed
{

    public partial class ctlOrderManager : ctlBaseOrderManager
    {
        private void OnOpenDomClicked(object sender, EventArgs e)
        {
            // The selection is read and cleared before the null checks, so it is reset even when
            // no DOM is opened.
            SingleRealMarketOrder order = selectedOrder;
            selectedOrder = null;
            if (order == null || order.Symbol == null) return;
            FireOnOpenDOM(order.Symbol);
        }

        private void OnChooseColumnsClicked(object sender, EventArgs e)
        {
            ChooseColumns();
        }

        private void UpdateTitleAndRefresh(object sender, EventArgs e)
        {
            // Index 0 or no selection (-1) gets the general title; any later entry's text is
            // formatted into the per-item title.
            if (symbolComboBox.SelectedIndex < 1) Title = Resources.DataFeed.LocalizedText029();
            else Title = string.Format(Resources.DataFeed.LocalizedText030(), symbolComboBox.SelectedItem.ToString());
            GridRefresh();
        }

        public override List<byte> GetWorkspaceData()
        {
            var filterSort = new FilterSort()
            {
                Waiting = StatusFilterWaiting,
                Rejected = StatusFilterRejected,
                Partial = StatusFilterPartiallyFilled,
                Filled = StatusFilterFilled,
                Cancelled = StatusFilterCancelled
            };
            // Entry 0 is treated as "no account", so Account stays unset and nothing is matched on
            // restore.
            if (symbolComboBox.SelectedIndex > 0)
            {
                filterSort.Account = symbolComboBox.SelectedItem.ToString();
            }
            // Copies the symbols into a new list, so the saved state keeps the items that were
            // present at save time.
            filterSort.Symbols = new List<string>(loginControl.Symbols);
            filterSort.SortColumn = activeColumn;
            filterSort.SortDirection = sortDirection;
            var list = new List<byte>();
            using (var memoryStream = new MemoryStream())
            {
                using (var binaryWriter = new BinaryWriter(memoryStream))
                {
                    filterSort.SaveBinaryWriter(binaryWriter);
                }
                memoryStream.Seek(0L, SeekOrigin.Begin);
                // ToArray returns the whole buffer whatever the stream position.
                list.AddRange(memoryStream.ToArray());
            }
            return list;
        }

        public override void SetWorkspaceData(List<byte> data)
        {
            // Null or empty data leaves every filter, the selection and the sort as they are, and
            // skips the grid refresh.
            if (null == data || data.Count < 1)
            {
                return;
            }
            object obj = null;
            using (var memoryStream = new MemoryStream())
            {
                memoryStream.Write(data.ToArray(), 0, data.Count);
                memoryStream.Seek(0L, SeekOrigin.Begin);
                using (var binaryReader = new BinaryReader(memoryStream))
                {
                    obj = FilterSort.ReadBinaryReader(binaryReader);
                }
            }
            // Data that does not read back as a FilterSort is ignored without changing any state.
            if (!(obj is FilterSort))
            {
                return;
            }
            // IsBusy is false while the saved values are applied, and the finally block sets it
            // back to true even if an assignment throws.
            loginControl.IsBusy = false;
            try
            {
                StatusFilterWaiting = ((FilterSort)obj).Waiting;
                StatusFilterRejected = ((FilterSort)obj).Rejected;
                StatusFilterPartiallyFilled = ((FilterSort)obj).Partial;
                StatusFilterFilled = ((FilterSort)obj).Filled;
                StatusFilterCancelled = ((FilterSort)obj).Cancelled;
                // The saved account is selected only if it is still in the combo box; otherwise
                // the current selection stays.
                if (!string.IsNullOrEmpty(((FilterSort)obj).Account))
                {
                    int value = symbolComboBox.Items.IndexOf(((FilterSort)obj).Account);
                    if (value >= 0)
                    {
                        symbolComboBox.SelectedIndex = value;
                    }
                }
                var symbols = ((FilterSort)obj).Symbols;
                loginControl.Symbols = symbols;
                activeColumn = ((FilterSort)obj).SortColumn;
                sortDirection = ((FilterSort)obj).SortDirection;
            }
            finally
            {
                loginControl.IsBusy = true;
            }
            // Runs once after all restored values are in place, rather than after each assignment.
            GridRefresh();
        }

        private void OnExportClicked(object sender, EventArgs e)
        {
            List<SingleRealMarketOrder> list = new List<SingleRealMarketOrder>();
            // Only notifications that are SingleRealMarketOrder instances are exported; other
            // RealMarketOrder kinds are skipped.
            foreach (KeyValuePair<Guid, RealMarketOrder> pair in RealMarketOrder.Notifications)
            {
                var singleRealMarketOrder = pair.Value as SingleRealMarketOrder;
                if (singleRealMarketOrder != null)
                {
                    list.Add(singleRealMarketOrder);
                }
            }
            // Serialization happens before the dialog opens, so the file holds the orders as they
            // were when Export was clicked.
            string str = JsonConvert.SerializeObject(new ValueBox<List<SingleRealMarketOrder>>(list));
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                saveFileDialog.FileName = OpenInterestByExpiry.ChartDataItem.ResolveString(10, 1632378120, null, 1);
                saveFileDialog.DefaultExt = OrderSideStringConverter.LookupString(14, 1357626315, 6, typeof(ConnectedItemInfo));
                saveFileDialog.Filter = LanguageParameters.CSV_FILES_FILTER;
                saveFileDialog.CheckPathExists = true;
                // Cancelling the dialog writes nothing.
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // WriteAllText creates the file or overwrites an existing one.
                System.IO.File.WriteAllText(saveFileDialog.FileName, str);
            }
        }

        private void InitializeOpenPositionRequests(object sender, EventArgs e)
        {
            var state = new PortfolioRefreshState();
            state.CountsById = new ConcurrentDictionary<Guid, int>();
            state.PortfolioEntries = new ConcurrentDictionary<string, ConcurrentDictionary<string, PortfolioEntry>>();
            // The pending-request counter starts at the number of entries in ConnectedDataFeeds.
            state.ActiveCount = new ThreadSafeLong(DataManager.ConnectedDataFeeds.Count);
            state.OnComplete = new Action(state.SavePortfolio);
            // One delegate bound to the shared state serves as the completion callback for every
            // feed's request.
            var callback = new OnGetAllOpenPositionsAsyncCompletedDelegate(state.PopulatePortfolio);
            foreach (KeyValuePair<string, IDataFeed> pair in DataManager.ConnectedDataFeeds)
            {
                // Entries with a null feed are passed over without sending a request.
                if (pair.Value == null)
                {
                    continue;
                }
                Guid requestId = pair.Value.GetAllOpenPositionsAsync(callback);
                // A new request id is stored with 0; if the id is already present,
                // CallbackCache.Instance.GetGuidOrder provides the updated value.
                state.CountsById.AddOrUpdate(requestId, 0, CallbackCache.Instance.GetGuidOrder);
            }
        }

        private void OnWaitingFilterChanged(object sender, EventArgs e)
        {
            // Changes made before loginControl reports it is loaded are ignored, so the stored
            // filter keeps its value; the same check guards each filter handler below.
            if (!loginControl.IsLoaded)
            {
                return;
            }
            // The Waiting filter takes its value from editButtonItem's checked state.
            StatusFilterWaiting = editButtonItem.Checked;
        }

        private void OnPartiallyFilledFilterChanged(object sender, EventArgs e)
        {
            if (!loginControl.IsLoaded)
            {
                return;
            }
            // The Partially Filled filter takes its value from actionButton.
            StatusFilterPartiallyFilled = actionButton.Checked;
        }

        private void OnFilledFilterChanged(object sender, EventArgs e)
        {
            if (!loginControl.IsLoaded)
            {
                return;
            }
            // The Filled filter takes its value from cancelButtonItem.
            StatusFilterFilled = cancelButtonItem.Checked;
        }

        private void OnCancelledFilterChanged(object sender, EventArgs e)
        {
            if (!loginControl.IsLoaded)
            {
                return;
            }
            // The Cancelled filter takes its value from cancelledButton.
            StatusFilterCancelled = cancelledButton.Checked;
        }

        private void OnRejectedFilterChanged(object sender, EventArgs e)
        {
            if (!loginControl.IsLoaded)
            {
                return;
            }
            // The Rejected filter takes its value from rejectedButton.
            StatusFilterRejected = rejectedButton.Checked;
        }
    }
}
