/*
 * A modal dialog that collects barrier-option screening inputs: call or put series, knock-in or
 * knock-out, a strike range, a latest expiry date and a days threshold. The constructor fills both
 * combo boxes and sets default values. The OK handler checks the inputs, and closes the dialog
 * with an OK result only when every check passes. The caller reads the choices afterwards through
 * the read-only properties.
 */
using System;
using System.IO;
using System.Windows.Forms;
using elbeRen;
using DataFeed;

namespace StrategyHelpers
{
    internal sealed partial class StrategyEntryForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private System.ComponentModel.IContainer components;
        private Label lblOptionSeries;
        private Label lblStrikeRange;
        private Label lblExpirationDate;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbOptionSeries;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbKnockType;
        private beeUI.beeDoubleInput txtChnMinimumStrike;
        private beeUI.beeDoubleInput txtChnMaximumStrike;
        private beeUI.beeDoubleInput txtChnMinimumDaysToExpire;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dtpChnMaximumExpirationDate;

        public StrategyEntryForm()
        {
            InitializeComponent();

            // The icon is applied only when the returned object is a string naming an existing
            // file; otherwise the form keeps its default icon.
            object icon = beeUI.SharedFunctions.GetApplicationIcon(DataFeed.Globals.APP_NAME);
            if (icon is string && File.Exists((string)icon))
            {
                this.Icon = new System.Drawing.Icon((string)icon);
            }

            cmbOptionSeries.Items.Clear();
            cmbOptionSeries.Items.Add(OptionSeries.CALL);
            cmbOptionSeries.Items.Add(OptionSeries.PUT);
            // Preselecting the first item (CALL) gives SelectedSeries an item to unbox, so reading
            // it right away does not cast a null.
            cmbOptionSeries.SelectedIndex = 0;

            cmbKnockType.Items.Clear();
            cmbKnockType.Items.Add(BarrierKnockInOutEnum.KnockOut);
            cmbKnockType.Items.Add(BarrierKnockInOutEnum.KnockIn);
            cmbKnockType.SelectedIndex = 0;

            txtChnMinimumStrike.Value = 0;
            txtChnMaximumStrike.Value = 0;
            // The default expiry is midnight today plus 30 days, which already passes the
            // not-before-today check in the OK handler.
            dtpChnMaximumExpirationDate.Value = DateTime.Now.Date.AddDays(30);
            txtChnMinimumDaysToExpire.Value = 0;
        }

        public OptionSeries SelectedSeries => (OptionSeries)cmbOptionSeries.SelectedItem;
        public BarrierKnockInOutEnum SelectedKnockType => (BarrierKnockInOutEnum)cmbKnockType.SelectedItem;
        public double LowerBound => txtChnMinimumStrike.Value;
        public double UpperBound => txtChnMaximumStrike.Value;
        /// <summary>
        /// Time of day is dropped, so only the calendar date reaches the caller.
        /// </summary>
        public DateTime ExpiryDate => dtpChnMaximumExpirationDate.Value.Date;
        public double Threshold => txtChnMinimumDaysToExpire.Value;

        /// <summary>
        /// Checks run in order, and the first failure focuses its control and leaves the dialog
        /// open. Any value below double.Epsilon, meaning zero or negative, counts as missing.
        /// Example: CALL with min 100 and max 90 fails and focuses the maximum strike, while PUT
        /// with the same values passes.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (cmbOptionSeries.SelectedIndex < 0) {
                cmbOptionSeries.Focus();
            }
            else if (txtChnMinimumStrike.Value < double.Epsilon) {
                txtChnMinimumStrike.Focus();
            }
            else if (!(dtpChnMaximumExpirationDate.Value.Date >= DateTime.Now.Date)) {
                dtpChnMaximumExpirationDate.Focus();
            }
            else if (txtChnMinimumDaysToExpire.Value < double.Epsilon) {
                txtChnMinimumDaysToExpire.Focus();
            }
            else if (cmbKnockType.SelectedIndex < 0) {
                cmbKnockType.Focus();
            }
            else if (txtChnMaximumStrike.Value < double.Epsilon) {
                txtChnMaximumStrike.Focus();
            }
            else if ((OptionSeries)cmbOptionSeries.SelectedItem == OptionSeries.NONE) {
                cmbOptionSeries.Focus();
            }
            else if ((OptionSeries)cmbOptionSeries.SelectedItem == OptionSeries.CALL && !(txtChnMinimumStrike.Value < txtChnMaximumStrike.Value)) {
                txtChnMaximumStrike.Focus();
            }
            else if ((OptionSeries)cmbOptionSeries.SelectedItem == OptionSeries.PUT && !(txtChnMinimumStrike.Value > txtChnMaximumStrike.Value)) {
                txtChnMaximumStrike.Focus();
            }
            else
            {
                // Setting DialogResult before Close makes ShowDialog return OK to the caller.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) if (components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
