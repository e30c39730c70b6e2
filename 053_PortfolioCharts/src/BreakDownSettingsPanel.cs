/*
 * A user control for editing twelve colors held in a portfolio's breakdown view settings.
 * LoadSettings copies each color from the settings object into its color picker button, and
 * SaveSettings writes the picker selections back into that same object. Both methods reach the
 * settings the same way: portfolio data, then its view settings, then the breakdown settings.
 * Either method returns quietly if any step yields null or an object of the wrong type. Loading
 * happens in the constructor and on every assignment to Portfolio, while saving happens only when
 * the host calls SaveSettings, so picker edits stay local until then.
 */
using galdaLio.Portfolio;
using beeUI;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
	/// <summary>
	/// Sealed, so the protected field below behaves like a private one.
	/// </summary>
	internal sealed class BreakDownSettingsPanel : global::System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Source and target of every load and save; null disables both directions.
		/// </summary>
		protected global::galdaLio.Portfolio.PortfolioData portfolioData;

		/// <summary>
		/// Disposed together with the control in Dispose.
		/// </summary>
		private global::System.ComponentModel.IContainer components;

		private global::beeUI.beeTableLayoutPanel tableLayoutPanelMain;

		private global::DevComponents.DotNetBar.PanelEx panelEx;

		private global::System.Windows.Forms.Label label1;

		private global::System.Windows.Forms.Label label2;

		private global::System.Windows.Forms.Label label3;

		private global::System.Windows.Forms.Label label4;

		private global::System.Windows.Forms.Label label5;

		private global::System.Windows.Forms.Label label6;

		private global::System.Windows.Forms.Label label7;

		private global::System.Windows.Forms.Label label8;

		private global::System.Windows.Forms.Label label9;

		private global::System.Windows.Forms.Label label10;

		private global::System.Windows.Forms.Label label11;

		private global::System.Windows.Forms.Label label12;

		/// <summary>
		/// The first five pickers are filled and read through static helper calls in other classes
		/// rather than through named properties on the settings object.
		/// </summary>
		private global::DevComponents.DotNetBar.ColorPickerButton colorPickerButton1;

		private global::DevComponents.DotNetBar.ColorPickerButton colorPickerButton2;

		private global::DevComponents.DotNetBar.ColorPickerButton colorPickerButton3;

		private global::DevComponents.DotNetBar.ColorPickerButton colorPickerButton4;

		private global::DevComponents.DotNetBar.ColorPickerButton colorPickerButton5;

		/// <summary>
		/// These seven pickers map one-to-one onto the named color properties of
		/// PortfolioViewBreakDownSettings.
		/// </summary>
		private global::DevComponents.DotNetBar.ColorPickerButton colorPickerOptionsIncome;

		private global::DevComponents.DotNetBar.ColorPickerButton colorPickerUnderlyingsOutcome;

		private global::DevComponents.DotNetBar.ColorPickerButton colorPickerOptionsOutcome;

		private global::DevComponents.DotNetBar.ColorPickerButton colorPickerUnderlyingsMarkToMarket;

		private global::DevComponents.DotNetBar.ColorPickerButton colorPickerOptionsMarkToMarket;

		private global::DevComponents.DotNetBar.ColorPickerButton colorPickerAvailable;

		private global::DevComponents.DotNetBar.ColorPickerButton colorPickerNegative;

		/// <summary>
		/// Hidden from the designer so a design surface never serializes or edits the portfolio
		/// object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public global::galdaLio.Portfolio.PortfolioData Portfolio
		{
			get
			{
				return this.portfolioData;
			}
			set
			{
				// Assigning a portfolio, even the same one, reloads every picker and discards
				// selections that were not yet saved.
				this.portfolioData = value;
				this.LoadSettings();
			}
		}

		public BreakDownSettingsPanel(global::galdaLio.Portfolio.PortfolioData data)
		{
			// Must run first: the pickers LoadSettings writes to are created here.
			this.InitializeComponent();
			this.portfolioData = data;
			this.LoadSettings();
		}

		/// <summary>
		/// Clears the portfolio reference as well as disposing the child components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
					this.components = null;
				}
				this.portfolioData = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Pushes colors from the model into the pickers. It never creates missing settings, so
		/// pickers keep their previous colors when the guards below stop early.
		/// </summary>
		private void LoadSettings()
		{
			if (this.portfolioData == null)
			{
				return;
			}
			// The view settings are fetched once for this check and again for the real lookup
			// below.
			if (StrategyHedgeForm.GetViewSettings(this.portfolioData, 773, 821) == null)
			{
				return;
			}
			object obj = PortfolioChartControl2.GetBreakDownSettings(StrategyHedgeForm.GetViewSettings(this.portfolioData, 458, 506), 250, 210);
			// A null result also fails this type test, so a null value and a wrong type both end
			// the load here.
			if (!(obj is global::galdaLio.Portfolio.PortfolioViewBreakDownSettings))
			{
				return;
			}
			// The first five colors come from helper calls that take the settings plus two extra
			// arguments. Their row-to-property pairing is defined in those helpers, so keep the
			// load and save lists in the same order.
			this.colorPickerButton1.SelectedColor = HedgeSettingsControl.GetBreakDownColor((global::galdaLio.Portfolio.PortfolioViewBreakDownSettings)obj, '\u00C2', 153);
			this.colorPickerButton2.SelectedColor = ChartTextHelper.ႤႳ(obj as global::galdaLio.Portfolio.PortfolioViewBreakDownSettings, 243, 251);
			this.colorPickerButton3.SelectedColor = BloombergRatesRow.GetForegroundColor((global::galdaLio.Portfolio.PortfolioViewBreakDownSettings)obj, 519, 632);
			this.colorPickerButton4.SelectedColor = HedgeSettingsControl.GetBreakDownColor((global::galdaLio.Portfolio.PortfolioViewBreakDownSettings)obj, '\u01A6', 508);
			this.colorPickerButton5.SelectedColor = ChartTextHelper.ႤႳ(obj as global::galdaLio.Portfolio.PortfolioViewBreakDownSettings, 620, 618);
			// The remaining pickers copy the properties directly; the cast cannot fail after the
			// type check above.
			this.colorPickerOptionsIncome.SelectedColor = ((global::galdaLio.Portfolio.PortfolioViewBreakDownSettings)obj).OptionsIncomeColor;
			this.colorPickerUnderlyingsOutcome.SelectedColor = ((global::galdaLio.Portfolio.PortfolioViewBreakDownSettings)obj).UnderlyingsOutcomeColor;
			this.colorPickerOptionsOutcome.SelectedColor = ((global::galdaLio.Portfolio.PortfolioViewBreakDownSettings)obj).OptionsOutcomeColor;
			this.colorPickerUnderlyingsMarkToMarket.SelectedColor = (obj as global::galdaLio.Portfolio.PortfolioViewBreakDownSettings).UnderlyingsMarkToMarketColor;
			this.colorPickerOptionsMarkToMarket.SelectedColor = ((global::galdaLio.Portfolio.PortfolioViewBreakDownSettings)obj).OptionsMarkToMarketColor;
			this.colorPickerAvailable.SelectedColor = ((global::galdaLio.Portfolio.PortfolioViewBreakDownSettings)obj).AvailableColor;
			this.colorPickerNegative.SelectedColor = (obj as global::galdaLio.Portfolio.PortfolioViewBreakDownSettings).NegativeColor;
		}

		/// <summary>
		/// Writes every picker's current color into the existing breakdown settings object,
		/// mirroring LoadSettings with the same three early exits. It persists nothing further
		/// itself.
		/// </summary>
		public void SaveSettings()
		{
			bool flag = this.portfolioData == null;
			if (!flag)
			{
				bool flag2 = StrategyHedgeForm.GetViewSettings(this.portfolioData, 237, 221) == null;
				if (!flag2)
				{
					object obj = PortfolioChartControl2.GetBreakDownSettings(StrategyHedgeForm.GetViewSettings(this.portfolioData, 225, 209), 513, 553);
					bool flag3 = !(obj is global::galdaLio.Portfolio.PortfolioViewBreakDownSettings);
					if (!flag3)
					{
						// Each helper pairs with a getter used in LoadSettings for the same
						// picker, in the same order.
						KeyHelpers.SetBackgroundTopColor(obj as global::galdaLio.Portfolio.PortfolioViewBreakDownSettings, this.colorPickerButton1.SelectedColor, 671, '\u02A6');
						global::IxroLio.Portfolio.Resources.Import.SetBackgroundBottomColor((global::galdaLio.Portfolio.PortfolioViewBreakDownSettings)obj, this.colorPickerButton2.SelectedColor, 599, 594);
						PortfolioAnalysisControl2.SetForegroundColor(obj as global::galdaLio.Portfolio.PortfolioViewBreakDownSettings, this.colorPickerButton3.SelectedColor, '\u0320', 813);
						KeyHelpers.SetGridColor(obj as global::galdaLio.Portfolio.PortfolioViewBreakDownSettings, this.colorPickerButton4.SelectedColor, '\u0149', 328);
						ctlCommitmentPieChart.SetUnderlyingsIncomeColor(obj as global::galdaLio.Portfolio.PortfolioViewBreakDownSettings, this.colorPickerButton5.SelectedColor, '\u022F', 515);
						((global::galdaLio.Portfolio.PortfolioViewBreakDownSettings)obj).OptionsIncomeColor = this.colorPickerOptionsIncome.SelectedColor;
						(obj as global::galdaLio.Portfolio.PortfolioViewBreakDownSettings).UnderlyingsOutcomeColor = this.colorPickerUnderlyingsOutcome.SelectedColor;
						((global::galdaLio.Portfolio.PortfolioViewBreakDownSettings)obj).OptionsOutcomeColor = this.colorPickerOptionsOutcome.SelectedColor;
						(obj as global::galdaLio.Portfolio.PortfolioViewBreakDownSettings).UnderlyingsMarkToMarketColor = this.colorPickerUnderlyingsMarkToMarket.SelectedColor;
						(obj as global::galdaLio.Portfolio.PortfolioViewBreakDownSettings).OptionsMarkToMarketColor = this.colorPickerOptionsMarkToMarket.SelectedColor;
						(obj as global::galdaLio.Portfolio.PortfolioViewBreakDownSettings).AvailableColor = this.colorPickerAvailable.SelectedColor;
						((global::galdaLio.Portfolio.PortfolioViewBreakDownSettings)obj).NegativeColor = this.colorPickerNegative.SelectedColor;
					}
				}
			}
		}

		/// <summary>
		/// Builds a grid with a 20-pixel top row, twelve 26-pixel rows and a final row that takes
		/// the rest. Each row holds a label in column 1 and its picker in column 2, with picker tab
		/// indexes stepping by 10 from 10 to 120.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(global::PortfolioCharts.BreakDownSettingsPanel));
			this.tableLayoutPanelMain = new global::beeUI.beeTableLayoutPanel();
			this.label1 = new global::System.Windows.Forms.Label();
			this.label2 = new global::System.Windows.Forms.Label();
			this.label3 = new global::System.Windows.Forms.Label();
			this.label4 = new global::System.Windows.Forms.Label();
			this.label5 = new global::System.Windows.Forms.Label();
			this.label6 = new global::System.Windows.Forms.Label();
			this.label7 = new global::System.Windows.Forms.Label();
			this.label8 = new global::System.Windows.Forms.Label();
			this.label9 = new global::System.Windows.Forms.Label();
			this.label10 = new global::System.Windows.Forms.Label();
			this.label11 = new global::System.Windows.Forms.Label();
			this.label12 = new global::System.Windows.Forms.Label();
			this.panelEx = new global::DevComponents.DotNetBar.PanelEx();
			this.colorPickerButton1 = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerButton2 = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerButton3 = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerButton4 = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerButton5 = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerOptionsIncome = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerUnderlyingsOutcome = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerOptionsOutcome = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerUnderlyingsMarkToMarket = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerOptionsMarkToMarket = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerAvailable = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerNegative = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.tableLayoutPanelMain.SuspendLayout();
			this.panelEx.SuspendLayout();
			base.SuspendLayout();
			this.tableLayoutPanelMain.BackColor = PortfolioChartControl3.PickColor(710, 724);
			this.tableLayoutPanelMain.ColumnCount = 5;
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70f));
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50f));
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanelMain.Controls.Add(this.label1, 1, 1);
			this.tableLayoutPanelMain.Controls.Add(this.label2, 1, 2);
			this.tableLayoutPanelMain.Controls.Add(this.label3, 1, 3);
			this.tableLayoutPanelMain.Controls.Add(this.label4, 1, 4);
			this.tableLayoutPanelMain.Controls.Add(this.label5, 1, 5);
			this.tableLayoutPanelMain.Controls.Add(this.label6, 1, 6);
			this.tableLayoutPanelMain.Controls.Add(this.label7, 1, 7);
			this.tableLayoutPanelMain.Controls.Add(this.label8, 1, 8);
			this.tableLayoutPanelMain.Controls.Add(this.label9, 1, 9);
			this.tableLayoutPanelMain.Controls.Add(this.label10, 1, 10);
			this.tableLayoutPanelMain.Controls.Add(this.label11, 1, 11);
			this.tableLayoutPanelMain.Controls.Add(this.label12, 1, 12);
			this.tableLayoutPanelMain.Controls.Add(this.colorPickerButton1, 2, 1);
			this.tableLayoutPanelMain.Controls.Add(this.colorPickerButton2, 2, 2);
			this.tableLayoutPanelMain.Controls.Add(this.colorPickerButton3, 2, 3);
			this.tableLayoutPanelMain.Controls.Add(this.colorPickerButton4, 2, 4);
			this.tableLayoutPanelMain.Controls.Add(this.colorPickerButton5, 2, 5);
			this.tableLayoutPanelMain.Controls.Add(this.colorPickerOptionsIncome, 2, 6);
			this.tableLayoutPanelMain.Controls.Add(this.colorPickerUnderlyingsOutcome, 2, 7);
			this.tableLayoutPanelMain.Controls.Add(this.colorPickerOptionsOutcome, 2, 8);
			this.tableLayoutPanelMain.Controls.Add(this.colorPickerUnderlyingsMarkToMarket, 2, 9);
			this.tableLayoutPanelMain.Controls.Add(this.colorPickerOptionsMarkToMarket, 2, 10);
			this.tableLayoutPanelMain.Controls.Add(this.colorPickerAvailable, 2, 11);
			this.tableLayoutPanelMain.Controls.Add(this.colorPickerNegative, 2, 12);
			this.tableLayoutPanelMain.Dock = DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new Point(0, 0);
			this.tableLayoutPanelMain.Name = "TableLayoutPanelMain";
			this.tableLayoutPanelMain.RowCount = 14;
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanelMain.Size = new Size(533, 384);
			this.tableLayoutPanelMain.TabIndex = 0;
			this.label1.AutoSize = true;
			this.label1.Dock = DockStyle.Fill;
			this.label1.Location = new Point(23, 20);
			this.label1.Name = "label1";
			this.label1.Size = new Size(248, 26);
			this.label1.TabIndex = 0;
			this.label1.Text = "";
			this.label1.TextAlign = ContentAlignment.MiddleRight;
			this.label2.AutoSize = true;
			this.label2.Dock = DockStyle.Fill;
			this.label2.Location = new Point(23, 46);
			this.label2.Name = "label2";
			this.label2.Size = new Size(248, 26);
			this.label2.TabIndex = 1;
			this.label2.Text = "";
			this.label2.TextAlign = ContentAlignment.MiddleRight;
			this.label3.AutoSize = true;
			this.label3.Dock = DockStyle.Fill;
			this.label3.Location = new Point(23, 72);
			this.label3.Name = "label3";
			this.label3.Size = new Size(248, 26);
			this.label3.TabIndex = 2;
			this.label3.Text = "";
			this.label3.TextAlign = ContentAlignment.MiddleRight;
			this.label4.AutoSize = true;
			this.label4.Dock = DockStyle.Fill;
			this.label4.Location = new Point(23, 98);
			this.label4.Name = "label4";
			this.label4.Size = new Size(248, 26);
			this.label4.TabIndex = 3;
			this.label4.Text = "";
			this.label4.TextAlign = ContentAlignment.MiddleRight;
			this.label5.AutoSize = true;
			this.label5.Dock = DockStyle.Fill;
			this.label5.Location = new Point(23, 124);
			this.label5.Name = "label5";
			this.label5.Size = new Size(248, 26);
			this.label5.TabIndex = 4;
			this.label5.Text = "";
			this.label5.TextAlign = ContentAlignment.MiddleRight;
			this.label6.AutoSize = true;
			this.label6.Dock = DockStyle.Fill;
			this.label6.Location = new Point(23, 150);
			this.label6.Name = "label6";
			this.label6.Size = new Size(248, 26);
			this.label6.TabIndex = 5;
			this.label6.Text = "";
			this.label6.TextAlign = ContentAlignment.MiddleRight;
			this.label7.AutoSize = true;
			this.label7.Dock = DockStyle.Fill;
			this.label7.Location = new Point(23, 176);
			this.label7.Name = "label7";
			this.label7.Size = new Size(248, 26);
			this.label7.TabIndex = 6;
			this.label7.Text = "";
			this.label7.TextAlign = ContentAlignment.MiddleRight;
			this.label8.AutoSize = true;
			this.label8.Dock = DockStyle.Fill;
			this.label8.Location = new Point(23, 202);
			this.label8.Name = "label8";
			this.label8.Size = new Size(248, 26);
			this.label8.TabIndex = 7;
			this.label8.Text = "";
			this.label8.TextAlign = ContentAlignment.MiddleRight;
			this.label9.AutoSize = true;
			this.label9.Dock = DockStyle.Fill;
			this.label9.Location = new Point(23, 228);
			this.label9.Name = "label9";
			this.label9.Size = new Size(248, 26);
			this.label9.TabIndex = 8;
			this.label9.Text = "";
			this.label9.TextAlign = ContentAlignment.MiddleRight;
			this.label10.AutoSize = true;
			this.label10.Dock = DockStyle.Fill;
			this.label10.Location = new Point(23, 254);
			this.label10.Name = "label10";
			this.label10.Size = new Size(248, 26);
			this.label10.TabIndex = 9;
			this.label10.Text = "";
			this.label10.TextAlign = ContentAlignment.MiddleRight;
			this.label11.AutoSize = true;
			this.label11.Dock = DockStyle.Fill;
			this.label11.Location = new Point(23, 280);
			this.label11.Name = "label11";
			this.label11.Size = new Size(248, 26);
			this.label11.TabIndex = 10;
			this.label11.Text = "";
			this.label11.TextAlign = ContentAlignment.MiddleRight;
			this.label12.AutoSize = true;
			this.label12.Dock = DockStyle.Fill;
			this.label12.Location = new Point(23, 306);
			this.label12.Name = "label12";
			this.label12.Size = new Size(248, 26);
			this.label12.TabIndex = 11;
			this.label12.Text = "";
			this.label12.TextAlign = ContentAlignment.MiddleRight;
			this.panelEx.CanvasColor = Color.Empty;
			this.panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx.Controls.Add(this.tableLayoutPanelMain);
			this.panelEx.DisabledBackColor = Color.Empty;
			this.panelEx.Dock = DockStyle.Fill;
			this.panelEx.Location = new Point(0, 0);
			this.panelEx.Name = "panelEx";
			this.panelEx.Size = new Size(533, 384);
			this.panelEx.Style.Alignment = StringAlignment.Center;
			this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panelEx.Style.Border = eBorderType.SingleLine;
			this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx.Style.GradientAngle = 90;
			this.panelEx.TabIndex = 24;
			this.colorPickerButton1.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButton1.Dock = DockStyle.Fill;
			this.colorPickerButton1.Image = (Image)componentResourceManager.GetObject("colorPickerButton1.Image");
			this.colorPickerButton1.Location = new Point(277, 23);
			this.colorPickerButton1.Name = "colorPickerButton1";
			this.colorPickerButton1.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.colorPickerButton1.Size = new Size(44, 20);
			this.colorPickerButton1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.colorPickerButton1.TabIndex = 10;
			this.colorPickerButton2.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButton2.Dock = DockStyle.Fill;
			this.colorPickerButton2.Image = (Image)componentResourceManager.GetObject("colorPickerButton2.Image");
			this.colorPickerButton2.Location = new Point(277, 49);
			this.colorPickerButton2.Name = "colorPickerButton2";
			this.colorPickerButton2.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.colorPickerButton2.Size = new Size(44, 20);
			this.colorPickerButton2.Style = eDotNetBarStyle.StyleManagerControlled;
			this.colorPickerButton2.TabIndex = 20;
			this.colorPickerButton3.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButton3.Dock = DockStyle.Fill;
			this.colorPickerButton3.Image = (Image)componentResourceManager.GetObject("colorPickerButton3.Image");
			this.colorPickerButton3.Location = new Point(277, 75);
			this.colorPickerButton3.Name = "colorPickerButton3";
			this.colorPickerButton3.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.colorPickerButton3.Size = new Size(44, 20);
			this.colorPickerButton3.Style = eDotNetBarStyle.StyleManagerControlled;
			this.colorPickerButton3.TabIndex = 30;
			this.colorPickerButton4.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButton4.Dock = DockStyle.Fill;
			this.colorPickerButton4.Image = (Image)componentResourceManager.GetObject("colorPickerButton4.Image");
			this.colorPickerButton4.Location = new Point(277, 101);
			this.colorPickerButton4.Name = "colorPickerButton4";
			this.colorPickerButton4.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.colorPickerButton4.Size = new Size(44, 20);
			this.colorPickerButton4.Style = eDotNetBarStyle.StyleManagerControlled;
			this.colorPickerButton4.TabIndex = 40;
			this.colorPickerButton5.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButton5.Dock = DockStyle.Fill;
			this.colorPickerButton5.Image = (Image)componentResourceManager.GetObject("colorPickerButton5.Image");
			this.colorPickerButton5.Location = new Point(277, 127);
			this.colorPickerButton5.Name = "colorPickerButton5";
			this.colorPickerButton5.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.colorPickerButton5.Size = new Size(44, 20);
			this.colorPickerButton5.Style = eDotNetBarStyle.StyleManagerControlled;
			this.colorPickerButton5.TabIndex = 50;
			this.colorPickerOptionsIncome.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerOptionsIncome.Dock = DockStyle.Fill;
			this.colorPickerOptionsIncome.Image = (Image)componentResourceManager.GetObject("colorPickerOptionsIncome.Image");
			this.colorPickerOptionsIncome.Location = new Point(277, 153);
			this.colorPickerOptionsIncome.Name = "colorPickerOptionsIncome";
			this.colorPickerOptionsIncome.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.colorPickerOptionsIncome.Size = new Size(44, 20);
			this.colorPickerOptionsIncome.Style = eDotNetBarStyle.StyleManagerControlled;
			this.colorPickerOptionsIncome.TabIndex = 60;
			this.colorPickerUnderlyingsOutcome.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerUnderlyingsOutcome.Dock = DockStyle.Fill;
			this.colorPickerUnderlyingsOutcome.Image = (Image)componentResourceManager.GetObject("colorPickerUnderlyingsOutcome.Image");
			this.colorPickerUnderlyingsOutcome.Location = new Point(277, 179);
			this.colorPickerUnderlyingsOutcome.Name = "colorPickerUnderlyingsOutcome";
			this.colorPickerUnderlyingsOutcome.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.colorPickerUnderlyingsOutcome.Size = new Size(44, 20);
			this.colorPickerUnderlyingsOutcome.Style = eDotNetBarStyle.StyleManagerControlled;
			this.colorPickerUnderlyingsOutcome.TabIndex = 70;
			this.colorPickerOptionsOutcome.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerOptionsOutcome.Dock = DockStyle.Fill;
			this.colorPickerOptionsOutcome.Image = (Image)componentResourceManager.GetObject("colorPickerOptionsOutcome.Image");
			this.colorPickerOptionsOutcome.Location = new Point(277, 205);
			this.colorPickerOptionsOutcome.Name = "colorPickerOptionsOutcome";
			this.colorPickerOptionsOutcome.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.colorPickerOptionsOutcome.Size = new Size(44, 20);
			this.colorPickerOptionsOutcome.Style = eDotNetBarStyle.StyleManagerControlled;
			this.colorPickerOptionsOutcome.TabIndex = 80;
			this.colorPickerUnderlyingsMarkToMarket.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerUnderlyingsMarkToMarket.Dock = DockStyle.Fill;
			this.colorPickerUnderlyingsMarkToMarket.Image = (Image)componentResourceManager.GetObject("colorPickerUnderlyingsMarkToMarket.Image");
			this.colorPickerUnderlyingsMarkToMarket.Location = new Point(277, 231);
			this.colorPickerUnderlyingsMarkToMarket.Name = "colorPickerUnderlyingsMarkToMarket";
			this.colorPickerUnderlyingsMarkToMarket.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.colorPickerUnderlyingsMarkToMarket.Size = new Size(44, 20);
			this.colorPickerUnderlyingsMarkToMarket.Style = eDotNetBarStyle.StyleManagerControlled;
			this.colorPickerUnderlyingsMarkToMarket.TabIndex = 90;
			this.colorPickerOptionsMarkToMarket.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerOptionsMarkToMarket.Dock = DockStyle.Fill;
			this.colorPickerOptionsMarkToMarket.Image = (Image)componentResourceManager.GetObject("colorPickerOptionsMarkToMarket.Image");
			this.colorPickerOptionsMarkToMarket.Location = new Point(277, 257);
			this.colorPickerOptionsMarkToMarket.Name = "colorPickerOptionsMarkToMarket";
			this.colorPickerOptionsMarkToMarket.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.colorPickerOptionsMarkToMarket.Size = new Size(44, 20);
			this.colorPickerOptionsMarkToMarket.Style = eDotNetBarStyle.StyleManagerControlled;
			this.colorPickerOptionsMarkToMarket.TabIndex = 100;
			this.colorPickerAvailable.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerAvailable.Dock = DockStyle.Fill;
			this.colorPickerAvailable.Image = (Image)componentResourceManager.GetObject("colorPickerAvailable.Image");
			this.colorPickerAvailable.Location = new Point(277, 283);
			this.colorPickerAvailable.Name = "colorPickerAvailable";
			this.colorPickerAvailable.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.colorPickerAvailable.Size = new Size(44, 20);
			this.colorPickerAvailable.Style = eDotNetBarStyle.StyleManagerControlled;
			this.colorPickerAvailable.TabIndex = 110;
			this.colorPickerNegative.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerNegative.Dock = DockStyle.Fill;
			this.colorPickerNegative.Image = (Image)componentResourceManager.GetObject("colorPickerNegative.Image");
			this.colorPickerNegative.Location = new Point(277, 309);
			this.colorPickerNegative.Name = "colorPickerNegative";
			this.colorPickerNegative.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.colorPickerNegative.Size = new Size(44, 20);
			this.colorPickerNegative.Style = eDotNetBarStyle.StyleManagerControlled;
			this.colorPickerNegative.TabIndex = 120;
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.panelEx);
			base.DoubleBuffered = true;
			base.Font = new Font("Verdana", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Name = "BreakDownSettingsPanel";
			base.Size = new Size(533, 384);
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.tableLayoutPanelMain.PerformLayout();
			this.panelEx.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
