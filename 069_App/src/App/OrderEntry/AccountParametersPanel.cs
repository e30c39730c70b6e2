/*
 * Lets the user choose a broker account for an order. The constructor fills a sorted drop-down
 * list with the broker's accounts and selects the first one. GetParameters reports the chosen
 * account, and ShowParameters selects a given account again when it is in the list.
 */
using DataFeed;
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace App.OrderEntry
{
    internal sealed class AccountParametersPanel : StrategyOrderParameters
    {
        public AccountParametersPanel(LannoVia.LannoVia broker)
        {
            _InitializeComponent();

            // Redrawing is paused while the list is refilled, so the control is not redrawn after
            // each added account.
            cbbAccount.BeginUpdate();
            cbbAccount.Sorted = true;

            cbbAccount.Items.Clear();
            foreach (string account in broker.GetAccounts(string.Empty))
                cbbAccount.Items.Add(account);

            cbbAccount.EndUpdate();

            // Index 0 is set only when accounts exist, because selecting it in an empty list would
            // be out of range.
            if (cbbAccount.Items.Count > 0)
                cbbAccount.SelectedIndex = 0;
        }

        public override BrokerOrderParameters GetParameters()
        {
            return new BrokerOrderParameters
                   {
                       Account = cbbAccount.Text
                   };
        }

        public override void ShowParameters(BrokerOrderParameters parameters)
        {
            if (parameters == null)
                return;

            // If the account is not found, IndexOf gives -1 and the current selection stays as it
            // is.
            var index = cbbAccount.Items.IndexOf(parameters.Account);
            if (index >= 0)
                cbbAccount.SelectedIndex = index;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void _InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountParametersPanel));
            CaptionLabel = new System.Windows.Forms.Label();
            tlpParamsIW = new beeUI.beeTableLayoutPanel();
            cbbAccount = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            tlpParamsIW.SuspendLayout();
            SuspendLayout();
            // 
            // CaptionLabel
            // 
            resources.ApplyResources(CaptionLabel, "lblAccount");
            CaptionLabel.Name = "lblAccount";
            // 
            // tlpParamsIW
            // 
            resources.ApplyResources(tlpParamsIW, "tlpParamsIW");
            tlpParamsIW.Controls.Add(CaptionLabel, 0, 0);
            tlpParamsIW.Controls.Add(cbbAccount, 1, 0);
            tlpParamsIW.Name = "tlpParamsIW";
            // 
            // cbbAccount
            // 
            cbbAccount.DisplayMember = "Text";
            resources.ApplyResources(cbbAccount, "cbbAccount");
            cbbAccount.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbbAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbbAccount.FormattingEnabled = true;
            cbbAccount.Name = "cbbAccount";
            cbbAccount.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // 
            // AccountParametersPanel
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(tlpParamsIW);
            Name = "ctlOrderParamIW";
            tlpParamsIW.ResumeLayout(false);
            tlpParamsIW.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        #region attributes
        private IContainer components = null;
        internal beeUI.beeTableLayoutPanel tlpParamsIW;
        internal System.Windows.Forms.Label CaptionLabel;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx cbbAccount;
        #endregion
    }
}
