/*
 * Ties the panel's portfolio data to its strategy grid and its two numeric inputs.
 * ApplyPortfolioData stores the data, seeds the spot-shock input from the margin baseline and
 * rebuilds the grid. Each grid row carries a StrategyContext in its Tag, and ApplyRowChanged fills
 * the row's cells from that strategy. The begin and end edit handlers open only the two margin
 * columns and write the entered value into the strategy's MarginMultiplierPercent before
 * refreshing the row. The two input handlers convert between an absolute margin and a percent
 * change against MarginBaseline, using uiUpdateEnable so that neither re-triggers the other.
 */
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Portfolio;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using System;
using System.Linq;

namespace PortfolioCharts
{
    partial class PortfolioPanel2
    {
        void ApplyPortfolioData(PortfolioData m)
        {
            // The field is replaced before the null check, so passing null clears the panel's data
            // and the existing grid rows.
            openPortfolioData = m;
            if (openPortfolioData != null)
            {
                // The spot-shock input holds the absolute margin, so it starts at the baseline; a
                // null portfolio leaves both inputs at their previous values.
                quoterSpotShockDoubleInput.Value = openPortfolioData.MarginBaseline;
            }
            ApplySuperGridTable();
        }

        /// <summary>
        /// Apply all portfolio change in the grid table
        /// </summary>
        void ApplySuperGridTable()
        {
            // Rows are cleared before the null check, so a null portfolio or null Strategies
            // leaves the grid empty.
            superGrid.PrimaryGrid.Rows.Clear();
            if (openPortfolioData == null || openPortfolioData.Strategies == null)
            {
                return;
            }
            try
            {
                // The try/finally pairs BeginUpdate with EndUpdate even if populating a row
                // throws, so grid updates always resume.
                superGrid.BeginUpdate();

                // Rows are added in the order of each strategy's string form, so the display order
                // does not depend on dictionary order. Existing rows were cleared above.
                foreach (var strategy in openPortfolioData.Strategies.OrderBy((kv) => { return kv.Value.ToString(); }))
                {
                    var row = new GridRow();
                    OptionLegModel.PopulateGridRowCells(row, superGrid.PrimaryGrid, 189, '\u008A');
                    // The edit handlers read the strategy back from this Tag. The row is added
                    // before ApplyRowChanged because that method returns early while row.GridPanel
                    // is null.
                    row.Tag = strategy.Value;
                    superGrid.PrimaryGrid.Rows.Add(row);
                    ApplyRowChanged(row);
                }
            }
            finally
            {
                superGrid.EndUpdate();
            }

            // Column auto-sizing is queued to run after 1500 ms instead of immediately after the
            // rows are added.
            calneVo.DelayedActions.AddAction(1500, DelayedAutoSizeColumns);
        }

        void ApplyRowChanged(GridRow row)
        {
            if (row == null) return;
            if (row.GridPanel == null) return;
            StrategyContext strategy = row.Tag as StrategyContext;
            if (!(strategy is StrategyContext)) return;
            foreach (GridColumn column in row.GridPanel.Columns)
            {
                if (!column.Visible) continue;
                var cell = row.Cells[column] as GridCell;
                if (cell == null) continue;
                // The active cell is skipped so that a refresh does not overwrite a value the user
                // is editing.
                if (superGrid.ActiveCell == cell) continue;
                var t = column.Tag as GenericColumnTag;
                if (t == null) continue;
                StrategyContext.Properties property = (StrategyContext.Properties)(t.columnID);

                // Columns without a CellType get the formatted value and typed cells get the raw
                // one. Both maps hold functions that are called on each refresh, so the cells show
                // the strategy's current state.
                if (t.CellType == null)
                    cell.Value = strategy.FormattedPropertiesMap[property]();
                else
                    cell.Value = strategy.PropertiesMap[property]();
            }
        }

        void SuperGrid_BeginEdit(object sender, GridEditEventArgs endEdit)
        {
            if (endEdit == null) return;
            if (endEdit.GridCell == null) return;
            if (endEdit.GridCell.GridRow == null) return;
            if (endEdit.GridCell.GridColumn == null) return;

            // The edit starts out cancelled and is reopened only for the two margin columns below,
            // so every other column stays closed even though the grid allows editing.
            endEdit.Cancel = true;

            var strategy = endEdit.GridCell.GridRow.Tag as StrategyContext;
            if (!(strategy is StrategyContext)) return;

            var tag = endEdit.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null) return;
            var property = (StrategyContext.Properties)tag.columnID;
            if (property == StrategyContext.Properties.MarginAdjusted_AssetCurrency)
            {
                var editControl = endEdit.EditControl as GridDoubleInputEditControl;
                if (editControl == null) return;
                // The cast to double requires the map function for this property to return a
                // double.
                editControl.Value = (double)strategy.PropertiesMap[property]();
                editControl.MaxValue = 1e12;
                editControl.DisplayFormat = @"N2";
                endEdit.Cancel = false;
            }
            else if (property == StrategyContext.Properties.MarginAdjustmentPercent)
            {
                var editControl = endEdit.EditControl as GridDoubleInputEditControl;
                if (editControl == null) return;
                editControl.Value = (double)strategy.PropertiesMap[property]();
                // A minimum of -99.9 keeps the editor above -100, which EndEdit rejects.
                editControl.MinValue = -99.9;
                editControl.MaxValue = 1e12;
                editControl.DisplayFormat = @"N2";
                endEdit.Cancel = false;
            }
        }

        void PortfolioGrid_EndEdit(object sender, GridEditEventArgs endEdit)
        {
            if (endEdit == null) return;
            if (endEdit.GridCell == null) return;
            if (endEdit.GridCell.GridRow == null) return;
            if (endEdit.GridCell.GridColumn == null) return;

            // Cancel is cleared only after the settings are updated, so every early return below
            // rejects the edit.
            endEdit.Cancel = true;

            var strategy = endEdit.GridCell.GridRow.Tag as StrategyContext;
            if (strategy == null) return;
            if (strategy.Settings == null) return;
            if ((endEdit.GridCell.GridColumn.Tag as GenericColumnTag) == null) return;

            StrategyContext.Properties columnID = (StrategyContext.Properties)((endEdit.GridCell.GridColumn.Tag as GenericColumnTag).columnID);

            if (columnID == StrategyContext.Properties.MarginAdjusted_AssetCurrency)
            {
                double val = Convert.ToDouble(endEdit.EditControl.EditorValue);
                // Zero, negative and NaN amounts are logged and rejected.
                if (val < double.Epsilon || double.IsNaN(val))
                {
                    Logger.Iceberg.Info("Margin amount not allowed: " + endEdit.EditControl.EditorValue);
                    return;
                }
                double asset = (strategy.MarginBaseline_AssetCurrency);
                // Example: an amount of 150 against a baseline of 100 gives 150 %. A baseline at
                // or below epsilon stores nothing, but the row is still refreshed and the edit
                // accepted.
                if (asset > double.Epsilon)
                {
                    double perc = val / asset * 100d;
                    strategy.Settings.MarginMultiplierPercent = perc;
                }
                ApplyRowChanged(endEdit.GridCell.GridRow);
                endEdit.Cancel = false;
            }
            else if (columnID == StrategyContext.Properties.MarginAdjustmentPercent)
            {
                double valPerc = calneVo.Extensions.ConvertToDouble(endEdit.EditControl.EditorValue);
                if (valPerc <= -100 || double.IsNaN(valPerc))
                {
                    Logger.Iceberg.Info("Margin percentage not allowed: " + endEdit.EditControl.EditorValue.ToString());
                    return;
                }
                // The percent is relative to 100: entering -20 stores 80 and entering 25 stores
                // 125.
                strategy.Settings.MarginMultiplierPercent = 100d + valPerc;
                ApplyRowChanged(endEdit.GridCell.GridRow);
                endEdit.Cancel = false;
            }
        }

        void QuoterSpotShockDoubleInput_ValueChanged(object sender, EventArgs e)
        {
            if (openPortfolioData == null) return;
            // uiUpdateEnable is false while the other handler writes into this input, which
            // prevents an update loop between the two inputs.
            if (!uiUpdateEnable) return;

            double baseline = openPortfolioData.MarginBaseline;
            // A zero baseline would divide by zero in the percent calculation below.
            if (double.IsNaN(baseline) || double.IsInfinity(baseline) || Math.Abs(baseline) < double.Epsilon)
                return;

            double value = quoterSpotShockDoubleInput.Value;
            if (double.IsNaN(value) || double.IsInfinity(value) || Math.Abs(value) < double.Epsilon)
                return;

            lastquoterInputsEdit = DisplayMode.CHNAGE_DELTA;
            // Example: a baseline of 200 and a value of -250 use 250, giving 250*100/200-100 = 25
            // %, the inverse of the IV-surface handler.
            if (value < 0)
                value = -value;

            double percent = value * 100d / openPortfolioData.MarginBaseline - 100d;
            uiUpdateEnable = false;
            quoterIvSurfaceDoubleInput.Value = percent;
            uiUpdateEnable = true;
        }

        void QuoterIvSurfaceDpDoubleInput_ValueChanged(object sender, EventArgs e)
        {
            if (openPortfolioData == null) return;
            if (!uiUpdateEnable) return;

            double baseline = openPortfolioData.MarginBaseline;
            if (double.IsNaN(baseline) || double.IsInfinity(baseline) || Math.Abs(baseline) < double.Epsilon)
                return;

            double value = quoterIvSurfaceDoubleInput.Value;
            // Unlike the spot-shock handler, zero is accepted here and means the margin equals the
            // baseline.
            if (double.IsNaN(value) || double.IsInfinity(value))
                return;

            lastquoterInputsEdit = DisplayMode.CHNAGE_IV;

            // Example: baseline 200, value 25 gives 200*125/100 = 250.
            double margin = openPortfolioData.MarginBaseline * (value + 100d) / 100d;
            uiUpdateEnable = false;
            quoterSpotShockDoubleInput.Value = margin;
            uiUpdateEnable = true;
        }
    }
}
