// The manual open-position dialog that the watchlist grids open with a symbol's name (new SettingsForm(name), DataManagerUI2.38.cs,
// DataManagerUIVirtual.24.cs) is in no file of the tree: written from its callers. Its amount box becomes the position's quantity
// and its balance box the average price (DataManagerUI2.48.cs, DataManagerUIVirtual.33.cs), read when the dialog completes.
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
			ClientSize = new System.Drawing.Size(240, 100);
			amountInput = new DoubleInput { Left = 10, Top = 10, Width = 220 };
			balanceInput = new DoubleInput { Left = 10, Top = 38, Width = 220 };
			okButton = new ButtonX { Left = 74, Top = 68, Width = 75, DialogResult = DialogResult.OK };
			cancelButton = new ButtonX { Left = 155, Top = 68, Width = 75, DialogResult = DialogResult.Cancel };
			okButton.Click += OnOkClick;
			cancelButton.Click += OnCancelClick;
			Controls.Add(amountInput);
			Controls.Add(balanceInput);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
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
