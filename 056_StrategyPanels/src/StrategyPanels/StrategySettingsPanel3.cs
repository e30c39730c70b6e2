/*
 * A WinForms user control that edits a strategy context's settings: two check boxes kept opposite
 * to each other, a numeric timeout input, and an off-session check box. Assigning Context loads
 * values into the controls, and SaveSettings writes them back. Both return without effect when the
 * context or its Settings is null. The two check box handlers share the _syncCheckBoxes flag so
 * each can change the other box without triggering it back. InitializeComponent builds and styles
 * every control before the constructor adjusts colors and hooks the timeout's ValueChanged event.
 */
#region Imports

using galdaLio.Strategies;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;

#endregion

namespace StrategyPanels
{
	internal sealed partial class StrategySettingsPanel3 : UserControl
    {
        protected StrategyContext StrategyContext;
        /// <summary>
        /// True while no handler is mid-update. A handler clears it before changing the other check
        /// box, so that box's handler returns at once and the two never toggle each other
        /// endlessly.
        /// </summary>
        private bool _syncCheckBoxes = true;

        private IContainer components;
        private beeUI.beeTableLayoutPanel tblMain;
        private GroupPanel grpTickTimeout;
        private beeUI.beeTableLayoutPanel tblTimeout;
        private Label lblTimeout;
        private Label lblTimeoutMinimum;
        private CheckBoxX chkStrategyAdditionalPayoff;
        private CheckBoxX chkUseTickTimeout;
        private IntegerInput msiTimeout;
        private GroupPanel grpOffSession;
        private beeUI.beeTableLayoutPanel tblOffSession;
        private CheckBoxX chkStrategyUseImporterInOffSession;
        private Label lblOffSessionInfo;
        private System.Windows.Forms.ToolTip toolTip;
        private PanelEx pnlMain;
        private StyleManagerAmbient styleManagerAmbient;

		#region Construction
		public StrategySettingsPanel3()
		{
			InitializeComponent();

            StrategyPanel.ApplyControlColors(grpTickTimeout, FuturesOptionsWarningForm.PickStatusColor(), 567, 580);
            StrategyPanel.ApplyControlColors(grpOffSession, FuturesOptionsWarningForm.PickStatusColor(), 491, 408);

            MetroColorGeneratorParameters metroParameters = IxroLio.Strategy.Resources.ctlStrategy.GetMetroColorParameters(695, 674);
            // When the canvas luminance is above 127, the PickColor result is used. Otherwise the
            // label uses fixed pale yellow (255, 255, 192).
            lblTimeoutMinimum.ForeColor = StrategyEditorControl.GetLuminance(metroParameters.CanvasColor) > 127
                ? StrategyEditorControl.PickColor()
                : Color.FromArgb(255, 255, 192);
            lblOffSessionInfo.ForeColor = lblTimeoutMinimum.ForeColor;

            msiTimeout.ValueChangedTrigger = (eTriggerType)2;
			msiTimeout.ValueChanged += MsiTimeoutOnValueChanged;
		}

        [SecuritySafeCritical]
        static StrategySettingsPanel3()
        {
            // Runs once, before the first instance is created or any static member is used.
            IxroLio.Strategy.Properties.Resources.InitializeResources();
        }
		#endregion

		#region Opearators
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StrategyContext Context
        {
            get
            {
                return StrategyContext;
            }
            set
            {
                // Assigning the context reloads the controls at once, so it must come after
                // InitializeComponent has built them.
                StrategyContext = value;
                LoadSettings();
            }
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components.Dispose();
			}

            // The reference is cleared whether or not disposing is true.
            StrategyContext = null;
			base.Dispose(disposing);
		}
		#endregion
		#region Methods
        protected void LoadSettings()
        {
            if (StrategyContext == null) return;
            if (StrategyContext.Settings == null) return;
            chkStrategyAdditionalPayoff.Checked = IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.ReadTheoreticalFlags(StrategyContext.Settings, 947, '\u0390');
            // Its handler sets chkStrategyAdditionalPayoff to the opposite state, so the flag read
            // here ends up deciding both boxes.
            chkUseTickTimeout.Checked = !IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.ReadTheoreticalFlags(StrategyContext.Settings, 358, '\u0145');
            // Called directly because no CheckedChanged event fires when Checked keeps its old
            // value. This keeps the input's enabled state and the paired box in step either way.
            ChkUseTickTimeoutCheckedChanged(null, EventArgs.Empty);
            // The stored TickTimeout is cast to int for the integer input.
            msiTimeout.Value = (int)StrategyContext.Settings.TickTimeout;
            chkStrategyUseImporterInOffSession.Checked = StrategyContext.Settings.UseTheoreticalsInOffSession;
        }
        public void SaveSettings()
        {
            if (StrategyContext == null) return;
            if (StrategyContext.Settings == null) return;
            SecurityBasketControl.ApplySettings(StrategyContext.Settings, chkStrategyAdditionalPayoff.Checked, '\u0128', '\u0115');
            // When the box is unchecked, the previously stored TickTimeout is left unchanged.
            if (chkUseTickTimeout.Checked)
                StrategyContext.Settings.TickTimeout = msiTimeout.Value;
            StrategyContext.Settings.UseTheoreticalsInOffSession = chkStrategyUseImporterInOffSession.Checked;
        }

		private void ChkStrategyAdditionalPayoffCheckedChanged(object sender, EventArgs e)
		{
			if (!_syncCheckBoxes) return;
            // Checking this box disables the timeout input and its label, and unchecks
            // chkUseTickTimeout.
            msiTimeout.Enabled = !chkStrategyAdditionalPayoff.Checked;
            lblTimeout.Enabled = !chkStrategyAdditionalPayoff.Checked;
            _syncCheckBoxes = false;
            chkUseTickTimeout.Checked = !chkStrategyAdditionalPayoff.Checked;
            _syncCheckBoxes = true;
		}

		private void ChkUseTickTimeoutCheckedChanged(object sender, EventArgs e)
		{
            if (!_syncCheckBoxes) return;
            msiTimeout.Enabled = chkUseTickTimeout.Checked;
            lblTimeout.Enabled = chkUseTickTimeout.Checked;
            _syncCheckBoxes = false;
            // Example: checking chkUseTickTimeout enables the input, clears the flag, and unchecks
            // chkStrategyAdditionalPayoff. That box's handler sees the flag cleared and returns,
            // and then the flag is restored.
            chkStrategyAdditionalPayoff.Checked = !chkUseTickTimeout.Checked;
            _syncCheckBoxes = true;
		}

		private void MsiTimeoutOnValueChanged(object sender, EventArgs eventArgs)
		{
			// Every value change passes the input to ResetInput.
			SecuritySelectionForm.ResetInput(msiTimeout);
        }

        /// <summary>
        /// Layout is suspended on each container while controls are created, placed by (column,
        /// row) cell, styled and wired. It is resumed at the end, with msiTimeout bracketed by
        /// BeginInit and EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategySettingsPanel3));
            tblMain = new beeUI.beeTableLayoutPanel();
            grpTickTimeout = new GroupPanel();
            tblTimeout = new beeUI.beeTableLayoutPanel();
            lblTimeout = new Label();
            lblTimeoutMinimum = new Label();
            chkStrategyAdditionalPayoff = new CheckBoxX();
            chkUseTickTimeout = new CheckBoxX();
            msiTimeout = new IntegerInput();
            grpOffSession = new GroupPanel();
            tblOffSession = new beeUI.beeTableLayoutPanel();
            chkStrategyUseImporterInOffSession = new CheckBoxX();
            lblOffSessionInfo = new Label();
            toolTip = new System.Windows.Forms.ToolTip(components);
            pnlMain = new PanelEx();
            styleManagerAmbient = new StyleManagerAmbient(components);
            tblMain.SuspendLayout();
            grpTickTimeout.SuspendLayout();
            tblTimeout.SuspendLayout();
            ((ISupportInitialize)msiTimeout).BeginInit();
            grpOffSession.SuspendLayout();
            tblOffSession.SuspendLayout();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // tblMain
            // 
            StrategyPanel.ApplyControlColors(tblMain, FuturesOptionsWarningForm.PickStatusColor(), 286, 365);
            resources.ApplyResources(tblMain, StrategySettingsForm.DecodeString(8, 0, 274860013));
            tblMain.Controls.Add(grpTickTimeout, 1, 1);
            tblMain.Controls.Add(grpOffSession, 1, 3);
            tblMain.Name = StrategySettingsForm.DecodeString(7, 4, 274860009);
            // 
            // grpTickTimeout
            // 
            StrategyPanel.ApplyControlColors(grpTickTimeout, IxroLio.Strategy.Controls.Basket.ctlBasket.GetStatusColor(665, 689), 296, 347);
            grpTickTimeout.CanvasColor = IxroLio.Strategy.Controls.Basket.ctlBasket.GetStatusColor(541, 564);
            grpTickTimeout.ColorSchemeStyle = (eDotNetBarStyle)9;
            grpTickTimeout.Controls.Add(tblTimeout);
            grpTickTimeout.DisabledBackColor = Color.Empty;
            resources.ApplyResources(grpTickTimeout, StrategySettingsForm.DecodeString(10, 4, 274859919));
            grpTickTimeout.Name = StrategySettingsForm.DecodeString(1, 0, 274859915);
            grpTickTimeout.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            grpTickTimeout.Style.BackColorGradientAngle = 90;
            grpTickTimeout.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            grpTickTimeout.Style.BorderBottom = eStyleBorderType.Solid;
            grpTickTimeout.Style.BorderBottomWidth = 1;
            grpTickTimeout.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            grpTickTimeout.Style.BorderLeft = eStyleBorderType.Solid;
            grpTickTimeout.Style.BorderLeftWidth = 1;
            grpTickTimeout.Style.BorderRight = eStyleBorderType.Solid;
            grpTickTimeout.Style.BorderRightWidth = 1;
            grpTickTimeout.Style.BorderTop = eStyleBorderType.Solid;
            grpTickTimeout.Style.BorderTopWidth = 1;
            grpTickTimeout.Style.CornerDiameter = 4;
            grpTickTimeout.Style.CornerType = eCornerType.Rounded;
            grpTickTimeout.Style.TextAlignment = eStyleTextAlignment.Center;
            grpTickTimeout.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            grpTickTimeout.Style.TextLineAlignment = eStyleTextAlignment.Near;
            grpTickTimeout.StyleMouseDown.CornerType = eCornerType.Square;
            grpTickTimeout.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // tblTimeout
            // 
            StrategyPanel.ApplyControlColors(tblTimeout, FuturesOptionsWarningForm.PickStatusColor(), 907, 1016);
            resources.ApplyResources(tblTimeout, StrategySettingsForm.DecodeString(4, 6, 274860015));
            tblTimeout.Controls.Add(lblTimeout, 1, 2);
            tblTimeout.Controls.Add(lblTimeoutMinimum, 0, 4);
            tblTimeout.Controls.Add(chkStrategyAdditionalPayoff, 1, 1);
            tblTimeout.Controls.Add(chkUseTickTimeout, 2, 1);
            tblTimeout.Controls.Add(msiTimeout, 2, 2);
            tblTimeout.Name = StrategySettingsForm.DecodeString(2, 2, 274860011);
            // 
            // lblTimeout
            // 
            resources.ApplyResources(lblTimeout, StrategySettingsForm.DecodeString(12, 6, 274859923));
            lblTimeout.Name = StrategySettingsForm.DecodeString(8, 0, 274859925);
            // 
            // lblTimeoutMinimum
            // 
            resources.ApplyResources(lblTimeoutMinimum, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735206, 3L, 13, 7));
            tblTimeout.SetColumnSpan(lblTimeoutMinimum, 4);
            styleManagerAmbient.SetEnableAmbientSettings(lblTimeoutMinimum, eAmbientSettings.None);
            StrategyPanel.ApplyControlColors(lblTimeoutMinimum, Color.FromArgb(255, 255, 192), 493, 409);
            lblTimeoutMinimum.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735209, 11L, 9, 8);
            // 
            // chkStrategyAdditionalPayoff
            // 
            chkStrategyAdditionalPayoff.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(chkStrategyAdditionalPayoff, StrategySettingsPanel.DecodeString(1232473900, 3, typeof(IxroLio.Strategy.Classes.ImportPosition), null));
            chkStrategyAdditionalPayoff.Name = StrategySettingsPanel.DecodeString(1232473902, 1, typeof(IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning), null);
            chkStrategyAdditionalPayoff.Style = (eDotNetBarStyle)9;
            toolTip.SetToolTip(chkStrategyAdditionalPayoff, resources.GetString(IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734650, 11L, 12, 4)));
            chkStrategyAdditionalPayoff.CheckedChanged += new EventHandler(ChkStrategyAdditionalPayoffCheckedChanged);
            // 
            // chkUseTickTimeout
            // 
            chkUseTickTimeout.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(chkUseTickTimeout, StrategySettingsForm.DecodeString(7, 6, 274859945));
            chkUseTickTimeout.Name = StrategySettingsForm.DecodeString(3, 7, 274859944);
            chkUseTickTimeout.Style = (eDotNetBarStyle)9;
            toolTip.SetToolTip(chkUseTickTimeout, resources.GetString(PriceFilterDialog.DecodeString(null, 652987875, 2, 10)));
            chkUseTickTimeout.CheckedChanged += new EventHandler(ChkUseTickTimeoutCheckedChanged);
            // 
            // msiTimeout
            // 
            msiTimeout.BackgroundStyle.Class = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734583, 6L, 14, 6);
            msiTimeout.BackgroundStyle.CornerType = eCornerType.Square;
            msiTimeout.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(msiTimeout, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735195, 1L, 15, 1));
            msiTimeout.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735195, 6L, 15, 1);
            msiTimeout.ShowUpDown = true;
            toolTip.SetToolTip(msiTimeout, resources.GetString(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(2, '\u0082', 9662664)));
            // 
            // grpOffSession
            // 
            StrategyPanel.ApplyControlColors(grpOffSession, IxroLio.Strategy.Controls.Basket.ctlBasket.GetStatusColor(883, 859), 493, 414);
            grpOffSession.CanvasColor = IxroLio.Strategy.Controls.Basket.ctlBasket.GetStatusColor(674, 651);
            grpOffSession.ColorSchemeStyle = (eDotNetBarStyle)9;
            grpOffSession.Controls.Add(tblOffSession);
            grpOffSession.DisabledBackColor = Color.Empty;
            resources.ApplyResources(grpOffSession, PriceFilterDialog.DecodeString(null, 652987703, 0, 7));
            grpOffSession.Name = PriceFilterDialog.DecodeString(null, 652987696, 7, 8);
            grpOffSession.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            grpOffSession.Style.BackColorGradientAngle = 90;
            grpOffSession.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            grpOffSession.Style.BorderBottom = eStyleBorderType.Solid;
            grpOffSession.Style.BorderBottomWidth = 1;
            grpOffSession.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            grpOffSession.Style.BorderLeft = eStyleBorderType.Solid;
            grpOffSession.Style.BorderLeftWidth = 1;
            grpOffSession.Style.BorderRight = eStyleBorderType.Solid;
            grpOffSession.Style.BorderRightWidth = 1;
            grpOffSession.Style.BorderTop = eStyleBorderType.Solid;
            grpOffSession.Style.BorderTopWidth = 1;
            grpOffSession.Style.CornerDiameter = 4;
            grpOffSession.Style.CornerType = eCornerType.Rounded;
            grpOffSession.Style.TextAlignment = eStyleTextAlignment.Center;
            grpOffSession.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            grpOffSession.Style.TextLineAlignment = eStyleTextAlignment.Near;
            grpOffSession.StyleMouseDown.CornerType = eCornerType.Square;
            grpOffSession.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // tblOffSession
            // 
            tblOffSession.BackColor = Color.Transparent;
            resources.ApplyResources(tblOffSession, PriceFilterDialog.DecodeString(null, 652988283, 0, 2));
            tblOffSession.Controls.Add(chkStrategyUseImporterInOffSession, 1, 1);
            tblOffSession.Controls.Add(lblOffSessionInfo, 0, 3);
            tblOffSession.Name = PriceFilterDialog.DecodeString(null, 652988286, 5, 14);
            // 
            // chkStrategyUseImporterInOffSession
            // 
            chkStrategyUseImporterInOffSession.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(chkStrategyUseImporterInOffSession, PriceFilterDialog.DecodeString(null, 652988291, 8, 8));
            chkStrategyUseImporterInOffSession.Name = PriceFilterDialog.DecodeString(null, 652988298, 1, 8);
            chkStrategyUseImporterInOffSession.Style = (eDotNetBarStyle)9;
            toolTip.SetToolTip(chkStrategyUseImporterInOffSession, resources.GetString(PriceFilterDialog.DecodeString(null, 652987888, 2, 6)));
            // 
            // lblOffSessionInfo
            // 
            resources.ApplyResources(lblOffSessionInfo, StrategySettingsPanel.DecodeString(1232473949, 1, typeof(StrategyView), null));
            tblOffSession.SetColumnSpan(lblOffSessionInfo, 2);
            styleManagerAmbient.SetEnableAmbientSettings(lblOffSessionInfo, eAmbientSettings.None);
            lblOffSessionInfo.ForeColor = Color.FromArgb(255, 255, 192);
            lblOffSessionInfo.Name = StrategySettingsPanel.DecodeString(1232473950, 2, typeof(IxroLio.Strategy.Resources.ctlBasket), null);
            // 
            // pnlMain
            // 
            pnlMain.CanvasColor = Color.Empty;
            pnlMain.ColorSchemeStyle = (eDotNetBarStyle)9;
            pnlMain.Controls.Add(tblMain);
            pnlMain.DisabledBackColor = Color.Empty;
            resources.ApplyResources(pnlMain, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735406, 5L, 15, 7));
            pnlMain.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735402, 1L, 4, 3);
            pnlMain.Style.Alignment = StringAlignment.Center;
            pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlMain.Style.Border = eBorderType.SingleLine;
            pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlMain.Style.GradientAngle = 90;
            // 
            // StrategySettingsPanel3
            // 
            resources.ApplyResources(this, PriceFilterDialog.DecodeString(null, 652988259, 0, 13));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlMain);
            DoubleBuffered = true;
            Name = StrategySettingsForm.DecodeString(12, 0, 274859048);
            tblMain.ResumeLayout(false);
            grpTickTimeout.ResumeLayout(false);
            tblTimeout.ResumeLayout(false);
            tblTimeout.PerformLayout();
            ((ISupportInitialize)msiTimeout).EndInit();
            grpOffSession.ResumeLayout(false);
            tblOffSession.ResumeLayout(false);
            tblOffSession.PerformLayout();
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// Holds control references and an owner back-reference. Its only constructor is empty, so
        /// every field stays null until something else assigns it.
        /// </summary>
        internal sealed class ControlFields
        {
            internal StrategySettingsControl tickTimeoutInput;
            internal beeUI.beeTableLayoutPanel altCheckBox;
            internal ButtonX infoLabel;
            internal SuperTabControlPanel settingsTabPanel;
            internal System.Windows.Forms.Timer refreshTimer;
            internal SuperTabControlPanel tradesTabPanel;
            internal SuperTabItem theoreticalsCheckBox;
            internal SuperTabControlPanel basketTabPanel;
            internal SuperTabItem payoffGroup;
            internal BasketStrategyControl chartHost;
            internal StrategySettingsPanel3 owner;
            internal PanelEx canvasPanel;
            internal SuperTabControlPanel legsTabPanel;
            internal SuperTabItem legsTab;
            internal SuperTabControlPanel filtersTabPanel;
            internal SuperTabItem filtersTab;
            internal IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters priceFilters;

            internal ControlFields()
            {
            }
        }
	}
}
