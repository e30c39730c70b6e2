/*
 * Provides an editor panel for TPO price-style settings that loads a TPOParameters object into its
 * controls and writes the control values back into that same object. SetStyleParameters keeps the
 * object and fills the controls through ApplyParameters. GetStyleParameters calls
 * BuildTpoParameters, which changes that stored object in place and returns it. Four check boxes
 * each enable or disable the inputs and colour pickers that depend on them. ApplyParameters runs
 * their handlers itself, so after loading, the enabled states match the loaded values.
 */
namespace App.Charting
{
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using ComboItem = DevComponents.Editors.ComboItem;
    using StockChartDX;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal sealed partial class OptimizeParameterForm2 : PriceStyleEditor
    {
        /// <summary>
        /// The object being edited. It stays null until SetStyleParameters receives a
        /// TPOParameters, and until then BuildTpoParameters returns null.
        /// </summary>
        private TPOParameters parameters;
        private IContainer components;
        private PanelEx mainPanel;
        private Label timeFrameLabel;
        private Label modeLabel;
        private Label blockLabel;
        private Label initialBalance2Label;
        private Label initialBalance1UnitLabel;
        private Label timeFrameUnitLabel;
        private Label firstLetterUnitLabel;
        private IntegerInput timeFrameInput;
        private IntegerInput firstLetterInput;
        private ComboBoxEx modeCombo;
        private ComboItem modeComboItem;
        private CheckBoxX optionCheck;
        private IntegerInput initialBalance1Input;
        private CheckBoxX showIBLabelsCheck;
        private Label letterColorLabel;
        private CheckBoxX specificLetterColorCheck;
        private miraFen.Resources.frmOptimizeParameter.OptionControls optionControls;

        public OptimizeParameterForm2(SymbolSelection symbol) : base(symbol)
        {
            // This must run before InitializeComponent, which assigns LayoutPanel, the check
            // boxes, the inputs and the colour buttons on this object; a null optionControls would
            // throw there.
            this.optionControls = new miraFen.Resources.frmOptimizeParameter.OptionControls();
            this.InitializeComponent();
            // Handlers are attached only after InitializeComponent has created the controls, so
            // the designer's default Value assignments do not reach OnInputValueChanged.
            this.timeFrameInput.ValueChanged += new EventHandler(this.OnInputValueChanged);
            this.firstLetterInput.ValueChanged += new EventHandler(this.OnInputValueChanged);
            this.PeriodInput.ValueChanged += new EventHandler(this.OnInputValueChanged);
            this.initialBalance1Input.ValueChanged += new EventHandler(this.OnInputValueChanged);
            this.optionControls.NumberInput.ValueChanged += new EventHandler(this.OnInputValueChanged);
            this.CountInput.ValueChanged += new EventHandler(this.OnInputValueChanged);
            this.optionControls.FirstCheckBox.CheckedChanged += new EventHandler(this.OnFirstCheckChanged);
            this.optionControls.SecondCheckBox.CheckedChanged += new EventHandler(this.OnSecondCheckChanged);
            this.ShowMarkersCheck.CheckedChanged += new EventHandler(this.OnThirdCheckChanged);
            this.specificLetterColorCheck.CheckedChanged += new EventHandler(this.OnSpecificLetterColorChanged);
        }

        /// <summary>
        /// The result is null if no TPO parameters were ever set.
        /// </summary>
        public override PriceStyleParameters GetStyleParameters() => 
            this.BuildTpoParameters();

        /// <summary>
        /// Input that is not a TPOParameters, including null, is ignored, and any object stored
        /// earlier stays in use.
        /// </summary>
        public override void SetStyleParameters(PriceStyleParameters parameters)
        {
            TPOParameters tpo = parameters as TPOParameters;
            if (tpo is TPOParameters)
            {
                this.parameters = tpo;
                this.ApplyParameters(tpo);
            }
        }

        /// <summary>
        /// A non-TPO argument does nothing. This method fills the controls without storing the
        /// object, so a later BuildTpoParameters still writes into whatever SetStyleParameters
        /// stored.
        /// </summary>
        public override void ApplyParameters(PriceStyleParameters parameters)
        {
            TPOParameters tpo = parameters as TPOParameters;
            if (tpo == null)
            {
                return;
            }
            this.timeFrameInput.Value = ImbalanceStyleEditor.GetTpoTimeFrame(tpo, 326, 381);
            this.firstLetterInput.Value = miraFen.Resources.CtlPriceStyleTPOView.ComputeFirstLetterIndex(tpo, 922, 940);
            // Index 1 is selected when the flag is true, otherwise index 0; BuildTpoParameters
            // maps this back by testing for index 1.
            this.modeCombo.SelectedIndex = miraFen.Resources.Common.GetTpoFlag(tpo, 'Â', 182) ? 1 : 0;
            this.optionCheck.Checked = ChartSettingsControl2.ReadBlockFlag(tpo, 418, 494);
            this.optionControls.FirstCheckBox.Checked = ChartSettingsControl2.ReadTpoFlag(tpo, '\u0004', 31);
            this.optionControls.SecondCheckBox.Checked = ChartSettingsControl2.ReadTpoFlag(tpo, 'ǣ', 511);
            this.ShowMarkersCheck.Checked = miraFen.Resources.ctlChart.GetInitialBalance3Visible(tpo, 'g', 120);
            // These explicit calls refresh the enabled states whether or not setting Checked above
            // raised CheckedChanged.
            this.OnFirstCheckChanged(this, EventArgs.Empty);
            this.OnSecondCheckChanged(this, EventArgs.Empty);
            this.OnThirdCheckChanged(this, EventArgs.Empty);
            this.initialBalance1Input.Value = miraFen.Resources.frmSelectChartGroup.GetInitialBalance(tpo, 461, 498);
            this.optionControls.NumberInput.Value = BinaryExtensions.GetInitialBalanceLevel(tpo, 738, '˟');
            this.CountInput.Value = tpo.InitialBalance3Percent;
            this.optionControls.FirstColorButton.SelectedColor = tpo.InitialBalance1Color;
            this.MarkerColorPicker.SelectedColor = tpo.InitialBalance2Color;
            this.optionControls.SecondColorButton.SelectedColor = tpo.InitialBalance3Color;
            // The box shows the inverse of the flag. For example, HideIBLabels true leaves the box
            // unchecked, and BuildTpoParameters turns unchecked back into true.
            this.showIBLabelsCheck.Checked = !tpo.HideIBLabels;
            this.PeriodInput.Value = tpo.OpenRangeDurationInMin;
            // Other versions' enum names, pointed at this version's members of the same meaning: BasedOnPreviousDayBox -> Custom.
            this.specificLetterColorCheck.Checked = tpo.SpecificLetterColor == TPOParameters.SpecificLetterColorEnum.Custom;
            // The letter colour is loaded even in default mode; the picker is only disabled by the
            // handler below.
            this.BandColorPicker.SelectedColor = tpo.LetterColor;
            this.OnSpecificLetterColorChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Every control's value is written back, including values in disabled controls, so a
        /// disabled setting keeps whatever its control holds.
        /// </summary>
        internal TPOParameters BuildTpoParameters()
        {
            if (this.parameters == null)
            {
                return null;
            }
            ChartOptionsPanel.SetTpoTimeFrame(this.parameters, this.timeFrameInput.Value, 'ɶ', 'Ȳ');
            SignalColorSettingsPanel.SetFirstLetterStart(this.parameters, this.firstLetterInput.Value, 130, 159);
            // No selection (index -1) is written the same way as index 0.
            miraFen.Resources.chartBacktest.ApplyTpoParameters(this.parameters, this.modeCombo.SelectedIndex == 1, 'ɚ', 'ɱ');
            miraFen.Resources.frmStrategySettings.ApplyTpoVisibility(this.parameters, this.optionCheck.Checked, '˴', 'ʖ');
            OrderChartHost.ApplyTpoVisibility(this.parameters, this.optionControls.FirstCheckBox.Checked, 845, '͎');
            miraFen.Resources.frmStrategySettings.ApplyTpoVisibility(this.parameters, this.optionControls.SecondCheckBox.Checked, '˻', 'ʘ');
            miraFen.ctlStrategySettingsBrokerCosts.SetTpoDisprinoTec(this.parameters, this.ShowMarkersCheck.Checked, '͌', 865);
            miraFen.Forms.FormOpenPositionSettings.SetInitialBalance1Percent(this.parameters, this.initialBalance1Input.Value, 'ο', 'Ω');
            miraFen.Resources.chartStrategy.ApplyInitialBalance2Percent(this.parameters, this.optionControls.NumberInput.Value, 489, 'ƭ');
            this.parameters.InitialBalance3Percent = this.CountInput.Value;
            this.parameters.InitialBalance1Color = this.optionControls.FirstColorButton.SelectedColor;
            this.parameters.InitialBalance2Color = this.MarkerColorPicker.SelectedColor;
            this.parameters.InitialBalance3Color = this.optionControls.SecondColorButton.SelectedColor;
            this.parameters.HideIBLabels = !this.showIBLabelsCheck.Checked;
            this.parameters.OpenRangeDurationInMin = this.PeriodInput.Value;
            // Only two letter-colour modes come from this panel. A checked box maps to
            // BasedOnPreviousDayBox and anything else to PlotTPOLabelWithDefaultColor.
            // Other versions' enum names, pointed at this version's members of the same meaning: BasedOnPreviousDayBox -> Custom, PlotTPOLabelWithDefaultColor -> Default.
            this.parameters.SpecificLetterColor = this.specificLetterColorCheck.Checked ? TPOParameters.SpecificLetterColorEnum.Custom : TPOParameters.SpecificLetterColorEnum.Default;
            this.parameters.LetterColor = this.BandColorPicker.SelectedColor;
            // This is the same instance given to SetStyleParameters, so any holder of that object
            // sees these changes.
            return this.parameters;
        }

        /// <summary>
        /// One handler is shared by six integer inputs; a sender that is not an IntegerInput is
        /// ignored.
        /// </summary>
        private void OnInputValueChanged(object sender, EventArgs e)
        {
            IntegerInput input = sender as IntegerInput;
            if (input != null)
            {
                miraFen.Resources.ctlSidebarBacktest.ResetEditorInputPosition(input, 487, 'ǋ');
            }
        }

        private void OnFirstCheckChanged(object sender, EventArgs e)
        {
            // FirstCheckBox governs initialBalance1Input and FirstColorButton together.
            OptimizationDialog.SetEnabledAndTabStop<Control>(this.initialBalance1Input, this.optionControls.FirstCheckBox.Checked, 392, 'Ɖ');
            this.optionControls.FirstColorButton.Enabled = this.optionControls.FirstCheckBox.Checked;
        }

        private void OnSecondCheckChanged(object sender, EventArgs e)
        {
            // SecondCheckBox governs NumberInput and MarkerColorPicker, which holds
            // InitialBalance2Color.
            OptimizationDialog.SetEnabledAndTabStop<Control>(this.optionControls.NumberInput, this.optionControls.SecondCheckBox.Checked, 919, 'Ζ');
            this.MarkerColorPicker.Enabled = this.optionControls.SecondCheckBox.Checked;
        }

        private void OnThirdCheckChanged(object sender, EventArgs e)
        {
            // ShowMarkersCheck governs CountInput and SecondColorButton, which holds
            // InitialBalance3Color.
            OptimizationDialog.SetEnabledAndTabStop<Control>(this.CountInput, this.ShowMarkersCheck.Checked, 628, 'ɵ');
            this.optionControls.SecondColorButton.Enabled = this.ShowMarkersCheck.Checked;
        }

        private void OnSpecificLetterColorChanged(object sender, EventArgs e)
        {
            // The picker is usable only in Custom mode, which is the mode BuildTpoParameters
            // writes when this box is checked.
            this.BandColorPicker.Enabled = this.specificLetterColorCheck.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Designer fields InitializeComponent creates; their declarations were not in the source.
        private ColorPickerButton BandColorPicker;
        /// <summary>
        /// This input holds InitialBalance3Percent and is enabled only while ShowMarkersCheck is
        /// checked.
        /// </summary>
        private IntegerInput CountInput;
        private Label LabelEight;
        private Label LabelNine;
        private Label LabelSeven;
        private Label LabelTen;
        private ColorPickerButton MarkerColorPicker;
        /// <summary>
        /// This input holds OpenRangeDurationInMin and is limited to 5–1440, starting at 5.
        /// </summary>
        private IntegerInput PeriodInput;
        /// <summary>
        /// When loading and saving, this box is read and written through the helper calls on
        /// TPOParameters, not through a direct property.
        /// </summary>
        private CheckBoxX ShowMarkersCheck;

        /// <summary>
        /// Creates every control and places each in the table by column and row, with spans of 2 or
        /// 3 for the inputs and combo. It sets the input limits: time frame 1–1440, first letter
        /// 1–1000, and a minimum of 0 with no maximum for the three initial-balance inputs. It also
        /// applies resources to each control. Layout stays suspended, and the integer inputs stay
        /// inside BeginInit/EndInit, until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptimizeParameterForm2));
            this.mainPanel = new PanelEx();
            this.optionControls.LayoutPanel = new beeTableLayoutPanel();
            this.timeFrameLabel = new Label();
            this.optionControls.LabelFirst = new Label();
            this.modeLabel = new Label();
            this.blockLabel = new Label();
            this.optionControls.LabelSecond = new Label();
            this.initialBalance2Label = new Label();
            this.LabelSeven = new Label();
            this.initialBalance1UnitLabel = new Label();
            this.optionControls.LabelThird = new Label();
            this.optionControls.LabelFourth = new Label();
            this.LabelEight = new Label();
            this.LabelNine = new Label();
            this.LabelTen = new Label();
            this.timeFrameUnitLabel = new Label();
            this.firstLetterUnitLabel = new Label();
            this.timeFrameInput = new IntegerInput();
            this.firstLetterInput = new IntegerInput();
            this.modeCombo = new ComboBoxEx();
            this.optionControls.ValueCombo = new ComboItem();
            this.modeComboItem = new ComboItem();
            this.optionCheck = new CheckBoxX();
            this.optionControls.FirstCheckBox = new CheckBoxX();
            this.optionControls.SecondCheckBox = new CheckBoxX();
            this.ShowMarkersCheck = new CheckBoxX();
            this.initialBalance1Input = new IntegerInput();
            this.optionControls.NumberInput = new IntegerInput();
            this.CountInput = new IntegerInput();
            this.showIBLabelsCheck = new CheckBoxX();
            this.PeriodInput = new IntegerInput();
            this.optionControls.FirstColorButton = new ColorPickerButton();
            this.MarkerColorPicker = new ColorPickerButton();
            this.optionControls.SecondColorButton = new ColorPickerButton();
            this.letterColorLabel = new Label();
            this.specificLetterColorCheck = new CheckBoxX();
            this.BandColorPicker = new ColorPickerButton();
            this.mainPanel.SuspendLayout();
            this.optionControls.LayoutPanel.SuspendLayout();
            ((ISupportInitialize) this.timeFrameInput).BeginInit();
            ((ISupportInitialize) this.firstLetterInput).BeginInit();
            ((ISupportInitialize) this.initialBalance1Input).BeginInit();
            ((ISupportInitialize) this.optionControls.NumberInput).BeginInit();
            ((ISupportInitialize) this.CountInput).BeginInit();
            ((ISupportInitialize) this.PeriodInput).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.CanvasColor = Color.Empty;
            this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.optionControls.LayoutPanel);
            this.mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.mainPanel, AreaStyleEditor.DecodeString(608904262, 1, ')'));
            this.mainPanel.Name = AreaStyleEditor.DecodeString(608904262, 1, 'v');
            this.mainPanel.Style.Alignment = StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.mainPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.mainPanel.Style.Border = eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            // 
            // layout panel
            // 
            this.optionControls.LayoutPanel.BackColor = TpoPriceStyleEditor.ResolveColor('ρ', 948);
            resources.ApplyResources(this.optionControls.LayoutPanel, VolumeOverlayPanel.DecodeString(1340935593, '\u000F', 8));
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 1-6, rows 1-10)
            this.optionControls.LayoutPanel.ColumnCount = 7;
            this.optionControls.LayoutPanel.RowCount = 11;
            this.optionControls.LayoutPanel.Controls.Add(this.timeFrameLabel, 1, 1);
            this.optionControls.LayoutPanel.Controls.Add(this.optionControls.LabelFirst, 1, 2);
            this.optionControls.LayoutPanel.Controls.Add(this.modeLabel, 1, 3);
            this.optionControls.LayoutPanel.Controls.Add(this.blockLabel, 1, 5);
            this.optionControls.LayoutPanel.Controls.Add(this.optionControls.LabelSecond, 1, 6);
            this.optionControls.LayoutPanel.Controls.Add(this.initialBalance2Label, 1, 7);
            this.optionControls.LayoutPanel.Controls.Add(this.LabelSeven, 1, 8);
            this.optionControls.LayoutPanel.Controls.Add(this.initialBalance1UnitLabel, 6, 6);
            this.optionControls.LayoutPanel.Controls.Add(this.optionControls.LabelThird, 6, 7);
            this.optionControls.LayoutPanel.Controls.Add(this.optionControls.LabelFourth, 6, 8);
            this.optionControls.LayoutPanel.Controls.Add(this.LabelEight, 1, 9);
            this.optionControls.LayoutPanel.Controls.Add(this.LabelNine, 1, 10);
            this.optionControls.LayoutPanel.Controls.Add(this.LabelTen, 5, 10);
            this.optionControls.LayoutPanel.Controls.Add(this.timeFrameUnitLabel, 5, 1);
            this.optionControls.LayoutPanel.Controls.Add(this.firstLetterUnitLabel, 5, 2);
            this.optionControls.LayoutPanel.Controls.Add(this.timeFrameInput, 2, 1);
            this.optionControls.LayoutPanel.Controls.Add(this.firstLetterInput, 2, 2);
            this.optionControls.LayoutPanel.Controls.Add(this.modeCombo, 2, 3);
            this.optionControls.LayoutPanel.Controls.Add(this.optionCheck, 2, 5);
            this.optionControls.LayoutPanel.Controls.Add(this.optionControls.FirstCheckBox, 2, 6);
            this.optionControls.LayoutPanel.Controls.Add(this.optionControls.SecondCheckBox, 2, 7);
            this.optionControls.LayoutPanel.Controls.Add(this.ShowMarkersCheck, 2, 8);
            this.optionControls.LayoutPanel.Controls.Add(this.initialBalance1Input, 3, 6);
            this.optionControls.LayoutPanel.Controls.Add(this.optionControls.NumberInput, 3, 7);
            this.optionControls.LayoutPanel.Controls.Add(this.CountInput, 3, 8);
            this.optionControls.LayoutPanel.Controls.Add(this.showIBLabelsCheck, 2, 9);
            this.optionControls.LayoutPanel.Controls.Add(this.PeriodInput, 2, 10);
            this.optionControls.LayoutPanel.Controls.Add(this.optionControls.FirstColorButton, 5, 6);
            this.optionControls.LayoutPanel.Controls.Add(this.MarkerColorPicker, 5, 7);
            this.optionControls.LayoutPanel.Controls.Add(this.optionControls.SecondColorButton, 5, 8);
            this.optionControls.LayoutPanel.Controls.Add(this.letterColorLabel, 1, 4);
            this.optionControls.LayoutPanel.Controls.Add(this.specificLetterColorCheck, 2, 4);
            this.optionControls.LayoutPanel.Controls.Add(this.BandColorPicker, 3, 4);
            this.optionControls.LayoutPanel.Name = VolumeOverlayPanel.DecodeString(1340935588, '\u0098', 5);
            // 
            // labels
            // 
            resources.ApplyResources(this.timeFrameLabel, miraFen.Resources.frmOptimizeParameter.DecodeString(16, 403852721, 7));
            this.timeFrameLabel.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(14, 403852734, 8);
            resources.ApplyResources(this.optionControls.LabelFirst, ValueEventArgs.DecodeString(1, 1311280808, null, 21));
            this.optionControls.LabelFirst.Name = ValueEventArgs.DecodeString(3, 1311280810, null, 17);
            resources.ApplyResources(this.modeLabel, VolumeOverlayPanel.DecodeString(1340935591, 'Æ', 2));
            this.modeLabel.Name = VolumeOverlayPanel.DecodeString(1340935590, '£', 3);
            resources.ApplyResources(this.blockLabel, VolumeOverlayPanel.DecodeString(1340935597, '\u0003', 4));
            this.blockLabel.Name = VolumeOverlayPanel.DecodeString(1340935596, '¶', 5);
            resources.ApplyResources(this.optionControls.LabelSecond, ChartStyleOptions.DecodeString(1035087269, 6, 'Á'));
            this.optionControls.LabelSecond.Name = ChartStyleOptions.DecodeString(1035087268, 7, 'þ');
            resources.ApplyResources(this.initialBalance2Label, StrategySettingsDialog.DecodeString(null, 223099298, 6));
            this.initialBalance2Label.Name = StrategySettingsDialog.DecodeString(null, 223099299, 7);
            resources.ApplyResources(this.LabelSeven, ChartStyleOptions.DecodeString(1035087246, 1, '\u008A'));
            this.LabelSeven.Name = ChartStyleOptions.DecodeString(1035087245, 2, 'Æ');
            resources.ApplyResources(this.initialBalance1UnitLabel, ValueEventArgs.DecodeString(0, 1311280778, null, 6));
            this.initialBalance1UnitLabel.Name = ValueEventArgs.DecodeString(4, 1311280782, null, 9);
            resources.ApplyResources(this.optionControls.LabelThird, ChartStyleOptions.DecodeString(1035087252, 6, '²'));
            this.optionControls.LabelThird.Name = ChartStyleOptions.DecodeString(1035087250, 0, '\u0086');
            resources.ApplyResources(this.optionControls.LabelFourth, OptimizeParameterForm.DecodeText(6, 733481349, typeof(miraFen.ctlChart.PriceStyleEntry)));
            this.optionControls.LabelFourth.Name = OptimizeParameterForm.DecodeText(2, 733481345, typeof(ParameterOptionsPanel));
            resources.ApplyResources(this.LabelEight, ValueEventArgs.DecodeString(6, 1311280775, null, 24));
            this.LabelEight.Name = ValueEventArgs.DecodeString(5, 1311280772, null, 25);
            resources.ApplyResources(this.LabelNine, OptimizeParameterForm.DecodeText(7, 733481345, typeof(global::LayoutHolder.FixedBlock120)));
            this.LabelNine.Name = OptimizeParameterForm.DecodeText(1, 733481351, typeof(ႠႷႳ));
            resources.ApplyResources(this.LabelTen, AreaStyleEditor.DecodeString(608904393, 4, '"'));
            this.LabelTen.Name = AreaStyleEditor.DecodeString(608904393, 4, 'z');
            resources.ApplyResources(this.timeFrameUnitLabel, miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175799, typeof(miraFen.ctlChart.HLineLookup)));
            this.timeFrameUnitLabel.Name = miraFen.Resources.ctlChartRibbon.DecodeString(2, 1405175795, typeof(CancelOrderDialog.OrderSortCache));
            resources.ApplyResources(this.firstLetterUnitLabel, ChartStyleOptions.DecodeString(1035087250, 7, '\u0008'));
            this.firstLetterUnitLabel.Name = ChartStyleOptions.DecodeString(1035087254, 3, 'c');
            // 
            // timeFrameInput
            // 
            this.timeFrameInput.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904258, 1, 'c');
            this.timeFrameInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.timeFrameInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.optionControls.LayoutPanel.SetColumnSpan(this.timeFrameInput, 3);
            resources.ApplyResources(this.timeFrameInput, miraFen.Resources.ctlChartRibbon.DecodeString(5, 1405175755, typeof(miraFen.ctlChart.CancelContext)));
            this.timeFrameInput.MaxValue = 1440;
            this.timeFrameInput.MinValue = 1;
            this.timeFrameInput.Name = miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175758, typeof(miraFen.Controls.CtlTextEditor.FontHelper));
            this.timeFrameInput.ShowUpDown = true;
            this.timeFrameInput.Value = 1;
            this.timeFrameInput.ValueChangedTrigger = eTriggerType.Immediate;
            // 
            // firstLetterInput
            // 
            this.firstLetterInput.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904259, 0, '¥');
            this.firstLetterInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.firstLetterInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.optionControls.LayoutPanel.SetColumnSpan(this.firstLetterInput, 3);
            resources.ApplyResources(this.firstLetterInput, ChartStyleOptions.DecodeString(1035087295, 4, 'þ'));
            this.firstLetterInput.MaxValue = 1000;
            this.firstLetterInput.MinValue = 1;
            this.firstLetterInput.Name = ChartStyleOptions.DecodeString(1035087289, 2, '\u0080');
            this.firstLetterInput.ShowUpDown = true;
            this.firstLetterInput.Value = 1;
            this.firstLetterInput.ValueChangedTrigger = eTriggerType.Immediate;
            // 
            // modeCombo
            // 
            this.optionControls.LayoutPanel.SetColumnSpan(this.modeCombo, 3);
            this.modeCombo.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(4, 403852729, 3);
            resources.ApplyResources(this.modeCombo, StrategySettingsDialog.DecodeString(null, 223099334, 0));
            this.modeCombo.DrawMode = DrawMode.OwnerDrawFixed;
            this.modeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.modeCombo.FormattingEnabled = true;
            this.modeCombo.Items.AddRange(new object[] { this.optionControls.ValueCombo, this.modeComboItem });
            this.modeCombo.Name = StrategySettingsDialog.DecodeString(null, 223099334, 0);
            this.modeCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.optionControls.ValueCombo, ValueEventArgs.DecodeString(3, 1311280804, null, 30));
            resources.ApplyResources(this.modeComboItem, miraFen.Resources.chartSignal.DecodeString('.', 5L, 1604655844, 0));
            // 
            // optionCheck
            // 
            this.optionCheck.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.optionCheck, AreaStyleEditor.DecodeString(608904406, 2, 'K'));
            this.optionCheck.Name = AreaStyleEditor.DecodeString(608904412, 8, '¦');
            this.optionCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // first check box
            // 
            this.optionControls.FirstCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.optionControls.FirstCheckBox, miraFen.Resources.frmOptimizeParameter.DecodeString(18, 403852701, 0));
            this.optionControls.FirstCheckBox.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(14, 403852696, 5);
            this.optionControls.FirstCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // second check box
            // 
            this.optionControls.SecondCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.optionControls.SecondCheckBox, miraFen.Resources.chartSignal.DecodeStringFromTable(4, 132091682, '®'));
            this.optionControls.SecondCheckBox.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(6, 132091680, '¼');
            this.optionControls.SecondCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // ShowMarkersCheck
            // 
            this.ShowMarkersCheck.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.ShowMarkersCheck, AreaStyleEditor.DecodeString(608904409, 8, 't'));
            this.ShowMarkersCheck.Name = AreaStyleEditor.DecodeString(608904403, 2, '(');
            this.ShowMarkersCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // initialBalance1Input
            // 
            this.initialBalance1Input.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904256, 3, '¿');
            this.initialBalance1Input.BackgroundStyle.CornerType = eCornerType.Square;
            this.initialBalance1Input.ButtonFreeText.Shortcut = eShortcut.F2;
            this.optionControls.LayoutPanel.SetColumnSpan(this.initialBalance1Input, 2);
            resources.ApplyResources(this.initialBalance1Input, AreaStyleEditor.DecodeString(608904226, 7, 'ê'));
            this.initialBalance1Input.MinValue = 0;
            this.initialBalance1Input.Name = AreaStyleEditor.DecodeString(608904225, 4, 'r');
            this.initialBalance1Input.ShowUpDown = true;
            this.initialBalance1Input.ValueChangedTrigger = eTriggerType.Immediate;
            // 
            // number input
            // 
            this.optionControls.NumberInput.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904263, 4, 'Ù');
            this.optionControls.NumberInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.optionControls.NumberInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.optionControls.LayoutPanel.SetColumnSpan(this.optionControls.NumberInput, 2);
            resources.ApplyResources(this.optionControls.NumberInput, ChartStyleOptions.DecodeString(1035087233, 0, '\u000E'));
            this.optionControls.NumberInput.MinValue = 0;
            this.optionControls.NumberInput.Name = ChartStyleOptions.DecodeString(1035087237, 4, '\u001A');
            this.optionControls.NumberInput.ShowUpDown = true;
            this.optionControls.NumberInput.ValueChangedTrigger = eTriggerType.Immediate;
            // 
            // CountInput
            // 
            this.CountInput.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904258, 1, '#');
            this.CountInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.CountInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.optionControls.LayoutPanel.SetColumnSpan(this.CountInput, 2);
            resources.ApplyResources(this.CountInput, miraFen.Resources.ctlChartRibbon.DecodeString(8, 1405175785, typeof(miraFen.beeOptimizationDialogManager)));
            this.CountInput.MinValue = 0;
            this.CountInput.Name = miraFen.Resources.ctlChartRibbon.DecodeString(1, 1405175776, typeof(miraFen.ctlChart.OnGetCrosshairStatusDelegate));
            this.CountInput.ShowUpDown = true;
            this.CountInput.ValueChangedTrigger = eTriggerType.Immediate;
            // 
            // showIBLabelsCheck
            // 
            this.showIBLabelsCheck.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.showIBLabelsCheck, OptimizeParameterForm.DecodeText(7, 733481364, typeof(miraFen.ctlChart.PanelListProvider)));
            this.showIBLabelsCheck.Name = OptimizeParameterForm.DecodeText(5, 733481366, typeof(OptimizeParameterForm));
            this.showIBLabelsCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // PeriodInput
            // 
            this.PeriodInput.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904259, 0, 'Z');
            this.PeriodInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.PeriodInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.optionControls.LayoutPanel.SetColumnSpan(this.PeriodInput, 3);
            resources.ApplyResources(this.PeriodInput, AreaStyleEditor.DecodeString(608904225, 3, '1'));
            this.PeriodInput.MaxValue = 1440;
            this.PeriodInput.MinValue = 5;
            this.PeriodInput.Name = AreaStyleEditor.DecodeString(608904226, 0, 'P');
            this.PeriodInput.ShowUpDown = true;
            this.PeriodInput.Value = 5;
            this.PeriodInput.ValueChangedTrigger = eTriggerType.Immediate;
            // 
            // first color button
            // 
            this.optionControls.FirstColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.optionControls.FirstColorButton, AreaStyleEditor.DecodeString(608904234, 5, 'Ä'));
            this.optionControls.FirstColorButton.Image = (Image) resources.GetObject(VolumeOverlayPanel.DecodeString(1340935623, '²', 4));
            this.optionControls.FirstColorButton.Name = AreaStyleEditor.DecodeString(608904233, 6, 'æ');
            this.optionControls.FirstColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.optionControls.FirstColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // MarkerColorPicker
            // 
            this.MarkerColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.MarkerColorPicker, ChartStyleOptions.DecodeString(1035087294, 0, '5'));
            this.MarkerColorPicker.Image = (Image) resources.GetObject(VolumeOverlayPanel.DecodeString(1340935629, 'C', 1));
            this.MarkerColorPicker.Name = ChartStyleOptions.DecodeString(1035087289, 7, 'Ø');
            this.MarkerColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.MarkerColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // second color button
            // 
            this.optionControls.SecondColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.optionControls.SecondColorButton, ValueEventArgs.DecodeString(7, 1311280829, null, 2));
            this.optionControls.SecondColorButton.Image = (Image) resources.GetObject(VolumeOverlayPanel.DecodeString(1340935644, 'ô', 5));
            this.optionControls.SecondColorButton.Name = ValueEventArgs.DecodeString(0, 1311280826, null, 15);
            this.optionControls.SecondColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.optionControls.SecondColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // letterColorLabel
            // 
            resources.ApplyResources(this.letterColorLabel, VolumeOverlayPanel.DecodeString(1340935554, 'b', 2));
            this.letterColorLabel.Name = VolumeOverlayPanel.DecodeString(1340935559, '®', 7);
            // 
            // specificLetterColorCheck
            // 
            this.specificLetterColorCheck.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.specificLetterColorCheck, VolumeOverlayPanel.DecodeString(1340935609, 'Þ', 4));
            this.specificLetterColorCheck.Name = VolumeOverlayPanel.DecodeString(1340935608, '<', 5);
            this.specificLetterColorCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // BandColorPicker
            // 
            this.BandColorPicker.AccessibleRole = AccessibleRole.PushButton;
            this.BandColorPicker.ColorTable = eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.BandColorPicker, miraFen.Resources.frmOptimizeParameter.DecodeString(25, 403852690, 4));
            this.BandColorPicker.Image = (Image) resources.GetObject(miraFen.Resources.chartSignal.DecodeStringFromTable(6, 132091722, '\u0080'));
            this.BandColorPicker.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(11, 403852690, 4);
            this.BandColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.BandColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // OptimizeParameterForm2
            // 
            resources.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(3, 1405175791, typeof(miraFen.ctlChart.ChartActionContext)));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(9, 403852786, 2);
            this.mainPanel.ResumeLayout(false);
            this.optionControls.LayoutPanel.ResumeLayout(false);
            this.optionControls.LayoutPanel.PerformLayout();
            ((ISupportInitialize) this.timeFrameInput).EndInit();
            ((ISupportInitialize) this.firstLetterInput).EndInit();
            ((ISupportInitialize) this.initialBalance1Input).EndInit();
            ((ISupportInitialize) this.optionControls.NumberInput).EndInit();
            ((ISupportInitialize) this.CountInput).EndInit();
            ((ISupportInitialize) this.PeriodInput).EndInit();
            this.ResumeLayout(false);
        }
    }
}
