/*
 * Lets a user view and edit the hedge-history chart colors of a PortfolioData through a column of
 * color picker buttons. LoadColorSettings copies colors from the portfolio's hedge-history
 * settings into the pickers, and SaveColorSettings copies the pickers' colors back into that same
 * settings object. Loading runs from the constructor and again whenever Portfolio is assigned.
 * Saving happens only when a caller invokes SaveColorSettings, so edits are not written back until
 * then.
 */
namespace PortfolioCharts {
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using galdaLio;
	using galdaLio.Portfolio;
	using beeUI;
	using DevComponents.DotNetBar;

	internal sealed partial class HedgeColorSettingsControl : System.Windows.Forms.UserControl {
		/// <summary>
		/// Source of the edited settings; when null, both load and save return without doing
		/// anything.
		/// </summary>
		protected PortfolioData portfolioData;
		private beeTableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelAtNow;
		private System.Windows.Forms.Label labelMarkToMarket;
		private System.Windows.Forms.Label labelCrosshair;
		private System.Windows.Forms.Label labelPositive;
		private System.Windows.Forms.Label labelNegative;
		private PanelEx panelEx;
		private ColorPickerButton colorPicker1;
		private ColorPickerButton colorPicker3;
		private ColorPickerButton colorPickerCrosshair;
		private ColorPickerButton colorPicker6;
		private ColorPickerButton colorPickerPositive;
		private ColorPickerButton colorPickerMarkToMarket;
		private IContainer components = null;
		private ColorPickerButton colorPicker2;
		private ColorPickerButton colorPicker4;
		private ColorPickerButton colorPickerNegative;
		private ColorPickerButton colorPickerAtNow;
		private ColorPickerButton colorPickerUnRealized;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelUnRealized;

		/// <summary>
		/// Hidden from the designer and property grid so it is not serialized; assigning it at once
		/// refreshes the pickers from the new portfolio.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public PortfolioData Portfolio {
			get {
				return portfolioData;
			}
			set {
				portfolioData = value;
				LoadColorSettings();
			}
		}

		public HedgeColorSettingsControl(PortfolioData portfolio) {
			// InitializeComponent must run first because LoadColorSettings writes into the picker
			// buttons it creates.
			InitializeComponent();
			portfolioData = portfolio;
			LoadColorSettings();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
					components = null;
				}
				portfolioData = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Checks the portfolio, then its view settings, then the hedge-history settings, and stops
		/// at the first null, leaving the pickers showing their previous colors. Six colors come
		/// from named properties; the other five come through helper calls.
		/// </summary>
		private void LoadColorSettings() {
			if (portfolioData == null) {
				return;
			}
			PortfolioViewSettings viewSettings = StrategyHedgeForm.GetViewSettings(portfolioData, 890, 842);
			if (viewSettings == null) {
				return;
			}
			PortfolioViewHedgeHistoryDataSettings hedgeHistory = RenameOptions.GetHedgeHistorySettings(StrategyHedgeForm.GetViewSettings(portfolioData, 914, 930), 366, 'İ');
			if (hedgeHistory == null) {
				return;
			}
			colorPicker1.SelectedColor = IxroLio.Portfolio.Resources.Controls.Simulation.GetHedgeHistoryColor(hedgeHistory, 951, 973);
			colorPicker2.SelectedColor = PortfolioSettingsControl3.GetHedgeColor(hedgeHistory, 'ǉ', 'Ǧ');
			colorPicker3.SelectedColor = PortfolioSettingsControl3.GetHedgeColor(hedgeHistory, '!', '\u000C');
			colorPicker4.SelectedColor = IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetHedgeHistoryColor(hedgeHistory, 525, 601);
			colorPicker6.SelectedColor = PortfolioSettingsControl3.GetHedgeColor(hedgeHistory, 'é', 'Ç');
			colorPickerAtNow.SelectedColor = hedgeHistory.AtNow;
			colorPickerUnRealized.SelectedColor = hedgeHistory.UnRealized;
			colorPickerMarkToMarket.SelectedColor = hedgeHistory.MarkToMarket;
			colorPickerCrosshair.SelectedColor = hedgeHistory.CrosshairColor;
			colorPickerPositive.SelectedColor = hedgeHistory.PositiveColor;
			colorPickerNegative.SelectedColor = hedgeHistory.NegativeColor;
		}

		/// <summary>
		/// Writes every picker back in the same pairing LoadColorSettings reads them. The same
		/// three null checks make it return silently when any link is missing, so the caller cannot
		/// tell that nothing was saved.
		/// </summary>
		public void SaveColorSettings() {
			if (portfolioData == null) {
				return;
			}
			if (StrategyHedgeForm.GetViewSettings(portfolioData, 738, 722) == null) {
				return;
			}
			PortfolioViewHedgeHistoryDataSettings hedgeHistory = RenameOptions.GetHedgeHistorySettings(StrategyHedgeForm.GetViewSettings(portfolioData, 463, 511), 50, 'l');
			if (hedgeHistory == null) {
				return;
			}
			ChartLegendHelpers.SetHedgeHistoryColor(hedgeHistory, colorPicker1.SelectedColor, '̎', 'ͯ');
			PortfolioSettingsControl4.SetHedgeColors(hedgeHistory, colorPicker2.SelectedColor, 'ϱ', 'ψ');
			IxroLio.Portfolio.Resources.Import.SetHedgeHistoryColor(hedgeHistory, colorPicker3.SelectedColor, 108, '\u0012');
			ChartLegendHelpers.SetHedgeHistoryColor(hedgeHistory, colorPicker4.SelectedColor, '¢', 'À');
			PortfolioSettingsControl4.SetHedgeColors(hedgeHistory, colorPicker6.SelectedColor, 'Ǹ', 'ǂ');
			hedgeHistory.AtNow = colorPickerAtNow.SelectedColor;
			hedgeHistory.UnRealized = colorPickerUnRealized.SelectedColor;
			hedgeHistory.MarkToMarket = colorPickerMarkToMarket.SelectedColor;
			hedgeHistory.CrosshairColor = colorPickerCrosshair.SelectedColor;
			hedgeHistory.PositiveColor = colorPickerPositive.SelectedColor;
			hedgeHistory.NegativeColor = colorPickerNegative.SelectedColor;
		}

		/// <summary>
		/// Labels sit in column 1 and pickers in column 2 of rows 1 to 11, below a 22-pixel top
		/// row. Picker tab indices step by 10 in row order (10 for row 1 up to 110 for row 11), so
		/// keyboard focus moves from top to bottom.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(HedgeColorSettingsControl));
			tableLayoutPanel = new beeTableLayoutPanel();
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			labelAtNow = new System.Windows.Forms.Label();
			labelUnRealized = new System.Windows.Forms.Label();
			labelMarkToMarket = new System.Windows.Forms.Label();
			labelCrosshair = new System.Windows.Forms.Label();
			labelPositive = new System.Windows.Forms.Label();
			labelNegative = new System.Windows.Forms.Label();
			panelEx = new PanelEx();
			colorPicker1 = new ColorPickerButton();
			colorPicker2 = new ColorPickerButton();
			colorPicker3 = new ColorPickerButton();
			colorPicker4 = new ColorPickerButton();
			colorPickerCrosshair = new ColorPickerButton();
			colorPicker6 = new ColorPickerButton();
			colorPickerPositive = new ColorPickerButton();
			colorPickerNegative = new ColorPickerButton();
			colorPickerAtNow = new ColorPickerButton();
			colorPickerUnRealized = new ColorPickerButton();
			colorPickerMarkToMarket = new ColorPickerButton();
			tableLayoutPanel.SuspendLayout();
			panelEx.SuspendLayout();
			SuspendLayout();
			// tableLayoutPanel
			tableLayoutPanel.BackColor = PortfolioChartControl3.PickColor(447, 429);
			tableLayoutPanel.ColumnCount = 6;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 33f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
			tableLayoutPanel.Controls.Add(label1, 1, 1);
			tableLayoutPanel.Controls.Add(label2, 1, 2);
			tableLayoutPanel.Controls.Add(label3, 1, 3);
			tableLayoutPanel.Controls.Add(label4, 1, 4);
			tableLayoutPanel.Controls.Add(label6, 1, 6);
			tableLayoutPanel.Controls.Add(labelAtNow, 1, 9);
			tableLayoutPanel.Controls.Add(labelUnRealized, 1, 10);
			tableLayoutPanel.Controls.Add(labelMarkToMarket, 1, 11);
			tableLayoutPanel.Controls.Add(labelCrosshair, 1, 5);
			tableLayoutPanel.Controls.Add(labelPositive, 1, 7);
			tableLayoutPanel.Controls.Add(labelNegative, 1, 8);
			tableLayoutPanel.Controls.Add(colorPicker1, 2, 1);
			tableLayoutPanel.Controls.Add(colorPicker2, 2, 2);
			tableLayoutPanel.Controls.Add(colorPicker3, 2, 3);
			tableLayoutPanel.Controls.Add(colorPicker4, 2, 4);
			tableLayoutPanel.Controls.Add(colorPickerCrosshair, 2, 5);
			tableLayoutPanel.Controls.Add(colorPicker6, 2, 6);
			tableLayoutPanel.Controls.Add(colorPickerPositive, 2, 7);
			tableLayoutPanel.Controls.Add(colorPickerNegative, 2, 8);
			tableLayoutPanel.Controls.Add(colorPickerAtNow, 2, 9);
			tableLayoutPanel.Controls.Add(colorPickerUnRealized, 2, 10);
			tableLayoutPanel.Controls.Add(colorPickerMarkToMarket, 2, 11);
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.Location = new Point(0, 0);
			tableLayoutPanel.Name = "";
			tableLayoutPanel.RowCount = 13;
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tableLayoutPanel.Size = new Size(590, 384);
			tableLayoutPanel.TabIndex = 0;
			// label1
			label1.AutoSize = true;
			label1.Dock = DockStyle.Fill;
			label1.ImeMode = ImeMode.NoControl;
			label1.Location = new Point(26, 22);
			label1.Name = "";
			label1.Size = new Size(262, 28);
			label1.TabIndex = 0;
			label1.Text = "";
			label1.TextAlign = ContentAlignment.MiddleRight;
			// label2
			label2.AutoSize = true;
			label2.Dock = DockStyle.Fill;
			label2.ImeMode = ImeMode.NoControl;
			label2.Location = new Point(26, 50);
			label2.Name = "";
			label2.Size = new Size(262, 28);
			label2.TabIndex = 1;
			label2.Text = "";
			label2.TextAlign = ContentAlignment.MiddleRight;
			// label3
			label3.AutoSize = true;
			label3.Dock = DockStyle.Fill;
			label3.ImeMode = ImeMode.NoControl;
			label3.Location = new Point(26, 78);
			label3.Name = "";
			label3.Size = new Size(262, 28);
			label3.TabIndex = 2;
			label3.Text = "";
			label3.TextAlign = ContentAlignment.MiddleRight;
			// label4
			label4.AutoSize = true;
			label4.Dock = DockStyle.Fill;
			label4.ImeMode = ImeMode.NoControl;
			label4.Location = new Point(26, 106);
			label4.Name = "";
			label4.Size = new Size(262, 28);
			label4.TabIndex = 3;
			label4.Text = "";
			label4.TextAlign = ContentAlignment.MiddleRight;
			// label6
			label6.AutoSize = true;
			label6.Dock = DockStyle.Fill;
			label6.ImeMode = ImeMode.NoControl;
			label6.Location = new Point(26, 162);
			label6.Name = "";
			label6.Size = new Size(262, 28);
			label6.TabIndex = 4;
			label6.Text = "";
			label6.TextAlign = ContentAlignment.MiddleRight;
			// labelAtNow
			labelAtNow.AutoSize = true;
			labelAtNow.Dock = DockStyle.Fill;
			labelAtNow.ImeMode = ImeMode.NoControl;
			labelAtNow.Location = new Point(26, 246);
			labelAtNow.Name = "";
			labelAtNow.Size = new Size(262, 28);
			labelAtNow.TabIndex = 5;
			labelAtNow.Text = "";
			labelAtNow.TextAlign = ContentAlignment.MiddleRight;
			// labelUnRealized
			labelUnRealized.AutoSize = true;
			labelUnRealized.Dock = DockStyle.Fill;
			labelUnRealized.ImeMode = ImeMode.NoControl;
			labelUnRealized.Location = new Point(26, 274);
			labelUnRealized.Name = "";
			labelUnRealized.Size = new Size(262, 28);
			labelUnRealized.TabIndex = 6;
			labelUnRealized.Text = "";
			labelUnRealized.TextAlign = ContentAlignment.MiddleRight;
			// labelMarkToMarket
			labelMarkToMarket.AutoSize = true;
			labelMarkToMarket.Dock = DockStyle.Fill;
			labelMarkToMarket.ImeMode = ImeMode.NoControl;
			labelMarkToMarket.Location = new Point(26, 302);
			labelMarkToMarket.Name = "";
			labelMarkToMarket.Size = new Size(262, 28);
			labelMarkToMarket.TabIndex = 9;
			labelMarkToMarket.Text = "";
			labelMarkToMarket.TextAlign = ContentAlignment.MiddleRight;
			// labelCrosshair
			labelCrosshair.AutoSize = true;
			labelCrosshair.Dock = DockStyle.Fill;
			labelCrosshair.Location = new Point(26, 134);
			labelCrosshair.Name = "";
			labelCrosshair.Size = new Size(262, 28);
			labelCrosshair.TabIndex = 25;
			labelCrosshair.Text = "";
			labelCrosshair.TextAlign = ContentAlignment.MiddleRight;
			// labelPositive
			labelPositive.AutoSize = true;
			labelPositive.Dock = DockStyle.Fill;
			labelPositive.Location = new Point(26, 190);
			labelPositive.Name = "";
			labelPositive.Size = new Size(262, 28);
			labelPositive.TabIndex = 26;
			labelPositive.Text = "";
			labelPositive.TextAlign = ContentAlignment.MiddleRight;
			// labelNegative
			labelNegative.AutoSize = true;
			labelNegative.Dock = DockStyle.Fill;
			labelNegative.Location = new Point(26, 218);
			labelNegative.Name = "";
			labelNegative.Size = new Size(262, 28);
			labelNegative.TabIndex = 27;
			labelNegative.Text = "";
			labelNegative.TextAlign = ContentAlignment.MiddleRight;
			// panelEx
			panelEx.CanvasColor = Color.Empty;
			panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelEx.Controls.Add(tableLayoutPanel);
			panelEx.DisabledBackColor = Color.Empty;
			panelEx.Dock = DockStyle.Fill;
			panelEx.Location = new Point(0, 0);
			panelEx.Name = "";
			panelEx.Size = new Size(590, 384);
			panelEx.Style.Alignment = StringAlignment.Center;
			panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panelEx.Style.Border = eBorderType.SingleLine;
			panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx.Style.GradientAngle = 90;
			panelEx.TabIndex = 111;
			// colorPicker1
			colorPicker1.AccessibleRole = AccessibleRole.PushButton;
			colorPicker1.Dock = DockStyle.Fill;
			colorPicker1.Image = (Image)resources.GetObject("");
			colorPicker1.Location = new Point(294, 25);
			colorPicker1.Name = "";
			colorPicker1.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			colorPicker1.Size = new Size(44, 22);
			colorPicker1.Style = eDotNetBarStyle.StyleManagerControlled;
			colorPicker1.TabIndex = 10;
			// colorPicker2
			colorPicker2.AccessibleRole = AccessibleRole.PushButton;
			colorPicker2.Dock = DockStyle.Fill;
			colorPicker2.Image = (Image)resources.GetObject("");
			colorPicker2.Location = new Point(294, 53);
			colorPicker2.Name = "";
			colorPicker2.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			colorPicker2.Size = new Size(44, 22);
			colorPicker2.Style = eDotNetBarStyle.StyleManagerControlled;
			colorPicker2.TabIndex = 20;
			// colorPicker3
			colorPicker3.AccessibleRole = AccessibleRole.PushButton;
			colorPicker3.Dock = DockStyle.Fill;
			colorPicker3.Image = (Image)resources.GetObject("");
			colorPicker3.Location = new Point(294, 81);
			colorPicker3.Name = "";
			colorPicker3.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			colorPicker3.Size = new Size(44, 22);
			colorPicker3.Style = eDotNetBarStyle.StyleManagerControlled;
			colorPicker3.TabIndex = 30;
			// colorPicker4
			colorPicker4.AccessibleRole = AccessibleRole.PushButton;
			colorPicker4.Dock = DockStyle.Fill;
			colorPicker4.Image = (Image)resources.GetObject("");
			colorPicker4.Location = new Point(294, 109);
			colorPicker4.Name = "";
			colorPicker4.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			colorPicker4.Size = new Size(44, 22);
			colorPicker4.Style = eDotNetBarStyle.StyleManagerControlled;
			colorPicker4.TabIndex = 40;
			// colorPickerCrosshair
			colorPickerCrosshair.AccessibleRole = AccessibleRole.PushButton;
			colorPickerCrosshair.Dock = DockStyle.Fill;
			colorPickerCrosshair.Image = (Image)resources.GetObject("");
			colorPickerCrosshair.Location = new Point(294, 137);
			colorPickerCrosshair.Name = "";
			colorPickerCrosshair.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			colorPickerCrosshair.Size = new Size(44, 22);
			colorPickerCrosshair.Style = eDotNetBarStyle.StyleManagerControlled;
			colorPickerCrosshair.TabIndex = 50;
			// colorPicker6
			colorPicker6.AccessibleRole = AccessibleRole.PushButton;
			colorPicker6.Dock = DockStyle.Fill;
			colorPicker6.Image = (Image)resources.GetObject("");
			colorPicker6.Location = new Point(294, 165);
			colorPicker6.Name = "";
			colorPicker6.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			colorPicker6.Size = new Size(44, 22);
			colorPicker6.Style = eDotNetBarStyle.StyleManagerControlled;
			colorPicker6.TabIndex = 60;
			// colorPickerPositive
			colorPickerPositive.AccessibleRole = AccessibleRole.PushButton;
			colorPickerPositive.Dock = DockStyle.Fill;
			colorPickerPositive.Image = (Image)resources.GetObject("");
			colorPickerPositive.Location = new Point(294, 193);
			colorPickerPositive.Name = "";
			colorPickerPositive.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			colorPickerPositive.Size = new Size(44, 22);
			colorPickerPositive.Style = eDotNetBarStyle.StyleManagerControlled;
			colorPickerPositive.TabIndex = 70;
			// colorPickerNegative
			colorPickerNegative.AccessibleRole = AccessibleRole.PushButton;
			colorPickerNegative.Dock = DockStyle.Fill;
			colorPickerNegative.Image = (Image)resources.GetObject("");
			colorPickerNegative.Location = new Point(294, 221);
			colorPickerNegative.Name = "";
			colorPickerNegative.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			colorPickerNegative.Size = new Size(44, 22);
			colorPickerNegative.Style = eDotNetBarStyle.StyleManagerControlled;
			colorPickerNegative.TabIndex = 80;
			// colorPickerAtNow
			colorPickerAtNow.AccessibleRole = AccessibleRole.PushButton;
			colorPickerAtNow.Dock = DockStyle.Fill;
			colorPickerAtNow.Image = (Image)resources.GetObject("");
			colorPickerAtNow.Location = new Point(294, 249);
			colorPickerAtNow.Name = "";
			colorPickerAtNow.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			colorPickerAtNow.Size = new Size(44, 22);
			colorPickerAtNow.Style = eDotNetBarStyle.StyleManagerControlled;
			colorPickerAtNow.TabIndex = 90;
			// colorPickerUnRealized
			colorPickerUnRealized.AccessibleRole = AccessibleRole.PushButton;
			colorPickerUnRealized.Dock = DockStyle.Fill;
			colorPickerUnRealized.Image = (Image)resources.GetObject("");
			colorPickerUnRealized.Location = new Point(294, 277);
			colorPickerUnRealized.Name = "";
			colorPickerUnRealized.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			colorPickerUnRealized.Size = new Size(44, 22);
			colorPickerUnRealized.Style = eDotNetBarStyle.StyleManagerControlled;
			colorPickerUnRealized.TabIndex = 100;
			// colorPickerMarkToMarket
			colorPickerMarkToMarket.AccessibleRole = AccessibleRole.PushButton;
			colorPickerMarkToMarket.Dock = DockStyle.Fill;
			colorPickerMarkToMarket.Image = (Image)resources.GetObject("");
			colorPickerMarkToMarket.Location = new Point(294, 305);
			colorPickerMarkToMarket.Name = "";
			colorPickerMarkToMarket.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			colorPickerMarkToMarket.Size = new Size(44, 22);
			colorPickerMarkToMarket.Style = eDotNetBarStyle.StyleManagerControlled;
			colorPickerMarkToMarket.TabIndex = 110;
			// HedgeColorSettingsControl
			AutoScaleDimensions = new SizeF(7f, 14f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelEx);
			DoubleBuffered = true;
			Font = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			Name = "";
			Size = new Size(590, 384);
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			panelEx.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
