// The dialog the BarChart feed opens to edit one symbol (BarChart.Subscriptions.cs EditSymbol): it hosts the symbol settings
// panel; OK copies the panel's new selection into the edited one. The class is not in the tree.
using System;
using System.Windows.Forms;

namespace SymbolSelection
{
    internal sealed class SymbolSettingsForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private readonly SymbolSettingsControl settingsControl = new SymbolSettingsControl { Dock = DockStyle.Fill };

        public SymbolSettingsForm(BarChart.BarChart feed, DataFeed.SymbolSelection selection)
        {
            this.Text = feed.DataFeedName;
            this.Controls.Add(this.settingsControl);
            this.settingsControl.RunRefreshComboItems();
            this.settingsControl.LoadSelection(selection);
            this.settingsControl.SymbolChanged += (s, e) =>
            {
                if (this.settingsControl.Selection != null)
                    selection.CopyFrom(this.settingsControl.Selection);
                this.DialogResult = DialogResult.OK;
                this.Close();
            };
            this.settingsControl.SelectionChanged += (s, e) =>
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            };
        }
    }
}
