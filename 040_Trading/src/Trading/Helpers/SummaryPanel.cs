/*
 * A read-only two-column grid that lists labelled values from a quote and from a metrics object,
 * one label/value pair per row. The constructor first builds the panel, grid and columns in
 * InitializeComponent. It then appends five rows for a non-null quote and five for non-null
 * metrics, formatting each number as text. Finally it sorts the grid on the label column.
 */
namespace Trading.Helpers
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;

    internal sealed class SummaryPanel : UserControl
    {
        // Campi
        private GridColumn abColumn;
        /// <summary>
        /// abColumn holds the labels and is the sort column; bbColumn holds the formatted values.
        /// </summary>
        private GridColumn bbColumn;
        private IContainer components;
        private PanelEx panelEx1;
        private beeSuperGrid superGrid;

        // Metodi
        public SummaryPanel(QuoteSnapshot quote, ControlUtilities metrics)
        {
            // This must run first, because superGrid and the columns only exist after
            // InitializeComponent; adding rows earlier would dereference null.
            this.InitializeComponent();
            // A null quote skips its five rows; if both arguments are null, the grid stays empty.
            if (quote != null)
            {
                GridItemsCollection rows = this.superGrid.PrimaryGrid.Rows;
                object[] values = new object[] { Evdalor.Resources.Evdalor.GetMessage04(), quote.Label };
                rows.Add(new GridRow(values));
                GridItemsCollection rowss = this.superGrid.PrimaryGrid.Rows;
                // "C4" gives a currency value with four decimals in the returned culture, so 12.5
                // shows its digits as 12.5000 plus that culture's symbol.
                object[] objArray2 = new object[] { Evdalor.Resources.Evdalor.GetMessage01(), quote.Last.ToString("C4", BracketOrderForm.GetCultureInfo(873, 860)) };
                rowss.Add(new GridRow(objArray2));
                GridItemsCollection rowsss = this.superGrid.PrimaryGrid.Rows;
                // "0.0#" keeps one required and one optional decimal: 3 becomes 3.0, 3.456 becomes
                // 3.46.
                object[] objArray3 = new object[] { Evdalor.Resources.Evdalor.GetMessage02(), quote.Bid.ToString("0.0#", BracketOrderForm.GetCultureInfo(377, 332)) };
                rowsss.Add(new GridRow(objArray3));
                GridItemsCollection rowssss = this.superGrid.PrimaryGrid.Rows;
                object[] objArray4 = new object[] { Evdalor.Resources.Evdalor.GetMessage03(), quote.Price.ToString("0.0#", BracketOrderForm.GetCultureInfo(854, 867)) };
                rowssss.Add(new GridRow(objArray4));
                GridItemsCollection rowsssss = this.superGrid.PrimaryGrid.Rows;
                object[] objArray5 = new object[] { Evdalor.Resources.Evdalor.GetMessage05(), quote.Ask.ToString("0.0#", BracketOrderForm.GetCultureInfo(271, 314)) };
                rowsssss.Add(new GridRow(objArray5));
            }
            if (metrics != null)
            {
                GridItemsCollection rows = this.superGrid.PrimaryGrid.Rows;
                // "0.00" always shows two decimals: 1.5 becomes 1.50.
                object[] values = new object[] { Evdalor.Resources.Evdalor.GetMessage06(), metrics.Scale.ToString("0.00", BracketOrderForm.GetCultureInfo(26, 47)) };
                rows.Add(new GridRow(values));
                GridItemsCollection rowss = this.superGrid.PrimaryGrid.Rows;
                object[] objArray2 = new object[] { Evdalor.Resources.Evdalor.GetMessage07(), metrics.Weight.ToString("0.0#", BracketOrderForm.GetCultureInfo(781, 824)) };
                rowss.Add(new GridRow(objArray2));
                GridItemsCollection rowsss = this.superGrid.PrimaryGrid.Rows;
                object[] objArray3 = new object[] { Evdalor.Resources.Evdalor.GetMessage08(), metrics.Ratio.ToString("0.00", BracketOrderForm.GetCultureInfo(664, 685)) };
                rowsss.Add(new GridRow(objArray3));
                GridItemsCollection rowssss = this.superGrid.PrimaryGrid.Rows;
                // Offset and Threshold use InvariantCulture, so their separators don't follow any
                // user culture.
                object[] objArray4 = new object[] { Evdalor.Resources.Evdalor.GetMessage09(), metrics.Offset.ToString(QuoteSnapshot.DecodeString(12, 15, 1590636644, 8), CultureInfo.InvariantCulture) };
                rowssss.Add(new GridRow(objArray4));
                GridItemsCollection rowsssss = this.superGrid.PrimaryGrid.Rows;
                object[] objArray5 = new object[] { Evdalor.Resources.Evdalor.GetMessage10(), metrics.Threshold.ToString(QuoteSnapshot.DecodeString(9, 13, 1590636652, 0), CultureInfo.InvariantCulture) };
                rowsssss.Add(new GridRow(objArray5));
            }
            // Rows are displayed in label order rather than insertion order.
            this.superGrid.PrimaryGrid.SetSort(this.abColumn);
        }

        protected override void Dispose(bool b)
        {
            // Owned components are released only on explicit disposal, when b is true.
            if (b && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(b);
        }

        /// <summary>
        /// The panel fills the control and hosts the grid, which fills the panel. The grid is
        /// read-only, numbers its rows, and both columns stretch to share its width.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new PanelEx();
            this.superGrid = new beeSuperGrid();
            this.abColumn = new GridColumn();
            this.bbColumn = new GridColumn();
            MarketDataFeed.ShowControl<Control>(this.panelEx1, 921, '\u03D9');
            PriceSnapshot.SuspendAndCreate<Control>(this, 640, 664);
            QuoteSnapshot.SetCanvasColor<PanelEx>(this.panelEx1, Evdalor.Resources.ErrorMessages.ChooseBackColor(142, 139), '\u02B5', 647);
            ConfigLoader.SetColorSchemeStyle<PanelEx>(this.panelEx1, eDotNetBarStyle.StyleManagerControlled, '\u01FE', 427);
            this.panelEx1.Controls.Add(this.superGrid);
            ChartDataSource.ApplyDisabledColor(this.panelEx1, Color.Empty, 165, 149);
            ChartDataSource.ApplyDock(this.panelEx1, DockStyle.Fill, 478, 405);
            AccountTabsControl.SetLocation<Control>(this.panelEx1, new Point(0, 0), 410, 472);
            AccountTabsControl.SetName<string, Control>(this.panelEx1, ConfigLoader.DecodeString(null, 8, 1, 939903940), 834, '\u0353');
            ControlUtilities.SetSize<Control>(this.panelEx1, new Size(701, 366), '\u02CD', 730);
            ControlUtilities.SetAlignment<ItemStyle>(ChartDataSource.GetPanelStyle(this.panelEx1, '\u0258', 525), StringAlignment.Center, 597, '\u0217');
            BracketOrderForm.SetColorSchemePart<ColorEx>(PriceSnapshot.GetBackColor<ItemStyle>(ChartDataSource.GetPanelStyle(this.panelEx1, '\u00FE', 171), '\u0357', '\u0366'), eColorSchemePart.PanelBackground, 169, 195);
            InstrumentRecord.ApplyBorderStyle<ItemStyle>(ChartDataSource.GetPanelStyle(this.panelEx1, '\u01DD', 392), eBorderType.SingleLine, 1017, 898);
            BracketOrderForm.SetColorSchemePart<ColorEx>(InstrumentRecord.GetBorderColor<ItemStyle>(ChartDataSource.GetPanelStyle(this.panelEx1, '\u028F', 730), '\u021B', 625), eColorSchemePart.PanelBorder, 624, 538);
            BracketOrderForm.SetColorSchemePart<ColorEx>(Evdalor.Resources.ErrorMessages.GetForeColor<ItemStyle>(ChartDataSource.GetPanelStyle(this.panelEx1, '\u03E0', 949), 643, '\u0287'), eColorSchemePart.PanelText, 913, 1019);
            ValueHelpers.SetGradientAngle<ItemStyle>(ChartDataSource.GetPanelStyle(this.panelEx1, '\u0101', 340), 90, 47, 15);
            AccountTabsControl.SetTabIndex<Control>(this.panelEx1, 5, '\u0336', '\u0334');
            InstrumentRecord.ApplyBackColor<Control>(this.superGrid, Evdalor.Resources.ErrorMessages.ChooseBackColor(322, 326), '\u0326', 888);
            ChartDataSource.ApplyDock(this.superGrid, DockStyle.Fill, 807, 876);
            ConfigLoader.SetExpandButtonType<SuperGridControl>(this.superGrid, ExpandButtonType.None, 229, '\u00C6');
            ChartDataSource.ApplyForeColor(this.superGrid, Evdalor.Resources.ErrorMessages.ChooseStatusColor('\u016B', 297), 137, 203);
            UiHelpers.SetLicenseKey<string, SuperGridControl>(this.superGrid, MarketDataFeed.LookupString(325513761, '\u00AE', 4), 374, 355);
            AccountTabsControl.SetLocation<Control>(this.superGrid, new Point(0, 0), 548, 614);
            AccountTabsControl.SetName<string, Control>(this.superGrid, ConfigLoader.DecodeString(null, 8, 8, 939903999), 403, '\u0182');
            ConfigLoader.ConfigureGridPanel<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 608, 530), false, '\u0106', 301);
            ConfigLoader.ConfigureGridPanel<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 568, 586), true, '\u031F', 819);
            InstrumentRecord.ApplyGridPanelOptions<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 490, 408), true, '\u021F', 565);
            PriceSnapshot.SetColumnAutoSizeMode<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 750, 668), ColumnAutoSizeMode.Fill, 570, 617);
            ControlUtilities.SetRowHeight<GridColumnHeader>(AccountTabsControl.GetColumnHeader<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 724, 678), 409, 422), 40, '\u029F', 729);
            MetricsSnapshot.AddGridColumn<GridColumnCollection, GridColumn>(ControlUtilities.GetColumns<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 163, 209), '\u00DB', '\u00E7'), this.abColumn, 263, 328);
            MetricsSnapshot.AddGridColumn<GridColumnCollection, GridColumn>(ControlUtilities.GetColumns<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 727, 677), '\u0201', '\u023D'), this.bbColumn, 43, 100);
            QuoteSnapshot.SetExpandButtonType<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 973, 959), ExpandButtonType.Square, 133, 225);
            ValueHelpers.SetFilterLevel<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 247, 133), FilterLevel.None, 658, 648);
            AccountTabsControl.SetWatermark<GridGroupByRow, string>(UiHelpers.GetGroupByRow<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 380, 270), 40, 25), MarketDataFeed.LookupString(325513740, 'x', 0), 17, 106);
            ConfigLoader.ConfigureGridPanel<GridPanel>(AccountTabsControl.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 749, 671), false, '\u0271', 604);
            ((GridContainer) this.superGrid.PrimaryGrid).ReadOnly = true;
            this.superGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGrid.PrimaryGrid.RowHeaderWidth = 40;
            ((GridContainer) this.superGrid.PrimaryGrid).ShowCheckBox = false;
            this.superGrid.PrimaryGrid.ShowDropShadow = false;
            this.superGrid.PrimaryGrid.ShowRowGridIndex = true;
            ((GridContainer) this.superGrid.PrimaryGrid).ShowTreeButton = false;
            this.superGrid.Size = new Size(701, 366);
            this.superGrid.TabIndex = 0;
            this.superGrid.Text = QuoteSnapshot.DecodeString(11, 15, 1590636644, 1);
            this.abColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            this.abColumn.HeaderText = MarketDataFeed.LookupString(325513944, '\u008D', 1);
            this.abColumn.Name = QuoteSnapshot.DecodeString(7, 0, 1590636657, 4);
            this.abColumn.ReadOnly = true;
            this.bbColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            this.bbColumn.HeaderText = QuoteSnapshot.DecodeString(10, 17, 1590636611, 8);
            this.bbColumn.Name = ConfigLoader.DecodeString(null, 2, 1, 939903928);
            this.bbColumn.ReadOnly = true;
            this.AutoScaleDimensions = new SizeF(7f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Font = new Font(MarketDataFeed.LookupString(325513926, '\u00A1', 6), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = MarketDataFeed.LookupString(325513933, 'Q', 4);
            this.Size = new Size(701, 366);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
