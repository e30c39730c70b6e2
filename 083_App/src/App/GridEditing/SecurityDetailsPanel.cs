/*
 * A user control that edits one virtual security's currency and name and writes them to
 * tbl_virtual_securities over the shared primary MySQL connection. The host sets RecordCount,
 * Caption and InitialText, and ShowInitialText copies the last two into the text boxes. Saving
 * checks that both boxes are non-empty. It then updates the row whose ID_Sec equals RecordCount
 * when that value is positive, or inserts a new row under the current user's ID otherwise, each
 * inside a transaction. A successful write raises SaveRequested, whose handlers live on the
 * detailsControls holder, while Cancel raises ItemChanged; both events subscribe through a
 * compare-and-swap loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using beeUI;
using DevComponents.Editors;
using DevComponents.DotNetBar.Metro.ColorTables;
using SymbolManager2.Resources.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SymbolManagerConnector;
using System.Threading;
using zalneBex;
using calneVo;
using MySql.Data.MySqlClient;

namespace App.GridEditing
{
    internal sealed partial class SecurityDetailsPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// RecordCount serves as the row key: any value above zero selects the UPDATE path with
        /// that value as ID_Sec, while zero or a negative value selects INSERT.
        /// </summary>
        public int RecordCount = 0;
        public string Caption;
        public string InitialText;
        /// <summary>
        /// Backing delegate for ItemChanged; only CancelButton_Click invokes it.
        /// </summary>
        private EventHandler itemChanged;
        private ButtonX cancelButton;
        private ButtonX saveButton;
        private System.Windows.Forms.ToolTip toolTip;
        private TextBoxX currencyTextBox;
        /// <summary>
        /// Holds the labels, details box, layout and host panels, the component container and the
        /// ClickHandler delegate behind SaveRequested; it is created at field initialization so
        /// InitializeComponent can fill it in.
        /// </summary>
        private SymbolManager2.CtlSecurityDetailsVirtual.SecurityDetailsControls detailsControls = new SymbolManager2.CtlSecurityDetailsVirtual.SecurityDetailsControls();

        public event EventHandler ItemChanged
        {
            add
            {
                // Reads the current list, builds the combined list and swaps it in only if the
                // field still holds the value read; if another thread changed it meanwhile,
                // CompareExchange returns the newer list and the loop retries against it, so no
                // subscription is lost.
                EventHandler _oldHandler, _desiredHandler, _newHandler;
                _oldHandler = this.itemChanged;
                do
                {
                    _desiredHandler = (EventHandler)System.Delegate.Combine(_oldHandler, value);
                    _newHandler = Interlocked.CompareExchange(ref this.itemChanged, _desiredHandler, _oldHandler);
                    if (_newHandler == (object)_oldHandler)
                        break;
                    _oldHandler = _newHandler;
                }                
                while (true);
            }
            remove
            {
                // Same loop as add; Delegate.Remove returns the list unchanged when value was
                // never subscribed, and null once the last handler is removed.
                EventHandler _oldHandler, _desiredHandler, _newHandler;
                _oldHandler = this.itemChanged;
                do
                {
                    _desiredHandler = (EventHandler)System.Delegate.Remove(_oldHandler, value);
                    _newHandler = Interlocked.CompareExchange(ref this.itemChanged, _desiredHandler, _oldHandler);
                    if(_newHandler == (object)_oldHandler)
                        break;
                    _oldHandler = _newHandler;
                }
                while (true);
            }
        }

        public event EventHandler SaveRequested
        {
            add
            {
                EventHandler _oldHandler, _desiredHandler, _newHandler;
                // SaveRequested has no field of its own; its handlers are stored in
                // detailsControls.ClickHandler, which SaveButton_Click invokes after a successful
                // write.
                _oldHandler = this.detailsControls.ClickHandler;
                do
                {
                    _desiredHandler = (EventHandler)System.Delegate.Combine(_oldHandler, value);
                    _newHandler = Interlocked.CompareExchange(ref this.detailsControls.ClickHandler, _desiredHandler, _oldHandler);
                    if (_newHandler == (object)_oldHandler)
                        break;
                    _oldHandler = _newHandler;
                }
                while (true);
            }
            remove
            {
                EventHandler _oldHandler, _desiredHandler, _newHandler;
                _oldHandler = this.detailsControls.ClickHandler;
                do
                {
                    _desiredHandler = (EventHandler)System.Delegate.Remove(_oldHandler, value);
                    _newHandler = Interlocked.CompareExchange(ref this.detailsControls.ClickHandler, _desiredHandler, _oldHandler);
                    if (_newHandler == (object)_oldHandler)
                        break;
                    _oldHandler = _newHandler;
                }
                while (true);
            }
        }

        public SecurityDetailsPanel()
        {
            this.InitializeComponent();
        }

        public void ShowInitialText()
        {
            // Caption goes into the currency box and InitialText into the details box; call this
            // after setting both fields, since nothing else copies them.
            this.currencyTextBox.Text = this.Caption;
            this.detailsControls.DetailsTextBox.Text = this.InitialText;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            bool success = default(bool);
            // Without an open primary connection the click does nothing at all: no message, no
            // write and no event.
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != System.Data.ConnectionState.Open)
                return;

            // An empty currency blocks the save, shows a task dialog and returns focus to the box;
            // only the length is checked, so whitespace passes.
            if (this.currencyTextBox.Text.Length < 1)
            {
                SymbolManager2.Resources.Forms.FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ResourceText35(), SymbolManager2.Resources.Forms.FormCurrencies.GetCurrencyFormat(), true, null, 'í', 135);
                this.currencyTextBox.Focus();
                return;
            }
            // The name is checked only after the currency passes, so each click shows at most one
            // dialog.
            if (this.detailsControls.DetailsTextBox.Text.Length < 1)
            {
                SymbolManager2.Resources.Forms.FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ResourceText35(), SymbolManager2.Resources.Forms.FormCurrencies.GetCurrencyDisplay(), true, null, 'Ͽ', 917);
                this.detailsControls.DetailsTextBox.Focus();
                return;
            }

            // success starts true, and only a caught exception in either branch clears it.
            success = true;
            if (this.RecordCount > 0)
            {
                #region update tbl_virtual_securities

                using (POTransaction _potransaction = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        // Parameters are bound by name, so RecordCount 42 updates the row with
                        // ID_Sec 42; an ID that matches no row affects zero rows without throwing,
                        // so success stays true.
                        using (MySqlCommand _command = new MySqlCommand("update tbl_virtual_securities SET Currency=@Currency, Name=@Name WHERE ID_Sec=@ID;", AppSettings.ConnectionPrimary))                        
                        {
                            _command.Parameters.Add(new MySqlParameter("ID", MySqlDbType.Int32) { Value = this.RecordCount });
                            _command.Parameters.Add(new MySqlParameter("Currency", MySqlDbType.String) { Value = this.currencyTextBox.Text });
                            _command.Parameters.Add(new MySqlParameter("Name", MySqlDbType.String) { Value = this.detailsControls.DetailsTextBox.Text });
                            _command.ExecuteNonQuery();
                        }
                        _potransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the command or the commit rolls back, logs the exception,
                        // shows its message and, through success, stops SaveRequested from firing
                        // below.
                        _potransaction.Rollback();
                        success = false;
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText35(), calneVo.Extensions.ExtendedMessage(ex, -1), true, null);
                    }
                }

                #endregion
            }
            else
            {
                #region insert in tbl_virtual_securities

                using (POTransaction _potransaction = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        using (MySqlCommand _mySqlCommand = new MySqlCommand("INSERT INTO tbl_virtual_securities (ID_Wizard, Currency, Name) Values (@ID_Wizard, @Currency, @Name)", AppSettings.ConnectionPrimary))
                        {
                            // New rows are tied to UserInfo.SymbolManagerID; nothing here sets
                            // RecordCount after an insert, so another save from the same panel
                            // inserts again unless the host changes it.
                            _mySqlCommand.Parameters.Add(new MySqlParameter("ID_Wizard", MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                            _mySqlCommand.Parameters.Add(new MySqlParameter("Currency", MySqlDbType.String) { Value = this.currencyTextBox.Text });
                            _mySqlCommand.Parameters.Add(new MySqlParameter("Name", MySqlDbType.String) { Value = this.detailsControls.DetailsTextBox.Text });
                            _mySqlCommand.ExecuteNonQuery();
                        }
                        _potransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        _potransaction.Rollback();
                        success = false;
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText35(), calneVo.Extensions.ExtendedMessage(ex, -1), true, null);
                    }
                }

                #endregion
            }

            if (!success)
                return;
            
            // The delegate is copied to a local before the null check, so a concurrent remove
            // between the check and the call cannot leave a null to invoke.
            EventHandler _oldHandler = this.detailsControls.ClickHandler;
            if (_oldHandler == null)
                return;
            _oldHandler(this, EventArgs.Empty);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Cancel writes nothing to the database; it only notifies ItemChanged subscribers.
            EventHandler _oldHandler = this.itemChanged;
            if (_oldHandler == null)
                return;
            _oldHandler(this, EventArgs.Empty);
        }

        private void SecurityDetailsPanel_Enter(object sender, EventArgs e)
        {
            // Entering the control moves focus to the currency box, the first field that saving
            // validates.
            this.currencyTextBox.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            // The tooltip was created on detailsControls.Components, so disposing that container
            // also releases it.
            if (disposing && this.detailsControls.Components != null)
                this.detailsControls.Components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies localized resources by name and places them in the layout
        /// grid: labels in column 1, text boxes in column 2 spanning three columns, and save and
        /// cancel on row 4 at columns 3 and 4, with layout suspended until every control is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.detailsControls.Components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityDetailsPanel));
            this.cancelButton = new ButtonX();
            this.saveButton = new ButtonX();
            this.detailsControls.TitleLabel = new System.Windows.Forms.Label();
            this.detailsControls.DetailsLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.detailsControls.Components);
            this.currencyTextBox = new TextBoxX();
            this.detailsControls.DetailsTextBox = new TextBoxX();
            this.detailsControls.LayoutPanel = new beeTableLayoutPanel();
            this.detailsControls.HostPanel = new PanelEx();
            this.detailsControls.LayoutPanel.SuspendLayout();
            this.detailsControls.HostPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.AccessibleRole = AccessibleRole.PushButton;
            this.saveButton.Name = "saveButton";
            this.saveButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.saveButton, resources.GetString("saveButton.ToolTip"));
            this.saveButton.Click += new EventHandler(this.SaveButton_Click);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.detailsControls.TitleLabel, "titleLabel");
            this.detailsControls.TitleLabel.Name = "titleLabel";
            this.toolTip.SetToolTip(this.detailsControls.TitleLabel, resources.GetString("titleLabel.ToolTip"));
            // 
            // detailsLabel
            // 
            resources.ApplyResources(this.detailsControls.DetailsLabel, "detailsLabel");
            this.detailsControls.DetailsLabel.Name = "detailsLabel";
            this.toolTip.SetToolTip(this.detailsControls.DetailsLabel, resources.GetString("detailsLabel.ToolTip"));
            // 
            // currencyTextBox
            // 
            resources.ApplyResources(this.currencyTextBox, "currencyTextBox");
            this.currencyTextBox.Border.Class = "TextBoxBorder";
            this.currencyTextBox.Border.CornerType = eCornerType.Square;
            this.currencyTextBox.ButtonCustom.DisplayPosition = (int)resources.GetObject("currencyTextBox.ButtonCustom.DisplayPosition");
            this.currencyTextBox.ButtonCustom.Image = (Image)resources.GetObject("currencyTextBox.ButtonCustom.Image");
            this.currencyTextBox.ButtonCustom.Text = resources.GetString("currencyTextBox.ButtonCustom.Text");
            this.currencyTextBox.ButtonCustom.Tooltip = resources.GetString("currencyTextBox.ButtonCustom.Tooltip");
            this.currencyTextBox.ButtonCustom2.DisplayPosition = (int)resources.GetObject("currencyTextBox.ButtonCustom2.DisplayPosition");
            this.currencyTextBox.ButtonCustom2.Image = (Image)resources.GetObject("currencyTextBox.ButtonCustom2.Image");
            this.currencyTextBox.ButtonCustom2.Text = resources.GetString("currencyTextBox.ButtonCustom2.Text");
            this.currencyTextBox.ButtonCustom2.Tooltip = resources.GetString("currencyTextBox.ButtonCustom2.Tooltip");
            this.detailsControls.LayoutPanel.SetColumnSpan(this.currencyTextBox, 3);
            this.currencyTextBox.Name = "currencyTextBox";
            this.currencyTextBox.PreventEnterBeep = true;
            this.toolTip.SetToolTip(this.currencyTextBox, resources.GetString("currencyTextBox.ToolTip"));
            // 
            // detailsTextBox
            // 
            resources.ApplyResources(this.detailsControls.DetailsTextBox, "detailsTextBox");
            this.detailsControls.DetailsTextBox.Border.Class = "TextBoxBorder";
            this.detailsControls.DetailsTextBox.Border.CornerType = eCornerType.Square;
            this.detailsControls.DetailsTextBox.ButtonCustom.DisplayPosition = (int)resources.GetObject("detailsTextBox.ButtonCustom.DisplayPosition");
            this.detailsControls.DetailsTextBox.ButtonCustom.Image = (Image)resources.GetObject("detailsTextBox.ButtonCustom.Image");
            this.detailsControls.DetailsTextBox.ButtonCustom.Text = resources.GetString("detailsTextBox.ButtonCustom.Text");
            this.detailsControls.DetailsTextBox.ButtonCustom.Tooltip = resources.GetString("detailsTextBox.ButtonCustom.Tooltip");
            this.detailsControls.DetailsTextBox.ButtonCustom2.DisplayPosition = (int)resources.GetObject("detailsTextBox.ButtonCustom2.DisplayPosition");
            this.detailsControls.DetailsTextBox.ButtonCustom2.Image = (Image)resources.GetObject("detailsTextBox.ButtonCustom2.Image");
            this.detailsControls.DetailsTextBox.ButtonCustom2.Text = resources.GetString("detailsTextBox.ButtonCustom2.Text");
            this.detailsControls.DetailsTextBox.ButtonCustom2.Tooltip = resources.GetString("detailsTextBox.ButtonCustom2.Tooltip");
            this.detailsControls.LayoutPanel.SetColumnSpan(this.detailsControls.DetailsTextBox, 3);
            this.detailsControls.DetailsTextBox.Name = "detailsTextBox";
            this.detailsControls.DetailsTextBox.PreventEnterBeep = true;
            this.toolTip.SetToolTip(this.detailsControls.DetailsTextBox, resources.GetString("detailsTextBox.ToolTip"));
            // 
            // layoutPanel
            // 
            resources.ApplyResources(this.detailsControls.LayoutPanel, "layoutPanel");
            this.detailsControls.LayoutPanel.BackColor = Color.Transparent;
            this.detailsControls.LayoutPanel.Controls.Add(this.cancelButton, 4, 4);
            this.detailsControls.LayoutPanel.Controls.Add(this.saveButton, 3, 4);
            this.detailsControls.LayoutPanel.Controls.Add(this.detailsControls.TitleLabel, 1, 2);
            this.detailsControls.LayoutPanel.Controls.Add(this.detailsControls.DetailsLabel, 1, 1);
            this.detailsControls.LayoutPanel.Controls.Add(this.currencyTextBox, 2, 1);
            this.detailsControls.LayoutPanel.Controls.Add(this.detailsControls.DetailsTextBox, 2, 2);
            this.detailsControls.LayoutPanel.Name = "layoutPanel";
            this.toolTip.SetToolTip(this.detailsControls.LayoutPanel, resources.GetString("layoutPanel.ToolTip"));
            // 
            // hostPanel
            // 
            resources.ApplyResources(this.detailsControls.HostPanel, "hostPanel");
            this.detailsControls.HostPanel.CanvasColor = SystemColors.Control;
            this.detailsControls.HostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.detailsControls.HostPanel.Controls.Add(this.detailsControls.LayoutPanel);
            this.detailsControls.HostPanel.DisabledBackColor = Color.Empty;
            this.detailsControls.HostPanel.Name = "hostPanel";
            this.detailsControls.HostPanel.Style.Alignment = StringAlignment.Center;
            this.detailsControls.HostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.detailsControls.HostPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.detailsControls.HostPanel.Style.Border = eBorderType.SingleLine;
            this.detailsControls.HostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.detailsControls.HostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.detailsControls.HostPanel.Style.GradientAngle = 90;
            this.toolTip.SetToolTip(this.detailsControls.HostPanel, resources.GetString("hostPanel.ToolTip"));
            // 
            // SecurityDetailsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.detailsControls.HostPanel);
            this.Name = "SecurityDetailsPanel";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Enter += new EventHandler(this.SecurityDetailsPanel_Enter);
            this.detailsControls.LayoutPanel.ResumeLayout(false);
            this.detailsControls.LayoutPanel.PerformLayout();
            this.detailsControls.HostPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
