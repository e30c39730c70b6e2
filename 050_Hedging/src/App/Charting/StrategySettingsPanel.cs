/*
 * Shows a strategy's data-verification settings as check boxes and two numeric inputs, and writes
 * edits back into strategy.Settings. INT_FullRedraw loads the settings into the controls, then
 * runs each Compute handler to colour its status label green or red and to enable the matching
 * input. The Compute handlers write check box changes back at once. A 500 ms timer polls the
 * tick-timeout and spread values, and it only acts after a full redraw has finished. Every write
 * that changes a value is followed by the base class's apply handler, and the backup pair copies
 * the same settings, plus HedgeFrequency, between strategy and strategyBackup.
 */
namespace App.Charting
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;

  using DevComponents.DotNetBar;
  using DevComponents.DotNetBar.Controls;
  using DevComponents.Editors;

  using beeUI;

  using galdaLio;

  internal sealed class StrategySettingsPanel : ChartUtil
  {
    /// <summary>
    /// Both colours are chosen once in the constructor from the canvas colour, so a later change of
    /// canvas colour is not reflected in them.
    /// </summary>
    private readonly Color COLOR_UI_GREEN;
    private readonly Color COLOR_UI_RED;
    /// <summary>
    /// False while INT_FullRedraw is loading controls; the timer tick writes nothing back until
    /// this is true, so inputs still holding designer defaults cannot overwrite the settings.
    /// </summary>
    private bool uiInitialized;

    private System.ComponentModel.IContainer components;
    private beeUI.beeTableLayoutPanel tableLayoutPanelVerification;
    private System.Windows.Forms.Label labelZeroTick;
    private System.Windows.Forms.Label labelTickTimeout;
    private System.Windows.Forms.Label labelOptionBidAskSpread;
    private System.Windows.Forms.Label labelOptionLastPrice;
    private System.Windows.Forms.Label labelUnderlyingBidAsk;
    private System.Windows.Forms.Label labelTickTimeoutUnit;
    private System.Windows.Forms.Label labelMaxSpreadUnit;
    private System.Windows.Forms.Label labelNote;
    private System.Windows.Forms.Label labelOptionLastPriceInfo;
    private System.Windows.Forms.Label labelUnderlyingBidAskInfo;
    private beeUI.beeDoubleInput beeDoubleInput1;
    private DevComponents.Editors.IntegerInput integerInputTickTimeout;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXVerifyZeroTick;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXVerifyTickTimeout;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXVerifyOptionBidAskSpread;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXVerifyOptionLastPrice;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXVerifyUnderlyingBidAsk;
    private DevComponents.DotNetBar.ExpandablePanel expandablePanelAdvanced;
    private DevComponents.DotNetBar.PanelEx panelExAdvanced;
    private beeUI.beeTableLayoutPanel tableLayoutPanelAdvanced;
    private DevComponents.DotNetBar.PanelEx panelExMain;
    private beeUI.beeTableLayoutPanel tableLayoutPanelMain;
    private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient;
    private System.Windows.Forms.Timer timerValidateUI;

    public StrategySettingsPanel()
    {
      InitializeComponent();
      // Polling stays off until the first INT_FullRedraw, because until then the inputs hold
      // designer defaults rather than settings values.
      timerValidateUI.Enabled = false;
      integerInputTickTimeout.TriggerType = eTriggerType.LostFocus;
      integerInputTickTimeout.ValueChanged += new EventHandler(integerInputTickTimeout_ValueChanged);
      // If the Luminance of the canvas colour is above 127, the darker Green and Red are used; at
      // 127 or below, the lighter PaleGreen and Coral are used.
      COLOR_UI_GREEN = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Green : Color.PaleGreen;
      COLOR_UI_RED = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Red : Color.Coral;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The container holds the validation timer and the ambient style manager, so both are
        // disposed here.
        components?.Dispose();
        components = null;
      }

      base.Dispose(disposing);
    }

    protected override void INT_FullRedraw()
    {
      if (strategy == null || strategy.Settings == null)
      {
        return;
      }

      // Polling is paused first so a tick cannot read the inputs while they are being loaded.
      timerValidateUI.Enabled = false;
      uiInitialized = false;

      // Setting Checked raises CheckedChanged when the value changes, which runs the Compute
      // handler; because the check box now equals the setting, the handler finds no difference and
      // does not call apply.
      checkBoxXVerifyZeroTick.Checked = strategy.Settings.VerifyZeroTick;
      checkBoxXVerifyTickTimeout.Checked = strategy.Settings.VerifyTickTimeout;
      checkBoxXVerifyUnderlyingBidAsk.Checked = strategy.Settings.VerifyUnderlyingBidAsk;
      checkBoxXVerifyOptionLastPrice.Checked = strategy.Settings.VerifyOptionLastPrice;
      checkBoxXVerifyOptionBidAskSpread.Checked = strategy.Settings.VerifyOptionBidAskSpread;

      // The setting is cast to int for the input, and the timer assigns it back as a long.
      integerInputTickTimeout.Value = (int)strategy.Settings.TickTimeout;
      ((DoubleInput)beeDoubleInput1).Value = strategy.Settings.MaxOptionBidAskSpreadPercent;

      // CheckedChanged fires only on a change, so each handler is also called directly to refresh
      // label colours and enabled state when a check box already held the loaded value.
      this.ComputeZeroTick(null, null);
      this.ComputeTickTimeout(null, null);
      this.ComputeUnderlyingBidAsk(null, null);
      this.ComputeOptionLastPrice(null, null);
      this.ComputeOptionBidAskSpread(null, null);

      // Polling resumes only after every control matches the settings.
      uiInitialized = true;
      timerValidateUI.Enabled = true;
    }

    /// <summary>
    /// The Compute handlers all follow the same pattern: colour the status label, enable any
    /// dependent input, and copy the check box into the setting only when the two differ. Apply
    /// runs once per real change, and this comparison keeps redraws from triggering it.
    /// </summary>
    private void ComputeZeroTick(object sender, System.EventArgs e)
    {
      labelZeroTick.BackColor = checkBoxXVerifyZeroTick.Checked ? COLOR_UI_GREEN : COLOR_UI_RED;

      if (strategy != null && strategy.Settings != null)
      {
        if (strategy.Settings.VerifyZeroTick != checkBoxXVerifyZeroTick.Checked)
        {
          strategy.Settings.VerifyZeroTick = checkBoxXVerifyZeroTick.Checked;
          base.buttonApply_Click(this, EventArgs.Empty);
        }
      }
    }

    private void ComputeTickTimeout(object sender, System.EventArgs e)
    {
      labelTickTimeout.BackColor = checkBoxXVerifyTickTimeout.Checked ? COLOR_UI_GREEN : COLOR_UI_RED;
      // The timeout input and its unit label are usable only while timeout verification is
      // checked; the stored TickTimeout is kept either way.
      integerInputTickTimeout.Enabled = checkBoxXVerifyTickTimeout.Checked;
      labelTickTimeoutUnit.Enabled = checkBoxXVerifyTickTimeout.Checked;

      if (strategy != null && strategy.Settings != null)
      {
        if (strategy.Settings.VerifyTickTimeout != checkBoxXVerifyTickTimeout.Checked)
        {
          strategy.Settings.VerifyTickTimeout = checkBoxXVerifyTickTimeout.Checked;
          base.buttonApply_Click(this, EventArgs.Empty);
        }
      }
    }

    private void ComputeUnderlyingBidAsk(object sender, System.EventArgs e)
    {
      labelUnderlyingBidAsk.BackColor = checkBoxXVerifyUnderlyingBidAsk.Checked ? COLOR_UI_GREEN : COLOR_UI_RED;

      if (strategy != null && strategy.Settings != null)
      {
        if (strategy.Settings.VerifyUnderlyingBidAsk != checkBoxXVerifyUnderlyingBidAsk.Checked)
        {
          strategy.Settings.VerifyUnderlyingBidAsk = checkBoxXVerifyUnderlyingBidAsk.Checked;
          base.buttonApply_Click(this, EventArgs.Empty);
        }
      }
    }

    private void ComputeOptionLastPrice(object sender, System.EventArgs e)
    {
      labelOptionLastPrice.BackColor = checkBoxXVerifyOptionLastPrice.Checked ? COLOR_UI_GREEN : COLOR_UI_RED;

      if (strategy != null && strategy.Settings != null)
      {
        if (strategy.Settings.VerifyOptionLastPrice != checkBoxXVerifyOptionLastPrice.Checked)
        {
          strategy.Settings.VerifyOptionLastPrice = checkBoxXVerifyOptionLastPrice.Checked;
          base.buttonApply_Click(this, EventArgs.Empty);
        }
      }
    }

    private void ComputeOptionBidAskSpread(object sender, System.EventArgs e)
    {
      labelOptionBidAskSpread.BackColor = checkBoxXVerifyOptionBidAskSpread.Checked ? COLOR_UI_GREEN : COLOR_UI_RED;
      // The spread input and its unit label follow this check box, in the same way as the timeout
      // input.
      beeDoubleInput1.Enabled = checkBoxXVerifyOptionBidAskSpread.Checked;
      labelMaxSpreadUnit.Enabled = checkBoxXVerifyOptionBidAskSpread.Checked;

      if (strategy != null && strategy.Settings != null)
      {
        if (strategy.Settings.VerifyOptionBidAskSpread != checkBoxXVerifyOptionBidAskSpread.Checked)
        {
          strategy.Settings.VerifyOptionBidAskSpread = checkBoxXVerifyOptionBidAskSpread.Checked;
          base.buttonApply_Click(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Copies both numeric inputs into the settings and calls apply at most once per tick, even
    /// when both values changed.
    /// </summary>
    private void timerValidateUI_Tick(object sender, EventArgs e)
    {
      // The timer is stopped while the tick works and restarted at the end, including when no
      // strategy is present, so polling never stops for good.
      timerValidateUI.Enabled = false;

      if (strategy != null && strategy.Settings != null && uiInitialized)
      {
        bool changed = false;

        long tickTimeout = integerInputTickTimeout.Value;
        if (strategy.Settings.TickTimeout != tickTimeout)
        {
          strategy.Settings.TickTimeout = tickTimeout;
          changed = true;
        }

        double valuePercent = ((DoubleInput)beeDoubleInput1).Value;
        // Any difference larger than double.Epsilon counts as a change: 2.5 against 2.5 is
        // skipped, while 2.5 against 2.51 differs by 0.01 and is written.
        if (Math.Abs(strategy.Settings.MaxOptionBidAskSpreadPercent - valuePercent) > double.Epsilon)
        {
          strategy.Settings.MaxOptionBidAskSpreadPercent = valuePercent;
          changed = true;
        }

        if (changed)
        {
          base.buttonApply_Click(this, EventArgs.Empty);
        }
      }

      timerValidateUI.Enabled = true;
    }

    /// <summary>
    /// Copies the eight settings handled by this pair from strategy to strategyBackup; nothing is
    /// copied if either strategy or either Settings is null.
    /// </summary>
    public override void CopySettingsToBackup()
    {
      if (strategyBackup == null || strategy == null)
      {
        return;
      }

      if (strategyBackup.Settings == null || strategy.Settings == null)
      {
        return;
      }

      // HedgeFrequency has no control on this panel but is still saved and restored; keep this
      // list and the one in RestoreSettingsFromBackup in step.
      strategyBackup.Settings.HedgeFrequency = strategy.Settings.HedgeFrequency;
      strategyBackup.Settings.VerifyZeroTick = strategy.Settings.VerifyZeroTick;
      strategyBackup.Settings.VerifyTickTimeout = strategy.Settings.VerifyTickTimeout;
      strategyBackup.Settings.VerifyUnderlyingBidAsk = strategy.Settings.VerifyUnderlyingBidAsk;
      strategyBackup.Settings.VerifyOptionLastPrice = strategy.Settings.VerifyOptionLastPrice;
      strategyBackup.Settings.VerifyOptionBidAskSpread = strategy.Settings.VerifyOptionBidAskSpread;
      strategyBackup.Settings.TickTimeout = strategy.Settings.TickTimeout;
      strategyBackup.Settings.MaxOptionBidAskSpreadPercent = strategy.Settings.MaxOptionBidAskSpreadPercent;
    }

    /// <summary>
    /// Mirrors CopySettingsToBackup with the same null checks; it changes the settings but neither
    /// redraws the controls nor calls apply.
    /// </summary>
    public override void RestoreSettingsFromBackup()
    {
      if (strategyBackup == null || strategy == null)
      {
        return;
      }

      if (strategyBackup.Settings == null || strategy.Settings == null)
      {
        return;
      }

      strategy.Settings.HedgeFrequency = strategyBackup.Settings.HedgeFrequency;
      strategy.Settings.VerifyZeroTick = strategyBackup.Settings.VerifyZeroTick;
      strategy.Settings.VerifyTickTimeout = strategyBackup.Settings.VerifyTickTimeout;
      strategy.Settings.VerifyUnderlyingBidAsk = strategyBackup.Settings.VerifyUnderlyingBidAsk;
      strategy.Settings.VerifyOptionLastPrice = strategyBackup.Settings.VerifyOptionLastPrice;
      strategy.Settings.VerifyOptionBidAskSpread = strategyBackup.Settings.VerifyOptionBidAskSpread;
      strategy.Settings.TickTimeout = strategyBackup.Settings.TickTimeout;
      strategy.Settings.MaxOptionBidAskSpreadPercent = strategyBackup.Settings.MaxOptionBidAskSpreadPercent;
    }

    /// <summary>
    /// Passes the tick-timeout input to StrategyHelper.CommitInput whenever its value changes; the
    /// constructor sets its trigger type to LostFocus.
    /// </summary>
    private void integerInputTickTimeout_ValueChanged(object sender, EventArgs e)
    {
      StrategyHelper.CommitInput(integerInputTickTimeout);
    }

    /// <summary>
    /// Loads four resource entries, each named key plus a suffix, onto one input button. The
    /// DisplayPosition entry is unboxed to int, so a missing entry throws instead of falling back
    /// to a default.
    /// </summary>
    private static void ApplyButtonResources(System.ComponentModel.ComponentResourceManager resources, InputButtonSettings button, string key)
    {
      button.DisplayPosition = (int)resources.GetObject(key + ".DisplayPosition");
      button.Image = (Image)resources.GetObject(key + ".Image");
      button.Text = resources.GetString(key + ".Text");
      button.Tooltip = resources.GetString(key + ".Tooltip");
    }

    /// <summary>
    /// Gives the three panels a shared style; callers pass only the border and text colour scheme
    /// parts, which is where the panels differ.
    /// </summary>
    private static void ApplyPanelStyle(PanelEx panel, eColorSchemePart borderColor, eColorSchemePart foreColor)
    {
      panel.Style.Alignment = StringAlignment.Center;
      panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      panel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
      panel.Style.Border = eBorderType.SingleLine;
      panel.Style.BorderColor.ColorSchemePart = borderColor;
      panel.Style.ForeColor.ColorSchemePart = foreColor;
      panel.Style.GradientAngle = 90;
    }

    /// <summary>
    /// Builds the control tree: the verification table sits at column 1 of the main table inside
    /// panelExMain, and the advanced table is nested in expandablePanelAdvanced at row 5. Only the
    /// zero-tick check box starts checked, and INT_FullRedraw overwrites every check box from the
    /// settings. Layout is suspended while controls are added and resumed at the end.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategySettingsPanel));
      this.tableLayoutPanelVerification = new beeUI.beeTableLayoutPanel();
      this.labelZeroTick = new System.Windows.Forms.Label();
      this.labelTickTimeout = new System.Windows.Forms.Label();
      this.labelOptionBidAskSpread = new System.Windows.Forms.Label();
      this.beeDoubleInput1 = new beeUI.beeDoubleInput();
      this.labelTickTimeoutUnit = new System.Windows.Forms.Label();
      this.labelMaxSpreadUnit = new System.Windows.Forms.Label();
      this.checkBoxXVerifyZeroTick = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxXVerifyTickTimeout = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxXVerifyOptionBidAskSpread = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.labelNote = new System.Windows.Forms.Label();
      this.integerInputTickTimeout = new DevComponents.Editors.IntegerInput();
      this.expandablePanelAdvanced = new DevComponents.DotNetBar.ExpandablePanel();
      this.panelExAdvanced = new DevComponents.DotNetBar.PanelEx();
      this.tableLayoutPanelAdvanced = new beeUI.beeTableLayoutPanel();
      this.labelOptionLastPriceInfo = new System.Windows.Forms.Label();
      this.labelUnderlyingBidAskInfo = new System.Windows.Forms.Label();
      this.checkBoxXVerifyOptionLastPrice = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBoxXVerifyUnderlyingBidAsk = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.labelOptionLastPrice = new System.Windows.Forms.Label();
      this.labelUnderlyingBidAsk = new System.Windows.Forms.Label();
      this.timerValidateUI = new System.Windows.Forms.Timer(this.components);
      this.panelExMain = new DevComponents.DotNetBar.PanelEx();
      this.tableLayoutPanelMain = new beeUI.beeTableLayoutPanel();
      this.styleManagerAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
      this.tableLayoutPanelVerification.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.beeDoubleInput1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.integerInputTickTimeout)).BeginInit();
      this.expandablePanelAdvanced.SuspendLayout();
      this.panelExAdvanced.SuspendLayout();
      this.tableLayoutPanelAdvanced.SuspendLayout();
      this.panelExMain.SuspendLayout();
      this.tableLayoutPanelMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanelVerification
      // 
      resources.ApplyResources(this.tableLayoutPanelVerification, "tableLayoutPanelVerification");
      this.tableLayoutPanelVerification.BackColor = System.Drawing.Color.Transparent;
      this.tableLayoutPanelVerification.Controls.Add(this.labelZeroTick, 0, 2);
      this.tableLayoutPanelVerification.Controls.Add(this.labelTickTimeout, 0, 3);
      this.tableLayoutPanelVerification.Controls.Add(this.labelOptionBidAskSpread, 0, 1);
      this.tableLayoutPanelVerification.Controls.Add(this.beeDoubleInput1, 3, 1);
      this.tableLayoutPanelVerification.Controls.Add(this.labelTickTimeoutUnit, 4, 3);
      this.tableLayoutPanelVerification.Controls.Add(this.labelMaxSpreadUnit, 4, 1);
      this.tableLayoutPanelVerification.Controls.Add(this.checkBoxXVerifyZeroTick, 2, 2);
      this.tableLayoutPanelVerification.Controls.Add(this.checkBoxXVerifyTickTimeout, 2, 3);
      this.tableLayoutPanelVerification.Controls.Add(this.checkBoxXVerifyOptionBidAskSpread, 2, 1);
      this.tableLayoutPanelVerification.Controls.Add(this.labelNote, 0, 6);
      this.tableLayoutPanelVerification.Controls.Add(this.integerInputTickTimeout, 3, 3);
      this.tableLayoutPanelVerification.Controls.Add(this.expandablePanelAdvanced, 0, 5);
      this.tableLayoutPanelVerification.Name = "tableLayoutPanelVerification";
      // 
      // labelZeroTick
      // 
      resources.ApplyResources(this.labelZeroTick, "labelZeroTick");
      this.tableLayoutPanelVerification.SetColumnSpan(this.labelZeroTick, 2);
      this.styleManagerAmbient.SetEnableAmbientSettings(this.labelZeroTick, DevComponents.DotNetBar.eAmbientSettings.All);
      this.labelZeroTick.Name = "labelZeroTick";
      // 
      // labelTickTimeout
      // 
      resources.ApplyResources(this.labelTickTimeout, "labelTickTimeout");
      this.tableLayoutPanelVerification.SetColumnSpan(this.labelTickTimeout, 2);
      this.styleManagerAmbient.SetEnableAmbientSettings(this.labelTickTimeout, DevComponents.DotNetBar.eAmbientSettings.All);
      this.labelTickTimeout.Name = "labelTickTimeout";
      // 
      // labelOptionBidAskSpread
      // 
      resources.ApplyResources(this.labelOptionBidAskSpread, "labelOptionBidAskSpread");
      this.tableLayoutPanelVerification.SetColumnSpan(this.labelOptionBidAskSpread, 2);
      this.styleManagerAmbient.SetEnableAmbientSettings(this.labelOptionBidAskSpread, DevComponents.DotNetBar.eAmbientSettings.All);
      this.labelOptionBidAskSpread.Name = "labelOptionBidAskSpread";
      // 
      // beeDoubleInput1
      // 
      resources.ApplyResources(this.beeDoubleInput1, "beeDoubleInput1");
      this.beeDoubleInput1.AutoSelectAll = true;
      this.beeDoubleInput1.AllowEmptyState = false;
      this.beeDoubleInput1.BackgroundStyle.Class = "DateTimeInputBackground";
      this.beeDoubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      ApplyButtonResources(resources, this.beeDoubleInput1.ButtonCalculator, "beeDoubleInput1.ButtonCalculator");
      ApplyButtonResources(resources, this.beeDoubleInput1.ButtonClear, "beeDoubleInput1.ButtonClear");
      ApplyButtonResources(resources, this.beeDoubleInput1.ButtonCustom, "beeDoubleInput1.ButtonCustom");
      ApplyButtonResources(resources, this.beeDoubleInput1.ButtonCustom2, "beeDoubleInput1.ButtonCustom2");
      ApplyButtonResources(resources, this.beeDoubleInput1.ButtonDropDown, "beeDoubleInput1.ButtonDropDown");
      this.beeDoubleInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
      ApplyButtonResources(resources, this.beeDoubleInput1.ButtonFreeText, "beeDoubleInput1.ButtonFreeText");
      this.beeDoubleInput1.DisplayFormat = "0.00";
      this.beeDoubleInput1.Increment = 1D;
      this.beeDoubleInput1.MinValue = 0D;
      this.beeDoubleInput1.Name = "beeDoubleInput1";
      this.beeDoubleInput1.ShowUpDown = true;
      this.beeDoubleInput1.TriggerType = DevComponents.Editors.eTriggerType.LostFocus;
      // 
      // labelTickTimeoutUnit
      // 
      resources.ApplyResources(this.labelTickTimeoutUnit, "labelTickTimeoutUnit");
      this.labelTickTimeoutUnit.Name = "labelTickTimeoutUnit";
      // 
      // labelMaxSpreadUnit
      // 
      resources.ApplyResources(this.labelMaxSpreadUnit, "labelMaxSpreadUnit");
      this.labelMaxSpreadUnit.Name = "labelMaxSpreadUnit";
      // 
      // checkBoxXVerifyZeroTick
      // 
      resources.ApplyResources(this.checkBoxXVerifyZeroTick, "checkBoxXVerifyZeroTick");
      this.checkBoxXVerifyZeroTick.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkBoxXVerifyZeroTick.Checked = true;
      this.checkBoxXVerifyZeroTick.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxXVerifyZeroTick.CheckValue = "Y";
      this.checkBoxXVerifyZeroTick.Name = "checkBoxXVerifyZeroTick";
      this.checkBoxXVerifyZeroTick.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.checkBoxXVerifyZeroTick.CheckedChanged += new System.EventHandler(this.ComputeZeroTick);
      // 
      // checkBoxXVerifyTickTimeout
      // 
      resources.ApplyResources(this.checkBoxXVerifyTickTimeout, "checkBoxXVerifyTickTimeout");
      this.checkBoxXVerifyTickTimeout.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkBoxXVerifyTickTimeout.Name = "checkBoxXVerifyTickTimeout";
      this.checkBoxXVerifyTickTimeout.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.checkBoxXVerifyTickTimeout.CheckedChanged += new System.EventHandler(this.ComputeTickTimeout);
      // 
      // checkBoxXVerifyOptionBidAskSpread
      // 
      resources.ApplyResources(this.checkBoxXVerifyOptionBidAskSpread, "checkBoxXVerifyOptionBidAskSpread");
      this.checkBoxXVerifyOptionBidAskSpread.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkBoxXVerifyOptionBidAskSpread.Name = "checkBoxXVerifyOptionBidAskSpread";
      this.checkBoxXVerifyOptionBidAskSpread.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.checkBoxXVerifyOptionBidAskSpread.CheckedChanged += new System.EventHandler(this.ComputeOptionBidAskSpread);
      // 
      // labelNote
      // 
      resources.ApplyResources(this.labelNote, "labelNote");
      this.tableLayoutPanelVerification.SetColumnSpan(this.labelNote, 5);
      this.labelNote.Name = "labelNote";
      // 
      // integerInputTickTimeout
      // 
      resources.ApplyResources(this.integerInputTickTimeout, "integerInputTickTimeout");
      this.integerInputTickTimeout.BackgroundStyle.Class = "DateTimeInputBackground";
      this.integerInputTickTimeout.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      ApplyButtonResources(resources, this.integerInputTickTimeout.ButtonCalculator, "integerInputTickTimeout.ButtonCalculator");
      ApplyButtonResources(resources, this.integerInputTickTimeout.ButtonClear, "integerInputTickTimeout.ButtonClear");
      ApplyButtonResources(resources, this.integerInputTickTimeout.ButtonCustom, "integerInputTickTimeout.ButtonCustom");
      ApplyButtonResources(resources, this.integerInputTickTimeout.ButtonCustom2, "integerInputTickTimeout.ButtonCustom2");
      ApplyButtonResources(resources, this.integerInputTickTimeout.ButtonDropDown, "integerInputTickTimeout.ButtonDropDown");
      this.integerInputTickTimeout.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
      ApplyButtonResources(resources, this.integerInputTickTimeout.ButtonFreeText, "integerInputTickTimeout.ButtonFreeText");
      this.integerInputTickTimeout.MinValue = 0;
      this.integerInputTickTimeout.Name = "integerInputTickTimeout";
      this.integerInputTickTimeout.ShowUpDown = true;
      // 
      // expandablePanelAdvanced
      // 
      resources.ApplyResources(this.expandablePanelAdvanced, "expandablePanelAdvanced");
      this.expandablePanelAdvanced.CanvasColor = System.Drawing.SystemColors.Control;
      this.expandablePanelAdvanced.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.tableLayoutPanelVerification.SetColumnSpan(this.expandablePanelAdvanced, 5);
      this.expandablePanelAdvanced.Controls.Add(this.panelExAdvanced);
      this.expandablePanelAdvanced.DisabledBackColor = System.Drawing.Color.Empty;
      this.expandablePanelAdvanced.ExpandButtonVisible = false;
      this.expandablePanelAdvanced.HideControlsWhenCollapsed = true;
      this.expandablePanelAdvanced.Name = "expandablePanelAdvanced";
      ApplyPanelStyle(this.expandablePanelAdvanced, DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder, DevComponents.DotNetBar.eColorSchemePart.ItemText);
      this.expandablePanelAdvanced.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
      this.expandablePanelAdvanced.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.expandablePanelAdvanced.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.expandablePanelAdvanced.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
      this.expandablePanelAdvanced.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.expandablePanelAdvanced.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.expandablePanelAdvanced.TitleStyle.GradientAngle = 90;
      // 
      // panelExAdvanced
      // 
      resources.ApplyResources(this.panelExAdvanced, "panelExAdvanced");
      this.panelExAdvanced.CanvasColor = System.Drawing.Color.Empty;
      this.panelExAdvanced.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.panelExAdvanced.Controls.Add(this.tableLayoutPanelAdvanced);
      this.panelExAdvanced.DisabledBackColor = System.Drawing.Color.Empty;
      this.panelExAdvanced.Name = "panelExAdvanced";
      ApplyPanelStyle(this.panelExAdvanced, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, DevComponents.DotNetBar.eColorSchemePart.PanelText);
      // 
      // tableLayoutPanelAdvanced
      // 
      resources.ApplyResources(this.tableLayoutPanelAdvanced, "tableLayoutPanelAdvanced");
      this.tableLayoutPanelAdvanced.Controls.Add(this.labelOptionLastPriceInfo, 2, 2);
      this.tableLayoutPanelAdvanced.Controls.Add(this.labelUnderlyingBidAskInfo, 2, 1);
      this.tableLayoutPanelAdvanced.Controls.Add(this.checkBoxXVerifyOptionLastPrice, 1, 2);
      this.tableLayoutPanelAdvanced.Controls.Add(this.checkBoxXVerifyUnderlyingBidAsk, 1, 1);
      this.tableLayoutPanelAdvanced.Controls.Add(this.labelOptionLastPrice, 0, 2);
      this.tableLayoutPanelAdvanced.Controls.Add(this.labelUnderlyingBidAsk, 0, 1);
      this.tableLayoutPanelAdvanced.Name = "tableLayoutPanelAdvanced";
      // 
      // labelOptionLastPriceInfo
      // 
      resources.ApplyResources(this.labelOptionLastPriceInfo, "labelOptionLastPriceInfo");
      this.labelOptionLastPriceInfo.Name = "labelOptionLastPriceInfo";
      // 
      // labelUnderlyingBidAskInfo
      // 
      resources.ApplyResources(this.labelUnderlyingBidAskInfo, "labelUnderlyingBidAskInfo");
      this.labelUnderlyingBidAskInfo.Name = "labelUnderlyingBidAskInfo";
      // 
      // checkBoxXVerifyOptionLastPrice
      // 
      resources.ApplyResources(this.checkBoxXVerifyOptionLastPrice, "checkBoxXVerifyOptionLastPrice");
      this.checkBoxXVerifyOptionLastPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkBoxXVerifyOptionLastPrice.Name = "checkBoxXVerifyOptionLastPrice";
      this.checkBoxXVerifyOptionLastPrice.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.checkBoxXVerifyOptionLastPrice.CheckedChanged += new System.EventHandler(this.ComputeOptionLastPrice);
      // 
      // checkBoxXVerifyUnderlyingBidAsk
      // 
      resources.ApplyResources(this.checkBoxXVerifyUnderlyingBidAsk, "checkBoxXVerifyUnderlyingBidAsk");
      this.checkBoxXVerifyUnderlyingBidAsk.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkBoxXVerifyUnderlyingBidAsk.Name = "checkBoxXVerifyUnderlyingBidAsk";
      this.checkBoxXVerifyUnderlyingBidAsk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.checkBoxXVerifyUnderlyingBidAsk.CheckedChanged += new System.EventHandler(this.ComputeUnderlyingBidAsk);
      // 
      // labelOptionLastPrice
      // 
      resources.ApplyResources(this.labelOptionLastPrice, "labelOptionLastPrice");
      this.styleManagerAmbient.SetEnableAmbientSettings(this.labelOptionLastPrice, DevComponents.DotNetBar.eAmbientSettings.All);
      this.labelOptionLastPrice.Name = "labelOptionLastPrice";
      // 
      // labelUnderlyingBidAsk
      // 
      resources.ApplyResources(this.labelUnderlyingBidAsk, "labelUnderlyingBidAsk");
      this.styleManagerAmbient.SetEnableAmbientSettings(this.labelUnderlyingBidAsk, DevComponents.DotNetBar.eAmbientSettings.All);
      this.labelUnderlyingBidAsk.Name = "labelUnderlyingBidAsk";
      // 
      // timerValidateUI
      // 
      this.timerValidateUI.Interval = 500;
      this.timerValidateUI.Tick += new System.EventHandler(this.timerValidateUI_Tick);
      // 
      // panelExMain
      // 
      resources.ApplyResources(this.panelExMain, "panelExMain");
      this.panelExMain.CanvasColor = System.Drawing.Color.Empty;
      this.panelExMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.panelExMain.Controls.Add(this.tableLayoutPanelMain);
      this.panelExMain.DisabledBackColor = System.Drawing.Color.Empty;
      this.panelExMain.Name = "panelExMain";
      ApplyPanelStyle(this.panelExMain, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, DevComponents.DotNetBar.eColorSchemePart.PanelText);
      // 
      // tableLayoutPanelMain
      // 
      resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
      this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelVerification, 1, 0);
      this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
      // 
      // StrategySettingsPanel
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelExMain);
      this.Name = "StrategySettingsPanel";
      this.tableLayoutPanelVerification.ResumeLayout(false);
      this.tableLayoutPanelVerification.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.beeDoubleInput1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.integerInputTickTimeout)).EndInit();
      this.expandablePanelAdvanced.ResumeLayout(false);
      this.panelExAdvanced.ResumeLayout(false);
      this.tableLayoutPanelAdvanced.ResumeLayout(false);
      this.tableLayoutPanelAdvanced.PerformLayout();
      this.panelExMain.ResumeLayout(false);
      this.tableLayoutPanelMain.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
