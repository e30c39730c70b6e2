// The indicator search dialog is not in the source: written from its callers (033 ribbon, 016 generator,
// 036 data manager): new frmIndicatorSearch(bool), ShowDialog() == OK, then SelectedIndicator (the name
// of an indicator as ScriptedIndicator.GetIndicators lists it, which the chart's AddIndicator and the parameter dialogs take).
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace brameDor
{
    public partial class frmIndicatorSearch : MetroForm
    {
        private readonly string[] names;
        private readonly TextBoxX txtSearch = new TextBoxX();
        private readonly ListBox lstIndicators = new ListBox();
        private readonly ButtonX btnOK = new ButtonX();
        private readonly ButtonX btnCancel = new ButtonX();

        /// <summary>Lists the indicators of the indicator folder; with watchlistFolders also those of its "@" (watchlist) folder.</summary>
        public frmIndicatorSearch(bool withWatchlistFolders)
        {
            Text = "Indicators";
            Width = 320;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
            txtSearch.Dock = DockStyle.Top;
            lstIndicators.Dock = DockStyle.Fill;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(lstIndicators);
            Controls.Add(txtSearch);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            names = ScriptedIndicator.GetIndicators(withWatchlistFolders).ToArray();
            txtSearch.TextChanged += (s, e) => FillList();
            lstIndicators.DoubleClick += (s, e) => { if (lstIndicators.SelectedItem != null) { DialogResult = DialogResult.OK; } };
            FillList();
        }

        /// <summary>The chosen indicator's name, or null when none is selected.</summary>
        public string SelectedIndicator => lstIndicators.SelectedItem as string;

        /// <summary>Lists the indicators whose name holds the search text (any case) and selects the first.</summary>
        private void FillList()
        {
            string text = txtSearch.Text.Trim();
            lstIndicators.BeginUpdate();
            lstIndicators.Items.Clear();
            foreach (string name in names.Where(n => n.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0))
                lstIndicators.Items.Add(name);
            lstIndicators.EndUpdate();
            if (lstIndicators.Items.Count > 0)
                lstIndicators.SelectedIndex = 0;
        }
    }
}
