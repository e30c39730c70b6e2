/*
 * Decides whether an instrument search result should be kept and finds the grid row that matches
 * an instrument. ShouldKeepInstrument drops null input or an empty list and keeps instruments with
 * no primary listing or that are their own primary listing. Grouped instruments are kept only if
 * they sit before the list entry the context predicate picks. BuildGridRow looks for a row by
 * primary listing, then by group id, and otherwise searches each row's child items.
 */
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;

namespace App.SymbolSelection
{
	internal sealed partial class AccountSymbolSelector : SymbolSelectionWindow
	{
		private static bool ShouldKeepInstrument(SearchInstrumentsDescription c, List<SearchInstrumentsDescription> e)
		{
			AccountSymbolSelector.FilterContext context = new AccountSymbolSelector.FilterContext();
			context.Ⴅ = c;
			if (context.Ⴅ == null)
			{
				return false;
			}
			if (e == null)
			{
				return false;
			}
			if (e.Count < 1)
			{
				return false;
			}
			if (!context.Ⴅ.PrimaryListing.HasValue)
			{
				return true;
			}
			if (context.Ⴅ.Identifier.HasValue && context.Ⴅ.PrimaryListing.Value == context.Ⴅ.Identifier.Value)
			{
				return true;
			}
			// An instrument whose primary listing is another instrument is dropped unless it
			// belongs to a group.
			if (!context.Ⴅ.GroupID.HasValue)
			{
				return false;
			}
			// An instrument missing from the list is dropped.
			int t = e.IndexOf(context.Ⴅ);
			if (t < 0)
			{
				return false;
			}
			object v = Enumerable.FirstOrDefault<SearchInstrumentsDescription>(e, context.ႳႳ);
			// If no entry matches, or the match is not in the list, the instrument is kept.
			if (!(v is SearchInstrumentsDescription))
			{
				return true;
			}
			int a = e.IndexOf(v as SearchInstrumentsDescription);
			if (a < 0)
			{
				return true;
			}
			// Earlier wins: with t=2 and a=5 it is kept, and with t=5 and a=2 it is dropped. Equal
			// positions also drop it.
			return t < a;
		}

		private GridRow BuildGridRow(SearchInstrumentsDescription c, GridItemsCollection e = null)
		{
			if (c == null)
			{
				return null;
			}
			if (e == null)
			{
				// When no collection is passed, the top-level items of the results grid are
				// searched.
				e = ControlUtilities.GetGridItems<GridContainer>(ControlLookup.Ⴃ<SuperGridControl>(ResultTabItems.ႳႼ, 758, 706), 938, 'Ι');
			}
			// Only rows whose Identifier equals c's primary listing match, so the result is the
			// primary listing's row. The group branch below is never tried here.
			if (c.PrimaryListing.HasValue)
			{
				foreach (GridElement element in e)
				{
					GridRow gridRow = element as GridRow;
					if (gridRow == null)
					{
						continue;
					}
					SearchInstrumentsDescription description = ArgumentChecks.ႣႨ<GridElement>(gridRow, 641, 745) as SearchInstrumentsDescription;
					if (description == null || !description.Identifier.HasValue)
					{
						continue;
					}
					if (description.Identifier.Value == c.PrimaryListing.Value)
					{
						return gridRow;
					}
				}
				return null;
			}
			if (c.GroupID.HasValue)
			{
				foreach (GridElement element in e)
				{
					GridRow gridRow = element as GridRow;
					if (gridRow == null)
					{
						continue;
					}
					SearchInstrumentsDescription description = ArgumentChecks.ႣႨ<GridElement>(gridRow, 457, 417) as SearchInstrumentsDescription;
					if (description == null || !description.GroupID.HasValue)
					{
						continue;
					}
					if (description.GroupID.Value == c.GroupID.Value)
					{
						return gridRow;
					}
				}
				return null;
			}
			// With neither id set, the search is depth-first through nested rows and returns the
			// first match.
			foreach (GridElement element in e)
			{
				GridRow gridRow = element as GridRow;
				if (gridRow == null)
				{
					continue;
				}
				GridRow found = BuildGridRow(c, ControlUtilities.GetGridItems<GridContainer>(gridRow, 716, '˿'));
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
