/*
 * Shows an account benchmark instrument as a grid. The columns are built first. Each of the two
 * nullable fields that has a value adds one name/value/code row to a list, and
 * GridItemSource.PopulateGrid then fills this panel from that list.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace SymbolSearch
{
	internal sealed class AccountBenchmarkInstrumentGridPanel : GridPanel
	{
		internal static int[] SlotIndexes;

        public AccountBenchmarkInstrumentGridPanel(SaxoBank.AccountBenchmarkInstrument c, string e)
		{
			AccountGridBuilder.BuildColumns(this);
			// A null instrument returns early, so the panel keeps its columns but gets no rows.
			if (c == null)
			{
				return;
			}
			List<GridItemSource> list = new List<GridItemSource>();
			if (c.BenchmarkInstrumentAssetType.HasValue)
			{
				list.Add(new GridItemSource
				{
					Name = TickSource.DecodeText(4, typeof(MarketOrderForm), 1, 1971506626),
					Value = c.BenchmarkInstrumentAssetType.Value.ToString(),
					Code = SymbolGridControl.DecodeStringWithType(8, typeof(SaxoBank.TradeMessageResponsePositionDepreciation.Details), 1587016960, '[')
				});
			}
			if (c.BenchmarkInstrumentUic.HasValue)
			{
				list.Add(new GridItemSource
				{
					Name = ControlAccess.DecodeString('q', 5, 14, 865481681),
					Value = c.BenchmarkInstrumentUic.Value.ToString(),
					Code = ControlAccess.DecodeString('B', 4, 7, 865481723)
				});
			}
			GridItemSource.PopulateGrid(list, this);
		}
    }
}
