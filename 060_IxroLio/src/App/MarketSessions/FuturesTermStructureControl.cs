/*
 * Shows a selected symbol's details as read-only label and text box pairs in a grid.
 * ShowSymbolDetails fills the boxes from the selection and the passed underlying price, looking up
 * the exchange name by tick id.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.MarketSessions
{
    internal sealed class FuturesTermStructureControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private beeTableLayoutPanel ctlStrategyMixedLegs;
        private Label label1;
        private Label label2;
        private TextBoxX tbPointValue;
        private TextBoxX tbMultiplier;
        private PanelEx panelEx1;
        private Label label3;
        private TextBoxX tbLotSize;
        private Label label4;
        private TextBoxX tbLastUpdated;
        private Label label5;
        private TextBoxX tbDescription;
        private Label label6;
        private TextBoxX tbETFratio;

        public FuturesTermStructureControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A null selection returns early and leaves earlier values showing. Last price and ETF
        /// ratio use invariant culture, so 1234.5 shows as "1234.50" everywhere; the other numbers
        /// follow the current culture.
        /// </summary>
        public void ShowSymbolDetails(SymbolSelection ssel, double underlyingLast)
        {
            if (ssel == null)
            {
                return;
            }
            this.tbMultiplier.Text = ssel.Multiplier;
            this.tbPointValue.Text = ssel.PointValue.ToString("N2");
            this.tbLotSize.Text = ssel.LotSize.ToString("N0");
            string exchangeName;
            // An unknown tick id blanks the box so an earlier symbol's exchange isn't left
            // showing.
            if (SymbolManagerConnector.Connection.tick_names.TryGetValue(ssel.TickID, out exchangeName))
            {
                this.tbDescription.Text = exchangeName;
            }
            else
            {
                this.tbDescription.Text = string.Empty;
            }
            this.tbLastUpdated.Text = underlyingLast.ToString("F2", CultureInfo.InvariantCulture);
            this.tbETFratio.Text = ssel.ETFRatio.ToString("N4", CultureInfo.InvariantCulture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Labels sit in column 1 and text boxes in column 3, rows 1 to 6; the 8-pixel columns and
        /// first row are spacing, and the last row takes leftover height.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlStrategyMixedLegs = new beeTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbMultiplier = new TextBoxX();
            this.tbPointValue = new TextBoxX();
            this.tbLotSize = new TextBoxX();
            this.tbDescription = new TextBoxX();
            this.tbLastUpdated = new TextBoxX();
            this.tbETFratio = new TextBoxX();
            this.panelEx1 = new PanelEx();
            this.ctlStrategyMixedLegs.SuspendLayout();
            this.panelEx1.SuspendLayout();
            base.SuspendLayout();
            // 
            // ctlStrategyMixedLegs
            // 
            this.ctlStrategyMixedLegs.BackColor = BrokerAccountsPanel.GetStatusColor(905, 929);
            this.ctlStrategyMixedLegs.ColumnCount = 5;
            this.ctlStrategyMixedLegs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8f));
            this.ctlStrategyMixedLegs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
            this.ctlStrategyMixedLegs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8f));
            this.ctlStrategyMixedLegs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
            this.ctlStrategyMixedLegs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8f));
            this.ctlStrategyMixedLegs.Controls.Add(this.label1, 1, 1);
            this.ctlStrategyMixedLegs.Controls.Add(this.label2, 1, 2);
            this.ctlStrategyMixedLegs.Controls.Add(this.label3, 1, 3);
            this.ctlStrategyMixedLegs.Controls.Add(this.label4, 1, 4);
            this.ctlStrategyMixedLegs.Controls.Add(this.label5, 1, 5);
            this.ctlStrategyMixedLegs.Controls.Add(this.label6, 1, 6);
            this.ctlStrategyMixedLegs.Controls.Add(this.tbMultiplier, 3, 1);
            this.ctlStrategyMixedLegs.Controls.Add(this.tbPointValue, 3, 2);
            this.ctlStrategyMixedLegs.Controls.Add(this.tbLotSize, 3, 3);
            this.ctlStrategyMixedLegs.Controls.Add(this.tbDescription, 3, 4);
            this.ctlStrategyMixedLegs.Controls.Add(this.tbLastUpdated, 3, 5);
            this.ctlStrategyMixedLegs.Controls.Add(this.tbETFratio, 3, 6);
            this.ctlStrategyMixedLegs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlStrategyMixedLegs.Location = new System.Drawing.Point(0, 0);
            this.ctlStrategyMixedLegs.Name = "ctlStrategyMixedLegs";
            this.ctlStrategyMixedLegs.RowCount = 8;
            this.ctlStrategyMixedLegs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.ctlStrategyMixedLegs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ctlStrategyMixedLegs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ctlStrategyMixedLegs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ctlStrategyMixedLegs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ctlStrategyMixedLegs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ctlStrategyMixedLegs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ctlStrategyMixedLegs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ctlStrategyMixedLegs.Size = new global::System.Drawing.Size(812, 518);
            this.ctlStrategyMixedLegs.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(11, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(388, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "Multiplier";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(11, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(388, 26);
            this.label2.TabIndex = 1;
            this.label2.Text = "Point Value";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(11, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(388, 26);
            this.label3.TabIndex = 2;
            this.label3.Text = "Lot Size";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(11, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(388, 26);
            this.label4.TabIndex = 3;
            this.label4.Text = "Exchange";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(11, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(388, 26);
            this.label5.TabIndex = 4;
            this.label5.Text = "Underlying Last";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(11, 138);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(388, 26);
            this.label6.TabIndex = 5;
            this.label6.Text = "ETF Ratio";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // text boxes
            // 
            this.tbPointValue.Border.Class = "TextBoxBorder";
            this.tbPointValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPointValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPointValue.Location = new global::System.Drawing.Point(413, 37);
            this.tbPointValue.Name = "tbPointValue";
            this.tbPointValue.PreventEnterBeep = true;
            this.tbPointValue.ReadOnly = true;
            this.tbPointValue.Size = new global::System.Drawing.Size(388, 22);
            this.tbPointValue.TabIndex = 7;
            this.tbMultiplier.Border.Class = "TextBoxBorder";
            this.tbMultiplier.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbMultiplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMultiplier.Location = new global::System.Drawing.Point(413, 11);
            this.tbMultiplier.Name = "tbMultiplier";
            this.tbMultiplier.PreventEnterBeep = true;
            this.tbMultiplier.ReadOnly = true;
            this.tbMultiplier.Size = new global::System.Drawing.Size(388, 22);
            this.tbMultiplier.TabIndex = 6;
            this.tbLotSize.Border.Class = "TextBoxBorder";
            this.tbLotSize.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLotSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLotSize.Location = new global::System.Drawing.Point(413, 63);
            this.tbLotSize.Name = "tbLotSize";
            this.tbLotSize.PreventEnterBeep = true;
            this.tbLotSize.ReadOnly = true;
            this.tbLotSize.Size = new global::System.Drawing.Size(388, 22);
            this.tbLotSize.TabIndex = 8;
            this.tbLastUpdated.Border.Class = "TextBoxBorder";
            this.tbLastUpdated.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLastUpdated.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLastUpdated.Location = new global::System.Drawing.Point(413, 115);
            this.tbLastUpdated.Name = "tbLastUpdated";
            this.tbLastUpdated.PreventEnterBeep = true;
            this.tbLastUpdated.ReadOnly = true;
            this.tbLastUpdated.Size = new global::System.Drawing.Size(388, 22);
            this.tbLastUpdated.TabIndex = 10;
            this.tbDescription.Border.Class = "TextBoxBorder";
            this.tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDescription.Location = new global::System.Drawing.Point(413, 89);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.PreventEnterBeep = true;
            this.tbDescription.ReadOnly = true;
            this.tbDescription.Size = new global::System.Drawing.Size(388, 22);
            this.tbDescription.TabIndex = 9;
            this.tbETFratio.Border.Class = "TextBoxBorder";
            this.tbETFratio.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbETFratio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbETFratio.Location = new global::System.Drawing.Point(413, 141);
            this.tbETFratio.Name = "tbETFratio";
            this.tbETFratio.PreventEnterBeep = true;
            this.tbETFratio.ReadOnly = true;
            this.tbETFratio.Size = new global::System.Drawing.Size(388, 22);
            this.tbETFratio.TabIndex = 11;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.ctlStrategyMixedLegs);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(812, 518);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 12;
            // 
            // FuturesTermStructureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlEditOptionGeneral";
            this.Size = new System.Drawing.Size(812, 518);
            this.ctlStrategyMixedLegs.ResumeLayout(false);
            this.ctlStrategyMixedLegs.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
