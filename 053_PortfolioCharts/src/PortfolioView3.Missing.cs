// The grid's begin-edit handler PortfolioView3 wires up and no file holds; written from its twin ctlPortfolio.Logic's
// SuperGrid_BeginEdit for the two margin columns PortfolioView3's own EndEdit accepts.
using System;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using zalneBex;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioView3
    {
        private void superGridControl1_BeginEdit(object sender, GridEditEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            e.Cancel = true;

            var ctx = e.GridCell.GridRow.Tag as StrategyContext;
            var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            var editControl = e.EditControl as GridDoubleInputEditControl;
            if (ctx == null || tag == null || editControl == null)
                return;

            var prop = (StrategyContext.Properties)tag.columnID;
            if (prop != StrategyContext.Properties.Size && prop != StrategyContext.Properties.CostOfRiskUnitsHistogram)
                return;

            editControl.Value = (double)ctx.PropertiesMap[prop]();
            // EndEdit rejects a change of -100 or less
            if (prop == StrategyContext.Properties.CostOfRiskUnitsHistogram)
                editControl.MinValue = -99.9;
            editControl.MaxValue = 1e12;
            editControl.DisplayFormat = @"N2";
            e.Cancel = false;
        }
    }
}
