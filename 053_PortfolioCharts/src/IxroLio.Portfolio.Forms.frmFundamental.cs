#region General Directives

using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using beeUI;

#endregion

namespace PortfolioCharts
{
    /// <summary>
    ///     Class ItemPickerForm.
    ///     Implements the <see cref="DevComponents.DotNetBar.Metro.MetroForm" />
    /// </summary>
    /// <seealso cref="DevComponents.DotNetBar.Metro.MetroForm" />
    internal sealed partial class ItemPickerForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private string _strUnit;

        /// <summary>
        ///     Gets the selected unit.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetSelectedValue()
        {
            return _strUnit;
        }

        /// <summary>
        ///     Sets the selected unit.
        /// </summary>
        /// <param name="strNamePortfolio">The string name portfolio.</param>
        private void SetSelectedUnit(string strNamePortfolio)
        {
            _strUnit = strNamePortfolio;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ItemPickerForm" /> class.
        /// </summary>
        /// <param name="lstUnits">The LST units.</param>
        public ItemPickerForm(List<string> lstUnits)
        {
            InitializeComponent();
            // Starts empty so a cancelled dialog returns an empty string, not null.
            SetSelectedUnit(string.Empty);

            var strIcon = ResMan.GetMessage("MDIICON", AppCore.ApplicationState.Instance.Culture);
            if (File.Exists(strIcon))
                Icon = new Icon(strIcon);
            try
            {
                // BeginUpdate with EndUpdate in finally keeps the list from repainting per item
                // and always resumes drawing, even if filling throws.
                cboListBox.BeginUpdate();
                cboListBox.Items.Clear();
                // A null list leaves the combo empty instead of throwing.
                if (lstUnits != null)
                    foreach (var item in lstUnits.OrderBy(x => x))
                    {
                        // The full entry is kept as the value and only the display text drops
                        // folder and extension, e.g. "C:\data\Tech.pf" shows as "Tech".
                        var cmbItem = new ComboItem(Path.GetFileNameWithoutExtension(item), item);
                        cboListBox.Items.Add(cmbItem);
                    }

                // The first entry is preselected only when one exists, since setting index 0 on an
                // empty list throws.
                if (cboListBox.Items.Count > 0)
                    cboListBox.SelectedIndex = 0;
            }
            finally
            {
                cboListBox.EndUpdate();
            }
        }

        private ItemPickerForm()
        {
            InitializeComponent();
            SetSelectedUnit(string.Empty);
        }

        private void Selection_Click(object sender, EventArgs e)
        {
            // Only a ComboItem entry can be confirmed; with nothing selected the click is ignored
            // and the dialog stays open.
            if (!(cboListBox.SelectedItem is ComboItem cmbItem)) return;
            switch (cmbItem.Value)
            {
                // An entry without a value is not a valid choice, so the stored unit stays empty
                // and no OK result is set.
                case null:
                    return;
                default:
                    SetSelectedUnit((string) cmbItem.Value);
                    // The OK result is set before Close so the caller reads DialogResult.OK and
                    // then fetches the choice through GetSelectedValue.
                    this.DialogResult = DialogResult.OK;
                    Close();
                    break;
            }
        }

        /// <summary>
        ///     Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="bDisposing">
        ///     <c>true</c> to release both managed and unmanaged resources; <c>false</c>
        ///     to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(bDisposing);
        }
    }
}
