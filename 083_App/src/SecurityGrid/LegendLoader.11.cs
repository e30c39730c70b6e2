/*
 * Two cell-style handlers for a securities grid leave selected cells alone, dim rows that
 * `LookupEntry.IsEarlier` flags for their expiry date, and mark only NAME-column cells by owner,
 * pending ids and loaded cache. `StyleSecuritiesCell` reads expiry and owner from sibling cells of
 * a `beeSuperGrid` and finds the cache in `SecurityCacheById` by an integer row tag.
 * `StyleSecuritiesRow` takes the same facts from a `PageRecord` row tag. Both share `DimColor`,
 * `HighlightColor` and `UserInfo`.
 */
namespace SecurityGrid
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using DevComponents.DotNetBar.SuperGrid;
	using DevComponents.DotNetBar.SuperGrid.Style;
	using calneVo;
	using beeUI;
	
	
	internal static partial class LegendLoader
	{
		public static void StyleSecuritiesCell(GridGetCellStyleEventArgs m)
		{
			// Any missing part of the event ends styling quietly, with no change and no exception.
			if (m == null || m.Style == null || m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null)
			{
				return;
			}

			switch (m.StyleType)
			{
				// Selected states return first so the grid's selection colours are never replaced
				// by the dimming or marks below.
				case StyleType.Selected:
				case StyleType.SelectedMouseOver:
				case StyleType.ReadOnlySelected:
				case StyleType.ReadOnlySelectedMouseOver:
					return;
			}

			// If the grid is not a `beeSuperGrid`, -1 stays the owner id for the bold-underline
			// test.
			int ownerId = -1;
			beeSuperGrid grid = m.GridCell.SuperGrid as beeSuperGrid;
			if (grid != null)
			{
				GridCell expiryCell = AccountSetupForm.GetCellFromRow<object, GridRow, beeSuperGrid>(grid, m.GridCell.GridRow, SecuritiesColumns.EXPIRY, 324, 293) as GridCell;
				if (expiryCell != null && expiryCell.Value != null)
				{
					// A cell value that is not a `DateTime` is caught and becomes
					// `DateTime.MaxValue`.
					DateTime expiry = DateTime.MaxValue;
					try
					{
						expiry = (DateTime)expiryCell.Value;
					}
					catch
					{
						expiry = DateTime.MaxValue;
					}

					if (LookupEntry.IsEarlier(expiry, ControlUtilities.GetReferenceDate(784, 810), 936, 977))
					{
						// Dimmed rows return before the NAME check, so every column is dimmed and
						// gets no font or highlight marks.
						m.Style.Background.Color1 = DimColor;
						m.Style.Background.Color2 = DimColor;
						m.Style.TextColor = PurchaseOrderPanel.InvertColor(DimColor, '\u0301', 815);
						return;
					}
				}

				ownerId = FlagHelper.GetRowValue<beeSuperGrid, object, GridRow>(grid, m.GridCell.GridRow, SecuritiesColumns.OWNER, ownerId, 'Ƅ', 510);
			}

			GenericColumnTag columnTag = m.GridCell.GridColumn.Tag as GenericColumnTag;
			// From here on, only NAME-column cells are styled.
			if (columnTag == null || (SecuritiesColumns)columnTag.columnID != SecuritiesColumns.NAME)
			{
				return;
			}

			int securityId = -1;
			// A tag that is not a boxed int is caught and leaves -1 as the key for
			// `SecurityCacheById`.
			if (m.GridCell.GridRow.Tag != null)
			{
				try
				{
					securityId = (int)m.GridCell.GridRow.Tag;
				}
				catch
				{
					securityId = -1;
				}
			}

			CachedRows cachedRows;
			if (!SecurityCacheById.TryGetValue(securityId, out cachedRows))
			{
				cachedRows = null;
			}

			if (cachedRows != null && cachedRows.HasPendingIds())
			{
				m.Style.TextColor = HighlightColor;
			}

			// Admins get bold-underline on names whose owner differs from `SymbolManagerID`; other
			// users get it only on names they own.
			if (UserInfo.Admin)
			{
				if (ownerId != UserInfo.SymbolManagerID)
				{
					m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
				}
			}
			else if (ownerId == UserInfo.SymbolManagerID)
			{
				m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
			}

			if (cachedRows != null && cachedRows.IsLoaded)
			{
				// Each new `Font` builds on the current style, so italic adds to any
				// bold-underline set above.
				m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Italic);
			}
		}

		public static void StyleSecuritiesRow(GridGetCellStyleEventArgs m)
		{
			if (m == null || m.Style == null || m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null)
			{
				return;
			}

			// Rows without a `PageRecord` tag are skipped; here this check comes before the
			// selection check.
			PageRecord record = m.GridCell.GridRow.Tag as PageRecord;
			if (record == null)
			{
				return;
			}

			switch (m.StyleType)
			{
				case StyleType.Selected:
				case StyleType.SelectedMouseOver:
				case StyleType.ReadOnlySelected:
				case StyleType.ReadOnlySelectedMouseOver:
					return;
			}

			DateTime? expiry = record.ExpiryDate;
			if (expiry.HasValue && LookupEntry.IsEarlier(expiry.GetValueOrDefault(), ControlUtilities.GetReferenceDate(438, 396), 279, 366))
			{
				m.Style.Background.Color1 = DimColor;
				m.Style.Background.Color2 = DimColor;
				m.Style.TextColor = PurchaseOrderPanel.InvertColor(DimColor, '\u02D2', 700);
				return;
			}

			GenericColumnTag columnTag = m.GridCell.GridColumn.Tag as GenericColumnTag;
			if (columnTag == null || (SecuritiesColumns)columnTag.columnID != SecuritiesColumns.NAME)
			{
				return;
			}

			if (UserInfo.Admin)
			{
				// `Decimals` is the owner id compared with `SymbolManagerID`.
				if (record.Decimals != UserInfo.SymbolManagerID)
				{
					m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
				}
			}
			else if (record.Decimals == UserInfo.SymbolManagerID)
			{
				m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
			}

			if (record.Cache != null && record.Cache.HasPendingIds())
			{
				m.Style.TextColor = HighlightColor;
			}

			if (record.Cache != null && record.Cache.IsLoaded)
			{
				m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Italic);
			}
		}
	}
}
