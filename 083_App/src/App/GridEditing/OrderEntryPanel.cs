/*
 * A user control that saves a name and value typed into two text boxes through the primary MySQL
 * connection and reports the result to its host through two events. The action button first
 * requires an open connection and non-empty text in both boxes. It then runs one parameterized
 * command inside a POTransaction, committing on success and rolling back on any exception.
 * RetryCount picks which command runs: when it is positive, RetryCount itself is bound as a
 * parameter; otherwise the current user's ID is. Clicked fires only after a commit, while the
 * second button raises ValueChanged without any database work.
 */
namespace App.GridEditing
{
    using zalneBex;
    using beeUI;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using MySql.Data.MySqlClient;
    using SymbolManager2.Resources.Forms;
    using SymbolManagerConnector;

    internal sealed partial class OrderEntryPanel : UserControl
    {
        /// <summary>
        /// Shown in ValueTextBox only when RefreshText is called; setting the field alone changes
        /// nothing on screen.
        /// </summary>
        public string Title;
        /// <summary>
        /// Above zero, it selects the branch that binds it as an Int32 parameter; zero or any
        /// negative value takes the branch that binds the current user's ID instead.
        /// </summary>
        public int RetryCount;
        /// <summary>
        /// Copied into NameTextBox by RefreshText.
        /// </summary>
        public string LabelText;
        private IContainer components;
        private System.Windows.Forms.Label label4;
        private ButtonX ButtonX1;
        private System.Windows.Forms.ToolTip ststip2;
        private beeUI.beeTableLayoutPanel beeTableLayoutPanel1;
        /// <summary>
        /// Created by the field initializer, so the holder exists before InitializeComponent
        /// assigns the labels, boxes, button and panel it carries.
        /// </summary>
        private ControlStateHelper.DialogControls dialogControls = new ControlStateHelper.DialogControls();

        /// <summary>
        /// Runs once, before the first instance is built, so the resolver registration is already
        /// done when InitializeComponent reads resources.
        /// </summary>
        static OrderEntryPanel()
        {
            FuturesSymbolDialog.RegisterResourceResolver();
        }

        public OrderEntryPanel()
        {
            InitializeComponent();
        }

        public event EventHandler ValueChanged;

        public event EventHandler Clicked;

        /// <summary>
        /// One-way copy from the fields into the boxes; edits made in the boxes are never written
        /// back to LabelText or Title.
        /// </summary>
        public void RefreshText()
        {
            this.dialogControls.NameTextBox.Text = this.LabelText;
            this.dialogControls.ValueTextBox.Text = this.Title;
        }

        /// <summary>
        /// Each failure path returns before the Clicked check, so the host only hears about a save
        /// that ran without throwing.
        /// </summary>
        private void ActionButton_Click(object sender, EventArgs e)
        {
            bool saved = false;
            // A missing or closed connection returns silently: no message, no focus change, no
            // event.
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }
            // Only a zero-length name is rejected; a name of spaces passes. The dialog is shown
            // and focus moves back to the box at fault.
            if (this.dialogControls.NameTextBox.Text.Length < 1)
            {
                FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(Common.ResourceText35(), FormCategories.GetLocalizedTextE(), true, null, 'ˮ', 644);
                this.dialogControls.NameTextBox.Focus();
                return;
            }
            if (this.dialogControls.ValueTextBox.Text.Length < 1)
            {
                FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(Common.ResourceText35(), FormCategories.GetLocalizedTextA(), true, null, '̣', 841);
                this.dialogControls.ValueTextBox.Focus();
                return;
            }

            // Set only after both checks pass; each catch block clears it again.
            saved = true;
            if (this.RetryCount > 0)
            {
                using (POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        // The two commands differ in parameters: this one binds name, value and
                        // RetryCount, while the other also binds a fourth Int32 from
                        // ComboBoxHelpers.ComputeChecksum(812, 780).
                        if (BrokerAssignmentForm.IsAccessAllowed(745, 744))
                        {
                            using (MySqlCommand command = new MySqlCommand(FormWizardCommissioni.DecodeString(235223688, 'Q', 4), AppSettings.ConnectionPrimary))
                            {
                                MySqlParameter nameParameter = new MySqlParameter(MainForm2.DecodeString(null, 30, 1025421322, 4), MySqlDbType.String);
                                nameParameter.Value = this.dialogControls.NameTextBox.Text;
                                command.Parameters.Add(nameParameter);
                                MySqlParameter valueParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235223759, 'Û', 7), MySqlDbType.String);
                                valueParameter.Value = this.dialogControls.ValueTextBox.Text;
                                command.Parameters.Add(valueParameter);
                                MySqlParameter idParameter = new MySqlParameter(DataFeedForm.DecodeString(8, 9L, 1083098748), MySqlDbType.Int32);
                                idParameter.Value = this.RetryCount;
                                command.Parameters.Add(idParameter);
                                command.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            using (MySqlCommand command = new MySqlCommand(ComboBoxHelpers.GetCachedString('@', 7, 1185771669, null), AppSettings.ConnectionPrimary))
                            {
                                MySqlParameter nameParameter = new MySqlParameter(MainForm2.DecodeString(null, 22, 1025421327, 1), MySqlDbType.String);
                                nameParameter.Value = this.dialogControls.NameTextBox.Text;
                                command.Parameters.Add(nameParameter);
                                MySqlParameter valueParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235223758, '\u008B', 6), MySqlDbType.String);
                                valueParameter.Value = this.dialogControls.ValueTextBox.Text;
                                command.Parameters.Add(valueParameter);
                                MySqlParameter idParameter = new MySqlParameter(DataFeedForm.DecodeString(3, 12L, 1083098743), MySqlDbType.Int32);
                                idParameter.Value = this.RetryCount;
                                command.Parameters.Add(idParameter);
                                MySqlParameter ownerParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219365, '\u0089', 0), MySqlDbType.Int32);
                                ownerParameter.Value = ComboBoxHelpers.ComputeChecksum(812, 780);
                                command.Parameters.Add(ownerParameter);
                                command.ExecuteNonQuery();
                            }
                        }
                        // Reached only if ExecuteNonQuery did not throw; any exception skips the
                        // commit and goes to the rollback.
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and shown, then swallowed, so the handler
                        // returns normally with saved false.
                        transaction.Rollback();
                        saved = false;
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(Common.ResourceText35(), calneVo.Extensions.ExtendedMessage(ex, -1), true, null);
                    }
                }
            }
            else
            {
                // Same commit and rollback handling as the branch above, but with a single command
                // whose owner parameter is the signed-in user's SymbolManagerID.
                using (POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        using (MySqlCommand command = new MySqlCommand(FormWizardCommissioni.DecodeString(235223803, 'ã', 8), AppSettings.ConnectionPrimary))
                        {
                            MySqlParameter ownerParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219363, 'ò', 6), MySqlDbType.Int32);
                            ownerParameter.Value = calneVo.UserInfo.SymbolManagerID;
                            command.Parameters.Add(ownerParameter);
                            MySqlParameter nameParameter = new MySqlParameter(MainForm2.DecodeString(null, 20, 1025421318, 8), MySqlDbType.String);
                            nameParameter.Value = this.dialogControls.NameTextBox.Text;
                            command.Parameters.Add(nameParameter);
                            MySqlParameter valueParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235223754, 'â', 2), MySqlDbType.String);
                            valueParameter.Value = this.dialogControls.ValueTextBox.Text;
                            command.Parameters.Add(valueParameter);
                            command.ExecuteNonQuery();
                        }
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        saved = false;
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(Common.ResourceText35(), calneVo.Extensions.ExtendedMessage(ex, -1), true, null);
                    }
                }
            }

            // With the early returns above, this is true only after validation passed and the
            // commit ran.
            if (saved)
            {
                // Copying the delegate to a local first means a listener removed between the null
                // check and the call cannot cause a null invocation.
                EventHandler handler = this.Clicked;
                if (handler != null)
                {
                    handler.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raises ValueChanged with no validation, no database work and no check of the connection.
        /// </summary>
        private void ButtonX1_Click(object sender, EventArgs e)
        {
            EventHandler handler1 = this.ValueChanged;
            if (handler1 != null)
            {
                handler1(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Whenever focus enters the panel, it goes straight to the name box.
        /// </summary>
        private void OrderEntryPanel_Enter(object sender, EventArgs e)
        {
            this.dialogControls.NameTextBox.Focus();
        }

        /// <summary>
        /// Disposing components also disposes the ToolTip, the only component created with that
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The table places TitleLabel and NameTextBox in row 1 and label4 and ValueTextBox in row
        /// 2 (columns 1 and 2), and both text boxes span three columns. ActionButton and ButtonX1
        /// sit in row 4, columns 3 and 4. Layout is suspended while the controls are added and
        /// resumed at the end. This method also wires the two button clicks and the Enter handler,
        /// so the constructor must call it before any of them can run.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderEntryPanel));
            this.dialogControls.TitleLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dialogControls.ActionButton = new DevComponents.DotNetBar.ButtonX();
            this.ButtonX1 = new DevComponents.DotNetBar.ButtonX();
            this.ststip2 = new System.Windows.Forms.ToolTip(this.components);
            this.dialogControls.NameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.dialogControls.ValueTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.beeTableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.dialogControls.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.beeTableLayoutPanel1.SuspendLayout();
            this.dialogControls.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.dialogControls.TitleLabel, SymbolManager2.DataManagerExt.ResolveText(7, 8, null, 62028819));
            this.dialogControls.TitleLabel.Name = SymbolManager2.DataManagerExt.ResolveText(8, 1, null, 62028828);
            this.ststip2.SetToolTip(this.dialogControls.TitleLabel, resources.GetString(FormWizardCommissioni.DecodeString(235223596, 'ÿ', 2)));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, SymbolManager2.DataManagerExt.ResolveText(3, 11, null, 62028846));
            this.label4.Name = SymbolManager2.DataManagerExt.ResolveText(0, 12, null, 62028845);
            this.ststip2.SetToolTip(this.label4, resources.GetString(DataFeedForm.DecodeString(6, 3L, 1083101919)));
            // 
            // ActionButton
            // 
            this.dialogControls.ActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.dialogControls.ActionButton, BrokerCostsWizardForm.DecodeString(1329797745, '\u0085', 6));
            this.dialogControls.ActionButton.Name = BrokerCostsWizardForm.DecodeString(1329797746, 'ê', 5);
            this.dialogControls.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ststip2.SetToolTip(this.dialogControls.ActionButton, resources.GetString(DataFeedForm.DecodeString(7, 11L, 1083101930)));
            this.dialogControls.ActionButton.Click += new System.EventHandler(this.ActionButton_Click);
            // 
            // ButtonX1
            // 
            this.ButtonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ButtonX1, BrokerCostsWizardForm.DecodeString(1329795978, 'Ì', 7));
            this.ButtonX1.Name = BrokerCostsWizardForm.DecodeString(1329795977, '\'', 4);
            this.ButtonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ststip2.SetToolTip(this.ButtonX1, resources.GetString(DataFeedForm.DecodeString(2, 15L, 1083102527)));
            this.ButtonX1.Click += new System.EventHandler(this.ButtonX1_Click);
            // 
            // NameTextBox
            // 
            this.dialogControls.NameTextBox.Border.Class = BrokerCostsWizardForm.DecodeString(1329795984, 'µ', 1);
            this.dialogControls.NameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.beeTableLayoutPanel1.SetColumnSpan(this.dialogControls.NameTextBox, 3);
            resources.ApplyResources(this.dialogControls.NameTextBox, FormWizardCommissioni.DecodeString(235219023, 'Á', 2));
            this.dialogControls.NameTextBox.Name = FormWizardCommissioni.DecodeString(235219018, '\u008C', 7);
            this.dialogControls.NameTextBox.PreventEnterBeep = true;
            this.ststip2.SetToolTip(this.dialogControls.NameTextBox, resources.GetString(FormWizardCommissioni.DecodeString(235223633, 'Ø', 3)));
            // 
            // ValueTextBox
            // 
            this.dialogControls.ValueTextBox.Border.Class = BrokerCostsWizardForm.DecodeString(1329795988, 'õ', 5);
            this.dialogControls.ValueTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.beeTableLayoutPanel1.SetColumnSpan(this.dialogControls.ValueTextBox, 3);
            resources.ApplyResources(this.dialogControls.ValueTextBox, DataFeedForm.DecodeString(0, 6L, 1083098208));
            this.dialogControls.ValueTextBox.Name = DataFeedForm.DecodeString(5, 10L, 1083098213);
            this.dialogControls.ValueTextBox.PreventEnterBeep = true;
            this.ststip2.SetToolTip(this.dialogControls.ValueTextBox, resources.GetString(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069680809, 4, 10, 8)));
            // 
            // beeTableLayoutPanel1
            // 
            this.beeTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.beeTableLayoutPanel1, BrokerCostsWizardForm.DecodeString(1329797000, 'z', 8));
            this.beeTableLayoutPanel1.Controls.Add(this.ButtonX1, 4, 4);
            this.beeTableLayoutPanel1.Controls.Add(this.dialogControls.ActionButton, 3, 4);
            this.beeTableLayoutPanel1.Controls.Add(this.label4, 1, 2);
            this.beeTableLayoutPanel1.Controls.Add(this.dialogControls.TitleLabel, 1, 1);
            this.beeTableLayoutPanel1.Controls.Add(this.dialogControls.NameTextBox, 2, 1);
            this.beeTableLayoutPanel1.Controls.Add(this.dialogControls.ValueTextBox, 2, 2);
            this.beeTableLayoutPanel1.Name = BrokerCostsWizardForm.DecodeString(1329796998, '"', 6);
            // 
            // ContentPanel
            // 
            this.dialogControls.ContentPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.dialogControls.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dialogControls.ContentPanel.Controls.Add(this.beeTableLayoutPanel1);
            this.dialogControls.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.dialogControls.ContentPanel, DataFeedForm.DecodeString(7, 13L, 1083097477));
            this.dialogControls.ContentPanel.Name = DataFeedForm.DecodeString(3, 3L, 1083097473);
            this.dialogControls.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.dialogControls.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dialogControls.ContentPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dialogControls.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.dialogControls.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dialogControls.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.dialogControls.ContentPanel.Style.GradientAngle = 90;
            // 
            // OrderEntryPanel
            // 
            resources.ApplyResources(this, DataFeedForm.DecodeString(7, 1L, 1083098745));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dialogControls.ContentPanel);
            this.Name = SymbolManager2.DataManagerExt.ResolveText(1, 12, null, 62026587);
            this.Enter += new System.EventHandler(this.OrderEntryPanel_Enter);
            this.beeTableLayoutPanel1.ResumeLayout(false);
            this.beeTableLayoutPanel1.PerformLayout();
            this.dialogControls.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds two integers with no constructor or checks, so nothing keeps Lower at or below
        /// Upper.
        /// </summary>
        internal sealed class BoundsPair
        {
            internal int Lower;
            internal int Upper;
        }

        /// <summary>
        /// Carries references to wizard pages, labels, grid columns, a check box and panels; the
        /// class creates none of them, so each stays null until something assigns it.
        /// </summary>
        internal sealed class PanelControls
        {
            internal DevComponents.DotNetBar.WizardPage FirstPage;
            internal System.Windows.Forms.Label FirstLabel;
            internal System.Windows.Forms.Label SecondLabel;
            internal System.Windows.Forms.Label ThirdLabel;
            internal DevComponents.DotNetBar.WizardPage SecondPage;
            internal System.Windows.Forms.Label FourthLabel;
            internal System.Windows.Forms.Label FifthLabel;
            internal System.Windows.Forms.Label SixthLabel;
            internal System.Windows.Forms.Label SeventhLabel;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn NameColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn ValueColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn TotalColumn;
            internal DevComponents.DotNetBar.Controls.CheckBoxX EnabledCheck;
            internal beeUI.beeTableLayoutPanel MainLayout;
            internal DevComponents.DotNetBar.PanelEx LeftPanel;
            internal DevComponents.DotNetBar.PanelEx RightPanel;
        }
    }
}
