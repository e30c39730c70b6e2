/*
 * A settings panel that edits the colors and transparency values of a
 * PortfolioViewExposureSettings object. The constructor builds the controls and copies the
 * object's values into them with LoadSettings. Only then does it hook the change events of the
 * four transparency inputs. SaveSettings copies the control values back into the same object, so
 * edits reach it only when a caller invokes SaveSettings. A null settings object makes both copy
 * steps do nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Portfolio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace PortfolioCharts
{
	internal sealed partial class ExposureSettingsControl : UserControl
	{
		internal static byte[] resourceBytes;

		private IContainer components;

		/// <summary>
		/// The object passed to the constructor. LoadSettings reads it, SaveSettings writes it, and
		/// Dispose clears it, after which SaveSettings does nothing.
		/// </summary>
		private PortfolioViewExposureSettings settings;

		private beeTableLayoutPanel tableLayoutPanel;

		private Label labelPNL;

		private Label labelTransparency;

		private Label labelGain;

		private Label labelLoseCall;

		private Label labelLosePut;

		private Label labelBackground;

		private Label labelExpiration;

		private Label labelNegativeExpiration;

		private Label labelSpot;

		private Label labelRiskColor;

		private Label labelBaseTransparency;

		private PanelEx panelColors;

		private ColorPickerButton gainColorButton;

		private ColorPickerButton loseCallColorButton;

		private ColorPickerButton losePutColorButton;

		private ColorPickerButton backgroundColorButton;

		private ColorPickerButton positiveExpirationButton;

		private ColorPickerButton negativeExpirationButton;

		private ColorPickerButton riskColorButton;

		private ColorPickerButton neutralExpirationButton;

		private ColorPickerButton spotButton;

		private IntegerInput gainTransparency;

		private IntegerInput loseCallTransparency;

		private IntegerInput riskTransparency;

		private IntegerInput putTransparency;

		public ExposureSettingsControl(PortfolioViewExposureSettings settings)
		{
			this.InitializeComponent();
			this.settings = settings;
			// Loading before the handlers are attached keeps the initial Value assignments from
			// reaching the transparency handlers below.
			this.LoadSettings();
			// The Immediate trigger is set on each input before its handler is attached, so the
			// handlers respond to changes as they happen.
			this.gainTransparency.ValueChangedTrigger = eTriggerType.Immediate;
			this.gainTransparency.ValueChanged += new EventHandler(this.OnGainTransparencyChanged);
			this.loseCallTransparency.ValueChangedTrigger = eTriggerType.Immediate;
			this.loseCallTransparency.ValueChanged += new EventHandler(this.OnLoseCallTransparencyChanged);
			this.putTransparency.ValueChangedTrigger = eTriggerType.Immediate;
			this.putTransparency.ValueChanged += new EventHandler(this.OnPutTransparencyChanged);
			this.riskTransparency.ValueChangedTrigger = eTriggerType.Immediate;
			this.riskTransparency.ValueChanged += new EventHandler(this.OnRiskTransparencyChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				bool flag = this.components != null;
				if (flag)
				{
					this.components.Dispose();
					this.components = null;
				}
				this.settings = null;
			}
			base.Dispose(disposing);
		}

		private void LoadSettings()
		{
			bool flag = this.settings == null;
			if (!flag)
			{
				this.gainColorButton.SelectedColor = this.settings.IncomeColor;
				this.loseCallColorButton.SelectedColor = this.settings.OutcomeColorCall;
				this.losePutColorButton.SelectedColor = this.settings.OutcomeColorPut;
				this.backgroundColorButton.SelectedColor = this.settings.Background;
				this.spotButton.SelectedColor = this.settings.SpotColor;
				this.positiveExpirationButton.SelectedColor = this.settings.PositiveExpiration;
				this.negativeExpirationButton.SelectedColor = this.settings.NegativeExpiration;
				this.neutralExpirationButton.SelectedColor = this.settings.NeutralExpiration;
				this.riskColorButton.SelectedColor = this.settings.RiskColor;
				// These four assignments replace the designer default of 255 set in
				// InitializeComponent.
				this.gainTransparency.Value = this.settings.IncomeTransparency;
				this.loseCallTransparency.Value = this.settings.OutcomeCallTransparency;
				this.putTransparency.Value = this.settings.OutcomePutTransparency;
				this.riskTransparency.Value = this.settings.RiskTransparency;
			}
		}

		/// <summary>
		/// Mirrors LoadSettings field by field, writing every color button and all four
		/// transparency inputs back into the settings object the caller passed in.
		/// </summary>
		public void SaveSettings()
		{
			bool flag = this.settings == null;
			if (!flag)
			{
				this.settings.IncomeColor = this.gainColorButton.SelectedColor;
				this.settings.OutcomeColorCall = this.loseCallColorButton.SelectedColor;
				this.settings.OutcomeColorPut = this.losePutColorButton.SelectedColor;
				this.settings.Background = this.backgroundColorButton.SelectedColor;
				this.settings.SpotColor = this.spotButton.SelectedColor;
				this.settings.PositiveExpiration = this.positiveExpirationButton.SelectedColor;
				this.settings.NegativeExpiration = this.negativeExpirationButton.SelectedColor;
				this.settings.NeutralExpiration = this.neutralExpirationButton.SelectedColor;
				this.settings.RiskColor = this.riskColorButton.SelectedColor;
				this.settings.IncomeTransparency = this.gainTransparency.Value;
				this.settings.OutcomeCallTransparency = this.loseCallTransparency.Value;
				this.settings.OutcomePutTransparency = this.putTransparency.Value;
				this.settings.RiskTransparency = this.riskTransparency.Value;
			}
		}

		/// <summary>
		/// Builds and lays out the controls. Header labels go in row 1; other labels go in column
		/// 1, color buttons in column 2 and transparency inputs in column 3 of the table. Text and
		/// sizes come from the resource manager. Each transparency input is bounded to 0..255 and
		/// starts at 255. Layout and input initialization are suspended while the controls are
		/// configured and resumed at the end.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ExposureSettingsControl));
			this.tableLayoutPanel = new beeTableLayoutPanel();
			this.labelPNL = new Label();
			this.labelTransparency = new Label();
			this.labelGain = new Label();
			this.labelLoseCall = new Label();
			this.labelLosePut = new Label();
			this.labelBackground = new Label();
			this.labelExpiration = new Label();
			this.labelNegativeExpiration = new Label();
			this.labelSpot = new Label();
			this.gainColorButton = new ColorPickerButton();
			this.loseCallColorButton = new ColorPickerButton();
			this.losePutColorButton = new ColorPickerButton();
			this.backgroundColorButton = new ColorPickerButton();
			this.positiveExpirationButton = new ColorPickerButton();
			this.negativeExpirationButton = new ColorPickerButton();
			this.riskColorButton = new ColorPickerButton();
			this.gainTransparency = new IntegerInput();
			this.loseCallTransparency = new IntegerInput();
			this.riskTransparency = new IntegerInput();
			this.labelRiskColor = new Label();
			this.neutralExpirationButton = new ColorPickerButton();
			this.putTransparency = new IntegerInput();
			this.labelBaseTransparency = new Label();
			this.spotButton = new ColorPickerButton();
			this.panelColors = new PanelEx();
			this.tableLayoutPanel.SuspendLayout();
			((ISupportInitialize)this.gainTransparency).BeginInit();
			((ISupportInitialize)this.loseCallTransparency).BeginInit();
			((ISupportInitialize)this.riskTransparency).BeginInit();
			((ISupportInitialize)this.putTransparency).BeginInit();
			this.panelColors.SuspendLayout();
			base.SuspendLayout();
			this.tableLayoutPanel.BackColor = PortfolioChartControl3.PickColor(929, 947);
			componentResourceManager.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel3");
			this.tableLayoutPanel.Controls.Add(this.labelPNL, 2, 1);
			this.tableLayoutPanel.Controls.Add(this.labelTransparency, 3, 1);
			this.tableLayoutPanel.Controls.Add(this.labelGain, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.labelLoseCall, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.labelLosePut, 1, 4);
			this.tableLayoutPanel.Controls.Add(this.labelBackground, 1, 5);
			this.tableLayoutPanel.Controls.Add(this.labelExpiration, 1, 7);
			this.tableLayoutPanel.Controls.Add(this.labelNegativeExpiration, 1, 8);
			this.tableLayoutPanel.Controls.Add(this.labelSpot, 1, 10);
			this.tableLayoutPanel.Controls.Add(this.gainColorButton, 2, 2);
			this.tableLayoutPanel.Controls.Add(this.loseCallColorButton, 2, 3);
			this.tableLayoutPanel.Controls.Add(this.losePutColorButton, 2, 4);
			this.tableLayoutPanel.Controls.Add(this.backgroundColorButton, 2, 5);
			this.tableLayoutPanel.Controls.Add(this.positiveExpirationButton, 2, 7);
			this.tableLayoutPanel.Controls.Add(this.negativeExpirationButton, 2, 8);
			this.tableLayoutPanel.Controls.Add(this.riskColorButton, 2, 10);
			this.tableLayoutPanel.Controls.Add(this.gainTransparency, 3, 7);
			this.tableLayoutPanel.Controls.Add(this.loseCallTransparency, 3, 8);
			this.tableLayoutPanel.Controls.Add(this.riskTransparency, 3, 10);
			this.tableLayoutPanel.Controls.Add(this.labelRiskColor, 1, 9);
			this.tableLayoutPanel.Controls.Add(this.neutralExpirationButton, 2, 9);
			this.tableLayoutPanel.Controls.Add(this.putTransparency, 3, 9);
			this.tableLayoutPanel.Controls.Add(this.labelBaseTransparency, 1, 6);
			this.tableLayoutPanel.Controls.Add(this.spotButton, 2, 6);
			this.tableLayoutPanel.Name = "tableLayoutPanel3";
			componentResourceManager.ApplyResources(this.labelPNL, "labelPNL");
			this.labelPNL.Name = "labelPNL";
			componentResourceManager.ApplyResources(this.labelTransparency, "labelTransparency");
			this.labelTransparency.Name = "labelTransparency";
			componentResourceManager.ApplyResources(this.labelGain, "labelGain");
			this.labelGain.Name = "labelGain";
			componentResourceManager.ApplyResources(this.labelLoseCall, "labelLoseCall");
			this.labelLoseCall.Name = "labelLoseCall";
			componentResourceManager.ApplyResources(this.labelLosePut, "labelLosePut");
			this.labelLosePut.Name = "labelLosePut";
			componentResourceManager.ApplyResources(this.labelBackground, "labelBackground");
			this.labelBackground.Name = "labelBackground";
			componentResourceManager.ApplyResources(this.labelExpiration, "labelExpiration");
			this.labelExpiration.Name = "labelExpiration";
			componentResourceManager.ApplyResources(this.labelNegativeExpiration, "labelNegativeExpiration");
			this.labelNegativeExpiration.Name = "labelNegativeExpiration";
			componentResourceManager.ApplyResources(this.labelSpot, "labelSpot");
			this.labelSpot.Name = "labelSpot";
			this.gainColorButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.gainColorButton, "_PNLGainColor");
			this.gainColorButton.Image = (Image)componentResourceManager.GetObject("_gainButtonImage");
			this.gainColorButton.Name = "_PNLGainColor";
			this.gainColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.gainColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.loseCallColorButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.loseCallColorButton, "_PNLLoseColor");
			this.loseCallColorButton.Image = (Image)componentResourceManager.GetObject("_loseCallButtonImage");
			this.loseCallColorButton.Name = "_PNLLoseColor";
			this.loseCallColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.loseCallColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.losePutColorButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.losePutColorButton, "_PNLLossPutColor");
			this.losePutColorButton.Image = (Image)componentResourceManager.GetObject("_losePutButtonImage");
			this.losePutColorButton.Name = "_PNLLossPutColor";
			this.losePutColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.losePutColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.backgroundColorButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.backgroundColorButton, "_backgroundColor");
			this.backgroundColorButton.Image = (Image)componentResourceManager.GetObject("_backgroundButtonImage");
			this.backgroundColorButton.Name = "_backgroundColor";
			this.backgroundColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.backgroundColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.positiveExpirationButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.positiveExpirationButton, "buttonPositiveExpiration");
			this.positiveExpirationButton.Image = (Image)componentResourceManager.GetObject("_positiveExpirationButtonImage");
			this.positiveExpirationButton.Name = "buttonPositiveExpiration";
			this.positiveExpirationButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.positiveExpirationButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.negativeExpirationButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.negativeExpirationButton, "buttonNegativeExpiration");
			this.negativeExpirationButton.Image = (Image)componentResourceManager.GetObject("_negativeExpirationButtonImage");
			this.negativeExpirationButton.Name = "buttonNegativeExpiration";
			this.negativeExpirationButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.negativeExpirationButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.riskColorButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.riskColorButton, "buttonColorRisk");
			this.riskColorButton.Image = (Image)componentResourceManager.GetObject("_riskButtonImage");
			this.riskColorButton.Name = "buttonColorRisk";
			this.riskColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.riskColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.gainTransparency.BackgroundStyle.Class = "DateTimeInputBackground";
			this.gainTransparency.BackgroundStyle.CornerType = eCornerType.Square;
			this.gainTransparency.ButtonFreeText.Shortcut = eShortcut.F2;
			componentResourceManager.ApplyResources(this.gainTransparency, "gainTransparency");
			this.gainTransparency.MaxValue = 255;
			this.gainTransparency.MinValue = 0;
			this.gainTransparency.Name = "gainTransparency";
			this.gainTransparency.ShowUpDown = true;
			this.gainTransparency.Value = 255;
			this.loseCallTransparency.BackgroundStyle.Class = "DateTimeInputBackground";
			this.loseCallTransparency.BackgroundStyle.CornerType = eCornerType.Square;
			this.loseCallTransparency.ButtonFreeText.Shortcut = eShortcut.F2;
			componentResourceManager.ApplyResources(this.loseCallTransparency, "loseCallTransparency");
			this.loseCallTransparency.MaxValue = 255;
			this.loseCallTransparency.MinValue = 0;
			this.loseCallTransparency.Name = "loseCallTransparency";
			this.loseCallTransparency.ShowUpDown = true;
			this.loseCallTransparency.Value = 255;
			this.riskTransparency.BackgroundStyle.Class = "DateTimeInputBackground";
			this.riskTransparency.BackgroundStyle.CornerType = eCornerType.Square;
			this.riskTransparency.ButtonFreeText.Shortcut = eShortcut.F2;
			componentResourceManager.ApplyResources(this.riskTransparency, "riskTransparency");
			this.riskTransparency.MaxValue = 255;
			this.riskTransparency.MinValue = 0;
			this.riskTransparency.Name = "riskTransparency";
			this.riskTransparency.ShowUpDown = true;
			this.riskTransparency.Value = 255;
			componentResourceManager.ApplyResources(this.labelRiskColor, "lblRiskcolor");
			this.labelRiskColor.Name = "lblRiskcolor";
			this.neutralExpirationButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.neutralExpirationButton, "lblExpirationDate");
			this.neutralExpirationButton.Image = (Image)componentResourceManager.GetObject("_neutralExpirationButtonImage");
			this.neutralExpirationButton.Name = "lblExpirationDate";
			this.neutralExpirationButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.neutralExpirationButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.putTransparency.BackgroundStyle.Class = "DateTimeInputBackground";
			this.putTransparency.BackgroundStyle.CornerType = eCornerType.Square;
			this.putTransparency.ButtonFreeText.Shortcut = eShortcut.F2;
			componentResourceManager.ApplyResources(this.putTransparency, "putTransparency");
			this.putTransparency.MaxValue = 255;
			this.putTransparency.MinValue = 0;
			this.putTransparency.Name = "putTransparency";
			this.putTransparency.ShowUpDown = true;
			this.putTransparency.Value = 255;
			componentResourceManager.ApplyResources(this.labelBaseTransparency, "lblBaseTr");
			this.labelBaseTransparency.Name = "lblBaseTr";
			this.spotButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.spotButton, "lblSpotDate");
			this.spotButton.Image = (Image)componentResourceManager.GetObject("_spotButtonImage");
			this.spotButton.Name = "lblSpotDate";
			this.spotButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.spotButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.panelColors.CanvasColor = Color.Empty;
			this.panelColors.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelColors.Controls.Add(this.tableLayoutPanel);
			this.panelColors.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(this.panelColors, "pnlPortfolioColors");
			this.panelColors.Name = "pnlPortfolioColors";
			this.panelColors.Style.Alignment = StringAlignment.Center;
			this.panelColors.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelColors.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panelColors.Style.Border = eBorderType.SingleLine;
			this.panelColors.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelColors.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelColors.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.panelColors);
			base.Name = "ctlPortfolio";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((ISupportInitialize)this.gainTransparency).EndInit();
			((ISupportInitialize)this.loseCallTransparency).EndInit();
			((ISupportInitialize)this.riskTransparency).EndInit();
			((ISupportInitialize)this.putTransparency).EndInit();
			this.panelColors.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Each of the four handlers passes its own input and a fixed pair of numbers to
		/// ResetInputPositions; they differ only in those arguments.
		/// </summary>
		private void OnGainTransparencyChanged(object sender, EventArgs e)
		{
			BloombergStrategyImporter.ResetInputPositions(this.gainTransparency, 97, 73);
		}

		private void OnLoseCallTransparencyChanged(object sender, EventArgs e)
		{
			BloombergStrategyImporter.ResetInputPositions(this.loseCallTransparency, 643, 683);
		}

		private void OnPutTransparencyChanged(object sender, EventArgs e)
		{
			BloombergStrategyImporter.ResetInputPositions(this.putTransparency, 648, 672);
		}

		private void OnRiskTransparencyChanged(object sender, EventArgs e)
		{
			BloombergStrategyImporter.ResetInputPositions(this.riskTransparency, 547, 523);
		}
	}
}
