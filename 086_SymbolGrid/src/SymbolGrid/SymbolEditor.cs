/*
 * A Windows Forms control for editing one symbol's settings. DisplaySymbol fills the fields from a
 * selection and remembers it. RefreshComboBoxes fills the tick and broker combos from SymbolStore.
 * On OK, GetSymbol builds a new selection from the fields, starting from a copy of the remembered
 * one when there is one. The result is stored in SelectedSymbol before SymbolSelected is raised.
 * Both public methods re-run themselves on the UI thread when called from another thread.
 */
using System;
using System.Windows.Forms;
using beeUI;
using DataFeed;

namespace SymbolGrid {

    internal sealed partial class SymbolEditor : UserControl {
		/// <summary>
		/// Stays null until DisplaySymbol receives a non-null selection.
		/// </summary>
		private SymbolSelection defSymbolGuiSettings;
		public SymbolSelection SelectedSymbol;
		/// <summary>
		/// Optional. When it returns a context, that context's Parameters and Index become the
		/// built selection's order parameters and order type.
		/// </summary>
		public Func<SymbolStore.SymbolContext> SymbolFactory;

		public event EventHandler CancelRequested;
		public event EventHandler SymbolSelected;

        public SymbolEditor() {
            InitializeComponent();

			DoubleBuffered = true;

			SuspendLayout();
            
            // Creating the handle here lets InvokeRequired report cross-thread calls correctly.
            if (!IsHandleCreated) CreateHandle();
			
			// These minimums keep the point value and the multiplier above zero.
			numericPointValue.MinValue = double.Epsilon;
			numMultiplier.MinValue = double.Epsilon;
			
			btnCancel.Click += btnCancel_Click;
			btnOK.Click += btnOK_Click;

			ResumeLayout();
        }
		
		public void DisplaySymbol(SymbolSelection symbolGuiSettings) {
			if (IsDisposed || Disposing) return;

			// Invoke blocks the caller until the UI thread has run the method again.
			if (this.InvokeRequired) {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => {
					DisplaySymbol(symbolGuiSettings);
				}));
                return;
            }

			// A null argument leaves both the fields and the remembered selection unchanged.
			if (symbolGuiSettings == null) return;
			
			try {
			
				defSymbolGuiSettings = symbolGuiSettings;
				
				this.SymbolBox.Text = symbolGuiSettings.Symbol;
				
				this.numericPointValue.Value = symbolGuiSettings.PointValue;
				this.numMultiplier.Value = symbolGuiSettings.LotSize;
				
				beeUI.ComboItem.SetComboItem(TickCombo, symbolGuiSettings.TickID);
				beeUI.ComboItem.SetComboItem(BrokerCombo, symbolGuiSettings.BrokerCostsID);
				
				numericPointValue.SetDisplayFormat();
				numMultiplier.SetDisplayFormat();
				
			} catch { }
		}
		
		public void RefreshComboBoxes() {
			if (this.InvokeRequired) {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => {
					RefreshComboBoxes();
				}));
                return;
            }

			// If either list is null or empty, neither combo is touched and both keep their
			// current items.
			if (SymbolStore.ComboItems == null || SymbolStore.LoadedComboItems == null) return;
			if (SymbolStore.ComboItems.Count <= 0 || SymbolStore.LoadedComboItems.Count <= 0) return;
			
			try {
				TickCombo.BeginUpdate();
				TickCombo.Items.Clear();
				foreach (beeUI.ComboItem tick in SymbolStore.ComboItems) TickCombo.Items.Add(tick);
				TickCombo.EndUpdate();
			
				BrokerCombo.BeginUpdate();
				BrokerCombo.Items.Clear();
				foreach (beeUI.ComboItem commission in SymbolStore.LoadedComboItems) BrokerCombo.Items.Add(commission);
				BrokerCombo.EndUpdate();
			} catch (Exception ex) {
				zalneBex.Logger.DFIB.Error(ex);
			}
		}

		private SymbolSelection GetSymbol() {
			if (string.IsNullOrEmpty(SymbolBox.Text)) {
				ControlHelpers.ShowTaskErrorDialog<string, IWin32Window, string>(Obbeno.Resources.Obbeno.GetMissingSymbolMessage(), Obbeno.Resources.Obbeno.GetMissingSymbolTitle(), true, null, 22, 66);
				return null;
			}

			SymbolSelection symbol = null;

			try {

				// -1 marks a combo with nothing selected.
				int tickId = -1;
				var item = (beeUI.ComboItem)TickCombo.SelectedItem;
				if (item != null) tickId = (int)item.Value;
				
				int commissionId= -1;
				item = (beeUI.ComboItem)BrokerCombo.SelectedItem;
				if (item != null) commissionId = (int)item.Value;

				// A copied selection is renamed only when the box text differs from its Symbol. A
				// new selection starts with CurrencyID 1 and is always named.
				if (defSymbolGuiSettings != null) {
					symbol = defSymbolGuiSettings.CreateCopy();
					if (SymbolBox.Text != defSymbolGuiSettings.Symbol) Obbeno.Properties.Resources.SetSymbolName(symbol, SymbolBox.Text, 686, 686);
				} else {
					symbol = new SymbolSelection() { CurrencyID = 1 };
					Obbeno.Properties.Resources.SetSymbolName(symbol, SymbolBox.Text, 963, 963);
				}

				// The values set below overwrite the copied ones in both branches.
				symbol.SecurityID = -1;
				symbol.ID = SymbolBox.Text;
				symbol.Symbol = SymbolBox.Text;
				symbol.PointValue = numericPointValue.Value;
				symbol.LotSize = numMultiplier.Value;
				symbol.TickID = tickId;
				symbol.BrokerCostsID = commissionId;
				symbol.DataFeed = typeof(Obbeno.Obbeno).Name;

				var context = SymbolFactory?.Invoke();
				if (context != null) {
					symbol.BrokerOrderParameters = context.Parameters;
					symbol.OrderType = context.Index;
				}
				
			} catch (Exception ex) {
				// Any failure yields null, so the OK handler does nothing.
				zalneBex.Logger.DFObbeno.Error(ex);
				symbol = null;
			}

			return symbol;
		}

        private void btnOK_Click(object sender, EventArgs e) {
			var symbol = GetSymbol();
			// Null comes from an empty symbol box, after the error dialog, or from a failed build.
			// In both cases SelectedSymbol stays as it was and no event is raised.
			if (symbol == null) return;
			
			SelectedSymbol = symbol;
			SymbolSelected?.Invoke(this, EventArgs.Empty);
        }

		private void btnCancel_Click(object sender, EventArgs e) {
			// Passes on the button's sender rather than this control.
			CancelRequested?.Invoke(sender, e);
		}
    }
}
