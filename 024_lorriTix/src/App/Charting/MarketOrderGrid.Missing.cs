// Its orders tab's grid MarketOrderGrid is in no file (only its colour proxy is). The
// members the view calls: it is a grid control it docks in the tab; RemovePairRows drops the rows of the pair it is given. PopulateGrid
// and SyncOrderRows are not pinned by any caller (the view passes nothing and no field of the grid is named): they do nothing.
using DevComponents.DotNetBar.SuperGrid;

namespace App.Charting
{
    internal partial class MarketOrderGrid : SuperGridControl
    {
        public void RemovePairRows(lorriTix.CointegrationPair pair)
        {
            for (int i = PrimaryGrid.Rows.Count - 1; i >= 0; i--)
            {
                if (PrimaryGrid.Rows[i] is GridRow row && row.Tag == pair)
                    PrimaryGrid.Rows.RemoveAt(i);
            }
        }

        public void PopulateGrid()
        {
        }

        public void SyncOrderRows()
        {
        }
    }
}
