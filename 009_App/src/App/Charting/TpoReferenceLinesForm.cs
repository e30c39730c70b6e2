/*
 * Edits the reference lines of a TPO price style: three header check boxes, a line colour and a
 * grid with one row per line. SetStyleParameters keeps the incoming TPOParameters in tpoControls
 * and fills the controls and rows from it. Each grid row carries its TPOOptionsReferenceLine in
 * Tag, and grid edits write straight into that object. ReadParameters writes the header controls
 * back into the same kept object and rebuilds its ReferenceLines from the rows that are not
 * deleted. It returns null until SetStyleParameters has stored a TPOParameters, so the two must be
 * called in that order.
 */
using calneVo;
using miraFen.Resources;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed partial class TpoReferenceLinesForm : PriceStyleEditor
    {
        /// <summary>
        /// Caption label placed in the layout at column 1, row 3, beside tpoControls.ToggleBox at
        /// column 3 of the same row.
        /// </summary>
        private System.Windows.Forms.Label toggleLabel;
        /// <summary>
        /// Holds the header and toggle controls and the TpoParameters object, which is the shared
        /// state between loading and reading back.
        /// </summary>
        private miraFen.Resources.CtlPriceStyleCandlesFootprint.TpoControls tpoControls;

        public TpoReferenceLinesForm(DataFeed.SymbolSelection symbol)
            : base(symbol)
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The columns are built before the grid options below, so UpdateRow and the edit
            // handlers can find a GenericColumnTag on each column.
            columnsEditors();

            SettingsGrid.Font = Font;
            // These calls run after InitializeComponent and pass the opposite flags to helpers the
            // designer also called (for example read-only true there, false here), so the values
            // set here are the ones in effect.
            StyleSnapshot.ApplyRowHeaderVisibility(SettingsGrid.PrimaryGrid, true, 913, 1000);
            miraFen.ctlStrategySettingsBrokerCosts.SetAllowEdit(SettingsGrid.PrimaryGrid, true, 388, 'ǯ');
            ChartSelectionDialog.SetGridReadOnly(SettingsGrid.PrimaryGrid, false, 'È', 'å');
            OptimizeParameterForm2.SetGridPanelOptions(SettingsGrid.PrimaryGrid, false, 714, 710);
            SettingsGrid.AllowDrop = false;
            chartStrategy.ApplyFilterImageVisibility(SettingsGrid.PrimaryGrid.GroupByRow, ImageVisibility.Auto, 523, 523);
            SettingsGrid.PrimaryGrid.GroupByRow.Visible = false;

            SettingsGrid.PrimaryGrid.NoRowsText = chartSignal.DecodeString('Z', 3L, 1604655789, 5);

            // Users add lines through the visible insert row and remove them by deleting rows;
            // ReadParameters skips rows marked deleted.
            SettingsGrid.PrimaryGrid.AllowRowDelete = true;
            SettingsGrid.PrimaryGrid.AllowRowInsert = true;
            SettingsGrid.PrimaryGrid.ShowInsertRow = true;
            SettingsGrid.PrimaryGrid.ShowRowDirtyMarker = false;

            // The handlers are attached only after the grid is configured, so the setup above
            // raises none of them.
            this.SettingsGrid.RowAdded += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridRowAddedEventArgs>(this.grid_RowAdded);
            this.SettingsGrid.EndEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.grid_EndEdit);
            this.SettingsGrid.CellValueChanged += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellValueChangedEventArgs>(this.grid_CellValueChanged);

            this.SettingsGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.grid_KeyPress);
        }

        /// <summary>
        /// Return the settings associated with this control
        /// </summary>
        /// <returns></returns>
        public override StockChartDX.PriceStyleParameters GetStyleParameters()
        {
            // Returns the same TPOParameters instance that SetStyleParameters stored, updated in
            // place, or null if none was stored.
            return ReadParameters();
        }
        /// <summary>
        /// Assign the settings to this control
        /// </summary>
        /// <param name="options"></param>
        public override void SetStyleParameters(StockChartDX.PriceStyleParameters options)
        {
            // Any other parameter type is ignored and leaves the form unchanged.
            StockChartDX.TPOParameters type = options as StockChartDX.TPOParameters;

            if (type != null)
            {
                // The object is stored before the controls are filled, so a later ReadParameters
                // writes into this same instance.
                tpoControls.TpoParameters = type;
                this.ApplyParameters(type);
            }
        }

        public override void ApplyParameters(StockChartDX.PriceStyleParameters options)
        {
            StockChartDX.TPOParameters parameters = options as StockChartDX.TPOParameters;

            if (parameters == null)
                return;

            // Each of these four reads has a matching write in ReadParameters: ShowGridCheck,
            // ToggleBox, ShowLabelsCheck and the colour, in that order.
            ShowGridCheck.Checked = VolumeOverlaySettingsForm2.GetTpoFlag(parameters, 22, 84);
            tpoControls.ToggleBox.Checked = ChartSettingsControl2.ReadTpoFlag(parameters, '\u0095', 140);
            ShowLabelsCheck.Checked = miraFen.Resources.DataManager.ReadTpoFlag(parameters, 364, 313);
            LineColorPicker.SelectedColor = ObjectPropertiesDialog.GetReferenceLinesColor(parameters, 753, 678);

            // A missing or empty list leaves the header controls filled and adds no rows.
            if (parameters.ReferenceLines == null)
                return;

            if (parameters.ReferenceLines.Count < 1)
                return;

            foreach (StockChartDX.TPOOptionsReferenceLine an in parameters.ReferenceLines)
            {
                // Null entries get no row, so a list of three with one null shows two rows, and
                // ReadParameters later writes back only those two.
                if (an == null)
                    continue;

                GridRow row = new GridRow();
                // One cell is created per column, so UpdateRow finds a cell for every column.
                beeUI.GenericColumnTag.CreateRowCells(row, SettingsGrid.PrimaryGrid);
                // The row keeps the list's own object, not a copy, so grid edits change that
                // object directly.
                row.Tag = an;

                SettingsGrid.PrimaryGrid.Rows.Add(row);

                UpdateRow(row);
            }
        }
        /// <summary>
        /// Writes the form state back into tpoControls.TpoParameters and returns it; returns null
        /// if SetStyleParameters never stored one.
        /// </summary>
        internal StockChartDX.TPOParameters ReadParameters()
        {

            if (tpoControls.TpoParameters == null)
                return null;

            if (tpoControls.TpoParameters.ReferenceLines == null)
                tpoControls.TpoParameters.ReferenceLines = new List<StockChartDX.TPOOptionsReferenceLine>();

            FootprintSettingsPanel.ApplyPocParameters(tpoControls.TpoParameters, ShowGridCheck.Checked, 913, 993);
            frmStrategySettings.ApplyTpoVisibility(tpoControls.TpoParameters, tpoControls.ToggleBox.Checked, 'ģ', 'ł');
            miraFen.ctlStrategySettingsBrokerCosts.SetTpoDisprinoTec(tpoControls.TpoParameters, ShowLabelsCheck.Checked, 'ˢ', 713);
            ctlOptimizationEstimate.ApplyReferenceLinesColor(tpoControls.TpoParameters, LineColorPicker.SelectedColor, 1016, 963);

            // Clearing first is safe because the line objects stay reachable through the row tags;
            // the list is then refilled in grid row order.
            tpoControls.TpoParameters.ReferenceLines.Clear();

            foreach(GridRow nm in SettingsGrid.PrimaryGrid.Rows)
            {
                // Rows the user deleted are marked IsDeleted and skipped here, which is how a
                // deletion reaches the parameters.
                if (nm == null || nm.IsDeleted)
                    continue;

                StockChartDX.TPOOptionsReferenceLine an = nm.Tag as StockChartDX.TPOOptionsReferenceLine;

                // Rows whose Tag is not a reference line are left out of the list.
                if (an is StockChartDX.TPOOptionsReferenceLine)
                    tpoControls.TpoParameters.ReferenceLines.Add(an);
            }

            return tpoControls.TpoParameters;
        }

        /// <summary>
        /// Builds three columns (enabled check box, label text, price with a double input editor),
        /// each described by a GenericColumnTag that the handlers later read back through col.Tag.
        /// </summary>
        private void columnsEditors()
        {
            SettingsGrid.PrimaryGrid.Columns.Clear();

            List<beeUI.GenericColumnTag> Columns = new List<beeUI.GenericColumnTag>();
            Columns.Add(new beeUI.GenericColumnTag()
            {
                  Alignment = Alignment.MiddleCenter
                , columnID = GridColumnEnum.enabled
                , HeaderText = CtlPriceSyleTPOOther.GetResourceString()
                , ReadOnly = false
                , RenderType = typeof(GridCheckBoxEditControl)
                , EditorType = typeof(GridCheckBoxEditControl)
                , AutoSize = true
            });
            Columns.Add(new beeUI.GenericColumnTag()
            {
                Alignment = Alignment.MiddleLeft
                , columnID = GridColumnEnum.label
                , HeaderText = CtlPriceSyleTPOOther.GetChartRibbonText()
                , ReadOnly = false
                , AutoSize = true
            });
            Columns.Add(new beeUI.GenericColumnTag()
            {
                Alignment = Alignment.MiddleRight
                , columnID = GridColumnEnum.price
                , HeaderText = CtlPriceSyleTPOOther.GetChartGroupText()
                , ReadOnly = false
                , EditorType = typeof(beeUI.beeGridDoubleInputEditControl)
                , AutoSize = true
            });

            SettingsGrid.PrimaryGrid.Columns.Clear();

            int i = 0;
            foreach (beeUI.GenericColumnTag Item in Columns)
            {
                GridColumn col = frmSelectChart.GetGridColumn(Item, 118, 88) as GridColumn;
                // The display index follows list order, so enabled, label and price show as 0, 1
                // and 2.
                ChartSettingsPanel3.SetColumnDisplayIndex(col, i++, 336, 285);
                SettingsGrid.PrimaryGrid.Columns.Add(col);
            }

            beeUI.GridStyle.AutoSizeColumns(SettingsGrid.PrimaryGrid, SettingsGrid.Font);
        }
        /// <summary>
        /// Copies the row's tagged line into its cells, matching each cell to a field by the
        /// columnID stored in the column's tag; rows without a line tag are left as they are.
        /// </summary>
        private void UpdateRow(GridRow row)
        {
            if (row == null)
                return;

            if (row.Tag == null)
                return;

            StockChartDX.TPOOptionsReferenceLine option = row.Tag as StockChartDX.TPOOptionsReferenceLine;

            if (option == null)
                return;

            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn col in SettingsGrid.PrimaryGrid.Columns)
            {
                if (col == null)
                    continue;

                beeUI.GenericColumnTag tag = col.Tag as beeUI.GenericColumnTag;

                if (tag == null)
                    continue;

                GridCell temp = OptimizationDialog.GetGridCell(row.Cells, col, 804, 'ͳ') as GridCell;

                if (temp == null)
                    continue;

                // Column IDs other than these three leave the cell unchanged.
                switch ((GridColumnEnum)tag.columnID)
                {
                    case GridColumnEnum.enabled:
                        temp.Value = option.IsEnabled;
                        break;
                    case GridColumnEnum.label:
                        temp.Value = option.Label;
                        break;
                    case GridColumnEnum.price:
                        temp.Value = option.Price;
                        break;

                }
            }
        }
        /// <summary>
        /// A row the user inserts gets a fresh reference line in Tag, so the edit handlers have an
        /// object to write into and ReadParameters picks it up.
        /// </summary>
        private void grid_RowAdded(object sender, DevComponents.DotNetBar.SuperGrid.GridRowAddedEventArgs e)
        {
            GridRow row = e.GridPanel.Rows[e.Index] as GridRow;

            if (!(row is GridRow))
                return;

            row.Tag = new StockChartDX.TPOOptionsReferenceLine();
            UpdateRow(row);
        }
        /// <summary>
        /// Only the enabled column is handled here, so toggling a check box updates the line at
        /// once; the cell value is cast to bool.
        /// </summary>
        private void grid_CellValueChanged(object sender, DevComponents.DotNetBar.SuperGrid.GridCellValueChangedEventArgs e)
        {
            if (e == null)
                return;

            if (e.GridCell == null)
                return;

            if (e.GridCell.GridRow == null)
                return;

            if (e.GridCell.GridColumn == null)
                return;

            StockChartDX.TPOOptionsReferenceLine option = e.GridCell.GridRow.Tag as StockChartDX.TPOOptionsReferenceLine;

            if (option == null)
                return;

            beeUI.GenericColumnTag tag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;

            if (tag == null)
                return;

            if (tag.columnID == null)
                return;

            if ((GridColumnEnum)tag.columnID == GridColumnEnum.enabled)
                option.IsEnabled = (bool)e.GridCell.Value;
        }
        /// <summary>
        /// Writes the edited value into the row's line, taking it from the edit control's
        /// EditorValue; a null value leaves the field unchanged.
        /// </summary>
        private void grid_EndEdit(object sender, DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e)
        {
            if (e == null)
                return;

            if (e.GridCell == null)
                return;

            if (e.GridCell.GridRow == null)
                return;

            if (e.GridCell.GridColumn == null)
                return;

            object value = e.EditControl.EditorValue;
            DevComponents.DotNetBar.SuperGrid.GridRow row = e.GridCell.GridRow;
            StockChartDX.TPOOptionsReferenceLine option = row.Tag as StockChartDX.TPOOptionsReferenceLine;

            if (option == null)
                return;

            beeUI.GenericColumnTag tag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;

            if (tag == null)
                return;

            switch ((GridColumnEnum)tag.columnID)
            {
                case GridColumnEnum.enabled:
                    if (value != null)
                        option.IsEnabled = (bool)value;
                    break;
                case GridColumnEnum.label:
                    if (value != null)
                        option.Label = value.ToString();
                    break;
                case GridColumnEnum.price:
                    // The price is converted to a double through the ConvertToDouble extension.
                    if (value != null)
                        option.Price = value.ConvertToDouble();
                    break;
            }

            // Column widths are recalculated after each edit, since a longer label or price can
            // need a wider column.
            beeUI.GridStyle.AutoSizeColumns(SettingsGrid.PrimaryGrid, SettingsGrid.Font);
        }

        /// <summary>
        /// Typing either ',' or '.' gives the first character of the decimal separator of the
        /// culture returned here; for example, if that separator is ',', a typed '.' becomes ','.
        /// </summary>
        private void grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ',' || e.KeyChar == '.')
                e.KeyChar = miraFen.beeAnalyzerDialogManager.GetCultureFromChars('ʹ', '˕').NumberFormat.NumberDecimalSeparator[0];
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created; it stays null unless assigned
            // elsewhere.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Components Designer generated code
        /// <summary>The columns of the reference line grid (named by columnsEditors; no file held it).</summary>
        private enum GridColumnEnum
        {
            /// <summary>
            /// The order of these members gives the columnID values that UpdateRow and the edit
            /// handlers switch on.
            /// </summary>
            enabled,
            label,
            price
        }

        // Designer fields InitializeComponent creates; their declarations were not in the source.
        private beeUI.beeTableLayoutPanel ContentLayout;
        private System.Windows.Forms.Label LabelOne;
        private DevComponents.DotNetBar.ColorPickerButton LineColorPicker;
        private DevComponents.DotNetBar.PanelEx MainPanel;
        private beeUI.beeSuperGrid SettingsGrid;
        private DevComponents.DotNetBar.Controls.CheckBoxX ShowGridCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX ShowLabelsCheck;
        private System.Windows.Forms.Label TitleLabel;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TpoReferenceLinesForm));
            this.MainPanel = new DevComponents.DotNetBar.PanelEx();
            this.ContentLayout = new beeUI.beeTableLayoutPanel();
            this.SettingsGrid = new beeUI.beeSuperGrid();
            this.tpoControls.HeaderLabel = new System.Windows.Forms.Label();
            this.toggleLabel = new System.Windows.Forms.Label();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.ShowGridCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tpoControls.ToggleBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ShowLabelsCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.LabelOne = new System.Windows.Forms.Label();
            this.LineColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.MainPanel.SuspendLayout();
            this.ContentLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.MainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.MainPanel.Controls.Add(this.ContentLayout);
            this.MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.MainPanel, chartSignal.DecodeStringFromTable(1, 132091665, 'Â'));
            this.MainPanel.Name = chartSignal.DecodeStringFromTable(2, 132091666, '£');
            this.MainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.MainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.MainPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.MainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.MainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.MainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.MainPanel.Style.GradientAngle = 90;
            // 
            // ContentLayout
            // 
            this.ContentLayout.BackColor = TpoPriceStyleEditor.ResolveColor('˾', 651);
            resources.ApplyResources(this.ContentLayout, VolumeOverlayPanel.DecodeString(1340935596, '\u0011', 5));
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 1-4, rows 1-5)
            this.ContentLayout.ColumnCount = 5;
            this.ContentLayout.RowCount = 6;
            this.ContentLayout.Controls.Add(this.SettingsGrid, 1, 1);
            this.ContentLayout.Controls.Add(this.tpoControls.HeaderLabel, 1, 2);
            this.ContentLayout.Controls.Add(this.toggleLabel, 1, 3);
            this.ContentLayout.Controls.Add(this.TitleLabel, 1, 4);
            this.ContentLayout.Controls.Add(this.ShowGridCheck, 3, 2);
            this.ContentLayout.Controls.Add(this.tpoControls.ToggleBox, 3, 3);
            this.ContentLayout.Controls.Add(this.ShowLabelsCheck, 3, 4);
            this.ContentLayout.Controls.Add(this.LabelOne, 1, 5);
            this.ContentLayout.Controls.Add(this.LineColorPicker, 3, 5);
            this.ContentLayout.Name = VolumeOverlayPanel.DecodeString(1340935594, '\u007F', 3);
            // 
            // SettingsGrid
            // 
            this.SettingsGrid.BackColor = TpoPriceStyleEditor.ResolveColor('G', 49);
            this.ContentLayout.SetColumnSpan(this.SettingsGrid, 4);
            resources.ApplyResources(this.SettingsGrid, VolumeOverlayPanel.DecodeString(1340935587, '&', 6));
            StrategyRunner.SetGridExpandButton(this.SettingsGrid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 443, 426);
            this.SettingsGrid.FilterExprColors.SysFunction = VolumeOverlaySettingsForm2.GetDefaultColor(230, 253);
            this.SettingsGrid.ForeColor = TpoPriceStyleEditor.ResolveColor('H', 63);
            this.SettingsGrid.LicenseKey = chartSignal.DecodeString('^', 0L, 1604655813, 6);
            this.SettingsGrid.Name = VolumeOverlayPanel.DecodeString(1340935584, 'Ø', 5);
            miraFen.ctlStrategySettingsBrokerCosts.SetAllowEdit(this.SettingsGrid.PrimaryGrid, false, 765, 'ʖ');
            ObjectSettings.ApplyGridPanelOptions(this.SettingsGrid.PrimaryGrid, true, 869, 783);
            ObjectSettings.ApplyGridPanelOptions(this.SettingsGrid.PrimaryGrid, true, 520, 611);
            this.SettingsGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.SettingsGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            IntrabarsVolumeEditor.ConfigureGridPanel(this.SettingsGrid.PrimaryGrid, 24, 105, 'K');
            this.SettingsGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.SettingsGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.SettingsGrid.PrimaryGrid.GroupByRow.WatermarkText = AreaStyleEditor.DecodeString(608904299, 3, '\r');
            OptimizeParameterForm2.SetGridPanelOptions(this.SettingsGrid.PrimaryGrid, false, 62, 50);
            ChartSelectionDialog.SetGridReadOnly(this.SettingsGrid.PrimaryGrid, true, ';', '\u0016');
            IntrabarsVolumeEditor.ConfigureGridPanel(this.SettingsGrid.PrimaryGrid, 1, 427, 'ƈ');
            this.SettingsGrid.PrimaryGrid.RowHeaderWidth = 40;
            CancelOrderDialog.SetShowCheckBox(this.SettingsGrid.PrimaryGrid, false, 'σ', 964);
            IntrabarsVolumeEditor.SetGridShadow(this.SettingsGrid.PrimaryGrid, false, 204, 215);
            OptimizeParameterForm2.SetGridPanelOptions(this.SettingsGrid.PrimaryGrid, true, 1023, 1010);
            ctlChartRibbon.ApplyShowTreeButton(this.SettingsGrid.PrimaryGrid, false, 581, 570);
            this.SettingsGrid.PrimaryGrid.VirtualRowHeight = 24;
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.tpoControls.HeaderLabel, chartSignal.DecodeString('\u0096', 7L, 1604655746, 3));
            this.ContentLayout.SetColumnSpan(this.tpoControls.HeaderLabel, 2);
            this.tpoControls.HeaderLabel.Name = chartSignal.DecodeString('Ø', 11L, 1604655745, 0);
            // 
            // toggleLabel
            // 
            resources.ApplyResources(this.toggleLabel, ChartStyleOptions.DecodeString(1035087264, 3, '\u0097'));
            this.ContentLayout.SetColumnSpan(this.toggleLabel, 2);
            this.toggleLabel.Name = ChartStyleOptions.DecodeString(1035087265, 2, '¤');
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.TitleLabel, frmOptimizeParameter.DecodeString(4, 403852723, 5));
            this.ContentLayout.SetColumnSpan(this.TitleLabel, 2);
            this.TitleLabel.Name = frmOptimizeParameter.DecodeString(6, 403852725, 3);
            // 
            // ShowGridCheck
            // 
            this.ShowGridCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ContentLayout.SetColumnSpan(this.ShowGridCheck, 2);
            resources.ApplyResources(this.ShowGridCheck, ValueEventArgs.DecodeString(7, 1311280814, null, 24));
            this.ShowGridCheck.Name = ValueEventArgs.DecodeString(7, 1311280814, null, 17);
            this.ShowGridCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ToggleBox
            // 
            this.tpoControls.ToggleBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ContentLayout.SetColumnSpan(this.tpoControls.ToggleBox, 2);
            resources.ApplyResources(this.tpoControls.ToggleBox, StrategySettingsDialog.DecodeString(null, 223099296, 4));
            this.tpoControls.ToggleBox.Name = StrategySettingsDialog.DecodeString(null, 223099299, 7);
            this.tpoControls.ToggleBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ShowLabelsCheck
            // 
            this.ShowLabelsCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ContentLayout.SetColumnSpan(this.ShowLabelsCheck, 2);
            resources.ApplyResources(this.ShowLabelsCheck, chartSignal.DecodeString('S', 3L, 1604655843, 7));
            this.ShowLabelsCheck.Name = chartSignal.DecodeString('\u001B', 5L, 1604655852, 8);
            this.ShowLabelsCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LabelOne
            // 
            resources.ApplyResources(this.LabelOne, ValueEventArgs.DecodeString(0, 1311280807, null, 8));
            this.ContentLayout.SetColumnSpan(this.LabelOne, 2);
            this.LabelOne.Name = ValueEventArgs.DecodeString(5, 1311280802, null, 16);
            // 
            // LineColorPicker
            // 
            this.LineColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.LineColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.LineColorPicker, ChartStyleOptions.DecodeString(1035087292, 7, 'À'));
            this.LineColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(VolumeOverlayPanel.DecodeString(1340935607, 'x', 7))));
            this.LineColorPicker.Name = ChartStyleOptions.DecodeString(1035087292, 7, 'ÿ');
            this.LineColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.LineColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // TpoReferenceLinesForm
            // 
            resources.ApplyResources(this, ctlChartRibbon.DecodeString(7, 1405175787, typeof(miraFen.ctlChart.PanelAddedContext)));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainPanel);
            this.Name = chartSignal.DecodeStringFromTable(2, 132091694, '\u000C');
            this.MainPanel.ResumeLayout(false);
            this.ContentLayout.ResumeLayout(false);
            this.ContentLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Stays null unless a component container is assigned; Dispose checks for null before
        /// disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Holds references to a set of layout, label, group panel, input and check box controls,
        /// plus an isReady flag; the type has only fields and an empty constructor.
        /// </summary>
        internal sealed class FormControls
        {
            internal bool isReady;
            internal beeUI.beeTableLayoutPanel tableMain;
            internal System.Windows.Forms.Label lblCaption;
            internal beeUI.beeTableLayoutPanel tableSecondary;
            internal DevComponents.DotNetBar.Controls.GroupPanel groupPanelA;
            internal DevComponents.DotNetBar.Controls.GroupPanel groupPanelB;
            internal DevComponents.Editors.IntegerInput integerInput;
            internal DevComponents.DotNetBar.StyleManagerAmbient styleAmbient;
            internal System.Windows.Forms.Label lblNote;
            internal DevComponents.DotNetBar.Controls.CheckBoxX chkEnabled;

            internal FormControls()
            {
            }
        }
    }
}
