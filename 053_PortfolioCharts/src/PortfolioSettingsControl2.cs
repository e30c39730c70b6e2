/*
 * A user control for editing eleven colors of a portfolio's vertical payoff chart template, using
 * color picker buttons laid out in a table beside labels. Colors are loaded from the template by
 * cmdRestoreColorHandler, which runs when the control is built and whenever Portfolio is set. They
 * are written back only when SaveTemplateColors is called. Some pickers live in the nof holder and
 * others in fields, and loading and saving pair each picker with the same template property.
 */
using galdaLio.Portfolio;
using galdaLio.Strategies;
using System.ComponentModel;
using System.Windows.Forms;


namespace PortfolioCharts
{
    internal sealed partial class PortfolioSettingsControl2 : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblBackHistoryMesh;
        private System.Windows.Forms.Label lblBackHistoryData;
        private System.Windows.Forms.Label lblBackExpoByPrice;
        private System.Windows.Forms.Label lblBackExpoByExpiry;
        private DevComponents.DotNetBar.ColorPickerButton cmdforeColorExposureMesh;
        private DevComponents.DotNetBar.ColorPickerButton cmdBepCol;
        private DevComponents.DotNetBar.ColorPickerButton cmdAtNowColor;
        private DevComponents.DotNetBar.ColorPickerButton cmdAtExpiryColor;

        /// <summary>
        /// If this is null, both loading and saving do nothing.
        /// </summary>
        protected galdaLio.Portfolio.PortfolioData CurrentPortfolio;
        /// <summary>
        /// Hidden from the designer, so it is only set at run time. Setting it reloads every
        /// picker, which replaces any picks that have not been saved.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public galdaLio.Portfolio.PortfolioData Portfolio
        {
            get { return CurrentPortfolio; }
            set 
            {
                CurrentPortfolio = value;
                cmdRestoreColorHandler();
            }
        }

        /// <summary>
        /// Holds the table, panel, labels and pickers that InitializeComponent creates. The field
        /// initializer runs before the constructor body, so the holder exists when
        /// InitializeComponent fills it.
        /// </summary>
        private PayoffChartForm.ColorPickerControls nof = new PayoffChartForm.ColorPickerControls();

        public PortfolioSettingsControl2(galdaLio.Portfolio.PortfolioData p)
        {
            // This must run first because the load that follows writes into the buttons created
            // here.
            InitializeComponent();
            CurrentPortfolio = p;
            cmdRestoreColorHandler();
        }
       
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                // Drops only the reference; the portfolio itself is not disposed here.
                CurrentPortfolio = null;
            }
            base.Dispose(disposing);
        }

        private void cmdRestoreColorHandler()
        {
            if (CurrentPortfolio == null) return;
            if (CurrentPortfolio.ChartsViewSettings == null) return;
            object o;

            o = CurrentPortfolio.ChartsViewSettings.VerticalCharts;
            PayoffChartTemplate o1 = o as PayoffChartTemplate;
            // The as cast gives null rather than throwing when VerticalCharts is some other type,
            // and that case leaves the pickers unchanged.
            if (o1 == null) return;

            nof.ColorProfit.SelectedColor = o1.BackgroundColorTop;
            nof.ColorLoss.SelectedColor = o1.BackgroundColorBottom;
            nof.ColorBreakEven.SelectedColor = o1.ForegroundColor;
            cmdforeColorExposureMesh.SelectedColor = o1.GridColor;
            nof.ColorExpiry.SelectedColor = o1.CrossedUpBarColor;
            nof.ColorSpot.SelectedColor = o1.CrossedDownBarColor;
            nof.ColorGrid.SelectedColor = o1.UnderlyingColor;
            cmdAtExpiryColor.SelectedColor = o1.AtExpirySeriesColor;
            cmdAtNowColor.SelectedColor = o1.AtNowSeriesColor;
            nof.ColorBackground.SelectedColor = o1.StddevColor;
            cmdBepCol.SelectedColor = o1.BepColor;
        }
        
        /// <summary>
        /// Uses the same picker-to-property pairing as cmdRestoreColorHandler, so a load followed
        /// by a save leaves the template as it was.
        /// </summary>
        public void SaveTemplateColors()
        {
            if (CurrentPortfolio == null) return;
            if (CurrentPortfolio.ChartsViewSettings == null) return;
            object o;

            o = CurrentPortfolio.ChartsViewSettings.VerticalCharts;
            PayoffChartTemplate o1 = o as PayoffChartTemplate;
            if (o1 == null) return;

            o1.BackgroundColorTop = nof.ColorProfit.SelectedColor;
            o1.BackgroundColorBottom = nof.ColorLoss.SelectedColor;
            o1.ForegroundColor = nof.ColorBreakEven.SelectedColor;
            o1.GridColor = cmdforeColorExposureMesh.SelectedColor;
            o1.CrossedUpBarColor = nof.ColorExpiry.SelectedColor;
            o1.CrossedDownBarColor = nof.ColorSpot.SelectedColor;
            o1.UnderlyingColor = nof.ColorGrid.SelectedColor;
            o1.AtExpirySeriesColor = cmdAtExpiryColor.SelectedColor;
            o1.AtNowSeriesColor = cmdAtNowColor.SelectedColor;
            o1.StddevColor = nof.ColorBackground.SelectedColor;
            o1.BepColor = cmdBepCol.SelectedColor;
        }

        /// <summary>
        /// Labels go in column 1 and pickers in column 2 of rows 1 to 11, each label paired by row
        /// with its picker. Text, images and placement come from resources under the quoted keys.
        /// Layout stays suspended until every control is configured.
        /// </summary>
        private void InitializeComponent()
        {
           
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioSettingsControl2));
            nof.TableLayout = new beeUI.beeTableLayoutPanel();
            lblBackHistoryMesh = new System.Windows.Forms.Label();
            nof.LabelStart = new System.Windows.Forms.Label();
            nof.LabelLow = new System.Windows.Forms.Label();
            nof.LabelHigh = new System.Windows.Forms.Label();
            lblBackHistoryData = new System.Windows.Forms.Label();
            nof.LabelMid = new System.Windows.Forms.Label();
            nof.LabelEnd = new System.Windows.Forms.Label();
            lblBackExpoByPrice = new System.Windows.Forms.Label();
            nof.LabelStatus = new System.Windows.Forms.Label();
            lblBackExpoByExpiry = new System.Windows.Forms.Label();
            nof.LabelTitle = new System.Windows.Forms.Label();
            nof.Panel = new DevComponents.DotNetBar.PanelEx();
            nof.ColorProfit = new DevComponents.DotNetBar.ColorPickerButton();
            nof.ColorLoss = new DevComponents.DotNetBar.ColorPickerButton();
            nof.ColorBreakEven = new DevComponents.DotNetBar.ColorPickerButton();
            cmdforeColorExposureMesh = new DevComponents.DotNetBar.ColorPickerButton();
            nof.ColorExpiry = new DevComponents.DotNetBar.ColorPickerButton();
            nof.ColorSpot = new DevComponents.DotNetBar.ColorPickerButton();
            nof.ColorGrid = new DevComponents.DotNetBar.ColorPickerButton();
            cmdAtExpiryColor = new DevComponents.DotNetBar.ColorPickerButton();
            cmdAtNowColor = new DevComponents.DotNetBar.ColorPickerButton();
            nof.ColorBackground = new DevComponents.DotNetBar.ColorPickerButton();
            cmdBepCol = new DevComponents.DotNetBar.ColorPickerButton();
            nof.TableLayout.SuspendLayout();
            nof.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbLayTradeColor
            // 
            nof.TableLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(nof.TableLayout, "tbLayTradeColor");
            nof.TableLayout.Controls.Add(lblBackHistoryMesh, 1, 1);
            nof.TableLayout.Controls.Add(nof.LabelStart, 1, 2);
            nof.TableLayout.Controls.Add(nof.LabelLow, 1, 3);
            nof.TableLayout.Controls.Add(nof.LabelHigh, 1, 4);
            nof.TableLayout.Controls.Add(lblBackHistoryData, 1, 5);
            nof.TableLayout.Controls.Add(nof.LabelMid, 1, 6);
            nof.TableLayout.Controls.Add(nof.LabelEnd, 1, 7);
            nof.TableLayout.Controls.Add(lblBackExpoByPrice, 1, 8);
            nof.TableLayout.Controls.Add(nof.LabelStatus, 1, 9);
            nof.TableLayout.Controls.Add(lblBackExpoByExpiry, 1, 10);
            nof.TableLayout.Controls.Add(nof.LabelTitle, 1, 11);
            nof.TableLayout.Controls.Add(nof.ColorProfit, 2, 1);
            nof.TableLayout.Controls.Add(nof.ColorLoss, 2, 2);
            nof.TableLayout.Controls.Add(nof.ColorBreakEven, 2, 3);
            nof.TableLayout.Controls.Add(cmdforeColorExposureMesh, 2, 4);
            nof.TableLayout.Controls.Add(nof.ColorExpiry, 2, 5);
            nof.TableLayout.Controls.Add(nof.ColorSpot, 2, 6);
            nof.TableLayout.Controls.Add(nof.ColorGrid, 2, 7);
            nof.TableLayout.Controls.Add(cmdAtExpiryColor, 2, 8);
            nof.TableLayout.Controls.Add(cmdAtNowColor, 2, 9);
            nof.TableLayout.Controls.Add(nof.ColorBackground, 2, 10);
            nof.TableLayout.Controls.Add(cmdBepCol, 2, 11);
            nof.TableLayout.Name = "tbLayTradeColor";
            // 
            // lblBackHistoryMesh
            // 
            resources.ApplyResources(lblBackHistoryMesh, "lblBackHistoryMesh");
            lblBackHistoryMesh.Name = "lblBackHistoryMesh";
            // 
            // lblTrades
            // 
            resources.ApplyResources(nof.LabelStart, "lblTrades");
            nof.LabelStart.Name = "lblTrades";
            // 
            // lblCash
            // 
            resources.ApplyResources(nof.LabelLow, "lblCash");
            nof.LabelLow.Name = "lblCash";
            // 
            // lblCheckInvest
            // 
            resources.ApplyResources(nof.LabelHigh, "lblCheckInvest");
            nof.LabelHigh.Name = "lblCheckInvest";
            // 
            // lblBackHistoryData
            // 
            resources.ApplyResources(lblBackHistoryData, "lblBackHistoryData");
            lblBackHistoryData.Name = "lblBackHistoryData";
            // 
            // lblGreeks
            // 
            resources.ApplyResources(nof.LabelMid, "lblGreeks");
            nof.LabelMid.Name = "lblGreeks";
            // 
            // lbladdMessagge
            // 
            resources.ApplyResources(nof.LabelEnd, "lbladdMessagge");
            nof.LabelEnd.Name = "lbladdMessagge";
            // 
            // lblBackExpoByPrice
            // 
            resources.ApplyResources(lblBackExpoByPrice, "lblBackExpoByPrice");
            lblBackExpoByPrice.Name = "lblBackExpoByPrice";
            // 
            // lblwarning
            // 
            resources.ApplyResources(nof.LabelStatus, "lblwarning");
            nof.LabelStatus.Name = "lblwarning";
            // 
            // lblBackExpoByExpiry
            // 
            resources.ApplyResources(lblBackExpoByExpiry, "lblBackExpoByExpiry");
            lblBackExpoByExpiry.Name = "lblBackExpoByExpiry";
            // 
            // lblerror
            // 
            resources.ApplyResources(nof.LabelTitle, "lblerror");
            nof.LabelTitle.Name = "lblerror";
            // 
            // pnlSettingsCharts
            // 
            nof.Panel.CanvasColor = System.Drawing.Color.Empty;
            nof.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            nof.Panel.Controls.Add(nof.TableLayout);
            nof.Panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(nof.Panel, "pnlSettingsCharts");
            nof.Panel.Name = "pnlSettingsCharts";
            nof.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            nof.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            nof.Panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            nof.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            nof.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            nof.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            nof.Panel.Style.GradientAngle = 90;
            // 
            // cmdMeshForeColor
            // 
            nof.ColorProfit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(nof.ColorProfit, "cmdMeshForeColor");
            nof.ColorProfit.Image = ((System.Drawing.Image)(resources.GetObject("cmdMeshForeColor.Image")));
            nof.ColorProfit.Name = "cmdMeshForeColor";
            nof.ColorProfit.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            ((DevComponents.DotNetBar.PopupItemControl)(nof.ColorProfit)).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmdMeshExpiryColor
            // 
            nof.ColorLoss.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(nof.ColorLoss, "cmdMeshExpiryColor");
            nof.ColorLoss.Image = ((System.Drawing.Image)(resources.GetObject("cmdMeshExpiryColor.Image")));
            nof.ColorLoss.Name = "cmdMeshExpiryColor";
            nof.ColorLoss.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            ((DevComponents.DotNetBar.PopupItemControl)(nof.ColorLoss)).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmdMeshBEPColor
            // 
            nof.ColorBreakEven.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(nof.ColorBreakEven, "cmdMeshBEPColor");
            nof.ColorBreakEven.Image = ((System.Drawing.Image)(resources.GetObject("cmdMeshBEPColor.Image")));
            nof.ColorBreakEven.Name = "cmdMeshBEPColor";
            nof.ColorBreakEven.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            ((DevComponents.DotNetBar.PopupItemControl)(nof.ColorBreakEven)).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmdforeColorExposureMesh
            // 
            cmdforeColorExposureMesh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(cmdforeColorExposureMesh, "cmdforeColorExposureMesh");
            cmdforeColorExposureMesh.Image = ((System.Drawing.Image)(resources.GetObject("cmdforeColorExposureMesh.Image")));
            cmdforeColorExposureMesh.Name = "cmdforeColorExposureMesh";
            cmdforeColorExposureMesh.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            ((DevComponents.DotNetBar.PopupItemControl)(cmdforeColorExposureMesh)).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmdMeshColorColor
            // 
            nof.ColorExpiry.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(nof.ColorExpiry, "cmdMeshColorColor");
            nof.ColorExpiry.Image = ((System.Drawing.Image)(resources.GetObject("cmdMeshColorColor.Image")));
            nof.ColorExpiry.Name = "cmdMeshColorColor";
            nof.ColorExpiry.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            ((DevComponents.DotNetBar.PopupItemControl)(nof.ColorExpiry)).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ExpWarning
            // 
            nof.ColorSpot.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(nof.ColorSpot, "ExpWarning");
            nof.ColorSpot.Image = ((System.Drawing.Image)(resources.GetObject("ExpWarning.Image")));
            nof.ColorSpot.Name = "ExpWarning";
            nof.ColorSpot.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            ((DevComponents.DotNetBar.PopupItemControl)(nof.ColorSpot)).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ExpDeadWarning
            // 
            nof.ColorGrid.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(nof.ColorGrid, "ExpDeadWarning");
            nof.ColorGrid.Image = ((System.Drawing.Image)(resources.GetObject("ExpDeadWarning.Image")));
            nof.ColorGrid.Name = "ExpDeadWarning";
            nof.ColorGrid.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            ((DevComponents.DotNetBar.PopupItemControl)(nof.ColorGrid)).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmdAtExpiryColor
            // 
            cmdAtExpiryColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(cmdAtExpiryColor, "cmdAtExpiryColor");
            cmdAtExpiryColor.Image = ((System.Drawing.Image)(resources.GetObject("cmdAtExpiryColor.Image")));
            cmdAtExpiryColor.Name = "cmdAtExpiryColor";
            cmdAtExpiryColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            ((DevComponents.DotNetBar.PopupItemControl)(cmdAtExpiryColor)).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmdAtNowColor
            // 
            cmdAtNowColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(cmdAtNowColor, "cmdAtNowColor");
            cmdAtNowColor.Image = ((System.Drawing.Image)(resources.GetObject("cmdAtNowColor.Image")));
            cmdAtNowColor.Name = "cmdAtNowColor";
            cmdAtNowColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            ((DevComponents.DotNetBar.PopupItemControl)(cmdAtNowColor)).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmdStdDevColor
            // 
            nof.ColorBackground.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(nof.ColorBackground, "cmdStdDevColor");
            nof.ColorBackground.Image = ((System.Drawing.Image)(resources.GetObject("cmdStdDevColor.Image")));
            nof.ColorBackground.Name = "cmdStdDevColor";
            nof.ColorBackground.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            ((DevComponents.DotNetBar.PopupItemControl)(nof.ColorBackground)).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmdBepCol
            // 
            cmdBepCol.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(cmdBepCol, "cmdBepCol");
            cmdBepCol.Image = ((System.Drawing.Image)(resources.GetObject("cmdBepCol.Image")));
            cmdBepCol.Name = "cmdBepCol";
            cmdBepCol.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            ((DevComponents.DotNetBar.PopupItemControl)(cmdBepCol)).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlPortfolio
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(nof.Panel);
            this.DoubleBuffered = true;
            this.Name = "ctlPortfolio";
            nof.TableLayout.ResumeLayout(false);
            nof.TableLayout.PerformLayout();
            nof.Panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
