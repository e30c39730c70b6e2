/*
 * Holds the nested helpers of ctlBasket. Three static wrappers set a strategy name, set a date
 * input's empty-state flag and return the main form; their extra key arguments are ignored. The
 * nested classes carry state for callbacks. FlattenContext removes trades that match the
 * securities of a selection form. PositionUpdateContext reacts to a position update for one Id,
 * adjusts quantities and then opens a DOM form on the owner's UI thread. CloseState asks for
 * confirmation and removes filled trades. Each state class must have its public fields set before
 * its methods run.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevComponents.Editors.DateTimeAdv;

using galdaLio.Strategies;
using galdaLio.Trades;

using DataFeed;

using IxroLio.UI;
using IxroLio.Strategy.Controls.Views;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Forms.Strategy;

using StrategyPanels;

#endregion

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket : AbstractPartControl
    {
        /// <summary>
        /// Uses an 'as' cast, so a name that is not a string sets Name to null instead of throwing;
        /// keyA and keyB are not used.
        /// </summary>
        internal static void AssignName<T0, T1>(T1 strategy, T0 name, short keyA, short keyB)
            where T0 : class
            where T1 : StrategyContext
        {
            strategy.Name = name as string;
        }

        /// <summary>
        /// Sets the property directly; the int and char arguments have no effect.
        /// </summary>
        internal static void ApplyAllowEmptyState<T0>(T0 input, bool allowEmptyState, int keyA, char keyB)
            where T0 : DateTimeInput
        {
            input.AllowEmptyState = allowEmptyState;
        }

        internal static Form GetMainForm(char keyA, short keyB)
        {
            return beeUI.Globals.MainFormInstance;
        }

        /// <summary>
        /// Both fields must be set before MatchSecurityTrades runs, because neither is
        /// null-checked.
        /// </summary>
        private sealed class FlattenContext
        {
            public SecuritySelectionForm Portfolio;
            public HashSet<Trade> Trades;

            public FlattenContext()
            {
            }

            /// <summary>
            /// For each security from Portfolio, skips null securities and those for which
            /// IsTradable returns true. It then collects the trades in Trades whose security equals
            /// this one and removes each from the list that GetTrades returns for that security.
            /// </summary>
            internal void MatchSecurityTrades()
            {
                foreach (global::galdaLio.Security security in Portfolio.GetSecurities())
                {
                    // A new matcher is made for each security, so the predicate compares against
                    // this iteration's security and not a later one.
                    ResourceStrings match = new ResourceStrings();
                    match.Security = security;
                    if (match.Security == null)
                        continue;

                    if (frmStrategySettings.IsTradable<global::galdaLio.Security>(match.Security, 222, 128))
                        continue;

                    // ToList fixes the set of matches before the removal loop starts changing any
                    // trade list.
                    List<Trade> matchingTrades = Trades.Where(new Func<Trade, bool>(match.MatchesSecurity)).ToList();
                    if (matchingTrades.Count <= 0)
                        continue;

                    foreach (Trade trade in matchingTrades)
                    {
                        StrategyParametersForm.RemoveTradeFromList<Trade, TradeList>(StrategySettingsPanel3.GetTrades<global::galdaLio.Security>(match.Security, 'ϕ', 899), trade, false, 683, 678);
                    }
                }
            }
        }

        internal sealed class ResourceStrings
        {
            public global::galdaLio.Security Security;

            public ResourceStrings()
            {
            }

            /// <summary>
            /// Uses == between the security read from the trade and the stored one; a trade whose
            /// security cannot be read matches only when Security is also null.
            /// </summary>
            internal bool MatchesSecurity(Trade trade)
            {
                return global::IxroLio.Strategy.Resources.ctlBasket.GetSecurityFromTrade<Trade>(trade, 'Β', 'ξ') == Security;
            }
        }

        /// <summary>
        /// GetValue returns Value whatever its arguments are, so as an update delegate it
        /// overwrites an entry with a constant.
        /// </summary>
        private sealed class SymbolWeight
        {
            public double Value;

            public SymbolWeight()
            {
            }

            internal double GetValue(SymbolSelection selection, double current)
            {
                return Value;
            }
        }

        private sealed class PositionUpdateContext
        {
            public Guid Id;
            public double TargetQuantity;
            public double OrderQuantity;
            public MultiLegSymbol Symbol;
            public ctlBasket Owner;
            public HashSet<Trade> trades;
            public MethodInvoker invoker;

            public PositionUpdateContext()
            {
            }

            /// <summary>
            /// Ignores updates for any other Id. With a position, the target becomes position plus
            /// target; when both checks below pass, all signs are flipped first. Example: target 5
            /// and position 3 give 8 without a flip. With a flip, target becomes -5, the position
            /// becomes -3, OrderQuantity becomes 5 and the target becomes -8.
            /// </summary>
            internal void Update(IDataFeed feed, Guid id, OpenPosition position)
            {
                if (!ExposureGridControl.GuidEquals(id, Id, 'b', 34))
                    return;

                if (position != null)
                {
                    if (StrategySettingsPanel.IsPriceValid(position.Quantity, '^', 97)
                        && global::IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.GetDecimalDigitCount(position.Quantity, 771, 778) == -global::IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.GetDecimalDigitCount(TargetQuantity, 485, 492))
                    {
                        TargetQuantity = -TargetQuantity;
                        // This changes the caller's OpenPosition object, not a copy of its
                        // quantity.
                        position.Quantity = -position.Quantity;
                        // TargetQuantity is already negated here, so OrderQuantity equals the
                        // original target.
                        OrderQuantity = -TargetQuantity;

                        // MultiLegSymbol is a ConcurrentDictionary of leg weights; a new one
                        // receives every leg with its weight negated.
                        ConcurrentDictionary<SymbolSelection, double> negated = new MultiLegSymbol();
                        foreach (KeyValuePair<SymbolSelection, double> pair in (ConcurrentDictionary<SymbolSelection, double>)Symbol)
                        {
                            NegatedEntry entry = new NegatedEntry();
                            entry.Pair = pair;
                            // The dictionary is new and the keys come from another dictionary, so
                            // the add path runs; the update delegate would also store the negated
                            // value.
                            negated.AddOrUpdate(entry.Pair.Key, -entry.Pair.Value, new Func<SymbolSelection, double, double>(entry.GetNegatedValue));
                        }
                        // The 'as' cast cannot yield null here, because negated was built as a
                        // MultiLegSymbol.
                        Symbol = negated as MultiLegSymbol;
                    }

                    TargetQuantity = position.Quantity + TargetQuantity;
                }

                // If either check returns true, the UI is not touched.
                if (FuturesOptionsWarningForm.IsControlReady<Control>(Owner, 368, 326))
                    return;

                if (PriceFilterDialog.IsControlUsable<Control>(Owner, 851, 861))
                    return;

                // The delegate is created once and reused on later updates.
                if (invoker == null)
                    invoker = new MethodInvoker(UpdateUi);
                // Invoke is synchronous, so the calling thread waits until UpdateUi finishes on
                // the owner's thread.
                Owner.Invoke(invoker);
            }

            /// <summary>
            /// Runs on the owner's UI thread. It applies an action to each non-null trade, then
            /// builds a book form from Symbol. If that form is not a FrmBaseDOM, it stops after the
            /// trades have been handled.
            /// </summary>
            internal void UpdateUi()
            {
                foreach (Trade trade in trades)
                {
                    if (trade != null)
                        StrategySettingsForm.ExecuteTradeAction<Trade>(trade, '\u033B', 813);
                }

                bool created = false;
                DevComponents.DotNetBar.RibbonForm form = global::IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.CreateBook<MultiLegSymbol>(Symbol, 0d, ref created, 'ď', 366);
                FrmBaseDOM dom = form as FrmBaseDOM;
                if (dom == null)
                    return;

                // The form is registered and given its closing handler before it is shown, so
                // closing it always reaches HandleFormClosing.
                Owner.strategyState.OpenForms.Add(dom);
                SecurityBasketControl.AddFormClosingHandler<Form, FormClosingEventHandler>(dom, new FormClosingEventHandler(Owner.HandleFormClosing), 938, 'ΰ');
                // ToList takes a copy, so later changes to the trades set do not change the list
                // stored in the tag.
                global::IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.SetRequestTag<object, FrmBaseDOM>(dom, new Tuple<StrategyContext, List<Trade>>(Owner.strategy, trades.ToList()), 274, 'Ŋ');
                dom.BorderColor = global::IxroLio.Strategy.Resources.ctlStrategy.ReadColorForKey<StrategyContext>(Owner.strategy, 895, 768);
                dom.SetTargetQuantity(TargetQuantity);
                dom.SetOrderQuantity(OrderQuantity);
                dom.Show();
            }
        }

        /// <summary>
        /// Captures one pair so its negated weight can serve as the update function for
        /// AddOrUpdate.
        /// </summary>
        internal sealed class NegatedEntry
        {
            public KeyValuePair<SymbolSelection, double> Pair;

            public NegatedEntry()
            {
            }

            internal double GetNegatedValue(SymbolSelection selection, double current)
            {
                return -Pair.Value;
            }
        }

        private sealed class CloseState
        {
            public ctlBasket Owner;
            public object Sender;
            public FormClosingEventArgs ClosingArgs;
            public Tuple<StrategyContext, List<Trade>> StrategyAndTrades;

            public CloseState()
            {
            }

            /// <summary>
            /// Passes the stored sender and arguments on, for use where a parameterless callback is
            /// required.
            /// </summary>
            internal void ForwardFormClosing()
            {
                Owner.HandleFormClosing(Sender, ClosingArgs);
            }

            /// <summary>
            /// Continues only when the dialog returns 100; any other answer leaves all trades in
            /// place.
            /// </summary>
            internal void ProcessTrades()
            {
                if (ctlPayoff.ShowTaskDialog<string, string, string, string, string, IWin32Window>(
                        global::IxroLio.Strategy.Resources.ctlBasket.GetBasketMessage(),
                        global::IxroLio.Strategy.Resources.ctlBasket.GetBasketTitle(),
                        new string[] { global::IxroLio.Strategy.Resources.ctlBasket.GetBasketLabel(), global::IxroLio.Strategy.Resources.ctlBasket.GetBasketCaption() },
                        null,
                        FrmAccountMismatch.DecodeString(997735066, 1L, 8, 5),
                        FrmAccountMismatch.DecodeString(997735068, 2L, 12, 3),
                        false,
                        FrmAccountMismatch.DecodeString(997735068, 7L, 10, 3),
                        'γ', 1012) != 100)
                    return;

                // A trade is skipped if it is null, has no security, gets true from IsTradable,
                // has no trade list or has a completion reason other than REAL_MARKET.
                foreach (Trade trade in StrategyAndTrades.Item2)
                {
                    if (trade == null)
                        continue;

                    if (global::IxroLio.Strategy.Resources.ctlBasket.GetSecurityFromTrade<Trade>(trade, 'λ', 'Η') == null)
                        continue;

                    if (frmStrategySettings.IsTradable<global::galdaLio.Security>(global::IxroLio.Strategy.Resources.ctlBasket.GetSecurityFromTrade<Trade>(trade, 'ś', 'ŷ'), 746, 692))
                        continue;

                    if (StrategySettingsPanel3.GetTrades<global::galdaLio.Security>(global::IxroLio.Strategy.Resources.ctlBasket.GetSecurityFromTrade<Trade>(trade, 'ǧ', 'ǋ'), 'ί', 1017) == null)
                        continue;

                    if (StrategySettingsControl.TradeCompletionReason<Trade>(trade, 81, 116) != OrderCompletionReason.REAL_MARKET)
                        continue;

                    // Comparing the absolute value with double.Epsilon removes trades with any
                    // nonzero fill, long or short, and keeps unfilled ones.
                    if (Math.Abs(trade.FilledQuantity) > double.Epsilon)
                        trade.Security.Trades.RemoveTrade(trade, true);
                }
            }
        }

        /// <summary>
        /// A plain data holder with no behaviour of its own; all fields start at their defaults.
        /// </summary>
        internal sealed class PositionInfo
        {
            internal IDataFeed Feed;
            internal global::galdaLio.Security Security;
            internal OpenPosition Position;
            internal DateTime Timestamp;
            internal double Amount;

            internal PositionInfo()
            {
            }
        }
    }
}
