/*
 * Provides small static helpers that each set or return one grid-style or strategy-settings
 * property, plus two nested holder classes. FuturesSelectionHandler responds to a
 * futures-selection form by adding to the owning control's strategy each chosen future that no
 * existing security already matches by realtime symbol. ImportContext bundles the positions,
 * callback, host control, underlying and overwrite flag for an import.
 */
using System;
using System.Collections.Generic;

using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Strategies;

using DevComponents.DotNetBar.SuperGrid.Style;

using IxroLio.Strategy.Classes;

namespace StrategyPanels
{
    internal sealed partial class PositionImportControl : IxroLio.UI.AbstractPartControl
    {
        internal static void ApplyImagePadding<T0, T1>(T1 e, T0 m, short x, int z)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.Padding
            where T1 : CellVisualStyle
        {
            e.ImagePadding = m;
        }

        internal static ColumnHeaderVisualStyles GetColumnHeaderStyle<T0>(T0 e, int m, short x)
            where T0 : DefaultVisualStyles
        {
            return e.ColumnHeaderStyles;
        }

        /// <summary>
        /// Stores the given value as the exchange info's FixedRate with no range check, so zero or
        /// negative rates are kept as passed.
        /// </summary>
        internal static void SetFixedRate<T0>(T0 e, double m, int x, int z)
            where T0 : StrategyMonetaryExchangeInfo
        {
            e.FixedRate = m;
        }

        internal static void SetAutoFinalizePaperTrading<T0>(T0 e, bool m, int x, int z)
            where T0 : StrategySettings
        {
            e.AutoFinalizePaperTrading = m;
        }

        /// <summary>
        /// HandleSelectionChanged dereferences FuturesForm and Owner without checks, so these
        /// fields must be set before the handler is attached.
        /// </summary>
        private sealed class FuturesSelectionHandler
        {
            public IxroLio.UI.Forms.Securities.frmSelectFutures FuturesForm;
            public Underlying UnderlyingSecurity;
            public PositionImportControl Owner;

            /// <summary>
            /// Does nothing unless the form returns a List of SymbolSelection; otherwise each
            /// selection is added only when no current security matches it.
            /// </summary>
            internal void HandleSelectionChanged(object e, EventArgs m)
            {
                object selected = FuturesForm.GetSelectedFutures();
                List<DataFeed.SymbolSelection> selections = selected as List<DataFeed.SymbolSelection>;
                if (selections == null)
                    return;

                IxroLio.Strategy.Controls.Basket.ctlBasket.GetDataFeed<Security>(UnderlyingSecurity, 'Ò', 164);

                foreach (DataFeed.SymbolSelection selection in selections)
                {
                    bool found = false;

                    // A strategy with no securities list matches nothing, so every selection goes
                    // on to be created.
                    if (Owner.strategy.Securities != null)
                    {
                        // Securities that fail any of these null, symbol or data-feed checks are
                        // skipped rather than compared.
                        foreach (Security security in Owner.strategy.Securities)
                        {
                            if (security == null)
                                continue;

                            if (SecurityChecks.IsNull<Security>(security, 311, 287))
                                continue;

                            if (ActionDispatcher.AreEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(StrategyLegDialog.GetSecuritySymbol<Security>(security, 1016, 945), null, 'ǰ', 442))
                                continue;

                            if (IxroLio.Strategy.Controls.Basket.ctlBasket.GetDataFeed<Security>(security, 'n', 24) == null)
                                continue;

                            // A compare result of zero means the same realtime symbol; for
                            // example, if the second of three securities matches, the scan stops
                            // there and this selection is not added.
                            if (IxroLio.Strategy.Controls.Basket.ctlBasket.GetDataFeed<Security>(security, '\u0094', 226).CompareRealtimeSymbols(StrategyLegDialog.GetSecuritySymbol<Security>(security, 774, 847), selection) == 0)
                            {
                                found = true;
                                break;
                            }
                        }
                    }

                    if (found)
                        continue;

                    // If creation yields anything other than an UnderlyingFuture, the selection is
                    // dropped without notice.
                    object created = PositionImportControl.CreateUnderlyingFuture<DataFeed.SymbolSelection>(selection, '˧', 660);
                    UnderlyingFuture future = created as UnderlyingFuture;
                    if (future == null)
                        continue;

                    // The future is linked to the underlying, given the selection's effective
                    // expiry and started for realtime data before it joins the strategy.
                    future.Underlying = UnderlyingSecurity;
                    future.ExpiryDate = selection.EffectiveExpiry;
                    future.StartRealTime(true);
                    Owner.strategy.AddSecurity(future);
                }
            }
        }

        private sealed partial class ImportContext
        {
            /// <summary>
            /// The fields are public and filled by whoever builds the context; nothing in this
            /// class validates them.
            /// </summary>
            public List<ImportPosition> Positions;
            public Action<ImportAction> Callback;
            public PositionImportControl Host;
            public Underlying UnderlyingSecurity;
            public bool Overwrite;
        }
    }
}
