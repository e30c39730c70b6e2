// The symbol window's support-list tab (OrderEntryPanel), whose body is not in the tree: written from the symbol
// window's calls. It shows the selection handed to it; OK confirms it, Cancel cancels the window.
using System;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;

namespace Trading.Ui
{
    internal sealed partial class OrderEntryPanel
    {
        public event EventHandler CancelRequested;

        public event EventHandler SymbolSelected;

        public Func<BrokerOrderParameters> GetBrokerParameters;

        public SymbolSelection SelectedSymbol { get; private set; }

        private readonly Label symbolLabel = new Label { Dock = DockStyle.Top, Height = 24 };
        // The button texts are resource texts that are not in the source: empty.
        private readonly ButtonX okButton = new ButtonX { Dock = DockStyle.Right, Width = 80 };
        private readonly ButtonX cancelButton = new ButtonX { Dock = DockStyle.Right, Width = 80 };

        public OrderEntryPanel()
        {
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.Add(this.okButton);
            buttons.Controls.Add(this.cancelButton);
            this.Controls.Add(this.symbolLabel);
            this.Controls.Add(buttons);
            this.okButton.Click += (sender, e) => this.SymbolSelected?.Invoke(this, EventArgs.Empty);
            this.cancelButton.Click += (sender, e) => this.CancelRequested?.Invoke(this, EventArgs.Empty);
        }

        public void LoadSelection(SymbolSelection selection)
        {
            this.SelectedSymbol = selection;
            if (selection != null && this.GetBrokerParameters != null)
                selection.BrokerOrderParameters = this.GetBrokerParameters();
            this.symbolLabel.Text = selection?.Symbol ?? string.Empty;
            this.CheckFastSelection();
        }

        /// <summary>OK can confirm only a loaded selection.</summary>
        public void CheckFastSelection()
        {
            this.okButton.Enabled = this.SelectedSymbol != null;
        }
    }
}
