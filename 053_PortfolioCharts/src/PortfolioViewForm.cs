/*
 * Shows a portfolio's strategies in a grid with their required margins and keeps two linked input
 * boxes, an amount and a percentage, in step with the portfolio's margin baseline. Assigning
 * Portfolio stores the data, seeds the amount box from the baseline and rebuilds the grid rows,
 * one per strategy. Editing either margin column writes a margin multiplier percent into that
 * strategy's settings. A repeating timer refreshes every row and the baseline label, then
 * recomputes whichever box was not the source of the last edit. SaveBaseline copies the amount box
 * into Baseline.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Portfolio.Forms;
using galdaLio.Portfolio;

#endregion

namespace PortfolioCharts
{
    internal sealed partial class PortfolioView : UserControl
    {
        /// <summary>
        /// One list shared by every PortfolioView instance, created in the static constructor.
        /// </summary>
        private static readonly List<FrmPortfolioSettings> SettingsForms;
        private PortfolioData _portfolio;
        /// <summary>
        /// Re-entrancy guard: each box handler clears it while writing the other box, so that
        /// write's ValueChanged returns at once instead of starting an endless ping-pong.
        /// </summary>
        private bool _handleValueChanges;
        /// <summary>
        /// Records which box the user last changed, so the timer knows which box is the source. It
        /// defaults to Amount because that is the enum's first value.
        /// </summary>
        private SignMode _lastEditMode;
        /// <summary>
        /// NaN until SaveBaseline accepts a value, so callers can tell "never saved" from a real
        /// amount.
        /// </summary>
        private double _baseline;

        private enum SignMode
        {
            Amount,
            Percentage
        }

        public double Baseline
        {
            get { return _baseline; }
        }

        public PortfolioData Portfolio
        {
            // Write-only; a null value is stored and passed to RefreshGrid, which then returns
            // without rebuilding rows.
            set { SetPortfolio(value); }
        }

        /// <summary>
        /// Grid columns must be set up after InitializeComponent, because that call creates the
        /// grid. Handlers are attached last, so the setup steps fire none of them.
        /// </summary>
        public PortfolioView()
        {
            _baseline = double.NaN;
            _handleValueChanges = true;
            InitializeComponent();
            SetupGridColumns();
            _gridControl.Font = Font;
            _gridControl.PrimaryGrid.AllowRowDelete = false;
            _gridControl.PrimaryGrid.AllowRowResize = true;
            _gridControl.PrimaryGrid.ShowTreeLines = false;
            _gridControl.PrimaryGrid.MultiSelect = false;
            _gridControl.AllowDrop = false;
            _gridControl.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Always;
            _gridControl.PrimaryGrid.GroupByRow.Visible = false;
            _gridControl.PrimaryGrid.NoRowsText = "No strategies";
            _gridControl.BeginEdit += Ctl_BeginEdit;
            _gridControl.EndEdit += Ctl_EndEdit;
            _DIN_MarginPercent.ValueChanged += _DIN_MarginPercent_ValueChanged;
            _DIN_MarginRequired.ValueChanged += _DIN_MarginRequired_ValueChanged;
            timerExposureUpdate.Tick += Timer1_Tick;
            var hint = _LB_Hint;
            var metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
            // The hint is Navy on a light canvas (luminance above 127) and pale yellow on a dark
            // one, so it stays readable under either metro theme.
            hint.ForeColor = calneVo.Extensions.Luminance(metroColorGeneratorParameters.CanvasColor) > 127
                                 ? System.Drawing.Color.Navy
                                 : System.Drawing.Color.FromArgb(255, 255, 192);
        }

        static PortfolioView()
        {
            SettingsForms = new List<FrmPortfolioSettings>();
        }

        /// <summary>
        /// Builds four columns in a fixed order, converting each tag to a GridColumn and numbering
        /// DisplayIndex 0 to 3. Only the two margin-baseline and percentage columns are editable,
        /// and they are the only properties Ctl_EndEdit handles.
        /// </summary>
        private void SetupGridColumns()
        {
            var list = new List<GenericColumnTag>
                       {
                           new GenericColumnTag
                           {
                               Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                               AutoSize = false,
                               columnID = StrategyContext.Properties.Name,
                               HeaderText = "Strategy name",
                               ReadOnly = true
                           },
                           new GenericColumnTag
                           {
                               Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                               AutoSize = false,
                               columnID = StrategyContext.Properties.RequiredMargin_AssetCurrency,
                               HeaderText = "Req. margin (mktD)",
                               ReadOnly = true
                           },
                           new GenericColumnTag
                           {
                               Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                               AutoSize = false,
                               columnID = StrategyContext.Properties.MarginBaseline_AssetCurrency,
                               HeaderText = "Req. margin (file or asset ccy)",
                               ReadOnly = false,
                               EditorType = typeof(beeGridDoubleInputEditControl)
                           },
                           new GenericColumnTag
                           {
                               Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                               AutoSize = false,
                               columnID = StrategyContext.Properties.PercentageMarginRequired,
                               HeaderText = "Req. margin (%)",
                               ReadOnly = false,
                               EditorType = typeof(beeGridDoubleInputEditControl)
                           }
                       };
            // Clearing first makes a repeat call replace the columns rather than append
            // duplicates.
            _gridControl.PrimaryGrid.Columns.Clear();
            int position = 0;
            foreach (var tag in list)
            {
                var column = (GridColumn)tag;
                column.DisplayIndex = position++;
                _gridControl.PrimaryGrid.Columns.Add(column);
            }
        }

        private void SetPortfolio(PortfolioData data)
        {
            _portfolio = data;
            if (_portfolio != null)
            {
                // This write goes through the amount handler with the guard on, so the percentage
                // box is set too. Example: baseline 1000 gives 1000 * 100 / 1000 - 100 = 0
                // percent.
                _DIN_MarginRequired.Value = _portfolio.MarginBaseline;
            }

            RefreshGrid();
        }

        /// <summary>
        /// Returns without touching the grid when there is no portfolio or no strategy dictionary.
        /// </summary>
        private void RefreshGrid()
        {
            if (_portfolio == null)
            {
                return;
            }

            if (_portfolio.Strategies == null)
            {
                return;
            }

            try
            {
                // BeginUpdate and EndUpdate bracket the rebuild so the grid redraws once. The
                // finally block makes EndUpdate run even if filling a row throws.
                _gridControl.BeginUpdate();
                // Rows are ordered by strategy name. Existing rows are cleared first, so each call
                // shows only the current set.
                _gridControl.PrimaryGrid.Rows.Clear();
                foreach (var item in _portfolio.Strategies.OrderBy(pair => pair.Value.Name))
                {
                    var row = new GridRow();
                    foreach (GridColumn column in _gridControl.PrimaryGrid.Columns)
                    {
                        // One empty cell per column, so FillGridRow can index row.Cells by any
                        // column.
                        row.Cells.Add(new GridCell());
                    }

                    row.Tag = item.Value;
                    // The row is added before it is filled because FillGridRow needs
                    // row.GridPanel, and its Tag must already hold the strategy.
                    _gridControl.PrimaryGrid.Rows.Add(row);
                    FillGridRow(row);
                }
            }
            finally
            {
                _gridControl.EndUpdate();
            }

            // Column auto-sizing is queued to run 1500 ms later instead of during the rebuild.
            calneVo.DelayedActions.AddAction(1500, ScheduleColumnAutoSize);
        }

        /// <summary>
        /// Copies a strategy's current values into its row's cells, reading each column's property
        /// id from the column's GenericColumnTag. Rows without a panel or a StrategyContext tag are
        /// ignored.
        /// </summary>
        private void FillGridRow(GridRow row)
        {
            if (row == null)
            {
                return;
            }

            if (row.GridPanel == null)
            {
                return;
            }

            if (!(row.Tag is StrategyContext strategyContext))
            {
                return;
            }

            foreach (GridColumn column in row.GridPanel.Columns)
            {
                // Hidden columns are skipped unless they are group columns.
                if (!column.IsGroupColumn && !column.Visible)
                {
                    continue;
                }

                if (!(row.Cells[column] is GridCell cell))
                {
                    continue;
                }

                // The cell being edited is left alone, so a timer refresh does not overwrite what
                // the user is typing.
                if (_gridControl.EditorCell == cell)
                {
                    continue;
                }

                if (!(column.Tag is GenericColumnTag genericColumnTag))
                {
                    continue;
                }

                var property = (StrategyContext.Properties)genericColumnTag.columnID;
                // Without a CellType the cell gets the formatted text for the property; with one
                // it gets the raw value from PropertiesMap.
                if (genericColumnTag.CellType == null)
                {
                    cell.Value = strategyContext.FormattedPropertiesMap[property].Invoke();
                }
                else
                {
                    cell.Value = strategyContext.PropertiesMap[property].Invoke();
                }
            }
        }

        /// <summary>
        /// Validates an edited margin cell and turns it into the strategy's
        /// MarginMultiplierPercent.
        /// </summary>
        private void Ctl_EndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.GridCell == null)
            {
                return;
            }

            if (e.GridCell.GridRow == null)
            {
                return;
            }

            if (e.GridCell.GridColumn == null)
            {
                return;
            }

            // Cancel is set to true before any further checks, so the edit stays cancelled on
            // every path unless a case below accepts it. That covers invalid input, rows without
            // settings and any other column.
            e.Cancel = true;
            if (!(e.GridCell.GridRow.Tag is StrategyContext strategyContext))
            {
                return;
            }

            if (strategyContext.Settings == null)
            {
                return;
            }

            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag genericColumnTag))
            {
                return;
            }

            var property = (StrategyContext.Properties)genericColumnTag.columnID;
            switch (property)
            {
                case StrategyContext.Properties.MarginBaseline_AssetCurrency:
                {
                    double value = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                    // Zero, negative and NaN amounts are rejected, since the comparison with
                    // double.Epsilon lets only positive values through.
                    if (value < double.Epsilon || double.IsNaN(value))
                    {
                        Logger.Iceberg.Info("Invalid margin value: " + e.EditControl.EditorValue);
                        return;
                    }

                    double baseline = strategyContext.MarginBaseline_AssetCurrency;
                    // Example: typing 1500 with an asset-currency baseline of 1000 sets the
                    // multiplier to 150. If the baseline is not positive, the multiplier is left
                    // unchanged but the edit is still accepted.
                    if (baseline > double.Epsilon)
                    {
                        strategyContext.Settings.MarginMultiplierPercent = value / baseline * 100.0;
                    }

                    FillGridRow(e.GridCell.GridRow);
                    e.Cancel = false;
                    return;
                }
                case StrategyContext.Properties.PercentageMarginRequired:
                {
                    double percent = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                    // Anything at or below -100 is rejected, because it would give a multiplier of
                    // zero or less.
                    if (percent <= -100.0 || double.IsNaN(percent))
                    {
                        Logger.Iceberg.Info("Invalid margin percentage: " + e.EditControl.EditorValue);
                        return;
                    }

                    // The edited value is an offset from 100. Example: 25 gives a multiplier of
                    // 125, and -20 gives 80.
                    strategyContext.Settings.MarginMultiplierPercent = 100.0 + percent;
                    FillGridRow(e.GridCell.GridRow);
                    e.Cancel = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Turns the amount box into a percentage offset from the portfolio's MarginBaseline. It
        /// does nothing when the baseline or the value is NaN, infinite or about zero.
        /// </summary>
        private void _DIN_MarginRequired_ValueChanged(object sender, EventArgs e)
        {
            if (_portfolio == null)
            {
                return;
            }

            if (!_handleValueChanges)
            {
                return;
            }

            double baseline = _portfolio.MarginBaseline;
            if (double.IsNaN(baseline) || double.IsInfinity(baseline) || Math.Abs(baseline) < double.Epsilon)
            {
                return;
            }

            double value = _DIN_MarginRequired.Value;
            if (double.IsNaN(value) || double.IsInfinity(value) || Math.Abs(value) < double.Epsilon)
            {
                return;
            }

            _lastEditMode = SignMode.Amount;
            // The sign is dropped, so -1200 is treated like 1200.
            if (value < 0.0)
            {
                value = -value;
            }

            // Example: an amount of 1200 on a baseline of 1000 gives 1200 * 100 / 1000 - 100 = 20.
            double percent = value * 100.0 / _portfolio.MarginBaseline - 100.0;
            _handleValueChanges = false;
            _DIN_MarginPercent.Value = percent;
            _handleValueChanges = true;
        }

        /// <summary>
        /// The reverse of the amount handler. A percentage of zero is allowed here, because it just
        /// means the amount equals the baseline.
        /// </summary>
        private void _DIN_MarginPercent_ValueChanged(object sender, EventArgs e)
        {
            if (_portfolio == null)
            {
                return;
            }

            if (!_handleValueChanges)
            {
                return;
            }

            double baseline = _portfolio.MarginBaseline;
            if (double.IsNaN(baseline) || double.IsInfinity(baseline) || Math.Abs(baseline) < double.Epsilon)
            {
                return;
            }

            double value = _DIN_MarginPercent.Value;
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return;
            }

            _lastEditMode = SignMode.Percentage;
            // The sign of the percentage is kept, so -10 gives 90 percent of the baseline.

            double amount = _portfolio.MarginBaseline * (value + 100.0) / 100.0;
            _handleValueChanges = false;
            _DIN_MarginRequired.Value = amount;
            _handleValueChanges = true;
        }

        /// <summary>
        /// The timer is stopped while the tick runs and restarted in finally, so a slow refresh
        /// cannot overlap the next tick.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            timerExposureUpdate.Enabled = false;
            try
            {
                if (IsDisposed)
                {
                    return;
                }

                if (_portfolio == null)
                {
                    return;
                }

                foreach (GridElement element in _gridControl.PrimaryGrid.Rows)
                {
                    // Non-row elements become null through the as cast, and FillGridRow ignores
                    // them.
                    FillGridRow(element as GridRow);
                }

                _LB_MarginBaselineValue.Text = _portfolio.FormattedPropertiesMap[PortfolioData.Properties.MarginBaseline].Invoke();

                // A focused box is treated as the source and its handler recomputes the other box.
                // This keeps the value the user is typing in place while the baseline changes
                // underneath.
                if (_DIN_MarginRequired.Focused)
                {
                    // Calling the handler directly also sets _lastEditMode to this box. It still
                    // honours the guard and the baseline checks.
                    _DIN_MarginRequired_ValueChanged(null, EventArgs.Empty);
                    return;
                }

                if (_DIN_MarginPercent.Focused)
                {
                    _DIN_MarginPercent_ValueChanged(null, EventArgs.Empty);
                    return;
                }

                // With neither box focused, the box last edited stays fixed and the other is
                // derived from the current baseline.
                switch (_lastEditMode)
                {
                    case SignMode.Amount:
                        _DIN_MarginRequired_ValueChanged(null, EventArgs.Empty);
                        break;

                    case SignMode.Percentage:
                        _DIN_MarginPercent_ValueChanged(null, EventArgs.Empty);
                        break;
                }
            }
            finally
            {
                timerExposureUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Stores the absolute value of the amount box as Baseline. NaN, infinite and near-zero
        /// values leave the previous Baseline in place.
        /// </summary>
        public void SaveBaseline()
        {
            double value = _DIN_MarginRequired.Value;
            if (double.IsNaN(value) || double.IsInfinity(value) || Math.Abs(value) < double.Epsilon)
            {
                return;
            }

            if (value < 0.0)
            {
                value = -value;
            }

            _baseline = value;
        }

        /// <summary>
        /// IsDisposed is checked here and again in AutoSizeColumns, because the control may be
        /// disposed while the delayed action waits. Invoke runs the sizing on the control's UI
        /// thread.
        /// </summary>
        private void ScheduleColumnAutoSize()
        {
            if (IsDisposed)
            {
                return;
            }

            Invoke(new MethodInvoker(AutoSizeColumns));
        }

        private void AutoSizeColumns()
        {
            if (IsDisposed)
            {
                return;
            }

            GridStyle.AutoSizeColumns(_gridControl.PrimaryGrid, Font);
        }
    }
}
