/*
 * A WinForms user control that edits a strategy context's Monte Carlo and value-at-risk settings.
 * Setting Strategy stores the context and at once copies its Settings into the controls through
 * LoadFromContext. SaveToContext writes the control values back and, if asked, also into the
 * global Monte Carlo defaults. Confidence levels map to combo indices 0 to 3 in both directions,
 * so the items added in the constructor and both switches must stay in the same order.
 * UpdateFormattedText refreshes the value-at-risk caption from the context's formatter map.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ComboItem = beeUI.ComboItem;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel : UserControl
    {
        /// <summary>
        /// The context being edited; while it or its Settings is null, LoadFromContext shows
        /// defaults and SaveToContext does nothing.
        /// </summary>
        protected StrategyContext Context;

        private IContainer components;
        private Label lblConfidenceLevel;
        private Label lblHoldingPeriod;
        private ComboBoxEx cboConfidenceLevel;
        private Label lblValueAtRisk;
        private Label lblVarNote;
        private beeTableLayoutPanel tlpGroups;
        private GroupPanel grpValueAtRisk;
        private Label lblAllDays;
        private CheckBoxX chkAllDays;
        private CheckBoxX chkSaveAsDefault;

        private beeTableLayoutPanel tableLayout;
        private GroupPanel groupPanel;
        private PanelEx leftPanel;
        private Label captionLabel;
        private Label noteLabel;
        private beeDoubleInput priceInput;
        private IntegerInput countInput;
        private Label unitLabel;
        private PanelEx bottomPanel;
        private PanelEx rightPanel;
        private IntegerInput integerInput;
        private StyleManagerAmbient styleAmbient;
        private beeTableLayoutPanel buttonLayout;
        private Label messageLabel;

        public StrategySettingsPanel()
        {
            InitializeComponent();

            var metroParameters = StyleManager.MetroColorGeneratorParameters;

            // A luminance above 127 is treated as a light canvas and gets navy text, otherwise the
            // lighter ARGB colour; this replaces the colour InitializeComponent set.
            lblVarNote.ForeColor = StrategyEditorControl.GetLuminance(metroParameters.CanvasColor) > 127
                ? Color.Navy
                : Color.FromArgb(255, 255, 192);
            groupPanel.ForeColor = FuturesOptionsWarningForm.PickStatusColor();
            grpValueAtRisk.ForeColor = FuturesOptionsWarningForm.PickStatusColor();

            cboConfidenceLevel.Items.Clear();
            // The insertion order sets the index that LoadFromContext and SaveToContext map each
            // level to: 0 = CONFIDENCE_90 through 3 = CONFIDENCE_9999.
            cboConfidenceLevel.Items.Add(new ComboItem("", VARConfidenceLevel.CONFIDENCE_90));
            cboConfidenceLevel.Items.Add(new ComboItem("", VARConfidenceLevel.CONFIDENCE_95));
            cboConfidenceLevel.Items.Add(new ComboItem("", VARConfidenceLevel.CONFIDENCE_99));
            cboConfidenceLevel.Items.Add(new ComboItem("", VARConfidenceLevel.CONFIDENCE_9999));

            // Hooked after InitializeComponent, so the designer's initial Value = 1 does not run
            // the handler.
            integerInput.ValueChangedTrigger = eTriggerType.Update;
            integerInput.ValueChanged += integerInput_ValueChanged;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StrategyContext Strategy
        {
            get
            {
                return Context;
            }
            set
            {
                // The controls are reloaded at once, so assigning even the same context discards
                // any unsaved edits in the panel.
                Context = value;
                LoadFromContext();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                components = null;
            }

            // Drops the context reference whether or not disposing is true.
            Context = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies Settings into the controls; nothing in this class watches Settings, so call it
        /// again after they change elsewhere.
        /// </summary>
        protected void LoadFromContext()
        {
            // With no context or settings, the defaults are: all days, 21 days, 2 standard
            // deviations, index 2 (CONFIDENCE_99) and a holding period of 20.
            if (Context == null || Context.Settings == null)
            {
                chkAllDays.Checked = true;
                countInput.Value = 21;
                priceInput.Value = 2d;
                cboConfidenceLevel.SelectedIndex = 2;
                integerInput.Value = 20;
                return;
            }

            // A value below 1, such as the -1 that SaveToContext writes, means all days; for
            // example 30 gives unchecked with count 30, while 0 gives checked with count 21, so
            // unchecking later shows a usable number.
            if (Context.Settings.MontecarloDays >= 1)
            {
                chkAllDays.Checked = false;
                countInput.Value = Context.Settings.MontecarloDays;
            }
            else
            {
                chkAllDays.Checked = true;
                countInput.Value = 21;
            }

            double stdDevs = Context.Settings.MontecarloStandardDeviations;

            // Any value that calneVo.Extensions.IsValidPrice rejects is shown as 2 standard
            // deviations.
            if (!calneVo.Extensions.IsValidPrice(stdDevs))
                stdDevs = 2d;

            priceInput.Value = stdDevs;

            // A level not listed here leaves the combo's current selection as it is.
            switch (Context.Settings.ConfidenceLevel)
            {
                case VARConfidenceLevel.CONFIDENCE_90:
                    cboConfidenceLevel.SelectedIndex = 0;
                    break;
                case VARConfidenceLevel.CONFIDENCE_95:
                    cboConfidenceLevel.SelectedIndex = 1;
                    break;
                case VARConfidenceLevel.CONFIDENCE_99:
                    cboConfidenceLevel.SelectedIndex = 2;
                    break;
                case VARConfidenceLevel.CONFIDENCE_9999:
                    cboConfidenceLevel.SelectedIndex = 3;
                    break;
            }

            integerInput.Value = Context.Settings.HoldingPeriod;
        }

        /// <summary>
        /// Nothing in this class calls this; the owner must call it to commit edits.
        /// </summary>
        public void SaveToContext()
        {
            if (Context == null || Context.Settings == null)
                return;

            // All days is stored as -1, which LoadFromContext reads back as checked because it is
            // below 1.
            Context.Settings.MontecarloDays = chkAllDays.Checked ? -1 : countInput.Value;
            Context.Settings.MontecarloStandardDeviations = priceInput.Value;

            // Runs after both values are copied into Settings, so the defaults get the same
            // numbers; confidence level and holding period are never saved as defaults.
            if (chkSaveAsDefault.Checked)
            {
                beeSettings.Iceberg.Strategy.Montecarlo.Days = Context.Settings.MontecarloDays;
                beeSettings.Iceberg.Strategy.Montecarlo.StdDevs = Context.Settings.MontecarloStandardDeviations;
            }

            // With no selection (index -1), ConfidenceLevel keeps its previous value.
            switch (cboConfidenceLevel.SelectedIndex)
            {
                case 0:
                    Context.Settings.ConfidenceLevel = VARConfidenceLevel.CONFIDENCE_90;
                    break;
                case 1:
                    Context.Settings.ConfidenceLevel = VARConfidenceLevel.CONFIDENCE_95;
                    break;
                case 2:
                    Context.Settings.ConfidenceLevel = VARConfidenceLevel.CONFIDENCE_99;
                    break;
                case 3:
                    Context.Settings.ConfidenceLevel = VARConfidenceLevel.CONFIDENCE_9999;
                    break;
            }

            Context.Settings.HoldingPeriod = integerInput.Value;
        }

        public void UpdateFormattedText()
        {
            if (Context == null || Context.FormattedPropertiesMap == null)
                return;

            // Calls the formatter registered for the ValueAtRisk property and shows its text in
            // captionLabel.
            captionLabel.Text = Context.FormattedPropertiesMap[StrategyContext.Properties.ValueAtRisk].Invoke();
        }

        private void chkAllDays_CheckedChanged(object sender, EventArgs e)
        {
            // The day count is only used when all days is unchecked, so it and its label are
            // disabled otherwise.
            messageLabel.Enabled = !chkAllDays.Checked;
            countInput.Enabled = !chkAllDays.Checked;
        }

        private void integerInput_ValueChanged(object sender, EventArgs e)
        {
            SecuritySelectionForm.ResetInput(integerInput);
        }

        /// <summary>
        /// Designer layout: rightPanel holds tlpGroups, with groupPanel (all days, day count,
        /// standard deviations limited to 0.01 to 100, save as default) above grpValueAtRisk
        /// (confidence, holding period, value-at-risk caption, note).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategySettingsPanel));
            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.lblConfidenceLevel = new System.Windows.Forms.Label();
            this.lblHoldingPeriod = new System.Windows.Forms.Label();
            this.cboConfidenceLevel = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblValueAtRisk = new System.Windows.Forms.Label();
            this.captionLabel = new System.Windows.Forms.Label();
            this.lblVarNote = new System.Windows.Forms.Label();
            this.integerInput = new DevComponents.Editors.IntegerInput();
            this.leftPanel = new DevComponents.DotNetBar.PanelEx();
            this.styleAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.rightPanel = new DevComponents.DotNetBar.PanelEx();
            this.tlpGroups = new beeUI.beeTableLayoutPanel();
            this.groupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.bottomPanel = new DevComponents.DotNetBar.PanelEx();
            this.buttonLayout = new beeUI.beeTableLayoutPanel();
            this.lblAllDays = new System.Windows.Forms.Label();
            this.messageLabel = new System.Windows.Forms.Label();
            this.noteLabel = new System.Windows.Forms.Label();
            this.chkAllDays = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.countInput = new DevComponents.Editors.IntegerInput();
            this.priceInput = new beeUI.beeDoubleInput();
            this.unitLabel = new System.Windows.Forms.Label();
            this.chkSaveAsDefault = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpValueAtRisk = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput)).BeginInit();
            this.leftPanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.tlpGroups.SuspendLayout();
            this.groupPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.buttonLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.countInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceInput)).BeginInit();
            this.grpValueAtRisk.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.ForeColor = FuturesOptionsWarningForm.PickStatusColor();
            resources.ApplyResources(this.tableLayout, "tableLayout");
            this.tableLayout.Controls.Add(this.lblConfidenceLevel, 1, 1);
            this.tableLayout.Controls.Add(this.lblHoldingPeriod, 1, 2);
            this.tableLayout.Controls.Add(this.cboConfidenceLevel, 2, 1);
            this.tableLayout.Controls.Add(this.lblValueAtRisk, 1, 3);
            this.tableLayout.Controls.Add(this.captionLabel, 2, 3);
            this.tableLayout.Controls.Add(this.lblVarNote, 1, 4);
            this.tableLayout.Controls.Add(this.integerInput, 2, 2);
            this.tableLayout.Name = "tableLayout";
            // 
            // lblConfidenceLevel
            // 
            resources.ApplyResources(this.lblConfidenceLevel, "lblConfidenceLevel");
            this.lblConfidenceLevel.Name = "lblConfidenceLevel";
            // 
            // lblHoldingPeriod
            // 
            resources.ApplyResources(this.lblHoldingPeriod, "lblHoldingPeriod");
            this.lblHoldingPeriod.Name = "lblHoldingPeriod";
            // 
            // cboConfidenceLevel
            // 
            this.cboConfidenceLevel.DisplayMember = "";
            resources.ApplyResources(this.cboConfidenceLevel, "cboConfidenceLevel");
            this.cboConfidenceLevel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboConfidenceLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConfidenceLevel.FormattingEnabled = true;
            this.cboConfidenceLevel.Name = "cboConfidenceLevel";
            this.cboConfidenceLevel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblValueAtRisk
            // 
            resources.ApplyResources(this.lblValueAtRisk, "lblValueAtRisk");
            this.lblValueAtRisk.Name = "lblValueAtRisk";
            // 
            // captionLabel
            // 
            resources.ApplyResources(this.captionLabel, "captionLabel");
            this.captionLabel.Name = "captionLabel";
            // 
            // lblVarNote
            // 
            resources.ApplyResources(this.lblVarNote, "lblVarNote");
            this.tableLayout.SetColumnSpan(this.lblVarNote, 2);
            this.styleAmbient.SetAmbientSettings(this.lblVarNote, DevComponents.DotNetBar.eAmbientSettings.None);
            this.lblVarNote.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblVarNote.Name = "lblVarNote";
            // 
            // integerInput
            // 
            // 
            // 
            // 
            this.integerInput.BackgroundStyle.Class = "";
            this.integerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.integerInput, "integerInput");
            this.integerInput.MinValue = 1;
            this.integerInput.Name = "integerInput";
            this.integerInput.ShowUpDown = true;
            this.integerInput.Value = 1;
            // 
            // leftPanel
            // 
            this.leftPanel.CanvasColor = System.Drawing.Color.Empty;
            this.leftPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.leftPanel.Controls.Add(this.tableLayout);
            this.leftPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.leftPanel, "leftPanel");
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.leftPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.leftPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.leftPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.leftPanel.Style.GradientAngle = 90;
            // 
            // rightPanel
            // 
            this.rightPanel.CanvasColor = System.Drawing.Color.Empty;
            this.rightPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rightPanel.Controls.Add(this.tlpGroups);
            this.rightPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.rightPanel, "rightPanel");
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.rightPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rightPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.rightPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rightPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rightPanel.Style.GradientAngle = 90;
            // 
            // tlpGroups
            // 
            resources.ApplyResources(this.tlpGroups, "tlpGroups");
            this.tlpGroups.Controls.Add(this.groupPanel, 1, 1);
            this.tlpGroups.Controls.Add(this.grpValueAtRisk, 1, 2);
            this.tlpGroups.Name = "tlpGroups";
            // 
            // groupPanel
            // 
            this.groupPanel.CanvasColor = System.Drawing.Color.Empty;
            this.groupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel.Controls.Add(this.bottomPanel);
            this.groupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.groupPanel, "groupPanel");
            this.groupPanel.Name = "groupPanel";
            // 
            // 
            // 
            this.groupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel.Style.BackColorGradientAngle = 90;
            this.groupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderBottomWidth = 1;
            this.groupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderLeftWidth = 1;
            this.groupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderRightWidth = 1;
            this.groupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderTopWidth = 1;
            this.groupPanel.Style.CornerDiameter = 4;
            this.groupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // bottomPanel
            // 
            this.bottomPanel.CanvasColor = System.Drawing.Color.Empty;
            this.bottomPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bottomPanel.Controls.Add(this.buttonLayout);
            this.bottomPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.bottomPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.bottomPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.bottomPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.bottomPanel.Style.GradientAngle = 90;
            // 
            // buttonLayout
            // 
            resources.ApplyResources(this.buttonLayout, "buttonLayout");
            this.buttonLayout.Controls.Add(this.lblAllDays, 1, 1);
            this.buttonLayout.Controls.Add(this.messageLabel, 1, 2);
            this.buttonLayout.Controls.Add(this.noteLabel, 1, 3);
            this.buttonLayout.Controls.Add(this.chkAllDays, 2, 1);
            this.buttonLayout.Controls.Add(this.countInput, 2, 2);
            this.buttonLayout.Controls.Add(this.priceInput, 2, 3);
            this.buttonLayout.Controls.Add(this.unitLabel, 1, 4);
            this.buttonLayout.Controls.Add(this.chkSaveAsDefault, 2, 4);
            this.buttonLayout.Name = "buttonLayout";
            // 
            // lblAllDays
            // 
            resources.ApplyResources(this.lblAllDays, "lblAllDays");
            this.lblAllDays.Name = "lblAllDays";
            // 
            // messageLabel
            // 
            resources.ApplyResources(this.messageLabel, "messageLabel");
            this.messageLabel.Name = "messageLabel";
            // 
            // noteLabel
            // 
            resources.ApplyResources(this.noteLabel, "noteLabel");
            this.noteLabel.Name = "noteLabel";
            // 
            // chkAllDays
            // 
            // 
            // 
            // 
            this.chkAllDays.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkAllDays, "chkAllDays");
            this.chkAllDays.Name = "chkAllDays";
            this.chkAllDays.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkAllDays.CheckedChanged += new System.EventHandler(this.chkAllDays_CheckedChanged);
            // 
            // countInput
            // 
            this.countInput.AllowEmptyState = false;
            // 
            // 
            // 
            this.countInput.BackgroundStyle.Class = "";
            this.countInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.countInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.countInput, "countInput");
            this.countInput.MinValue = 1;
            this.countInput.Name = "countInput";
            this.countInput.ShowUpDown = true;
            this.countInput.Value = 1;
            // 
            // priceInput
            // 
            this.priceInput.AllowEmptyState = false;
            this.priceInput.AutoSetDisplayFormat = true;
            this.priceInput.AutoSetIncrement = false;
            // 
            // 
            // 
            this.priceInput.BackgroundStyle.Class = "";
            this.priceInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.priceInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.priceInput.DisplayFormat = "";
            resources.ApplyResources(this.priceInput, "priceInput");
            this.priceInput.Increment = 1D;
            this.priceInput.MaxValue = 100D;
            this.priceInput.MinValue = 0.01D;
            this.priceInput.Name = "priceInput";
            this.priceInput.ShowUpDown = true;
            this.priceInput.Value = 2D;
            this.priceInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Update;
            // 
            // unitLabel
            // 
            resources.ApplyResources(this.unitLabel, "unitLabel");
            this.unitLabel.Name = "unitLabel";
            // 
            // chkSaveAsDefault
            // 
            // 
            // 
            // 
            this.chkSaveAsDefault.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkSaveAsDefault, "chkSaveAsDefault");
            this.chkSaveAsDefault.Name = "chkSaveAsDefault";
            this.chkSaveAsDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // grpValueAtRisk
            // 
            this.grpValueAtRisk.CanvasColor = System.Drawing.Color.Empty;
            this.grpValueAtRisk.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpValueAtRisk.Controls.Add(this.leftPanel);
            this.grpValueAtRisk.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.grpValueAtRisk, "grpValueAtRisk");
            this.grpValueAtRisk.Name = "grpValueAtRisk";
            // 
            // 
            // 
            this.grpValueAtRisk.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpValueAtRisk.Style.BackColorGradientAngle = 90;
            this.grpValueAtRisk.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpValueAtRisk.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpValueAtRisk.Style.BorderBottomWidth = 1;
            this.grpValueAtRisk.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpValueAtRisk.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpValueAtRisk.Style.BorderLeftWidth = 1;
            this.grpValueAtRisk.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpValueAtRisk.Style.BorderRightWidth = 1;
            this.grpValueAtRisk.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpValueAtRisk.Style.BorderTopWidth = 1;
            this.grpValueAtRisk.Style.CornerDiameter = 4;
            this.grpValueAtRisk.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpValueAtRisk.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpValueAtRisk.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpValueAtRisk.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpValueAtRisk.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpValueAtRisk.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // StrategySettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rightPanel);
            this.DoubleBuffered = true;
            this.Name = "StrategySettingsPanel";
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput)).EndInit();
            this.leftPanel.ResumeLayout(false);
            this.rightPanel.ResumeLayout(false);
            this.tlpGroups.ResumeLayout(false);
            this.groupPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.buttonLayout.ResumeLayout(false);
            this.buttonLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.countInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceInput)).EndInit();
            this.grpValueAtRisk.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
