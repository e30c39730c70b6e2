/*
 * A user control that shows a strategy context's initial exposure curve as an editable two-column
 * grid of price and exposure, and writes the edited rows back as a new Spline. Setting Context
 * reloads the grid from the context's InitialExposure. SaveExposure is the only path that writes
 * edits back to the context, so callers must invoke it explicitly. Between those two calls, the
 * grid handlers format cells with the underlying's price digits and currency symbol, default new
 * rows' exposure to zero, delete selected rows with Delete or Backspace, and multiply each row's
 * exposure by its price after the user confirms a dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using galdaLio;
using beeUI;

using calneVo;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using IxroLio.Strategy.Classes;
using galdaLio.Strategies;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Controls.Views;
using IxroLio.Strategy.Forms.Strategy;

namespace StrategyPanels
{
    internal sealed partial class ExposureGridControl : UserControl
    {
        private bool isLoading = false;
        private PanelEx mainPanel;
        private beeTableLayoutPanel tableLayout;
        private beeSuperGrid grid;
        private ButtonX multiplyButton;

        /// <summary>
        /// Holds the bound context, the designer component container and the placeholder label; it
        /// must exist before InitializeComponent runs, because that method assigns
        /// state.placeholderLabel.
        /// </summary>
        private ContextHolder state;

        public ExposureGridControl()
        {
            // Created first; reversing this with InitializeComponent would throw a
            // NullReferenceException when the placeholder label is stored into state.
            state = new ContextHolder();
            InitializeComponent();
            // Columns are built only after InitializeComponent has created the grid they are added
            // to.
            InitializeColumns();

            this.grid.Font
                = this.Font;
            FuturesOptionsWarningForm.SetGridOptions(this.grid.PrimaryGrid, false, 393, 'ǥ');
            this.grid.PrimaryGrid.SelectionGranularity
                = SelectionGranularity.Cell;
            PriceFilterDialog.ConfigureGridPanel(this.grid.PrimaryGrid, true, 126, 107);
            // Overrides the ReadOnly = true set in InitializeComponent, so the cells become
            // editable.
            this.grid.PrimaryGrid.ReadOnly
                = false;
            IxroLio.Strategy.Resources.ctlStrategy.ApplyGridPanelOptions(this.grid.PrimaryGrid, true, 517, 'ɬ');

            // Together with ShowInsertRow, this gives the user an empty row for entering a new
            // price point; OnGridRowAdded then seeds its exposure.
            this.grid.PrimaryGrid.AllowRowInsert
                = true;
            this.grid.PrimaryGrid.ShowInsertRow
                = true;
            // Handlers are attached after all grid setup, so they do not run while the columns and
            // options are being configured.
            this.grid.BeginEdit
                += OnGridBeginEdit;
            this.grid.GetCellFormattedValue
                += OnGridCellFormattedValue;
            this.grid.RowAdded
                += OnGridRowAdded;
            this.grid.KeyUp
                += OnGridKeyUp;
        }

        /// <summary>
        /// Hidden from the designer and its serialization, so the context is supplied only at run
        /// time. Assigning a non-null value replaces the grid rows with that context's curve.
        /// Assigning null leaves the current rows untouched, because LoadExposure returns before
        /// clearing.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StrategyContext Context
        {
            get
            {
                return state.context;
            }
            set
            {
                state.context = value;

                LoadExposure();
            }
        }


        /// <summary>
        /// The context reference is released only when the component container was non-null, and
        /// only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (state.components != null))
            {
                state.components.Dispose();

                state.components
                    = null;

                state.context
                    = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Defines the Price and Exposure columns, both editable, right-aligned and using a double
        /// input editor. Their order in this list is the order that the values passed to new
        /// GridRow(x, z) in LoadExposure must follow.
        /// </summary>
        protected void InitializeColumns()
        {
            var columns = new List<GenericColumnTag> {
                new GenericColumnTag {
                    Alignment   = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID    = FormResources.Price,
                    ReadOnly    = false,
                    AutoSize    = true,
                    HeaderText  = IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.ResolveTitle(),
                    Nome        = PriceFilterDialog.DecodeString(null, 652987475, 3, 3),
                    EditorType  = typeof(beeGridDoubleInputEditControl),
                    NumericFormat = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(6, 'H', 9662483)
                },
                new GenericColumnTag {
                    Alignment   = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID    = FormResources.Exposure,
                    ReadOnly    = false,
                    AutoSize    = true,
                    HeaderText  = IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.ResolveHeader(),
                    Nome        = FrmAccountMismatch.DecodeString(997734512, 7L, 9, 4),
                    EditorType  = typeof(beeGridDoubleInputEditControl),
                    NumericFormat = StrategySettingsPanel.DecodeString(1232473746, 3, typeof(IxroLio.Strategy.Controls.Equity.ctlEquityChart), null)
                }
            };

            // The font is passed so the columns can be sized for the same font that the
            // constructor assigns to the grid.
            GenericColumnTag.CreateColumns(this.grid.PrimaryGrid, columns, this.Font);
            beeUI.GridStyle.AutoSizeColumns(this.grid.PrimaryGrid, this.Font);
        }

        /// <summary>
        /// Rebuilds the grid from the context's InitialExposure: the curve's x points are sorted
        /// and each is evaluated on the spline to give one price/exposure row.
        /// </summary>
        private void LoadExposure()
        {
            if (this.state.context == null)
            {
                return;
            }

            // Rows from an earlier context are dropped first, so a missing or empty curve shows
            // an empty grid.
            this.grid.PrimaryGrid.Rows.Clear();

            if (this.state.context.InitialExposure == null)
            {
                return;
            }

            var xPoints = this.state.context.InitialExposure.XPoints;

            if (xPoints == null)
            {
                return;
            }
            // An empty or missing curve leaves the grid empty.
            if (xPoints.Count < 1)
            {
                return;
            }

            // Sorting puts the rows in ascending price order whatever order the points were stored
            // in.
            xPoints.Sort();

            try
            {
                this.isLoading
                    = true;

                this.grid.PrimaryGrid.BeginDataUpdate();

                // Existing rows are dropped again inside the data update before the points are
                // added.
                this.grid.PrimaryGrid.Rows.Clear();

                foreach (var x in xPoints)
                {
                    // The exposure shown for each price is read back from the spline at that x
                    // value.
                    var z = StrategyParametersForm.GetSplinePoint(this.state.context.InitialExposure, x, 12, '\u0006');

                    // Points whose spline value is not a number get no row, so the grid can have
                    // fewer rows than the curve has points.
                    if (ImportPosition.IsNotANumber(z, 603, 584))
                    {
                        continue;
                    }

                    // The cell values follow the column order: the price first, then the exposure.
                    var row = new GridRow(x, z);

                    this.grid.PrimaryGrid.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and not rethrown, so the grid keeps whatever rows were added
                // before the exception.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                // Runs even after an exception, so the data update is always closed and the
                // columns are resized to the loaded values.
                this.grid.PrimaryGrid.EndDataUpdate();

                beeUI.GridStyle.AutoSizeColumns(this.grid.PrimaryGrid, this.Font);

                this.isLoading
                    = false;
            }
        }

        /// <summary>
        /// Builds a new Spline from the grid rows and stores it in the context, replacing the
        /// previous curve object rather than editing it.
        /// </summary>
        public void SaveExposure()
        {
            if (state.context == null)
            {
                return;
            }

            // An empty grid clears the curve: InitialExposure becomes null rather than an empty
            // spline.
            if (this.grid.PrimaryGrid.Rows.Count < 1)
            {
                state.context.InitialExposure
                    = null;

                return;
            }

            var spline = new Spline();

            // Each row is cast to GridRow without a type check.
            foreach (var x in this.grid.PrimaryGrid.Rows)
            {
                var row = (GridRow)x;

                // A cell that is missing or cannot be read as a number comes back as NaN, the
                // default passed here.
                var price = StrategySettingsForm.GetGridDoubleCell(this.grid, row, FormResources.Price, double.NaN, 'ī', 352);
                var exposure = StrategySettingsForm.GetGridDoubleCell(this.grid, row, FormResources.Exposure, double.NaN, 'Ǯ', 421);

                // A row is skipped if either value is not a number. For example, rows (100, 5) and
                // (abc, 7) produce a one-point spline holding (100, 5).
                if (ImportPosition.IsNotANumber(price, 690, 673)
                    || ImportPosition.IsNotANumber(exposure, 136, 155)
                    )
                {
                    continue;
                }

                spline.Add(
                    price,
                    exposure);
            }

            // If every row was skipped, the curve is cleared just as for an empty grid.
            if (spline.Count < 1)
            {
                state.context.InitialExposure
                    = null;

                return;
            }

            state.context.InitialExposure
                = spline;
        }

        /// <summary>
        /// After the user confirms the dialog, each row's exposure is replaced in place by exposure
        /// times price. For example, price 100 with exposure 5 becomes 500. The context is not
        /// touched until SaveExposure runs.
        /// </summary>
        private void OnMultiplyClick(
            object sender,
            EventArgs e)
        {
            if (ctlPayoff.ShowTaskDialog(IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.ResolveMessage(), IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.ResolveCurrencyLabel(),
                new string[] { IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.ResolveHint(), IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.ResolveFooter() },
                this.FindForm(), IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.ResolveBody(),
                FrmAccountMismatch.DecodeString(997735068, 9L, 3, 3),
                false,
                FrmAccountMismatch.DecodeString(997735064, 11L, 0, 7), 'Ȗ', 593) != 100)
            {
                // Any dialog result other than 100 leaves the grid unchanged.
                return;
            }

            this.grid.PrimaryGrid.BeginDataUpdate();

            try
            {
                foreach (var x in this.grid.PrimaryGrid.Rows)
                {
                    // Non-GridRow entries, rows with fewer than two cells and rows reported as
                    // deleted are all passed over.
                    if (!(x is GridRow))
                    {
                        continue;
                    }

                    var row = (x as GridRow);

                    var cells = row.Cells;

                    if (cells.Count < 2)
                    {
                        continue;
                    }
                    if (IxroLio.Strategy.Resources.Forms.frmStrategySettings.IsContainerDeleted(row, 'ĉ', 374))
                    {
                        continue;
                    }

                    var price = StrategySettingsForm.GetGridDoubleCell(this.grid, row, FormResources.Price, double.NaN, 'ȫ', 608);

                    var cell = IxroLio.Strategy.Resources.ctlBasket.FindGridCell(this.grid, row, (object)FormResources.Exposure, 525, 'ɽ') as GridCell;

                    if (cell == null)
                    {
                        continue;
                    }

                    var value = IxroLio.Strategy.Resources.ctlGeneral.GetDoubleValue(cell.Value, 667, 664);

                    // Rows with a non-numeric price or exposure keep their current value.
                    if (double.IsNaN(price))
                    {
                        continue;
                    }
                    if (double.IsNaN(value))
                    {
                        continue;
                    }

                    value *= price;

                    cell.Value
                        = value;
                    // The cell is redrawn so that the new product is shown at once.
                    cell.InvalidateRender();
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                this.grid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Supplies the display text for numeric cells only when the context has a user-defined
        /// main underlying; otherwise the grid's default formatting applies.
        /// </summary>
        private void OnGridCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (e.GridCell == null)
            {
                return;
            }
            if (e.GridCell.Value == null)
            {
                return;
            }
            if (e.GridCell.GridColumn == null)
            {
                return;
            }

            var x = IxroLio.Strategy.Resources.ctlGeneral.GetDoubleValue(e.GridCell.Value, 766, 765);

            if (ImportPosition.IsNotANumber(x, 343, 324))
            {
                return;
            }
            if (state.context == null)
            {
                return;
            }
            if (state.context.UserDefinedMainUnderlying == null)
            {
                return;
            }

            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;

            if (columnTag == null)
            {
                return;
            }
            // Only the two known column IDs get custom text; any other column keeps its default
            // display.
            switch ((FormResources)columnTag.columnID)
            {
                case FormResources.Price:
                    // The underlying's decimal digit count sets the number of decimal places shown
                    // for prices.
                    var digits = state.context.UserDefinedMainUnderlying.PriceDecimalDigits;

                    var format = PriceFilterDialog.DecodeString(null, 652988130, 2, 2);

                    // With PriceDecimalDigits of 2, two '0' characters are appended to the decoded
                    // prefix. With zero or fewer digits, the base format is used unchanged.
                    if (digits > 0)
                    {
                        format = PriceFilterDialog.DecodeString(null, 652988170, 3, 3) + new string('0', digits);
                    }

                    // The invariant culture keeps the decimal separator fixed whatever the user's
                    // locale.
                    e.FormattedValue
                        = x.ToString(format, System.Globalization.CultureInfo.InvariantCulture);

                    break;

                case FormResources.Exposure:
                    // Exposure values are shown as currency using the underlying's currency
                    // symbol.
                    e.FormattedValue
                        = calneVo.Extensions.ToCurrencyString(x, state.context.UserDefinedMainUnderlying.CurrencySymbol);

                    break;
            }
        }

        /// <summary>
        /// Gives a newly added row an exposure of 0 when that cell is empty or holds a non-number,
        /// so a row entered with only a price still has a numeric exposure that SaveExposure will
        /// keep.
        /// </summary>
        private void OnGridRowAdded(object sender, GridRowAddedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (e.GridPanel == null)
            {
                return;
            }
            if (e.Index < 0)
            {
                return;
            }
            // The event index is checked against the row count before it is used to index into the
            // rows.
            if (e.Index >= e.GridPanel.Rows.Count)
            {
                return;
            }

            var row = e.GridPanel.Rows[e.Index] as GridRow;

            if (row == null)
            {
                return;
            }

            var column = IxroLio.Strategy.Resources.ctlGeneral.GetGridColumn<GridPanel, beeSuperGrid, object>(this.grid, FormResources.Exposure, null, 771, '̬') as GridColumn;

            if (column == null)
            {
                return;
            }

            var cell = row.Cells[column];

            if (cell == null)
            {
                return;
            }

            if (cell.Value == null)
            {
                cell.Value
                    = 0d;

                return;
            }

            if (double.IsNaN(calneVo.Extensions.ConvertToDouble(cell.Value)))
            {
                cell.Value
                    = 0d;

                return;
            }
        }

        /// <summary>
        /// Deletes every row that has a selected cell when Delete or Backspace is released.
        /// </summary>
        private void OnGridKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // While a cell editor is open, the keys are left to the editor, so Backspace while
            // typing does not delete rows.
            if (IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.IsEditorActive(this.grid, 941, 'ϴ'))
            {
                return;
            }

            if (e.KeyCode != Keys.Delete
                && e.KeyCode != Keys.Back)
            {
                return;
            }

            // A set, so a row with several selected cells is removed only once.
            var rows = new HashSet<GridRow>();

            var selectedElements = IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetSelectedElements(this.grid, 299, 316);

            if (selectedElements == null)
            {
                return;
            }

            foreach (var x in selectedElements)
            {
                var cell = x as GridCell;

                if (cell == null)
                {
                    continue;
                }

                if (cell.GridRow == null)
                {
                    continue;
                }

                rows.Add(
                    cell.GridRow
                    );
            }

            // The removals are grouped in one data update, so the grid is refreshed once after all
            // the selected rows are gone.
            this.grid.PrimaryGrid.BeginDataUpdate();

            foreach (var x in rows)
            {
                if (x == null)
                {
                    continue;
                }

                // Each row is passed to ClearRowsForContainer before it is removed from the grid.
                beeSuperGrid.ClearRowsForContainer(x);

                this.grid.PrimaryGrid.Rows.Remove(x);
            }

            this.grid.PrimaryGrid.EndDataUpdate();
        }

        /// <summary>
        /// Column identifiers stored in each GenericColumnTag; the cell formatter switches on them.
        /// </summary>
        internal enum FormResources
        {
            Price, Exposure
        }

        internal sealed class ContextHolder
        {
            internal StrategyContext context;
            internal System.ComponentModel.IContainer components;
            internal beeTableLayoutPanel tableLayout;
            internal System.Windows.Forms.Label placeholderLabel;
        }

        /// <summary>
        /// Builds the control tree: a bordered panel holding a table layout, with the placeholder
        /// label, the grid and the multiply button in rows 1 to 3 of column 1. It also hooks the
        /// button's Click event to OnMultiplyClick and applies localized resources to each control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExposureGridControl));
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.state.placeholderLabel = new System.Windows.Forms.Label();
            this.grid = new beeUI.beeSuperGrid();
            this.multiplyButton = new DevComponents.DotNetBar.ButtonX();
            this.mainPanel.SuspendLayout();
            this.tableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(8, 'Ä', 9664092));
            this.mainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.tableLayout);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.mainPanel.Name = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(5, '·', 9664081);
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            // 
            // tableLayout
            // 
            resources.ApplyResources(this.tableLayout, FrmAccountMismatch.DecodeString(997734548, 11L, 12, 5));
            this.tableLayout.Controls.Add(this.state.placeholderLabel, 1, 1);
            this.tableLayout.Controls.Add(this.grid, 1, 2);
            this.tableLayout.Controls.Add(this.multiplyButton, 1, 3);
            this.tableLayout.Name = FrmAccountMismatch.DecodeString(997734547, 14L, 7, 2);
            // 
            // placeholderLabel
            // 
            resources.ApplyResources(this.state.placeholderLabel, StrategySettingsForm.DecodeString(1, 5, 274859920));
            this.state.placeholderLabel.Name = StrategySettingsForm.DecodeString(10, 6, 274859923);
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, PriceFilterDialog.DecodeString(null, 652988229, 8, 5));
            StrategyPanel.ApplyControlColors(this.grid, IxroLio.Strategy.Controls.Basket.ctlBasket.GetStatusColor(717, 741), 592, 547);
            this.grid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
            StrategyPanel.ApplyControlColors(this.grid, StrategyEditorControl.PickColor(), 866, 790);
            this.grid.LicenseKey = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(5, '×', 9663694);
            this.grid.Name = PriceFilterDialog.DecodeString(null, 652988238, 3, 3);
            // 
            // grid.PrimaryGrid
            // 
            PriceFilterDialog.ConfigureGridPanel(this.grid.PrimaryGrid, false, 184, 173);
            IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.ApplyGridPanelFlags(this.grid.PrimaryGrid, true, 414, 423);
            PriceFilterDialog.ConfigureGridPanel(this.grid.PrimaryGrid, true, 907, 915);
            this.grid.PrimaryGrid.Caption.Text = resources.GetString(FrmAccountMismatch.DecodeString(997735056, 6L, 15, 5));
            this.grid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.grid.PrimaryGrid.Footer.Text = resources.GetString(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(1, 'P', 9663731));
            this.grid.PrimaryGrid.GroupByRow.Text = resources.GetString(StrategySettingsPanel.DecodeString(1232473468, 3, typeof(IxroLio.Strategy.Controls.ctlStrategy.j), null));
            this.grid.PrimaryGrid.GroupByRow.WatermarkText = StrategySettingsForm.DecodeString(5, 2, 274859175);
            this.grid.PrimaryGrid.Header.Text = resources.GetString(PriceFilterDialog.DecodeString(null, 652988165, 7, 12));
            this.grid.PrimaryGrid.MultiSelect = false;
            this.grid.PrimaryGrid.NoRowsText = resources.GetString(FrmAccountMismatch.DecodeString(997734510, 4L, 9, 8));
            this.grid.PrimaryGrid.NullString = resources.GetString(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(1, '(', 9662501));
            this.grid.PrimaryGrid.ReadOnly = true;
            this.grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.grid.PrimaryGrid.RowHeaderWidth = 40;
            this.grid.PrimaryGrid.ShowCheckBox = false;
            this.grid.PrimaryGrid.ShowDropShadow = false;
            this.grid.PrimaryGrid.ShowRowGridIndex = true;
            this.grid.PrimaryGrid.ShowTreeButton = false;
            this.grid.PrimaryGrid.Title.Text = resources.GetString(StrategySettingsForm.DecodeString(7, 6, 274859438));
            // 
            // multiplyButton
            // 
            resources.ApplyResources(this.multiplyButton, StrategySettingsForm.DecodeString(8, 0, 274859921));
            this.multiplyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.multiplyButton.Name = StrategySettingsForm.DecodeString(2, 6, 274859927);
            this.multiplyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.multiplyButton.Click
                += OnMultiplyClick;
            // 
            // ExposureGridControl
            // 
            resources.ApplyResources(this, PriceFilterDialog.DecodeString(null, 652988261, 6, 14));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            this.Name = PriceFilterDialog.DecodeString(null, 652987582, 1, 4);
            this.mainPanel.ResumeLayout(false);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
