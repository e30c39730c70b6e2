using System;
using System.Collections.Generic;
using App.OptionStrategyEditors;
using calneVo;
using DataFeed;

namespace IxroLio.UI.Controls {
    public sealed partial class CtlFuturesTermStructure : AbstractPartControl {
        private readonly ThreadSafeObject<IList<SymbolSelection>> symbolSelections;

        [Serializable]
        internal sealed class SortSelectors {
            public static readonly SortSelectors Instance = new SortSelectors();
            public static Func<SymbolSelection, DateTime> ExpiryDateSelector;
            public static Func<SymbolSelection, double> ContractValueSelector;
            public static Func<string, string> TextSelector;
            public static Func<SymbolSelection, DateTime> SettlementDateSelector;
            public static Func<SymbolSelection, double> PriceSelector;

            public SortSelectors() {
            }

            internal DateTime ResolveDate(SymbolSelection selection) {
                return CtlDailyRealizedGeneric.GetEffectiveExpiry(selection, 93, 30);
            }

            /// <summary>
            /// Contract value is point value times lot size; for example, 50 × 2 gives 100.
            /// </summary>
            internal double ComputeNotional(SymbolSelection selection) {
                double pointValue = selection.PointValue;
                double lotSize = selection.LotSize;
                return pointValue * lotSize;
            }

            internal string PassThrough(string text) {
                return text;
            }

            internal DateTime ResolveSettlementDate(SymbolSelection selection) {
                return CtlDailyRealizedGeneric.GetEffectiveExpiry(selection, 313, 378);
            }

            internal double ComputeMultiplier(SymbolSelection selection) {
                return selection.PointValue * selection.LotSize;
            }
        }

        /// <summary>
        /// Feed, Symbol and Owner must all be set before LoadChain, which dereferences them without
        /// null checks.
        /// </summary>
        internal sealed class TermStructureState {
            public IDataFeed Feed;
            public SymbolSelection Symbol;
            public CtlFuturesTermStructure Owner;

            public TermStructureState() {
            }

            internal void LoadChain() {
                var chain = Feed.GetFuturesChain(Symbol, false);
                // A null chain returns early, so the previously loaded chain stays in
                // symbolSelections and no refresh message is sent.
                if (chain == null) {
                    return;
                }
                // The chain is stored before the message is sent, so it is already in place when
                // the window is told to refresh.
                Owner.symbolSelections.Value = chain;
                UnderlyingDetailsPanel.SendWindowMessage(Owner.HWND, 1026u, IntPtr.Zero, IntPtr.Zero, 'Ƞ', 579);
            }
        }
    }
}
