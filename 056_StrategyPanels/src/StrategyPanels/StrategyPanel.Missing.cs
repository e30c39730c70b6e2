// StrategyPanel.FutureSelectionState, the state ShowFuturesSelector
// (StrategyPanel.UnderlyingLoading) keeps for the futures selector's submit handler, which no file declares; its fields are the ones
// StrategyPanel.UnderlyingLoading sets and OnFuturesSelected the handler it attaches. The handler is the twin StrategyPartControl.9's
// FuturesSelectionClosure.OnFuturesSelected: each selected future not yet in the strategy is created, tied to the
// underlying with its expiry, started in real time and added. "Not yet in the strategy" is tested as this panel's own
// position import does it for a future (StrategyPanel.ImportContext: a security with a symbol that compares equal, CompareForOrders),
// as the twin's CompareRealtimeSymbols and basket test are members no file holds.
using System;
using System.Collections.Generic;
using DataFeed;
using galdaLio;
using galdaLio.Underlyings;

namespace StrategyPanels
{
    partial class StrategyPanel
    {
        internal sealed class FutureSelectionState
        {
            public IxroLio.UI.Forms.Securities.frmSelectFutures selectionForm;

            public Underlying underlying;

            public StrategyPanel owner;

            internal void OnFuturesSelected(object sender, EventArgs e)
            {
                if (!(selectionForm.GetSelectedFutures() is List<SymbolSelection> selections))
                {
                    return;
                }
                foreach (SymbolSelection selection in selections)
                {
                    bool alreadyAdded = false;
                    if (owner.strategy.Securities != null)
                    {
                        foreach (Security security in owner.strategy.Securities)
                        {
                            if (security == null || security.Symbol == null)
                            {
                                continue;
                            }
                            if (security.Symbol.CompareForOrders(selection) != 0)
                            {
                                continue;
                            }
                            alreadyAdded = true;
                            break;
                        }
                    }
                    if (alreadyAdded)
                    {
                        continue;
                    }
                    UnderlyingFuture future = UnderlyingFuture.CreateFuture(selection);
                    if (future == null)
                    {
                        continue;
                    }
                    future.Underlying = underlying;
                    future.ExpiryDate = selection.EffectiveExpiry;
                    future.StartRealTime(true);
                    owner.strategy.AddSecurity(future);
                }
            }
        }
    }
}
