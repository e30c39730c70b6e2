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
            // The captions are resource texts that are not in the source: empty.
            details.Items.Clear();
            if (selection == null)
                return;
            Add(string.Empty, selection.Symbol);
            Add(string.Empty, selection.Name);
            Add(string.Empty, selection.SecurityType);
            Add(string.Empty, selection.Expiry.ToString("d", CultureInfo.CurrentCulture));
            Add(string.Empty, selection.Currency);
            Add(string.Empty, selection.PointValue.ToString(CultureInfo.CurrentCulture));
            Add(string.Empty, selection.LotSize.ToString(CultureInfo.CurrentCulture));
        }

        private void Add(string name, string value)
        {
            details.Items.Add(new ListViewItem(new[] { name, value ?? string.Empty }));
        }
    }
}
