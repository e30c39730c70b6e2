/*
 * Shows the figures for one point of a portfolio history chart in a grid of caption and value
 * labels, with money amounts in the upper two middle rows and option greeks in the lower two. A
 * display mode decides which of those row pairs get height and which fields DrawInfo fills, and it
 * sets a matching ideal height for the host. ApplyTemplate stores the sign colors and paints the
 * captions. ShowValue later formats each number with CurrencySymbol and colors it by sign. Clear
 * empties every value label and runs both at construction and before each draw.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.OptionInfo;
using IxroLio.UI.Forms.Portfolio;

namespace IxroLio.UI.Controls
{
    public class ctlPortfolioHistoryDataInfoPanel : UserControl
    {
        /// <summary>
        /// Decides which row pairs are visible and filled; it changes only through SetDrawingMode.
        /// </summary>
        private ctlPortfolioHistoryDataChart.ChartType drawingMode;
        /// <summary>
        /// These colors are used by ShowValue for zero, positive and negative values. The
        /// constructor sets them and ApplyTemplate replaces them.
        /// </summary>
        private Color zeroValueColor;
        private Color alternateColor;
        private Color positiveColor;
        private Color negativeColor;
        private string currencySymbol;
        /// <summary>
        /// Height in pixels for the current mode, at 20 per visible absolute row: 80 with four rows
        /// and 40 with two.
        /// </summary>
        private int idealHeight;
        private IContainer components;
        private DevComponents.DotNetBar.PanelEx pnlInfo;
        private beeUI.beeTableLayoutPanel tableLayout;
        private Label lblDateCaption;
        private Label lblMarkToMarketCaption;
        private Label lblCommitmentCaption;
        private Label lblRealizedCaption;
        private Label lblUnRealizedCaption;
        private Label lblAtNowCaption;
        private Label lblDeltaCaption;
        private Label lblGammaCaption;
        private Label lblThetaCaption;
        private Label lblVegaCaption;
        private Label lblRhoCaption;
        private Label lblAtNow;
        private Label lblUnRealized;
        private Label lblRealized;
        private Label lblCommitment;
        private Label lblMarkToMarket;
        private Label lblDelta;
        private Label lblGamma;
        private Label lblTheta;
        private Label lblVega;
        private Label lblRho;
        private Label lblDate;
        private Label lblAtNowUnAccountedCaption;
        private Label lblAtNowUnAccounted;
        private Label lblValueAtRiskCaption;
        private Label lblValueAtRisk;

        /// <summary>
        /// Hidden from the designer and the property grid, so the mode is set only in code. The
        /// setter runs SetDrawingMode, which reshapes the grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ctlPortfolioHistoryDataChart.ChartType DrawingMode
        {
            get { return this.drawingMode; }
            set { this.SetDrawingMode(value); }
        }

        /// <summary>
        /// ShowValue reads this each time it formats, so a new symbol appears only on the next
        /// DrawInfo.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string CurrencySymbol
        {
            get { return this.currencySymbol; }
            set
            {
                this.currencySymbol = value;
            }
        }

        /// <summary>
        /// The colors are set before InitializeComponent. Clear must come after it, because the
        /// labels exist only once it has run. Clear replaces the designer placeholder text on the
        /// value labels, while the captions keep theirs.
        /// </summary>
        public ctlPortfolioHistoryDataInfoPanel()
        {
            this.zeroValueColor = FrmPortfolioHistorySettings.GetDefaultTextColor(1002, 967);
            this.alternateColor = FrmPortfolioHistorySettings.GetDefaultTextColor(636, 594);
            this.positiveColor = BrokerAccountsPanel.PickStatusColor(311, '\u0147');
            this.negativeColor = CtlFuturesTermStructure.GetNegativeColor(555, 573);
            this.idealHeight = 80;
            this.InitializeComponent();
            this.CurrencySymbol = string.Empty;
            this.Clear();
        }

        public int GetIdealHeight()
        {
            return this.idealHeight;
        }

        /// <summary>
        /// A null settings leaves every color unchanged. The sign colors take effect on the next
        /// ShowValue, and labels already drawn keep their colors until they are redrawn. Value
        /// labels get no ForeColor here because ShowValue sets it per value.
        /// </summary>
        public void ApplyTemplate(galdaLio.Portfolio.PortfolioViewHistoryDataSettings settings)
        {
            if (settings == null)
                return;
            this.zeroValueColor = SymbolDetailPanel.GetPortfolioTextColor(settings, 945, 947);
            this.alternateColor = SymbolDetailPanel.GetPortfolioTextColor(settings, 801, 802);
            this.positiveColor = IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.GetPositiveColor(settings, '\u01B2', 431);
            this.negativeColor = IxroLio.UI.Resources.ctlStrategyTrades.GetNegativeColor(settings, 91, 48);
            this.pnlInfo.BackColor = settings.BackgroundBottomColor;
            this.lblDateCaption.ForeColor = SymbolDetailPanel.GetPortfolioTextColor(settings, 785, 787);
            this.lblAtNowUnAccountedCaption.ForeColor = SymbolDetailPanel.GetPortfolioTextColor(settings, 708, 710);
            this.lblMarkToMarketCaption.ForeColor = SymbolDetailPanel.GetPortfolioTextColor(settings, 963, 961);
            this.lblCommitmentCaption.ForeColor = SymbolDetailPanel.GetPortfolioTextColor(settings, 294, 292);
            this.lblRealizedCaption.ForeColor = SymbolDetailPanel.GetPortfolioTextColor(settings, 554, 552);
            this.lblUnRealizedCaption.ForeColor = SymbolDetailPanel.GetPortfolioTextColor(settings, 387, 385);
            this.lblAtNowCaption.ForeColor = settings.ForegroundColor;
            this.lblDeltaCaption.ForeColor = settings.ForegroundColor;
            this.lblGammaCaption.ForeColor = settings.ForegroundColor;
            this.lblThetaCaption.ForeColor = settings.ForegroundColor;
            this.lblVegaCaption.ForeColor = settings.ForegroundColor;
            this.lblRhoCaption.ForeColor = settings.ForegroundColor;
            this.lblValueAtRiskCaption.ForeColor = settings.ForegroundColor;
            this.lblDate.ForeColor = settings.ForegroundColor;
        }

        /// <summary>
        /// A null argument returns before Clear, so the previous figures stay on screen. Otherwise
        /// all value labels are emptied first. PORTFOLIO then fills both groups, STRATEGY only the
        /// money group and GREEKS only the greeks, and the other group stays blank. Any other mode
        /// leaves everything empty, the date included.
        /// </summary>
        public void DrawInfo(PortfolioHistoryInfoPanelDataEventArgs e)
        {
            if (e == null)
                return;
            this.Clear();
            if (this.drawingMode == ctlPortfolioHistoryDataChart.ChartType.STRATEGY || this.drawingMode == ctlPortfolioHistoryDataChart.ChartType.PORTFOLIO)
            {
                this.lblDate.Text = e.DateTimeString;
                this.ShowValue(this.lblAtNowUnAccounted, e.AtNowUnAccounted);
                this.ShowValue(this.lblAtNow, e.AtNow);
                this.ShowValue(this.lblUnRealized, e.UnRealized);
                this.ShowValue(this.lblRealized, e.Realized);
                this.ShowValue(this.lblCommitment, e.Commitment);
                this.ShowValue(this.lblValueAtRisk, e.ValueAtRisk);
                this.ShowValue(this.lblMarkToMarket, e.MarkToMarket);
            }
            if (this.drawingMode == ctlPortfolioHistoryDataChart.ChartType.GREEKS || this.drawingMode == ctlPortfolioHistoryDataChart.ChartType.PORTFOLIO)
            {
                this.lblDate.Text = e.DateTimeString;
                this.ShowValue(this.lblDelta, e.Delta);
                this.ShowValue(this.lblGamma, e.Gamma);
                this.ShowValue(this.lblTheta, e.Theta);
                this.ShowValue(this.lblVega, e.Vega);
                this.ShowValue(this.lblRho, e.Rho);
            }
        }

        /// <summary>
        /// A value the helper reports as missing gets empty text and keeps the label's previous
        /// ForeColor.
        /// </summary>
        private void ShowValue(Label d, double e)
        {
            if (d == null)
                return;
            if (IxroLio.UI.Forms.Security_Editors.frmEditOption.IsMissingValue(e, 316, 276))
            {
                d.Text = string.Empty;
                return;
            }
            d.Text = ChainLookup.FormatCurrencyValue<string>(e, this.CurrencySymbol, 'q', 31);
            // A value the absolute-value helper does not put above double.Epsilon keeps the zero
            // color; otherwise the sign decides. For example, -3.2 fails e > 0.0 and gets
            // negativeColor.
            Color color = this.zeroValueColor;
            if (IxroLio.UI.Resources.frmEditDividends.GetAbsoluteValue(e, '\u00A1', 131) > double.Epsilon)
            {
                if (e > 0.0)
                    color = this.positiveColor;
                else
                    color = this.negativeColor;
            }
            d.ForeColor = color;
        }

        /// <summary>
        /// Empties only Text; captions and colors are left as they are.
        /// </summary>
        public void Clear()
        {
            this.lblDate.Text = string.Empty;
            this.lblAtNowUnAccounted.Text = string.Empty;
            this.lblAtNow.Text = string.Empty;
            this.lblUnRealized.Text = string.Empty;
            this.lblRealized.Text = string.Empty;
            this.lblCommitment.Text = string.Empty;
            this.lblValueAtRisk.Text = string.Empty;
            this.lblMarkToMarket.Text = string.Empty;
            this.lblDelta.Text = string.Empty;
            this.lblGamma.Text = string.Empty;
            this.lblTheta.Text = string.Empty;
            this.lblVega.Text = string.Empty;
            this.lblRho.Text = string.Empty;
        }

        /// <summary>
        /// Setting the mode already held does nothing. The layout from InitializeComponent (four
        /// 20-pixel middle rows and an ideal height of 80) therefore stays until a different mode
        /// is set.
        /// </summary>
        private void SetDrawingMode(ctlPortfolioHistoryDataChart.ChartType d)
        {
            if (this.drawingMode == d)
                return;
            this.drawingMode = d;
            switch (this.drawingMode)
            {
                case ctlPortfolioHistoryDataChart.ChartType.PORTFOLIO:
                    this.idealHeight = 80;
                    // Rows 1-2 hold the money captions and values and rows 3-4 the greeks; here
                    // the date pair sits in column 0 of rows 1-2.
                    this.tableLayout.SetCellPosition(this.lblDateCaption, new TableLayoutPanelCellPosition(0, 1));
                    this.tableLayout.SetCellPosition(this.lblDate, new TableLayoutPanelCellPosition(0, 2));
                    this.tableLayout.RowStyles[1].Height = 20f;
                    this.tableLayout.RowStyles[2].Height = 20f;
                    this.tableLayout.RowStyles[3].Height = 20f;
                    this.tableLayout.RowStyles[4].Height = 20f;
                    break;
                case ctlPortfolioHistoryDataChart.ChartType.STRATEGY:
                    this.idealHeight = 40;
                    this.tableLayout.SetCellPosition(this.lblDateCaption, new TableLayoutPanelCellPosition(0, 1));
                    this.tableLayout.SetCellPosition(this.lblDate, new TableLayoutPanelCellPosition(0, 2));
                    this.tableLayout.RowStyles[1].Height = 20f;
                    this.tableLayout.RowStyles[2].Height = 20f;
                    // Zero height hides the greek rows, but their labels remain in the grid and
                    // reappear when the height is restored.
                    this.tableLayout.RowStyles[3].Height = 0f;
                    this.tableLayout.RowStyles[4].Height = 0f;
                    break;
                case ctlPortfolioHistoryDataChart.ChartType.GREEKS:
                    this.idealHeight = 40;
                    // The date pair moves to rows 3-4 so it stays visible once rows 1-2 collapse;
                    // PORTFOLIO and STRATEGY move it back.
                    this.tableLayout.SetCellPosition(this.lblDateCaption, new TableLayoutPanelCellPosition(0, 3));
                    this.tableLayout.SetCellPosition(this.lblDate, new TableLayoutPanelCellPosition(0, 4));
                    this.tableLayout.RowStyles[1].Height = 0f;
                    this.tableLayout.RowStyles[2].Height = 0f;
                    this.tableLayout.RowStyles[3].Height = 20f;
                    this.tableLayout.RowStyles[4].Height = 20f;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// When disposing is true, the designer container is released. Child controls are disposed
        /// by the base Control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds an 8-column grid of equal 12.5% columns and 6 rows. Rows 0 and 5 split the
        /// leftover space 50/50 as padding, and rows 1-4 are 20 pixels each. Captions in rows 1 and
        /// 3 align to the bottom and values in rows 2 and 4 align to the top, so each pair reads as
        /// one block. Column 0 holds the date, and columns 1 and 7 are used only in the money rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlInfo = new DevComponents.DotNetBar.PanelEx();
            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.lblDateCaption = new Label();
            this.lblMarkToMarketCaption = new Label();
            this.lblCommitmentCaption = new Label();
            this.lblRealizedCaption = new Label();
            this.lblUnRealizedCaption = new Label();
            this.lblAtNowCaption = new Label();
            this.lblDeltaCaption = new Label();
            this.lblGammaCaption = new Label();
            this.lblThetaCaption = new Label();
            this.lblVegaCaption = new Label();
            this.lblRhoCaption = new Label();
            this.lblAtNow = new Label();
            this.lblUnRealized = new Label();
            this.lblRealized = new Label();
            this.lblCommitment = new Label();
            this.lblMarkToMarket = new Label();
            this.lblDelta = new Label();
            this.lblGamma = new Label();
            this.lblTheta = new Label();
            this.lblVega = new Label();
            this.lblRho = new Label();
            this.lblDate = new Label();
            this.lblAtNowUnAccountedCaption = new Label();
            this.lblAtNowUnAccounted = new Label();
            this.lblValueAtRiskCaption = new Label();
            this.lblValueAtRisk = new Label();
            this.pnlInfo.SuspendLayout();
            this.tableLayout.SuspendLayout();
            this.SuspendLayout();
            this.pnlInfo.CanvasColor = Color.Empty;
            this.pnlInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlInfo.Controls.Add(this.tableLayout);
            this.pnlInfo.DisabledBackColor = Color.Empty;
            this.pnlInfo.Dock = DockStyle.Fill;
            this.pnlInfo.Location = new Point(0, 0);
            this.pnlInfo.Name = "pnlInfoTotal";
            this.pnlInfo.Size = new Size(692, 80);
            this.pnlInfo.Style.Alignment = StringAlignment.Center;
            this.pnlInfo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlInfo.Style.GradientAngle = 90;
            this.pnlInfo.TabIndex = 7;
            this.tableLayout.BackColor = ctlPortfolioHistoryDataChart.ResolveDefaultColor(467, '\u01B4');
            this.tableLayout.ColumnCount = 8;
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tableLayout.Controls.Add(this.lblDateCaption, 0, 1);
            this.tableLayout.Controls.Add(this.lblMarkToMarketCaption, 6, 1);
            this.tableLayout.Controls.Add(this.lblCommitmentCaption, 5, 1);
            this.tableLayout.Controls.Add(this.lblRealizedCaption, 4, 1);
            this.tableLayout.Controls.Add(this.lblUnRealizedCaption, 3, 1);
            this.tableLayout.Controls.Add(this.lblAtNowCaption, 2, 1);
            this.tableLayout.Controls.Add(this.lblDeltaCaption, 2, 3);
            this.tableLayout.Controls.Add(this.lblGammaCaption, 3, 3);
            this.tableLayout.Controls.Add(this.lblThetaCaption, 4, 3);
            this.tableLayout.Controls.Add(this.lblVegaCaption, 5, 3);
            this.tableLayout.Controls.Add(this.lblRhoCaption, 6, 3);
            this.tableLayout.Controls.Add(this.lblAtNow, 2, 2);
            this.tableLayout.Controls.Add(this.lblUnRealized, 3, 2);
            this.tableLayout.Controls.Add(this.lblRealized, 4, 2);
            this.tableLayout.Controls.Add(this.lblCommitment, 5, 2);
            this.tableLayout.Controls.Add(this.lblMarkToMarket, 6, 2);
            this.tableLayout.Controls.Add(this.lblDelta, 2, 4);
            this.tableLayout.Controls.Add(this.lblGamma, 3, 4);
            this.tableLayout.Controls.Add(this.lblTheta, 4, 4);
            this.tableLayout.Controls.Add(this.lblVega, 5, 4);
            this.tableLayout.Controls.Add(this.lblRho, 6, 4);
            this.tableLayout.Controls.Add(this.lblDate, 0, 2);
            this.tableLayout.Controls.Add(this.lblAtNowUnAccountedCaption, 1, 1);
            this.tableLayout.Controls.Add(this.lblAtNowUnAccounted, 1, 2);
            this.tableLayout.Controls.Add(this.lblValueAtRiskCaption, 7, 1);
            this.tableLayout.Controls.Add(this.lblValueAtRisk, 7, 2);
            this.tableLayout.Dock = DockStyle.Fill;
            this.tableLayout.Location = new Point(0, 0);
            this.tableLayout.Name = "beeTableLayoutPanel1";
            this.tableLayout.RowCount = 6;
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tableLayout.Size = new Size(692, 80);
            this.tableLayout.TabIndex = 0;
            this.lblDateCaption.AutoSize = true;
            this.lblDateCaption.Dock = DockStyle.Fill;
            this.lblDateCaption.ImeMode = ImeMode.NoControl;
            this.lblDateCaption.Location = new Point(3, 0);
            this.lblDateCaption.Name = "lblDateCaption";
            this.lblDateCaption.Size = new Size(80, 20);
            this.lblDateCaption.TabIndex = 0;
            this.lblDateCaption.Text = "pnlInfoDateCaption";
            this.lblDateCaption.TextAlign = ContentAlignment.BottomCenter;
            this.lblMarkToMarketCaption.AutoSize = true;
            this.lblMarkToMarketCaption.Dock = DockStyle.Fill;
            this.lblMarkToMarketCaption.ImeMode = ImeMode.NoControl;
            this.lblMarkToMarketCaption.Location = new Point(519, 0);
            this.lblMarkToMarketCaption.Name = "lblGammaVolatilised";
            this.lblMarkToMarketCaption.Size = new Size(80, 20);
            this.lblMarkToMarketCaption.TabIndex = 1;
            this.lblMarkToMarketCaption.Text = "pnlInfoGammaVolF";
            this.lblMarkToMarketCaption.TextAlign = ContentAlignment.BottomCenter;
            this.lblCommitmentCaption.AutoSize = true;
            this.lblCommitmentCaption.Dock = DockStyle.Fill;
            this.lblCommitmentCaption.ImeMode = ImeMode.NoControl;
            this.lblCommitmentCaption.Location = new Point(433, 0);
            this.lblCommitmentCaption.Name = "lblTotal";
            this.lblCommitmentCaption.Size = new Size(80, 20);
            this.lblCommitmentCaption.TabIndex = 2;
            this.lblCommitmentCaption.Text = "lblInfoTotal";
            this.lblCommitmentCaption.TextAlign = ContentAlignment.BottomCenter;
            this.lblRealizedCaption.AutoSize = true;
            this.lblRealizedCaption.Dock = DockStyle.Fill;
            this.lblRealizedCaption.ImeMode = ImeMode.NoControl;
            this.lblRealizedCaption.Location = new Point(347, 0);
            this.lblRealizedCaption.Name = "lblInfoUnAccounted";
            this.lblRealizedCaption.Size = new Size(80, 20);
            this.lblRealizedCaption.TabIndex = 3;
            this.lblRealizedCaption.Text = "pnlInfoUnAccounted";
            this.lblRealizedCaption.TextAlign = ContentAlignment.BottomCenter;
            this.lblUnRealizedCaption.AutoSize = true;
            this.lblUnRealizedCaption.Dock = DockStyle.Fill;
            this.lblUnRealizedCaption.ImeMode = ImeMode.NoControl;
            this.lblUnRealizedCaption.Location = new Point(261, 0);
            this.lblUnRealizedCaption.Name = "lblAverage";
            this.lblUnRealizedCaption.Size = new Size(80, 20);
            this.lblUnRealizedCaption.TabIndex = 4;
            this.lblUnRealizedCaption.Text = "pnlInfoAverage";
            this.lblUnRealizedCaption.TextAlign = ContentAlignment.BottomCenter;
            this.lblAtNowCaption.AutoSize = true;
            this.lblAtNowCaption.Dock = DockStyle.Fill;
            this.lblAtNowCaption.ImeMode = ImeMode.NoControl;
            this.lblAtNowCaption.Location = new Point(175, 0);
            this.lblAtNowCaption.Name = "lblHigh";
            this.lblAtNowCaption.Size = new Size(80, 20);
            this.lblAtNowCaption.TabIndex = 5;
            this.lblAtNowCaption.Text = "pnlInfoHigh";
            this.lblAtNowCaption.TextAlign = ContentAlignment.BottomCenter;
            this.lblDeltaCaption.AutoSize = true;
            this.lblDeltaCaption.Dock = DockStyle.Fill;
            this.lblDeltaCaption.Font = new Font("Segoe UI", 9f);
            this.lblDeltaCaption.ImeMode = ImeMode.NoControl;
            this.lblDeltaCaption.Location = new Point(175, 40);
            this.lblDeltaCaption.Name = "lblLow";
            this.lblDeltaCaption.Size = new Size(80, 20);
            this.lblDeltaCaption.TabIndex = 6;
            this.lblDeltaCaption.Text = "pnlInfoLow";
            this.lblDeltaCaption.TextAlign = ContentAlignment.MiddleCenter;
            this.lblGammaCaption.AutoSize = true;
            this.lblGammaCaption.Dock = DockStyle.Fill;
            this.lblGammaCaption.Font = new Font("Segoe UI", 9f);
            this.lblGammaCaption.ImeMode = ImeMode.NoControl;
            this.lblGammaCaption.Location = new Point(261, 40);
            this.lblGammaCaption.Name = "lblClose";
            this.lblGammaCaption.Size = new Size(80, 20);
            this.lblGammaCaption.TabIndex = 7;
            this.lblGammaCaption.Text = "pnlInfoau";
            this.lblGammaCaption.TextAlign = ContentAlignment.MiddleCenter;
            this.lblThetaCaption.AutoSize = true;
            this.lblThetaCaption.Dock = DockStyle.Fill;
            this.lblThetaCaption.Font = new Font("Segoe UI", 9f);
            this.lblThetaCaption.ImeMode = ImeMode.NoControl;
            this.lblThetaCaption.Location = new Point(347, 40);
            this.lblThetaCaption.Name = "lblIV";
            this.lblThetaCaption.Size = new Size(80, 20);
            this.lblThetaCaption.TabIndex = 8;
            this.lblThetaCaption.Text = "pnlInfoIV";
            this.lblThetaCaption.TextAlign = ContentAlignment.MiddleCenter;
            this.lblVegaCaption.AutoSize = true;
            this.lblVegaCaption.Dock = DockStyle.Fill;
            this.lblVegaCaption.Font = new Font("Segoe UI", 9f);
            this.lblVegaCaption.ImeMode = ImeMode.NoControl;
            this.lblVegaCaption.Location = new Point(433, 40);
            this.lblVegaCaption.Name = "lblUnderlyingChange";
            this.lblVegaCaption.Size = new Size(80, 20);
            this.lblVegaCaption.TabIndex = 9;
            this.lblVegaCaption.Text = "pnlInfoLP";
            this.lblVegaCaption.TextAlign = ContentAlignment.MiddleCenter;
            this.lblRhoCaption.AutoSize = true;
            this.lblRhoCaption.Dock = DockStyle.Fill;
            this.lblRhoCaption.Font = new Font("Segoe UI", 9f);
            this.lblRhoCaption.ImeMode = ImeMode.NoControl;
            this.lblRhoCaption.Location = new Point(519, 40);
            this.lblRhoCaption.Name = "lblIVChange";
            this.lblRhoCaption.Size = new Size(80, 20);
            this.lblRhoCaption.TabIndex = 10;
            this.lblRhoCaption.Text = "pnlInfoIVChange";
            this.lblRhoCaption.TextAlign = ContentAlignment.MiddleCenter;
            this.lblAtNow.AutoSize = true;
            this.lblAtNow.Dock = DockStyle.Fill;
            this.lblAtNow.ImeMode = ImeMode.NoControl;
            this.lblAtNow.Location = new Point(175, 20);
            this.lblAtNow.Name = "lblAtNow";
            this.lblAtNow.Size = new Size(80, 20);
            this.lblAtNow.TabIndex = 11;
            this.lblAtNow.Text = "pnlInfoAtNow";
            this.lblAtNow.TextAlign = ContentAlignment.TopCenter;
            this.lblUnRealized.AutoSize = true;
            this.lblUnRealized.Dock = DockStyle.Fill;
            this.lblUnRealized.ImeMode = ImeMode.NoControl;
            this.lblUnRealized.Location = new Point(261, 20);
            this.lblUnRealized.Name = "lblInfoUnRealized";
            this.lblUnRealized.Size = new Size(80, 20);
            this.lblUnRealized.TabIndex = 12;
            this.lblUnRealized.Text = "pnlInfoUnRealized";
            this.lblUnRealized.TextAlign = ContentAlignment.TopCenter;
            this.lblRealized.AutoSize = true;
            this.lblRealized.Dock = DockStyle.Fill;
            this.lblRealized.ImeMode = ImeMode.NoControl;
            this.lblRealized.Location = new Point(347, 20);
            this.lblRealized.Name = "lblInfoRealized";
            this.lblRealized.Size = new Size(80, 20);
            this.lblRealized.TabIndex = 13;
            this.lblRealized.Text = "pnlInfoRealized";
            this.lblRealized.TextAlign = ContentAlignment.TopCenter;
            this.lblCommitment.AutoSize = true;
            this.lblCommitment.Dock = DockStyle.Fill;
            this.lblCommitment.ImeMode = ImeMode.NoControl;
            this.lblCommitment.Location = new Point(433, 20);
            this.lblCommitment.Name = "lblInfoCommitment";
            this.lblCommitment.Size = new Size(80, 20);
            this.lblCommitment.TabIndex = 14;
            this.lblCommitment.Text = "pnlInfoCommitment";
            this.lblCommitment.TextAlign = ContentAlignment.TopCenter;
            this.lblMarkToMarket.AutoSize = true;
            this.lblMarkToMarket.Dock = DockStyle.Fill;
            this.lblMarkToMarket.ImeMode = ImeMode.NoControl;
            this.lblMarkToMarket.Location = new Point(519, 20);
            this.lblMarkToMarket.Name = "lblInfoMTM";
            this.lblMarkToMarket.Size = new Size(80, 20);
            this.lblMarkToMarket.TabIndex = 15;
            this.lblMarkToMarket.Text = "lblInfoMTM";
            this.lblMarkToMarket.TextAlign = ContentAlignment.TopCenter;
            this.lblDelta.AutoSize = true;
            this.lblDelta.Dock = DockStyle.Fill;
            this.lblDelta.ImeMode = ImeMode.NoControl;
            this.lblDelta.Location = new Point(175, 60);
            this.lblDelta.Name = "lblInfoDelta";
            this.lblDelta.Size = new Size(80, 20);
            this.lblDelta.TabIndex = 16;
            this.lblDelta.Text = "pnlInfoDelta";
            this.lblDelta.TextAlign = ContentAlignment.TopCenter;
            this.lblGamma.AutoSize = true;
            this.lblGamma.Dock = DockStyle.Fill;
            this.lblGamma.ImeMode = ImeMode.NoControl;
            this.lblGamma.Location = new Point(261, 60);
            this.lblGamma.Name = "lblInfoGamma";
            this.lblGamma.Size = new Size(80, 20);
            this.lblGamma.TabIndex = 17;
            this.lblGamma.Text = "pnlInfoGamma";
            this.lblGamma.TextAlign = ContentAlignment.TopCenter;
            this.lblTheta.AutoSize = true;
            this.lblTheta.Dock = DockStyle.Fill;
            this.lblTheta.ImeMode = ImeMode.NoControl;
            this.lblTheta.Location = new Point(347, 60);
            this.lblTheta.Name = "lblInfoTheta";
            this.lblTheta.Size = new Size(80, 20);
            this.lblTheta.TabIndex = 18;
            this.lblTheta.Text = "pnlInfoTheta";
            this.lblTheta.TextAlign = ContentAlignment.TopCenter;
            this.lblVega.AutoSize = true;
            this.lblVega.Dock = DockStyle.Fill;
            this.lblVega.ImeMode = ImeMode.NoControl;
            this.lblVega.Location = new Point(433, 60);
            this.lblVega.Name = "lblInfoVega";
            this.lblVega.Size = new Size(80, 20);
            this.lblVega.TabIndex = 19;
            this.lblVega.Text = "pnlInfoVega";
            this.lblVega.TextAlign = ContentAlignment.TopCenter;
            this.lblRho.AutoSize = true;
            this.lblRho.Dock = DockStyle.Fill;
            this.lblRho.ImeMode = ImeMode.NoControl;
            this.lblRho.Location = new Point(519, 60);
            this.lblRho.Name = "lblInfoRho";
            this.lblRho.Size = new Size(80, 20);
            this.lblRho.TabIndex = 20;
            this.lblRho.Text = "pnlInfoRho";
            this.lblRho.TextAlign = ContentAlignment.TopCenter;
            this.lblDate.AutoSize = true;
            this.lblDate.Dock = DockStyle.Fill;
            this.lblDate.ImeMode = ImeMode.NoControl;
            this.lblDate.Location = new Point(3, 20);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new Size(80, 20);
            this.lblDate.TabIndex = 21;
            this.lblDate.Text = "pnlInfoDate";
            this.lblDate.TextAlign = ContentAlignment.TopCenter;
            this.lblAtNowUnAccountedCaption.AutoSize = true;
            this.lblAtNowUnAccountedCaption.Dock = DockStyle.Fill;
            this.lblAtNowUnAccountedCaption.ImeMode = ImeMode.NoControl;
            this.lblAtNowUnAccountedCaption.Location = new Point(89, 0);
            this.lblAtNowUnAccountedCaption.Name = "lblLast";
            this.lblAtNowUnAccountedCaption.Size = new Size(80, 20);
            this.lblAtNowUnAccountedCaption.TabIndex = 22;
            this.lblAtNowUnAccountedCaption.Text = "pnlInfoLast";
            this.lblAtNowUnAccountedCaption.TextAlign = ContentAlignment.BottomCenter;
            this.lblAtNowUnAccounted.AutoSize = true;
            this.lblAtNowUnAccounted.Dock = DockStyle.Fill;
            this.lblAtNowUnAccounted.ImeMode = ImeMode.NoControl;
            this.lblAtNowUnAccounted.Location = new Point(89, 20);
            this.lblAtNowUnAccounted.Name = "lblInfoAtNowUnaccounted";
            this.lblAtNowUnAccounted.Size = new Size(80, 20);
            this.lblAtNowUnAccounted.TabIndex = 23;
            this.lblAtNowUnAccounted.Text = "pnlInfoAtNowUnaccounted";
            this.lblAtNowUnAccounted.TextAlign = ContentAlignment.TopCenter;
            this.lblValueAtRiskCaption.AutoSize = true;
            this.lblValueAtRiskCaption.Dock = DockStyle.Fill;
            this.lblValueAtRiskCaption.ImeMode = ImeMode.NoControl;
            this.lblValueAtRiskCaption.Location = new Point(605, 0);
            this.lblValueAtRiskCaption.Name = "lblClose1";
            this.lblValueAtRiskCaption.Size = new Size(84, 20);
            this.lblValueAtRiskCaption.TabIndex = 24;
            this.lblValueAtRiskCaption.Text = "lblClose";
            this.lblValueAtRiskCaption.TextAlign = ContentAlignment.BottomCenter;
            this.lblValueAtRisk.AutoSize = true;
            this.lblValueAtRisk.Dock = DockStyle.Fill;
            this.lblValueAtRisk.ImeMode = ImeMode.NoControl;
            this.lblValueAtRisk.Location = new Point(605, 20);
            this.lblValueAtRisk.Name = "lblInfoVaR";
            this.lblValueAtRisk.Size = new Size(84, 20);
            this.lblValueAtRisk.TabIndex = 25;
            this.lblValueAtRisk.Text = "lblInfoVaR";
            this.lblValueAtRisk.TextAlign = ContentAlignment.TopCenter;
            this.AutoScaleDimensions = new SizeF(7f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlInfo);
            this.DoubleBuffered = true;
            this.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "ctlExchangeFuturesIncomeInfoPanel";
            this.Size = new Size(692, 80);
            this.pnlInfo.ResumeLayout(false);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Bundles a grid with a context menu and two of its items; the empty constructor leaves
        /// all four fields null.
        /// </summary>
        internal sealed class GridMenuControls
        {
            internal beeUI.beeSuperGrid GridControl;
            internal ContextMenuStrip GridContextMenu;
            internal ToolStripMenuItem FirstMenuItem;
            internal ToolStripMenuItem SecondMenuItem;

            internal GridMenuControls()
            {
            }
        }
    }
}
