/*
 * Builds futures symbols and reloads futures for the broker assignment form. The load handler
 * fills a symbol from the selected broker, market, type and checked list items, completes it from
 * two database lookups, and hands it to a background futures-chain load. The search handler
 * reloads futures through the connected feed, either for one market and type or, after a
 * confirmation dialog, for all of them. Both paths need the primary MySQL connection open and a
 * connected data feed. When the feed is missing they offer the connect dialog once, look the feed
 * up again, and if it is still absent show a message and stop.
 */
#pragma warning disable
namespace App.GridEditing
{
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar.Metro;
    using LannoVia;
    using MySql.Data.MySqlClient;
    using SymbolManager2;
    using SymbolManager2.Forms;
    using SymbolManager2.Resources.Forms;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal sealed partial class BrokerAssignmentForm : MetroForm
    {
        #region Metodi privati

        /// <summary>Handles the Click event.</summary>
        /// <param name="m">The source of the event.</param>
        /// <param name="as">
        /// The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void LoadFuturesSymbols(object m, EventArgs @as)
        {
            // FeedLoadState carries the owner form, the feed, the resolved selection and the chain
            // result from this handler into the background load and its continuation.
            FeedLoadState state = new FeedLoadState();
            state.Owner = this;
            FuturesSymbol symbol =
                      default;

            // Without an open primary connection the handler returns silently, before any feed
            // lookup or dialog.
            if (AppSettings.ConnectionPrimary is null ||
                AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }
            // Setting null explicitly when TryGetValue fails makes the following null check the
            // single test for a missing feed.
            if (!DataManager.ConnectedDataFeeds.
                    TryGetValue("Interactive Brokers",
                    out state.DataFeed))
            {
                state.DataFeed = null;
            }

            if (state.DataFeed is null)
            {
                // The connect dialog is modal, so the second lookup below runs only after the user
                // closes it, and it finds any feed connected there.
                using (FrmConnectDataFeed connectForm = new FrmConnectDataFeed())
                {
                    connectForm.ShowDialog();
                }
            }

            if (!DataManager.ConnectedDataFeeds.TryGetValue
                        ("Interactive Brokers",
                        out state.DataFeed))
            {
                state.DataFeed = null;
            }
            // If the user did not connect the feed, a message is shown and nothing else on the
            // form changes.
            if (state.DataFeed is null)
            {
                beeDialogs.ShowTaskMessage(Common.ResourceText32(),
                    Common.ResourceText24(),
                    true,
                    null);
                return;
            }

            // The broker key comes from the combo box and the market and type from the selectors;
            // IW_Search starts empty and gets the text of each checked list item, so with nothing
            // checked it stays an empty list.
            symbol = new FuturesSymbol
            {
                BrokerCostsID = ComboBoxHelpers.GetSelectedValue
                    (brokerComboBox),

                IW_Market = GetSelectedMarket(),

                IW_Type = GetSelectedFutures(),

                IW_Search =
                    new List<string>()
            };

            foreach (ListViewItem item in SymbolList.Items)
            {
                if (!(item is
                      ListViewItem) ||
                    item.Checked ==
                       false)
                {
                    continue;
                }

                symbol.IW_Search.Add
                    (item.Text);
            }

            int symbolId = -1;
            int securityTypeId = -1;

            // The slot row is looked up using the form's ownerId field as the market code, and
            // only the first row returned is read.
            using (MySqlCommand
                   command = new MySqlCommand
                        ("SELECT *"
                         +
                         " FROM FUTURESSLOTS WHERE MarketCode = ?marketCode",
                         AppSettings.ConnectionPrimary))
            {
                MySqlParameter parameter = new MySqlParameter
                    ("?marketCode",
                    MySqlDbType.Int32);

                parameter.Value = ownerId;
                command.Parameters.Add(parameter);

                using (MySqlDataReader
                             reader =
                                 command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // The query selects all columns, so reads at ordinals 2, 3, 4, 6
                        // and 7 depend on the result having those columns; with no row, symbolId
                        // and securityTypeId stay -1 and the later lookups run with -1.
                        symbolId = reader.GetInt32(0x2);

                        symbol.PointValue =
                             reader.GetDouble(0x3);

                        symbol.LotSize =
                             reader.GetDouble
                                (0x4);

                        securityTypeId = reader.GetInt32(0x6);

                        symbol.TickID = reader.GetInt32(0x7);
                    }
                    reader.Close();
                }
            }

            // The security type is fetched by the id read from the slot row, and only the currency
            // at ordinal 3 is copied into the symbol; with no row, the currency keeps its default.
            using (MySqlCommand
                       securityCommand =
                       new MySqlCommand("SELECT IB_securityType,"
                                        +
                                        " IB_Code, IB_TimeZone, IB_Currency"
                                        +
                                        ", IB_TickID FROM" +
                                        " FuturesSecurityType" +
                                        " WHERE IB_SecurityType_Id = ?id",
                           AppSettings.ConnectionPrimary))
            {
                MySqlParameter idParameter =
                    new
                    MySqlParameter("?id",
                    MySqlDbType.Int32);

                idParameter.Value = securityTypeId;
                securityCommand.Parameters.Add(idParameter);

                using (MySqlDataReader securityReader =
                       securityCommand.ExecuteReader())
                {
                    if (securityReader.Read())
                    {
                        symbol.IB_Currency =
                        securityReader.GetString
                        (0x3);

                        securityReader.Close();
                    }
                }
            }

            // The selection is resolved for the slot's symbol id against the feed's first account;
            // if GetAllAccounts returns null or an empty set, the account argument is null.
            state.SelectedSymbol
                  = state.DataFeed.GetSymbolSelectionFromSymbolManagerID
                    (symbolId,
                     state.DataFeed.GetAllAccounts()?.FirstOrDefault());

            // A null selection ends the handler with a message, before the OK button or the cursor
            // are touched.
            if (state.SelectedSymbol ==
                (SymbolSelection) null)
            {
                beeDialogs.ShowTaskMessage(Common.ResourceText32(),
                    Common.ResourceText28(),
                    true,
                    null);
                return;
            }

            // Either way, FuturesData ends up holding exactly this one symbol, whether it was null
            // or already had entries.
            if (state.SelectedSymbol.FuturesData ==
                null)
            {
                state.SelectedSymbol.FuturesData =
                                         new List
                    <FuturesSymbol>();
            }
            else
            {
                state.SelectedSymbol.FuturesData.Clear();
            }

            state.SelectedSymbol.FuturesData.Add(symbol);

            // OK is disabled and the wait cursor is set before the background work starts; this
            // method never restores them.
            actionContext.OkButton.
                Enabled
                  = false;

            Cursor =
            Cursors.WaitCursor;

            // FuturesChain is reset to null before the load starts, so the state holds no chain
            // until LoadFuturesChain sets one.
            state.FuturesChain =
                   null;

            // LoadFuturesChain runs on the thread pool and RefreshOnOwnerThread is chained with
            // ContinueWith without options, so it runs whether the load finished normally or
            // threw; the handler itself returns at once.
            Task.Run(new Action(state.
                     LoadFuturesChain))
                    .ContinueWith
                        (new Action<Task>(state.
                         RefreshOnOwnerThread));
        }

        /// <summary>Handles the Click event.</summary>
        /// <param name="m">The source of the event.</param>
        /// <param name="as">
        /// The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void OnSearchClick(object m, EventArgs @as)
        {
            // The selector values are tested as strings, so a non-string or empty value counts as
            // missing.
            var market = GetSelectedMarket();

            var futures
                             = GetSelectedFutures();

            if (!string.IsNullOrEmpty(market as string) &&
                !string.IsNullOrEmpty(futures as string))
            {
                // DoEvents pumps pending messages so the disabled form and the wait cursor show
                // before the synchronous reload blocks the UI thread.
                Enabled =
                false;

                Application.UseWaitCursor =
                true;

                Application.DoEvents();

                ReloadFutures2(market as string, futures as string);
            }
            else
            {
                // With the market or type missing, a task dialog asks before everything is
                // reloaded; any result other than 100 returns before the form is disabled, so
                // nothing needs restoring.
                if (DataFeedWizardForm.ShowTaskDialogResult<string, IWin32Window, string, string, string, string>(
                        SymbolManager2.Resources.NewSecurities.Common.GetSummaryText(),
                        SymbolManager2.Resources.NewSecurities.Common.GetStatusText(),
                        new string[]
                        {
                            Common.ResourceText51(),
                            Common.ResourceText40()
                        },
                        null,
                        DataManagerExt.ResolveText(4, 7, null, 62028511),
                        DataManagerExt.ResolveText(5, 11, null, 62028510),
                        false,
                        DataManagerExt.ResolveText(5, 6, null, 62028510),
                        '̘',
                        781) != 100)
                {
                    return;
                }

                Enabled =
                false;

                Application.UseWaitCursor =
                true;

                Application.DoEvents();

                // Passing null for both arguments makes ReloadFutures2 take its full-reload
                // branch.
                ReloadFutures2(null, null);
            }

            // Both reload branches reach this point, and because ReloadFutures2 catches its
            // exceptions, the form is re-enabled and the cursor cleared even when the reload
            // failed.
            Enabled =
            true;

            Application.UseWaitCursor =
            false;

            Application.DoEvents();
        }

        /// <summary>
        /// Reloads the futures of the bank data feed, for the given market
        /// and type or, when one of them is missing, all of them.
        /// </summary>
        /// <param name="m">The m.</param>
        /// <param name="as">The as.</param>
        private void ReloadFutures2(string m, string @as)
        {
            IDataFeed feed;
            LannoVia bank;
            if (AppSettings.ConnectionPrimary is null ||
                AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                // As in the load handler, a closed or missing primary connection returns silently,
                // and the caller then re-enables the form.
                return;
            }
            // The feed key comes from DecodeString, and the second lookup below is made only after
            // the connect dialog has been offered.
            if (DataManager.ConnectedDataFeeds.TryGetValue
                          (FormWizardCommissioni.DecodeString(235219292, 'ê', 2),
                          out feed) == false)
            {
                feed = null;
            }
            if (feed is null)
            {
                using (FrmConnectDataFeed connectForm = new FrmConnectDataFeed())
                {
                    connectForm.ShowDialog();
                }
            }
            if (!DataManager.ConnectedDataFeeds.TryGetValue
                        (FormWizardCommissioni.DecodeString(235219291, 'W', 5),
                        out feed))
            {
                feed = null;
            }
            if (feed is null)
            {
                beeDialogs.ShowTaskMessage(Common.ResourceText32(),
                    Common.ResourceText24(),
                    true,
                    null);

                return;
            }

            // The connected feed must also implement LannoVia; any other feed type gets the same
            // message as a missing feed.
            bank = feed as LannoVia;

            // A missing feed and a feed of another type both get the same message.
            if (bank is null)
            {
                beeDialogs.ShowTaskMessage(Common.ResourceText32(),
                    Common.ResourceText24(),
                    true,
                    null);

                return;
            }

            // Any exception from the feed calls, saving or broker loading is caught and discarded,
            // so the method returns normally and the caller cannot tell success from failure.
            try
            {
                // If either argument is empty, the full branch runs: PrecaricaFutures, then
                // SaveSymbols with nulls and LoadBrokers to refresh the broker list. Otherwise
                // only the given market and type are reloaded and saved.
                if (string.IsNullOrEmpty(m) ||
                    string.IsNullOrEmpty(@as))
                {
                    bank.PrecaricaFutures();

                    SaveSymbols(null, null);

                    LoadBrokers();
                }
                else
                {
                    bank.ReloadFutures(m, @as);

                    SaveSymbols
                        (m, @as);
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
