/*
 * Shows eleven color-picker buttons, each beside a label, in a grid panel. It moves colors between
 * these buttons and a hedge-history settings object reached from the current portfolio data.
 * Loading runs on construction and whenever Portfolio is assigned, and it copies settings into the
 * buttons. SaveViewSettings copies the buttons back into the same settings object, and nothing in
 * this class calls it, so the owner must call it for edits to take effect. Both directions stop
 * quietly when the data, its charts view settings or the hedge-history settings are null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
	internal sealed class PortfolioColorSettingsPanel : UserControl
	{
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public galdaLio.Portfolio.PortfolioData Portfolio
		{
			get
			{
				return Data;
			}
			set
			{
				// Assigning reloads the buttons from the new data. Assigning null leaves the
				// buttons showing the colors they already held, because LoadViewSettings returns
				// early.
				this.Data = value;
				LoadViewSettings();
			}
		}

		/// <summary>
		/// Read by both the load and save paths, and set to null on Dispose.
		/// </summary>
		protected galdaLio.Portfolio.PortfolioData Data;

		private System.ComponentModel.IContainer components;

		private beeUI.beeTableLayoutPanel layoutTable;

		private DevComponents.DotNetBar.PanelEx panelMain;

		private System.Windows.Forms.Label lblBackground;

		private System.Windows.Forms.Label lblSecondary;

		private System.Windows.Forms.Label lblForeground;

		private System.Windows.Forms.Label lblGrid;

		private System.Windows.Forms.Label lblCrosshair;

		private System.Windows.Forms.Label lblDisabled;

		private System.Windows.Forms.Label lblPositive;

		private System.Windows.Forms.Label lblNegative;

		private System.Windows.Forms.Label lblAtNow;

		private System.Windows.Forms.Label lblUnrealized;

		private System.Windows.Forms.Label lblMarkToMarket;

		private DevComponents.DotNetBar.ColorPickerButton btnBackground;

		private DevComponents.DotNetBar.ColorPickerButton btnSecondary;

		private DevComponents.DotNetBar.ColorPickerButton btnForeground;

		private DevComponents.DotNetBar.ColorPickerButton btnGrid;

		private DevComponents.DotNetBar.ColorPickerButton btnCrosshair;

		private DevComponents.DotNetBar.ColorPickerButton btnDisabled;

		private DevComponents.DotNetBar.ColorPickerButton btnPositive;

		private DevComponents.DotNetBar.ColorPickerButton btnNegative;

		private DevComponents.DotNetBar.ColorPickerButton btnAtNow;

		private DevComponents.DotNetBar.ColorPickerButton btnUnrealized;

		private DevComponents.DotNetBar.ColorPickerButton btnMarkToMarket;

		public PortfolioColorSettingsPanel(galdaLio.Portfolio.PortfolioData portfolio)
		{
			// Must run first, because LoadViewSettings writes into the buttons created here, and
			// those fields are still null before this call.
			InitializeComponent();
			this.Data = portfolio;
			LoadViewSettings();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
				// Drops the reference to the portfolio data, so later Portfolio reads return null
				// and later load or save calls do nothing.
				this.Data = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Reaches the hedge-history settings through two lookups and then fills the buttons. On
		/// any null along the way, the buttons keep their current colors.
		/// </summary>
		private void LoadViewSettings()
		{
			if (this.Data == null)
			{
				return;
			}
			// The charts view settings are fetched here only as a null check, and they are fetched
			// again on the next line to reach the hedge-history settings.
			if (PortfolioSettingsForm.GetChartsViewSettings<galdaLio.Portfolio.PortfolioData>(this.Data, 'Β', 982) == null)
			{
				return;
			}
			PortfolioViewHedgeHistoryDataSettings settings = RenameOptions.GetHedgeHistorySettings<PortfolioViewSettings>(PortfolioSettingsForm.GetChartsViewSettings<galdaLio.Portfolio.PortfolioData>(this.Data, 'ǩ', 429), 'Ɗ', 418);
			if (settings == null)
			{
				return;
			}
			// The first five buttons are set through helper calls that take the settings object,
			// while the remaining six read settings properties directly.
			RenameDialog.SetSelectedColor<ColorPickerButton>(btnBackground, HedgeHistoryChartPart.GetHedgeBackgroundColor<PortfolioViewHedgeHistoryDataSettings>(settings, 788, '\u0344'), 697, '˭');
			RenameDialog.SetSelectedColor<ColorPickerButton>(btnSecondary, ControlExtensions.GetGridColor<PortfolioViewHedgeHistoryDataSettings>(settings, 1021, 906), 269, 'ř');
			RenameDialog.SetSelectedColor<ColorPickerButton>(btnForeground, BloombergCurrencyForm.GetForegroundColor<PortfolioViewHedgeHistoryDataSettings>(settings, 'ϗ', 'π'), 427, 'ǿ');
			RenameDialog.SetSelectedColor<ColorPickerButton>(btnGrid, ExposureSettingsControl.GetGridColor<PortfolioViewHedgeHistoryDataSettings>(settings, 'Ű', 269), 143, 'Û');
			btnDisabled.SelectedColor = PortfolioViewSettingsPanel.GetHedgeHistoryColor<PortfolioViewHedgeHistoryDataSettings>(settings, 942, 'ϼ');
			// Each property copied here is written back by the matching line in SaveViewSettings,
			// so a round trip with no user edits leaves these values as they were.
			btnAtNow.SelectedColor = settings.AtNow;
			btnUnrealized.SelectedColor = settings.UnRealized;
			btnMarkToMarket.SelectedColor = settings.MarkToMarket;
			btnCrosshair.SelectedColor = settings.CrosshairColor;
			btnPositive.SelectedColor = settings.PositiveColor;
			btnNegative.SelectedColor = settings.NegativeColor;
		}

		/// <summary>
		/// Writes the current button colors into the settings object in place. It returns nothing,
		/// and nothing here persists the object further.
		/// </summary>
		public void SaveViewSettings()
		{
			if (this.Data == null)
			{
				return;
			}
			// Follows the same null chain as loading. On any null, no setting is written and the
			// button choices are dropped silently.
			if (PortfolioSettingsForm.GetChartsViewSettings<galdaLio.Portfolio.PortfolioData>(this.Data, 'ć', 323) == null)
			{
				return;
			}
			PortfolioViewHedgeHistoryDataSettings settings = RenameOptions.GetHedgeHistorySettings<PortfolioViewSettings>(PortfolioSettingsForm.GetChartsViewSettings<galdaLio.Portfolio.PortfolioData>(this.Data, '&', 98), 'ʈ', 672);
			if (settings == null)
			{
				return;
			}
			// btnSecondary and btnGrid both pass their colors through the same SetGridColors
			// helper, with different extra arguments.
			IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.SetBackgroundTopColor<PortfolioViewHedgeHistoryDataSettings>(settings, ChartStripLineStyles.GetSelectedColor<ColorPickerButton>(btnBackground, 135, '\u008C'), 466, 409);
			PortfolioCorrelationPanel.SetGridColors<PortfolioViewHedgeHistoryDataSettings>(settings, ChartStripLineStyles.GetSelectedColor<ColorPickerButton>(btnSecondary, 871, '\u036C'), 397, 'Ƭ');
			ResourceLookup.SetForegroundColor<PortfolioViewHedgeHistoryDataSettings>(settings, ChartStripLineStyles.GetSelectedColor<ColorPickerButton>(btnForeground, 718, '˅'), 'ǁ', 421);
			PortfolioCorrelationPanel.SetGridColors<PortfolioViewHedgeHistoryDataSettings>(settings, ChartStripLineStyles.GetSelectedColor<ColorPickerButton>(btnGrid, 935, 'ά'), 21, '7');
			// DisabledColor is assigned directly here, while loading reads it through a helper
			// call.
			settings.DisabledColor = ChartStripLineStyles.GetSelectedColor<ColorPickerButton>(btnDisabled, 453, 'ǎ');
			settings.AtNow = btnAtNow.SelectedColor;
			settings.UnRealized = btnUnrealized.SelectedColor;
			settings.MarkToMarket = btnMarkToMarket.SelectedColor;
			settings.CrosshairColor = btnCrosshair.SelectedColor;
			settings.PositiveColor = btnPositive.SelectedColor;
			settings.NegativeColor = btnNegative.SelectedColor;
		}

		/// <summary>
		/// Rows 1 to 11 each pair a label in column 1 with its button in column 2, and row 0 and
		/// column 0 are fixed margins of 22 and 23 pixels. The fixed rows total 22 + 11×28 = 330
		/// pixels, so in the 384-pixel panel the final percent row takes the remaining 54. Label
		/// positions follow the same rows; for example, the crosshair label in row 5 sits at y = 22
		/// + 4×28 = 134.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioColorSettingsPanel));
			layoutTable = new beeUI.beeTableLayoutPanel();
			lblBackground = new System.Windows.Forms.Label();
			lblSecondary = new System.Windows.Forms.Label();
			lblForeground = new System.Windows.Forms.Label();
			lblGrid = new System.Windows.Forms.Label();
			lblDisabled = new System.Windows.Forms.Label();
			lblAtNow = new System.Windows.Forms.Label();
			lblUnrealized = new System.Windows.Forms.Label();
			lblMarkToMarket = new System.Windows.Forms.Label();
			lblCrosshair = new System.Windows.Forms.Label();
			lblPositive = new System.Windows.Forms.Label();
			lblNegative = new System.Windows.Forms.Label();
			panelMain = new DevComponents.DotNetBar.PanelEx();
			btnBackground = new DevComponents.DotNetBar.ColorPickerButton();
			btnSecondary = new DevComponents.DotNetBar.ColorPickerButton();
			btnForeground = new DevComponents.DotNetBar.ColorPickerButton();
			btnGrid = new DevComponents.DotNetBar.ColorPickerButton();
			btnCrosshair = new DevComponents.DotNetBar.ColorPickerButton();
			btnDisabled = new DevComponents.DotNetBar.ColorPickerButton();
			btnPositive = new DevComponents.DotNetBar.ColorPickerButton();
			btnNegative = new DevComponents.DotNetBar.ColorPickerButton();
			btnAtNow = new DevComponents.DotNetBar.ColorPickerButton();
			btnUnrealized = new DevComponents.DotNetBar.ColorPickerButton();
			btnMarkToMarket = new DevComponents.DotNetBar.ColorPickerButton();
			layoutTable.SuspendLayout();
			panelMain.SuspendLayout();
			SuspendLayout();
			// layoutTable
			layoutTable.BackColor = PortfolioCorrelationPanel.MakeColor(481, 482);
			layoutTable.ColumnCount = 6;
			layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23f));
			layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70f));
			layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50f));
			layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
			layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));
			layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 33f));
			layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
			layoutTable.Controls.Add(lblBackground, 1, 1);
			layoutTable.Controls.Add(lblSecondary, 1, 2);
			layoutTable.Controls.Add(lblForeground, 1, 3);
			layoutTable.Controls.Add(lblGrid, 1, 4);
			layoutTable.Controls.Add(lblDisabled, 1, 6);
			layoutTable.Controls.Add(lblAtNow, 1, 9);
			layoutTable.Controls.Add(lblUnrealized, 1, 10);
			layoutTable.Controls.Add(lblMarkToMarket, 1, 11);
			layoutTable.Controls.Add(lblCrosshair, 1, 5);
			layoutTable.Controls.Add(lblPositive, 1, 7);
			layoutTable.Controls.Add(lblNegative, 1, 8);
			layoutTable.Controls.Add(btnBackground, 2, 1);
			layoutTable.Controls.Add(btnSecondary, 2, 2);
			layoutTable.Controls.Add(btnForeground, 2, 3);
			layoutTable.Controls.Add(btnGrid, 2, 4);
			layoutTable.Controls.Add(btnCrosshair, 2, 5);
			layoutTable.Controls.Add(btnDisabled, 2, 6);
			layoutTable.Controls.Add(btnPositive, 2, 7);
			layoutTable.Controls.Add(btnNegative, 2, 8);
			layoutTable.Controls.Add(btnAtNow, 2, 9);
			layoutTable.Controls.Add(btnUnrealized, 2, 10);
			layoutTable.Controls.Add(btnMarkToMarket, 2, 11);
			layoutTable.Dock = DockStyle.Fill;
			layoutTable.Location = new Point(0, 0);
			layoutTable.Name = AlignmentHelper.ႠႰ(typeof(AlertsPartControl.CellActionHandler), 0L, 0, 785070518);
			layoutTable.RowCount = 13;
			layoutTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
			layoutTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			layoutTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			layoutTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			layoutTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			layoutTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			layoutTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			layoutTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			layoutTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			layoutTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			layoutTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			layoutTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			layoutTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			layoutTable.Size = new Size(590, 384);
			layoutTable.TabIndex = 0;
			// lblBackground
			lblBackground.AutoSize = true;
			lblBackground.Dock = DockStyle.Fill;
			lblBackground.ImeMode = ImeMode.NoControl;
			lblBackground.Location = new Point(26, 22);
			lblBackground.Name = PortfolioView2.DecodeString(0, 3, 12, 499292588);
			lblBackground.Size = new Size(262, 28);
			lblBackground.TabIndex = 0;
			lblBackground.Text = ResourceLookup.DecodeString('\u0001', 2, typeof(SecurityBuilder.ImportJob), 1188600938);
			lblBackground.TextAlign = ContentAlignment.MiddleRight;
			// lblSecondary
			lblSecondary.AutoSize = true;
			lblSecondary.Dock = DockStyle.Fill;
			lblSecondary.ImeMode = ImeMode.NoControl;
			lblSecondary.Location = new Point(26, 50);
			lblSecondary.Name = PortfolioView2.DecodeString(6, 11, 11, 499293655);
			lblSecondary.Size = new Size(262, 28);
			lblSecondary.TabIndex = 1;
			lblSecondary.Text = AlignmentHelper.ႠႰ(typeof(AlertsPartControl.CellActionHandler), 5L, 4, 785071614);
			lblSecondary.TextAlign = ContentAlignment.MiddleRight;
			// lblForeground
			lblForeground.AutoSize = true;
			lblForeground.Dock = DockStyle.Fill;
			lblForeground.ImeMode = ImeMode.NoControl;
			lblForeground.Location = new Point(26, 78);
			lblForeground.Name = ControlTextResources.Ⴐ(typeof(PortfolioHistogramControl), 0, 1, 1164519278);
			lblForeground.Size = new Size(262, 28);
			lblForeground.TabIndex = 2;
			lblForeground.Text = ResourceLookup.DecodeString('\u0003', 3, typeof(PortfolioHistogramControl.KeySelectors), 1188601244);
			lblForeground.TextAlign = ContentAlignment.MiddleRight;
			// lblGrid
			lblGrid.AutoSize = true;
			lblGrid.Dock = DockStyle.Fill;
			lblGrid.ImeMode = ImeMode.NoControl;
			lblGrid.Location = new Point(26, 106);
			lblGrid.Name = BloombergRateRow.DecodeString(1526010987, null, 7, typeof(ControlTextResources));
			lblGrid.Size = new Size(262, 28);
			lblGrid.TabIndex = 3;
			lblGrid.Text = PortfolioView2.DecodeString(2, 0, 2, 499291563);
			lblGrid.TextAlign = ContentAlignment.MiddleRight;
			// lblDisabled
			lblDisabled.AutoSize = true;
			lblDisabled.Dock = DockStyle.Fill;
			lblDisabled.ImeMode = ImeMode.NoControl;
			lblDisabled.Location = new Point(26, 162);
			lblDisabled.Name = PortfolioView2.DecodeString(3, 15, 14, 499293662);
			lblDisabled.Size = new Size(262, 28);
			lblDisabled.TabIndex = 4;
			lblDisabled.Text = IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494299518, null, '\u00AD', 6);
			lblDisabled.TextAlign = ContentAlignment.MiddleRight;
			// lblAtNow
			lblAtNow.AutoSize = true;
			lblAtNow.Dock = DockStyle.Fill;
			lblAtNow.ImeMode = ImeMode.NoControl;
			lblAtNow.Location = new Point(26, 246);
			lblAtNow.Name = PortfolioChartControl2.DecodeString(1773931708, 2, '·', null);
			lblAtNow.Size = new Size(262, 28);
			lblAtNow.TabIndex = 5;
			lblAtNow.Text = ControlTextResources.Ⴅ(512694454, 2L, 24, 1);
			lblAtNow.TextAlign = ContentAlignment.MiddleRight;
			// lblUnrealized
			lblUnrealized.AutoSize = true;
			lblUnrealized.Dock = DockStyle.Fill;
			lblUnrealized.ImeMode = ImeMode.NoControl;
			lblUnrealized.Location = new Point(26, 274);
			lblUnrealized.Name = IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494299976, null, '\u009D', 0);
			lblUnrealized.Size = new Size(262, 28);
			lblUnrealized.TabIndex = 6;
			lblUnrealized.Text = PortfolioView2.DecodeString(1, 11, 3, 499293511);
			lblUnrealized.TextAlign = ContentAlignment.MiddleRight;
			// lblMarkToMarket
			lblMarkToMarket.AutoSize = true;
			lblMarkToMarket.Dock = DockStyle.Fill;
			lblMarkToMarket.ImeMode = ImeMode.NoControl;
			lblMarkToMarket.Location = new Point(26, 302);
			lblMarkToMarket.Name = ControlTextResources.Ⴅ(512694304, 1L, 13, 2);
			lblMarkToMarket.Size = new Size(262, 28);
			lblMarkToMarket.TabIndex = 9;
			lblMarkToMarket.Text = PortfolioView2.DecodeString(3, 5, 11, 499293654);
			lblMarkToMarket.TextAlign = ContentAlignment.MiddleRight;
			// lblCrosshair
			lblCrosshair.AutoSize = true;
			lblCrosshair.Dock = DockStyle.Fill;
			lblCrosshair.Location = new Point(26, 134);
			lblCrosshair.Name = PortfolioView2.DecodeString(5, 3, 6, 499293830);
			lblCrosshair.Size = new Size(262, 28);
			lblCrosshair.TabIndex = 25;
			lblCrosshair.Text = PortfolioView2.DecodeString(2, 8, 9, 499291564);
			lblCrosshair.TextAlign = ContentAlignment.MiddleRight;
			// lblPositive
			lblPositive.AutoSize = true;
			lblPositive.Dock = DockStyle.Fill;
			lblPositive.Location = new Point(26, 190);
			lblPositive.Name = HistogramSettingsControl.DecryptString(12, 8, 388007043);
			lblPositive.Size = new Size(262, 28);
			lblPositive.TabIndex = 26;
			lblPositive.Text = ResourceLookup.DecodeString('\u0097', 2, typeof(PortfolioHistogramControl), 1188601500);
			lblPositive.TextAlign = ContentAlignment.MiddleRight;
			// lblNegative
			lblNegative.AutoSize = true;
			lblNegative.Dock = DockStyle.Fill;
			lblNegative.Location = new Point(26, 218);
			lblNegative.Name = PortfolioChartControl2.DecodeString(1773931964, 0, '\u0012', null);
			lblNegative.Size = new Size(262, 28);
			lblNegative.TabIndex = 27;
			lblNegative.Text = ControlTextResources.Ⴅ(512696132, 5L, 2, 3);
			lblNegative.TextAlign = ContentAlignment.MiddleRight;
			// panelMain
			panelMain.CanvasColor = Color.Empty;
			panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelMain.Controls.Add(layoutTable);
			panelMain.DisabledBackColor = Color.Empty;
			panelMain.Dock = DockStyle.Fill;
			panelMain.Location = new Point(0, 0);
			panelMain.Name = PortfolioView2.DecodeString(5, 15, 7, 499293827);
			panelMain.Size = new Size(590, 384);
			panelMain.Style.Alignment = StringAlignment.Center;
			panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelMain.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panelMain.Style.Border = eBorderType.SingleLine;
			panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelMain.Style.GradientAngle = 90;
			panelMain.TabIndex = 111;
			// btnBackground
			btnBackground.AccessibleRole = AccessibleRole.PushButton;
			btnBackground.Dock = DockStyle.Fill;
			btnBackground.Image = (Image)resources.GetObject(PortfolioChartControl2.DecodeString(1773931436, 8, 'T', null));
			btnBackground.Location = new Point(294, 25);
			btnBackground.Name = AlignmentHelper.ႠႰ(typeof(AlertsPartControl.AlertGridPanel.ItemHolder13), 0L, 3, 785070696);
			btnBackground.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			btnBackground.Size = new Size(44, 22);
			btnBackground.Style = eDotNetBarStyle.StyleManagerControlled;
			btnBackground.TabIndex = 10;
			// btnSecondary
			btnSecondary.AccessibleRole = AccessibleRole.PushButton;
			btnSecondary.Dock = DockStyle.Fill;
			btnSecondary.Image = (Image)resources.GetObject(AlignmentHelper.ႠႰ(typeof(AnalysisChartControl), 10L, 1, 785071520));
			btnSecondary.Location = new Point(294, 53);
			btnSecondary.Name = ResourceLookup.DecodeString('\u0096', 7, typeof(ChartDashboardControl.ItemKind), 1188599089);
			btnSecondary.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			btnSecondary.Size = new Size(44, 22);
			btnSecondary.Style = eDotNetBarStyle.StyleManagerControlled;
			btnSecondary.TabIndex = 20;
			// btnForeground
			btnForeground.AccessibleRole = AccessibleRole.PushButton;
			btnForeground.Dock = DockStyle.Fill;
			btnForeground.Image = (Image)resources.GetObject(HistogramSettingsControl.DecryptString(13, 5, 388006250));
			btnForeground.Location = new Point(294, 81);
			btnForeground.Name = PortfolioChartControl2.DecodeString(1773931803, 5, 'l', null);
			btnForeground.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			btnForeground.Size = new Size(44, 22);
			btnForeground.Style = eDotNetBarStyle.StyleManagerControlled;
			btnForeground.TabIndex = 30;
			// btnGrid
			btnGrid.AccessibleRole = AccessibleRole.PushButton;
			btnGrid.Dock = DockStyle.Fill;
			btnGrid.Image = (Image)resources.GetObject(HistogramSettingsControl.DecryptString(12, 7, 388006595));
			btnGrid.Location = new Point(294, 109);
			btnGrid.Name = SecurityBuilder.BuildLookupText(998338341, 4, 6);
			btnGrid.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			btnGrid.Size = new Size(44, 22);
			btnGrid.Style = eDotNetBarStyle.StyleManagerControlled;
			btnGrid.TabIndex = 40;
			// btnCrosshair
			btnCrosshair.AccessibleRole = AccessibleRole.PushButton;
			btnCrosshair.Dock = DockStyle.Fill;
			btnCrosshair.Image = (Image)resources.GetObject(AlignmentHelper.ႠႰ(typeof(ExposureChartControl.DelegateCache), 13L, 1, 785071157));
			btnCrosshair.Location = new Point(294, 137);
			btnCrosshair.Name = PortfolioChartControl2.DecodeString(1773931540, 3, 'ò', null);
			btnCrosshair.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			btnCrosshair.Size = new Size(44, 22);
			btnCrosshair.Style = eDotNetBarStyle.StyleManagerControlled;
			btnCrosshair.TabIndex = 50;
			// btnDisabled
			btnDisabled.AccessibleRole = AccessibleRole.PushButton;
			btnDisabled.Dock = DockStyle.Fill;
			btnDisabled.Image = (Image)resources.GetObject(IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494298834, null, 'B', 1));
			btnDisabled.Location = new Point(294, 165);
			btnDisabled.Name = HistogramSettingsControl.DecryptString(0, 4, 388007303);
			btnDisabled.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			btnDisabled.Size = new Size(44, 22);
			btnDisabled.Style = eDotNetBarStyle.StyleManagerControlled;
			btnDisabled.TabIndex = 60;
			// btnPositive
			btnPositive.AccessibleRole = AccessibleRole.PushButton;
			btnPositive.Dock = DockStyle.Fill;
			btnPositive.Image = (Image)resources.GetObject(SecurityBuilder.BuildLookupText(998336317, 3, 13));
			btnPositive.Location = new Point(294, 193);
			btnPositive.Name = BloombergRateRow.DecodeString(1526011133, null, 1, typeof(PortfolioView2));
			btnPositive.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			btnPositive.Size = new Size(44, 22);
			btnPositive.Style = eDotNetBarStyle.StyleManagerControlled;
			btnPositive.TabIndex = 70;
			// btnNegative
			btnNegative.AccessibleRole = AccessibleRole.PushButton;
			btnNegative.Dock = DockStyle.Fill;
			btnNegative.Image = (Image)resources.GetObject(SecurityBuilder.BuildLookupText(998336200, 3, 13));
			btnNegative.Location = new Point(294, 221);
			btnNegative.Name = AlignmentHelper.ႠႰ(typeof(PortfolioView3.StrategyKeySelectors), 2L, 3, 785070628);
			btnNegative.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			btnNegative.Size = new Size(44, 22);
			btnNegative.Style = eDotNetBarStyle.StyleManagerControlled;
			btnNegative.TabIndex = 80;
			// btnAtNow
			btnAtNow.AccessibleRole = AccessibleRole.PushButton;
			btnAtNow.Dock = DockStyle.Fill;
			btnAtNow.Image = (Image)resources.GetObject(HistogramSettingsControl.DecryptString(6, 5, 388006567));
			btnAtNow.Location = new Point(294, 249);
			btnAtNow.Name = ControlTextResources.Ⴐ(typeof(AlertsPartControl.AlertGridPanel.ItemHolder14), 14, 0, 1164518602);
			btnAtNow.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			btnAtNow.Size = new Size(44, 22);
			btnAtNow.Style = eDotNetBarStyle.StyleManagerControlled;
			btnAtNow.TabIndex = 90;
			// btnUnrealized
			btnUnrealized.AccessibleRole = AccessibleRole.PushButton;
			btnUnrealized.Dock = DockStyle.Fill;
			btnUnrealized.Image = (Image)resources.GetObject(SecurityBuilder.BuildLookupText(998338114, 0, 3));
			btnUnrealized.Location = new Point(294, 277);
			btnUnrealized.Name = SecurityBuilder.BuildLookupText(998338139, 4, 0);
			btnUnrealized.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			btnUnrealized.Size = new Size(44, 22);
			btnUnrealized.Style = eDotNetBarStyle.StyleManagerControlled;
			btnUnrealized.TabIndex = 100;
			// btnMarkToMarket
			btnMarkToMarket.AccessibleRole = AccessibleRole.PushButton;
			btnMarkToMarket.Dock = DockStyle.Fill;
			btnMarkToMarket.Image = (Image)resources.GetObject(HistogramSettingsControl.DecryptString(7, 8, 388006229));
			btnMarkToMarket.Location = new Point(294, 305);
			btnMarkToMarket.Name = ResourceLookup.DecodeString('\u0089', 5, typeof(AlertsPartControl.AlertGridPanel.ItemHolder11), 1188599244);
			btnMarkToMarket.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			btnMarkToMarket.Size = new Size(44, 22);
			btnMarkToMarket.Style = eDotNetBarStyle.StyleManagerControlled;
			btnMarkToMarket.TabIndex = 110;
			// PortfolioColorSettingsPanel
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(panelMain);
			this.DoubleBuffered = true;
			this.Font = new Font(PortfolioChartControl2.DecodeString(1773931821, 5, '4', null), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Name = ResourceLookup.DecodeString('Ï', 7, typeof(IxroLio.Portfolio.Import.GallalorImport.ႠႠႣ), 1188601483);
			base.Size = new Size(590, 384);
			layoutTable.ResumeLayout(false);
			layoutTable.PerformLayout();
			panelMain.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
