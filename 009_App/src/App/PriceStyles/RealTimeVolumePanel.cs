/*
 * Provides the settings panel for the real-time footprint volume overlay. The constructor builds
 * the controls, tags the panel with that overlay kind and fills the style combo box with every
 * draw-side value, using each value's integer as the item value. SetOverlayParameters keeps the
 * given RealTimeVolumeParameters and copies its draw side, two colors and display-values flag into
 * the controls. GetOverlayParameters writes the controls back into that same object and returns
 * it. The class also holds static one-property helpers whose extra key arguments are ignored by
 * all but ResetStockChartView.
 */
namespace App.PriceStyles
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.SuperGrid;

    using StockChartDX;

    using unvell.D2DLib;

    using beeUI;


    internal sealed class RealTimeVolumePanel : VolumeOverlayPanel
    {
        #region Fields (5) 

        /// <summary>
        /// Set by SetOverlayParameters and edited in place by ReadParameters, so whoever passed the
        /// object in sees the panel's edits without a new instance being created.
        /// </summary>
        private RealTimeVolumeParameters currentParameters;
        private CheckBoxX displayValuesCheckBox;
        private IContainer components;
        private Label firstLabel;
        private Label secondLabel;

        #endregion Fields 

        #region Constructors (1) 

        public RealTimeVolumePanel()
        {
            // The combo box is created here, so this call must run before the constructor clears
            // and fills it.
            this.InitializeComponent();

            // Do not remove that line!
            SetOverlay(VolumeOverlay.RealTimeFootprint);

            // combobox со значениями типа DrawSideEnum
            PriceStyleSelector.GetComboItems<ComboBoxEx>(this.StyleComboBox, 889, 815).Clear();
            
            // забиваем содержимое ComboBoxEx для параметра display side
            foreach (RealTimeVolumeParameters.DrawSideEnum item in ((IEnumerable)miraFen.ctlStrategySettingsBrokerCosts.ႥႣ<Type>(typeof(RealTimeVolumeParameters.DrawSideEnum), 16, 99)).Cast<RealTimeVolumeParameters.DrawSideEnum>())
            {
                // The item value is the enum cast to int; ApplyParameters selects by the same
                // integer, so the two stay in step only while this mapping holds.
                ChartStyleSettings.AddItems<ComboBoxEx, string>(this.StyleComboBox, item.ToString(), (int)item, 312, 362);
            }
        }

        #endregion Constructors 

        #region Methods (5) 

        // Public Methods (3) 

        public override VolumeOverlayParameters GetOverlayParameters()
        {
            return this.ReadParameters();
        }

        public override void SetOverlayParameters(VolumeOverlayParameters parameters)
        {
            // Parameters of any other type are ignored, leaving the stored object and the control
            // state unchanged.
            RealTimeVolumeParameters param = parameters as RealTimeVolumeParameters;
            if (param != null)
            {
                this.currentParameters = parameters as RealTimeVolumeParameters;

                this.ApplyParameters(parameters as RealTimeVolumeParameters);
            }
        }

        public override void ApplyParameters(VolumeOverlayParameters parameters)
        {
            // The pattern test fails for null as well as for other types, so either case leaves
            // the controls as they are.
            if (!(parameters as RealTimeVolumeParameters is RealTimeVolumeParameters))
            {
                return;
            }

            ChartSelectionPanel.SetComboSelection<ComboBoxEx>(this.StyleComboBox, (int)ObjectPropertiesPanel.GetDrawSide<RealTimeVolumeParameters>((parameters as RealTimeVolumeParameters), 'ď', 'Ņ'), 391, 405);
            miraFen.ctlStrategySettingsBrokerCosts.ႥႥ<ColorPickerButton>(this.UpColorButton, miraFen.Resources.ctlSidebarExpert.Ⴐ(ref (parameters as RealTimeVolumeParameters).Color, '˵', 701), '\u0350', '\u0344');
            // The maximum-volume color is shown on the down button, converted from D2D to GDI;
            // ReadParameters converts it back the other way.
            this.DownColorButton.SelectedColor = (parameters as RealTimeVolumeParameters).MaxVolumeColor.ToGDIColor();

            this.displayValuesCheckBox.Checked = (parameters as RealTimeVolumeParameters).DisplayValues;
        }

        // Private Methods (1) 

        private RealTimeVolumeParameters ReadParameters()
        {
            // Until a matching object has been set, GetOverlayParameters returns null instead of a
            // fresh parameters object.
            if (this.currentParameters == null) return null;

            this.currentParameters.DrawSide = (RealTimeVolumeParameters.DrawSideEnum)GridExtensions.Ⴜ<ComboBoxEx>(this.StyleComboBox, 0, 'ϋ', 962);
            this.currentParameters.Color = miraFen.Resources.CtlPriceSyleTPOOther.Ⴍ(CandlesPriceStyleForm.GetPickerColor<ColorPickerButton>(this.UpColorButton, 'Ϸ', 961), 174, 144);
            this.currentParameters.MaxVolumeColor = D2DColor.FromGDIColor(this.DownColorButton.SelectedColor);
            this.currentParameters.DisplayValues = this.displayValuesCheckBox.Checked;
            return this.currentParameters;
        }

        // Protected Methods (1) 

        protected override void Dispose(bool disposing)
        {
 	        // Child components are released only on explicit disposal; the base class is told in
 	        // both cases.
 	        if(disposing)
            {
                if(this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion Methods 

        /// <summary>
        /// Configures the title panel, the table layout and the editors inside suspended layout;
        /// the calls at the end resume layout on the title panel, the table and this panel, and lay
        /// out the table once.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RealTimeVolumePanel));
            this.TitlePanel = new PanelEx();
            this.LayoutPanel = new beeTableLayoutPanel();
            this.StyleLabel = new Label();
            this.firstLabel = new Label();
            this.secondLabel = new Label();
            this.StyleComboBox = new ComboBoxEx();
            this.UpColorButton = new ColorPickerButton();
            this.DownColorButton = new ColorPickerButton();
            this.VolumeLabel = new Label();
            this.displayValuesCheckBox = new CheckBoxX();
            FootprintSettingsForm.ShowControl<Control>(this.TitlePanel, '\u0328', 779);
            FootprintSettingsForm.ShowControl<Control>(this.LayoutPanel, 'í', 206);
            FootprintSettingsForm.SuspendAndRefresh<Control>(this, 224, 167);
            // 
            // panelEx1
            // 
            CollectionHelpers.Ⴐ<PanelEx>(this.TitlePanel, Color.Empty, 512, 633);
            miraFen.Resources.ctlSidebarAlerts.Ⴓ<PanelEx>(this.TitlePanel, eDotNetBarStyle.StyleManagerControlled, 437, 405);
            ObjectPropertiesPanel.GetControlCollection<Control>(this.TitlePanel, 819, '\u0336').Add(this.LayoutPanel);
            CollectionHelpers.Ⴐ<PanelEx>(this.TitlePanel, Color.Empty, 217, 163);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.TitlePanel, miraFen.Resources.Images.Ⴗ(3L, 1376436806, 6), 499, 398);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.TitlePanel, miraFen.Resources.Images.Ⴗ(0L, 1376436802, 2), 790, 866);
            ParameterRangeDialog.SetAlignment<ItemStyle>(miraFen.Resources.ctlSidebarBacktest.Ⴓ<PanelEx>(this.TitlePanel, 572, 530), StringAlignment.Center, 120, '\u0002');
            AreaSettingsForm.ApplyColorScheme<ColorEx>(miraFen.Resources.chartBacktest.Ⴍ<ItemStyle>(miraFen.Resources.ctlSidebarBacktest.Ⴓ<PanelEx>(this.TitlePanel, 613, 587), 881, '\u035A'), eColorSchemePart.PanelBackground, 'Ŀ', 'ā');
            SetBorderType<ItemStyle>(miraFen.Resources.ctlSidebarBacktest.Ⴓ<PanelEx>(this.TitlePanel, 312, 278), eBorderType.SingleLine, 306, 264);
            AreaSettingsForm.ApplyColorScheme<ColorEx>(LineOnCloseSettingsForm.GetBorderColor<ItemStyle>(miraFen.Resources.ctlSidebarBacktest.Ⴓ<PanelEx>(this.TitlePanel, 201, 231), 19, '\u0010'), eColorSchemePart.PanelBorder, 'ʒ', 'ʬ');
            AreaSettingsForm.ApplyColorScheme<ColorEx>(VolumeOverlayOptionsPanel.GetItemForeColor<ItemStyle>(miraFen.Resources.ctlSidebarBacktest.Ⴓ<PanelEx>(this.TitlePanel, 56, 22), 629, 525), eColorSchemePart.PanelText, 'Ό', 'β');
            CollectionHelpers.Ⴀ<ItemStyle>(miraFen.Resources.ctlSidebarBacktest.Ⴓ<PanelEx>(this.TitlePanel, 595, 637), 90, 976, 974);
            // 
            // tableLayoutPanel1
            // 
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.LayoutPanel, miraFen.Properties.Resources.Ⴄ(null, 2, 1934101974), 882, 783);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.LayoutPanel, 492, 'ǿ'), this.StyleLabel, 0, 0, '˚', 669);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.LayoutPanel, 193, 'Ò'), this.firstLabel, 0, 1, '\u0346', 769);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.LayoutPanel, 410, 'Ɖ'), this.secondLabel, 0, 2, 'ź', 317);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.LayoutPanel, 565, 'Ȧ'), this.StyleComboBox, 1, 0, 'ˍ', 650);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.LayoutPanel, 60, '/'), this.UpColorButton, 1, 1, 'Ϝ', 923);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.LayoutPanel, 729, 'ˊ'), this.DownColorButton, 1, 2, '´', 243);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.LayoutPanel, 700, 'ʯ'), this.VolumeLabel, 0, 3, '\u0092', 213);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.LayoutPanel, 796, '\u030F'), this.displayValuesCheckBox, 1, 3, '#', 100);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.LayoutPanel, miraFen.Properties.Resources.Ⴄ(null, 1, 1934101973), 543, 619);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.StyleLabel, TypeHelpers.ႭႤ(3, 1553595104, typeof(miraFen.ctlChart.ႭႣႠႼ), 29), 533, 616);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.StyleLabel, TypeHelpers.ႭႤ(4, 1553595111, typeof(GridExtensions.ႭႭႣႥ), 15), 113, 5);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.firstLabel, RenkoSettingsControl.ႣႨ(5, 11L, 1868265893), 985, 932);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.firstLabel, RenkoSettingsControl.ႣႨ(8, 13L, 1868265896), 5, 113);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.secondLabel, miraFen.Properties.Resources.Ⴄ(null, 1, 1934101969), 968, 949);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.secondLabel, miraFen.Properties.Resources.Ⴄ(null, 2, 1934101970), 0, 116);
            ComboCell.Ⴄ<TableLayoutPanel, Control>(this.LayoutPanel, this.StyleComboBox, 2, 'Ė', 'Ē');
            ControlLayoutHelper.ႷႥ<ListControl, string>(this.StyleComboBox, miraFen.Resources.ctlChart.Ⴅ(1, 1009522255, null, null), '˱', 745);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(resources, this.StyleComboBox, miraFen.Resources.ctlChartRibbon.Ⴐ(22, 1049562671, 0), 968, 949);
            ScriptHost.Ⴄ<ComboBox>(this.StyleComboBox, DrawMode.OwnerDrawFixed, 51, 89);
            miraFen.Resources.FrmColoredAreas.Ⴃ<ComboBox>(this.StyleComboBox, ComboBoxStyle.DropDownList, 101, 7);
            PriceStyleTpoForm.ApplyListFormatting<ListControl>(this.StyleComboBox, true, 584, 'ɿ');
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.StyleComboBox, miraFen.Resources.ctlChartRibbon.Ⴐ(3, 1049562671, 0), 428, 472);
            KagiStyleSettingsForm.SetComboStyle<ComboBoxEx>(this.StyleComboBox, eDotNetBarStyle.StyleManagerControlled, 200, '\u0098');
            StrategySettingsForm.SetAccessibleRole<Control>(this.UpColorButton, AccessibleRole.PushButton, 594, 'ɗ');
            PriceStyleSettingsForm3.SetButtonColorTable<ButtonX>(this.UpColorButton, eButtonColor.OrangeWithBackground, 1010, 'Ϟ');
            resources.ApplyResources(this.UpColorButton, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 1, 736734930, 11L));
            this.UpColorButton.Image = (Image)resources.GetObject(VolumeOverlayOptionsPanel.ResolveLookupString(1099424433, 12, 5, null));
            this.UpColorButton.Name = miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 3, 736734928, 7L);
            this.UpColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.UpColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.DownColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.DownColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.DownColorButton, miraFen.Resources.ctlChart.Ⴅ(2, 1009522251, null, null));
            this.DownColorButton.Image = (Image)resources.GetObject(miraFen.Resources.ctlChartRibbon.Ⴐ(7, 1049562669, 6));
            this.DownColorButton.Name = miraFen.Resources.ctlChart.Ⴅ(1, 1009522248, null, null);
            this.DownColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.DownColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.VolumeLabel, miraFen.Resources.ctlChartRibbon.Ⴐ(19, 1049562681, 4));
            this.VolumeLabel.Name = miraFen.Resources.ctlChartRibbon.Ⴐ(17, 1049562677, 8);
            this.displayValuesCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.displayValuesCheckBox, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 3, 736734932, 15L));
            this.displayValuesCheckBox.Name = miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 4, 736734931, 14L);
            this.displayValuesCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this, ResourceLookup.Ⴓ(3, null, null, 2009569454));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TitlePanel);
            this.Name = TypeHelpers.ႭႤ(4, 1553595115, typeof(ScriptHost.d), 21);
            this.TitlePanel.ResumeLayout(false);
            this.LayoutPanel.ResumeLayout(false);
            this.LayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        internal static void SetBorderType<T0>(T0 style, eBorderType borderType, int key1, short key2) where T0 : ItemStyle
        {
            // Both key arguments are unused; only the border type is applied.
            style.Border = borderType;
        }

        internal static GridCell GetGridCell<T0>(T0 args, char key1, int key2) where T0 : GridCellEventArgs
        {
            return args.GridCell;
        }

        internal static D2DColor GetLineColor<T0>(T0 parameters, char key1, int key2) where T0 : StockChartDX.PriceStyles.Settings.LineOnCloseParameters
        {
            return parameters.LineColor;
        }

        internal static void SetTopDisplayItem<T0>(T0 parameters, TradesAndVolumesTotalCandleDisplayItem item, int key1, char key2) where T0 : CandlesFootprintParameters
        {
            parameters.TopDisplayItem = item;
        }

        internal static VolumeOverlay GetVolumeOverlay<T0>(T0 chart, char key1, char key2) where T0 : StockChartControl
        {
            return chart.VolumeOverlay;
        }

        internal static int FindObjectEndRecord<T0, T1>(T0 chart, T1 name, short key1, char key2) where T0 : StockChartControl where T1 : class
        {
            // The name is cast to string, so a non-string argument of another class type throws
            // InvalidCastException.
            return chart.GetObjectEndRecord((string)(object)name);
        }

        internal static int CompareSymbolSelections<T0, T1>(T0 first, T1 second, char key1, char key2) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
        {
            return first.CompareForOrders(second);
        }

        internal static void ResetStockChartView<T0>(T0 chart, int value, short key1, short key2) where T0 : StockChartControl
        {
            // The action is picked from the keys: for key1 = 100 and key2 = 13, 100 ^ 13 = 105,
            // and 105 - 105 = 0 clears the colored areas; a result of 1 sets the last visible
            // record instead, and any other result does nothing.
            switch ((key1 ^ key2) - 105)
            {
                case 0:
                    chart.ClearColoredAreas(value);
                    break;
                case 1:
                    chart.ScrollLastVisibleRecord = value;
                    break;
            }
        }

        internal static void ApplyPyramidingLimit<T0>(T0 settings, int value, short key1, short key2) where T0 : calneVo.StrategySettings
        {
            // The keys are ignored; the value is stored unchecked.
            settings.MaxPyramidingContracts = value;
        }
    }
}
