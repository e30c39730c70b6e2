/*
 * Provides a WinForms panel where a title and a second text value are edited and then written to
 * the database through ConnectionHolder.Connection2. Callers fill TitleText and EditorText, set
 * RowCount and call RefreshTitle to show the values before the user acts. The action button checks
 * the connection and both boxes. It then runs one of three parameterised commands inside a
 * POTransaction, chosen by RowCount and FeatureFlags. Completed is raised only after a commit,
 * while the cancel button raises SettingsChanged.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace SecurityGrid
{
    internal sealed class ConnectionSettingsPanel : UserControl
    {
        /// <summary>
        /// Chooses the save path in ActionButton_Click: a value above zero goes to the branch that
        /// binds it as an Int32 parameter, while zero or a negative value goes to the branch that
        /// binds the user's SymbolManagerID instead.
        /// </summary>
        public int RowCount;
        /// <summary>
        /// Holds values only until RefreshTitle copies them into the boxes; the save reads the
        /// boxes, so later edits to these fields are not saved.
        /// </summary>
        public string TitleText;
        public string EditorText;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX BtnCancel;
        private DevComponents.DotNetBar.ButtonX ActionButton;
        private System.Windows.Forms.Label LblEditor;
        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.ToolTip ToolTipHints;
        private DevComponents.DotNetBar.Controls.TextBoxX TxtTitle;
        private DevComponents.DotNetBar.Controls.TextBoxX TxtEditor;
        private beeUI.beeTableLayoutPanel LayoutPanel;
        private DevComponents.DotNetBar.PanelEx PnlMain;

        public event EventHandler SettingsChanged;

        /// <summary>
        /// Raised only when the save's transaction commits; a failed validation, a closed
        /// connection or an exception leaves it silent.
        /// </summary>
        public event EventHandler Completed;

        public ConnectionSettingsPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overwrites whatever the user has typed, so calling it after editing discards those
        /// edits.
        /// </summary>
        public void RefreshTitle()
        {
            TxtTitle.Text = TitleText;
            TxtEditor.Text = EditorText;
        }

        private void ActionButton_Click(object sender, EventArgs e)
        {
            // A missing or unopened connection ends the click silently, with no message and no
            // event, so the panel seems to do nothing.
            if (global::ConnectionHolder.Connection2 == null)
                return;
            if (global::ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

            // Both checks test only for zero length, so a value made only of spaces passes; each
            // failure shows an error dialog and moves focus back to the empty box.
            if (TxtTitle.Text.Length < 1)
            {
                beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.GetErrorTitle(), SymbolManager2.Resources.Forms.FormCurrencies.GetNameRequiredText(), true, null);
                TxtTitle.Focus();
                return;
            }
            if (TxtEditor.Text.Length < 1)
            {
                beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.GetErrorTitle(), SymbolManager2.Resources.Forms.FormCurrencies.GetValueRequiredText(), true, null);
                TxtEditor.Focus();
                return;
            }

            // Starts true so that a branch finishing without an exception counts as saved; only
            // the catch blocks clear it.
            bool saved = true;
            if (RowCount > 0)
            {
                using (POTransaction transaction = new POTransaction(global::ConnectionHolder.Connection2))
                {
                    try
                    {
                        // With RowCount = 5 and the flag on, three parameters are bound: title,
                        // editor text and 5. With the flag off, a fourth Int32 from
                        // CommissionEditor.GetManagerId() is added and a different command text is
                        // used.
                        if (FeatureFlags.IsEnabled())
                        {
                            using (MySqlCommand command = new MySqlCommand(BrokersForm.DecodeLookupString(2, 509997954, null), global::ConnectionHolder.Connection2))
                            {
                                command.Parameters.Add(BrokersForm.DecodeLookupString(2, 509994031, null), MySqlDbType.VarChar).Value = TxtTitle.Text;
                                command.Parameters.Add(LegendForm.DecodeStringAlt(4L, 5, 0, 1476781017), MySqlDbType.VarChar).Value = TxtEditor.Text;
                                command.Parameters.Add(SymbolManager2.Resources.Forms.FormSectors.DecodeText(8, null, typeof(SymbolManager2.Forms.FrmConnectDataFeed.Marker), 1750130648), MySqlDbType.Int32).Value = RowCount;
                                command.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeString(174621744, 0, null), global::ConnectionHolder.Connection2))
                            {
                                command.Parameters.Add(BrokersForm.DecodeLookupString(4, 509994025, null), MySqlDbType.VarChar).Value = TxtTitle.Text;
                                command.Parameters.Add(LegendForm.DecodeStringAlt(15L, 26, 7, 1476781022), MySqlDbType.VarChar).Value = TxtEditor.Text;
                                command.Parameters.Add(SymbolManager2.Resources.Forms.FormSectors.DecodeText(2, null, typeof(BrokerGridForm), 1750130642), MySqlDbType.Int32).Value = RowCount;
                                command.Parameters.Add(LegendForm.DecodeString(174625489, 5, null), MySqlDbType.Int32).Value = CommissionEditor.GetManagerId();
                                command.ExecuteNonQuery();
                            }
                        }
                        // Commit runs only after ExecuteNonQuery returns; any exception skips it
                        // and reaches the rollback below.
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rolls back, logs the exception and shows its extended message, then
                        // clears saved so Completed is not raised; the panel stays open with the
                        // user's text intact.
                        transaction.Rollback();
                        saved = false;
                        zalneBex.Logger.SymbolManager.Error(ex);
                        beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.GetErrorTitle(), calneVo.Extensions.ExtendedMessage(ex, -1), true, null);
                    }
                }
            }
            else
            {
                // Runs for RowCount of zero or less: with RowCount = 0 the command binds
                // SymbolManagerID, title and editor text, and it binds no RowCount parameter.
                using (POTransaction transaction = new POTransaction(global::ConnectionHolder.Connection2))
                {
                    try
                    {
                        using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeStringAlt(15L, 27, 8, 1476788162), global::ConnectionHolder.Connection2))
                        {
                            command.Parameters.Add(LegendForm.DecodeString(174625491, 7, null), MySqlDbType.Int32).Value = calneVo.UserInfo.SymbolManagerID;
                            command.Parameters.Add(BrokersForm.DecodeLookupString(5, 509994024, null), MySqlDbType.VarChar).Value = TxtTitle.Text;
                            command.Parameters.Add(LegendForm.DecodeStringAlt(12L, 23, 3, 1476781018), MySqlDbType.VarChar).Value = TxtEditor.Text;
                            command.ExecuteNonQuery();
                        }
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        saved = false;
                        zalneBex.Logger.SymbolManager.Error(ex);
                        beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.GetErrorTitle(), calneVo.Extensions.ExtendedMessage(ex, -1), true, null);
                    }
                }
            }

            if (saved)
                Completed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises only SettingsChanged; it does not clear the boxes or roll anything back, because
        /// no transaction is open here.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            SettingsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Puts the cursor in the title box whenever focus enters the panel.
        /// </summary>
        private void ConnectionSettingsPanel_Enter(object sender, EventArgs e)
        {
            TxtTitle.Focus();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources: both labels sit in column 1 (rows 1 and 2), both text
        /// boxes in column 2 spanning three columns, and the action and cancel buttons in columns 3
        /// and 4 of row 4. The whole grid is hosted in PnlMain.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionSettingsPanel));
            this.BtnCancel = new DevComponents.DotNetBar.ButtonX();
            this.ActionButton = new DevComponents.DotNetBar.ButtonX();
            this.LblEditor = new System.Windows.Forms.Label();
            this.LblTitle = new System.Windows.Forms.Label();
            this.ToolTipHints = new System.Windows.Forms.ToolTip(this.components);
            this.TxtTitle = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TxtEditor = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.PnlMain = new DevComponents.DotNetBar.PanelEx();
            this.LayoutPanel.SuspendLayout();
            this.PnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, LegendForm.DecodeString(174625004, 8, null));
            this.BtnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnCancel.Name = LegendForm.DecodeString(174624994, 6, null);
            this.BtnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ToolTipHints.SetToolTip(this.BtnCancel, resources.GetString(SymbolManager2.Resources.Forms.FormSectors.DecodeText(8, null, typeof(FuturesSymbolEditForm.FuturesChainLoader), 1750124502)));
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // ActionButton
            // 
            resources.ApplyResources(this.ActionButton, PurchaseOrderPanel.ReadTableString(3, 2, typeof(OnSaveClick.MarketColumnMarker), 1009690406));
            this.ActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ActionButton.Name = PurchaseOrderPanel.ReadTableString(10, 2, typeof(BrokerGridForm.ScheduleEntry), 1009690406);
            this.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ToolTipHints.SetToolTip(this.ActionButton, resources.GetString(BrokersForm.DecodeLookupString(1, 509998016, null)));
            this.ActionButton.Click += new System.EventHandler(this.ActionButton_Click);
            // 
            // LblEditor
            // 
            resources.ApplyResources(this.LblEditor, SymbolManager2.Resources.Forms.FormSectors.DecodeText(0, null, typeof(CommissionForm), 1750129936));
            this.LblEditor.Name = SymbolManager2.Resources.Forms.FormSectors.DecodeText(3, null, typeof(BrokerGridPanel.KindFilter), 1750129939);
            this.ToolTipHints.SetToolTip(this.LblEditor, resources.GetString(BrokersForm.DecodeLookupString(3, 509997878, null)));
            // 
            // LblTitle
            // 
            resources.ApplyResources(this.LblTitle, CommissionForm.DecodeText(4, 'Ï', 659077098, 8));
            this.LblTitle.Name = CommissionForm.DecodeText(9, '²', 659077090, 0);
            this.ToolTipHints.SetToolTip(this.LblTitle, resources.GetString(SymbolManager2.Resources.Forms.FormSectors.DecodeText(2, null, typeof(SymbolManager2.Resources.Forms.FormLegend), 1750124576)));
            // 
            // TxtTitle
            // 
            resources.ApplyResources(this.TxtTitle, PurchaseOrderPanel.ReadTableString(4, 5, typeof(DataGridPanel.ColumnId), 1009693380));
            this.TxtTitle.Border.Class = PurchaseOrderPanel.ReadTableString(11, 6, typeof(StringHelpers.Marker), 1009689261);
            this.TxtTitle.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TxtTitle.ButtonCustom.DisplayPosition = ((int)(resources.GetObject(PurchaseOrderPanel.ReadTableString(13, 0, typeof(SecuritiesPanel.ResourceKey), 1009695526))));
            this.TxtTitle.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject(LegendForm.DecodeString(174622091, 5, null))));
            this.TxtTitle.ButtonCustom.Text = resources.GetString(LegendForm.DecodeStringAlt(8L, 7, 0, 1476788155));
            this.TxtTitle.ButtonCustom.Tooltip = resources.GetString(SymbolManager2.Resources.Forms.FormSectors.DecodeText(1, null, typeof(BrokerGridPanel.EntryListHolder), 1750124491));
            this.TxtTitle.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject(LegendForm.DecodeStringAlt(7L, 18, 7, 1476788135))));
            this.TxtTitle.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject(PurchaseOrderPanel.ReadTableString(7, 3, typeof(SymbolManager2.Resources.Forms.FormIBContractID), 1009695691))));
            this.TxtTitle.ButtonCustom2.Text = resources.GetString(LegendForm.DecodeString(174622116, 2, null));
            this.TxtTitle.ButtonCustom2.Tooltip = resources.GetString(CommissionForm.DecodeText(20, '\u0085', 659074067, 6));
            this.LayoutPanel.SetColumnSpan(this.TxtTitle, 3);
            this.TxtTitle.Name = PurchaseOrderPanel.ReadTableString(13, 4, typeof(DataGridPanel), 1009693381);
            this.TxtTitle.PreventEnterBeep = true;
            this.ToolTipHints.SetToolTip(this.TxtTitle, resources.GetString(PurchaseOrderPanel.ReadTableString(10, 5, typeof(BrokerGridPanel.DbEntryLoader), 1009695718)));
            // 
            // TxtEditor
            // 
            resources.ApplyResources(this.TxtEditor, LegendForm.DecodeStringAlt(8L, 23, 2, 1476783255));
            this.TxtEditor.Border.Class = PurchaseOrderPanel.ReadTableString(0, 1, typeof(LegendForm), 1009689258);
            this.TxtEditor.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TxtEditor.ButtonCustom.DisplayPosition = ((int)(resources.GetObject(LegendForm.DecodeString(174622140, 2, null))));
            this.TxtEditor.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject(LegendForm.DecodeStringAlt(9L, 7, 4, 1476788033))));
            this.TxtEditor.ButtonCustom.Text = resources.GetString(PurchaseOrderPanel.ReadTableString(9, 2, typeof(SymbolManager2.Resources.Forms.FormSectors), 1009695724));
            this.TxtEditor.ButtonCustom.Tooltip = resources.GetString(BrokersForm.DecodeLookupString(2, 509997867, null));
            this.TxtEditor.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject(PurchaseOrderPanel.ReadTableString(1, 8, typeof(SymbolEditForm), 1009695631))));
            this.TxtEditor.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject(LegendForm.DecodeString(174622170, 6, null))));
            this.TxtEditor.ButtonCustom2.Text = resources.GetString(LegendForm.DecodeStringAlt(10L, 23, 8, 1476788069));
            this.TxtEditor.ButtonCustom2.Tooltip = resources.GetString(SymbolManager2.Resources.Forms.FormSectors.DecodeText(3, null, typeof(LegendForm), 1750124535));
            this.LayoutPanel.SetColumnSpan(this.TxtEditor, 3);
            this.TxtEditor.Name = LegendForm.DecodeStringAlt(6L, 16, 0, 1476783253);
            this.TxtEditor.PreventEnterBeep = true;
            this.ToolTipHints.SetToolTip(this.TxtEditor, resources.GetString(LegendForm.DecodeString(174622194, 7, null)));
            // 
            // LayoutPanel
            // 
            resources.ApplyResources(this.LayoutPanel, PurchaseOrderPanel.ReadTableString(3, 2, typeof(SymbolManager2.Resources.Forms.FormLegend), 1009693240));
            this.LayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.LayoutPanel.Controls.Add(this.BtnCancel, 4, 4);
            this.LayoutPanel.Controls.Add(this.ActionButton, 3, 4);
            this.LayoutPanel.Controls.Add(this.LblEditor, 1, 2);
            this.LayoutPanel.Controls.Add(this.LblTitle, 1, 1);
            this.LayoutPanel.Controls.Add(this.TxtTitle, 2, 1);
            this.LayoutPanel.Controls.Add(this.TxtEditor, 2, 2);
            this.LayoutPanel.Name = PurchaseOrderPanel.ReadTableString(3, 5, typeof(CommissionEditorForm), 1009693247);
            this.ToolTipHints.SetToolTip(this.LayoutPanel, resources.GetString(LegendForm.DecodeStringAlt(12L, 31, 1, 1476787988)));
            // 
            // PnlMain
            // 
            resources.ApplyResources(this.PnlMain, BrokersForm.DecodeLookupString(4, 509993407, null));
            this.PnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.PnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PnlMain.Controls.Add(this.LayoutPanel);
            this.PnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.PnlMain.Name = BrokersForm.DecodeLookupString(8, 509993395, null);
            this.PnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PnlMain.Style.GradientAngle = 90;
            this.ToolTipHints.SetToolTip(this.PnlMain, resources.GetString(LegendForm.DecodeString(174621957, 3, null)));
            // 
            // ConnectionSettingsPanel
            // 
            resources.ApplyResources(this, LegendForm.DecodeString(174625574, 0, null));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PnlMain);
            this.Name = LegendForm.DecodeStringAlt(0L, 23, 0, 1476787968);
            this.ToolTipHints.SetToolTip(this, resources.GetString(SymbolManager2.Resources.Forms.FormSectors.DecodeText(2, null, typeof(OptionChainForm2.ChainApplier), 1750124445)));
            this.Enter += new System.EventHandler(this.ConnectionSettingsPanel_Enter);
            this.LayoutPanel.ResumeLayout(false);
            this.LayoutPanel.PerformLayout();
            this.PnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Groups ribbon controls, an index and a security-details control as plain fields with no
        /// behaviour; the empty constructor leaves every reference null and Index zero.
        /// </summary>
        internal sealed class RibbonHost
        {
            internal int Index;
            internal DevComponents.DotNetBar.RibbonControl Ribbon;
            internal DevComponents.DotNetBar.RibbonPanel Panel;
            internal DevComponents.DotNetBar.RibbonBar MainBar;
            internal DevComponents.DotNetBar.ItemContainer MainContainer;
            internal DevComponents.DotNetBar.ButtonItem MainButton;
            internal DevComponents.DotNetBar.RibbonBar SecondaryBar;
            internal DevComponents.DotNetBar.ItemContainer SecondaryContainer;
            internal DevComponents.DotNetBar.ButtonItem SecondaryButton;
            internal SymbolManager2.CtlSecurityDetailsVirtual SecurityDetails;

            internal RibbonHost()
            {
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime choose the field order and packing, so code that
        /// depends on the struct's memory layout cannot rely on the declared order.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct LabelSet
        {
            internal DevComponents.DotNetBar.PanelEx HeaderPanel;
            internal System.Windows.Forms.Label FirstLabel;
            internal System.Windows.Forms.Label SecondLabel;
            internal System.Windows.Forms.Label ThirdLabel;
            internal System.Windows.Forms.Label FourthLabel;
            internal System.Windows.Forms.Label FifthLabel;
            internal DevComponents.DotNetBar.Controls.TextBoxX InputBox;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx FirstCombo;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx SecondCombo;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ThirdCombo;
            internal DevComponents.DotNetBar.ButtonX BrowseButton;
            internal System.Windows.Forms.Label SixthLabel;
            internal System.Windows.Forms.Label SeventhLabel;
        }
    }
}
