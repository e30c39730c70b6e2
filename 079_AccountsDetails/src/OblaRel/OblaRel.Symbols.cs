/*
 * Turns an account string into broker order parameters, lets the user pick symbols, and opens
 * reference-counted quote subscriptions for the data feed. The account string is split on ']' and
 * ':', and its fields are matched down the user's bond accounts, dossiers, cash accounts,
 * derivative accounts and MiFID services. Symbol picking runs a modal window set up from the
 * selection flags. Subscribe keeps one entry per symbol in the subscriptions dictionary, and
 * orderCache supplies the quantity map, update queue and running flag that the subscription path
 * needs.
 */
using XRemoting.Flow;
using XRemoting.Data;
using XRemoting;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataFeed;
using System.Threading;
using System.Windows.Forms;
using AccountsDetails;
using zalneBex;
using System.Runtime.InteropServices;
using AppResources = OblaRel.Properties.Resources;

namespace OblaRel
{
    public partial class OblaRel : IDataFeed
    {
        private static readonly string[] KnownNames;
        private static readonly DataFeed.DatafeedFeatures Features;

        /// <summary>
        /// Keyed by Selection.Symbol. Each entry holds the ref count, the first Selection and the
        /// live quote subscription for that symbol.
        /// </summary>
        private readonly ConcurrentDictionary<string, OrderEntry> subscriptions = new ConcurrentDictionary<string, OrderEntry>();
        private readonly ConcurrentDictionary<string, OrderEntry> Sessions = new ConcurrentDictionary<string, OrderEntry>();
        private Thread worker;
        /// <summary>
        /// Subscribe reads QuantitiesByKey, Queue and IsRunning from this, so it must be set before
        /// any Subscribe call, or the call fails into the catch block and onComplete is never
        /// invoked.
        /// </summary>
        private BrokerOrderForm.WindowState orderCache;


        /// <summary>
        /// Returns null when any of the checks on the string, its sections or its field count
        /// rejects it. Otherwise it returns whatever BuildAccountParameters makes of the accounts
        /// that matched, and some of them may be null.
        /// </summary>
        public BrokerOrderParameters GetBrokerOrderParametersFromAccountString(string accountString)
        {
            if (LoginPanel.HasValueOrFile(accountString, '͠', '͑'))
            {
                return null;
            }

            accountString = AccountTabsControl.ReplaceText(accountString, "/::/", string.Empty, '˳', 'ˍ');

            // sections[0] is a header checked below. sections[1] carries the colon-separated
            // account fields.
            string[] sections = SymbolGridPanel.SplitText(accountString, new char[]
                {']'}
            , StringSplitOptions.None, 'ý', 187);

            if (sections == null || sections.Length < 2)
            {
                return null;
            }

            if (ChartMarketOrderPanel.StringMatches(ChartMarketOrderPanel.TrimText(sections[0], '\u0378', 868), NamedEntry.DecodeString(1292040291, null, 7, 6), 175, 231))
            {
                return null;
            }

            string[] fields = SymbolGridPanel.SplitText(sections[1], new char[]
                                                        {':'}
                    , StringSplitOptions.None, '^', 24);

            // Fields 1, 3, 5, 7 and 9 are read below, so a string with fewer than 10 fields is
            // rejected before any indexing.
            if (fields == null || fields.Length < 10)
            {
                return null;
            }

            BondAccount bondAccount = null;
            Dossier dossier = null;
            CashAccount cashAccount = null;
            DerivateAccount derivateAccount = null;
            MifidService mifid = null;

            // fields[1] is compared with each bond account's alias. The first match becomes
            // bondAccount and is the only one searched further.
            foreach (BondAccount bondItem in SymbolSelectionControl.GetUserStateManager('Ɉ', 584).BondAccounts)
            {
                if (!(bondItem is BondAccount))
                {
                    continue;
                }

                if (!AppResources.MatchText(AppResources.GetAccountAlias(bondItem, 'ƫ', 456), ChartMarketOrderPanel.TrimText(fields[1], 'Ψ', 948), 63, 103))
                {
                    continue;
                }

                bondAccount = bondItem;
                foreach (Dossier dossierItem in bondItem.Dossiers)
                {
                    if (!(dossierItem is Dossier))
                    {
                        continue;
                    }

                    // The first dossier whose id matches fields[5] is taken.
                    if (!AppResources.MatchText(frmMIFID2.GetDossierId(dossierItem, '\r', 3), ChartMarketOrderPanel.TrimText(fields[5], 'ͻ', 871), 857, 769))
                    {
                        continue;
                    }

                    dossier = dossierItem;
                    foreach (CashAccount cashItem in dossierItem.CashAccounts)
                    {
                        if (!(cashItem is CashAccount))
                        {
                            continue;
                        }

                        // Inside that dossier, the first cash account whose alias matches
                        // fields[3] is taken.
                        if (!AppResources.MatchText(SymbolSelectionControl.GetCashAccountAlias(cashItem, 909, 907), ChartMarketOrderPanel.TrimText(fields[3], '˕', 713), 328, 272))
                        {
                            continue;
                        }

                        cashAccount = cashItem;
                        break;
                    }

                    // The search stops after the first matching dossier even when none of its cash
                    // accounts matched, so dossier can be set while cashAccount stays null.
                    break;
                }

                // Derivative accounts are searched in the matched bond account whether or not a
                // dossier matched. The account key is compared with the trimmed fields[7].
                foreach (DerivateAccount derivateItem in bondItem.DerivateAccounts)
                {
                    if (derivateItem == null)
                    {
                        continue;
                    }

                    if (LoginPanel.HasValueOrFile(BrokerOrderForm.GetAccountKey(derivateItem, '˸', 703), 'ô', 'Å'))
                    {
                        continue;
                    }

                    if (BrokerOrderForm.GetAccountKey(derivateItem, 'Ɨ', 464) == fields[7].Trim())
                    {
                        derivateAccount = derivateItem;
                        break;
                    }
                }

                // A MiFID service is matched only on an exact Description equal to the trimmed
                // fields[9].
                foreach (MifidService mifidItem in bondItem.Mifids)
                {
                    if (mifidItem == null)
                        continue;

                    if (mifidItem.Description == fields[9].Trim())
                    {
                        mifid = mifidItem;
                        break;
                    }
                }

                // Ends the outer loop after the first bond account whose alias matched. If none
                // matched, all five references stay null.
                break;
            }

            return BuildAccountParameters(bondAccount, cashAccount, derivateAccount, dossier, mifid);
        }

        public ctlBasePortfolio GetPortfolioControl()
        {
            // There is no portfolio control w/API so return null.
            return null;
        }

        public ctlBaseOrderManager GetOrderManagerControl()
        {
            return null;
        }

        /// <summary>
        /// Returns an empty list when the dialog is not confirmed with OK or when anything throws.
        /// Exceptions are logged, not rethrown.
        /// </summary>
        public List<SymbolSelection> SelectSymbols(SymbolSelectionFlags flags, SymbolSelection previousSymbol = null,
            List<int> filterCategories = null)
        {
            List<SymbolSelection> returnList = new List<SymbolSelection>();

            try
            {
                using (BrokerOrderForm symbolWindow = new BrokerOrderForm(this))
                {
                    // Each selection flag is tested separately and passed to its own window
                    // setting: MultiSelect, OnlyOptions, OnlyPredefined and OnlyCustom.
                    ChartOrderPanel.SetSupportMultiple<SymbolSelectionWindow>(symbolWindow,
                        LoginPanel.HasEnumFlag<Enum, Enum>(flags, SymbolSelectionFlags.MultiSelect, 879, 842), 'X', 55);

                    ProgressForm.ApplySymbolFilter<SymbolSelectionWindow>(symbolWindow,
                        LoginPanel.HasEnumFlag<Enum, Enum>(flags, SymbolSelectionFlags.OnlyOptions, 889, 860), 814, 851);

                    BalanceGridControl.SetShowOnlyPredefined<SymbolSelectionWindow>(symbolWindow,
                        LoginPanel.HasEnumFlag<Enum, Enum>(flags, SymbolSelectionFlags.OnlyPredefined, 328, 365), '\u0083', 161);

                    ProgressForm.ApplySymbolFilter<SymbolSelectionWindow>(symbolWindow,
                        LoginPanel.HasEnumFlag<Enum, Enum>(flags, SymbolSelectionFlags.OnlyCustom, 312, 285), 558, 592);

                    symbolWindow.FilterCategories = filterCategories;
                    // The window is preloaded with previousSymbol only when the comparison against
                    // null returns false.
                    if (!BalanceGridControl.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(previousSymbol, null, '΅', 973))
                    {
                        ChartOrderPanel.InitializeSymbolWindow<SymbolSelection, SymbolSelectionWindow>(symbolWindow, previousSymbol, 602, 548);
                    }

                    if (symbolWindow.ShowDialog() == DialogResult.OK)
                    {
                        // Only an OK result copies MultipleSelection, and the using block disposes
                        // the window afterwards.
                        returnList.AddRange(symbolWindow.MultipleSelection);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFZenvirel.Error(ex);
            }

            return returnList;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SymbolSelection GetSymbolSelectionFromSymbolManagerID(int symbolManagerID,
            BrokerOrderParameters bop)
        {
            return SymbolCache.FindSymbolSelection(symbolManagerID, bop);
        }

        public void PreloadSymbolsList()
        {
            // Shared data is loaded before the symbol cache reloads with false.
            LoginPanel.EnsureSharedDataLoaded(203, 244);
            SymbolCache.ReloadAll(false);
        }

        public bool EditSymbol(SymbolSelection Selection)
        {
            // Editing a symbol is not supported, so this always returns false.
            return false;
        }

        /// <summary>
        /// Every early exit reports NOT_CONNECTED through onComplete. A successful pass reports
        /// CONNECTED, and this includes callers that only added a reference to an existing
        /// subscription.
        /// </summary>
        public void Subscribe(SymbolSelection Selection, bool withPreciseVolume = true, bool withCache = true,
            OnSubscriptionCompletedDelegate onComplete = null)
        {
            try
            {
                if (BalanceGridControl.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(Selection, null, '\t', 64))
                {
                    if (onComplete != null)
                        LoginPanel.InvokeSubscriptionCompleted(onComplete, Selection, SubscriptionConnectionResult.NOT_CONNECTED, 'Ĳ', 373);
                    return;
                }

                if (LoginPanel.HasValueOrFile(Selection.Symbol, 'ϔ', 'ϥ') == true)
                {
                    if (onComplete != null)
                        LoginPanel.InvokeSubscriptionCompleted(onComplete, Selection, SubscriptionConnectionResult.NOT_CONNECTED, 'Ĳ', 373);
                    return;
                }

                string code = string.Empty;
                string inst = string.Empty;

                // ExtractSymbol splits the symbol into the code and instrument parts used to build
                // the InstrumentKey.
                if (ExtractSymbol(Selection.Symbol, out code, out inst) == false)
                {
                    if (onComplete != null)
                        LoginPanel.InvokeSubscriptionCompleted(onComplete, Selection, SubscriptionConnectionResult.NOT_CONNECTED, '\f', 75);
                    return;
                }

                var pair = new OrderEntry { Subscription = null };
                // A new symbol stores pair as given. For an existing symbol, the stored entry goes
                // through IncrementRefCount and the returned entry is used from here on.
                pair = subscriptions.AddOrUpdate(Selection.Symbol, pair, BarSelectors.Instance.IncrementRefCount);

                // Subscription is still null only on an entry that has never been subscribed, so
                // the quote subscription is opened for that entry alone.
                if (pair.Subscription == null)
                {
                    // The symbol's quantity starts at 0, and ReturnZero resets it to 0 if a key is
                    // already present.
                    orderCache.QuantitiesByKey.AddOrUpdate(Selection.Symbol, 0, BarSelectors.Instance.ReturnZero);

                    var instrumentCDs = new List<InstrumentKey>();
                    InstrumentKey instrument = new InstrumentKey(inst, code);
                    instrumentCDs.Add(instrument);

                    pair.Selection = Selection;

                    // Opens a quote subscription with all update modes for this single instrument,
                    // with updates going into orderCache.Queue. Storing it on the entry stops
                    // later subscribers from opening another one.
                    pair.Subscription = XRemoting.Session.SubscribeInfo(SubscriptionType.Quote,
                        SubscribeUpdateModes.All, orderCache.Queue, instrumentCDs);

                    // Aggiungo gli strumenti alla lista di quelli sottoscritti
                    ComponentHelpers.ShowConnectionWarning<IDataFeed>(this, GetSubscribedCount(), 300, 'ʆ', 651);
                }

                // A delayed snapshot from TickCache is sent when the caller asked for cache data
                // or the symbol already had a subscriber (RefCount > 1), and only while orderCache
                // reports that it is running.
                if ((withCache || pair.RefCount > 1) &&
                    LoginPanel.ReadThreadSafeBool(orderCache.IsRunning, 253, 172))
                {
                    TickCache.SendDelayedSnapshot(Selection, RaiseNewQuote);
                }

                if (onComplete != null)
                    onComplete(Selection, SubscriptionConnectionResult.CONNECTED);
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and onComplete is then not called.
                Logger.DFZenvirel.Error(ex);
            }
        }
    }
}
