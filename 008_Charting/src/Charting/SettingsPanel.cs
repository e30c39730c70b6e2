/*
 * Builds a settings panel with a grid of labels, drop-down lists, an integer input, an apply
 * button and a column of check boxes, all inside a styled content panel whose captions and layout
 * come from the form's resources. The constructor builds the controls first and then connects
 * valueInput, so later edits reach a handler that passes the input to a reset helper. The editors
 * are internal, so other code in the assembly reads and sets their values directly. A set of
 * static helpers follows; each one gets or sets one member, or calls one method, on a typed
 * argument such as a chart, grid, settings object or dialog, and two of them choose their action
 * from key XOR salt.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Charting
{
    internal sealed class SettingsPanel : UserControl
    {
        private IContainer components;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label valueLabel;
        private System.Windows.Forms.Label tertiaryLabel;
        private System.Windows.Forms.Label secondaryLabel;
        private ComboItem primaryItem3;
        private ComboItem primaryItem5;
        private ComboItem primaryItem6;
        private ComboItem primaryItem8;
        private ComboItem primaryItem10;
        /// <summary>
        /// Holds ten items in the order AddRange adds them, with BuyItem at index 0 and
        /// primaryItem10 at index 9; five of those items live in formControls, so any code that
        /// reads SelectedIndex depends on this order.
        /// </summary>
        internal ComboBoxEx primaryCombo;
        internal ButtonX applyButton;
        /// <summary>
        /// Two items: LimitItem at index 0 and MarketItem at index 1.
        /// </summary>
        internal ComboBoxEx secondaryCombo;
        /// <summary>
        /// MinValue is 0 and the up-down buttons are shown; the constructor gives it an Immediate
        /// value-changed trigger.
        /// </summary>
        internal IntegerInput valueInput;
        internal ComboBoxEx tertiaryCombo;
        private ComboItem tertiaryItem1;
        private ComboItem tertiaryItem2;
        internal CheckBoxX enableCheck;
        internal ComboBoxEx quaternaryCombo;
        private ComboItem quaternaryItem1;
        private ComboItem quaternaryItem2;
        /// <summary>
        /// These sit in column 1 of rows 7 to 16, and optionCheckEleven is placed above them in row
        /// 6.
        /// </summary>
        internal CheckBoxX optionCheckOne;
        internal CheckBoxX optionCheckTwo;
        internal CheckBoxX optionCheckThree;
        internal CheckBoxX optionCheckFour;
        internal CheckBoxX optionCheckFive;
        internal CheckBoxX optionCheckSix;
        internal CheckBoxX optionCheckSeven;
        internal CheckBoxX optionCheckEight;
        internal CheckBoxX optionCheckNine;
        internal CheckBoxX optionCheckTen;
        internal CheckBoxX optionCheckEleven;
        /// <summary>
        /// Shared holder for the title label, the content panel and the named buy, sell, short,
        /// long, stop, limit and market items that InitializeComponent creates and places.
        /// </summary>
        private OrderQuantityView.OrderFormControls formControls = new OrderQuantityView.OrderFormControls();

        /// <summary>
        /// Runs once, before the type is first used.
        /// </summary>
        static SettingsPanel()
        {
            ChartGroupForm.ChartGroupEditor();
        }

        public SettingsPanel()
        {
            InitializeComponent();
            // The trigger is set only after InitializeComponent has created valueInput.
            ControllerSelectionForm.SetValueChangedTrigger<NumericInputBase>(valueInput, DevComponents.Editors.eTriggerType.Immediate, 790, '\u0334');
            // Subscribing after initialization keeps values set during setup away from the
            // handler.
            valueInput.ValueChanged += new EventHandler(valueInput_ValueChanged);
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
        /// Creates every control, places it in layoutPanel by (column, row), with labels and check
        /// boxes in column 1 spanning two columns and editors in column 4, then nests layoutPanel
        /// in the content panel. The layout is suspended and valueInput is held in BeginInit until
        /// all properties are applied, so the grid is laid out once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsPanel));
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.valueLabel = new System.Windows.Forms.Label();
            this.formControls.TitleLabel = new System.Windows.Forms.Label();
            this.tertiaryLabel = new System.Windows.Forms.Label();
            this.secondaryLabel = new System.Windows.Forms.Label();
            this.primaryCombo = new ComboBoxEx();
            this.formControls.BuyItem = new ComboItem();
            this.formControls.SellItem = new ComboItem();
            this.primaryItem3 = new ComboItem();
            this.formControls.ShortItem = new ComboItem();
            this.primaryItem5 = new ComboItem();
            this.primaryItem6 = new ComboItem();
            this.formControls.LongItem = new ComboItem();
            this.primaryItem8 = new ComboItem();
            this.formControls.StopItem = new ComboItem();
            this.primaryItem10 = new ComboItem();
            this.applyButton = new ButtonX();
            this.secondaryCombo = new ComboBoxEx();
            this.formControls.LimitItem = new ComboItem();
            this.formControls.MarketItem = new ComboItem();
            this.valueInput = new IntegerInput();
            this.tertiaryCombo = new ComboBoxEx();
            this.tertiaryItem1 = new ComboItem();
            this.tertiaryItem2 = new ComboItem();
            this.enableCheck = new CheckBoxX();
            this.quaternaryCombo = new ComboBoxEx();
            this.quaternaryItem1 = new ComboItem();
            this.quaternaryItem2 = new ComboItem();
            this.optionCheckOne = new CheckBoxX();
            this.optionCheckTwo = new CheckBoxX();
            this.optionCheckThree = new CheckBoxX();
            this.optionCheckFour = new CheckBoxX();
            this.optionCheckFive = new CheckBoxX();
            this.optionCheckSix = new CheckBoxX();
            this.optionCheckSeven = new CheckBoxX();
            this.optionCheckEight = new CheckBoxX();
            this.optionCheckNine = new CheckBoxX();
            this.optionCheckTen = new CheckBoxX();
            this.optionCheckEleven = new CheckBoxX();
            this.formControls.ContentPanel = new PanelEx();
            this.layoutPanel.SuspendLayout();
            ((ISupportInitialize)this.valueInput).BeginInit();
            this.formControls.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutPanel
            // 
            this.layoutPanel.BackColor = beeChart.Resources.frmEditData.PickColor('\u0015', 112);
            resources.ApplyResources(this.layoutPanel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366017, 0, 25));
            this.layoutPanel.Controls.Add(this.valueLabel, 1, 3);
            this.layoutPanel.Controls.Add(this.formControls.TitleLabel, 1, 1);
            this.layoutPanel.Controls.Add(this.tertiaryLabel, 1, 4);
            this.layoutPanel.Controls.Add(this.secondaryLabel, 1, 2);
            this.layoutPanel.Controls.Add(this.primaryCombo, 2, 1);
            this.layoutPanel.Controls.Add(this.applyButton, 4, 1);
            this.layoutPanel.Controls.Add(this.secondaryCombo, 4, 2);
            this.layoutPanel.Controls.Add(this.valueInput, 4, 3);
            this.layoutPanel.Controls.Add(this.tertiaryCombo, 4, 4);
            this.layoutPanel.Controls.Add(this.enableCheck, 1, 5);
            this.layoutPanel.Controls.Add(this.quaternaryCombo, 4, 5);
            this.layoutPanel.Controls.Add(this.optionCheckOne, 1, 7);
            this.layoutPanel.Controls.Add(this.optionCheckTwo, 1, 8);
            this.layoutPanel.Controls.Add(this.optionCheckThree, 1, 9);
            this.layoutPanel.Controls.Add(this.optionCheckFour, 1, 10);
            this.layoutPanel.Controls.Add(this.optionCheckFive, 1, 11);
            this.layoutPanel.Controls.Add(this.optionCheckSix, 1, 12);
            this.layoutPanel.Controls.Add(this.optionCheckSeven, 1, 13);
            this.layoutPanel.Controls.Add(this.optionCheckEight, 1, 14);
            this.layoutPanel.Controls.Add(this.optionCheckNine, 1, 15);
            this.layoutPanel.Controls.Add(this.optionCheckTen, 1, 16);
            this.layoutPanel.Controls.Add(this.optionCheckEleven, 1, 6);
            this.layoutPanel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366022, 7, 0);
            // 
            // valueLabel
            // 
            resources.ApplyResources(this.valueLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366040, 1, 10));
            this.layoutPanel.SetColumnSpan(this.valueLabel, 2);
            this.valueLabel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366044, 5, 26);
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.formControls.TitleLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366035, 2, 20));
            this.formControls.TitleLabel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366033, 0, 6);
            // 
            // tertiaryLabel
            // 
            resources.ApplyResources(this.tertiaryLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366020, 1, 3));
            this.layoutPanel.SetColumnSpan(this.tertiaryLabel, 2);
            this.tertiaryLabel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366016, 5, 2);
            // 
            // secondaryLabel
            // 
            resources.ApplyResources(this.secondaryLabel, beeChart.Resources.frmOptimizeParameter.DecodeString(78272125, null, 8, '\u00C7'));
            this.layoutPanel.SetColumnSpan(this.secondaryLabel, 2);
            this.secondaryLabel.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272125, null, 8, 'n');
            // 
            // primaryCombo
            // 
            this.primaryCombo.DisplayMember = IndexRangeEventArgs.ResolveString(0, 6, 1836971505, 1L);
            resources.ApplyResources(this.primaryCombo, ControllerSelectionForm.LookupString('O', 4, 1681117540));
            this.primaryCombo.DrawMode = DrawMode.OwnerDrawFixed;
            this.primaryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.primaryCombo.FormattingEnabled = true;
            this.primaryCombo.Items.AddRange(new object[] {
            this.formControls.BuyItem,
            this.formControls.SellItem,
            this.primaryItem3,
            this.formControls.ShortItem,
            this.primaryItem5,
            this.primaryItem6,
            this.formControls.LongItem,
            this.primaryItem8,
            this.formControls.StopItem,
            this.primaryItem10});
            this.primaryCombo.Name = ControllerSelectionForm.LookupString('\u00DF', 0, 1681117536);
            this.primaryCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // primaryCombo items
            // 
            resources.ApplyResources(this.formControls.BuyItem, beeChart.Resources.frmOptimizeParameter.DecodeString(78271712, null, 0, '\u0014'));
            resources.ApplyResources(this.formControls.SellItem, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366047, 2, 0));
            resources.ApplyResources(this.primaryItem3, beeChart.Resources.frmEditData.DecodeString(typeof(OrderQuantityView), 1554630100, 1));
            resources.ApplyResources(this.formControls.ShortItem, beeChart.Resources.frmEditData.DecodeString(typeof(ExpertListControl.NotificationClosure), 1554630332, 8));
            resources.ApplyResources(this.primaryItem5, ControllerSelectionForm.LookupString('x', 0, 1681117336));
            resources.ApplyResources(this.primaryItem6, SignalColorEditor.DecodeString(0, 1637666278, 3, 8L));
            resources.ApplyResources(this.formControls.LongItem, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366874, 6, 1));
            resources.ApplyResources(this.primaryItem8, beeChart.Resources.frmOptimizeParameter.DecodeString(78272049, null, 6, '`'));
            resources.ApplyResources(this.formControls.StopItem, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.OnGetActiveChartDelegate), 1554630380, 5));
            resources.ApplyResources(this.primaryItem10, SignalColorEditor.DecodeString(3, 1637666072, 3, 11L));
            // 
            // applyButton
            // 
            this.applyButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.applyButton, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.frmSelectChart), 1554630333, 7));
            this.applyButton.Name = beeChart.Resources.frmEditData.DecodeString(typeof(DataEditForm), 1554630332, 6);
            this.applyButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // secondaryCombo
            // 
            this.secondaryCombo.DisplayMember = IndexRangeEventArgs.ResolveString(21, 6, 1836971505, 1L);
            resources.ApplyResources(this.secondaryCombo, IndexRangeEventArgs.ResolveString(13, 6, 1836971433, 11L));
            this.secondaryCombo.DrawMode = DrawMode.OwnerDrawFixed;
            this.secondaryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.secondaryCombo.FormattingEnabled = true;
            this.secondaryCombo.Items.AddRange(new object[] {
            this.formControls.LimitItem,
            this.formControls.MarketItem});
            this.secondaryCombo.Name = IndexRangeEventArgs.ResolveString(14, 0, 1836971439, 10L);
            this.secondaryCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // secondaryCombo items
            // 
            resources.ApplyResources(this.formControls.LimitItem, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.beeAnalyzerDialogManager), 1554630305, 6));
            resources.ApplyResources(this.formControls.MarketItem, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366861, 5, 31));
            // 
            // valueInput
            // 
            this.valueInput.BackgroundStyle.Class = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366026, 7, 9);
            this.valueInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.valueInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.valueInput, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(8, 9L, 1442576582, 4));
            this.valueInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.valueInput.MinValue = 0;
            this.valueInput.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(10, 7L, 1442576581, 7);
            this.valueInput.ShowUpDown = true;
            // 
            // tertiaryCombo
            // 
            this.tertiaryCombo.DisplayMember = IndexRangeEventArgs.ResolveString(20, 6, 1836971505, 5L);
            resources.ApplyResources(this.tertiaryCombo, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.ctlSidebarStrategy), 1554630384, 6));
            this.tertiaryCombo.DrawMode = DrawMode.OwnerDrawFixed;
            this.tertiaryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tertiaryCombo.FormattingEnabled = true;
            this.tertiaryCombo.Items.AddRange(new object[] {
            this.tertiaryItem1,
            this.tertiaryItem2});
            this.tertiaryCombo.Name = beeChart.Resources.frmEditData.DecodeString(typeof(DataEditorControl), 1554630388, 2);
            this.tertiaryCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // tertiaryCombo items
            // 
            resources.ApplyResources(this.tertiaryItem1, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366822, 6, 9));
            resources.ApplyResources(this.tertiaryItem2, IndexRangeEventArgs.ResolveString(11, 1, 1836971445, 4L));
            // 
            // enableCheck
            // 
            this.enableCheck.BackgroundStyle.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.enableCheck, 2);
            resources.ApplyResources(this.enableCheck, SignalColorEditor.DecodeString(4, 1637666109, 21, 3L));
            this.enableCheck.Name = SignalColorEditor.DecodeString(4, 1637666109, 11, 0L);
            this.enableCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // quaternaryCombo
            // 
            this.quaternaryCombo.DisplayMember = IndexRangeEventArgs.ResolveString(3, 3, 1836971508, 0L);
            resources.ApplyResources(this.quaternaryCombo, ControllerSelectionForm.LookupString('H', 0, 1681117330));
            this.quaternaryCombo.DrawMode = DrawMode.OwnerDrawFixed;
            this.quaternaryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.quaternaryCombo.FormattingEnabled = true;
            this.quaternaryCombo.Items.AddRange(new object[] {
            this.quaternaryItem1,
            this.quaternaryItem2});
            this.quaternaryCombo.Name = ControllerSelectionForm.LookupString('\u00C2', 6, 1681117332);
            this.quaternaryCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // quaternaryCombo items
            // 
            resources.ApplyResources(this.quaternaryItem1, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366826, 5, 8));
            resources.ApplyResources(this.quaternaryItem2, IndexRangeEventArgs.ResolveString(18, 0, 1836971434, 3L));
            // 
            // optionCheckOne
            // 
            this.optionCheckOne.BackgroundStyle.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.optionCheckOne, 2);
            resources.ApplyResources(this.optionCheckOne, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(0, 1L, 1442576624, 2));
            this.optionCheckOne.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(0, 0L, 1442576627, 1);
            this.optionCheckOne.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // optionCheckTwo
            // 
            this.optionCheckTwo.BackgroundStyle.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.optionCheckTwo, 2);
            resources.ApplyResources(this.optionCheckTwo, beeChart.Resources.frmOptimizeParameter.DecodeString(78272078, null, 7, '\u0002'));
            this.optionCheckTwo.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272076, null, 5, 'j');
            this.optionCheckTwo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // optionCheckThree
            // 
            this.optionCheckThree.BackgroundStyle.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.optionCheckThree, 2);
            resources.ApplyResources(this.optionCheckThree, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(10, 5L, 1442576608, 2));
            this.optionCheckThree.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(10, 5L, 1442576614, 4);
            this.optionCheckThree.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // optionCheckFour
            // 
            this.optionCheckFour.BackgroundStyle.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.optionCheckFour, 2);
            resources.ApplyResources(this.optionCheckFour, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(1, 0L, 1442576541, 4));
            this.optionCheckFour.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(2, 8L, 1442576537, 0);
            this.optionCheckFour.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // optionCheckFive
            // 
            this.optionCheckFive.BackgroundStyle.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.optionCheckFive, 2);
            resources.ApplyResources(this.optionCheckFive, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(9, 6L, 1442576528, 4));
            this.optionCheckFive.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(5, 10L, 1442576530, 6);
            this.optionCheckFive.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // optionCheckSix
            // 
            this.optionCheckSix.BackgroundStyle.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.optionCheckSix, 2);
            resources.ApplyResources(this.optionCheckSix, beeChart.Resources.frmOptimizeParameter.DecodeString(78272113, null, 8, '8'));
            this.optionCheckSix.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272121, null, 0, '\u00A7');
            this.optionCheckSix.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // optionCheckSeven
            // 
            this.optionCheckSeven.BackgroundStyle.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.optionCheckSeven, 2);
            resources.ApplyResources(this.optionCheckSeven, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.DateSelectorCache), 1554630348, 1));
            this.optionCheckSeven.Name = beeChart.Resources.frmEditData.DecodeString(typeof(BacktestChartPanel.DelegateCache), 1554630341, 8);
            this.optionCheckSeven.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // optionCheckEight
            // 
            this.optionCheckEight.BackgroundStyle.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.optionCheckEight, 2);
            resources.ApplyResources(this.optionCheckEight, IndexRangeEventArgs.ResolveString(9, 2, 1836971398, 10L));
            this.optionCheckEight.Name = IndexRangeEventArgs.ResolveString(22, 1, 1836971397, 5L);
            this.optionCheckEight.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // optionCheckNine
            // 
            this.optionCheckNine.BackgroundStyle.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.optionCheckNine, 2);
            resources.ApplyResources(this.optionCheckNine, beeChart.Resources.frmOptimizeParameter.DecodeString(78272093, null, 4, '\u00F2'));
            this.optionCheckNine.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272094, null, 7, '^');
            this.optionCheckNine.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // optionCheckTen
            // 
            this.optionCheckTen.BackgroundStyle.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.optionCheckTen, 2);
            resources.ApplyResources(this.optionCheckTen, SignalColorEditor.DecodeString(6, 1637666131, 23, 0L));
            this.optionCheckTen.Name = SignalColorEditor.DecodeString(3, 1637666134, 4, 2L);
            this.optionCheckTen.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // optionCheckEleven
            // 
            this.optionCheckEleven.BackgroundStyle.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.optionCheckEleven, 2);
            resources.ApplyResources(this.optionCheckEleven, beeChart.Resources.frmOptimizeParameter.DecodeString(78272094, null, 0, '\u0083'));
            this.optionCheckEleven.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272094, null, 0, '\u00B4');
            this.optionCheckEleven.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // ContentPanel
            // 
            this.formControls.ContentPanel.CanvasColor = SystemColors.Control;
            this.formControls.ContentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.formControls.ContentPanel.Controls.Add(this.layoutPanel);
            this.formControls.ContentPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.formControls.ContentPanel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366033, 4, 15));
            this.formControls.ContentPanel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366034, 7, 11);
            this.formControls.ContentPanel.Style.Alignment = StringAlignment.Center;
            this.formControls.ContentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.formControls.ContentPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.formControls.ContentPanel.Style.Border = eBorderType.SingleLine;
            this.formControls.ContentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.formControls.ContentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.formControls.ContentPanel.Style.GradientAngle = 90;
            // 
            // SettingsPanel
            // 
            resources.ApplyResources(this, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(2, 0L, 1442576932, 6));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.formControls.ContentPanel);
            this.DoubleBuffered = true;
            this.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272163, null, 3, 'f');
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((ISupportInitialize)this.valueInput).EndInit();
            this.formControls.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on every change to valueInput and hands the input, with two fixed numbers, to
        /// frmSelectChart.ResetVisualInput.
        /// </summary>
        private void valueInput_ValueChanged(object sender, EventArgs e)
        {
            beeChart.Resources.frmSelectChart.ResetVisualInput<VisualControlBase>(valueInput, 746, 696);
        }

        internal static bool CheckAdminAccess(short key, short salt)
        {
            return calneVo.UserInfo.Admin;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridItemsCollection GetRows<TContainer>(TContainer container, char key, int salt) where TContainer : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            return container.Rows;
        }

        internal static int GetCount<TSerie>(TSerie serie, int key = default, short salt = default) where TSerie : DataFeed.BarSerieInterface
        {
            return serie.Count;
        }

        internal static ElementStyle GetBackgroundStyle<TRibbon>(TRibbon ribbon, int key, int salt) where TRibbon : RibbonControl
        {
            return ribbon.BackgroundStyle;
        }

        internal static string GetEventText<TArgs>(TArgs args, int key, short salt) where TArgs : PrinoTec.EasyScript.ScriptMessageEventArgs
        {
            return args.Text;
        }

        internal static void SetBrokerCosts<TSettings, TCosts>(TSettings settings, TCosts costs, int key, short salt) where TSettings : calneVo.StrategySettings where TCosts : calneVo.BrokerCosts
        {
            settings.BrokerCosts = costs;
        }

        internal static void SetUpColor<TChart>(TChart chart, Color color, int key, int salt) where TChart : AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.UpColor = color;
        }

        internal static System.Configuration.SettingsBase GetSynchronizedSettings<TSettings>(TSettings settings, short key, char salt) where TSettings : System.Configuration.SettingsBase
        {
            return System.Configuration.SettingsBase.Synchronized(settings);
        }

        internal static void ApplyScaleSettings<TChart>(TChart chart, int value, char key, short salt) where TChart : AxSTOCKCHARTXLib.AxStockChartX
        {
            // Example: if key ^ salt is 67, the case value is 1 and ScrollLastVisibleRecord is
            // set; any result other than 66, 67 or 68 changes nothing.
            switch ((key ^ salt) - 66)
            {
                case 0:
                    chart.ScalePrecision = value;
                    break;
                case 1:
                    chart.ScrollLastVisibleRecord = value;
                    break;
                case 2:
                    chart.ZoomOutYAxis(value);
                    break;
            }
        }

        internal static bool IsHeaderFontStrikeOut<TChart>(TChart chart, char key, int salt) where TChart : AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.GetPanelsHeaderFontStrikeOut();
        }

        /// <summary>
        /// If name is not a string, the as cast yields null and null is passed to the chart.
        /// </summary>
        internal static double GetEndValue<TChart, TName>(TChart chart, TName name, int key, int salt) where TChart : AxSTOCKCHARTXLib.AxStockChartX where TName : class
        {
            return chart.GetObjectEndValue(name as string);
        }

        internal static bool IsItemFontStrikeOut<TName, TChart>(TChart chart, TName name, int key, char salt) where TName : class where TChart : AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.GetItemFontStrikeOut(name as string);
        }

        internal static void SetBrokerMax<TCosts>(TCosts costs, double max, int key, char salt) where TCosts : calneVo.BrokerCosts
        {
            costs.Max = max;
        }

        internal static void SetGroupBackColor<TPanel>(TPanel panel, Color color, short key, short salt) where TPanel : GroupPanel
        {
            panel.DisabledBackColor = color;
        }

        internal static int GetSeriesCount<TChart>(TChart chart, int panel, short key, char salt) where TChart : AxSTOCKCHARTXLib.AxStockChartX
        {
            // Example: if key ^ salt is 28, the case value is 1 and the x pixel for the given
            // index is returned; a result other than 27 or 28 returns 15.
            switch ((key ^ salt) - 27)
            {
                case 0:
                    return chart.GetPanelSeriesCount(panel);
                case 1:
                    return chart.GetXPixel(panel);
                default:
                    return 15;
            }
        }

        internal static double GetMaximum<TSlider>(TSlider slider, char key, int salt) where TSlider : Nevron.UI.WinForm.Controls.NRangeSlider
        {
            return slider.Maximum;
        }

        /// <summary>
        /// dialog must be a FolderBrowserDialog at run time, or the cast throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetShowNewFolderButton<TDialog>(TDialog dialog, bool show, int key, char salt) where TDialog : CommonDialog
        {
            ((FolderBrowserDialog)(object)dialog).ShowNewFolderButton = show;
        }

        internal static void SetFormSize<TForm>(TForm form, Size size, char key, int salt) where TForm : Form
        {
            form.Size = size;
        }

        internal static object GetTag<TElement>(TElement element, short key, short salt) where TElement : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            return element.Tag;
        }

        internal static DevComponents.Instrumentation.GaugePin GetMinPin<TScale>(TScale scale, short key, short salt) where TScale : DevComponents.Instrumentation.GaugeScale
        {
            return scale.MinPin;
        }

        internal static Color MakeColor(int alpha, int red, int green, int blue, char key, char salt)
        {
            // Color.FromArgb throws ArgumentException when any component lies outside 0 to 255.
            return Color.FromArgb(alpha, red, green, blue);
        }

        internal static void SetFrozen<TBand>(TBand band, bool frozen, char key, short salt) where TBand : DataGridViewBand
        {
            band.Frozen = frozen;
        }
    }
}
