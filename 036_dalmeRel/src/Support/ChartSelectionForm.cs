/*
 * Lays out a fixed-size dialog with two numeric inputs, a combo box, labels and buttons in a table
 * panel, and wires the combo's selection change and the browse and OK clicks to handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using lorreRia;
using beeUI;

namespace Support
{
    internal sealed partial class ChartSelectionForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ChartSelectionForm));
            this.dialogParts.panelEx = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.barsCountInput = new DevComponents.Editors.IntegerInput();
            this.integerInputHigh = new DevComponents.Editors.IntegerInput();
            this.cmbWatchlist = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblWatchlist = new System.Windows.Forms.Label();
            this.btnBrowse = new DevComponents.DotNetBar.ButtonX();
            this.intervalLabel = new System.Windows.Forms.Label();
            this.lblStartValue = new System.Windows.Forms.Label();
            this.barsCountLabel = new System.Windows.Forms.Label();
            this.lblMinValue = new System.Windows.Forms.Label();
            this.lblMaxValue = new System.Windows.Forms.Label();
            this.actionButton = new DevComponents.DotNetBar.ButtonX();
            this.dialogParts.buttonX = new DevComponents.DotNetBar.ButtonX();
            this.dialogParts.styleManagerAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.dialogParts.panelEx.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.barsCountInput).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.integerInputHigh).BeginInit();
            base.SuspendLayout();
            this.dialogParts.panelEx.CanvasColor = System.Drawing.Color.Empty;
            this.dialogParts.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dialogParts.panelEx.Controls.Add(this.layoutPanel);
            this.dialogParts.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            componentResourceManager.ApplyResources(this.dialogParts.panelEx, "pnlMoneyManagementSettings");
            this.dialogParts.panelEx.Name = "pnlMoneyManagementSettings";
            this.dialogParts.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.dialogParts.panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dialogParts.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.dialogParts.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dialogParts.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.dialogParts.panelEx.Style.GradientAngle = 90;
            componentResourceManager.ApplyResources(this.layoutPanel, "tlpMoneyManagementSettings");
            this.layoutPanel.Controls.Add(this.barsCountInput, 2, 5);
            this.layoutPanel.Controls.Add(this.integerInputHigh, 2, 4);
            this.layoutPanel.Controls.Add(this.cmbWatchlist, 2, 3);
            this.layoutPanel.Controls.Add(this.lblWatchlist, 2, 2);
            this.layoutPanel.Controls.Add(this.btnBrowse, 2, 1);
            this.layoutPanel.Controls.Add(this.intervalLabel, 1, 5);
            this.layoutPanel.Controls.Add(this.lblStartValue, 1, 4);
            this.layoutPanel.Controls.Add(this.barsCountLabel, 1, 3);
            this.layoutPanel.Controls.Add(this.lblMinValue, 1, 2);
            this.layoutPanel.Controls.Add(this.lblMaxValue, 1, 1);
            this.layoutPanel.Controls.Add(this.actionButton, 2, 8);
            this.layoutPanel.Controls.Add(this.dialogParts.buttonX, 3, 8);
            this.layoutPanel.Name = "tlpMoneyManagementSettings";
            this.barsCountInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.barsCountInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barsCountInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.barsCountInput, 2);
            componentResourceManager.ApplyResources(this.barsCountInput, "inputMoneyManagementRiskLimit");
            this.barsCountInput.MinValue = 5;
            this.barsCountInput.Name = "inputMoneyManagementRiskLimit";
            this.barsCountInput.ShowUpDown = true;
            this.barsCountInput.Value = 250;
            dalmeRel.Properties.Resources.SetValueChangedTrigger<DevComponents.Editors.NumericInputBase>(this.barsCountInput, (DevComponents.Editors.eTriggerType)2, '\u0338', 806);
            this.integerInputHigh.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputHigh.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputHigh.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.integerInputHigh, 2);
            componentResourceManager.ApplyResources(this.integerInputHigh, "inputMoneyManagementUnitSize");
            this.integerInputHigh.MinValue = 1;
            this.integerInputHigh.Name = "inputMoneyManagementUnitSize";
            this.integerInputHigh.ShowUpDown = true;
            this.integerInputHigh.Value = 1;
            dalmeRel.Properties.Resources.SetValueChangedTrigger<DevComponents.Editors.NumericInputBase>(this.integerInputHigh, (DevComponents.Editors.eTriggerType)2, '\u02B3', 685);
            this.layoutPanel.SetColumnSpan(this.cmbWatchlist, 2);
            this.cmbWatchlist.DisplayMember = "Text";
            componentResourceManager.ApplyResources(this.cmbWatchlist, "cmbMoneyManagementMethod");
            this.cmbWatchlist.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbWatchlist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWatchlist.FormattingEnabled = true;
            this.cmbWatchlist.Name = "cmbMoneyManagementMethod";
            this.cmbWatchlist.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbWatchlist.SelectedIndexChanged += new System.EventHandler(OnPeriodicityChanged);
            componentResourceManager.ApplyResources(this.lblWatchlist, "lblMoneyManagementMaximumInvestment");
            this.layoutPanel.SetColumnSpan(this.lblWatchlist, 2);
            dalmeRel.Resources.frmWatchlistMoneyManagement.ApplyAmbientSettings<DevComponents.DotNetBar.StyleManagerAmbient, System.Windows.Forms.Control>(this.dialogParts.styleManagerAmbient, this.lblWatchlist, (DevComponents.DotNetBar.eAmbientSettings)3, '\u008D', 144);
            this.lblWatchlist.ForeColor = System.Drawing.Color.FromArgb(255, 223, 127);
            this.lblWatchlist.Name = "lblMoneyManagementMaximumInvestment";
            this.btnBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.layoutPanel.SetColumnSpan(this.btnBrowse, 2);
            componentResourceManager.ApplyResources(this.btnBrowse, "pictAlgoTraderMoneyManagementResetSettings");
            this.btnBrowse.Name = "pictMoneyManagementResetSettings";
            this.btnBrowse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBrowse.Click += new System.EventHandler(OnLoadSymbolClick);
            componentResourceManager.ApplyResources(this.intervalLabel, "lblMoneyManagementRiskLimit");
            this.intervalLabel.Name = "lblMoneyManagementRiskLimit";
            componentResourceManager.ApplyResources(this.lblStartValue, "lblMoneyManagementMethod");
            this.lblStartValue.Name = "lblMoneyManagementMethod";
            componentResourceManager.ApplyResources(this.barsCountLabel, "lblstringMethod");
            this.barsCountLabel.Name = "lblMoneyManagementUnitSize";
            componentResourceManager.ApplyResources(this.lblMinValue, "lblMoneyManagementAvailableBuyingPower");
            this.lblMinValue.Name = "lblMoneyManagementAvailableBuyingPower";
            componentResourceManager.ApplyResources(this.lblMaxValue, "lblWatchlistMoneyManagementTotalEquity");
            this.lblMaxValue.Name = "lblWatchlistMoneyManagementTotalEquity";
            this.actionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(this.actionButton, "btnWeightedMMMoveUp");
            this.actionButton.Name = "btnWeightedMMMoveUp";
            this.actionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.actionButton.Click += new System.EventHandler(OnOkClick);
            this.dialogParts.buttonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.dialogParts.buttonX.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            componentResourceManager.ApplyResources(this.dialogParts.buttonX, "ႰႼ");
            this.dialogParts.buttonX.Name = "ႰႼ";
            this.dialogParts.buttonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            componentResourceManager.ApplyResources(this, "Ⴓ");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.dialogParts.panelEx);
            this.DoubleBuffered = true;
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ႼႰ";
            this.dialogParts.panelEx.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.barsCountInput).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.integerInputHigh).EndInit();
            base.ResumeLayout(false);
        }

        private void RefreshLayout()
        {
            base.Close();
        }

        [System.Security.SecuritySafeCritical]
        static ChartSelectionForm()
        {
            // The static constructor runs once, before the type is first used, so this hook is in
            // place before any instance exists.
            HookResourceResolver();
        }

        internal static System.Reflection.Assembly ResolveAssembly(object e, System.ResolveEventArgs m)
        {
            return (System.Reflection.Assembly)ResolveEmbeddedAssembly(null, 16, 'ñ', 42285, m, 14, "fbf4890f-acc5-4c72-83f6-29f9162c4983", 15L);
        }
    }
}
