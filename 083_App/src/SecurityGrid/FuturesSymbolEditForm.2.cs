/*
 * Builds the edit dialog for one futures symbol. It sets the window icon and title, blanks the
 * broker fields and fills the market list. It then loads the stored record and disables the broker
 * fields when only the market link may change.
 */
using System;
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar.Metro;

namespace SecurityGrid
{
    internal sealed partial class FuturesSymbolEditForm : MetroForm
    {
        public FuturesSymbolEditForm(int futuresId, int securityId, string name, bool linkOnly)
        {
            // The id fields start at -1 so that nothing counts as loaded before
            // InitializeComponent and Fill_Form run.
            this.id = -1;
            this.securityId = -1;
            this.brokerCostsId = -1;
            InitializeComponent();
            this.Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ICONS_FOLDER", "futures.ico"));
            lblTitle.Text = name;
            this.id = futuresId;
            this.securityId = securityId;
            txtIBSymbol.Text = string.Empty;
            txtIBExchange.Text = string.Empty;
            txtIBPrimaryExchange.Text = string.Empty;
            nudIBMultiplier.Value = 1D;
            txtIBTradingClass.Text = string.Empty;
            // The market list must be filled before Fill_Form, because Fill_Form selects the
            // stored broker-costs entry in it.
            ComboBoxHelper.FillFromDatabase(cbxMarkets);
            Fill_Form();
            // linkOnly is set after Fill_Form, which does not read it. btnSave_Click uses it to
            // choose between saving the whole symbol and saving only the link.
            this.linkOnly = linkOnly;
            txtIBSymbol.Enabled = !linkOnly;
            txtIBExchange.Enabled = !linkOnly;
            txtIBPrimaryExchange.Enabled = !linkOnly;
            nudIBMultiplier.Enabled = !linkOnly;
            txtIBTradingClass.Enabled = !linkOnly;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            { components.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
