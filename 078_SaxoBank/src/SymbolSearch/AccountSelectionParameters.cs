/*
 * Panel for choosing one account from the feed's account list in a drop-down. The constructor
 * fills the combo box from the feed. GetParameters turns the chosen account into broker order
 * parameters. ShowParameters selects the entry whose AccountKey matches the given parameters.
 */
using DataFeed;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using beeUI;
using SaxoBank;

namespace SymbolSearch
{
    internal sealed class AccountSelectionParameters : StrategyOrderParameters
    {
        /// <summary>
        /// Kept so ShowParameters can look up accounts later. It may be null, in which case the
        /// combo stays empty.
        /// </summary>
        private SaxoBank.SaxoBank c_Feed;

        public AccountSelectionParameters(SaxoBank.SaxoBank feed)
        {
            InitializeComponent();
            c_Feed = feed;
            // EndUpdate runs in finally so the combo redraws even if filling throws. Errors are
            // only logged, and the panel keeps whatever items were added before the failure.
            m_CboAccount.BeginUpdate();
            try
            {
                m_CboAccount.Items.Clear();
                if (c_Feed != null && c_Feed.m_Accounts != null)
                {
                    foreach (var account in c_Feed.m_Accounts)
                    {
                        if (account != null) m_CboAccount.Items.Add(account);
                    }
                    // Nothing is preselected, so GetParameters returns null until the user picks
                    // an account.
                    m_CboAccount.SelectedIndex = -1;
                }
            }
            catch (Exception ex) { zalneBex.Logger.DFSaxo.Error(ex); }
            finally { m_CboAccount.EndUpdate(); }
        }

        public override BrokerOrderParameters GetParameters()
        {
            var detail = m_CboAccount.SelectedItem as AccountDetails;
            if (detail == null) return null;
            return detail.GetBrokerOrderParameters();
        }

        public override void ShowParameters(BrokerOrderParameters ctl)
        {
            // Cleared first so a null input or an unmatched key leaves no selection instead of the
            // previous one.
            m_CboAccount.SelectedIndex = -1;
            if (ctl == null || c_Feed == null || c_Feed.m_Accounts == null) return;

            AccountDetails detail = c_Feed.m_Accounts.FirstOrDefault(account => account.AccountKey == ctl.AccountKey);
            if (detail == null) return;

            int index = m_CboAccount.Items.IndexOf(detail);
            // Index is -1 when the matched account is not among the combo's items, and the
            // selection then stays empty.
            if (index >= 0) m_CboAccount.SelectedIndex = index;
        }

        #region IDisposable
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer Generated
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountSelectionParameters));
            this.AccountLabel = new System.Windows.Forms.Label();
            this.m_Tlp = new beeUI.beeTableLayoutPanel();
            this.m_CboAccount = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.m_Tlp.SuspendLayout();
            this.SuspendLayout();
            // 
            // AccountLabel
            // 
            resources.ApplyResources(this.AccountLabel, "m_Lbl");
            this.AccountLabel.Name = "m_Lbl";
            // 
            // m_Tlp
            // 
            resources.ApplyResources(this.m_Tlp, "m_Tlp");
            this.m_Tlp.Controls.Add(this.AccountLabel, 0, 0);
            this.m_Tlp.Controls.Add(this.m_CboAccount, 1, 0);
            this.m_Tlp.Name = "m_Tlp";
            // 
            // m_CboAccount
            // 
            resources.ApplyResources(this.m_CboAccount, "m_CboAccount");
            this.m_CboAccount.DisplayMember = "AccountDetails";
            this.m_CboAccount.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_CboAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CboAccount.FormattingEnabled = true;
            this.m_CboAccount.Name = "m_CboAccount";
            this.m_CboAccount.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            // 
            // AccountSelectionParameters
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_Tlp);
            this.Name = "FrmSymbolSelection";
            this.m_Tlp.ResumeLayout(false);
            this.m_Tlp.PerformLayout();
            this.ResumeLayout(false);

        }
        internal System.Windows.Forms.Label AccountLabel;
        private beeUI.beeTableLayoutPanel m_Tlp;
        private DevComponents.DotNetBar.Controls.ComboBoxEx m_CboAccount;
        #endregion
    }
}
