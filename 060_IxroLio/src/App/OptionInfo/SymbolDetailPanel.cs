/*
 * A WinForms user control that shows read-only details of a selected symbol as six label and
 * text-box pairs. The constructor builds the layout. UpdateSymbolDetails then fills the boxes from
 * a SymbolSelection and a separate numeric value, and looks up the exchange symbol by tick ID.
 * Some child controls live on a holder object rather than in fields, and Dispose releases one of
 * them.
 */
namespace App.OptionInfo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using beeUI;
    using galdaLio;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    
    internal sealed class SymbolDetailPanel : UserControl
    {
        private beeTableLayoutPanel tlpMain;
        
        private Label lblMultiplier;
        
        private Label lblPointValue;
        
        private Label lblLotSize;
        
        private Label lblValue;
        
        private Label lblEtfRatio;
        
        private TextBoxX txtMultiplier;
        
        private TextBoxX txtPointValue;
        
        private TextBoxX txtLotSize;
        
        private TextBoxX txtValue;
        
        private TextBoxX txtEtfRatio;
        
        /// <summary>
        /// Holds some of the panel's child controls; InitializeComponent creates them and
        /// UpdateSymbolDetails writes the exchange symbol into one of them.
        /// </summary>
        private IxroLio.UI.Controls.CtlDailyRealizedGeneric.ControlHolder holder = new IxroLio.UI.Controls.CtlDailyRealizedGeneric.ControlHolder();

        
        public SymbolDetailPanel()
        {
            this.InitializeComponent();
        }
        
        
        /// <summary>
        /// A null selection returns early and leaves every box showing its previous text. Value is
        /// displayed as passed, without reference to the selection.
        /// </summary>
        public void UpdateSymbolDetails(SymbolSelection selection, double value)
        {
            if (selection == null)
            {
                return;
            }
            
            this.txtMultiplier.Text = IxroLio.UI.Properties.Resources.ႰႣ<string>(selection.Multiplier, false, 'ǒ', 'Ɲ');
            this.txtPointValue.Text = selection.PointValue.ToString(MarketSessionHelper.ႷႳ(4, 8, 1586391725), (IFormatProvider)IxroLio.UI.Properties.Resources.Ⴜ(822, 'ʹ'));
            this.txtLotSize.Text = selection.LotSize.ToString(MarketSessionHelper.ႷႳ(9, 7, 1586391714), (IFormatProvider)IxroLio.UI.Properties.Resources.Ⴜ(787, '͑'));
            string exchange_symbol = string.Empty;
            // On a miss the symbol is reset to empty, so an unknown tick ID shows a blank box.
            if (!SymbolManagerConnector.Connection.tick_names.TryGetValue(selection.TickID, out exchange_symbol))
            {
                exchange_symbol = string.Empty;
            }
            
            this.holder.Ⴀ.Text = IxroLio.UI.Properties.Resources.ႰႣ<string>(exchange_symbol, false, '\u0015', 'Z');
            this.txtValue.Text = value.ToString(MarketSessionHelper.ႷႳ(13, 6, 1586391715), System.Globalization.CultureInfo.InvariantCulture);
            this.txtEtfRatio.Text = selection.ETFRatio.ToString(MarketSessionHelper.ႷႳ(15, 1, 1586391716), System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// The holder member is disposed only on an explicit dispose, before the base disposes its
        /// own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            
            if (disposing)
            {
                
                if (this.holder.Ⴅ != null)
                {
                    this.holder.Ⴅ.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Builds a grid of 5 columns: 8px margins around two 50% columns. It has 8 rows: an 8px
        /// top pad, six 26px rows for rows 1 to 6, and a last row that takes the remaining height.
        /// Labels go in column 1 and read-only boxes in column 3.
        /// </summary>
        private void InitializeComponent()
        {
            
            this.tlpMain = new beeTableLayoutPanel();
            this.lblMultiplier = new Label();
            this.lblPointValue = new Label();
            this.lblLotSize = new Label();
            this.holder.Ⴐ = new Label();
            this.lblValue = new Label();
            this.lblEtfRatio = new Label();
            this.txtMultiplier = new TextBoxX();
            this.txtPointValue = new TextBoxX();
            this.txtLotSize = new TextBoxX();
            this.holder.Ⴀ = new TextBoxX();
            this.txtValue = new TextBoxX();
            this.txtEtfRatio = new TextBoxX();
            this.holder.Ⴗ = new PanelEx();
            this.tlpMain.SuspendLayout();
            this.holder.Ⴗ.SuspendLayout();
            this.SuspendLayout();
            
            this.tlpMain.BackColor = IxroLio.UI.Controls.ctlPortfolioHistoryDataChart.ႣႥ(315, 'Ŝ');
            this.tlpMain.ColumnCount = 5;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8f));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8f));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8f));
            this.tlpMain.Controls.Add(this.lblMultiplier, 1, 1);
            this.tlpMain.Controls.Add(this.lblPointValue, 1, 2);
            this.tlpMain.Controls.Add(this.lblLotSize, 1, 3);
            this.tlpMain.Controls.Add(this.holder.Ⴐ, 1, 4);
            this.tlpMain.Controls.Add(this.lblValue, 1, 5);
            this.tlpMain.Controls.Add(this.lblEtfRatio, 1, 6);
            this.tlpMain.Controls.Add(this.txtMultiplier, 3, 1);
            this.tlpMain.Controls.Add(this.txtPointValue, 3, 2);
            this.tlpMain.Controls.Add(this.txtLotSize, 3, 3);
            this.tlpMain.Controls.Add(this.holder.Ⴀ, 3, 4);
            this.tlpMain.Controls.Add(this.txtValue, 3, 5);
            this.tlpMain.Controls.Add(this.txtEtfRatio, 3, 6);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = MarketSessionHelper.ႷႳ(14, 1, 1586391123);
            this.tlpMain.RowCount = 8;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8f));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.tlpMain.Size = new Size(812, 518);
            this.tlpMain.TabIndex = 0;
            this.lblMultiplier.AutoSize = true;
            this.lblMultiplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMultiplier.Location = new Point(11, 8);
            this.lblMultiplier.Name = NameLookup.ႠႣ(1936992759, 14L, 5);
            this.lblMultiplier.Size = new Size(388, 26);
            this.lblMultiplier.TabIndex = 0;
            this.lblMultiplier.Text = NameLookup.ႠႷ(3, 1L, typeof(IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot), 1348390470);
            this.lblMultiplier.TextAlign = ContentAlignment.MiddleRight;
            this.lblPointValue.AutoSize = true;
            this.lblPointValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPointValue.Location = new Point(11, 34);
            this.lblPointValue.Name = MarketSessionHelper.ႷႳ(2, 2, 1586391282);
            this.lblPointValue.Size = new Size(388, 26);
            this.lblPointValue.TabIndex = 1;
            this.lblPointValue.Text = IxroLio.UI.Resources.frmSelectOptions.Ⴅ(null, 7, typeof(IxroLio.UI.Controls.ctlChainPreview.ChainEntry), 452560201);
            this.lblPointValue.TextAlign = ContentAlignment.MiddleRight;
            this.lblLotSize.AutoSize = true;
            this.lblLotSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLotSize.Location = new Point(11, 60);
            this.lblLotSize.Name = MarketSessionHelper.ႷႳ(13, 6, 1586391112);
            this.lblLotSize.Size = new Size(388, 26);
            this.lblLotSize.TabIndex = 2;
            this.lblLotSize.Text = NameLookup.ႠႣ(1936993414, 13L, 5);
            this.lblLotSize.TextAlign = ContentAlignment.MiddleRight;
            this.holder.Ⴐ.AutoSize = true;
            this.holder.Ⴐ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.holder.Ⴐ.Location = new Point(11, 86);
            this.holder.Ⴐ.Name = NameLookup.ႠႣ(1936992501, 0L, 5);
            this.holder.Ⴐ.Size = new Size(388, 26);
            this.holder.Ⴐ.TabIndex = 3;
            this.holder.Ⴐ.Text = NameLookup.ႠႷ(4, 12L, typeof(IxroLio.UI.Controls.ctlChainPreview.ChainColumn), 1348390484);
            this.holder.Ⴐ.TextAlign = ContentAlignment.MiddleRight;
            this.lblValue.AutoSize = true;
            this.lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblValue.Location = new Point(11, 112);
            this.lblValue.Name = NameLookup.ႠႣ(1936992431, 6L, 3);
            this.lblValue.Size = new Size(388, 26);
            this.lblValue.TabIndex = 4;
            this.lblValue.Text = IxroLio.UI.Resources.frmSelectOptions.Ⴅ(null, 0, typeof(IxroLio.UI.GlobalEvents.OnSelectStrategyHistoricalChartSymbolDelegate), 452560208);
            this.lblValue.TextAlign = ContentAlignment.MiddleRight;
            this.lblEtfRatio.AutoSize = true;
            this.lblEtfRatio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEtfRatio.Location = new Point(11, 138);
            this.lblEtfRatio.Name = NameLookup.ႠႣ(1936992460, 8L, 0);
            this.lblEtfRatio.Size = new Size(388, 26);
            this.lblEtfRatio.TabIndex = 5;
            this.lblEtfRatio.Text = NameLookup.ႠႣ(1936993401, 7L, 1);
            this.lblEtfRatio.TextAlign = ContentAlignment.MiddleRight;
            this.txtMultiplier.Border.Class = MarketSessionHelper.ႷႳ(5, 6, 1586392021);
            this.txtMultiplier.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtMultiplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMultiplier.Location = new Point(413, 11);
            this.txtMultiplier.Name = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႰႤ(1463269337, 14, 5);
            this.txtMultiplier.PreventEnterBeep = true;
            this.txtMultiplier.ReadOnly = true;
            this.txtMultiplier.Size = new Size(388, 22);
            this.txtMultiplier.TabIndex = 6;
            this.txtPointValue.Border.Class = MarketSessionHelper.ႷႳ(13, 3, 1586392016);
            this.txtPointValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtPointValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPointValue.Location = new Point(413, 37);
            this.txtPointValue.Name = NameLookup.ႠႣ(1936992498, 3L, 6);
            this.txtPointValue.PreventEnterBeep = true;
            this.txtPointValue.ReadOnly = true;
            this.txtPointValue.Size = new Size(388, 22);
            this.txtPointValue.TabIndex = 7;
            this.txtLotSize.Border.Class = MarketSessionHelper.ႷႳ(12, 2, 1586392017);
            this.txtLotSize.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtLotSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLotSize.Location = new Point(413, 63);
            this.txtLotSize.Name = NameLookup.ႠႣ(1936992826, 14L, 1);
            this.txtLotSize.PreventEnterBeep = true;
            this.txtLotSize.ReadOnly = true;
            this.txtLotSize.Size = new Size(388, 22);
            this.txtLotSize.TabIndex = 8;
            holder.Ⴀ.Border.Class = MarketSessionHelper.ႷႳ(0, 0, 1586392019);
            holder.Ⴀ.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            holder.Ⴀ.Dock = System.Windows.Forms.DockStyle.Fill;
            holder.Ⴀ.Location = new Point(413, 89);
            holder.Ⴀ.Name = IxroLio.UI.Resources.frmEditDividends.Ⴍ(941567591, '\u0018', 7);
            holder.Ⴀ.PreventEnterBeep = true;
            holder.Ⴀ.ReadOnly = true;
            holder.Ⴀ.Size = new Size(388, 22);
            holder.Ⴀ.TabIndex = 9;
            this.txtValue.Border.Class = MarketSessionHelper.ႷႳ(1, 3, 1586392016);
            this.txtValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtValue.Location = new Point(413, 115);
            this.txtValue.Name = IxroLio.UI.Resources.frmSelectOptions.Ⴅ(null, 0, typeof(CharTable.CharTableEntry), 452559514);
            this.txtValue.PreventEnterBeep = true;
            this.txtValue.ReadOnly = true;
            this.txtValue.Size = new Size(388, 22);
            this.txtValue.TabIndex = 10;
            this.txtEtfRatio.Border.Class = MarketSessionHelper.ႷႳ(3, 4, 1586392023);
            this.txtEtfRatio.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtEtfRatio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEtfRatio.Location = new Point(413, 141);
            this.txtEtfRatio.Name = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႰႤ(1463268964, 3, 4);
            this.txtEtfRatio.PreventEnterBeep = true;
            this.txtEtfRatio.ReadOnly = true;
            this.txtEtfRatio.Size = new Size(388, 22);
            this.txtEtfRatio.TabIndex = 11;
            this.holder.Ⴗ.CanvasColor = Color.Empty;
            this.holder.Ⴗ.ColorSchemeStyle = ((DevComponents.DotNetBar.eDotNetBarStyle)(eDotNetBarStyle.StyleManagerControlled));
            this.holder.Ⴗ.Controls.Add(this.tlpMain);
            this.holder.Ⴗ.DisabledBackColor = Color.Empty;
            this.holder.Ⴗ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.holder.Ⴗ.Location = new Point(0, 0);
            this.holder.Ⴗ.Name = NameLookup.ႠႷ(0, 9L, typeof(IxroLio.UI.Forms.Chain.frmCustomFilterStrikes.StrikeFilterTag), 1348389416);
            this.holder.Ⴗ.Size = new Size(812, 518);
            this.holder.Ⴗ.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.holder.Ⴗ.Style.BackColor1.ColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(eColorSchemePart.PanelBackground));
            this.holder.Ⴗ.Style.BackColor2.ColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(eColorSchemePart.PanelBackground2));
            this.holder.Ⴗ.Style.Border = ((DevComponents.DotNetBar.eBorderType)(eBorderType.SingleLine));
            this.holder.Ⴗ.Style.BorderColor.ColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(eColorSchemePart.PanelBorder));
            this.holder.Ⴗ.Style.ForeColor.ColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(eColorSchemePart.PanelText));
            this.holder.Ⴗ.Style.GradientAngle = 90;
            this.holder.Ⴗ.TabIndex = 12;
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.holder.Ⴗ);
            this.DoubleBuffered = true;
            this.Font = new Font(NameLookup.ႠႷ(7, 14L, typeof(OptionInfoPanel), 1348389210), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Name = MarketSessionHelper.ႷႳ(12, 8, 1586392643);
            base.Size = new Size(812, 518);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.holder.Ⴗ.ResumeLayout(false);
            base.ResumeLayout(false);
        }
        /// <summary>
        /// Runs a helper once, before the type is first used.
        /// </summary>
        static SymbolDetailPanel()
        {
            IxroLio.UI.Controls.CtlFuturesTermStructure.Ⴃ();
        }
    }
}
