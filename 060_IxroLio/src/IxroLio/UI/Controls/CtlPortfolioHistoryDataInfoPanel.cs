/*
 * Hosts a strip of caption and value labels that shows one point of portfolio history: a date,
 * money figures and option Greeks. DrawInfo clears every value label, then fills the Strategy
 * figures, the Greeks figures, or both in Portfolio mode, formatting each number through SetValue
 * with the currency symbol. SetDrawingMode shows or hides table rows to match the mode, and
 * GetIdealHeight reports the resulting pixel height. ApplyTemplate sets the three colors SetValue
 * picks from, which take effect on the next DrawInfo.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.OptionStrategyEditors;
using DevComponents.DotNetBar;
using App.MarketSessions;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataInfoPanel : UserControl
    {
        /// <summary>
        /// Starts at the enum's default value, so SetDrawingMode ignores a first assignment of that
        /// same value and the designer layout remains.
        /// </summary>
        private CtlPortfolioHistoryDataChart.ChartType drawingMode;
        /// <summary>
        /// Text color SetValue uses for values whose sign is negative.
        /// </summary>
        private Color negativeColor;
        /// <summary>
        /// Passed to the currency formatter for every value; set to empty in the constructor before
        /// the first Clear.
        /// </summary>
        private string currencySymbol;

        #region Designer Managed Fields
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx panel;
        private System.Windows.Forms.Label lblMarkToMarketCaption;
        private System.Windows.Forms.Label lblCommitmentCaption;
        private System.Windows.Forms.Label lblUnRealizedCaption;
        private System.Windows.Forms.Label lblDeltaCaption;
        private System.Windows.Forms.Label lblVegaCaption;
        private System.Windows.Forms.Label lblRhoCaption;
        private System.Windows.Forms.Label lblAtNow;
        private System.Windows.Forms.Label lblUnRealized;
        private System.Windows.Forms.Label lblMarkToMarket;
        private System.Windows.Forms.Label lblDelta;
        private System.Windows.Forms.Label lblGamma;
        private System.Windows.Forms.Label lblTheta;
        private System.Windows.Forms.Label lblRho;
        private System.Windows.Forms.Label lblAtNowUnAccountedCaption;
        /// <summary>
        /// Owns the table panel and several labels, plus HighlightColor, BorderColor and RowIndex,
        /// which SetValue and GetIdealHeight read.
        /// </summary>
        private CtlStrategyGreeksChart.ChartLayoutControls layoutControls;
        #endregion

        public CtlPortfolioHistoryDataInfoPanel()
        {
            // Must exist before InitializeComponent, which assigns its LayoutPanel and labels; a
            // null here would fail at the first of those assignments.
            layoutControls = new CtlStrategyGreeksChart.ChartLayoutControls();
            layoutControls.HighlightColor = AbstractPartControl.Ⴅ(189, 198);
            layoutControls.RowIndex = 80;
            // Default colors until ApplyTemplate supplies ones from settings.
            negativeColor = DividendsEditor.ChooseColor('ϯ', 928);
            layoutControls.BorderColor = UnderlyingEditorControl.GetStatusColor(636, 549);
            InitializeComponent();

            CurrencySymbol = string.Empty;
            // Blanks the placeholder text the designer put in the value labels.
            Clear();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CtlPortfolioHistoryDataChart.ChartType DrawingMode {
            get { return drawingMode; }
            set { SetDrawingMode(value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string CurrencySymbol { get => currencySymbol; set { currencySymbol = value; } }

        /// <summary>
        /// RowIndex is set to the sum of the visible 20-pixel rows: 80 when all four show, 40 when
        /// only two do.
        /// </summary>
        public int GetIdealHeight()
        {
            return layoutControls.RowIndex;
        }

        /// <summary>
        /// A null settings object is ignored. The panel background and captions get colors from
        /// settings, and the three colors SetValue uses are replaced. Value labels that are already
        /// drawn keep their old colors until DrawInfo runs again.
        /// </summary>
        public void ApplyTemplate(galdaLio.Portfolio.PortfolioViewHistoryDataSettings settings)
        {
            if (settings == null) return;
            layoutControls.HighlightColor = IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.ႣႰ<galdaLio.Portfolio.PortfolioViewHistoryDataSettings>(settings, 409, 436);
            layoutControls.BorderColor = CtlDailyRealizedGeneric.GetPositiveColor<galdaLio.Portfolio.PortfolioViewHistoryDataSettings>(settings, 980, 965);
            negativeColor = UnderlyingSettingsPanel.GetHistoryColor<galdaLio.Portfolio.PortfolioViewHistoryDataSettings>(settings, 'd', 25);
            IxroLio.UI.Controls.Parts.CtlStrategyMixedLegsSnapshot.SetBackColor<Control>(panel, UnderlyingSettingsPanel.GetHistoryColor<galdaLio.Portfolio.PortfolioViewHistoryDataSettings>(settings, 'Ź', 263), 130, 128);
            IxroLio.UI.Resources.CtlFuturesTermStructure.ႷႳ<Control>(layoutControls.DeltaLabel, IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.ႣႰ<galdaLio.Portfolio.PortfolioViewHistoryDataSettings>(settings, 398, 419), 537, 634);
            IxroLio.UI.Resources.CtlFuturesTermStructure.ႷႳ<Control>(lblAtNowUnAccountedCaption, IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.ႣႰ<galdaLio.Portfolio.PortfolioViewHistoryDataSettings>(settings, 713, 740), 909, 1006);
            IxroLio.UI.Resources.CtlFuturesTermStructure.ႷႳ<Control>(lblMarkToMarketCaption, IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.ႣႰ<galdaLio.Portfolio.PortfolioViewHistoryDataSettings>(settings, 114, 95), 786, 881);
            IxroLio.UI.Resources.CtlFuturesTermStructure.ႷႳ<Control>(lblCommitmentCaption, IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.ႣႰ<galdaLio.Portfolio.PortfolioViewHistoryDataSettings>(settings, 283, 310), 470, 437);
            IxroLio.UI.Resources.CtlFuturesTermStructure.ႷႳ<Control>(layoutControls.GammaLabel, IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.ႣႰ<galdaLio.Portfolio.PortfolioViewHistoryDataSettings>(settings, 786, 831), 227, 128);
            IxroLio.UI.Resources.CtlFuturesTermStructure.ႷႳ<Control>(lblUnRealizedCaption, IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.ႣႰ<galdaLio.Portfolio.PortfolioViewHistoryDataSettings>(settings, 237, 192), 377, 282);
            layoutControls.ThetaLabel.ForeColor = settings.ForegroundColor;
            lblDeltaCaption.ForeColor    = settings.ForegroundColor;
            layoutControls.VegaLabel.ForeColor = settings.ForegroundColor;
            layoutControls.RhoLabel.ForeColor = settings.ForegroundColor;
            lblVegaCaption.ForeColor    = settings.ForegroundColor;
            lblRhoCaption.ForeColor    = settings.ForegroundColor;
            layoutControls.MinLabel.ForeColor = settings.ForegroundColor;
            layoutControls.ValueLabel.ForeColor = settings.ForegroundColor;
        }

        /// <summary>
        /// Clear runs first so values from the other mode's group don't linger when only one group
        /// is refilled. In Portfolio mode both blocks run, and the date is written twice with the
        /// same text.
        /// </summary>
        public void DrawInfo(PortfolioHistoryInfoPanelDataEventArgs e)
        {
            if (e == null) return;
            Clear();
            if (drawingMode == CtlPortfolioHistoryDataChart.ChartType.Strategy || drawingMode == CtlPortfolioHistoryDataChart.ChartType.Portfolio) {
                layoutControls.ValueLabel.Text = e.DateTimeString;
                SetValue(layoutControls.CountLabel, e.AtNowUnAccounted);
                SetValue(lblAtNow, e.AtNow);
                SetValue(lblUnRealized, e.UnRealized);
                SetValue(layoutControls.PriceLabel, e.Realized);
                SetValue(layoutControls.HeaderLabel, e.Commitment);
                SetValue(layoutControls.MaxLabel, e.ValueAtRisk);
                SetValue(lblMarkToMarket, e.MarkToMarket);
            }
            if (drawingMode == CtlPortfolioHistoryDataChart.ChartType.Greeks || drawingMode == CtlPortfolioHistoryDataChart.ChartType.Portfolio) {
                layoutControls.ValueLabel.Text = e.DateTimeString;
                SetValue(lblDelta, e.Delta);
                SetValue(lblGamma, e.Gamma);
                SetValue(lblTheta, e.Theta);
                SetValue(layoutControls.SubHeaderLabel, e.Vega);
                SetValue(lblRho, e.Rho);
            }
        }

        private void SetValue(Label label, double value)
        {
            if (label == null) return;
            // When this check on the value succeeds, the label is left blank and keeps its
            // previous color.
            if (BrokerAccountsPanel.IsInvalidValue(value, '˩', 733)) {
                label.Text = string.Empty;
                return;
            }
            label.Text = IxroLio.UI.Resources.frmCustomFilterStrikes.ToCurrencyString<string>(value, CurrencySymbol, 'ϛ', 921);

            // Zero-like values keep HighlightColor. For example, 0 stays highlighted, 12.5 takes
            // BorderColor and -3 takes negativeColor.
            Color color = layoutControls.HighlightColor;
            // Only a result above double.Epsilon counts as non-zero, and only then does the sign
            // pick the color.
            if (IxroLio.UI.Forms.Portfolio.FrmAnalysisOutputSetup.Abs(value, 597, 631) > double.Epsilon) {
                if (value > 0) color = layoutControls.BorderColor;
                else           color = negativeColor;
            }
            label.ForeColor = color;
        }

        /// <summary>
        /// Only value labels and the date label are emptied. Captions and colors are not changed.
        /// </summary>
        public void Clear()
        {
            layoutControls.ValueLabel.Text = string.Empty;
            layoutControls.CountLabel.Text = string.Empty;
            lblAtNow.Text   = string.Empty;
            lblUnRealized.Text   = string.Empty;
            layoutControls.PriceLabel.Text  = string.Empty;
            layoutControls.HeaderLabel.Text = string.Empty;
            layoutControls.MaxLabel.Text = string.Empty;
            lblMarkToMarket.Text    = string.Empty;
            lblDelta.Text    = string.Empty;
            lblGamma.Text    = string.Empty;
            lblTheta.Text    = string.Empty;
            layoutControls.SubHeaderLabel.Text = string.Empty;
            lblRho.Text    = string.Empty;
        }

        /// <summary>
        /// Moves the column-0 caption and date labels next to whichever group stays visible, and
        /// hides the other group by giving its rows zero height. In Strategy mode rows 1–2 stay at
        /// 20 and rows 3–4 drop to 0. In Greeks mode the reverse happens, with the two column-0
        /// labels moved down to rows 3 and 4.
        /// </summary>
        private void SetDrawingMode(CtlPortfolioHistoryDataChart.ChartType mode)
        {
            if (drawingMode == mode) return;
            drawingMode = mode;

            switch (drawingMode)
            {
                case CtlPortfolioHistoryDataChart.ChartType.Portfolio:
                    layoutControls.RowIndex = 80;
                    layoutControls.LayoutPanel.SetCellPosition(layoutControls.DeltaLabel, new TableLayoutPanelCellPosition(0, 1));
                    layoutControls.LayoutPanel.SetCellPosition(layoutControls.ValueLabel, new TableLayoutPanelCellPosition(0, 2));
                    layoutControls.LayoutPanel.RowStyles[1].Height = 20.0f;
                    layoutControls.LayoutPanel.RowStyles[2].Height = 20.0f;
                    layoutControls.LayoutPanel.RowStyles[3].Height = 20.0f;
                    layoutControls.LayoutPanel.RowStyles[4].Height = 20.0f;
                    break;

                case CtlPortfolioHistoryDataChart.ChartType.Strategy:
                    layoutControls.RowIndex = 40;
                    layoutControls.LayoutPanel.SetCellPosition(layoutControls.DeltaLabel, new TableLayoutPanelCellPosition(0, 1));
                    layoutControls.LayoutPanel.SetCellPosition(layoutControls.ValueLabel, new TableLayoutPanelCellPosition(0, 2));
                    layoutControls.LayoutPanel.RowStyles[1].Height = 20.0f;
                    layoutControls.LayoutPanel.RowStyles[2].Height = 20.0f;
                    layoutControls.LayoutPanel.RowStyles[3].Height = 0.0f;
                    layoutControls.LayoutPanel.RowStyles[4].Height = 0.0f;
                    break;

                case CtlPortfolioHistoryDataChart.ChartType.Greeks:
                    layoutControls.RowIndex = 40;
                    layoutControls.LayoutPanel.SetCellPosition(layoutControls.DeltaLabel, new TableLayoutPanelCellPosition(0, 3));
                    layoutControls.LayoutPanel.SetCellPosition(layoutControls.ValueLabel, new TableLayoutPanelCellPosition(0, 4));
                    layoutControls.LayoutPanel.RowStyles[1].Height = 0.0f;
                    layoutControls.LayoutPanel.RowStyles[2].Height = 0.0f;
                    layoutControls.LayoutPanel.RowStyles[3].Height = 20.0f;
                    layoutControls.LayoutPanel.RowStyles[4].Height = 20.0f;
                    break;

                // Any other mode shows rows 3–4 again but leaves rows 1–2, the column-0 label
                // positions and RowIndex as they were.
                default:
                    layoutControls.LayoutPanel.RowStyles[3].Height = 20.0f;
                    layoutControls.LayoutPanel.RowStyles[4].Height = 20.0f;
                    break;
            }
        }
        #region UI Construction

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds an 8-column table with columns of 12.5% each. It has six rows: 50% fillers at the
        /// top and bottom around four 20-pixel rows. Rows 1 and 3 hold captions and rows 2 and 4
        /// hold the matching values. Column 0 holds the caption and date, column 1 the unaccounted
        /// figure, and column 7 the MinLabel and MaxLabel pair. Layout stays suspended until every
        /// control is placed, and the outer panel, table and control resume in that order.
        /// </summary>
        private void InitializeComponent()
        {
            panel = new DevComponents.DotNetBar.PanelEx();
            layoutControls.LayoutPanel = new beeUI.beeTableLayoutPanel();
            layoutControls.DeltaLabel = new System.Windows.Forms.Label();
            lblMarkToMarketCaption = new System.Windows.Forms.Label();
            lblCommitmentCaption = new System.Windows.Forms.Label();
            layoutControls.GammaLabel = new System.Windows.Forms.Label();
            lblUnRealizedCaption = new System.Windows.Forms.Label();
            layoutControls.ThetaLabel = new System.Windows.Forms.Label();
            lblDeltaCaption = new System.Windows.Forms.Label();
            layoutControls.VegaLabel = new System.Windows.Forms.Label();
            layoutControls.RhoLabel = new System.Windows.Forms.Label();
            lblVegaCaption = new System.Windows.Forms.Label();
            lblRhoCaption = new System.Windows.Forms.Label();
            lblAtNow = new System.Windows.Forms.Label();
            lblUnRealized = new System.Windows.Forms.Label();
            layoutControls.PriceLabel = new System.Windows.Forms.Label();
            layoutControls.HeaderLabel = new System.Windows.Forms.Label();
            lblMarkToMarket = new System.Windows.Forms.Label();
            lblDelta = new System.Windows.Forms.Label();
            lblGamma = new System.Windows.Forms.Label();
            lblTheta = new System.Windows.Forms.Label();
            layoutControls.SubHeaderLabel = new System.Windows.Forms.Label();
            lblRho = new System.Windows.Forms.Label();
            layoutControls.ValueLabel = new System.Windows.Forms.Label();
            lblAtNowUnAccountedCaption = new System.Windows.Forms.Label();
            layoutControls.CountLabel = new System.Windows.Forms.Label();
            layoutControls.MinLabel = new System.Windows.Forms.Label();
            layoutControls.MaxLabel = new System.Windows.Forms.Label();
            panel.SuspendLayout();
            layoutControls.LayoutPanel.SuspendLayout();
            SuspendLayout();

            // panel
            panel.CanvasColor = System.Drawing.Color.Empty;
            panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panel.Controls.Add(layoutControls.LayoutPanel);
            panel.DisabledBackColor = System.Drawing.Color.Empty;
            panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panel.Location = new System.Drawing.Point(0, 0);
            panel.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246537, 12L, 0, 6);
            panel.Size = new System.Drawing.Size(692, 80);
            panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panel.Style.GradientAngle = 90;
            panel.TabIndex = 7;

            // layout
            layoutControls.LayoutPanel.BackColor = DividendsEditor.ChooseColor('Ʈ', 482);
            layoutControls.LayoutPanel.ColumnCount = 8;
            layoutControls.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5f));
            layoutControls.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5f));
            layoutControls.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5f));
            layoutControls.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5f));
            layoutControls.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5f));
            layoutControls.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5f));
            layoutControls.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5f));
            layoutControls.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5f));
            layoutControls.LayoutPanel.Controls.Add(layoutControls.DeltaLabel, 0, 1);
            layoutControls.LayoutPanel.Controls.Add(lblMarkToMarketCaption, 6, 1);
            layoutControls.LayoutPanel.Controls.Add(lblCommitmentCaption, 5, 1);
            layoutControls.LayoutPanel.Controls.Add(layoutControls.GammaLabel, 4, 1);
            layoutControls.LayoutPanel.Controls.Add(lblUnRealizedCaption, 3, 1);
            layoutControls.LayoutPanel.Controls.Add(layoutControls.ThetaLabel, 2, 1);
            layoutControls.LayoutPanel.Controls.Add(lblDeltaCaption, 2, 3);
            layoutControls.LayoutPanel.Controls.Add(layoutControls.VegaLabel, 3, 3);
            layoutControls.LayoutPanel.Controls.Add(layoutControls.RhoLabel, 4, 3);
            layoutControls.LayoutPanel.Controls.Add(lblVegaCaption, 5, 3);
            layoutControls.LayoutPanel.Controls.Add(lblRhoCaption, 6, 3);
            layoutControls.LayoutPanel.Controls.Add(lblAtNow, 2, 2);
            layoutControls.LayoutPanel.Controls.Add(lblUnRealized, 3, 2);
            layoutControls.LayoutPanel.Controls.Add(layoutControls.PriceLabel, 4, 2);
            layoutControls.LayoutPanel.Controls.Add(layoutControls.HeaderLabel, 5, 2);
            layoutControls.LayoutPanel.Controls.Add(lblMarkToMarket, 6, 2);
            layoutControls.LayoutPanel.Controls.Add(lblDelta, 2, 4);
            layoutControls.LayoutPanel.Controls.Add(lblGamma, 3, 4);
            layoutControls.LayoutPanel.Controls.Add(lblTheta, 4, 4);
            layoutControls.LayoutPanel.Controls.Add(layoutControls.SubHeaderLabel, 5, 4);
            layoutControls.LayoutPanel.Controls.Add(lblRho, 6, 4);
            layoutControls.LayoutPanel.Controls.Add(layoutControls.ValueLabel, 0, 2);
            layoutControls.LayoutPanel.Controls.Add(lblAtNowUnAccountedCaption, 1, 1);
            layoutControls.LayoutPanel.Controls.Add(layoutControls.CountLabel, 1, 2);
            layoutControls.LayoutPanel.Controls.Add(layoutControls.MinLabel, 7, 1);
            layoutControls.LayoutPanel.Controls.Add(layoutControls.MaxLabel, 7, 2);
            layoutControls.LayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControls.LayoutPanel.Location = new System.Drawing.Point(0, 0);
            layoutControls.LayoutPanel.Name = CtlPortfolioHistoryDataChart.DecodeString(17, 0, 1119915233, 7);
            layoutControls.LayoutPanel.RowCount = 6;
            layoutControls.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
            layoutControls.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            layoutControls.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            layoutControls.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            layoutControls.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            layoutControls.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
            layoutControls.LayoutPanel.Size = new System.Drawing.Size(692, 80);
            layoutControls.LayoutPanel.TabIndex = 0;

            // date caption
            layoutControls.DeltaLabel.AutoSize = true;
            layoutControls.DeltaLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControls.DeltaLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            layoutControls.DeltaLabel.Location = new System.Drawing.Point(3, 0);
            layoutControls.DeltaLabel.Name = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285895, typeof(IxroLio.UI.Forms.Chain.FrmCustomFilterExpiries), null, 0);
            layoutControls.DeltaLabel.Size = new System.Drawing.Size(80, 20);
            layoutControls.DeltaLabel.TabIndex = 0;
            layoutControls.DeltaLabel.Text = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684697, 0);
            layoutControls.DeltaLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // lblMarkToMarketCaption
            lblMarkToMarketCaption.AutoSize = true;
            lblMarkToMarketCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            lblMarkToMarketCaption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblMarkToMarketCaption.Location = new System.Drawing.Point(519, 0);
            lblMarkToMarketCaption.Name = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285800, typeof(CtlDailyRealizedGeneric.DailyRealizedKeySelector), null, 7);
            lblMarkToMarketCaption.Size = new System.Drawing.Size(80, 20);
            lblMarkToMarketCaption.TabIndex = 1;
            lblMarkToMarketCaption.Text = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246360, 9L, 5, 0);
            lblMarkToMarketCaption.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // lblCommitmentCaption
            lblCommitmentCaption.AutoSize = true;
            lblCommitmentCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCommitmentCaption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblCommitmentCaption.Location = new System.Drawing.Point(433, 0);
            lblCommitmentCaption.Name = CtlDailyRealizedGeneric.DecodeString(1, null, null, 823595845);
            lblCommitmentCaption.Size = new System.Drawing.Size(80, 20);
            lblCommitmentCaption.TabIndex = 2;
            lblCommitmentCaption.Text = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285793, typeof(IxroLio.UI.Controls.Parts.CtlStrategyMixedLegs.Handlers), null, 5);
            lblCommitmentCaption.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // realized caption
            layoutControls.GammaLabel.AutoSize = true;
            layoutControls.GammaLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControls.GammaLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            layoutControls.GammaLabel.Location = new System.Drawing.Point(347, 0);
            layoutControls.GammaLabel.Name = CtlPortfolioHistoryDataChart.DecodeString(25, 5, 1119915362, 4);
            layoutControls.GammaLabel.Size = new System.Drawing.Size(80, 20);
            layoutControls.GammaLabel.TabIndex = 3;
            layoutControls.GammaLabel.Text = CtlDailyRealizedGeneric.DecodeString(0, null, null, 823595855);
            layoutControls.GammaLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // lblUnRealizedCaption
            lblUnRealizedCaption.AutoSize = true;
            lblUnRealizedCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            lblUnRealizedCaption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblUnRealizedCaption.Location = new System.Drawing.Point(261, 0);
            lblUnRealizedCaption.Name = UnderlyingEditor.LookupText(null, 351886763, 7, null);
            lblUnRealizedCaption.Size = new System.Drawing.Size(80, 20);
            lblUnRealizedCaption.TabIndex = 4;
            lblUnRealizedCaption.Text = CtlPortfolioHistoryDataChart.DecodeString(6, 0, 1119915366, 5);
            lblUnRealizedCaption.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // current value caption
            layoutControls.ThetaLabel.AutoSize = true;
            layoutControls.ThetaLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControls.ThetaLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            layoutControls.ThetaLabel.Location = new System.Drawing.Point(175, 0);
            layoutControls.ThetaLabel.Name = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684679, 2);
            layoutControls.ThetaLabel.Size = new System.Drawing.Size(80, 20);
            layoutControls.ThetaLabel.TabIndex = 5;
            layoutControls.ThetaLabel.Text = UnderlyingEditor.LookupText(null, 351886738, 3, null);
            layoutControls.ThetaLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // lblDeltaCaption
            lblDeltaCaption.AutoSize = true;
            lblDeltaCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDeltaCaption.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(4, 22, 1119915467, 5), 9f);
            lblDeltaCaption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblDeltaCaption.Location = new System.Drawing.Point(175, 40);
            lblDeltaCaption.Name = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285812, typeof(BrokerAccountsPanel), null, 5);
            lblDeltaCaption.Size = new System.Drawing.Size(80, 20);
            lblDeltaCaption.TabIndex = 6;
            lblDeltaCaption.Text = CtlPortfolioHistoryDataChart.DecodeString(20, 16, 1119915506, 4);
            lblDeltaCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // gamma caption
            layoutControls.VegaLabel.AutoSize = true;
            layoutControls.VegaLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControls.VegaLabel.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(16, 2, 1119915467, 5), 9f);
            layoutControls.VegaLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            layoutControls.VegaLabel.Location = new System.Drawing.Point(261, 40);
            layoutControls.VegaLabel.Name = CtlPortfolioHistoryDataChart.DecodeString(16, 3, 1119915382, 3);
            layoutControls.VegaLabel.Size = new System.Drawing.Size(80, 20);
            layoutControls.VegaLabel.TabIndex = 7;
            layoutControls.VegaLabel.Text = CtlDailyRealizedGeneric.DecodeString(5, null, null, 823595889);
            layoutControls.VegaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // theta caption
            layoutControls.RhoLabel.AutoSize = true;
            layoutControls.RhoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControls.RhoLabel.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(24, 0, 1119915462, 8), 9f);
            layoutControls.RhoLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            layoutControls.RhoLabel.Location = new System.Drawing.Point(347, 40);
            layoutControls.RhoLabel.Name = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684680, 6);
            layoutControls.RhoLabel.Size = new System.Drawing.Size(80, 20);
            layoutControls.RhoLabel.TabIndex = 8;
            layoutControls.RhoLabel.Text = CtlDailyRealizedGeneric.DecodeString(6, null, null, 823595967);
            layoutControls.RhoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // lblVegaCaption
            lblVegaCaption.AutoSize = true;
            lblVegaCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            lblVegaCaption.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(8, 4, 1119915467, 5), 9f);
            lblVegaCaption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblVegaCaption.Location = new System.Drawing.Point(433, 40);
            lblVegaCaption.Name = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285815, typeof(IWorkflowIterationCounter), null, 1);
            lblVegaCaption.Size = new System.Drawing.Size(80, 20);
            lblVegaCaption.TabIndex = 9;
            lblVegaCaption.Text = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285579, typeof(CtlPortfolioHistoryDataChart.ChartType), null, 3);
            lblVegaCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // lblRhoCaption
            lblRhoCaption.AutoSize = true;
            lblRhoCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            lblRhoCaption.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(30, 7, 1119915468, 2), 9f);
            lblRhoCaption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblRhoCaption.Location = new System.Drawing.Point(519, 40);
            lblRhoCaption.Name = CtlPortfolioHistoryDataChart.DecodeString(24, 7, 1119915337, 7);
            lblRhoCaption.Size = new System.Drawing.Size(80, 20);
            lblRhoCaption.TabIndex = 10;
            lblRhoCaption.Text = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246394, 7L, 6, 5);
            lblRhoCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // lblAtNow
            lblAtNow.AutoSize = true;
            lblAtNow.Dock = System.Windows.Forms.DockStyle.Fill;
            lblAtNow.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblAtNow.Location = new System.Drawing.Point(175, 20);
            lblAtNow.Name = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684300, 3);
            lblAtNow.Size = new System.Drawing.Size(80, 20);
            lblAtNow.TabIndex = 11;
            lblAtNow.Text = CtlPortfolioHistoryDataChart.DecodeString(8, 18, 1119915338, 1);
            lblAtNow.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // lblUnRealized
            lblUnRealized.AutoSize = true;
            lblUnRealized.Dock = System.Windows.Forms.DockStyle.Fill;
            lblUnRealized.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblUnRealized.Location = new System.Drawing.Point(261, 20);
            lblUnRealized.Name = CtlPortfolioHistoryDataChart.DecodeString(27, 18, 1119915103, 8);
            lblUnRealized.Size = new System.Drawing.Size(80, 20);
            lblUnRealized.TabIndex = 12;
            lblUnRealized.Text = UnderlyingEditor.LookupText(null, 351886750, 0, null);
            lblUnRealized.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // realized value
            layoutControls.PriceLabel.AutoSize = true;
            layoutControls.PriceLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControls.PriceLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            layoutControls.PriceLabel.Location = new System.Drawing.Point(347, 20);
            layoutControls.PriceLabel.Name = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285615, typeof(WorkflowSerializable.ReadBinaryReaderDelegate), null, 7);
            layoutControls.PriceLabel.Size = new System.Drawing.Size(80, 20);
            layoutControls.PriceLabel.TabIndex = 13;
            layoutControls.PriceLabel.Text = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684657, 2);
            layoutControls.PriceLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // commitment value
            layoutControls.HeaderLabel.AutoSize = true;
            layoutControls.HeaderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControls.HeaderLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            layoutControls.HeaderLabel.Location = new System.Drawing.Point(433, 20);
            layoutControls.HeaderLabel.Name = CtlPortfolioHistoryDataChart.DecodeString(15, 27, 1119915121, 0);
            layoutControls.HeaderLabel.Size = new System.Drawing.Size(80, 20);
            layoutControls.HeaderLabel.TabIndex = 14;
            layoutControls.HeaderLabel.Text = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246816, 2L, 4, 7);
            layoutControls.HeaderLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // lblMarkToMarket
            lblMarkToMarket.AutoSize = true;
            lblMarkToMarket.Dock = System.Windows.Forms.DockStyle.Fill;
            lblMarkToMarket.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblMarkToMarket.Location = new System.Drawing.Point(519, 20);
            lblMarkToMarket.Name = CtlDailyRealizedGeneric.DecodeString(5, null, null, 823595535);
            lblMarkToMarket.Size = new System.Drawing.Size(80, 20);
            lblMarkToMarket.TabIndex = 15;
            lblMarkToMarket.Text = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285772, typeof(DividendsForm.ColumnId), null, 7);
            lblMarkToMarket.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // lblDelta
            lblDelta.AutoSize = true;
            lblDelta.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDelta.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblDelta.Location = new System.Drawing.Point(175, 60);
            lblDelta.Name = UnderlyingEditor.LookupText(null, 351886606, 0, null);
            lblDelta.Size = new System.Drawing.Size(80, 20);
            lblDelta.TabIndex = 16;
            lblDelta.Text = CtlDailyRealizedGeneric.DecodeString(4, null, null, 823595896);
            lblDelta.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // lblGamma
            lblGamma.AutoSize = true;
            lblGamma.Dock = System.Windows.Forms.DockStyle.Fill;
            lblGamma.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblGamma.Location = new System.Drawing.Point(261, 60);
            lblGamma.Name = UnderlyingEditor.LookupText(null, 351886535, 5, null);
            lblGamma.Size = new System.Drawing.Size(80, 20);
            lblGamma.TabIndex = 17;
            lblGamma.Text = CtlPortfolioHistoryDataChart.DecodeString(21, 11, 1119915329, 0);
            lblGamma.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // lblTheta
            lblTheta.AutoSize = true;
            lblTheta.Dock = System.Windows.Forms.DockStyle.Fill;
            lblTheta.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblTheta.Location = new System.Drawing.Point(347, 60);
            lblTheta.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246431, 6L, 11, 5);
            lblTheta.Size = new System.Drawing.Size(80, 20);
            lblTheta.TabIndex = 18;
            lblTheta.Text = UnderlyingEditor.LookupText(null, 351886726, 2, null);
            lblTheta.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // vega value
            layoutControls.SubHeaderLabel.AutoSize = true;
            layoutControls.SubHeaderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControls.SubHeaderLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            layoutControls.SubHeaderLabel.Location = new System.Drawing.Point(433, 60);
            layoutControls.SubHeaderLabel.Name = CtlPortfolioHistoryDataChart.DecodeString(28, 19, 1119915099, 1);
            layoutControls.SubHeaderLabel.Size = new System.Drawing.Size(80, 20);
            layoutControls.SubHeaderLabel.TabIndex = 19;
            layoutControls.SubHeaderLabel.Text = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684664, 1);
            layoutControls.SubHeaderLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // lblRho
            lblRho.AutoSize = true;
            lblRho.Dock = System.Windows.Forms.DockStyle.Fill;
            lblRho.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblRho.Location = new System.Drawing.Point(519, 60);
            lblRho.Name = UnderlyingEditor.LookupText(null, 351886649, 5, null);
            lblRho.Size = new System.Drawing.Size(80, 20);
            lblRho.TabIndex = 20;
            lblRho.Text = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246840, 12L, 2, 5);
            lblRho.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // date value
            layoutControls.ValueLabel.AutoSize = true;
            layoutControls.ValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControls.ValueLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            layoutControls.ValueLabel.Location = new System.Drawing.Point(3, 20);
            layoutControls.ValueLabel.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246496, 11L, 10, 6);
            layoutControls.ValueLabel.Size = new System.Drawing.Size(80, 20);
            layoutControls.ValueLabel.TabIndex = 21;
            layoutControls.ValueLabel.Text = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285765, typeof(PortfolioHistoryDialog), null, 0);
            layoutControls.ValueLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // lblAtNowUnAccountedCaption
            lblAtNowUnAccountedCaption.AutoSize = true;
            lblAtNowUnAccountedCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            lblAtNowUnAccountedCaption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblAtNowUnAccountedCaption.Location = new System.Drawing.Point(89, 0);
            lblAtNowUnAccountedCaption.Name = CtlDailyRealizedGeneric.DecodeString(8, null, null, 823595765);
            lblAtNowUnAccountedCaption.Size = new System.Drawing.Size(80, 20);
            lblAtNowUnAccountedCaption.TabIndex = 22;
            lblAtNowUnAccountedCaption.Text = CtlDailyRealizedGeneric.DecodeString(1, null, null, 823595883);
            lblAtNowUnAccountedCaption.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // unaccounted value
            layoutControls.CountLabel.AutoSize = true;
            layoutControls.CountLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControls.CountLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            layoutControls.CountLabel.Location = new System.Drawing.Point(89, 20);
            layoutControls.CountLabel.Name = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684451, 6);
            layoutControls.CountLabel.Size = new System.Drawing.Size(80, 20);
            layoutControls.CountLabel.TabIndex = 23;
            layoutControls.CountLabel.Text = CtlPortfolioHistoryDataChart.DecodeString(2, 13, 1119915340, 7);
            layoutControls.CountLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // value at risk caption
            layoutControls.MinLabel.AutoSize = true;
            layoutControls.MinLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControls.MinLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            layoutControls.MinLabel.Location = new System.Drawing.Point(605, 0);
            layoutControls.MinLabel.Name = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684459, 5);
            layoutControls.MinLabel.Size = new System.Drawing.Size(84, 20);
            layoutControls.MinLabel.TabIndex = 24;
            layoutControls.MinLabel.Text = UnderlyingEditor.LookupText(null, 351886838, 4, null);
            layoutControls.MinLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // value at risk value
            layoutControls.MaxLabel.AutoSize = true;
            layoutControls.MaxLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControls.MaxLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            layoutControls.MaxLabel.Location = new System.Drawing.Point(605, 20);
            layoutControls.MaxLabel.Name = UnderlyingEditor.LookupText(null, 351886454, 6, null);
            layoutControls.MaxLabel.Size = new System.Drawing.Size(84, 20);
            layoutControls.MaxLabel.TabIndex = 25;
            layoutControls.MaxLabel.Text = UnderlyingEditor.LookupText(null, 351886744, 6, null);
            layoutControls.MaxLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // this
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode       = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panel);
            DoubleBuffered = true;
            Font           = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(13, 26, 1119915471, 1), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Name           = CtlDailyRealizedGeneric.DecodeString(5, null, null, 823595805);
            Size           = new System.Drawing.Size(692, 80);
            panel.ResumeLayout(false);
            layoutControls.LayoutPanel.ResumeLayout(false);
            layoutControls.LayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
