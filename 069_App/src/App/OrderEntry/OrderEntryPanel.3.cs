/*
 * Narrows the existing filteredSymbols list in place by chaining predicates: one per active grid
 * column filter, then optional loaded, category, selected-row and enabled checks. Each call starts
 * from the previous result, so repeated calls can only keep or shrink the list. Nothing is
 * evaluated until the final ToList, which writes the result back to filteredSymbols.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace App.OrderEntry
{
	internal sealed partial class OrderEntryPanel : UserControl
	{
		private void BuildFilteredSymbols()
		{
			// A null list means there is nothing to filter, and it stays null.
			if (filteredSymbols == null)
			{
				return;
			}
			IEnumerable<PreloadedSymbolData> enumerable = filteredSymbols;
			foreach (GridColumn item in controls.Grid.PrimaryGrid.Columns)
			{
				// A new row object is made on each pass because Where runs only at the final
				// ToList. Each predicate must keep its own column, not the last one the loop saw.
				ColumnFilterRow row = new ColumnFilterRow();
				row.Column = item;
				if (row.Column == null)
				{
					continue;
				}
				// Columns with no filter value, with filtering turned off, or without a
				// GenericColumnTag add no predicate.
				if (row.Column.FilterValue == null)
				{
					continue;
				}
				if (!row.Column.IsFilteringEnabled)
				{
					continue;
				}
				GenericColumnTag genericColumnTag = row.Column.Tag as GenericColumnTag;
				if (genericColumnTag == null)
				{
					continue;
				}
				// Column IDs 0 to 18 each select their matching MatchesColumn method; any other ID
				// adds no predicate.
				switch ((SecuritiesColumns)genericColumnTag.columnID)
				{
				case (SecuritiesColumns)0:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn0));
					break;
				case (SecuritiesColumns)1:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn1));
					break;
				case (SecuritiesColumns)2:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn2));
					break;
				case (SecuritiesColumns)3:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn3));
					break;
				case (SecuritiesColumns)4:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn4));
					break;
				case (SecuritiesColumns)5:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn5));
					break;
				case (SecuritiesColumns)6:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn6));
					break;
				case (SecuritiesColumns)7:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn7));
					break;
				case (SecuritiesColumns)8:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn8));
					break;
				case (SecuritiesColumns)9:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn9));
					break;
				case (SecuritiesColumns)10:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn10));
					break;
				case (SecuritiesColumns)11:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn11));
					break;
				case (SecuritiesColumns)12:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn12));
					break;
				case (SecuritiesColumns)13:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn13));
					break;
				case (SecuritiesColumns)14:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn14));
					break;
				case (SecuritiesColumns)15:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn15));
					break;
				case (SecuritiesColumns)16:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn16));
					break;
				case (SecuritiesColumns)17:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn17));
					break;
				case (SecuritiesColumns)18:
					enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(row.MatchesColumn18));
					break;
				}
			}
			if (controls.IsLoaded)
			{
				enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(PredicateCache.PredicateFactory.IsLoadedMatch));
			}
			// A negative categoryId turns the category check off.
			if (categoryId >= 0)
			{
				enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(MatchesCategory));
			}
			// The MatchesCategoryList check applies whenever selectedRowIds is set, even alongside
			// the single-category check above.
			if (selectedRowIds != null)
			{
				enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(MatchesCategoryList));
			}
			if (controls.EnableCheckBox.Checked)
			{
				enumerable = enumerable.Where(new Func<PreloadedSymbolData, bool>(PredicateCache.PredicateFactory.IsEnabledMatch)).ToList();
			}
			// All predicates run here, in the order they were added. A symbol rejected by an
			// earlier predicate is never passed to the later ones.
			filteredSymbols = enumerable.ToList();
		}
	}
}
