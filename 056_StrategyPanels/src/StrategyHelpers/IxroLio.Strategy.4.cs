using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Strategies;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Controls.Basket;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Resources.Controls;
using IxroLio.Strategy.Resources.Forms;
using IxroLio.UI;
using IxroLio.UI.Forms.Securities;
using System;
using System.Collections.Generic;
using System.Security;
using System.Windows.Forms;
namespace StrategyHelpers {
	internal sealed partial class StrategyPanel3: AbstractPartControl {
		[SecuritySafeCritical]
		internal static StrategyContext GetStrategyContext<T0>(T0 e, int m, char x) where T0 : AbstractPartControl {
			return e.Strategy as StrategyContext;
		}
		[SecuritySafeCritical]
		internal static void SubscribeMainUnderlyingChanged<T0>(T0 e, StrategyContext.OnMainUnderlyingChangedDelegate m, short x, short z) where T0 : StrategyContext {
			e.OnMainUnderlyingChanged += m;
		}
		[SecuritySafeCritical]
		internal static bool FocusControl<T0>(T0 e, int m, char x) where T0 : Control {
			return e.Focus();
		}
		[SecuritySafeCritical]
		internal static DateTime ExtractDate(ref DateTime e, int m, int x) {
			return e.Date;
		}
		[SecuritySafeCritical]
		internal static ElementStyle GetBorderStyle<T0>(T0 e, char m, short x) where T0 : ListViewEx {
			return e.Border;
		}
		[SecuritySafeCritical]
		internal static void ApplyCheckState<T0>(T0 e, CheckState m, short x, int z) where T0 : CheckBoxX {
			e.CheckState = m;
		}
		[SecuritySafeCritical]
		internal static System.Windows.Forms.Keys GetKeyCode<T0>(T0 e, int m, char x) where T0 : KeyEventArgs {
			return e.KeyCode;
		}
		private sealed class FutureSelectionHandler {
			public IxroLio.UI.Forms.Securities.frmSelectFutures FuturesSelector;
			public Underlying UnderlyingInstrument;
			public StrategyPanel3 Panel;
			/// <summary>
			/// Adds each selected future to the panel's strategy unless an equivalent realtime
			/// symbol is already held; selections that do not produce an UnderlyingFuture are
			/// dropped.
			/// </summary>
			internal void OnSelectionConfirmed(object e, EventArgs m) {
				List<SymbolSelection> selectedFutures = FuturesSelector.GetSelectedFutures();
				// A null list ends the handler with nothing added; an empty list simply adds
				// nothing.
				if (selectedFutures == null) {
					return;
				}
				ctlStrategySettingsAdditionalPayoff_it.ResolveDataFeed<Security>(UnderlyingInstrument, 'Õ', 136);
				foreach (SymbolSelection selection in selectedFutures) {
					bool alreadyPresent = false;
					// With no securities collection yet, every selection is treated as new.
					if (Panel.strategy.Securities != null) {
						foreach (Security security in Panel.strategy.Securities) {
							if (security == null) {
								continue;
							}
							if (FrmFutureOptionWarning.Ⴈ<Security>(security, 126, '4')) {
								continue;
							}
							if (IxroLio.Strategy.Properties.Resources.Ⴀ<SymbolSelection, SymbolSelection>(SecurityHelper.ႨႳ<Security>(security, 'Ʀ', 'ǔ'), null, 171, 149)) {
								continue;
							}
							// Securities without a resolved data feed cannot be compared, so they
							// never block a new future.
							if (ctlStrategySettingsAdditionalPayoff_it.ResolveDataFeed<Security>(security, 'á', 188) == null) {
								continue;
							}
							// Two securities count as the same future only when their data feed
							// reports a zero realtime-symbol comparison; the first match ends the
							// scan for this selection.
							if (ctlStrategySettingsAdditionalPayoff_it.ResolveDataFeed<Security>(security, 'æ', 187).CompareRealtimeSymbols(SecurityHelper.ႨႳ<Security>(security, '̷', 'ͅ'), selection) == 0) {
								alreadyPresent = true;
								break;
							}
						}
					}
					if (alreadyPresent) {
						continue;
					}
					UnderlyingFuture future = frmStrategySettings.ႠႼ<SymbolSelection>(selection, 369, 292) as UnderlyingFuture;
					if (future == null) {
						continue;
					}
					// Underlying and expiry are set before live prices start, so the first ticks
					// arrive for a fully linked future.
					future.Underlying = UnderlyingInstrument;
					future.ExpiryDate = selection.EffectiveExpiry;
					future.StartRealTime(true);
					// The future is added after StartRealTime, so it joins the strategy already
					// receiving prices.
					Panel.strategy.AddSecurity(future);
				}
			}
		}
		private sealed partial class ChartRefreshHandler {
			public List<ImportPosition> Positions;
			public Action<StrategyPanel3.ImportOutcome> Callback;
			public StrategyPanel3 Host;
			public Underlying TargetUnderlying;
			public bool IsImporting;
		}
	}
}
