/*
 * Shows price chart styles in a drop-down list and reports when the user picks a different one.
 * The constructor builds the controls, clears the style list and refills it from
 * PriceStyleGroupsExtensions.StylesByGroup, group by group, with one entry per enum value; only
 * then does it attach change handlers. GetSelectedStyle and SetSelectedStyle convert between
 * PriceStyleEnum and the list selection. A selection change raises PriceStyleChanged through the
 * delegate stored in the shared controls holder. The two nested classes are plain field holders
 * with no behaviour.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using StockChartDX;


namespace App.ChartSettings
{
	/// <summary>
	/// Выбор стиля графика цены
	/// </summary>
	internal sealed class ComponentHelpers : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.Label lblPriceStyle;
        private System.Windows.Forms.Label lblWindow;
        internal DevComponents.DotNetBar.ButtonX btnSettings;
        private DevComponents.Editors.ComboItem itemOptionA1;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx cmbOptionA;
        internal DevComponents.Editors.IntegerInput nmrBars;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx cmbOptionB;
        private DevComponents.Editors.ComboItem itemOptionB1;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkEnable;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx cmbOptionC;
        private DevComponents.Editors.ComboItem itemOptionC1;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkOption1;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkOption2;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkOption3;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkOption4;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkOption5;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkOption6;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkOption7;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkOption8;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkOption9;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkOption10;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkOption11;
        /// <summary>
        /// Shared holder for the layout panel, labels, style combo box, component container and the
        /// delegate behind PriceStyleChanged; InitializeComponent fills its control fields.
        /// </summary>
        private TradeState.OptionsFormControls controls;

        /// <summary>
        /// 
        /// </summary>
        public ComponentHelpers()
        {
            // Must be created before InitializeComponent, which assigns controls.LayoutPanel,
            // OptionComboBox and the other holder fields; in the reverse order those assignments
            // would hit a null reference.
            this.controls = new TradeState.OptionsFormControls();
            this.InitializeComponent();
            // Removes any entries loaded with the designer resources, so the list holds only items
            // whose Value is a PriceStyleEnum, ordered first by group and then by order within
            // each group.
            this.controls.OptionComboBox.Items.Clear();
            foreach (var group in PriceStyleGroupsExtensions.StylesByGroup)
            {
                foreach (var style in group.Value)
                {
                    this.AddPriceChartStyle(style);
                }
            }
            ChartSettings2.ApplyValueChangedTrigger(this.nmrBars, DevComponents.Editors.eTriggerType.ValueChanged, 472, 'Ǣ');
            // Both handlers are attached only after the list is filled, so the fill steps run
            // without these handlers attached.
            this.nmrBars.ValueChanged += new EventHandler(this.nmrBars_ValueChanged);
            this.controls.OptionComboBox.SelectedIndexChanged += new EventHandler(this.cmbPriceStyle_SelectedIndexChanged);
        }

        /// <summary>
        /// Выбранный стиль изменён
        /// </summary>
        public event EventHandler PriceStyleChanged
        {
            // Lock-free add: read the current delegate, combine it with the new one, and swap it
            // in only if the field still holds the value read. If another thread changed it
            // meanwhile, CompareExchange returns that newer value and the loop retries with it.
            // Adding the same handler twice registers it twice.
            add
            {
                EventHandler current = this.controls.ChangedHandler;
                EventHandler prev;
                do
                {
                    prev = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(prev, value);
                    current = Interlocked.CompareExchange(ref this.controls.ChangedHandler, combined, prev);
                }
                while (current != prev);
            }
            // Same retry loop for removal. Removing a handler that is not registered leaves the
            // delegate unchanged, so the swap succeeds and the loop ends after one pass.
            remove
            {
                EventHandler current = this.controls.ChangedHandler;
                EventHandler prev;
                do
                {
                    prev = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(prev, value);
                    current = Interlocked.CompareExchange(ref this.controls.ChangedHandler, reduced, prev);
                }
                while (current != prev);
            }
        }

        /// <summary>
        /// Returns default(PriceStyleEnum) when nothing is selected, when the item is not a
        /// beeUI.ComboItem, when its Value is null, or when unboxing throws because Value holds
        /// another type. A caller therefore cannot tell "no selection" from the enum member whose
        /// value is zero.
        /// </summary>
        public PriceStyleEnum GetSelectedStyle()
        {
            if (this.controls.OptionComboBox.SelectedItem == null)
            {
                return default(PriceStyleEnum);
            }
            PriceStyleEnum style;
            try
            {
                var comboItem = this.controls.OptionComboBox.SelectedItem as beeUI.ComboItem;
                if (comboItem != null && comboItem.Value != null)
                {
                    style = (PriceStyleEnum)comboItem.Value;
                }
                else
                {
                    style = default(PriceStyleEnum);
                }
            }
            catch
            {
                style = default(PriceStyleEnum);
            }
            return style;
        }

        /// <summary>
        /// Scans the items in order and selects the first one whose Value unboxes to the given
        /// style; an item whose unboxing throws is skipped. With no match, it falls back to index
        /// 0, and an empty list leaves the selection untouched. A change of index raises
        /// SelectedIndexChanged and so PriceStyleChanged.
        /// </summary>
        public void SetSelectedStyle(PriceStyleEnum value)
        {
            for (int i = 0; i < this.controls.OptionComboBox.Items.Count; i++)
            {
                var comboItem = this.controls.OptionComboBox.Items[i] as beeUI.ComboItem;
                if (comboItem != null)
                {
                    if (comboItem.Value != null)
                    {
                        try
                        {
                            if ((PriceStyleEnum)comboItem.Value == value)
                            {
                                this.controls.OptionComboBox.SelectedIndex = i;
                                return;
                            }
                        }
                        catch { }
                    }
                }
            }
            if (this.controls.OptionComboBox.Items.Count > 0)
            {
                this.controls.OptionComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="priceStyle"></param>
        private void AddPriceChartStyle(PriceStyleEnum priceStyle)
        {
            // Each entry shows the text from OptimizationTimeControl.PriceStyleToText and keeps
            // the enum boxed in Value, which GetSelectedStyle and SetSelectedStyle later unbox.
            var comboItem = new beeUI.ComboItem(OptimizationTimeControl.PriceStyleToText(priceStyle, 405, 'ǐ'), priceStyle);
            this.controls.OptionComboBox.Items.Add(comboItem);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Container cleanup runs only on an explicit Dispose (disposing true); the null check
            // covers the case where no component container was assigned.
            if (disposing)
            {
                if (this.controls.Components != null)
                {
                    this.controls.Components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// 
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ComponentHelpers));
            this.controls.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.controls.FirstLabel = new System.Windows.Forms.Label();
            this.lblPriceStyle = new System.Windows.Forms.Label();
            this.lblWindow = new System.Windows.Forms.Label();
            this.controls.SecondLabel = new System.Windows.Forms.Label();
            this.controls.OptionComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnSettings = new DevComponents.DotNetBar.ButtonX();
            this.cmbOptionA = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.itemOptionA1 = new DevComponents.Editors.ComboItem();
            this.controls.FirstItem = new DevComponents.Editors.ComboItem();
            this.nmrBars = new DevComponents.Editors.IntegerInput();
            this.cmbOptionB = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.itemOptionB1 = new DevComponents.Editors.ComboItem();
            this.controls.SecondItem = new DevComponents.Editors.ComboItem();
            this.chkEnable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cmbOptionC = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.itemOptionC1 = new DevComponents.Editors.ComboItem();
            this.controls.ThirdItem = new DevComponents.Editors.ComboItem();
            this.chkOption1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkOption2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkOption3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkOption4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkOption5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkOption6 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkOption7 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkOption8 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkOption9 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkOption10 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkOption11 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.controls.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.controls.LayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.nmrBars).BeginInit();
            this.controls.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // ctlLayout
            //
            this.controls.LayoutPanel.BackColor = ChartGroupPanel.GetColorFromCode('Ε', 946);
            resources.ApplyResources(this.controls.LayoutPanel, miraFen.Resources.frmSelectChartGroup.GetString(1486569361, 8, 10L));
            this.controls.LayoutPanel.Controls.Add(this.controls.FirstLabel, 1, 3);
            this.controls.LayoutPanel.Controls.Add(this.lblPriceStyle, 1, 1);
            this.controls.LayoutPanel.Controls.Add(this.lblWindow, 1, 4);
            this.controls.LayoutPanel.Controls.Add(this.controls.SecondLabel, 1, 2);
            this.controls.LayoutPanel.Controls.Add(this.controls.OptionComboBox, 2, 1);
            this.controls.LayoutPanel.Controls.Add(this.btnSettings, 4, 1);
            this.controls.LayoutPanel.Controls.Add(this.cmbOptionA, 4, 2);
            this.controls.LayoutPanel.Controls.Add(this.nmrBars, 4, 3);
            this.controls.LayoutPanel.Controls.Add(this.cmbOptionB, 4, 4);
            this.controls.LayoutPanel.Controls.Add(this.chkEnable, 1, 5);
            this.controls.LayoutPanel.Controls.Add(this.cmbOptionC, 4, 5);
            this.controls.LayoutPanel.Controls.Add(this.chkOption1, 1, 7);
            this.controls.LayoutPanel.Controls.Add(this.chkOption2, 1, 8);
            this.controls.LayoutPanel.Controls.Add(this.chkOption3, 1, 9);
            this.controls.LayoutPanel.Controls.Add(this.chkOption4, 1, 10);
            this.controls.LayoutPanel.Controls.Add(this.chkOption5, 1, 11);
            this.controls.LayoutPanel.Controls.Add(this.chkOption6, 1, 12);
            this.controls.LayoutPanel.Controls.Add(this.chkOption7, 1, 13);
            this.controls.LayoutPanel.Controls.Add(this.chkOption8, 1, 14);
            this.controls.LayoutPanel.Controls.Add(this.chkOption9, 1, 15);
            this.controls.LayoutPanel.Controls.Add(this.chkOption10, 1, 16);
            this.controls.LayoutPanel.Controls.Add(this.chkOption11, 1, 6);
            this.controls.LayoutPanel.Name = miraFen.Resources.frmSelectChartGroup.GetString(1486569370, 3, 1L);
            //
            // first label
            //
            resources.ApplyResources(this.controls.FirstLabel, ThreeLineBreakStyleForm.DecodeString(7, 1420115433, 9));
            this.controls.LayoutPanel.SetColumnSpan(this.controls.FirstLabel, 2);
            this.controls.FirstLabel.Name = ThreeLineBreakStyleForm.DecodeString(6, 1420115432, 30);
            //
            // lblPriceStyle
            //
            resources.ApplyResources(this.lblPriceStyle, ResourceStrings.GetString(2, 2043297626, null, 11L));
            this.lblPriceStyle.Name = ResourceStrings.GetString(7, 2043297631, null, 4L);
            //
            // lblWindow
            //
            resources.ApplyResources(this.lblWindow, miraFen.Resources.frmSelectChartGroup.GetString(1486569349, 0, 13L));
            this.controls.LayoutPanel.SetColumnSpan(this.lblWindow, 2);
            this.lblWindow.Name = miraFen.Resources.frmSelectChartGroup.GetString(1486569349, 0, 14L);
            //
            // second label
            //
            resources.ApplyResources(this.controls.SecondLabel, TpoStylePage.LookupString(8, 1539760326, 8, 11L));
            this.controls.LayoutPanel.SetColumnSpan(this.controls.SecondLabel, 2);
            this.controls.SecondLabel.Name = TpoStylePage.LookupString(2, 1539760332, 2, 5L);
            //
            // style combo box
            //
            this.controls.OptionComboBox.DisplayMember = ResourceStrings.GetString(4, 2043297607, null, 14L);
            resources.ApplyResources(this.controls.OptionComboBox, miraFen.Resources.beeOptimizationDialogManager.GetString(1, null, 1254051066));
            this.controls.OptionComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.controls.OptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controls.OptionComboBox.FormattingEnabled = true;
            this.controls.OptionComboBox.Name = miraFen.Resources.beeOptimizationDialogManager.GetString(2, null, 1254051065);
            this.controls.OptionComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // btnSettings
            //
            this.btnSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSettings, OptimizationTimeControl.ResolveString(18, null, 3, 1715413178));
            this.btnSettings.Name = OptimizationTimeControl.ResolveString(4, null, 7, 1715413182);
            this.btnSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // cmbOptionA
            //
            this.cmbOptionA.DisplayMember = ResourceStrings.GetString(6, 2043297605, null, 6L);
            resources.ApplyResources(this.cmbOptionA, miraFen.Resources.frmSelectChartGroup.GetString(1486569428, 0, 14L));
            this.cmbOptionA.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbOptionA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOptionA.FormattingEnabled = true;
            this.cmbOptionA.Items.AddRange(new object[] { this.itemOptionA1, this.controls.FirstItem });
            this.cmbOptionA.Name = miraFen.Resources.frmSelectChartGroup.GetString(1486569429, 1, 15L);
            this.cmbOptionA.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.itemOptionA1, ThreeLineBreakStyleForm.DecodeString(1, 1420115254, 0));
            resources.ApplyResources(this.controls.FirstItem, ThreeLineBreakStyleForm.DecodeString(3, 1420115432, 3));
            //
            // nmrBars
            //
            this.nmrBars.BackgroundStyle.Class = ThreeLineBreakStyleForm.DecodeString(4, 1420115442, 10);
            this.nmrBars.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nmrBars.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.nmrBars, PriceStyleTpoPanel.DecodeString(typeof(ResourceApplier), 1835816101, 16, 3));
            this.nmrBars.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.nmrBars.MinValue = 0;
            this.nmrBars.Name = PriceStyleTpoPanel.DecodeString(typeof(ResourceApplier.KeyTable), 1835816110, 22, 8);
            this.nmrBars.ShowUpDown = true;
            //
            // cmbOptionB
            //
            this.cmbOptionB.DisplayMember = ResourceStrings.GetString(0, 2043297603, null, 1L);
            resources.ApplyResources(this.cmbOptionB, ResourceStrings.GetString(3, 2043297675, null, 11L));
            this.cmbOptionB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbOptionB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOptionB.FormattingEnabled = true;
            this.cmbOptionB.Items.AddRange(new object[] { this.itemOptionB1, this.controls.SecondItem });
            this.cmbOptionB.Name = ResourceStrings.GetString(6, 2043297678, null, 14L);
            this.cmbOptionB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.itemOptionB1, miraFen.Resources.beeOptimizationDialogManager.GetString(2, null, 1254051052));
            resources.ApplyResources(this.controls.SecondItem, miraFen.Resources.frmSelectChartGroup.GetString(1486569450, 5, 3L));
            //
            // chkEnable
            //
            this.chkEnable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.chkEnable, 2);
            resources.ApplyResources(this.chkEnable, ThreeLineBreakStyleForm.DecodeString(4, 1420115214, 29));
            this.chkEnable.Name = ThreeLineBreakStyleForm.DecodeString(5, 1420115215, 28);
            this.chkEnable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // cmbOptionC
            //
            this.cmbOptionC.DisplayMember = ResourceStrings.GetString(1, 2043297602, null, 1L);
            resources.ApplyResources(this.cmbOptionC, miraFen.Resources.FrmColoredAreas.GetString(14362578, null, 15, 1));
            this.cmbOptionC.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbOptionC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOptionC.FormattingEnabled = true;
            this.cmbOptionC.Items.AddRange(new object[] { this.itemOptionC1, this.controls.ThirdItem });
            this.cmbOptionC.Name = miraFen.Resources.FrmColoredAreas.GetString(14362576, null, 4, 3);
            this.cmbOptionC.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.itemOptionC1, miraFen.Resources.frmSelectChartGroup.GetString(1486569443, 1, 11L));
            resources.ApplyResources(this.controls.ThirdItem, miraFen.Resources.beeOptimizationDialogManager.GetString(0, null, 1254051032));
            //
            // chkOption1
            //
            this.chkOption1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.chkOption1, 2);
            resources.ApplyResources(this.chkOption1, miraFen.Resources.FrmColoredAreas.GetString(14362530, null, 15, 6));
            this.chkOption1.Name = miraFen.Resources.FrmColoredAreas.GetString(14362531, null, 10, 7);
            this.chkOption1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // chkOption2
            //
            this.chkOption2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.chkOption2, 2);
            resources.ApplyResources(this.chkOption2, ThreeLineBreakStyleForm.DecodeString(6, 1420115428, 23));
            this.chkOption2.Name = ThreeLineBreakStyleForm.DecodeString(8, 1420115434, 5);
            this.chkOption2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // chkOption3
            //
            this.chkOption3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.chkOption3, 2);
            resources.ApplyResources(this.chkOption3, TpoStylePage.LookupString(3, 1539760341, 7, 15L));
            this.chkOption3.Name = TpoStylePage.LookupString(6, 1539760336, 17, 13L);
            this.chkOption3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // chkOption4
            //
            this.chkOption4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.chkOption4, 2);
            resources.ApplyResources(this.chkOption4, TpoStylePage.LookupString(7, 1539760333, 0, 10L));
            this.chkOption4.Name = TpoStylePage.LookupString(1, 1539760331, 19, 9L);
            this.chkOption4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // chkOption5
            //
            this.chkOption5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.chkOption5, 2);
            resources.ApplyResources(this.chkOption5, miraFen.Resources.FrmColoredAreas.GetString(14362536, null, 11, 7));
            this.chkOption5.Name = miraFen.Resources.FrmColoredAreas.GetString(14362543, null, 13, 0);
            this.chkOption5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // chkOption6
            //
            this.chkOption6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.chkOption6, 2);
            resources.ApplyResources(this.chkOption6, PriceStyleTpoPanel.DecodeString(typeof(ComboStyleSetter), 1835816114, 8, 1));
            this.chkOption6.Name = PriceStyleTpoPanel.DecodeString(typeof(ResourceApplier.KeyTable), 1835816113, 3, 2);
            this.chkOption6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // chkOption7
            //
            this.chkOption7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.chkOption7, 2);
            resources.ApplyResources(this.chkOption7, TpoStylePage.LookupString(6, 1539760362, 4, 0L));
            this.chkOption7.Name = TpoStylePage.LookupString(0, 1539760364, 11, 6L);
            this.chkOption7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // chkOption8
            //
            this.chkOption8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.chkOption8, 2);
            resources.ApplyResources(this.chkOption8, OptimizationTimeControl.ResolveString(3, null, 7, 1715413232));
            this.chkOption8.Name = OptimizationTimeControl.ResolveString(17, null, 1, 1715413238);
            this.chkOption8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // chkOption9
            //
            this.chkOption9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.chkOption9, 2);
            resources.ApplyResources(this.chkOption9, miraFen.Resources.beeOptimizationDialogManager.GetString(5, null, 1254050976));
            this.chkOption9.Name = miraFen.Resources.beeOptimizationDialogManager.GetString(0, null, 1254050981);
            this.chkOption9.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // chkOption10
            //
            this.chkOption10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.chkOption10, 2);
            resources.ApplyResources(this.chkOption10, ThreeLineBreakStyleForm.DecodeString(0, 1420115443, 22));
            this.chkOption10.Name = ThreeLineBreakStyleForm.DecodeString(5, 1420115446, 7);
            this.chkOption10.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // chkOption11
            //
            this.chkOption11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.chkOption11, 2);
            resources.ApplyResources(this.chkOption11, ChartTextStyle.DecodeString('A', 5, 226595079));
            this.chkOption11.Name = ChartTextStyle.DecodeString('û', 3, 226595073);
            this.chkOption11.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // grpMain
            //
            this.controls.ContentPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.controls.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.controls.ContentPanel.Controls.Add(this.controls.LayoutPanel);
            this.controls.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.controls.ContentPanel, ResourceStrings.GetString(6, 2043297620, null, 2L));
            this.controls.ContentPanel.Name = ResourceStrings.GetString(4, 2043297622, null, 1L);
            this.controls.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.controls.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controls.ContentPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.controls.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.controls.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.controls.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.controls.ContentPanel.Style.GradientAngle = 90;
            //
            // Form
            //
            resources.ApplyResources(this, ComboBoxHelper.ResourceTypeLookup.GetString(652312387, null, 2, typeof(ResourceAnchor)));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controls.ContentPanel);
            this.DoubleBuffered = true;
            this.Name = ComboBoxHelper.ResourceTypeLookup.GetString(652312125, null, 7, typeof(miraFen.ctlChart.ResourceKeyType));
            this.controls.LayoutPanel.ResumeLayout(false);
            this.controls.LayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.nmrBars).EndInit();
            this.controls.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Calls chartSignal.SetModified for nmrBars on every value change, including changes made
        /// from code.
        /// </summary>
        void nmrBars_ValueChanged(object sender, EventArgs e)
        {
            miraFen.Resources.chartSignal.SetModified(this.nmrBars, 665, 729);
        }

        private void cmbPriceStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copying the delegate to a local before the null test means a handler removed on
            // another thread after the test cannot leave a null delegate to invoke.
            EventHandler priceStyleChanged = this.controls.ChangedHandler;
            if (priceStyleChanged == null)
                return;
            priceStyleChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs once, before the first instance is built or any static member is used, so
        /// EditDataDialog.RegisterResourceResolver has been called before any constructor or
        /// InitializeComponent resource lookup.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static ComponentHelpers()
        {
            EditDataDialog.RegisterResourceResolver();
        }

        /// <summary>
        /// Field container with no logic; every field stays null until something assigns it.
        /// </summary>
        internal sealed class ControlSet
        {
            internal beeUI.beeTableLayoutPanel Layout;
            internal System.Windows.Forms.Label FirstLabel;
            internal System.Windows.Forms.Label SecondLabel;
            internal System.Windows.Forms.Label ThirdLabel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX CheckBox;
            internal DevComponents.Editors.IntegerInput FirstInput;
            internal DevComponents.DotNetBar.ColorPickerButton FirstColorPicker;
            internal System.Windows.Forms.Label FourthLabel;
            internal DevComponents.Editors.IntegerInput SecondInput;
            internal DevComponents.Editors.IntegerInput ThirdInput;
            internal System.Windows.Forms.Label FifthLabel;
            internal System.Windows.Forms.Label SixthLabel;
            internal System.Windows.Forms.Label SeventhLabel;
            internal System.Windows.Forms.Label EighthLabel;
            internal DevComponents.DotNetBar.ColorPickerButton SecondColorPicker;
            internal DevComponents.Editors.IntegerInput FourthInput;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBox;

            internal ControlSet()
            {
            }
        }

        /// <summary>
        /// Field container with no logic; like ControlSet, its fields start null and nothing here
        /// assigns them.
        /// </summary>
        internal sealed class GroupControlSet
        {
            internal calneVo.ChartGroup Group;
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.Label FirstLabel;
            internal System.Windows.Forms.Label SecondLabel;
            internal System.Windows.Forms.Label ThirdLabel;
            internal DevComponents.DotNetBar.ButtonX FirstButton;
            internal DevComponents.DotNetBar.ButtonX SecondButton;
            internal DevComponents.DotNetBar.Controls.CheckBoxX FirstCheckBox;
            internal DevComponents.DotNetBar.Controls.CheckBoxX SecondCheckBox;
            internal DevComponents.DotNetBar.Controls.CheckBoxX ThirdCheckBox;

            internal GroupControlSet()
            {
            }
        }
	}
}
