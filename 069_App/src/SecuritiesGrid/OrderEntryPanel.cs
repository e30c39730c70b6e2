/*
 * A WinForms panel that shows one symbol's settings: the symbol text, point value, lot size and
 * two drop-down choices. PopulateComboBoxes fills the two drop-downs from the SymbolCatalog lists.
 * ShowSelection copies a SymbolSelection into the controls and passes its TickID and BrokerCostsID
 * to ComboItem.SetComboItem for those same drop-downs. Both public methods move themselves onto
 * the UI thread with Invoke when called from another thread.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SecuritiesGrid
{
    internal sealed class OrderEntryPanel : UserControl
    {
        public event EventHandler Changed;

        public event EventHandler SymbolChanged;

        public Func<BrokerOrderParameters> ParameterProvider;

        public SymbolSelection Selection;

        /// <summary>
        /// Holds the last selection passed to ShowSelection. It is assigned before any control is
        /// touched, so it is updated even when a later step throws and the error is swallowed.
        /// </summary>
        private SymbolSelection Symbol;

        private System.ComponentModel.IContainer components = null;
        private PanelEx panelEx1;
        private beeTableLayoutPanel tableLayoutPanel1;
        private Label lblSymbol;
        private ButtonX btnBuyPreview;
        private Label lblSlippageTicks;
        private Label lblLotSize;
        private Label lblPointValue;
        private ButtonX btnSellPreview;
        private Label label7;
        private TextBoxX ctlSymbol;
        private beeDoubleInput numPointValue;
        private beeDoubleInput numLotSize;
        private ComboBoxEx cmbSlippageTicks;
        private ComboBoxEx cmbSlippageCurrency;

        public void ShowSelection(SymbolSelection selection)
        {
            // Checked before InvokeRequired because calling Invoke on a disposed control throws
            // ObjectDisposedException.
            if (Disposing || IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the calling thread waits until the UI thread has
                // applied the selection.
                Invoke(new MethodInvoker(delegate
                {
                    ShowSelection(selection);
                }));
                return;
            }
            // A null selection is ignored, and the controls keep showing the previous values.
            if (selection == null)
            {
                return;
            }
            // Any exception is swallowed, so controls set before the failing step show new values
            // while later ones keep their old values.
            try
            {
                Symbol = selection;
                ctlSymbol.Text = selection.Symbol;
                numPointValue.Value = selection.PointValue;
                numLotSize.Value = selection.LotSize;
                ComboItem.SetComboItem(cmbSlippageTicks, selection.TickID);
                ComboItem.SetComboItem(cmbSlippageCurrency, selection.BrokerCostsID);
                numPointValue.SetDisplayFormat();
                numLotSize.SetDisplayFormat();
            }
            catch
            {
            }
        }

        public void PopulateComboBoxes()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(PopulateComboBoxes));
                return;
            }

            // Refills only when both catalog lists exist and are non-empty. Otherwise the current
            // items stay in place.
            if (SymbolCatalog.MarketComboItems != null && SymbolCatalog.CurrencyComboItems != null && SymbolCatalog.MarketComboItems.Count > 0 && SymbolCatalog.CurrencyComboItems.Count > 0)
            {
                try
                {
                    // BeginUpdate and EndUpdate suppress repainting while the items are cleared
                    // and re-added.
                    cmbSlippageTicks.BeginUpdate();
                    cmbSlippageTicks.Items.Clear();
                    foreach (object item in SymbolCatalog.MarketComboItems)
                    {
                        cmbSlippageTicks.Items.Add(item as ComboItem);
                    }
                    cmbSlippageTicks.EndUpdate();
                    cmbSlippageCurrency.BeginUpdate();
                    cmbSlippageCurrency.Items.Clear();
                    foreach (object item2 in SymbolCatalog.CurrencyComboItems)
                    {
                        cmbSlippageCurrency.Items.Add(item2 as ComboItem);
                    }
                    cmbSlippageCurrency.EndUpdate();
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFIB.Error(ex as Exception);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Labels go in column 0, rows 0 to 4, and each input spans columns 1 to 3 beside its
        /// label. The two buttons sit in row 6. Text and sizes come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderEntryPanel));
            this.panelEx1 = new PanelEx();
            this.tableLayoutPanel1 = new beeTableLayoutPanel();
            this.lblSymbol = new Label();
            this.btnBuyPreview = new ButtonX();
            this.lblSlippageTicks = new Label();
            this.lblLotSize = new Label();
            this.lblPointValue = new Label();
            this.btnSellPreview = new ButtonX();
            this.label7 = new Label();
            this.ctlSymbol = new TextBoxX();
            this.numPointValue = new beeDoubleInput();
            this.numLotSize = new beeDoubleInput();
            this.cmbSlippageTicks = new ComboBoxEx();
            this.cmbSlippageCurrency = new ComboBoxEx();
            this.panelEx1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.numPointValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numLotSize).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblSymbol, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnBuyPreview, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblSlippageTicks, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblLotSize, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPointValue, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSellPreview, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.ctlSymbol, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.numPointValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.numLotSize, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmbSlippageTicks, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cmbSlippageCurrency, 1, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblSymbol
            // 
            resources.ApplyResources(this.lblSymbol, "lblSymbol");
            this.lblSymbol.Name = "lblSymbol";
            // 
            // btnBuyPreview
            // 
            this.btnBuyPreview.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnBuyPreview, "btnBuyPreview");
            this.btnBuyPreview.Name = "btnBuyPreview";
            this.btnBuyPreview.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblSlippageTicks
            // 
            resources.ApplyResources(this.lblSlippageTicks, "lblSlippageTicks");
            this.lblSlippageTicks.Name = "lblSlippageTicks";
            // 
            // lblLotSize
            // 
            resources.ApplyResources(this.lblLotSize, "lblLotSize");
            this.lblLotSize.Name = "lblLotSize";
            // 
            // lblPointValue
            // 
            resources.ApplyResources(this.lblPointValue, "lblPointValue");
            this.lblPointValue.Name = "lblPointValue";
            // 
            // btnSellPreview
            // 
            this.btnSellPreview.AccessibleRole = AccessibleRole.PushButton;
            this.btnSellPreview.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnSellPreview, "btnSellPreview");
            this.btnSellPreview.Name = "btnSellPreview";
            this.btnSellPreview.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // ctlSymbol
            // 
            this.ctlSymbol.Border.Class = "TextBoxBorder";
            this.ctlSymbol.Border.CornerType = eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.ctlSymbol, 3);
            resources.ApplyResources(this.ctlSymbol, "ctlSymbol");
            this.ctlSymbol.Name = "ctlSymbol";
            this.ctlSymbol.PreventEnterBeep = true;
            // 
            // numPointValue
            // 
            this.numPointValue.AutoSetDisplayFormat = true;
            this.numPointValue.AutoSetIncrement = false;
            this.numPointValue.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numPointValue.BackgroundStyle.CornerType = eCornerType.Square;
            this.numPointValue.ButtonFreeText.Shortcut = eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.numPointValue, 3);
            resources.ApplyResources(this.numPointValue, "numPointValue");
            this.numPointValue.Increment = 1D;
            this.numPointValue.Name = "numPointValue";
            this.numPointValue.ShowUpDown = true;
            this.numPointValue.Value = 1D;
            this.numPointValue.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            // 
            // numLotSize
            // 
            this.numLotSize.AutoSetDisplayFormat = true;
            this.numLotSize.AutoSetIncrement = false;
            this.numLotSize.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numLotSize.BackgroundStyle.CornerType = eCornerType.Square;
            this.numLotSize.ButtonFreeText.Shortcut = eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.numLotSize, 3);
            resources.ApplyResources(this.numLotSize, "numLotSize");
            this.numLotSize.Increment = 1D;
            this.numLotSize.Name = "numLotSize";
            this.numLotSize.ShowUpDown = true;
            this.numLotSize.Value = 1D;
            this.numLotSize.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            // 
            // cmbSlippageTicks
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cmbSlippageTicks, 3);
            this.cmbSlippageTicks.DisplayMember = "Text";
            resources.ApplyResources(this.cmbSlippageTicks, "cmbSlippageTicks");
            this.cmbSlippageTicks.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbSlippageTicks.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSlippageTicks.FormattingEnabled = true;
            this.cmbSlippageTicks.Name = "cmbSlippageTicks";
            this.cmbSlippageTicks.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbSlippageCurrency
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cmbSlippageCurrency, 3);
            this.cmbSlippageCurrency.DisplayMember = "Text";
            resources.ApplyResources(this.cmbSlippageCurrency, "cmbSlippageCurrency");
            this.cmbSlippageCurrency.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbSlippageCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSlippageCurrency.FormattingEnabled = true;
            this.cmbSlippageCurrency.Name = "cmbSlippageCurrency";
            this.cmbSlippageCurrency.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // OrderEntryPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Name = "OrderEntryPanel";
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.numPointValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numLotSize).EndInit();
            this.ResumeLayout(false);
        }

        public OrderEntryPanel()
        {
            // The drop-downs start empty and are filled only by PopulateComboBoxes.
            InitializeComponent();
        }
    }
}
