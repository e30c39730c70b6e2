// The manual open-position dialog that the watchlist grids open with a symbol's name (new SettingsForm(name), DataManagerUI2.MenuHandlers.cs,
// DataManagerUIVirtual.24.cs) is in no file of the tree: written from its callers. Its amount box becomes the position's quantity
// and its balance box the average price (DataManagerUI2.RowLoadClosures.cs, DataManagerUIVirtual.33.cs), read when the dialog completes.
// The name it is given is its title; no sizes or places are known: its boxes and buttons stand in a flow panel filling it.
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace Support
{
	internal sealed partial class SettingsForm
	{
		private readonly DoubleInput amountInput;
		private readonly DoubleInput balanceInput;
		private readonly ButtonX okButton;
		private readonly ButtonX cancelButton;
		private EventHandler completed;

		public SettingsForm(string symbolName)
		{
			Text = symbolName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			var layoutPanel = new FlowLayoutPanel { Dock = DockStyle.Fill };
			amountInput = new DoubleInput();
			balanceInput = new DoubleInput();
			okButton = new ButtonX { DialogResult = DialogResult.OK };
			cancelButton = new ButtonX { DialogResult = DialogResult.Cancel };
			okButton.Click += OnOkClick;
			cancelButton.Click += OnCancelClick;
			layoutPanel.Controls.Add(amountInput);
			layoutPanel.Controls.Add(balanceInput);
			layoutPanel.Controls.Add(okButton);
			layoutPanel.Controls.Add(cancelButton);
			Controls.Add(layoutPanel);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		internal double AmountValue()
		{
			return amountInput.Value;
		}

		internal double BalanceValue()
		{
			return balanceInput.Value;
		}

		internal void AddCompletedHandler(EventHandler handler)
		{
			completed += handler;
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			completed?.Invoke(this, EventArgs.Empty);
			Close();
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			Close();
		}
	}
}
