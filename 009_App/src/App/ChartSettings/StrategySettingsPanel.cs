/*
 * Lets the user edit a StrategySettings object through a panel of inputs, checkboxes and one combo
 * box. The constructor copies the object's values into the controls. Pyramiding limits that fall
 * outside the input ranges are clamped and written back into the object itself. ApplyChanges later
 * copies the control values back into the same object through ReadSettings and sets IsDirty. The
 * isTemplateOnly flag, fixed at construction, turns the mode combo into a trailing-mode chooser
 * and hides the controls that only apply outside templates. Value changes on the four numeric
 * inputs are passed to chartSignal.RefreshInput.
 */
namespace App.ChartSettings
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using calneVo;
  using miraFen.Resources;
  using beeUI;
  using DevComponents.DotNetBar;
  using DevComponents.DotNetBar.Controls;
  using DevComponents.Editors;

  internal sealed class StrategySettingsPanel : UserControl
  {
    /// <summary>
    /// Read by ReadSettings to decide whether the combo index is stored as TrailMode or as
    /// ExecMode, so it must match how the combo was filled.
    /// </summary>
    private readonly bool isTemplateOnly;
    /// <summary>
    /// Edited in place: ReadSettings writes into this instance and returns the same reference. A
    /// null value makes ApplyChanges do nothing.
    /// </summary>
    public StrategySettings Settings;
    private bool isDirty;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components;
    private beeTableLayoutPanel tlpMain;
    private Label lblPriceBarDataRequirement;
    private Label lblTrailPeriod;
    public Label lblCloseBarSignalTime;
    public Label lblExecMode;
    public Label lblOrderProcessingNote;
    private beeTableLayoutPanel tlpDefaults;
    private Label lblPyramidingMode;
    private Label lblAdvancedSettings;
    private Label lblBaseReverse;
    private GroupPanel grpStrategyDefaults;
    private PanelEx pnlStrategy;
    private CheckBoxX chkPyramiding;
    private IntegerInput numMaxEntries;
    private IntegerInput numMaxContracts;
    private GroupPanel grpSignalSettings;
    private beeTableLayoutPanel tlpSignalSettings;
    private IntegerInput numInitialCapital;
    private IntegerInput numTrailingPeriod;
    private ComboBoxEx cmbMode;
    private CheckBoxX chkShowSignals;
    private StyleManagerAmbient styleManagerAmbient;
    private Label lblNote;
    private CheckBoxX chkAvoidStopAndReverse;
    private Label lblBestPracticeNote;

    public StrategySettingsPanel(StrategySettings strategySettings, bool isTemplateOnly)
    {
      // Must run first, because every control field stays null until InitializeComponent creates
      // it.
      this.InitializeComponent();
      this.IsDirty = false;
      this.Settings = strategySettings;
      // The input holds integers, so the capital is rounded with Math.Round's default to-even
      // rule, e.g. 2500.5 becomes 2500 and 2501.5 becomes 2502.
      this.numInitialCapital.Value = (int) Math.Round(strategySettings.InitialCapital);
      this.numTrailingPeriod.Value = strategySettings.StopTrailingPeriod;
      this.cmbMode.Items.Clear();
      this.cmbMode.Items.Add((object) frmStrategySettings.ExecModeOnBarClose);
      this.cmbMode.Items.Add((object) frmStrategySettings.ExecModeOnEachTick);
      // Any exec mode other than OnBarClose selects index 1, the per-tick item.
      this.cmbMode.SelectedIndex = strategySettings.ExecMode != StrategyExecMode.OnBarClose ? 1 : 0;
      this.chkShowSignals.Checked = strategySettings.ShowBacktestSignals;
      this.chkAvoidStopAndReverse.Checked = strategySettings.AvoidStopAndReverse;
      // Clamping happens before the inputs get their values, and it changes the caller's object
      // even if ApplyChanges never runs; with the 1..100 entry range, 150 becomes 100 and 0
      // becomes 1.
      if (strategySettings.MaxPyramidingEntries < this.numMaxEntries.MinValue)
        strategySettings.MaxPyramidingEntries = this.numMaxEntries.MinValue;
      if (strategySettings.MaxPyramidingEntries > this.numMaxEntries.MaxValue)
        strategySettings.MaxPyramidingEntries = this.numMaxEntries.MaxValue;
      if (strategySettings.MaxPyramidingContracts < this.numMaxContracts.MinValue)
        strategySettings.MaxPyramidingContracts = this.numMaxContracts.MinValue;
      if (strategySettings.MaxPyramidingContracts > this.numMaxContracts.MaxValue)
        strategySettings.MaxPyramidingContracts = this.numMaxContracts.MaxValue;
      this.chkPyramiding.Checked = strategySettings.PyramidingMode == StrategyPyramidingMode.Enabled;
      this.numMaxEntries.Value = strategySettings.MaxPyramidingEntries;
      this.numMaxContracts.Value = strategySettings.MaxPyramidingContracts;
      this.isTemplateOnly = isTemplateOnly;
      // Template mode replaces the two exec-mode items with three trailing-mode items. TrailMode's
      // numeric value is used directly as the index, so values 0 to 2 must follow the item order;
      // ReadSettings casts the index back the same way.
      if (isTemplateOnly)
      {
        this.cmbMode.Items.Clear();
        this.cmbMode.Items.Add((object) frmStrategySettings.TrailingModeOption1);
        this.cmbMode.Items.Add((object) frmStrategySettings.TrailingModeOption2);
        this.cmbMode.Items.Add((object) frmStrategySettings.TrailingModeOption3);
        this.lblCloseBarSignalTime.Text = frmStrategySettings.TrailingModeCaption;
        this.cmbMode.SelectedIndex = (int) strategySettings.TrailMode;
        this.lblExecMode.Visible = false;
        this.chkShowSignals.Visible = false;
        // Although hidden, the checkbox is forced on, so ReadSettings stores ShowBacktestSignals
        // as true for templates.
        this.chkShowSignals.Checked = true;
        this.lblOrderProcessingNote.Visible = false;
        this.lblNote.Visible = false;
        this.lblBestPracticeNote.Visible = false;
        this.chkAvoidStopAndReverse.Visible = false;
      }
      this.grpSignalSettings.BackColor = Color.Transparent;
      this.grpStrategyDefaults.BackColor = Color.Transparent;
      this.grpSignalSettings.CanvasColor = Color.Transparent;
      this.grpStrategyDefaults.CanvasColor = Color.Transparent;
      this.tlpMain.BackColor = Color.Transparent;
      this.tlpDefaults.BackColor = Color.Transparent;
      this.tlpSignalSettings.BackColor = Color.Transparent;
      // A canvas luminance above 127 (a light theme) gets navy text; a darker canvas gets pale
      // yellow so the notes stay readable.
      this.lblOrderProcessingNote.ForeColor = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Navy : Color.FromArgb(255, 255, 192);
      this.lblBestPracticeNote.ForeColor = this.lblOrderProcessingNote.ForeColor;
      // Handlers are attached only after all initial values are set, so filling the inputs above
      // never raises them.
      this.numMaxEntries.ValueChangedTrigger = (eTriggerType) 2;
      this.numMaxEntries.ValueChanged += new EventHandler(this.OnMaxEntriesChanged);
      this.numMaxContracts.ValueChangedTrigger = (eTriggerType) 2;
      this.numMaxContracts.ValueChanged += new EventHandler(this.OnMaxContractsChanged);
      this.numInitialCapital.ValueChangedTrigger = (eTriggerType) 2;
      this.numInitialCapital.ValueChanged += new EventHandler(this.OnInitialCapitalChanged);
      this.numTrailingPeriod.ValueChangedTrigger = (eTriggerType) 2;
      this.numTrailingPeriod.ValueChanged += new EventHandler(this.OnTrailingPeriodChanged);
    }

    public bool IsDirty
    {
      get
      {
        return this.isDirty;
      }
      private set
      {
        this.isDirty = value;
      }
    }

    /// <summary>
    /// Returns null only when Settings is null; otherwise it overwrites every edited property and
    /// returns the same object.
    /// </summary>
    private StrategySettings ReadSettings()
    {
      if (this.Settings == null)
        return (StrategySettings) null;
      this.Settings.InitialCapital = this.numInitialCapital.Value;
      this.Settings.StopTrailingPeriod = this.numTrailingPeriod.Value;
      if (this.isTemplateOnly)
        this.Settings.TrailMode = (BacktestTrailingMode) this.cmbMode.SelectedIndex;
      else
        this.Settings.ExecMode = this.cmbMode.SelectedIndex == 0 ? StrategyExecMode.OnBarClose : StrategyExecMode.OnEachTick;
      this.Settings.ShowBacktestSignals = this.chkShowSignals.Checked;
      this.Settings.AvoidStopAndReverse = this.chkAvoidStopAndReverse.Checked;
      this.Settings.PyramidingMode = this.chkPyramiding.Checked ? StrategyPyramidingMode.Enabled : StrategyPyramidingMode.Disabled;
      this.Settings.MaxPyramidingEntries = this.numMaxEntries.Value;
      this.Settings.MaxPyramidingContracts = this.numMaxContracts.Value;
      return this.Settings;
    }

    /// <summary>
    /// IsDirty tracks only the stop trailing period. A change from 14 to 20 sets it to true.
    /// Changing only other fields, or calling again with no period change, leaves it false.
    /// </summary>
    public void ApplyChanges()
    {
      if (this.Settings == null)
        return;
      int previousPeriod = this.Settings.StopTrailingPeriod;
      this.Settings = this.ReadSettings();
      // ReadSettings returns null only for a null Settings, which the first check already handled.
      if (this.Settings == null)
        return;
      this.IsDirty = this.Settings.StopTrailingPeriod != previousPeriod;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing & this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    #region "Windows Form Designer generated code"

    /// <summary>
    /// Builds the layout and applies resources by key. The Min/Max values set here are the ranges
    /// that the constructor clamps pyramiding settings into.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new System.ComponentModel.Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (StrategySettingsPanel));
      this.tlpMain = new beeTableLayoutPanel();
      this.grpStrategyDefaults = new GroupPanel();
      this.tlpDefaults = new beeTableLayoutPanel();
      this.lblPyramidingMode = new Label();
      this.lblAdvancedSettings = new Label();
      this.lblBaseReverse = new Label();
      this.chkPyramiding = new CheckBoxX();
      this.numMaxEntries = new IntegerInput();
      this.numMaxContracts = new IntegerInput();
      this.grpSignalSettings = new GroupPanel();
      this.tlpSignalSettings = new beeTableLayoutPanel();
      this.lblPriceBarDataRequirement = new Label();
      this.lblTrailPeriod = new Label();
      this.lblCloseBarSignalTime = new Label();
      this.lblExecMode = new Label();
      this.lblOrderProcessingNote = new Label();
      this.numInitialCapital = new IntegerInput();
      this.numTrailingPeriod = new IntegerInput();
      this.cmbMode = new ComboBoxEx();
      this.chkShowSignals = new CheckBoxX();
      this.lblNote = new Label();
      this.chkAvoidStopAndReverse = new CheckBoxX();
      this.lblBestPracticeNote = new Label();
      this.pnlStrategy = new PanelEx();
      this.styleManagerAmbient = new StyleManagerAmbient(this.components);
      this.tlpMain.SuspendLayout();
      this.grpStrategyDefaults.SuspendLayout();
      this.tlpDefaults.SuspendLayout();
      ((ISupportInitialize) this.numMaxEntries).BeginInit();
      ((ISupportInitialize) this.numMaxContracts).BeginInit();
      this.grpSignalSettings.SuspendLayout();
      this.tlpSignalSettings.SuspendLayout();
      ((ISupportInitialize) this.numInitialCapital).BeginInit();
      ((ISupportInitialize) this.numTrailingPeriod).BeginInit();
      this.pnlStrategy.SuspendLayout();
      this.SuspendLayout();
      this.tlpMain.BackColor = Color.Transparent;
      componentResourceManager.ApplyResources((object) this.tlpMain, "tlpMain");
      this.tlpMain.Controls.Add((Control) this.grpStrategyDefaults, 1, 2);
      this.tlpMain.Controls.Add((Control) this.grpSignalSettings, 1, 1);
      this.tlpMain.Name = "tlpMain";
      this.grpStrategyDefaults.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.grpStrategyDefaults.Controls.Add((Control) this.tlpDefaults);
      this.grpStrategyDefaults.DisabledBackColor = Color.Empty;
      componentResourceManager.ApplyResources((object) this.grpStrategyDefaults, "grpStrategyDefaults");
      this.grpStrategyDefaults.Name = "grpStrategyDefaults";
      this.grpStrategyDefaults.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
      this.grpStrategyDefaults.Style.BackColorGradientAngle = 90;
      this.grpStrategyDefaults.Style.BackColor.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.grpStrategyDefaults.Style.Border = eStyleBorderType.Solid;
      this.grpStrategyDefaults.Style.BorderBottomWidth = 1;
      this.grpStrategyDefaults.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.grpStrategyDefaults.Style.BorderLeft = eStyleBorderType.Solid;
      this.grpStrategyDefaults.Style.BorderLeftWidth = 1;
      this.grpStrategyDefaults.Style.BorderRight = eStyleBorderType.Solid;
      this.grpStrategyDefaults.Style.BorderRightWidth = 1;
      this.grpStrategyDefaults.Style.BorderTop = eStyleBorderType.Solid;
      this.grpStrategyDefaults.Style.BorderTopWidth = 1;
      this.grpStrategyDefaults.Style.CornerDiameter = 4;
      this.grpStrategyDefaults.Style.CornerType = eCornerType.Rounded;
      this.grpStrategyDefaults.Style.TextAlignment = eStyleTextAlignment.Center;
      this.grpStrategyDefaults.Style.TextColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.grpStrategyDefaults.Style.TextLineAlignment = eStyleTextAlignment.Near;
      this.grpStrategyDefaults.StyleMouseDown.CornerType = eCornerType.Square;
      this.grpStrategyDefaults.StyleMouseOver.CornerType = eCornerType.Square;
      this.tlpDefaults.BackColor = Color.Transparent;
      componentResourceManager.ApplyResources((object) this.tlpDefaults, "tlpDefaults");
      this.tlpDefaults.Controls.Add((Control) this.lblPyramidingMode, 1, 0);
      this.tlpDefaults.Controls.Add((Control) this.lblAdvancedSettings, 1, 1);
      this.tlpDefaults.Controls.Add((Control) this.lblBaseReverse, 1, 2);
      this.tlpDefaults.Controls.Add((Control) this.chkPyramiding, 3, 0);
      this.tlpDefaults.Controls.Add((Control) this.numMaxEntries, 3, 1);
      this.tlpDefaults.Controls.Add((Control) this.numMaxContracts, 3, 2);
      this.tlpDefaults.Name = "tlpDefaults";
      componentResourceManager.ApplyResources((object) this.lblPyramidingMode, "grpPyramidingMode");
      this.lblPyramidingMode.Name = "grpPyramidingMode";
      componentResourceManager.ApplyResources((object) this.lblAdvancedSettings, "lblAdvancedSettings");
      this.lblAdvancedSettings.Name = "lblAdvancedSettings";
      componentResourceManager.ApplyResources((object) this.lblBaseReverse, "lblBaseReverse");
      this.lblBaseReverse.Name = "lblBaseReverse";
      this.chkPyramiding.BackgroundStyle.CornerType = eCornerType.Square;
      componentResourceManager.ApplyResources((object) this.chkPyramiding, "chkEnablePyramiding_");
      this.chkPyramiding.Name = "chkEnablePyramiding_";
      this.chkPyramiding.Style = eDotNetBarStyle.StyleManagerControlled;
      this.numMaxEntries.BackgroundStyle.Class = "ItemContainer";
      this.numMaxEntries.BackgroundStyle.CornerType = eCornerType.Square;
      this.numMaxEntries.ButtonFreeText.Shortcut = eShortcut.F2;
      componentResourceManager.ApplyResources((object) this.numMaxEntries, "numBaseEntries_");
      this.numMaxEntries.MaxValue = 100;
      this.numMaxEntries.MinValue = 1;
      this.numMaxEntries.Name = "numBaseEntries_";
      this.numMaxEntries.ShowUpDown = true;
      this.numMaxEntries.Value = 1;
      this.numMaxContracts.BackgroundStyle.Class = "ItemContainer";
      this.numMaxContracts.BackgroundStyle.CornerType = eCornerType.Square;
      this.numMaxContracts.ButtonFreeText.Shortcut = eShortcut.F2;
      componentResourceManager.ApplyResources((object) this.numMaxContracts, "numBaseUnits");
      this.numMaxContracts.MinValue = 1;
      this.numMaxContracts.Name = "numBaseUnits";
      this.numMaxContracts.ShowUpDown = true;
      this.numMaxContracts.Value = 10000;
      this.grpSignalSettings.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.grpSignalSettings.Controls.Add((Control) this.tlpSignalSettings);
      this.grpSignalSettings.DisabledBackColor = Color.Empty;
      componentResourceManager.ApplyResources((object) this.grpSignalSettings, "grpSignalSettings");
      this.grpSignalSettings.Name = "grpSignalSettings";
      this.grpSignalSettings.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
      this.grpSignalSettings.Style.BackColorGradientAngle = 90;
      this.grpSignalSettings.Style.BackColor.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.grpSignalSettings.Style.Border = eStyleBorderType.Solid;
      this.grpSignalSettings.Style.BorderBottomWidth = 1;
      this.grpSignalSettings.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.grpSignalSettings.Style.BorderLeft = eStyleBorderType.Solid;
      this.grpSignalSettings.Style.BorderLeftWidth = 1;
      this.grpSignalSettings.Style.BorderRight = eStyleBorderType.Solid;
      this.grpSignalSettings.Style.BorderRightWidth = 1;
      this.grpSignalSettings.Style.BorderTop = eStyleBorderType.Solid;
      this.grpSignalSettings.Style.BorderTopWidth = 1;
      this.grpSignalSettings.Style.CornerDiameter = 4;
      this.grpSignalSettings.Style.CornerType = eCornerType.Rounded;
      this.grpSignalSettings.Style.TextAlignment = eStyleTextAlignment.Center;
      this.grpSignalSettings.Style.TextColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.grpSignalSettings.Style.TextLineAlignment = eStyleTextAlignment.Near;
      this.grpSignalSettings.StyleMouseDown.CornerType = eCornerType.Square;
      this.grpSignalSettings.StyleMouseOver.CornerType = eCornerType.Square;
      this.tlpSignalSettings.BackColor = Color.Transparent;
      componentResourceManager.ApplyResources((object) this.tlpSignalSettings, "tlpSignalSettings");
      this.tlpSignalSettings.Controls.Add((Control) this.lblPriceBarDataRequirement, 1, 0);
      this.tlpSignalSettings.Controls.Add((Control) this.lblTrailPeriod, 1, 1);
      this.tlpSignalSettings.Controls.Add((Control) this.lblCloseBarSignalTime, 1, 2);
      this.tlpSignalSettings.Controls.Add((Control) this.lblExecMode, 1, 3);
      this.tlpSignalSettings.Controls.Add((Control) this.lblOrderProcessingNote, 1, 4);
      this.tlpSignalSettings.Controls.Add((Control) this.numInitialCapital, 3, 0);
      this.tlpSignalSettings.Controls.Add((Control) this.numTrailingPeriod, 3, 1);
      this.tlpSignalSettings.Controls.Add((Control) this.cmbMode, 3, 2);
      this.tlpSignalSettings.Controls.Add((Control) this.chkShowSignals, 3, 3);
      this.tlpSignalSettings.Controls.Add((Control) this.lblNote, 1, 5);
      this.tlpSignalSettings.Controls.Add((Control) this.chkAvoidStopAndReverse, 3, 5);
      this.tlpSignalSettings.Controls.Add((Control) this.lblBestPracticeNote, 1, 6);
      this.tlpSignalSettings.Name = "tlpSignalSettings";
      componentResourceManager.ApplyResources((object) this.lblPriceBarDataRequirement, "lblPriceBarDataRequirement");
      this.lblPriceBarDataRequirement.Name = "lblPriceBarDataRequirement";
      componentResourceManager.ApplyResources((object) this.lblTrailPeriod, "lblTrailPeriod");
      this.lblTrailPeriod.Name = "lblTrailPeriod";
      componentResourceManager.ApplyResources((object) this.lblCloseBarSignalTime, "lblCloseBarSignalTime");
      this.lblCloseBarSignalTime.Name = "lblCloseBarSignalTime";
      componentResourceManager.ApplyResources((object) this.lblExecMode, "lblExecMode");
      this.lblExecMode.Name = "lblExecMode";
      componentResourceManager.ApplyResources((object) this.lblOrderProcessingNote, "lblOrderProcessingNote");
      this.tlpSignalSettings.SetColumnSpan((Control) this.lblOrderProcessingNote, 3);
      this.styleManagerAmbient.SetEnableAmbientSettings((Control) this.lblOrderProcessingNote, eAmbientSettings.None);
      this.lblOrderProcessingNote.Name = "lblOrderProcessingNote";
      this.numInitialCapital.BackgroundStyle.Class = "ItemContainer";
      this.numInitialCapital.BackgroundStyle.CornerType = eCornerType.Square;
      this.numInitialCapital.ButtonFreeText.Shortcut = eShortcut.F2;
      componentResourceManager.ApplyResources((object) this.numInitialCapital, "numMaxPositionUnits");
      this.numInitialCapital.MinValue = 1;
      this.numInitialCapital.Name = "numMaxPositionUnits";
      this.numInitialCapital.ShowUpDown = true;
      this.numInitialCapital.Value = 100000;
      this.numTrailingPeriod.BackgroundStyle.Class = "ItemContainer";
      this.numTrailingPeriod.BackgroundStyle.CornerType = eCornerType.Square;
      this.numTrailingPeriod.ButtonFreeText.Shortcut = eShortcut.F2;
      componentResourceManager.ApplyResources((object) this.numTrailingPeriod, "numTrailingPeriod");
      this.numTrailingPeriod.MinValue = 0;
      this.numTrailingPeriod.Name = "numTrailingPeriod";
      this.numTrailingPeriod.ShowUpDown = true;
      this.numTrailingPeriod.Value = 1;
      this.cmbMode.DisplayMember = "Text";
      componentResourceManager.ApplyResources((object) this.cmbMode, "cmbMcbs");
      this.cmbMode.DrawMode = DrawMode.OwnerDrawFixed;
      this.cmbMode.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cmbMode.FormattingEnabled = true;
      this.cmbMode.Name = "cmbMcbs";
      this.cmbMode.Style = eDotNetBarStyle.StyleManagerControlled;
      this.chkShowSignals.BackgroundStyle.CornerType = eCornerType.Square;
      componentResourceManager.ApplyResources((object) this.chkShowSignals, "chkUseSignalDrivenTrailing");
      this.chkShowSignals.Name = "chkUseSignalDrivenTrailing";
      this.chkShowSignals.Style = eDotNetBarStyle.StyleManagerControlled;
      componentResourceManager.ApplyResources((object) this.lblNote, "label1");
      this.lblNote.Name = "label1";
      this.chkAvoidStopAndReverse.BackgroundStyle.CornerType = eCornerType.Square;
      componentResourceManager.ApplyResources((object) this.chkAvoidStopAndReverse, "chkEnableInstantOrderExecution");
      this.chkAvoidStopAndReverse.Name = "chkEnableInstantOrderExecution";
      this.chkAvoidStopAndReverse.Style = eDotNetBarStyle.StyleManagerControlled;
      componentResourceManager.ApplyResources((object) this.lblBestPracticeNote, "lblBestPracticeNote");
      this.tlpSignalSettings.SetColumnSpan((Control) this.lblBestPracticeNote, 3);
      this.styleManagerAmbient.SetEnableAmbientSettings((Control) this.lblBestPracticeNote, (eAmbientSettings) 3);
      this.lblBestPracticeNote.Name = "lblBestPracticeNote";
      this.pnlStrategy.CanvasColor = SystemColors.Control;
      this.pnlStrategy.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.pnlStrategy.Controls.Add((Control) this.tlpMain);
      this.pnlStrategy.DisabledBackColor = Color.Empty;
      componentResourceManager.ApplyResources((object) this.pnlStrategy, "StrategyPanel");
      this.pnlStrategy.Name = "StrategyPanel";
      this.pnlStrategy.Style.Alignment = StringAlignment.Center;
      this.pnlStrategy.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.pnlStrategy.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
      this.pnlStrategy.Style.Border = eBorderType.SingleLine;
      this.pnlStrategy.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.pnlStrategy.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.pnlStrategy.Style.GradientAngle = 90;
      componentResourceManager.ApplyResources((object) this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add((Control) this.pnlStrategy);
      this.DoubleBuffered = true;
      this.Name = "ctlStrategySettings";
      this.tlpMain.ResumeLayout(false);
      this.grpStrategyDefaults.ResumeLayout(false);
      this.tlpDefaults.ResumeLayout(false);
      this.tlpDefaults.PerformLayout();
      ((ISupportInitialize) this.numMaxEntries).EndInit();
      ((ISupportInitialize) this.numMaxContracts).EndInit();
      this.grpSignalSettings.ResumeLayout(false);
      this.tlpSignalSettings.ResumeLayout(false);
      this.tlpSignalSettings.PerformLayout();
      ((ISupportInitialize) this.numInitialCapital).EndInit();
      ((ISupportInitialize) this.numTrailingPeriod).EndInit();
      this.pnlStrategy.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// Each value-change handler passes its own input and a fixed pair of numbers to
    /// chartSignal.RefreshInput; the four handlers differ only in those arguments.
    /// </summary>
    private void OnMaxEntriesChanged(object sender, EventArgs e)
    {
      chartSignal.RefreshInput<VisualControlBase>(this.numMaxEntries, 499, 435);
    }

    private void OnMaxContractsChanged(object sender, EventArgs e)
    {
      chartSignal.RefreshInput<VisualControlBase>(this.numMaxContracts, 710, 646);
    }

    private void OnInitialCapitalChanged(object sender, EventArgs e)
    {
      chartSignal.RefreshInput<VisualControlBase>(this.numInitialCapital, 744, 680);
    }

    private void OnTrailingPeriodChanged(object sender, EventArgs e)
    {
      // This is the only handler whose first number is smaller than its second.
      chartSignal.RefreshInput<VisualControlBase>(this.numTrailingPeriod, 139, 203);
    }
  }
}
