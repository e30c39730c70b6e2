/*
 * Shows a modal dialog that asks for one amount, starts it at the constructor's value and hands it
 * back through Amount. Accept closes the dialog with OK only when ControlHelper.ValidatePrice
 * passes and the amount is above double.Epsilon; otherwise the dialog stays open and shows no
 * message. Cancel closes it with Cancel. The nested SelectionControls and PriceState classes only
 * hold fields and have no behaviour here.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using beeUI;
using calneVo;
using DevComponents.DotNetBar;

namespace DataFeed.Selections
{
    public partial class FrmSplitAmount : MetroForm
    {
        public double Amount
        {
            get
            {
                // Reads the control directly, so after a cancelled dialog this still returns
                // whatever value was last entered.
                return this.doubleInputAmount.Value;
            }
        }

        public FrmSplitAmount(double initialValue = 0.0)
        {
            this.InitializeComponent();

            var iconFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Application.ico");

            // The icon is optional; if the file is missing, the form keeps its default icon.
            if (File.Exists(iconFile))
            {
                this.Icon = new Icon(iconFile);
            }

            this.doubleInputAmount.Value = initialValue;
            beeUI.Globals.SetupNavigationKeys(new Control[] { this.doubleInputAmount }, Cancel_Click, Accept_Click);
        }

        private void Accept_Click(object sender, EventArgs e)
        {
            var amount = this.doubleInputAmount.Value;

            // The Epsilon test rejects zero and negative values, so 0.00 keeps the dialog open
            // while 0.01 closes it with OK.
            if (ControlHelper.ValidatePrice(amount) && amount > double.Epsilon)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            // The buttonCancel click is not wired to this handler; it closes the dialog through
            // the DialogResult that InitializeComponent sets on the button.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSplitAmount));
            this.panelClient = new DevComponents.DotNetBar.PanelEx();
            this.buttonsPanel = new beeUI.beeTableLayoutPanel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.doubleInputAmount = new beeUI.beeDoubleInput();
            this.buttonOk = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.panelClient.SuspendLayout();
            this.buttonsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputAmount)).BeginInit();
            this.SuspendLayout();
            // 
            // panelClient
            // 
            resources.ApplyResources(this.panelClient, "panelClient");
            this.panelClient.CanvasColor = System.Drawing.Color.Empty;
            this.panelClient.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelClient.Controls.Add(this.buttonsPanel);
            this.panelClient.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelClient.Name = "panelClient";
            this.panelClient.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelClient.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelClient.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelClient.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelClient.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelClient.Style.GradientAngle = 90;
            // 
            // buttonsPanel
            // 
            resources.ApplyResources(this.buttonsPanel, "buttonsPanel");
            this.buttonsPanel.Controls.Add(this.labelInfo, 1, 1);
            this.buttonsPanel.Controls.Add(this.doubleInputAmount, 2, 1);
            this.buttonsPanel.Controls.Add(this.buttonOk, 2, 3);
            this.buttonsPanel.Controls.Add(this.buttonCancel, 3, 3);
            this.buttonsPanel.Name = "buttonsPanel";
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.Name = "labelInfo";
            // 
            // doubleInputAmount
            // 
            resources.ApplyResources(this.doubleInputAmount, "doubleInputAmount");
            this.doubleInputAmount.AutoOverwrite = true;
            this.doubleInputAmount.AutoResolveFreeTextEntries = false;
            this.doubleInputAmount.BackgroundStyle.Class = "InputBackground";
            this.doubleInputAmount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputAmount.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputAmount.ButtonCalculator.DisplayPosition")));
            this.doubleInputAmount.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAmount.ButtonCalculator.Image")));
            this.doubleInputAmount.ButtonCalculator.Text = resources.GetString("doubleInputAmount.ButtonCalculator.Text");
            this.doubleInputAmount.ButtonCalculator.Tooltip = resources.GetString("doubleInputAmount.ButtonCalculator.Tooltip");
            this.doubleInputAmount.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputAmount.ButtonClear.DisplayPosition")));
            this.doubleInputAmount.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAmount.ButtonClear.Image")));
            this.doubleInputAmount.ButtonClear.Text = resources.GetString("doubleInputAmount.ButtonClear.Text");
            this.doubleInputAmount.ButtonClear.Tooltip = resources.GetString("doubleInputAmount.ButtonClear.Tooltip");
            this.doubleInputAmount.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputAmount.ButtonCustom.DisplayPosition")));
            this.doubleInputAmount.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAmount.ButtonCustom.Image")));
            this.doubleInputAmount.ButtonCustom.Text = resources.GetString("doubleInputAmount.ButtonCustom.Text");
            this.doubleInputAmount.ButtonCustom.Tooltip = resources.GetString("doubleInputAmount.ButtonCustom.Tooltip");
            this.doubleInputAmount.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputAmount.ButtonCustom2.DisplayPosition")));
            this.doubleInputAmount.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAmount.ButtonCustom2.Image")));
            this.doubleInputAmount.ButtonCustom2.Text = resources.GetString("doubleInputAmount.ButtonCustom2.Text");
            this.doubleInputAmount.ButtonCustom2.Tooltip = resources.GetString("doubleInputAmount.ButtonCustom2.Tooltip");
            this.doubleInputAmount.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputAmount.ButtonDropDown.DisplayPosition")));
            this.doubleInputAmount.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAmount.ButtonDropDown.Image")));
            this.doubleInputAmount.ButtonDropDown.Text = resources.GetString("doubleInputAmount.ButtonDropDown.Text");
            this.doubleInputAmount.ButtonDropDown.Tooltip = resources.GetString("doubleInputAmount.ButtonDropDown.Tooltip");
            this.doubleInputAmount.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputAmount.ButtonFreeText.DisplayPosition")));
            this.doubleInputAmount.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAmount.ButtonFreeText.Image")));
            this.doubleInputAmount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputAmount.ButtonFreeText.Text = resources.GetString("doubleInputAmount.ButtonFreeText.Text");
            this.doubleInputAmount.ButtonFreeText.Tooltip = resources.GetString("doubleInputAmount.ButtonFreeText.Tooltip");
            this.buttonsPanel.SetColumnSpan(this.doubleInputAmount, 2);
            this.doubleInputAmount.DisplayFormat = "0.00";
            this.doubleInputAmount.Increment = 1D;
            this.doubleInputAmount.Name = "doubleInputAmount";
            this.doubleInputAmount.ShowUpDown = true;
            this.doubleInputAmount.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonOk.Click += new System.EventHandler(this.Accept_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // FrmSplitAmount
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelClient);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSplitAmount";
            this.panelClient.ResumeLayout(false);
            this.buttonsPanel.ResumeLayout(false);
            this.buttonsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputAmount)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        private PanelEx panelClient;

        private beeTableLayoutPanel buttonsPanel;

        private System.Windows.Forms.Label labelInfo;

        private ButtonX buttonOk;
        private ButtonX buttonCancel;
        private beeDoubleInput doubleInputAmount;

        internal sealed class SelectionControls
        {
            internal Dictionary<ChartSourceAssetElement, QuantityAmountSelection> SelectionsByAsset;
            internal PeriodicityPair Periodicity;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn AmountColumn;
            internal System.Windows.Forms.Label TitleLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx SymbolComboBox;
            internal ToolStripMenuItem FirstMenuItem;
            internal ToolStripMenuItem SecondMenuItem;
            internal ToolStripMenuItem ThirdMenuItem;
            internal DevComponents.DotNetBar.Controls.TextBoxX NoteTextBox;

            internal SelectionControls()
            {
            }
        }

        internal sealed class PriceState
        {
            internal bool IsActive;
            internal ProfitLossPrice ProfitLossValue;
            internal ThreadSafeDouble LatestValue;
            internal HistoryContextEvents EventSource;

            internal PriceState()
            {
            }
        }
    }
}
