/*
 * A WinForms user control that shows a TPOOptions object for editing and writes the edited values
 * back into it. The constructor creates the helper group, builds and lays out every control in
 * InitializeComponent, attaches value-change handlers, then copies the options into the controls.
 * GetUpdatedTpoOptions does the reverse copy with the same pairing of control and property. Three
 * CheckedChanged handlers enable or disable the percent input and color picker of each initial
 * balance line. The "hide labels" setting is shown as a checkbox with the opposite meaning.
 */
#region Using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using velroLio;

#endregion

namespace App.Formatting
{
    internal sealed partial class TpoOptionsControl : UserControl
    {
        #region Fields

        private IContainer _components;
        private beeUI.beeTableLayoutPanel _beeTableLayoutPanelColors;
        private Label _labelInitialBalance;
        private Label _labelInitialBalance1Percent;
        private Label _labelInitialBalance2Percent;
        private Label _labelInitialBalance3Percent;
        private Label _labelHairLineWidth;
        private Label _labelLineWidth;
        private IntegerInput _integerInputLineWidth;
        private IntegerInput _integerInputLabelFontSize;
        private DevComponents.Editors.ComboItem _comboItem1;
        private CheckBoxX _checkBoxXDrawBlockInsteadOfLetters;
        private CheckBoxX _checkBoxXDrawGridLines;
        private CheckBoxX _checkBoxXExtendNakedPOCLines;
        private CheckBoxX _checkBoxXInitialBalanceLine3;
        private CheckBoxX _checkBoxXHideIBLabels;
        private ColorPickerButton _colorPickerButtonVaule;
        /// <summary>
        /// Holds many of the controls as properties. InitializeComponent assigns those properties
        /// and places them in the same table as the private fields.
        /// </summary>
        private WatermarkPainter.OptionsControls _tpoMainObjectGroup;
        #endregion

        #region Constructor

        public TpoOptionsControl(TPOOptions options)
        {
            // Must run before InitializeComponent, which assigns controls into this group's
            // properties; without it those assignments would throw.
            _tpoMainObjectGroup = new WatermarkPainter.OptionsControls();

            InitializeComponent();

            #region Add Events

            _integerInputLineWidth.ValueChanged += OnValueChanged;
            _integerInputLabelFontSize.ValueChanged += OnValueChanged;
            _tpoMainObjectGroup.SpacingInput.ValueChanged += OnValueChanged;
            _tpoMainObjectGroup.WidthInput.ValueChanged += OnValueChanged;
            _tpoMainObjectGroup.HeightInput.ValueChanged += OnValueChanged;
            _tpoMainObjectGroup.MarginInput.ValueChanged += OnValueChanged;

            #endregion

            // With null options the controls keep the defaults set in InitializeComponent, for
            // example 1 for both upper inputs and 5 for the open range duration.
            if (options != null)
            {
                _integerInputLineWidth.Value = options.TpoTimeFrame;
                _integerInputLabelFontSize.Value = options.FirstLetterStartAt;

                // Index 1 stands for IsYZABCEnabled = true and index 0 for false.
                // GetUpdatedTpoOptions reads it back with the same rule.
                _tpoMainObjectGroup.StyleComboBox.SelectedIndex = options.IsYZABCEnabled ? 1 : 0;

                _checkBoxXDrawBlockInsteadOfLetters.Checked        = options.DrawBlockInsteadOfLetters;
                _checkBoxXDrawGridLines.Checked                    = options.IsGridLinesVisible;
                _checkBoxXExtendNakedPOCLines.Checked              = options.ExtendNakedPOCLines;
                _tpoMainObjectGroup.ShowGridCheckBox.Checked       = options.IsInitialBalance1Visible;
                _tpoMainObjectGroup.EnableEditCheckBox.Checked     = options.IsInitialBalance2Visible;
                _checkBoxXInitialBalanceLine3.Checked              = options.IsInitialBalance3Visible;

                // Calling the handlers directly makes each line's input and color picker match its
                // checkbox, whether or not the assignments above raised CheckedChanged.
                _checkBoxXInitialBalanceLine1_CheckedChanged(this, EventArgs.Empty);
                _checkBoxXInitialBalanceLine2_CheckedChanged(this, EventArgs.Empty);
                _checkBoxXInitialBalanceLine3_CheckedChanged(this, EventArgs.Empty);

                _tpoMainObjectGroup.WidthInput.Value               = options.InitialBalance1Percent;
                _tpoMainObjectGroup.HeightInput.Value              = options.InitialBalance2Percent;
                _tpoMainObjectGroup.MarginInput.Value              = options.InitialBalance3Percent;

                _colorPickerButtonVaule.SelectedColor                         = options.InitialBalance1Color;
                _tpoMainObjectGroup.BeginColorButton.SelectedColor = options.InitialBalance2Color;
                _tpoMainObjectGroup.EndColorButton.SelectedColor   = options.InitialBalance3Color;

                // The checkbox holds the opposite of HideIBLabels: HideIBLabels = false leaves it
                // checked.
                _checkBoxXHideIBLabels.Checked                     = !options.HideIBLabels;
                _tpoMainObjectGroup.SpacingInput.Value             = options.OpenRangeDurationInMin;
            }
        }

        #endregion

        #region OnValueChanged

        /// <summary>
        /// Only reacts when the sender is an IntegerInput. It forwards that input with two fixed
        /// arguments to SetShowUpDown.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            IntegerInput integerInput = sender as IntegerInput;
            if (integerInput != null)
            {
                TPOProfitGroupInfo.SetShowUpDown(integerInput, 'ɂ', 568);
            }
        }
        #endregion

        #region GetUpdatedTpoOptions

        /// <summary>
        /// Fills the caller's object in place and returns nothing; a null object is ignored. Every
        /// value is read as it stands in the control, including inputs that are currently disabled.
        /// </summary>
        public void GetUpdatedTpoOptions(TPOOptions options)
        {
            if (options == null)
                return;

            options.TpoTimeFrame                = _integerInputLineWidth.Value;
            options.FirstLetterStartAt          = _integerInputLabelFontSize.Value;
            options.IsYZABCEnabled              = _tpoMainObjectGroup.StyleComboBox.SelectedIndex == 1;
            options.DrawBlockInsteadOfLetters   = _checkBoxXDrawBlockInsteadOfLetters.Checked;
            options.IsGridLinesVisible          = _checkBoxXDrawGridLines.Checked;
            options.ExtendNakedPOCLines         = _checkBoxXExtendNakedPOCLines.Checked;
            options.IsInitialBalance1Visible    = _tpoMainObjectGroup.ShowGridCheckBox.Checked;
            options.IsInitialBalance2Visible    = _tpoMainObjectGroup.EnableEditCheckBox.Checked;
            options.IsInitialBalance3Visible    = _checkBoxXInitialBalanceLine3.Checked;
            options.InitialBalance1Percent      = _tpoMainObjectGroup.WidthInput.Value;
            options.InitialBalance2Percent      = _tpoMainObjectGroup.HeightInput.Value;
            options.InitialBalance3Percent      = _tpoMainObjectGroup.MarginInput.Value;
            options.InitialBalance1Color        = _colorPickerButtonVaule.SelectedColor;
            options.InitialBalance2Color        = _tpoMainObjectGroup.BeginColorButton.SelectedColor;
            options.InitialBalance3Color        = _tpoMainObjectGroup.EndColorButton.SelectedColor;
            // Reverses the inversion made in the constructor, so a checked box stores HideIBLabels
            // = false.
            options.HideIBLabels                = !_checkBoxXHideIBLabels.Checked;
            options.OpenRangeDurationInMin      = _tpoMainObjectGroup.SpacingInput.Value;

        }

        #endregion

        #region _checkBoxXInitialBalanceLine1_CheckedChanged

        /// <summary>
        /// Unchecking the first line's box disables its percent input and its color picker. Their
        /// values are kept and are still written back by GetUpdatedTpoOptions.
        /// </summary>
        private void _checkBoxXInitialBalanceLine1_CheckedChanged(object sender, EventArgs e)
        {
            _tpoMainObjectGroup.WidthInput.Enabled = _tpoMainObjectGroup.ShowGridCheckBox.Checked;
            _colorPickerButtonVaule.Enabled = _tpoMainObjectGroup.ShowGridCheckBox.Checked;
        }
        #endregion
        #region _checkBoxXInitialBalanceLine2_CheckedChanged
        private void _checkBoxXInitialBalanceLine2_CheckedChanged(object sender, EventArgs e)
        {
            _tpoMainObjectGroup.HeightInput.Enabled = _tpoMainObjectGroup.EnableEditCheckBox.Checked;
            _tpoMainObjectGroup.BeginColorButton.Enabled = _tpoMainObjectGroup.EnableEditCheckBox.Checked;
        }

        #endregion

        #region _checkBoxXInitialBalanceLine3_CheckedChanged
        private void _checkBoxXInitialBalanceLine3_CheckedChanged(object sender, EventArgs e)
        {
            _tpoMainObjectGroup.MarginInput.Enabled = _checkBoxXInitialBalanceLine3.Checked;
            _tpoMainObjectGroup.EndColorButton.Enabled = _checkBoxXInitialBalanceLine3.Checked;
        }
        #endregion
        #region Dispose

        /// <summary>
        /// Disposes the component container only when called from Dispose (disposing is true) and a
        /// container exists. The base class then releases the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _components != null)
                _components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Initialize Component

        /// <summary>
        /// Suspends layout, creates the controls and places each in a row and column of the table,
        /// then applies resources and resumes layout. The table sits inside OptionsPanel, which is
        /// the only control added to this control. Input limits are set here: 1 to 1440 for the
        /// time frame, 1 to 1000 for the first letter, at least 0 for the three percents, and 5 to
        /// 1440 for the open range duration.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(TpoOptionsControl));
            _beeTableLayoutPanelColors = new beeUI.beeTableLayoutPanel();
            _labelInitialBalance = new Label();
            _tpoMainObjectGroup.TitleLabel = new Label();
            _tpoMainObjectGroup.SubtitleLabel = new Label();
            _tpoMainObjectGroup.DescriptionLabel = new Label();
            _tpoMainObjectGroup.ValueLabel = new Label();
            _labelInitialBalance1Percent = new Label();
            _tpoMainObjectGroup.UnitLabel = new Label();
            _labelInitialBalance2Percent = new Label();
            _labelInitialBalance3Percent = new Label();
            _tpoMainObjectGroup.MinimumLabel = new Label();
            _labelHairLineWidth = new Label();
            _tpoMainObjectGroup.MaximumLabel = new Label();
            _tpoMainObjectGroup.StyleLabel = new Label();
            _tpoMainObjectGroup.ColorLabel = new Label();
            _labelLineWidth = new Label();
            _tpoMainObjectGroup.FontLabel = new Label();
            _tpoMainObjectGroup.BorderLabel = new Label();
            _integerInputLineWidth = new IntegerInput();
            _integerInputLabelFontSize = new IntegerInput();
            _tpoMainObjectGroup.StyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            _comboItem1 = new DevComponents.Editors.ComboItem();
            _tpoMainObjectGroup.DefaultStyleItem = new DevComponents.Editors.ComboItem();
            _checkBoxXDrawBlockInsteadOfLetters = new CheckBoxX();
            _checkBoxXDrawGridLines = new CheckBoxX();
            _checkBoxXExtendNakedPOCLines = new CheckBoxX();
            _tpoMainObjectGroup.ShowGridCheckBox = new CheckBoxX();
            _tpoMainObjectGroup.EnableEditCheckBox = new CheckBoxX();
            _checkBoxXInitialBalanceLine3 = new CheckBoxX();
            _tpoMainObjectGroup.WidthInput = new IntegerInput();
            _tpoMainObjectGroup.HeightInput = new IntegerInput();
            _tpoMainObjectGroup.MarginInput = new IntegerInput();
            _checkBoxXHideIBLabels = new CheckBoxX();
            _tpoMainObjectGroup.SpacingInput = new IntegerInput();
            _colorPickerButtonVaule = new ColorPickerButton();
            _tpoMainObjectGroup.BeginColorButton = new ColorPickerButton();
            _tpoMainObjectGroup.EndColorButton = new ColorPickerButton();
            _tpoMainObjectGroup.OptionsPanel = new DevComponents.DotNetBar.PanelEx();
            #region SuspendLayouts

            _beeTableLayoutPanelColors.SuspendLayout();
            ((ISupportInitialize)(_integerInputLineWidth)).BeginInit();
            ((ISupportInitialize)(_integerInputLabelFontSize)).BeginInit();
            ((ISupportInitialize)(_tpoMainObjectGroup.WidthInput)).BeginInit();
            ((ISupportInitialize)(_tpoMainObjectGroup.HeightInput)).BeginInit();
            ((ISupportInitialize)(_tpoMainObjectGroup.MarginInput)).BeginInit();
            ((ISupportInitialize)(_tpoMainObjectGroup.SpacingInput)).BeginInit();
            _tpoMainObjectGroup.OptionsPanel.SuspendLayout();
            SuspendLayout();
            #endregion
            #region _beeTableLayoutPanelColors

            _beeTableLayoutPanelColors.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(_beeTableLayoutPanelColors, "_beeTableLayoutPanelColors");
            _beeTableLayoutPanelColors.Controls.Add(_labelInitialBalance, 1, 1);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.TitleLabel, 1, 2);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.SubtitleLabel, 1, 3);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.DescriptionLabel, 1, 4);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.ValueLabel, 1, 5);
            _beeTableLayoutPanelColors.Controls.Add(_labelInitialBalance1Percent, 1, 8);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.UnitLabel, 1, 9);
            _beeTableLayoutPanelColors.Controls.Add(_labelInitialBalance2Percent, 1, 10);
            _beeTableLayoutPanelColors.Controls.Add(_labelInitialBalance3Percent, 5, 8);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.MinimumLabel, 5, 9);
            _beeTableLayoutPanelColors.Controls.Add(_labelHairLineWidth, 5, 10);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.MaximumLabel, 1, 11);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.StyleLabel, 1, 12);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.ColorLabel, 4, 12);
            _beeTableLayoutPanelColors.Controls.Add(_labelLineWidth, 4, 1);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.FontLabel, 4, 2);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.BorderLabel, 1, 6);
            _beeTableLayoutPanelColors.Controls.Add(_integerInputLineWidth, 2, 1);
            _beeTableLayoutPanelColors.Controls.Add(_integerInputLabelFontSize, 2, 2);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.StyleComboBox, 2, 3);
            _beeTableLayoutPanelColors.Controls.Add(_checkBoxXDrawBlockInsteadOfLetters, 2, 4);
            _beeTableLayoutPanelColors.Controls.Add(_checkBoxXDrawGridLines, 2, 5);
            _beeTableLayoutPanelColors.Controls.Add(_checkBoxXExtendNakedPOCLines, 2, 6);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.ShowGridCheckBox, 2, 8);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.EnableEditCheckBox, 2, 9);
            _beeTableLayoutPanelColors.Controls.Add(_checkBoxXInitialBalanceLine3, 2, 10);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.WidthInput, 3, 8);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.HeightInput, 3, 9);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.MarginInput, 3, 10);
            _beeTableLayoutPanelColors.Controls.Add(_checkBoxXHideIBLabels, 2, 11);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.SpacingInput, 2, 12);
            _beeTableLayoutPanelColors.Controls.Add(_colorPickerButtonVaule, 4, 8);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.BeginColorButton, 4, 9);
            _beeTableLayoutPanelColors.Controls.Add(_tpoMainObjectGroup.EndColorButton, 4, 10);
            _beeTableLayoutPanelColors.Name = "_beeTableLayoutPanelColors";

            #endregion
            #region _labelInitialBalance

            resources.ApplyResources(_labelInitialBalance, "_labelInitialBalance");
            _labelInitialBalance.Name = "_labelInitialBalance";

            #endregion
            #region _tpoMainObjectGroup.TitleLabel
            resources.ApplyResources(_tpoMainObjectGroup.TitleLabel, "_labelVWAPLocation");
            _tpoMainObjectGroup.TitleLabel.Name = "_labelVWAPLocation";

            #endregion
            #region _tpoMainObjectGroup.SubtitleLabel
            resources.ApplyResources(_tpoMainObjectGroup.SubtitleLabel, "_labelVWAPLineWidth");
            _tpoMainObjectGroup.SubtitleLabel.Name = "_labelVWAPLineWidth";

            #endregion
            #region _tpoMainObjectGroup.DescriptionLabel
            resources.ApplyResources(_tpoMainObjectGroup.DescriptionLabel, "_labelVWAPColor");
            _tpoMainObjectGroup.DescriptionLabel.Name = "_labelVWAPColor";

            #endregion
            #region _tpoMainObjectGroup.ValueLabel
            resources.ApplyResources(_tpoMainObjectGroup.ValueLabel, "_labelDotsColors");
            _tpoMainObjectGroup.ValueLabel.Name = "_labelDotsColors";

            #endregion
            #region _labelInitialBalance1Percent

            resources.ApplyResources(_labelInitialBalance1Percent, "_labelInitialBalance1Percent");
            _labelInitialBalance1Percent.Name = "_labelInitialBalance1Percent";

            #endregion
            #region _tpoMainObjectGroup.UnitLabel
            resources.ApplyResources(_tpoMainObjectGroup.UnitLabel, "_labelSD1LocationLocation");

            _tpoMainObjectGroup.UnitLabel.Name = "_labelSD1LocationLocation";
            #endregion
            #region _labelInitialBalance2Percent

            resources.ApplyResources(_labelInitialBalance2Percent, "_labelInitialBalance2Percent");
            _labelInitialBalance2Percent.Name = "_labelInitialBalance2Percent";

            #endregion
            #region _labelInitialBalance3Percent
            resources.ApplyResources(_labelInitialBalance3Percent, "_labelInitialBalance3Percent");
            _labelInitialBalance3Percent.Name = "_labelInitialBalance3Percent";

            #endregion
            #region _tpoMainObjectGroup.MinimumLabel
            resources.ApplyResources(_tpoMainObjectGroup.MinimumLabel, "_labelSD1LineWidth");

            _tpoMainObjectGroup.MinimumLabel.Name = "_labelSD1LineWidth";
            #endregion
            #region _labelHairLineWidth
            resources.ApplyResources(_labelHairLineWidth, "_labelHairLineWidth");
            _labelHairLineWidth.Name = "_labelHairLineWidth";

            #endregion
            #region _tpoMainObjectGroup.MaximumLabel
            resources.ApplyResources(_tpoMainObjectGroup.MaximumLabel, "_labelSD1Color");

            _tpoMainObjectGroup.MaximumLabel.Name = "_labelSD1Color";
            #endregion
            #region _tpoMainObjectGroup.StyleLabel
            resources.ApplyResources(_tpoMainObjectGroup.StyleLabel, "_ifProfileCorrectionLabel");

            _tpoMainObjectGroup.StyleLabel.Name = "_ifProfileCorrectionLabel";

            #endregion
            #region _tpoMainObjectGroup.ColorLabel

            resources.ApplyResources(_tpoMainObjectGroup.ColorLabel, "_labelCorrectionValueLocation");

            _tpoMainObjectGroup.ColorLabel.Name = "_labelCorrectionValueLocation";

            #endregion
            #region _labelLineWidth
            resources.ApplyResources(_labelLineWidth, "_labelLineWidth");
            _labelLineWidth.Name = "_labelLineWidth";

            #endregion
            #region _tpoMainObjectGroup.FontLabel

            resources.ApplyResources(_tpoMainObjectGroup.FontLabel, "_labelCorrectionLineColor");

            _tpoMainObjectGroup.FontLabel.Name = "_labelCorrectionLineColor";
            #endregion
            #region _tpoMainObjectGroup.BorderLabel
            resources.ApplyResources(_tpoMainObjectGroup.BorderLabel, "_labelCorrectionBackgroundColor");

            _tpoMainObjectGroup.BorderLabel.Name = "_labelCorrectionBackgroundColor";
            #endregion

            #region _integerInputLineWidth

            _integerInputLineWidth.BackgroundStyle.Class = "DateTimeInputBackground";
            _integerInputLineWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            _integerInputLineWidth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            _beeTableLayoutPanelColors.SetColumnSpan(_integerInputLineWidth, 2);
            resources.ApplyResources(_integerInputLineWidth, "_integerInputLineWidth");
            _integerInputLineWidth.MaxValue = 1440;
            _integerInputLineWidth.MinValue = 1;
            _integerInputLineWidth.Name = "_integerInputLineWidth";
            _integerInputLineWidth.ShowUpDown = true;
            _integerInputLineWidth.Value = 1;
            _integerInputLineWidth.ValueChangedTrigger = DevComponents.Editors.eTriggerType.KeyDown;

            #endregion
            #region _integerInputLabelFontSize

            _integerInputLabelFontSize.BackgroundStyle.Class = "DateTimeInputBackground";
            _integerInputLabelFontSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            _integerInputLabelFontSize.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            _beeTableLayoutPanelColors.SetColumnSpan(_integerInputLabelFontSize, 2);
            resources.ApplyResources(_integerInputLabelFontSize, "_integerInputLabelFontSize");
            _integerInputLabelFontSize.MaxValue = 1000;
            _integerInputLabelFontSize.MinValue = 1;
            _integerInputLabelFontSize.Name = "_integerInputLabelFontSize";
            _integerInputLabelFontSize.ShowUpDown = true;
            _integerInputLabelFontSize.Value = 1;
            _integerInputLabelFontSize.ValueChangedTrigger = DevComponents.Editors.eTriggerType.KeyDown;

            #endregion
            #region _tpoMainObjectGroup.StyleComboBox

            _beeTableLayoutPanelColors.SetColumnSpan(_tpoMainObjectGroup.StyleComboBox, 2);
            _tpoMainObjectGroup.StyleComboBox.DisplayMember = "Text";
            resources.ApplyResources(_tpoMainObjectGroup.StyleComboBox, "_comboBoxExVauleLocation");
            _tpoMainObjectGroup.StyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            _tpoMainObjectGroup.StyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _tpoMainObjectGroup.StyleComboBox.FormattingEnabled = true;
            _tpoMainObjectGroup.StyleComboBox.Items.AddRange(new object[] { _comboItem1, _tpoMainObjectGroup.DefaultStyleItem });
            _tpoMainObjectGroup.StyleComboBox.Name = "_comboBoxExVauleLocation";
            _tpoMainObjectGroup.StyleComboBox.Style = eDotNetBarStyle.StyleManagerControlled;

            #endregion
            #region _comboItem1

            resources.ApplyResources(_comboItem1, "_comboItem1");

            #endregion
            #region _tpoMainObjectGroup.DefaultStyleItem

            resources.ApplyResources(_tpoMainObjectGroup.DefaultStyleItem, "_comboItem2");

            #endregion
            #region _checkBoxXDrawBlockInsteadOfLetters

            _checkBoxXDrawBlockInsteadOfLetters.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(_checkBoxXDrawBlockInsteadOfLetters, "_checkBoxXDrawBlockInsteadOfLetters");
            _checkBoxXDrawBlockInsteadOfLetters.Name = "_checkBoxXDrawBlockInsteadOfLetters";
            _checkBoxXDrawBlockInsteadOfLetters.Style = eDotNetBarStyle.StyleManagerControlled;

            #endregion
            #region _checkBoxXDrawGridLines

            _checkBoxXDrawGridLines.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(_checkBoxXDrawGridLines, "_checkBoxXDrawGridLines");
            _checkBoxXDrawGridLines.Name = "_checkBoxXDrawGridLines";
            _checkBoxXDrawGridLines.Style = eDotNetBarStyle.StyleManagerControlled;

            #endregion
            #region _checkBoxXExtendNakedPOCLines

            _checkBoxXExtendNakedPOCLines.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(_checkBoxXExtendNakedPOCLines, "_checkBoxXExtendNakedPOCLines");
            _checkBoxXExtendNakedPOCLines.Name = "_checkBoxXExtendNakedPOCLines";
            _checkBoxXExtendNakedPOCLines.Style = eDotNetBarStyle.StyleManagerControlled;

            #endregion
            #region _tpoMainObjectGroup.ShowGridCheckBox

            _tpoMainObjectGroup.ShowGridCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(_tpoMainObjectGroup.ShowGridCheckBox, "_checkBoxXVWAP");
            _tpoMainObjectGroup.ShowGridCheckBox.Name = "_checkBoxXVWAP";
            _tpoMainObjectGroup.ShowGridCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            _tpoMainObjectGroup.ShowGridCheckBox.CheckedChanged += _checkBoxXInitialBalanceLine1_CheckedChanged;

            #endregion
            #region _tpoMainObjectGroup.EnableEditCheckBox

            _tpoMainObjectGroup.EnableEditCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(_tpoMainObjectGroup.EnableEditCheckBox, "_checkBoxXSD1");
            _tpoMainObjectGroup.EnableEditCheckBox.Name = "_checkBoxXSD1";
            _tpoMainObjectGroup.EnableEditCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            _tpoMainObjectGroup.EnableEditCheckBox.CheckedChanged += _checkBoxXInitialBalanceLine2_CheckedChanged;

            #endregion
            #region _checkBoxXInitialBalanceLine3

            _checkBoxXInitialBalanceLine3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(_checkBoxXInitialBalanceLine3, "_checkBoxXInitialBalanceLine3");
            _checkBoxXInitialBalanceLine3.Name = "_checkBoxXInitialBalanceLine3";
            _checkBoxXInitialBalanceLine3.Style = eDotNetBarStyle.StyleManagerControlled;
            _checkBoxXInitialBalanceLine3.CheckedChanged += _checkBoxXInitialBalanceLine3_CheckedChanged;

            #endregion
            #region _tpoMainObjectGroup.WidthInput

            _tpoMainObjectGroup.WidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
            _tpoMainObjectGroup.WidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            _tpoMainObjectGroup.WidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(_tpoMainObjectGroup.WidthInput, "_integerInputInitialBalanceLine1");

            _tpoMainObjectGroup.WidthInput.MinValue = 0;
            _tpoMainObjectGroup.WidthInput.Name = "_integerInputInitialBalanceLine1";
            _tpoMainObjectGroup.WidthInput.ShowUpDown = true;
            _tpoMainObjectGroup.WidthInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.KeyDown;

            #endregion
            #region _tpoMainObjectGroup.HeightInput

            _tpoMainObjectGroup.HeightInput.BackgroundStyle.Class = "DateTimeInputBackground";
            _tpoMainObjectGroup.HeightInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            _tpoMainObjectGroup.HeightInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(_tpoMainObjectGroup.HeightInput, "_tpoMainObjectGroup._integerInputInitialBalance2");
            _tpoMainObjectGroup.HeightInput.MinValue = 0;
            _tpoMainObjectGroup.HeightInput.Name = "_tpoMainObjectGroup._integerInputInitialBalance2";
            _tpoMainObjectGroup.HeightInput.ShowUpDown = true;
            _tpoMainObjectGroup.HeightInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.KeyDown;

            #endregion
            #region _tpoMainObjectGroup.MarginInput

            _tpoMainObjectGroup.MarginInput.BackgroundStyle.Class = "DateTimeInputBackground";
            _tpoMainObjectGroup.MarginInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            _tpoMainObjectGroup.MarginInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(_tpoMainObjectGroup.MarginInput, "_tpoMainObjectGroup._integerInputInitialBalance3");
            _tpoMainObjectGroup.MarginInput.MinValue = 0;
            _tpoMainObjectGroup.MarginInput.Name = "_tpoMainObjectGroup._integerInputInitialBalance3";
            _tpoMainObjectGroup.MarginInput.ShowUpDown = true;
            _tpoMainObjectGroup.MarginInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.KeyDown;

            #endregion
            #region _checkBoxXHideIBLabels

            _checkBoxXHideIBLabels.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(_checkBoxXHideIBLabels, "_checkBoxXHideIBLabels");
            _checkBoxXHideIBLabels.Name = "_checkBoxXHideIBLabels";
            _checkBoxXHideIBLabels.Style = eDotNetBarStyle.StyleManagerControlled;

            #endregion
            #region _tpoMainObjectGroup.SpacingInput

            _tpoMainObjectGroup.SpacingInput.BackgroundStyle.Class = "DateTimeInputBackground";
            _tpoMainObjectGroup.SpacingInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            _tpoMainObjectGroup.SpacingInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            _beeTableLayoutPanelColors.SetColumnSpan(_tpoMainObjectGroup.SpacingInput, 2);
            resources.ApplyResources(_tpoMainObjectGroup.SpacingInput, "_integerInputOpenRangeDuration");
            _tpoMainObjectGroup.SpacingInput.MaxValue = 1440;
            _tpoMainObjectGroup.SpacingInput.MinValue = 5;
            _tpoMainObjectGroup.SpacingInput.Name = "_integerInputOpenRangeDuration";
            _tpoMainObjectGroup.SpacingInput.ShowUpDown = true;
            _tpoMainObjectGroup.SpacingInput.Value = 5;
            _tpoMainObjectGroup.SpacingInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.KeyDown;

            #endregion
            #region _colorPickerButtonVaule
            _colorPickerButtonVaule.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(_colorPickerButtonVaule, "_colorPickerButtonVaule");
            _colorPickerButtonVaule.Image = ((System.Drawing.Image)(resources.GetObject("_colorPickerButtonVaule.Image")));
            _colorPickerButtonVaule.Name = "_colorPickerButtonVaule";
            _colorPickerButtonVaule.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            _colorPickerButtonVaule.Style = eDotNetBarStyle.StyleManagerControlled;

            #endregion
            #region _tpoMainObjectGroup.BeginColorButton
            _tpoMainObjectGroup.BeginColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(_tpoMainObjectGroup.BeginColorButton, "_tpoMainObjectGroup._colorPickerButtonInitialBalance2");
            _tpoMainObjectGroup.BeginColorButton.Image = ((System.Drawing.Image)(resources.GetObject("_tpoMainObjectGroup._colorPickerButtonInitialBalance2.Image")));
            _tpoMainObjectGroup.BeginColorButton.Name = "_tpoMainObjectGroup._colorPickerButtonInitialBalance2";
            _tpoMainObjectGroup.BeginColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            _tpoMainObjectGroup.BeginColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            #endregion
            #region _tpoMainObjectGroup.EndColorButton
            _tpoMainObjectGroup.EndColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(_tpoMainObjectGroup.EndColorButton, "_tpoMainObjectGroup._colorPickerButtonInitialBalance3");
            _tpoMainObjectGroup.EndColorButton.Image = ((System.Drawing.Image)(resources.GetObject("_tpoMainObjectGroup._colorPickerButtonInitialBalance3.Image")));
            _tpoMainObjectGroup.EndColorButton.Name = "_tpoMainObjectGroup._colorPickerButtonInitialBalance3";
            _tpoMainObjectGroup.EndColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            _tpoMainObjectGroup.EndColorButton.Style = eDotNetBarStyle.StyleManagerControlled;

            #endregion
            #region _tpoMainObjectGroup.OptionsPanel

            _tpoMainObjectGroup.OptionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            _tpoMainObjectGroup.OptionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            _tpoMainObjectGroup.OptionsPanel.Controls.Add(_beeTableLayoutPanelColors);
            _tpoMainObjectGroup.OptionsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(_tpoMainObjectGroup.OptionsPanel, "_tpoMainObjectGroup._panelProfileCorrectionLabel");

            _tpoMainObjectGroup.OptionsPanel.Name = "_tpoMainObjectGroup._panelProfileCorrectionLabel";
            _tpoMainObjectGroup.OptionsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            _tpoMainObjectGroup.OptionsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            _tpoMainObjectGroup.OptionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;

            _tpoMainObjectGroup.OptionsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            _tpoMainObjectGroup.OptionsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            _tpoMainObjectGroup.OptionsPanel.Style.GradientAngle = 90;

            #endregion
            #region TpoOptionsControl
            resources.ApplyResources(this, "$this");

            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            Controls.Add(_tpoMainObjectGroup.OptionsPanel);
            DoubleBuffered = true;

            Name = "_beeTableLayoutPanelColors";

            _beeTableLayoutPanelColors.ResumeLayout(false);
            _beeTableLayoutPanelColors.PerformLayout();

            ((ISupportInitialize)(_integerInputLineWidth)).EndInit();
            ((ISupportInitialize)(_integerInputLabelFontSize)).EndInit();
            ((ISupportInitialize)(_tpoMainObjectGroup.WidthInput)).EndInit();
            ((ISupportInitialize)(_tpoMainObjectGroup.HeightInput)).EndInit();
            ((ISupportInitialize)(_tpoMainObjectGroup.MarginInput)).EndInit();
            ((ISupportInitialize)(_tpoMainObjectGroup.SpacingInput)).EndInit();
            _tpoMainObjectGroup.OptionsPanel.ResumeLayout(false);
            ResumeLayout(false);

            #endregion
        }
        #endregion
    }
}
