/*
 * Merges chart selections into the monitor's symbol list while skipping symbols already held, and
 * recalculates the positions of cointegration pairs before asking the content panel to refresh
 * this monitor.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using beeHistoricalData;

using zalneBex;
using DevComponents.DotNetBar.SuperGrid;

using DataFeed;
using lorriTix;
namespace lorriTix
{
    public partial class ctlCointegrationMonitor : ctlCointegrationResult
    {
        /// <summary>
        /// Returns true only if at least one new symbol was added; a null list adds nothing and
        /// returns false.
        /// </summary>
        public bool LoadSymbols(List<DataFeed.ChartSelection> list)
        {
            var exists = false;
            if (symbols == null)
                symbols = new List<DataFeed.ChartSelection>();
            if (list != null)
            foreach (DataFeed.ChartSelection c in list)
            {
                string cc1 = null;
                    cc1 = c.SymbolSelection.Symbol;
                    string cc2 = null;
                bool exist = false;
                    // Each added selection joins symbols at once, so a symbol repeated within the
                    // same list is kept only once.
                    foreach (var c2 in symbols)
                    {
                        cc2 = c2.SymbolSelection.Symbol;
                        if ((cc2).CompareTo(cc1) == 0)
                        {
                            exist = true;
                            break;
                        }
                    }
                    if (exist == false)
                    {
                        exists = true;
                        symbols.Add(c);
                    }
            }
            return exists;
        }
        public void RedrawPortfolio()
        {
            // Only pairs that are CointegrationPair and have AssetsActions get recalculated, and
            // this happens before the monitor refresh.
            foreach (var c in Pairs)
            {
                if (c is CointegrationPair)
                    if (c.AssetsActions != null)
                        c.AssetsActions.ReCalculatePositions(true);
            }
            ContentPanel.RefreshMonitor(this);
        }

    }
}
