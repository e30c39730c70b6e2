// Members ctlChain's pieces (.Construction, .ChainData/.GridSummaries/.Expanding, .FilterCounts), ctlComparison's (.Construction, .QuickComparison) and
// WhatIfPlannerPanel's constructor call and no file holds. These bodies are not pinned by any caller beyond the
// least they need: the configured column count is the grid's, every strike row is processed, the grid handlers
// wired by the constructors do nothing, the context set on dispose is the part's strategy, the debug label is empty.
using System;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain
    {
        private int ConfigureColumns()
        {
            return superGrid.PrimaryGrid.Columns.Count;
        }

        private bool ShouldProcessRow(GridRow row)
        {
            return true;
        }

        private void HandleCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
        }

        private void OnGridBeginEdit(object sender, GridEditEventArgs e)
        {
        }
    }

    public partial class ctlComparison
    {
        private void SetContext(StrategyContext context)
        {
            Strategy = context;
        }

        private string ToDebug()
        {
            return string.Empty;
        }
    }
}

namespace OptionChainGrid
{
    internal sealed partial class WhatIfPlannerPanel
    {
        private void OnCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
        }
    }
}
