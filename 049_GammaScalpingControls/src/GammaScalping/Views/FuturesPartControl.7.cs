using System;
using System.Windows.Forms;
using System.ComponentModel.DataAnnotations;
using IxroLio.UI;
using galdaLio;
using DataFeed;
using IxroLio.UI.Forms.Securities;


namespace GammaScalping.Views
{
	internal sealed partial class FuturesPartControl: AbstractPartControl
	{
		private enum GridColumnId
		{
			[Display(Name="Level<br/>Number")]
			LevelNumber = 0,
			[Display(Name="Call")]
			Call = 1,
			[Display(Name="Put")]
			Put = 2
		}

		private sealed class FuturesSelectionHandler
		{
			public frmSelectFutures SelectFuturesForm;
			public FuturesPartControl Owner;

			internal void OnSelectionChanged(object sender, System.EventArgs e)
			{
				bool bAdded = false;
				var selectedFutures = SelectFuturesForm.GetSelectedFutures();
				if (selectedFutures != null) {
					foreach (var sc in selectedFutures) {
						// We can't allow duplicates
						bool bProceed = true;
						if (Owner.Strategy.Securities != null) {
							foreach (var s in Owner.Strategy.Securities) {
								// Entries that aren't plain Security objects, are instrument
								// configurations, or lack a contract or symbol selection can't be
								// compared, so they never block an add.
								if (!(s is Security)
									|| (s as Security) is IInstrumentConfiguration
									|| Equals((s as Security).ActualContract, null)
									|| (s as Security).ActualContract.SymbolSelection == null) {
									continue;
								}
								// A compare result of zero means the same realtime symbol, so this
								// selection is a duplicate and is skipped.
								if (sc.CompareRealtimeSymbols((s as Security).ActualContract.SymbolSelection) != 0) {
									continue;
								}
								bProceed = false;
								break;
							}
						}
						if (bProceed == false) {
							continue;
						}
						// Create correct Security Object
						var objSecurity = new UnderlyingFuture(sc);
						// New Security Object
						(objSecurity as Security).ExpiryDate = (sc as SymbolSelection).EffectiveExpiry;
						(objSecurity as Security).StartRealTime(true);
						// Add to the Interface
						Owner.Strategy.AddSecurity((objSecurity as Security));
						// Let's add the tradable if not there yet
						if (bAdded == true) {
							continue;
						}
						// Only the first future added in this pass becomes the traded underlying.
						// Later ones are still added as securities.
						bAdded = true;
						if (Owner.Strategy.GammaScalping!=null) {
							Owner.Strategy.GammaScalping.TradeUnderlying = objSecurity;
						}
					}
				}

				// The list is refreshed only if something was added. An empty selection or one
				// made only of duplicates leaves it unchanged.
				if (bAdded == true) {
					Owner.RefreshUnderlyings();
				}
			}
		}

		private void RefreshControlState()
		{
			// Skip the work once the control is being torn down.
			if (this.IsDisposed || this.Disposing) {
				return;
			}
			this.OpenFuturesSelector();
		}

		private void RefreshStatusDisplay()
		{
			if (this.IsDisposed || this.Disposing) {
				return;
			}
			this.InitializeUnderlying();
		}
	}
}
