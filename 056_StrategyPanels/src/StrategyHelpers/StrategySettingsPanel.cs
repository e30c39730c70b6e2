/*
 * A WinForms user control for editing a strategy's Monte Carlo and value-at-risk settings.
 * Assigning the Strategy property stores the context and fills the controls from its Settings,
 * falling back to fixed defaults when either is null. SaveSettings writes the control values back
 * into the same Settings object and can also copy the Monte Carlo values into the global
 * beeSettings. The confidence-level combo is matched by position, so the item order added in the
 * constructor, the switch in LoadSettings and the switch in SaveSettings must stay in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using galdaLio;
using galdaLio.Strategies;

using DevComponents.DotNetBar;

using beeUI;


namespace StrategyHelpers
{
    internal sealed partial class StrategySettingsPanel : UserControl
    {

        #region Declarations

        /// <summary>
        /// Set only through the Strategy property. While it or its Settings is null, the controls
        /// show defaults and SaveSettings writes nothing.
        /// </summary>
        protected StrategyContext Context;

        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tblMain;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.Label labelX2;
        private DevComponents.DotNetBar.PanelEx pBankroll;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManager;
        private DevComponents.DotNetBar.PanelEx pUPL;
        private beeUI.beeTableLayoutPanel tblUPL;
        private DevComponents.DotNetBar.Controls.GroupPanel gr;
        private DevComponents.DotNetBar.Controls.GroupPanel gr2;
        private beeUI.beeTableLayoutPanel tblBankroll;
        private System.Windows.Forms.Label lblUPLBankrollText;
        private System.Windows.Forms.Label lblUPLFriction;
        private System.Windows.Forms.Label lblUPLFrictionLabel;
        private beeUI.beeDoubleInput inFriction;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkUseRegulatoryCommissions;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboConfidenceLevel;
        private System.Windows.Forms.Label labelX3;
        private System.Windows.Forms.Label lblAnalysisOutput;
        private System.Windows.Forms.Label lblNote;
        private DevComponents.Editors.IntegerInput nudHoldingTime;
        private DevComponents.DotNetBar.PanelEx pMontecarlo;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkNoMontecarlo;
        private DevComponents.Editors.IntegerInput intMontecarloDays;
        private System.Windows.Forms.Label lblDefault;

        #endregion

        #region Instance Constructor/Finalizer

        /// <summary>
        /// Builds the designer layout first, so that every control exists before the code below
        /// changes its colours and fills the combo.
        /// </summary>
        public StrategySettingsPanel()
        {
            InitializeComponent();

            // Picks the note colour from the theme canvas. A red channel above 127 (for example
            // R=240) is treated as a light canvas and gets ControlText, and any other canvas gets
            // light yellow. The designer turns off ambient settings for this label, so the style
            // manager does not override the colour.
            this.lblNote.ForeColor = StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127 ? SystemColors.ControlText : Color.FromArgb(255, 255, 192);
            this.gr.BackColor = Color.Transparent;
            this.gr2.BackColor = Color.Transparent;

            // Cleared first so the list holds exactly these four items at indices 0 to 3. Those
            // indices are the ones LoadSettings and SaveSettings map to VARConfidenceLevel values.
            cboConfidenceLevel.Items.Clear();

            Object _setting;

            _setting = new ComboItem(galdaLio.Properties.Resources.STR_ANALYSIS_99, VARConfidenceLevel.CONFIDENCE_99);
            cboConfidenceLevel.Items.Add(_setting);

            _setting = new ComboItem(ctlAnalysis.STR_ANALYSIS_98, VARConfidenceLevel.V98);
            cboConfidenceLevel.Items.Add(_setting);

            _setting = new ComboItem(ctlAnalysis.STR_ANALYSIS_97_5, VARConfidenceLevel.x97dot5);
            cboConfidenceLevel.Items.Add(_setting);

            _setting = new ComboItem(ctlAnalysis.STR_ANALYSIS_95, VARConfidenceLevel.CONFIDENCE_95);
            cboConfidenceLevel.Items.Add(_setting);

            // Raises ValueChanged on validation rather than while the value is being edited, so
            // the repaint handler runs once the entry is committed.
            nudHoldingTime.ValueChangedTrigger = DevComponents.Editors.eTriggerType.ValidatingEvent;
            nudHoldingTime.ValueChanged += new EventHandler(nudHoldingTime_ValueChanged);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Hidden from the property grid and from designer serialization, so the designer never
        /// writes an assignment that would run LoadSettings at design time.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StrategyContext Strategy
        {
            get
            {
                return (Context);
            }
            set
            {
                Context = value;

                // Every assignment reloads the controls, and assigning null resets them to the
                // defaults.
                LoadSettings();
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Also drops the Context reference, so the disposed panel no longer holds the strategy.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                Context = null;
            }

            base.Dispose(disposing);
        }


        #endregion

        #region Protected Methods

        protected void LoadSettings()
        {
            // Default state: Monte Carlo off with 21 days kept ready, 2 standard deviations, and a
            // holding time of 20.
            if (Context == null || Context.Settings == null)
            {
                chkNoMontecarlo.Checked = true;
                intMontecarloDays.Value = 21;
                inFriction.Value = 2d;
                // Index 2 is VARConfidenceLevel.x97dot5.
                cboConfidenceLevel.SelectedIndex = 2;
                nudHoldingTime.Value = 20;

                return;
            }

            // Any value below 1 counts as Monte Carlo disabled, which covers the -1 that
            // SaveSettings stores. A saved 0, for example, loads as disabled and shows 21 days.
            if (Context.Settings.MontecarloDays >= 1)
            {
                chkNoMontecarlo.Checked = false;
                intMontecarloDays.Value = Context.Settings.MontecarloDays;
            }
            else
            {
                chkNoMontecarlo.Checked = true;
                intMontecarloDays.Value = 21;
            }

            // A zero or negative standard-deviation count is shown as the default of 2.
            if (Context.Settings.MontecarloStandardDeviations > 0)
            {
                inFriction.Value = Context.Settings.MontecarloStandardDeviations;
            }
            else
            {
                inFriction.Value = 2d;
            }

            // A ConfidenceLevel outside these four cases leaves the combo's previous selection
            // unchanged.
            switch (Context.Settings.ConfidenceLevel)
            {
                case VARConfidenceLevel.CONFIDENCE_99:
                {
                    cboConfidenceLevel.SelectedIndex = 0;

                    break;
                }
                case VARConfidenceLevel.V98:
                {
                    cboConfidenceLevel.SelectedIndex = 1;

                    break;
                }
                case VARConfidenceLevel.x97dot5:
                {
                    cboConfidenceLevel.SelectedIndex = 2;

                    break;
                }
                case VARConfidenceLevel.CONFIDENCE_95:
                {
                    cboConfidenceLevel.SelectedIndex = 3;

                    break;
                }
            }

            // Copied with no range check against the input's MinValue of 1.
            nudHoldingTime.Value = Context.Settings.HoldingPeriod;
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Does nothing while Context or Settings is null. Disabling Monte Carlo does not discard
        /// the days entered, because only -1 is stored in their place.
        /// </summary>
        public void SaveSettings()
        {
            if (Context != null && Context.Settings != null)
            {
                Context.Settings.MontecarloDays = chkNoMontecarlo.Checked ? -1 : intMontecarloDays.Value;
                Context.Settings.MontecarloStandardDeviations = inFriction.Value;

                // Runs after the two Context assignments above, so the global settings receive the
                // same values, including -1 when Monte Carlo is off. LoadSettings never sets this
                // checkbox.
                if (chkUseRegulatoryCommissions.Checked)
                {
                    beeSettings.Iceberg.Strategy.Montecarlo.Days = Context.Settings.MontecarloDays;
                    beeSettings.Iceberg.Strategy.Montecarlo.StdDevs = Context.Settings.MontecarloStandardDeviations;
                }

                // The reverse of the mapping in LoadSettings. An index of -1 (no selection) leaves
                // ConfidenceLevel as it was.
                switch (cboConfidenceLevel.SelectedIndex)
                {
                    case 0:
                    {
                        Context.Settings.ConfidenceLevel = VARConfidenceLevel.CONFIDENCE_99;

                        break;
                    }
                    case 1:
                    {
                        Context.Settings.ConfidenceLevel = VARConfidenceLevel.V98;

                        break;
                    }
                    case 2:
                    {
                        Context.Settings.ConfidenceLevel = VARConfidenceLevel.x97dot5;

                        break;
                    }
                    case 3:
                    {
                        Context.Settings.ConfidenceLevel = VARConfidenceLevel.CONFIDENCE_95;

                        break;
                    }
                }

                Context.Settings.HoldingPeriod = nudHoldingTime.Value;
            }
        }

        /// <summary>
        /// Looks up the formatting delegate stored under STR_ANALYSIS_27, calls it, and shows its
        /// text. It is skipped while either the context or its map is null.
        /// </summary>
        public void UpdateFormattedProperties()
        {
            if (Context != null && Context.FormattedPropertiesMap != null)
            {
                lblAnalysisOutput.Text = Context.FormattedPropertiesMap[StrategyContext.Properties.STR_ANALYSIS_27]();
            }
        }

        #endregion

        /// <summary>
        /// Wired in InitializeComponent. It also runs when LoadSettings changes Checked, so the
        /// days input and its label stay disabled whenever Monte Carlo is off.
        /// </summary>
        private void chkNoMontecarlo_CheckedChanged(Object sender, EventArgs e)
        {
            lblUPLFriction.Enabled = !chkNoMontecarlo.Checked;
            intMontecarloDays.Enabled = !chkNoMontecarlo.Checked;
        }


        /// <summary>
        /// Repaints the input after a validated change, because the constructor sets the trigger to
        /// validation.
        /// </summary>
        private void nudHoldingTime_ValueChanged(Object sender, EventArgs e)
        {
            nudHoldingTime.Invalidate();
        }

        #region Component Designer generated code

        /// <summary>
        /// Nests pUPL, then tblUPL, then two group panels: gr holds pMontecarlo and its Monte Carlo
        /// table, and gr2 holds pBankroll with the confidence and holding-time table. Layout is
        /// suspended while the tree is built and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategySettingsPanel));
            this.tblMain = new beeUI.beeTableLayoutPanel();
            this.labelX1 = new System.Windows.Forms.Label();
            this.labelX2 = new System.Windows.Forms.Label();
            this.cboConfidenceLevel = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX3 = new System.Windows.Forms.Label();
            this.lblAnalysisOutput = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.nudHoldingTime = new DevComponents.Editors.IntegerInput();
            this.pBankroll = new DevComponents.DotNetBar.PanelEx();
            this.styleManager = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.pUPL = new DevComponents.DotNetBar.PanelEx();
            this.tblUPL = new beeUI.beeTableLayoutPanel();
            this.gr = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pMontecarlo = new DevComponents.DotNetBar.PanelEx();
            this.tblBankroll = new beeUI.beeTableLayoutPanel();
            this.lblUPLBankrollText = new System.Windows.Forms.Label();
            this.lblUPLFriction = new System.Windows.Forms.Label();
            this.lblUPLFrictionLabel = new System.Windows.Forms.Label();
            this.chkNoMontecarlo = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.intMontecarloDays = new DevComponents.Editors.IntegerInput();
            this.inFriction = new beeUI.beeDoubleInput();
            this.lblDefault = new System.Windows.Forms.Label();
            this.chkUseRegulatoryCommissions = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gr2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tblMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHoldingTime)).BeginInit();
            this.pBankroll.SuspendLayout();
            this.pUPL.SuspendLayout();
            this.tblUPL.SuspendLayout();
            this.gr.SuspendLayout();
            this.pMontecarlo.SuspendLayout();
            this.tblBankroll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intMontecarloDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inFriction)).BeginInit();
            this.gr2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tblMain, "tblMain");
            this.tblMain.Controls.Add(this.labelX1, 1, 1);
            this.tblMain.Controls.Add(this.labelX2, 1, 2);
            this.tblMain.Controls.Add(this.cboConfidenceLevel, 2, 1);
            this.tblMain.Controls.Add(this.labelX3, 1, 3);
            this.tblMain.Controls.Add(this.lblAnalysisOutput, 2, 3);
            this.tblMain.Controls.Add(this.lblNote, 1, 4);
            this.tblMain.Controls.Add(this.nudHoldingTime, 2, 2);
            this.tblMain.Name = "tblMain";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // cboConfidenceLevel
            // 
            this.cboConfidenceLevel.DisplayMember = "Text";
            resources.ApplyResources(this.cboConfidenceLevel, "cboConfidenceLevel");
            this.cboConfidenceLevel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboConfidenceLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConfidenceLevel.FormattingEnabled = true;
            this.cboConfidenceLevel.Name = "cboConfidenceLevel";
            this.cboConfidenceLevel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // lblAnalysisOutput
            // 
            resources.ApplyResources(this.lblAnalysisOutput, "lblAnalysisOutput");
            this.lblAnalysisOutput.Name = "lblAnalysisOutput";
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.tblMain.SetColumnSpan(this.lblNote, 2);
            this.styleManager.SetEnableAmbientSettings(this.lblNote, DevComponents.DotNetBar.eAmbientSettings.None);
            this.lblNote.ForeColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.lblNote.Name = "lblNote";
            // 
            // nudHoldingTime
            // 
            this.nudHoldingTime.BackgroundStyle.Class = "DateTimeInputBackground";
            this.nudHoldingTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nudHoldingTime.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.nudHoldingTime, "nudHoldingTime");
            this.nudHoldingTime.MinValue = 1;
            this.nudHoldingTime.Name = "nudHoldingTime";
            this.nudHoldingTime.ShowUpDown = true;
            this.nudHoldingTime.Value = 1;
            // 
            // pBankroll
            // 
            this.pBankroll.CanvasColor = System.Drawing.Color.Empty;
            this.pBankroll.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pBankroll.Controls.Add(this.tblMain);
            this.pBankroll.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pBankroll, "ΩpBankroll");
            this.pBankroll.Name = "ΩpBankroll";
            this.pBankroll.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pBankroll.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pBankroll.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pBankroll.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pBankroll.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pBankroll.Style.GradientAngle = 90;
            // 
            // pUPL
            // 
            this.pUPL.CanvasColor = System.Drawing.Color.Empty;
            this.pUPL.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pUPL.Controls.Add(this.tblUPL);
            this.pUPL.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pUPL, "ΩpUPL");
            this.pUPL.Name = "ΩpUPL";
            this.pUPL.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pUPL.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pUPL.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pUPL.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pUPL.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pUPL.Style.GradientAngle = 90;
            // 
            // tblUPL
            // 
            resources.ApplyResources(this.tblUPL, "ΩtblUPL");
            this.tblUPL.Controls.Add(this.gr, 1, 1);
            this.tblUPL.Controls.Add(this.gr2, 1, 2);
            this.tblUPL.Name = "ΩtblUPL";
            // 
            // gr
            // 
            this.gr.CanvasColor = System.Drawing.Color.Empty;
            this.gr.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gr.Controls.Add(this.pMontecarlo);
            this.gr.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.gr, "gr");
            this.gr.Name = "gr";
            // 
            // 
            // 
            this.gr.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gr.Style.BackColorGradientAngle = 90;
            this.gr.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gr.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gr.Style.BorderBottomWidth = 1;
            this.gr.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gr.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gr.Style.BorderLeftWidth = 1;
            this.gr.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gr.Style.BorderRightWidth = 1;
            this.gr.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gr.Style.BorderTopWidth = 1;
            this.gr.Style.CornerDiameter = 4;
            this.gr.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gr.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gr.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gr.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gr.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gr.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // pMontecarlo
            // 
            this.pMontecarlo.CanvasColor = System.Drawing.Color.Empty;
            this.pMontecarlo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pMontecarlo.Controls.Add(this.tblBankroll);
            this.pMontecarlo.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pMontecarlo, "pMontecarlo");
            this.pMontecarlo.Name = "pMontecarlo";
            this.pMontecarlo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pMontecarlo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pMontecarlo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pMontecarlo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pMontecarlo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pMontecarlo.Style.GradientAngle = 90;
            // 
            // tblBankroll
            // 
            resources.ApplyResources(this.tblBankroll, "ΩtblBankroll");
            this.tblBankroll.Controls.Add(this.lblUPLBankrollText, 1, 1);
            this.tblBankroll.Controls.Add(this.lblUPLFriction, 1, 2);
            this.tblBankroll.Controls.Add(this.lblUPLFrictionLabel, 1, 3);
            this.tblBankroll.Controls.Add(this.chkNoMontecarlo, 2, 1);
            this.tblBankroll.Controls.Add(this.intMontecarloDays, 2, 2);
            this.tblBankroll.Controls.Add(this.inFriction, 2, 3);
            this.tblBankroll.Controls.Add(this.lblDefault, 1, 4);
            this.tblBankroll.Controls.Add(this.chkUseRegulatoryCommissions, 2, 4);
            this.tblBankroll.Name = "ΩtblBankroll";
            // 
            // lblUPLBankrollText
            // 
            resources.ApplyResources(this.lblUPLBankrollText, "ΩΩlblUPLBankrollText");
            this.lblUPLBankrollText.Name = "ΩΩlblUPLBankrollText";
            // 
            // lblUPLFriction
            // 
            resources.ApplyResources(this.lblUPLFriction, "lblUPLFriction");
            this.lblUPLFriction.Name = "lblUPLFriction";
            // 
            // lblUPLFrictionLabel
            // 
            resources.ApplyResources(this.lblUPLFrictionLabel, "lblUPLFrictionLabel");
            this.lblUPLFrictionLabel.Name = "lblUPLFrictionLabel";
            // 
            // chkNoMontecarlo
            // 
            // 
            // 
            // 
            this.chkNoMontecarlo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkNoMontecarlo, "chkNoMontecarlo");
            this.chkNoMontecarlo.Name = "chkNoMontecarlo";
            this.chkNoMontecarlo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkNoMontecarlo.CheckedChanged += new System.EventHandler(this.chkNoMontecarlo_CheckedChanged);
            // 
            // intMontecarloDays
            // 
            this.intMontecarloDays.AllowEmptyState = false;
            // 
            // 
            // 
            this.intMontecarloDays.BackgroundStyle.Class = "DateTimeInputBackground";
            this.intMontecarloDays.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.intMontecarloDays.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.intMontecarloDays, "intMontecarloDays");
            this.intMontecarloDays.MinValue = 1;
            this.intMontecarloDays.Name = "intMontecarloDays";
            this.intMontecarloDays.ShowUpDown = true;
            this.intMontecarloDays.Value = 1;
            // 
            // inFriction
            // 
            this.inFriction.AllowEmptyState = false;
            this.inFriction.AutoSetDisplayFormat = true;
            this.inFriction.AutoSetIncrement = false;
            // 
            // 
            // 
            this.inFriction.BackgroundStyle.Class = "DateTimeInputBackground";
            this.inFriction.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inFriction.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.inFriction.DisplayFormat = "#,##0.00";
            resources.ApplyResources(this.inFriction, "inFriction");
            this.inFriction.Increment = 1D;
            this.inFriction.MaxValue = 100D;
            this.inFriction.MinValue = 0.01D;
            this.inFriction.Name = "inFriction";
            this.inFriction.ShowUpDown = true;
            this.inFriction.Value = 2D;
            this.inFriction.ValueChangedTrigger = DevComponents.Editors.eTriggerType.ValidatingEvent;
            // 
            // lblDefault
            // 
            resources.ApplyResources(this.lblDefault, "lblDefault");
            this.lblDefault.Name = "lblDefault";
            // 
            // chkUseRegulatoryCommissions
            // 
            // 
            // 
            // 
            this.chkUseRegulatoryCommissions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkUseRegulatoryCommissions, "chkUseRegulatoryCommissions");
            this.chkUseRegulatoryCommissions.Name = "chkUseRegulatoryCommissions";
            this.chkUseRegulatoryCommissions.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gr2
            // 
            this.gr2.CanvasColor = System.Drawing.Color.Empty;
            this.gr2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gr2.Controls.Add(this.pBankroll);
            this.gr2.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.gr2, "gr2");
            this.gr2.Name = "gr2";
            // 
            // 
            // 
            this.gr2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gr2.Style.BackColorGradientAngle = 90;
            this.gr2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gr2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gr2.Style.BorderBottomWidth = 1;
            this.gr2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gr2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gr2.Style.BorderLeftWidth = 1;
            this.gr2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gr2.Style.BorderRightWidth = 1;
            this.gr2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gr2.Style.BorderTopWidth = 1;
            this.gr2.Style.CornerDiameter = 4;
            this.gr2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gr2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gr2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gr2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gr2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gr2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // StrategySettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pUPL);
            this.DoubleBuffered = true;
            this.Name = "ctlAccount";
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHoldingTime)).EndInit();
            this.pBankroll.ResumeLayout(false);
            this.pUPL.ResumeLayout(false);
            this.tblUPL.ResumeLayout(false);
            this.gr.ResumeLayout(false);
            this.pMontecarlo.ResumeLayout(false);
            this.tblBankroll.ResumeLayout(false);
            this.tblBankroll.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intMontecarloDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inFriction)).EndInit();
            this.gr2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Only holds references to a set of input controls. It has no behaviour of its own.
        /// </summary>
        internal sealed class InputControls
        {
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal System.Windows.Forms.Label UnitLabel;
            internal DevComponents.Editors.DateTimeAdv.DateTimeInput DateInput;
            internal beeUI.beeDoubleInput FirstInput;
            internal beeUI.beeDoubleInput SecondInput;
            internal beeUI.beeDoubleInput ThirdInput;

            internal InputControls()
            {
            }
        }

        /// <summary>
        /// Only holds an IsActive flag and references to check boxes, labels and a count input. It
        /// has no behaviour of its own.
        /// </summary>
        internal sealed class CheckControls
        {
            internal bool IsActive;
            internal DevComponents.DotNetBar.Controls.CheckBoxX FirstCheck;
            internal DevComponents.DotNetBar.Controls.CheckBoxX SecondCheck;
            internal DevComponents.DotNetBar.Controls.CheckBoxX ThirdCheck;
            internal System.Windows.Forms.Label CaptionLabel;
            internal DevComponents.Editors.IntegerInput CountInput;
            internal DevComponents.DotNetBar.Controls.CheckBoxX FourthCheck;
            internal System.Windows.Forms.Label HintLabel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX FifthCheck;
            internal System.Windows.Forms.Label NoteLabel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX SixthCheck;

            internal CheckControls()
            {
            }
        }

    }
}
