/*
 * Shows and edits a StrategySettings object as a panel of inputs for capital, slippage, execution
 * mode, pyramiding limits and related checkboxes. The constructor builds the controls, copies the
 * settings into them (clamping the pyramiding limits first) and, when backtesting, swaps the combo
 * box choices and hides several controls. ReadSettings writes the inputs back into the same
 * Settings object, and UpdateReadOnlyState calls it and records whether slippage changed. Many
 * controls live in the controlSet holder, and the backtest flag stored there decides how
 * ReadSettings reads the combo box index.
 */
using calneVo;
using miraFen.Resources;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ChartDialogs
{
    internal sealed class StrategySettingsPanel : UserControl
    {
        /// <summary>
        /// Returns false after construction until UpdateReadOnlyState sets it.
        /// </summary>
        public bool IsReadOnly()
        {
            return this.isReadOnly;
        }

        private void SetReadOnly(bool value)
        {
            this.isReadOnly = value;
        }

        /// <summary>
        /// Writes control values into the existing Settings object and returns that same object, or
        /// null when Settings is null. In backtest mode the combo box index is cast straight to
        /// BacktestTrailingMode. Otherwise index 0 maps to AllDefinedSignalsRulesIndependent and
        /// any other index maps to StopReverseSignalsRule, the inverse of the constructor's
        /// mapping.
        /// </summary>
        private StrategySettings ReadSettings()
        {
            if (this.Settings == null)
            {
                return null;
            }
            this.Settings.InitialCapital = this.initialCapitalInput.Value;
            this.Settings.SlippageTicks = this.slippageInput.Value;
            if (this.controlSet.Ⴐ)
            {
                this.Settings.BacktestTrailingMode = (BacktestTrailingMode)this.controlSet.ႣႰ.SelectedIndex;
            }
            else
            {
                this.Settings.SignalExecMethod = ((this.controlSet.ႣႰ.SelectedIndex == 0) ? StrategyExecMode.AllDefinedSignalsRulesIndependent : StrategyExecMode.StopReverseSignalsRule);
            }
            // In backtest mode the constructor hides this checkbox and forces it checked, so true
            // is passed there.
            ResourceApplier.ႳႤ(this.Settings, this.controlSet.ႣႣ.Checked, 'Ǳ', 481);
            this.Settings.AvoidStopAndReverse = this.avoidStopAndReverseCheck.Checked;
            // Checked gives Contracts and unchecked gives NoPyramiding. The two limits below are
            // saved either way.
            if (this.controlSet.Ⴀ.Checked)
            {
                this.Settings.PyramidingMode = StrategyPyramidingMode.Contracts;
            }
            else
            {
                this.Settings.PyramidingMode = StrategyPyramidingMode.NoPyramiding;
            }
            this.Settings.MaxPyramidingEntries = this.controlSet.Ⴅ.Value;
            this.Settings.MaxPyramidingContracts = this.controlSet.Ⴜ.Value;
            return this.Settings;
        }

        /// <summary>
        /// Captures the old slippage before ReadSettings overwrites it, then marks the panel
        /// read-only only if the slippage input differs. Example: stored slippage 1 and input 3
        /// give isReadOnly true, while input 1 gives false. With a null Settings the flag is left
        /// unchanged.
        /// </summary>
        public void UpdateReadOnlyState()
        {
            int previousSlippage = 0;
            if (this.Settings != null)
            {
                previousSlippage = this.Settings.SlippageTicks;
            }
            this.Settings = this.ReadSettings();
            if (this.Settings != null)
            {
                this.SetReadOnly(this.Settings.SlippageTicks != previousSlippage);
            }
        }

        /// <summary>
        /// Disposing components also releases the style manager that InitializeComponent registered
        /// in that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. containerPanel holds mainLayout, whose column 1 holds a
        /// settings group in row 1 and a pyramiding group in row 2. Each group has a table with
        /// labels in column 1 and inputs in column 3. Layout stays suspended and the numeric inputs
        /// stay in BeginInit until every property is set. The ApplyResources keys must stay as
        /// written, because they name resource entries rather than the fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(StrategySettingsPanel));
            this.mainLayout = new beeTableLayoutPanel();
            this.pyramidingGroup = new GroupPanel();
            this.pyramidingLayout = new beeTableLayoutPanel();
            this.controlSet.Ⴗ = new System.Windows.Forms.Label();
            this.controlSet.Ⴈ = new System.Windows.Forms.Label();
            this.controlSet.Ⴍ = new System.Windows.Forms.Label();
            this.controlSet.Ⴀ = new CheckBoxX();
            this.controlSet.Ⴅ = new IntegerInput();
            this.controlSet.Ⴜ = new IntegerInput();
            this.controlSet.Ⴄ = new GroupPanel();
            this.controlSet.Ⴃ = new beeTableLayoutPanel();
            this.controlSet.Ⴓ = new System.Windows.Forms.Label();
            this.slippageLabel = new System.Windows.Forms.Label();
            this.EntriesLabel = new System.Windows.Forms.Label();
            this.ContractsLabel = new System.Windows.Forms.Label();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.initialCapitalInput = new IntegerInput();
            this.slippageInput = new IntegerInput();
            this.controlSet.ႣႰ = new ComboBoxEx();
            this.controlSet.ႣႣ = new CheckBoxX();
            this.avoidStopAndReverseLabel = new System.Windows.Forms.Label();
            this.avoidStopAndReverseCheck = new CheckBoxX();
            this.controlSet.ႣႷ = new System.Windows.Forms.Label();
            this.containerPanel = new PanelEx();
            this.controlSet.ႣႳ = new StyleManagerAmbient(this.components);
            this.mainLayout.SuspendLayout();
            this.pyramidingGroup.SuspendLayout();
            this.pyramidingLayout.SuspendLayout();
            ((ISupportInitialize)this.controlSet.Ⴅ).BeginInit();
            ((ISupportInitialize)this.controlSet.Ⴜ).BeginInit();
            this.controlSet.Ⴄ.SuspendLayout();
            this.controlSet.Ⴃ.SuspendLayout();
            ((ISupportInitialize)this.initialCapitalInput).BeginInit();
            ((ISupportInitialize)this.slippageInput).BeginInit();
            this.containerPanel.SuspendLayout();
            this.SuspendLayout();
            this.mainLayout.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources(this.mainLayout, "tableLayoutPanel1");
            this.mainLayout.Controls.Add(this.pyramidingGroup, 1, 2);
            this.mainLayout.Controls.Add(this.controlSet.Ⴄ, 1, 1);
            this.mainLayout.Name = "tableLayoutPanel1";
            this.pyramidingGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pyramidingGroup.Controls.Add(this.pyramidingLayout);
            this.pyramidingGroup.DisabledBackColor = Color.Empty;
            componentResourceManager.ApplyResources(this.pyramidingGroup, "panelEx3");
            this.pyramidingGroup.Name = "panelEx3";
            this.pyramidingGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.pyramidingGroup.Style.BackColorGradientAngle = 90;
            this.pyramidingGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.pyramidingGroup.Style.BorderBottom = eStyleBorderType.Solid;
            this.pyramidingGroup.Style.BorderBottomWidth = 1;
            this.pyramidingGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.pyramidingGroup.Style.BorderLeft = eStyleBorderType.Solid;
            this.pyramidingGroup.Style.BorderLeftWidth = 1;
            this.pyramidingGroup.Style.BorderRight = eStyleBorderType.Solid;
            this.pyramidingGroup.Style.BorderRightWidth = 1;
            this.pyramidingGroup.Style.BorderTop = eStyleBorderType.Solid;
            this.pyramidingGroup.Style.BorderTopWidth = 1;
            this.pyramidingGroup.Style.CornerDiameter = 4;
            this.pyramidingGroup.Style.CornerType = eCornerType.Rounded;
            this.pyramidingGroup.Style.TextAlignment = eStyleTextAlignment.Center;
            this.pyramidingGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.pyramidingGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.pyramidingGroup.StyleMouseDown.CornerType = eCornerType.Square;
            this.pyramidingGroup.StyleMouseOver.CornerType = eCornerType.Square;
            this.pyramidingLayout.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources(this.pyramidingLayout, "tableLayoutPanel2");
            this.pyramidingLayout.Controls.Add(this.controlSet.Ⴗ, 1, 0);
            this.pyramidingLayout.Controls.Add(this.controlSet.Ⴈ, 1, 1);
            this.pyramidingLayout.Controls.Add(this.controlSet.Ⴍ, 1, 2);
            this.pyramidingLayout.Controls.Add(this.controlSet.Ⴀ, 3, 0);
            this.pyramidingLayout.Controls.Add(this.controlSet.Ⴅ, 3, 1);
            this.pyramidingLayout.Controls.Add(this.controlSet.Ⴜ, 3, 2);
            this.pyramidingLayout.Name = "tableLayoutPanel2";
            componentResourceManager.ApplyResources(this.controlSet.Ⴗ, "checkBoxX2");
            this.controlSet.Ⴗ.Name = "checkBoxX2";
            componentResourceManager.ApplyResources(this.controlSet.Ⴈ, "chkUseStartDateOfHistoricalDataImport");
            this.controlSet.Ⴈ.Name = "chkUseStartDateOfHistoricalDataImport";
            componentResourceManager.ApplyResources(this.controlSet.Ⴍ, "label1");
            this.controlSet.Ⴍ.Name = "label1";
            this.controlSet.Ⴀ.BackgroundStyle.CornerType = eCornerType.Square;
            componentResourceManager.ApplyResources(this.controlSet.Ⴀ, "checkBoxX1");
            this.controlSet.Ⴀ.Name = "checkBoxX1";
            this.controlSet.Ⴀ.Style = eDotNetBarStyle.StyleManagerControlled;
            this.controlSet.Ⴅ.BackgroundStyle.Class = "DateTimeInputBackground";
            this.controlSet.Ⴅ.BackgroundStyle.CornerType = eCornerType.Square;
            this.controlSet.Ⴅ.ButtonFreeText.Shortcut = eShortcut.F2;
            componentResourceManager.ApplyResources(this.controlSet.Ⴅ, "integerInput6");
            this.controlSet.Ⴅ.MaxValue = 100;
            this.controlSet.Ⴅ.MinValue = 1;
            this.controlSet.Ⴅ.Name = "integerInput6";
            this.controlSet.Ⴅ.ShowUpDown = true;
            this.controlSet.Ⴅ.Value = 1;
            this.controlSet.Ⴜ.BackgroundStyle.Class = "DateTimeInputBackground";
            this.controlSet.Ⴜ.BackgroundStyle.CornerType = eCornerType.Square;
            this.controlSet.Ⴜ.ButtonFreeText.Shortcut = eShortcut.F2;
            componentResourceManager.ApplyResources(this.controlSet.Ⴜ, "integerInput7");
            this.controlSet.Ⴜ.MinValue = 1;
            this.controlSet.Ⴜ.Name = "integerInput7";
            this.controlSet.Ⴜ.ShowUpDown = true;
            this.controlSet.Ⴜ.Value = 10000;
            this.controlSet.Ⴄ.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.controlSet.Ⴄ.Controls.Add(this.controlSet.Ⴃ);
            this.controlSet.Ⴄ.DisabledBackColor = Color.Empty;
            componentResourceManager.ApplyResources(this.controlSet.Ⴄ, "panelEx4");
            this.controlSet.Ⴄ.Name = "panelEx4";
            this.controlSet.Ⴄ.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.controlSet.Ⴄ.Style.BackColorGradientAngle = 90;
            this.controlSet.Ⴄ.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.controlSet.Ⴄ.Style.BorderBottom = eStyleBorderType.Solid;
            this.controlSet.Ⴄ.Style.BorderBottomWidth = 1;
            this.controlSet.Ⴄ.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.controlSet.Ⴄ.Style.BorderLeft = eStyleBorderType.Solid;
            this.controlSet.Ⴄ.Style.BorderLeftWidth = 1;
            this.controlSet.Ⴄ.Style.BorderRight = eStyleBorderType.Solid;
            this.controlSet.Ⴄ.Style.BorderRightWidth = 1;
            this.controlSet.Ⴄ.Style.BorderTop = eStyleBorderType.Solid;
            this.controlSet.Ⴄ.Style.BorderTopWidth = 1;
            this.controlSet.Ⴄ.Style.CornerDiameter = 4;
            this.controlSet.Ⴄ.Style.CornerType = eCornerType.Rounded;
            this.controlSet.Ⴄ.Style.TextAlignment = eStyleTextAlignment.Center;
            this.controlSet.Ⴄ.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.controlSet.Ⴄ.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.controlSet.Ⴄ.StyleMouseDown.CornerType = eCornerType.Square;
            this.controlSet.Ⴄ.StyleMouseOver.CornerType = eCornerType.Square;
            this.controlSet.Ⴃ.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources(this.controlSet.Ⴃ, "tableLayoutPanel5");
            this.controlSet.Ⴃ.Controls.Add(this.controlSet.Ⴓ, 1, 0);
            this.controlSet.Ⴃ.Controls.Add(this.slippageLabel, 1, 1);
            this.controlSet.Ⴃ.Controls.Add(this.EntriesLabel, 1, 2);
            this.controlSet.Ⴃ.Controls.Add(this.ContractsLabel, 1, 3);
            this.controlSet.Ⴃ.Controls.Add(this.InfoLabel, 1, 4);
            this.controlSet.Ⴃ.Controls.Add(this.initialCapitalInput, 3, 0);
            this.controlSet.Ⴃ.Controls.Add(this.slippageInput, 3, 1);
            this.controlSet.Ⴃ.Controls.Add(this.controlSet.ႣႰ, 3, 2);
            this.controlSet.Ⴃ.Controls.Add(this.controlSet.ႣႣ, 3, 3);
            this.controlSet.Ⴃ.Controls.Add(this.avoidStopAndReverseLabel, 1, 5);
            this.controlSet.Ⴃ.Controls.Add(this.avoidStopAndReverseCheck, 3, 5);
            this.controlSet.Ⴃ.Controls.Add(this.controlSet.ႣႷ, 1, 6);
            this.controlSet.Ⴃ.Name = "tableLayoutPanel5";
            componentResourceManager.ApplyResources(this.controlSet.Ⴓ, "label6");
            this.controlSet.Ⴓ.Name = "label6";
            componentResourceManager.ApplyResources(this.slippageLabel, "label2");
            this.slippageLabel.Name = "label2";
            componentResourceManager.ApplyResources(this.EntriesLabel, "label4");
            this.EntriesLabel.Name = "label4";
            componentResourceManager.ApplyResources(this.ContractsLabel, "label5");
            this.ContractsLabel.Name = "label5";
            componentResourceManager.ApplyResources(this.InfoLabel, "label3");
            this.controlSet.Ⴃ.SetColumnSpan(this.InfoLabel, 3);
            this.controlSet.ႣႳ.SetEnableAmbientSettings(this.InfoLabel, eAmbientSettings.None);
            this.InfoLabel.Name = "label3";
            this.initialCapitalInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.initialCapitalInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.initialCapitalInput.ButtonFreeText.Shortcut = eShortcut.F2;
            componentResourceManager.ApplyResources(this.initialCapitalInput, "integerInput1");
            this.initialCapitalInput.MinValue = 1;
            this.initialCapitalInput.Name = "integerInput1";
            this.initialCapitalInput.ShowUpDown = true;
            this.initialCapitalInput.Value = 100000;
            this.slippageInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.slippageInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.slippageInput.ButtonFreeText.Shortcut = eShortcut.F2;
            componentResourceManager.ApplyResources(this.slippageInput, "integerInput3");
            this.slippageInput.MinValue = 0;
            this.slippageInput.Name = "integerInput3";
            this.slippageInput.ShowUpDown = true;
            this.slippageInput.Value = 1;
            this.controlSet.ႣႰ.DisplayMember = "Text";
            componentResourceManager.ApplyResources(this.controlSet.ႣႰ, "cboStatisticsMode");
            this.controlSet.ႣႰ.DrawMode = DrawMode.OwnerDrawFixed;
            this.controlSet.ႣႰ.DropDownStyle = ComboBoxStyle.DropDownList;
            this.controlSet.ႣႰ.FormattingEnabled = true;
            this.controlSet.ႣႰ.Name = "cboStatisticsMode";
            this.controlSet.ႣႰ.Style = eDotNetBarStyle.StyleManagerControlled;
            this.controlSet.ႣႣ.BackgroundStyle.CornerType = eCornerType.Square;
            componentResourceManager.ApplyResources(this.controlSet.ႣႣ, "chkUseActionOrdersForExecution");
            this.controlSet.ႣႣ.Name = "chkUseActionOrdersForExecution";
            this.controlSet.ႣႣ.Style = eDotNetBarStyle.StyleManagerControlled;
            componentResourceManager.ApplyResources(this.avoidStopAndReverseLabel, "chkLimitToTheseDates");
            this.avoidStopAndReverseLabel.Name = "chkLimitToTheseDates";
            this.avoidStopAndReverseCheck.BackgroundStyle.CornerType = eCornerType.Square;
            componentResourceManager.ApplyResources(this.avoidStopAndReverseCheck, "chkAutoTradingOnlyPeriodsPermitted");
            this.avoidStopAndReverseCheck.Name = "chkAutoTradingOnlyPeriodsPermitted";
            this.avoidStopAndReverseCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            componentResourceManager.ApplyResources(this.controlSet.ႣႷ, "panel1");
            this.controlSet.Ⴃ.SetColumnSpan(this.controlSet.ႣႷ, 3);
            this.controlSet.ႣႳ.SetEnableAmbientSettings(this.controlSet.ႣႷ, eAmbientSettings.All);
            this.controlSet.ႣႷ.Name = "panel1";
            this.containerPanel.CanvasColor = SystemColors.Control;
            this.containerPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.containerPanel.Controls.Add(this.mainLayout);
            this.containerPanel.DisabledBackColor = Color.Empty;
            componentResourceManager.ApplyResources(this.containerPanel, "panelContainer1");
            this.containerPanel.Name = "panelContainer1";
            this.containerPanel.Style.Alignment = StringAlignment.Center;
            this.containerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.containerPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.containerPanel.Style.Border = eBorderType.SingleLine;
            this.containerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.containerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.containerPanel.Style.GradientAngle = 90;
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.containerPanel);
            this.DoubleBuffered = true;
            base.Name = "ctlStrategyObjects";
            this.mainLayout.ResumeLayout(false);
            this.pyramidingGroup.ResumeLayout(false);
            this.pyramidingLayout.ResumeLayout(false);
            this.pyramidingLayout.PerformLayout();
            ((ISupportInitialize)this.controlSet.Ⴅ).EndInit();
            ((ISupportInitialize)this.controlSet.Ⴜ).EndInit();
            this.controlSet.Ⴄ.ResumeLayout(false);
            this.controlSet.Ⴃ.ResumeLayout(false);
            this.controlSet.Ⴃ.PerformLayout();
            ((ISupportInitialize)this.initialCapitalInput).EndInit();
            ((ISupportInitialize)this.slippageInput).EndInit();
            this.containerPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Each value-change handler passes its own input to DataManager.Ⴗ with a fixed pair of
        /// numbers. The handlers fire after a delay because the constructor sets a delayed trigger.
        /// </summary>
        private void OnEntriesValueChanged(object sender, EventArgs e)
        {
            DataManager.Ⴗ(this.controlSet.Ⴅ, 836, 835);
        }

        private void OnContractsValueChanged(object sender, EventArgs e)
        {
            DataManager.Ⴗ(this.controlSet.Ⴜ, 336, 343);
        }

        private void OnInitialCapitalValueChanged(object sender, EventArgs e)
        {
            DataManager.Ⴗ(this.initialCapitalInput, 548, 547);
        }

        private void OnSlippageValueChanged(object sender, EventArgs e)
        {
            DataManager.Ⴗ(this.slippageInput, 91, 92);
        }

        /// <summary>
        /// The loading order matters. Settings is stored first. The pyramiding limits in the given
        /// settings are clamped before being assigned, so the inputs receive in-range values.
        /// Handlers are attached last, so loading the values does not fire them.
        /// </summary>
        public StrategySettingsPanel(StrategySettings settings, bool isBacktest)
        {
            this.InitializeComponent();
            this.SetReadOnly(false);
            this.Settings = settings;
            this.initialCapitalInput.Value = (int)miraFen.beeOptimizationDialogManager.Ⴓ(settings.InitialCapital, 595, 626);
            this.slippageInput.Value = settings.SlippageTicks;
            this.controlSet.ႣႰ.Items.Clear();
            this.controlSet.ႣႰ.Items.Add(frmStrategySettings.ႷႥ());
            this.controlSet.ႣႰ.Items.Add(frmStrategySettings.ႷႭ());
            // Outside backtest mode, AllDefinedSignalsRulesIndependent selects index 0 and any
            // other mode selects index 1.
            this.controlSet.ႣႰ.SelectedIndex = (settings.SignalExecMethod != StrategyExecMode.AllDefinedSignalsRulesIndependent) ? 1 : 0;
            this.controlSet.ႣႣ.Checked = frmSelectChart.ႥႤ(settings, 537, 626);
            this.avoidStopAndReverseCheck.Checked = settings.AvoidStopAndReverse;
            // Example: MaxPyramidingEntries of 0 becomes 1 and 250 becomes 100, the range of the
            // entries input. The caller's settings object is changed as well.
            if (settings.MaxPyramidingEntries < this.controlSet.Ⴅ.MinValue)
            {
                settings.MaxPyramidingEntries = this.controlSet.Ⴅ.MinValue;
            }
            if (settings.MaxPyramidingEntries > this.controlSet.Ⴅ.MaxValue)
            {
                settings.MaxPyramidingEntries = this.controlSet.Ⴅ.MaxValue;
            }
            if (settings.MaxPyramidingContracts < this.controlSet.Ⴜ.MinValue)
            {
                settings.MaxPyramidingContracts = this.controlSet.Ⴜ.MinValue;
            }
            if (settings.MaxPyramidingContracts > this.controlSet.Ⴜ.MaxValue)
            {
                settings.MaxPyramidingContracts = this.controlSet.Ⴜ.MaxValue;
            }
            this.controlSet.Ⴀ.Checked = (settings.PyramidingMode == StrategyPyramidingMode.Contracts);
            this.controlSet.Ⴅ.Value = settings.MaxPyramidingEntries;
            this.controlSet.Ⴜ.Value = settings.MaxPyramidingContracts;
            this.controlSet.Ⴐ = isBacktest;
            // Backtest mode replaces the two items with three. Their order must follow
            // BacktestTrailingMode's values, because the index is cast to and from that enum.
            if (isBacktest)
            {
                this.controlSet.ႣႰ.Items.Clear();
                this.controlSet.ႣႰ.Items.Add(frmStrategySettings.ႰႣ());
                this.controlSet.ႣႰ.Items.Add(frmStrategySettings.ႰႷ());
                this.controlSet.ႣႰ.Items.Add(frmStrategySettings.ႰႰ());
                this.EntriesLabel.Text = frmStrategySettings.ႷႤ();
                this.controlSet.ႣႰ.SelectedIndex = (int)settings.BacktestTrailingMode;
                this.ContractsLabel.Visible = false;
                this.controlSet.ႣႣ.Visible = false;
                this.controlSet.ႣႣ.Checked = true;
                this.InfoLabel.Visible = false;
                this.avoidStopAndReverseLabel.Visible = false;
                this.controlSet.ႣႷ.Visible = false;
                this.avoidStopAndReverseCheck.Visible = false;
            }
            this.controlSet.Ⴄ.BackColor = Color.Transparent;
            this.pyramidingGroup.BackColor = Color.Transparent;
            this.controlSet.Ⴄ.CanvasColor = Color.Transparent;
            this.pyramidingGroup.CanvasColor = Color.Transparent;
            this.mainLayout.BackColor = Color.Transparent;
            this.pyramidingLayout.BackColor = Color.Transparent;
            this.controlSet.Ⴃ.BackColor = Color.Transparent;
            System.Windows.Forms.Label infoLabel = this.InfoLabel;
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
            // Picks readable text for the current canvas: luminance above 127, a light canvas,
            // gives navy, and anything else gives a pale yellow. The next label copies that
            // colour.
            infoLabel.ForeColor = (calneVo.Extensions.Luminance(metroColorGeneratorParameters.CanvasColor) > 127) ? Color.Navy : Color.FromArgb(255, 255, 192);
            this.controlSet.ႣႷ.ForeColor = this.InfoLabel.ForeColor;
            this.controlSet.Ⴅ.ValueChangedTrigger = eTriggerType.Delayed;
            this.controlSet.Ⴅ.ValueChanged += this.OnEntriesValueChanged;
            this.controlSet.Ⴜ.ValueChangedTrigger = eTriggerType.Delayed;
            this.controlSet.Ⴜ.ValueChanged += this.OnContractsValueChanged;
            this.initialCapitalInput.ValueChangedTrigger = eTriggerType.Delayed;
            this.initialCapitalInput.ValueChanged += this.OnInitialCapitalValueChanged;
            this.slippageInput.ValueChangedTrigger = eTriggerType.Delayed;
            this.slippageInput.ValueChanged += this.OnSlippageValueChanged;
        }

        /// <summary>
        /// Shared with callers. ReadSettings changes this instance in place rather than creating a
        /// new one.
        /// </summary>
        public StrategySettings Settings;

        private bool isReadOnly;

        private IContainer components;

        private beeTableLayoutPanel mainLayout;

        private System.Windows.Forms.Label slippageLabel;

        public System.Windows.Forms.Label EntriesLabel;

        public System.Windows.Forms.Label ContractsLabel;

        public System.Windows.Forms.Label InfoLabel;

        private beeTableLayoutPanel pyramidingLayout;

        private GroupPanel pyramidingGroup;

        private PanelEx containerPanel;

        private IntegerInput initialCapitalInput;

        private IntegerInput slippageInput;

        private System.Windows.Forms.Label avoidStopAndReverseLabel;

        private CheckBoxX avoidStopAndReverseCheck;

        /// <summary>
        /// Holds many of the panel's controls and the backtest flag. InitializeComponent assigns
        /// its controls, so it is created by the field initializer before the constructor body
        /// runs.
        /// </summary>
        private chartBacktest.ControlSet controlSet = new chartBacktest.ControlSet();

        /// <summary>
        /// Plain holder of controls with no behaviour of its own.
        /// </summary>
        internal sealed class PanelControls
        {
            internal IContainer components;

            internal beeTableLayoutPanel layout;

            internal System.Windows.Forms.Label titleLabel;

            internal System.Windows.Forms.Label descriptionLabel;

            internal System.Windows.Forms.Label valueLabel;

            internal System.Windows.Forms.Label captionLabel;

            internal ColorPickerButton colorButton;

            internal PanelControls()
            {
            }
        }

        /// <summary>
        /// Plain holder grouping order parameters, an enabled flag and layout controls.
        /// </summary>
        internal sealed class ParameterControls
        {
            internal DataFeed.StrategyOrderParameters orderParameters;

            internal bool isEnabled;

            internal System.Windows.Forms.Label label;

            internal GroupPanel groupPanel;

            internal beeTableLayoutPanel layout;

            internal ParameterControls()
            {
            }
        }
    }
}
