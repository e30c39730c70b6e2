// The option information panel the LannoVia feed returns from GetOptionInfoControl; its body is not in the tree:
// written from the feed's call (a docked control that shows the selection it is loaded with).
using System.Globalization;
using System.Windows.Forms;
using DataFeed;

namespace Trading.Ui
{
    internal partial class SymbolDetailsPanel : UserControl
    {
        private readonly ListView details = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None };

        public SymbolDetailsPanel()
        {
            details.Columns.Add(string.Empty, 140);
            details.Columns.Add(string.Empty, 220);
            Controls.Add(details);
        }

        public void LoadSelection(SymbolSelection selection)
        {
            details.Items.Clear();
            if (selection == null)
                return;
            Add("Symbol", selection.Symbol);
            Add("Name", selection.Name);
            Add("Type", selection.SecurityType);
            Add("Expiry", selection.Expiry.ToString("d", CultureInfo.CurrentCulture));
            Add("Currency", selection.Currency);
            Add("Point value", selection.PointValue.ToString(CultureInfo.CurrentCulture));
            Add("Lot size", selection.LotSize.ToString(CultureInfo.CurrentCulture));
        }

        private void Add(string name, string value)
        {
            details.Items.Add(new ListViewItem(new[] { name, value ?? string.Empty }));
        }
    }
}
