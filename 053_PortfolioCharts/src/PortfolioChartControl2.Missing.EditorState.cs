using System.Collections.Generic;

namespace PortfolioCharts
{
    // The chartState holder .DateFilters's and .Closures's editor-closing handlers remove
    // their strategy from, which only the other versions declare; Ⴄ holds the open history editors by strategy (their HistoryEditors).
    internal sealed partial class PortfolioChartControl2
    {
        private readonly EditorState chartState = new EditorState();

        private sealed class EditorState
        {
            internal readonly Dictionary<galdaLio.Strategies.StrategyContext, IxroLio.UI.Forms.Portfolio.frmPortfolioHistoryDataEditor> Ⴄ = new Dictionary<galdaLio.Strategies.StrategyContext, IxroLio.UI.Forms.Portfolio.frmPortfolioHistoryDataEditor>();
        }
    }
}
