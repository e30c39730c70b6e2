/*
 * A login-panel control where the user picks one of two environments from a drop-down list and
 * sets a "keep me signed in" check box. The constructor restores the last chosen list index from
 * settings and sets the check box from the saved token date. ValidateLoginParameters writes the
 * chosen index back to settings. Enter and Escape in the list raise the base control's continue
 * and cancel events. Members that read the list marshal onto the UI thread with Invoke when called
 * from another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using DataFeed;
using SaxoBank;
using beeSettings;
using beeUI;

using SaxoBank.Resources.Controls.AccountDetails;
using DevComponents.DotNetBar;

namespace App.SymbolSelection
{
    internal sealed class LoginEnvironmentControl : DataFeed.LoginControl
    {
        #region   #   private fields   #   

        private System.ComponentModel.IContainer components;

        private beeTableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboEnvironment;
        private DevComponents.Editors.ComboItem UATItem;
        private DevComponents.Editors.ComboItem LiveItem;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        private System.Windows.Forms.Label labelX2;

        #endregion

        #region Constructors

        public LoginEnvironmentControl()
        {
            InitializeComponent();

            this.DoubleBuffered = true;
            // Forcing the window handle now lets InvokeRequired tell UI-thread calls from
            // worker-thread calls before the control is shown.
            this.CreateControl();
            if (false == IsHandleCreated)
            {
                CreateHandle();
            }

            IntPtr handle = base.Handle;

            // The stored index must be -1, 0 or 1, or the ComboBox setter throws.
            cboEnvironment.SelectedIndex = beeSettings.Saxo.Environment;
            cboEnvironment.KeyDown += HandleKeyDown;

            checkBoxX1.Checked = true;

            // With no saved date the box stays checked but disabled. A saved date that
            // DateTime.Parse cannot read throws here.
            var savedDate = SaxoBank.SaxoBank.GetTokenSavedDate();

            if (!string.IsNullOrEmpty(savedDate))
            {
                //see if its been more than 24 hours since saved

                var DateSaved = DateTime.Parse(savedDate);

                var now = DateTime.Now;

                var interval = now - DateSaved;

                // A token saved 10 hours ago gives about 0.42 days, so the box is unchecked. One
                // saved 30 hours ago gives 1.25 days, so the box stays checked.
                if (interval.TotalDays < 1)
                {
                    checkBoxX1.Checked = false;
                    return;
                }
            }
            else
            {
                //dont keep me signed in if already not signed in
                checkBoxX1.Enabled = false;
            }
            
        }
        #endregion

        #region Overridden methods

        public override bool ValidateLoginParameters()
        {
            // The nested call runs on the UI thread, where InvokeRequired is false, and its result
            // comes back through the captured local.
            if (InvokeRequired)
            {
                bool bSuccess = false;
                Invoke(new MethodInvoker(() => { bSuccess = ValidateLoginParameters(); }));
                return bSuccess;
            }

            // With no selection, validation fails and the setting is left unchanged.
            if (cboEnvironment.SelectedIndex < 0)
                return false;

            Saxo.Environment = cboEnvironment.SelectedIndex;
            return true;
        }
        #endregion

        #region UI methods and properties
        /// <summary>
        /// True only when the list's second item is selected.
        /// </summary>
        public bool HasEnvironmentReady
        {
            get => IsLiveEnvironment;
        }

        public bool IsAccountChecked
        {
            get => checkBoxX1.Checked;
        }

        private bool IsLiveEnvironment
        {
            get
            {
                if (InvokeRequired)
                {
                    var result = false;
                    Invoke(new MethodInvoker(() => { result = IsLiveEnvironment; }));
                    return result;
                }

                // Index 1 is LiveItem, from the item order added in InitializeComponent.
                return cboEnvironment.SelectedIndex == 1;
            }
        }

        /// <summary>
        /// Other keys are ignored.
        /// </summary>
        private void HandleKeyDown(Object o, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                RaiseOnCancel();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                RaiseOnContinue();
            }
        }
        #endregion

        #region IDisposable
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only managed designer components are released, and only when disposing is true.
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region    #   Component Designer generated code   #    

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginEnvironmentControl));
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.labelX2 = new System.Windows.Forms.Label();
            this.cboEnvironment = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.UATItem = new DevComponents.Editors.ComboItem();
            this.LiveItem = new DevComponents.Editors.ComboItem();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelX2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboEnvironment, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxX1, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // cboEnvironment
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cboEnvironment, 4);
            this.cboEnvironment.DisplayMember = "Text";
            resources.ApplyResources(this.cboEnvironment, "cboEnvironment");
            this.cboEnvironment.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboEnvironment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEnvironment.FormattingEnabled = true;
            this.cboEnvironment.Items.AddRange(new object[] {
            this.UATItem,
            this.LiveItem});
            this.cboEnvironment.Name = "cboEnvironment";
            this.cboEnvironment.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // UATItem
            // 
            resources.ApplyResources(this.UATItem, "UATItem");
            // 
            // LiveItem
            // 
            resources.ApplyResources(this.LiveItem, "LiveItem");
            // 
            // checkBoxX1
            // 
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxX1, 4);
            resources.ApplyResources(this.checkBoxX1, "checkBoxX1");
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LoginEnvironmentControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "LoginControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
