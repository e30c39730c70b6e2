/*
 * Implements the connection, open-position and account-string parts of the data feed. Open
 * positions live in the shared `portfolio` dictionary, keyed by account and symbol ID joined with
 * '§'. `GetOpenPositionBySymbol` builds that key, and `GetSymbolsWithOpenPosition` splits it to
 * resolve each held symbol. Each Async method runs its synchronous counterpart on a thread-pool
 * delegate and reports through a callback tagged with the Guid it returned. `GetAccountString` and
 * `GetBrokerOrderParametersFromAccountString` convert between an account and its bracketed label
 * form.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data.SQLite;
using DevComponents.DotNetBar;
using System.Threading;
using calneVo;
using System.Data.Common;
using System.Web;
using System.Collections.Concurrent;
using ErrCod = LannoVia.Resources.ErrCodes;
using DevComponents.Editors;
using System.Windows.Forms.VisualStyles;
using System.Security.Cryptography;
using DataFeed;
using zalneBex;
using DevComponents.AdvTree;
using Trading.Ui;

namespace LannoVia
{
    public partial class LannoVia : IDataFeed
    {
        /// <summary>
        /// Drops the session and builds a fresh one: the receive buffer and message queue are
        /// emptied and the thread-exit flag is cleared before logging in again, so old messages and
        /// exiting threads do not carry over. After a successful login, existing subscriptions are
        /// sent again. Returns false if the login fails, the flush fails or anything throws.
        /// </summary>
        public bool Reconnect()
        {
            bool ret = false;

            try
            {
                INT_LogOut(false);

                System.Threading.Thread.Sleep(1000);

                EXIT_THREADS.Set(false);
                m_ReceivedData.Clear();
                m_Messages = new ConcurrentQueue<Message>();

                if (INT_Login(m_LoginControl, false))
                    ret = SubscriptionHub.FlushSubscriptions();
                else
                    ret = false;
            }
            catch (Exception ex)
            {
                ex.ErrorConMessage();
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// Only checks that a socket object exists, not that it is still open.
        /// </summary>
        public bool IsConnected()
        {
            return m_Socket != null; ;
        }
        public void DisableRealTimeNotifications()
        {
            RealTimeNotifications.Set(false);
        }
        public void EnableRealTimeNotifications()
        {
            RealTimeNotifications.Set(true);
        }

        /// <summary>
        /// When details exist but the collection is empty, no control is returned.
        /// </summary>
        public AccountsDetailsControl GetAccountDetailsControl()
        {
            if (m_accountDetails == null)
                return new AccountTabsControl(m_accountDetails);
            return m_accountDetails.Count < 1 ? null : new AccountTabsControl(m_accountDetails);
        }

        /// <summary>
        /// Fills the market and type rows of a future's info block and makes them visible. Does
        /// nothing if the control or its symbol is null.
        /// </summary>
        public void FillInfoFutureBlock(ctlInfoFutureBlock control)
        {
            if (control == null || control.Symbol == null)
                return;

            control.txtSymbol.Text = string.Join("", control.Symbol.IW_Search).TrimExt(false);
            control.label6.Text = Properties.Resources.DecryptString(864817672, 8L, null, 4);
            control.label7.Text = ErrCod.DecodeString(267999568, 24, 8, 5);
            control.txt6.Text = control.Symbol.IW_Market.TrimExt(false);

            string type = string.Empty;
            // A type code missing from `tipiFutures` is shown as the raw code.
            if (!tipiFutures.TryGetValue(control.Symbol.IW_Type, out type))
                type = control.Symbol.IW_Type;
            control.txt7.Text = type.TrimExt(false);

            control.label6.Visible = true;
            control.label7.Visible = true;
            control.txt6.Visible = true;
            control.txt7.Visible = true;

            // Grows the block to fit the two rows just made visible.
            control.IdealHeight += 52;
            control.Title = control.txtSymbol.Text;
        }

        /// <summary>
        /// Returns a docked panel already loaded with the given selection.
        /// </summary>
        public UserControl GetOptionInfoControl(SymbolSelection symbol)
        {
            var edit = new SymbolDetailsPanel();
            edit.Dock = DockStyle.Fill;
            edit.LoadSelection(symbol);
            return edit;
        }

        #region - - - Open Position Implementation  - - -

        public List<SymbolSelection> GetSymbolsWithOpenPosition()
        {
            List<SymbolSelection> list = new List<SymbolSelection>();

            // another thread may be updating the portfolio while this is running
            foreach (KeyValuePair<string, OpenPosition> element in portfolio)
            {
                // check for correctness
                if (element.Value == null)
                    continue;
                // Keys have the form account§ticker, so for "A1§XYZ" `fields[1]` is "XYZ". Keys
                // without a '§' are skipped.
                string[] fields = element.Key.Split(new[] { '§' }, StringSplitOptions.None);
                if (fields != null && fields.Length >= 2)
                {
                    string ticker = fields[1];

                    SymbolSelection symbolSelected;

                    // Resolution order is the created-symbols cache, then the edited symbols, then
                    // a lookup by ID. Positions whose symbol cannot be resolved are left out.
                    if (m_createdSymbolsCache.TryGetValue(ticker, out symbolSelected) && symbolSelected != null)
                    {
                    } // try get the entry with normal ticker
                    else if (m_editedSymbols.TryGetValue(ticker, out symbolSelected) && symbolSelected != null)
                    {
                    } // try get the entry with transformed ticker stored in edited Symbols
                    else
                        symbolSelected = GetSymbolFromID(ticker);
                    if (symbolSelected == null)
                        continue;
                    // A copy is returned so that setting broker parameters does not change the
                    // cached instance.
                    symbolSelected = symbolSelected.CreateCopy();
                    if (element.Value.BrokerParameters != null)
                        symbolSelected.BrokerOrderParameters = BrokerOrderParameters.CreateCopyOrEmpty(element.Value.BrokerParameters);
                    list.Add(symbolSelected);
                }
            }

            return list;
        }

        /// <summary>
        /// The callback runs on a pool thread, not the UI thread. The Guid lets the caller match
        /// the callback to the request. On an exception the callback receives an empty list instead
        /// of null.
        /// </summary>
        public Guid GetSymbolsWithOpenPositionAsync(OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted)
        {
            Guid id = Guid.NewGuid();

            new Action(
               () =>
               {
                   List<SymbolSelection> retVal = null;

                   try
                   {
                       retVal = GetSymbolsWithOpenPosition();
                   }
                   catch (Exception ex)
                   {
                       ex.ErrorConMessage();
                       retVal = new List<SymbolSelection>();
                   }

                   onCompleted(this, id, retVal);
               }
           ).BeginInvoke(null, null);

            return id;
        }

        /// <summary>
        /// Never returns null: a missing selection, missing broker parameters or an unknown key
        /// gives `OpenPosition.Empty`.
        /// </summary>
        public OpenPosition GetOpenPositionBySymbol(SymbolSelection Selection)
        {
            OpenPosition retVal = null;

            if (Selection != null && Selection.BrokerOrderParameters != null)
            {
                // Builds the same account§ID key used by the portfolio dictionary.
                string symbolID = string.Join("§", Selection.BrokerOrderParameters.Account, Selection.ID);
                if (!portfolio.TryGetValue(symbolID, out retVal))
                    retVal = null;
            }

            return retVal == null ? OpenPosition.Empty : retVal;
        }

        /// <summary>
        /// As with the other async calls, the result arrives on a pool thread tagged with the
        /// returned Guid, and failures become `OpenPosition.Empty`.
        /// </summary>
        public Guid GetOpenPositionBySymbolAsync(SymbolSelection Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            Guid id = Guid.NewGuid();

            new Action(
               () =>
               {
                   var retVal = OpenPosition.Empty;

                   try
                   {
                       retVal = GetOpenPositionBySymbol(Selection);
                   }
                   catch (Exception ex)
                   {
                       ex.ErrorConMessage();
                       retVal = OpenPosition.Empty;
                   }

                   onCompleted(this, id, retVal == null ? OpenPosition.Empty : retVal);
               }

            ).BeginInvoke(null, null);

            return id;
        }

        public Guid GetAllOpenPositionsAsync(OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted)
        {
            Guid id = Guid.NewGuid();

            // The portfolio snapshot keyed by symbol is built by AllOpenPositionsRequest on a pool thread.
            AllOpenPositionsRequest request = new AllOpenPositionsRequest { Bank = this, onCompleted = onCompleted, id = id };
            new Action(request.RunGetAllOpenPositions).BeginInvoke(null, null);

            return id;
        }

        #endregion

        /// <summary>
        /// Returns an empty string when there are no parameters or no account. Otherwise it returns
        /// the account formatted with its label, which is the form parsed back by
        /// `GetBrokerOrderParametersFromAccountString`.
        /// </summary>
        public string GetAccountString(BrokerOrderParameters parameters)
        {
            if (parameters == null)
                return string.Empty;

            return string.IsNullOrEmpty(parameters.Account) ? string.Empty : string.Format(SymbolDetailsPanel.DecodeString(1063057969, 4, 30), QuoteRecord.DecodeString(0, 1849357204, '\u0088'), parameters.Account);
        }

        /// <summary>
        /// Parses a string of the form "[label] account". For "[L] 123", removing '[' gives "L]
        /// 123", splitting on ']' gives "L" and " 123", and the account becomes "123". Null is
        /// returned for empty input, for a string with no ']' or for a label that matches neither
        /// accepted value.
        /// </summary>
        public BrokerOrderParameters GetBrokerOrderParametersFromAccountString(string accountString)
        {
            if (string.IsNullOrEmpty(accountString))
                return null;

            // remove the opening delimiter
            accountString = accountString.Replace("[", string.Empty);

            BrokerOrderParameters parameters = null;

            // break down the account string as: label + account
            string[] fields = accountString.Split(new[] { ']' }, StringSplitOptions.None);

            if (fields == null)
                return parameters;

            if (fields.Length < 2)
                return parameters;

            if (fields[0].Trim() != QuoteRecord.DecodeString(3, 1849357207, ';') && fields[0].Trim() != SymbolDetailsPanel.DecodeString(1063057672, 6, 12))
                return parameters;

            BrokerOrderParameters retVal = new BrokerOrderParameters() { Account = fields[1].Trim()};
            // Rebuilds the account string from the parsed account, so spacing in the input is not
            // kept.
            retVal.AccountString = GetAccountString(retVal);
            return retVal;
            
        }

        public ctlBasePortfolio GetPortfolioControl()
        {
            return null;
        }

        public ctlBaseOrderManager GetOrderManagerControl()
        {
            return null;
        }
    }
}
