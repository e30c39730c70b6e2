/*
 * Keeps the parameters of one position import and runs it through the host panel only when the
 * incoming session id passes the comparison against SessionId, reporting any exception through the
 * log, an error dialog and a Failed stage; ImportContext.ClearOwner just refreshes the owner's
 * chain view.
 */
using System;
using System.Collections.Concurrent;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using IxroLio.Strategy.Resources;
using IxroLio.UI;
using static IxroLio.Strategy.Controls.Basket.ctlBasket;

namespace StrategyPanels {
    internal sealed partial class StrategyPanel : AbstractPartControl {
        internal sealed partial class ImportContext {
            internal void ClearOwner() {
                Owner.RefreshChainView();
            }
        }

        private sealed class PanelState {
            public StrategyPanel Host;
            public bool IsReplay;
            public Action<ImportStage> OnCompleted;
            public Guid SessionId;
            public Underlying Instrument;

            public PanelState() {
            }

            internal void Execute(IDataFeed e, Guid m, ConcurrentDictionary<SymbolSelection, OpenPosition> x) {
                // Leaves without importing or invoking OnCompleted when AreGuidsDifferent returns
                // true for m and SessionId.
                if (PriceFilterDialog.AreGuidsDifferent(m, SessionId, '͍', 'Ͱ')) return;

                try {
                    Host.ImportPositions(IsReplay, e, Instrument, x, OnCompleted);
                }
                catch (Exception ex) {
                    FuturesOptionsWarningForm.LogError(ctlGeneral.GetIcebergLogger('͜', 823), ex, '͂', '͉');

                    beeDialogs.ShowTaskError(ctlGeneral.GetLocalizedText05(), GetExceptionMessage(ex, 415, 'ƞ'), true, null);

                    // OnCompleted is also handed to ImportPositions; here it fires only on the
                    // failure path, and the null check skips it when no callback was set.
                    OnCompleted?.Invoke(ImportStage.Failed);
                }
            }
        }
    }
}
