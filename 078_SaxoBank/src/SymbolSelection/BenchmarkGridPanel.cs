/*
 * Builds a grid panel showing a benchmark instrument's asset type and Uic as name, value and
 * summary rows. Columns are configured first, then a row is added for each value that is set.
 */
namespace SymbolSelection
{
	internal sealed class BenchmarkGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
	{
		public BenchmarkGridPanel(SaxoBank.AccountBenchmarkInstrument instrument, string text)
		{
			// Columns are set before the null check, so a null instrument still gives a panel with
			// columns but no rows.
			AccountGridBuilder.ConfigureColumns(this);
			if (!(instrument == null))
			{
				System.Collections.Generic.List<GridItem> list = new System.Collections.Generic.List<GridItem>();
				// Unset values are skipped, so an instrument with neither value passes an empty
				// list to PopulateGrid.
				if (instrument.BenchmarkInstrumentAssetType.HasValue)
				{
					list.Add(new GridItem
					{
						Name = GridHelpers.Ⴄ(5, 370977869, 12, null),
						Value = instrument.BenchmarkInstrumentAssetType.Value.ToString(),
						Summary = GridHelpers.ႳႠ(1, null, typeof(SaxoBank.OrderType), 393606938)
					});
				}
				if (instrument.BenchmarkInstrumentUic.HasValue)
				{
					list.Add(new GridItem
					{
						Name = AccountSettingsControl.LookupText(7, 1, 5L, 1524628910),
						Value = instrument.BenchmarkInstrumentUic.Value.ToString(),
						Summary = AccountSettingsControl.LookupText(7, 9, 3L, 1524628869)
					});
				}
				GridItem.PopulateGrid(list, this);
			}
		}

		[System.Security.SecuritySafeCritical]
		static BenchmarkGridPanel()
		{
			// A static constructor runs once, before the type is first used.
			Bootstrapper.Ⴗ();
		}
	}
}
