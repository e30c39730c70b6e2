/*
 * Sets up the dialog's controls inside a panel and layout grid, and wires combo box selection
 * changes and button clicks to their handlers. A right-click on the panel shows a prompt that can
 * trigger a futures reload. The static constructor registers a resource resolver once per type,
 * before any instance is built. IsAccessAllowed turns a code and mask pair into a permission
 * check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using SymbolManager2;
using SymbolManager2.Resources.Forms;

namespace App.GridEditing
{
    internal sealed partial class BrokerAssignmentForm : MetroForm
    {
        /// <summary>
        /// Layout stays suspended on the panel, grid and form until every control is set up, then
        /// one PerformLayout places the grid cells once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager ComponentResourceManager = new ComponentResourceManager(typeof(BrokerAssignmentForm));
            this.actionContext.Panel = new PanelEx();
            this.layoutPanel = new beeTableLayoutPanel();
            this.SymbolList = new beeCheckBoxList();
            this.actionContext.TitleLabel = new Label();
            this.actionContext.StatusLabel = new Label();
            this.actionContext.UserLabel = new Label();
            this.feedComboBox = new ComboBoxEx();
            this.okButton = new ButtonX();
            this.cancelButton = new ButtonX();
            this.targetComboBox = new ComboBoxEx();
            this.actionContext.ServerLabel = new Label();
            this.actionContext.DatabaseLabel = new Label();
            this.actionContext.VersionLabel = new Label();
            this.brokerComboBox = new ComboBoxEx();
            this.actionContext.OkButton = new ButtonX();
            this.actionContext.CancelButton = new ButtonX();
            this.actionContext.Panel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            this.actionContext.Panel.CanvasColor = Color.Empty;
            this.actionContext.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.actionContext.Panel.Controls.Add(this.layoutPanel);
            this.actionContext.Panel.DisabledBackColor = Color.Empty;
            ComponentResourceManager.ApplyResources(this.actionContext.Panel, DataManagerExt.ResolveText(7, 8, null, 62028819));
            this.actionContext.Panel.Name = DataManagerExt.ResolveText(8, 2, null, 62028828);
            this.actionContext.Panel.Style.Alignment = StringAlignment.Center;
            this.actionContext.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.actionContext.Panel.Style.Border = eBorderType.SingleLine;
            this.actionContext.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.actionContext.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.actionContext.Panel.Style.GradientAngle = 90;
            ComponentResourceManager.ApplyResources(this.layoutPanel, DataManagerExt.ResolveText(7, 5, null, 62028842));
            this.layoutPanel.Controls.Add(this.SymbolList, 3, 4);
            this.layoutPanel.Controls.Add(this.actionContext.TitleLabel, 1, 1);
            this.layoutPanel.Controls.Add(this.actionContext.StatusLabel, 1, 2);
            this.layoutPanel.Controls.Add(this.actionContext.UserLabel, 1, 3);
            this.layoutPanel.Controls.Add(this.feedComboBox, 3, 3);
            this.layoutPanel.Controls.Add(this.okButton, 3, 9);
            this.layoutPanel.Controls.Add(this.cancelButton, 4, 9);
            this.layoutPanel.Controls.Add(this.targetComboBox, 3, 2);
            this.layoutPanel.Controls.Add(this.actionContext.ServerLabel, 1, 4);
            this.layoutPanel.Controls.Add(this.actionContext.DatabaseLabel, 1, 5);
            this.layoutPanel.Controls.Add(this.actionContext.VersionLabel, 1, 7);
            this.layoutPanel.Controls.Add(this.brokerComboBox, 3, 7);
            this.layoutPanel.Controls.Add(this.actionContext.OkButton, 1, 9);
            this.layoutPanel.Controls.Add(this.actionContext.CancelButton, 3, 6);
            this.layoutPanel.Name = DataManagerExt.ResolveText(7, 11, null, 62028842);
            this.SymbolList.Border.Class = BrokerCostsWizardForm.DecodeString(1329798088, '\u0086', 1);
            this.SymbolList.Border.CornerType = eCornerType.Square;
            ConfigureListViewCheckBoxes<ListView>(this.SymbolList, true, '\u0391', 1012);
            this.layoutPanel.SetColumnSpan(this.SymbolList, 2);
            ComponentResourceManager.ApplyResources(this.SymbolList, DataFeedForm.DecodeString(4, 8L, 1083097478));
            this.SymbolList.HeaderStyle = ColumnHeaderStyle.None;
            this.SymbolList.MultiSelect = false;
            this.SymbolList.Name = DataFeedForm.DecodeString(7, 4L, 1083097477);
            this.layoutPanel.SetRowSpan(this.SymbolList, 2);
            ConfigureListViewCheckBoxes<ListView>(this.SymbolList, false, '\u01A7', 449);
            this.SymbolList.View = View.Details;
            ComponentResourceManager.ApplyResources(this.actionContext.TitleLabel, MainForm2.DecodeString(null, 29, 1025423864, 6));
            this.layoutPanel.SetColumnSpan(this.actionContext.TitleLabel, 4);
            this.actionContext.TitleLabel.Name = MainForm2.DecodeString(null, 25, 1025423868, 2);
            ComponentResourceManager.ApplyResources(this.actionContext.StatusLabel, BrokerCostsWizardForm.DecodeString(1329795980, '\u00A3', 1));
            this.layoutPanel.SetColumnSpan(this.actionContext.StatusLabel, 2);
            this.actionContext.StatusLabel.Name = BrokerCostsWizardForm.DecodeString(1329795978, '!', 7);
            ComponentResourceManager.ApplyResources(this.actionContext.UserLabel, CtlSecurityDetailsVirtual.DecodeString(2069683040, 14, 27, 2));
            this.layoutPanel.SetColumnSpan(this.actionContext.UserLabel, 2);
            this.actionContext.UserLabel.Name = CtlSecurityDetailsVirtual.DecodeString(2069683043, 4, 8, 1);
            this.layoutPanel.SetColumnSpan(this.feedComboBox, 2);
            this.feedComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219244, '{', 6);
            ComponentResourceManager.ApplyResources(this.feedComboBox, CtlSecurityDetailsVirtual.DecodeString(2069683530, 19, 8, 4));
            this.feedComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.feedComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.feedComboBox.FormattingEnabled = true;
            this.feedComboBox.Name = CtlSecurityDetailsVirtual.DecodeString(2069683535, 9, 1, 1);
            this.feedComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            this.feedComboBox.SelectedIndexChanged += new EventHandler(RefreshOnLoad);
            this.okButton.AccessibleRole = AccessibleRole.PushButton;
            ComponentResourceManager.ApplyResources(this.okButton, DataManagerExt.ResolveText(5, 9, null, 62028462));
            this.okButton.Name = DataManagerExt.ResolveText(8, 15, null, 62028451);
            this.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.okButton.Click += new EventHandler(SaveAssignments);
            this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            ComponentResourceManager.ApplyResources(this.cancelButton, FormWizardCommissioni.DecodeString(235220528, '7', 1));
            this.cancelButton.Name = FormWizardCommissioni.DecodeString(235220531, '\u0094', 2);
            this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.layoutPanel.SetColumnSpan(this.targetComboBox, 2);
            this.targetComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219240, '}', 2);
            ComponentResourceManager.ApplyResources(this.targetComboBox, CtlSecurityDetailsVirtual.DecodeString(2069683537, 29, 2, 4));
            this.targetComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.targetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.targetComboBox.FormattingEnabled = true;
            ((Control)this.targetComboBox).Name = CtlSecurityDetailsVirtual.DecodeString(2069683540, 20, 8, 1);
            this.targetComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            ((ComboBox)this.targetComboBox).SelectedIndexChanged += new EventHandler(HandleFilterToggle);
            ComponentResourceManager.ApplyResources((object)this.actionContext.ServerLabel, FormWizardCommissioni.DecodeString(235219280, '\u00F9', 5));
            this.layoutPanel.SetColumnSpan((Control)this.actionContext.ServerLabel, 2);
            ((Control)this.actionContext.ServerLabel).Name = FormWizardCommissioni.DecodeString(235219282, '\u00B0', 7);
            ComponentResourceManager.ApplyResources((object)this.actionContext.DatabaseLabel, CtlSecurityDetailsVirtual.DecodeString(2069683521, 16, 9, 2));
            this.layoutPanel.SetColumnSpan((Control)this.actionContext.DatabaseLabel, 2);
            ((Control)this.actionContext.DatabaseLabel).Name = CtlSecurityDetailsVirtual.DecodeString(2069683526, 6, 16, 5);
            ComponentResourceManager.ApplyResources((object)this.actionContext.VersionLabel, ComboBoxHelpers.GetCachedString('\u00A9', 8, 1185773670, null));
            this.layoutPanel.SetColumnSpan((Control)this.actionContext.VersionLabel, 2);
            ((Control)this.actionContext.VersionLabel).Name = ComboBoxHelpers.GetCachedString('\u00E2', 8, 1185773670, null);
            this.layoutPanel.SetColumnSpan((Control)this.brokerComboBox, 2);
            this.brokerComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219240, '\u00B3', 2);
            ComponentResourceManager.ApplyResources((object)this.brokerComboBox, ComboBoxHelpers.GetCachedString('\u00B5', 8, 1185773667, null));
            this.brokerComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.brokerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.brokerComboBox.FormattingEnabled = true;
            ((Control)this.brokerComboBox).Name = ComboBoxHelpers.GetCachedString('\u00A3', 2, 1185773673, null);
            this.brokerComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            ((Control)this.actionContext.OkButton).AccessibleRole = AccessibleRole.PushButton;
            ComponentResourceManager.ApplyResources((object)this.actionContext.OkButton, BrokerCostsWizardForm.DecodeString(1329798060, '4', 8));
            ((Control)this.actionContext.OkButton).Name = BrokerCostsWizardForm.DecodeString(1329798048, '\u0095', 4);
            ((PopupItemControl)this.actionContext.OkButton).Style = eDotNetBarStyle.StyleManagerControlled;
            ((Control)this.actionContext.OkButton).Click += new EventHandler(LoadFuturesSymbols);
            ((Control)this.actionContext.CancelButton).AccessibleRole = AccessibleRole.PushButton;
            this.layoutPanel.SetColumnSpan((Control)this.actionContext.CancelButton, 2);
            ComponentResourceManager.ApplyResources((object)this.actionContext.CancelButton, CtlSecurityDetailsVirtual.DecodeString(2069683040, 22, 5, 7));
            ((Control)this.actionContext.CancelButton).Name = CtlSecurityDetailsVirtual.DecodeString(2069683044, 20, 7, 3);
            ((PopupItemControl)this.actionContext.CancelButton).Style = eDotNetBarStyle.StyleManagerControlled;
            ((Control)this.actionContext.CancelButton).Click += new EventHandler(OnSearchClick);
            ComponentResourceManager.ApplyResources((object)this, DataFeedForm.DecodeString(1, 8L, 1083098751));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add((Control)this.actionContext.Panel);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = DataManagerExt.ResolveText(7, 4, null, 62028457);
            ((Control)this.actionContext.Panel).ResumeLayout(false);
            ((Control)this.layoutPanel).ResumeLayout(false);
            ((Control)this.layoutPanel).PerformLayout();
            base.ResumeLayout(false);
        }

        private void OnPanelMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            int result = DataFeedWizardForm.ShowTaskDialogResult<string, IWin32Window, string, string, string, string>(
                SymbolManager2.Resources.NewSecurities.Common.GetSummaryText(),
                SymbolManager2.Resources.NewSecurities.Common.GetStatusText(),
                new string[]
                {
                    SymbolManager2.Resources.Forms.Common.ResourceText51(),
                    SymbolManager2.Resources.Forms.Common.ResourceText40()
                },
                null,
                DataManagerExt.ResolveText(0, 4, null, 62028507),
                DataManagerExt.ResolveText(2, 9, null, 62028505),
                false,
                DataManagerExt.ResolveText(7, 1, null, 62028508),
                '\u0156',
                323);
            // Only a result of 100 reloads; any other result leaves the form as it is.
            if (result == 100)
            {
                ReloadFutures2(null, null);
            }
        }

        [SecuritySafeCritical]
        static BrokerAssignmentForm()
        {
            FuturesSymbolDialog.RegisterResourceResolver();
        }

        [SecuritySafeCritical]
        internal static bool IsAccessAllowed(short code, short mask)
        {
            // XOR then minus one picks the check: code 3 with mask 2 gives 1, minus 1 is case 0,
            // the admin check; a result of 2 gives case 1, the 64-bit check; anything else returns
            // false.
            switch ((code ^ mask) - 1)
            {
                case 0:
                    return UserInfo.Admin;
                case 1:
                    return Environment.Is64BitProcess;
                default:
                    return false;
            }
        }
    }
}
