/*
 * Lets the user edit a symbol selection in a dialog and caches the confirmed result by ticker. It
 * also loads broker accounts from the "accounts" endpoint into OrderParameters, keyed by account
 * number, and fetches per-account balances into a tabbed control. Display labels of the form "type
 * (name)" are built once and stored on each parameter object. GetAccounts fills the dictionary
 * only while it is empty, and the label, balance and listing methods read what it holds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using zalneBex;
using DataFeed;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using renlaVel;
using Newtonsoft.Json;
using beeHistoricalData;
using OrderEntry;

namespace TelvaLio
{
    public partial class BririRio : IDataFeed
    {
        /// <summary>
        /// Returns true only when the dialog closes with OK. The same Selection object handed to
        /// the dialog is then stored under its Ticker, replacing any earlier entry, before
        /// ResetSymbolSelection runs. Any other result leaves the cache untouched and returns
        /// false.
        /// </summary>
        public bool EditSymbol(SymbolSelection Selection)
        {
            
            using (SymbolEditForm dialog = new SymbolEditForm(this, Selection))
            {
                
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var symbol = Selection.Ticker;
                    selectionCache.AddOrUpdate(symbol, Selection, (key, oldValue) => Selection);

                    this.ResetSymbolSelection();
                    return true;

                }

            }
            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void FillInfoFutureBlock(ctlInfoFutureBlock control)
        {
           
        }

        /// <summary>
        /// Returns null only when OrderParameters is null; otherwise it returns a control, which
        /// may have no tabs. Entries with an empty key or a null value are skipped, and every
        /// failed request or parse is logged and skipped.
        /// </summary>
        public AccountsDetailsControl GetAccountDetailsControl()
        {
           
            if (OrderParameters == null)
            {
                return null;
            }

            Dictionary<string, BalancesResponse> responses = new Dictionary<string, BalancesResponse>();
            foreach (KeyValuePair<string, BrokerOrderParameters> kvp in OrderParameters)
                {
                    if (string.IsNullOrEmpty(kvp.Key))
                    {
                        continue;
                    }
                    if (kvp.Value == null)
                    {
                        continue;
                    }

                    // The key is put into the path, so key "123" requests "accounts/123/balances".
                    string tes = this.SendWithDefaults($"accounts/{kvp.Key}/balances");
                    if (string.IsNullOrEmpty(tes))
                    {
                        zalneBex.Logger.DFRalvezo.Error("No balances received");
                        continue;
                    }
                    try
                    {
                        BalancesResponse horse = null;
                        try
                        {
                            horse = JsonConvert.DeserializeObject<BalancesResponse>(tes);
                        }
                        catch (Exception ex)
                        {
                            horse = null;
                            zalneBex.Logger.DFRalvezo.Error(ex);
                        }

                        if (horse == null)
                        {
                            zalneBex.Logger.DFRalvezo.DebugFormat(string.Format("Invalid balances response: {0}", tes));
                            continue;
                        }

                        // The tab label is the account Name, falling back to the dictionary key
                        // when Name is empty.
                        string asss = kvp.Value.Name;

                        if (string.IsNullOrEmpty(asss))
                        {
                            asss = kvp.Key;
                        }

                        // Two accounts with the same label make Add throw. The outer catch logs
                        // it, and the later account's balances are not shown.
                        responses.Add(asss, horse);
                    }
                    catch (Exception e)
                    {
                        zalneBex.Logger.DFRalvezo.Error(e);
                       
                    }
                }
               
                return new AccountTabsControl(responses);
        }

        /// <summary>
        /// While the dictionary is empty, this fetches and stores the accounts and returns the
        /// numbers it added. Once the dictionary has entries, it returns a new list copied from its
        /// keys.
        /// </summary>
        public List<string> GetAccounts(string deposit)
        {
            
            if (OrderParameters.Count < 1)
            {
                List<string> names = new List<string>();
                string response = this.SendWithDefaults("accounts");

                if (string.IsNullOrEmpty(response))
                {
                    zalneBex.Logger.DFRalvezo.Error("Not found");
                    return names;
                }

                try
                {
                    AccountsResponse accountsResponse = null;
                    try
                    {
                        accountsResponse = JsonConvert.DeserializeObject<AccountsResponse>(response);
                    }
                    catch (Exception ex)
                    {
                        accountsResponse = null;
                        zalneBex.Logger.DFRalvezo.Error(ex);
                    }

                    // A null, malformed or empty account list returns an empty list and leaves the
                    // dictionary empty, so the next call requests the accounts again.
                    if (accountsResponse is AccountsResponse
                       && accountsResponse.accountsCollection != null
                       && accountsResponse.accountsCollection.accounts != null
                       && accountsResponse.accountsCollection.accounts.Length > 0)
                    {
                        foreach (var account in accountsResponse.accountsCollection.accounts)
                        {

                            if (account is AccountModel)
                            {
                                var acc = new BrokerOrderParameters();

                                acc.Alias = account.number;
                                acc.Name = account.name;
                                acc.IBAN = account.iban;
                                // A missing isReadOnly value is treated as read-only.
                                acc.IsReadOnly = account.isReadOnly.GetValueOrDefault(true);
                                acc.AccountType = account.type;

                                // AccountString is still unset here, so a label is computed, e.g.
                                // type "Cash" and name "Main" give "Cash (Main)".
                                acc.AccountString = this.GetAccountString(acc);

                                // The returned list holds account numbers (the dictionary keys)
                                // on the first load as on later calls, so callers get the same
                                // kind of values whatever the cache state.
                                names.Add(account.number);
                                // Replaces any earlier entry with the same account number.
                                OrderParameters.AddOrUpdate(account.number, acc, (key, oldValue) => acc);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    zalneBex.Logger.DFRalvezo.Error(e);
                }
                return names;
            }
            return new List<string>(OrderParameters.Keys);
        }

        /// <summary>
        /// Once AccountString is set, it is returned unchanged, so later changes to Name or
        /// AccountType do not show up. Every other path writes the computed label back onto the
        /// passed object.
        /// </summary>
        public string GetAccountString(BrokerOrderParameters parameters)
        {
          
            if (parameters is null)
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(parameters.AccountString))
            {
                return parameters.AccountString;
            }

            if (string.IsNullOrEmpty(parameters.Name))
            {
                // The account number is used as a key into the account-number dictionary; without a
                // match, the fallback below yields a label such as "type ()".
                if (parameters.Alias == null || !OrderParameters.TryGetValue(parameters.Alias, out BrokerOrderParameters accountacc))
                {
                    accountacc = null;
                }

                // When the object has no Name, the name is taken from the dictionary entry with
                // the same Alias. For example, type "Cash" with a stored name "Main" gives "Cash
                // (Main)".
                if (accountacc != null)
                {
                    parameters.AccountString = $"{parameters.AccountType} ({accountacc.Name})";
                    return parameters.AccountString;
                }
            }

            parameters.AccountString = $"{parameters.AccountType} ({parameters.Name})";
            return parameters.AccountString;
        }

        /// <summary>
        /// Labels follow the dictionary's enumeration order, and null entries are left out. Calling
        /// this can fill AccountString on entries that lacked it.
        /// </summary>
        public List<string> GetAllAccountStrings()
        {
           
            List<string> strings = new List<string>();
            if (OrderParameters != null)
            {
               
                foreach (KeyValuePair<string, BrokerOrderParameters> acc in OrderParameters)
                {
                    
                    if (acc.Value == null)
                    {
                        continue;
                    }
                    strings.Add(GetAccountString(acc.Value));
                }
            }


            return strings;
        }

        /// <summary>
        /// Returns a new list, so changing the list does not change the dictionary. Unlike
        /// GetAllAccountStrings, null values are kept.
        /// </summary>
        public List<BrokerOrderParameters> GetAllAccounts()
        {
            
            return OrderParameters.Values.ToList();
        }

        /// <summary>
        /// Every symbol gets null, so callers must handle a missing dividend result.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public renlaVel.Dividends GetDividends(SymbolSelection symbol)
        {
            // Dividiend not available
            return null;
        }
    }
}
