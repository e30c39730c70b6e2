/*
 * A login panel where the user picks one of two environments from a drop-down, plus a checkbox
 * whose default depends on how recently a local database file was written. The constructor
 * restores the saved environment index, maps Escape and Return to cancel and continue, and forces
 * handle creation. ValidateLoginParameters writes the chosen index back to settings. Both it and
 * IsSecondEnvironmentSelected marshal to the UI thread when called from another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace App.Streaming
{
    internal sealed class LoginPanel : DataFeed.LoginControl
    {
        private IContainer components = null;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label lblEnvironment;
        private ComboBoxEx cboEnvironment;
        private ComboItem comboItem1;
        private ComboItem comboItem2;
        private CheckBoxX chkTradeOnlyDemoAccount;

        public bool ValidateLoginOnUi()
        {
            return IsSecondEnvironmentSelected();
        }

        public bool GetRememberMe()
        {
            return chkTradeOnlyDemoAccount.Checked;
        }

        public LoginPanel()
        {
            InitializeComponent();

            this.DoubleBuffered = true;

            // Forcing the handle here lets InvokeRequired and Invoke work for callers on other
            // threads before the panel is ever shown.
            this.CreateControl();

            if (!this.IsHandleCreated)
                this.CreateHandle();

            IntPtr handle = this.Handle;

            cboEnvironment.SelectedIndex = beeSettings.Saxo.Environment;

            cboEnvironment.KeyUp += (sender, e) =>
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        RaiseOnCancel();
                        break;

                    case Keys.Return:
                        RaiseOnContinue();
                        break;
                }
            };

            // Checked by default. It is unchecked only if the database file was written under one
            // day ago, and disabled if the file is missing. Example: a file written 30 hours ago
            // gives TotalDays 1.25, so the box stays checked.
            chkTradeOnlyDemoAccount.Checked = true;

            string databasePath = SaxoBank.SaxoBank.GetDatabasePath();

            if (File.Exists(databasePath))
            {
                DateTime lastWrite = File.GetLastWriteTime(databasePath);

                if ((DateTime.Now - lastWrite).TotalDays < 1)
                    chkTradeOnlyDemoAccount.Checked = false;
            }
            else
                chkTradeOnlyDemoAccount.Enabled = false;
        }

        public override bool ValidateLoginParameters()
        {
            // Invoke runs synchronously, so the recursive call takes the else branch on the UI
            // thread before result is read.
            if (this.InvokeRequired)
            {
                bool result = false;
                this.Invoke(
                    new MethodInvoker(() => { result = this.ValidateLoginParameters(); })
                );

                return result;
            }
            else
            {
                // An index of -1 means nothing is selected, so nothing is saved.
                if (!(cboEnvironment.SelectedIndex >= 0))
                    return false;

                beeSettings.Saxo.Environment = cboEnvironment.SelectedIndex;

                return true;
            }
        }

        private bool IsSecondEnvironmentSelected()
        {
            if (this.InvokeRequired)
            {
                bool result = false;
                this.Invoke(
                    new MethodInvoker(() => { result = this.IsSecondEnvironmentSelected(); })
                );

                return result;
            }
            else
            {
                // Only index 1 gives true; -1 and 0 give false.
                return cboEnvironment.SelectedIndex == 1;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginPanel));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.lblEnvironment = new System.Windows.Forms.Label();
            this.cboEnvironment = new ComboBoxEx();
            this.comboItem1 = new ComboItem();
            this.comboItem2 = new ComboItem();
            this.chkTradeOnlyDemoAccount = new CheckBoxX();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.lblEnvironment, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.cboEnvironment, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.chkTradeOnlyDemoAccount, 1, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // lblEnvironment
            // 
            resources.ApplyResources(this.lblEnvironment, "lblEnvironment");
            this.lblEnvironment.Name = "lblEnvironment";
            // 
            // cboEnvironment
            // 
            this.tableLayoutPanel.SetColumnSpan(this.cboEnvironment, 4);
            this.cboEnvironment.DisplayMember = "Text";
            resources.ApplyResources(this.cboEnvironment, "cboEnvironment");
            this.cboEnvironment.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboEnvironment.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboEnvironment.FormattingEnabled = true;
            this.cboEnvironment.Items.AddRange(new object[] { this.comboItem1, this.comboItem2 });
            this.cboEnvironment.Name = "cboEnvironment";
            this.cboEnvironment.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // comboItem1
            // 
            resources.ApplyResources(this.comboItem1, "comboItem1");
            // 
            // comboItem2
            // 
            resources.ApplyResources(this.comboItem2, "comboItem2");
            // 
            // chkTradeOnlyDemoAccount
            // 
            this.chkTradeOnlyDemoAccount.BackgroundStyle.CornerType = eCornerType.Square;
            this.tableLayoutPanel.SetColumnSpan(this.chkTradeOnlyDemoAccount, 4);
            resources.ApplyResources(this.chkTradeOnlyDemoAccount, "chkTradeOnlyDemoAccount");
            this.chkTradeOnlyDemoAccount.Name = "chkTradeOnlyDemoAccount";
            this.chkTradeOnlyDemoAccount.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // LoginPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "LoginPanel";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
