/*
 * Handles the portfolio grid's column layout files, its account picker, its price-basis selection
 * and the workspace snapshot. Column order is saved as a list of integer column keys and read back
 * into ApplyColumnLayout. The account combo is rebuilt from every connected data feed, and
 * choosing an account updates the window title and sortState.Notes, then restarts refreshTimer.
 * GetWorkspaceData also writes the combo's current account into sortState.Notes before serializing
 * sortState, so the saved workspace carries that choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using beeUI;
using DataFeed;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using System.IO;

namespace garraTra
{
    public partial class ctlPortfolio :
        ctlBasePortfolio
    {
        public void LoadColumnLayout(string fileName)
        {
            // A missing or unreadable layout is expected to come back as null, which leaves the
            // current grid columns untouched.
            var fileData = LoadSave.LoadFromFile<List<int>>(fileName);

            if (fileData is null)
                return;

            var columnOrder = new List<Tuple<object, string>>();

            foreach (var data in fileData)
            {
                try
                {
                    // Each stored integer is cast back to ColumnKey, so the file holds enum
                    // values, not positions. The caption is left empty, so ApplyColumnLayout gets
                    // only the key.
                    var columnValue = new Tuple<object, string>(
                        (ColumnKey) data, string.Empty);

                    if (columnValue is Tuple<object, string>)
                        columnOrder.Add(columnValue);
                }
                catch {; }
            }

            ApplyColumnLayout(grid.PrimaryGrid, columnOrder);
        }
        public void SaveColumnLayout(string fileName)
        {
            List<Tuple<object, string>> defaultColumnOrder = new List<Tuple<object, string>>();
            // The keys of the sorted dictionary set the order, so Values come out in ascending key
            // order and that order is written to the file.
            SortedDictionary<int, Tuple<object, string>> currentColumnOrder =
                CollectColumns(ref defaultColumnOrder);
            List<int> columnIDs = new List<int>();

            foreach (var columnOrder in currentColumnOrder.Values)
            {
                try
                {
                    // Item1 is an object, so this unboxes the column key to int. An entry whose
                    // key can't be unboxed this way is skipped and does not stop the save.
                    columnIDs.Add((int)columnOrder.Item1);
                }
                catch { ; }
            }

            LoadSave.SaveToFile<List<int>>(columnIDs, fileName);
        }
        /// <summary>
        /// Returns true only for Color, Broker, Account, AccountCurrency and PositionBalance. Every
        /// other key is hidden.
        /// </summary>
        private static bool IsColumnVisible(ColumnKey e)
        {
            if (e == ColumnKey.Color)
                return true;

            switch (e)
            {
                case ColumnKey.Broker:
                case ColumnKey.Account:
                case ColumnKey.AccountCurrency:
                case ColumnKey.PositionBalance:
                    return true;
            }

            return false;
        }
        private void RefreshAccountList()
        {
            // BeginUpdate and EndUpdate stop the combo from redrawing while it is cleared and
            // refilled.
            subscriptions.symbolCombo.BeginUpdate();

            // The selected item's text is kept before the list is cleared, so the same account can
            // be selected again once the list is rebuilt.
            var selectedAccount = subscriptions.symbolCombo.SelectedItem?.ToString();

            subscriptions.symbolCombo.Items.Clear();
            // Index 0 is always this title entry with a null value. Both OnAccountSelected and
            // GetWorkspaceData read it as "no account".
            subscriptions.symbolCombo.Items.Add(new ComboItem(Resources.DataFeed.GetTitle(), null));

            // Keying by the account string sorts the combo entries alphabetically. Add throws if
            // two accounts produce the same string.
            var accountNumbers = new SortedDictionary<string, BrokerOrderParameters>();

            foreach (var dataFeed in DataManager.ConnectedDataFeeds.Values)
            {
                if (dataFeed is IDataFeed)
                {
                    var accounts = dataFeed.GetAllAccounts();

                    if (accounts is List<BrokerOrderParameters>)
                    {
                        foreach (var account in accounts)
                        {
                            if (account is null)
                                continue;

                            var accountString = dataFeed.GetAccountString(account);
                            if (!string.IsNullOrEmpty(accountString))
                                accountNumbers.Add(
                                    accountString,
                                    account);
                        }
                    }
                }
            }

            foreach (var account in accountNumbers)
                subscriptions.symbolCombo.Items.Add(new ComboItem(account.Key, account.Value));

            foreach (ComboItem item in subscriptions.symbolCombo.Items)
            {
                if (item is null)
                    continue;
                // Items are matched by their display string. If the old account is no longer
                // listed, nothing is selected.
                if (item.ToString() == selectedAccount)
                {
                    subscriptions.symbolCombo.SelectedItem = item;
                    break;
                }
            }

            subscriptions.symbolCombo.EndUpdate();
        }

        private void OnAccountSelected(object sender, EventArgs e)
        {
            // The handler does its work only while IsInitializing is true.
            if (!IsInitializing)
                return;

            var selectedItem = subscriptions.symbolCombo.SelectedItem as ComboItem;

            if (selectedItem is null)
                return;

            var account = selectedItem.Value as BrokerOrderParameters;

            // A null value means the title entry was picked. In that case the notes are cleared
            // and the default label is restored.
            if (account != null)
            {
                var status = selectedItem.Text;

                if (!string.IsNullOrEmpty(status))
                    Text = string.Format(Resources.DataFeed.GetMessage(), status);

                sortState.Notes = status;
            }
            else
            {
                sortState.Notes = string.Empty;
                Text = Resources.DataFeed.GetLabel();
            }

            subscriptions.isDisposed.Value = true;
            // The timer is rescheduled with 50 as both due time and period. The ?. skips this when
            // no timer exists.
            refreshTimer?.Change(50, 50);
        }
        private void OnPortfolioUpdate(object sender, EventArgs e)
        {
            if (!IsInitializing)
                return;

            // Indices 0 to 3 map to no override, BID, ASK and LAST. Any other index leaves the
            // cached price basis unchanged.
            switch (subscriptions.dataFeedCombo.SelectedIndex)
            {
                case 0:
                    sortState.CachedProfitLoss = null;
                    break;
                case 1:
                    sortState.CachedProfitLoss = ProfitLossPrice.BID;
                    break;
                case 2:
                    sortState.CachedProfitLoss = ProfitLossPrice.ASK;
                    break;
                case 3:
                    sortState.CachedProfitLoss = ProfitLossPrice.LAST;
                    break;
            }

            if (DisplayedPositions is null)
                return;

            // Only Holding positions take the new price basis. A null basis is passed as well and
            // clears any override.
            foreach (var position in DisplayedPositions)
                if (position is Holding)
                    position.SetProfitLossPrice(sortState.CachedProfitLoss);
        }

        public override List<Byte> GetWorkspaceData()
        {
            // Index 0 is the title entry, so only a real account name is stored in Notes.
            if (subscriptions.symbolCombo.SelectedIndex > 0)
                sortState.Notes = subscriptions.symbolCombo.SelectedItem.ToString();
            else
                sortState.Notes = string.Empty;

            List<Byte> ret = new List<Byte>();

            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter bwriter = new BinaryWriter(stream))
            {
                sortState.Serialize(bwriter);
                // ToArray copies the whole stream whatever its position, so the bytes are the
                // complete serialized sortState.
                stream.Seek(0, SeekOrigin.Begin);

                ret.AddRange(stream.ToArray());
            }

            return ret;
        }
    }
}
