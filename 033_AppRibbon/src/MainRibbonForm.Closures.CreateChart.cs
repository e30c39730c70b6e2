// The closure class of MainRibbonForm.ActiveChart.cs's CreateChart (in no file): its fields are the
// ones CreateChart sets, and its LoadChartIntoView is the call CreateChart marshals to the form's thread (the chart it builds there
// is read back from Chart).
using System;
using DataFeed;
using miraFen;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        internal sealed class ChartSelectionHandler2
        {
            public MainRibbonForm Owner;
            public ChartSelection Selection;
            public SymbolSelection Symbols;
            public Guid ChartId;
            public ctlChart Chart;

            internal void LoadChartIntoView()
            {
                Chart = Owner.CreateChart(Selection, Symbols, ChartId);
            }
        }
    }
}
