/*
 * Supplies the callbacks for a depth-of-market price grid: how each cell is coloured, what text it
 * shows, which item each virtual row is bound to, and a way to force every row to be restyled.
 * Cells carry a CellInfo in their Tag and columns carry a DOMColumns value in theirs, and both
 * cell handlers leave any cell without them untouched. Calling RefreshPriceCells invalidates every
 * cell's style, so OnCellStyleNeeded runs again and can drop a highlight once its time window has
 * passed. Virtual rows take their Tag from m_timeAndSales by index.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using calneVo;
using beeBook;

using zalneBex;

using beeUI;

using DataFeed;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using Fendetix.Properties;

using global::SymbolManagerConnector2;

namespace Fendetix
{
	public partial class CtlOptionDOM : CtlBaseBook
	{
		#region Nested Types


		#endregion

		#region Constants

		#endregion

		#region Fields

		#endregion

		#region Constructor

		#endregion

		#region Properties

		#endregion

		#region Methods

		private void OnCellStyleNeeded(Object e, GridGetCellStyleEventArgs m)
		{
			#region Preconditions

			if (m == null) return;
			if (m.GridCell == null) return;
			if (m.GridCell.GridColumn == null) return;
			if (m.GridCell.GridColumn.Tag == null) return;
			if (m.Style == null) return;
			if (!(m.GridCell.Tag is CellInfo)) return;
			// Selected states, and every state from ReadOnlySelected up, keep the grid's own
			// styling.
			if (m.StyleType == StyleType.Selected || m.StyleType == StyleType.SelectedMouseOver || m.StyleType >= StyleType.ReadOnlySelected) return;

			#endregion

			// Environment.TickCount counts milliseconds, so tickCount - val.TickTime is the age of
			// the highlight: with TickTime 1000 and a current count of 1400 the age is 400, and it
			// is compared with MAX_TIME_AND_SALES_ROWS.
			Int32 tickCount = Environment.TickCount;
			CellInfo val = m.GridCell.Tag as CellInfo;
			DOMColumns col = 0;
			// Unboxing throws when the Tag holds anything but a DOMColumns value, and the cell is
			// then left unstyled.
			try { col = (DOMColumns)m.GridCell.GridColumn.Tag; }
			catch { return; }
			// Up paints COLOR_POSITIVE and any other status paints COLOR_NEGATIVE, with InverseBW
			// of the background picked as the text colour.
			if (col != DOMColumns.None && val.Highlight != BookHighlightStatus.None && tickCount - val.TickTime < MAX_TIME_AND_SALES_ROWS)
			{
				(m.Style as VisualStyle).Background.Color1 = val.Highlight == BookHighlightStatus.Up ? COLOR_POSITIVE : COLOR_NEGATIVE;
				(m.Style as VisualStyle).Background.Color2 = (m.Style as VisualStyle).Background.Color1;
				(m.Style as VisualStyle).TextColor = ((m.Style as VisualStyle).Background.Color1).InverseBW();
			}
			switch (col)
			{
				case DOMColumns.Bid:
				case DOMColumns.Ask:
					if (!val.CurrentValue.IsValidPrice()) return;
					Object pendingOrders = DataManager.GetPendingOrders(m_symbolSelection.Value);
					if (pendingOrders == null) break;
					// This runs after the highlight, so a pending order at the cell's price
					// overrides the up/down colour.
					foreach (Guid GUID in pendingOrders as List<Guid>)
					{
						Object objOrder = RealMarketOrder.GetByID(GUID);
						if (objOrder == null) continue;
						Double? dblPrice = (objOrder as RealMarketOrder).RequestPrice;
						// The request price wins, and the trigger price is used only when no
						// request price is set.
						if (dblPrice == null) dblPrice = (objOrder as RealMarketOrder).RequestTrigger;
						if (dblPrice == null) continue;
						// A gap below Double.Epsilon means the two prices must be equal.
						if (!(Math.Abs((Double)dblPrice - val.CurrentValue) < Double.Epsilon)) continue;
						(m.Style as VisualStyle).Background.Color1 = ORDERS_BACKGROUND_COLOR;
						(m.Style as VisualStyle).Background.Color2 = (m.Style as VisualStyle).Background.Color1;
						(m.Style as VisualStyle).TextColor = ((m.Style as VisualStyle).Background.Color1).InverseBW();
					}
					break;
			}
		}
		private void OnCellFormattedValue(Object e, GridGetCellFormattedValueEventArgs m)
		{
			#region Preconditions

			if (m == null) return;
			if (m.GridCell == null) return;
			if (m.GridCell.GridColumn == null) return;
			if (m.GridCell.GridRow == null) return;
			if (!(m.GridCell.Tag is CellInfo)) return;

			#endregion

			Object objCell = m.GridCell.Tag;
			if (!(objCell is CellInfo)) return;
			DOMColumns? col = null;
			try { col = (DOMColumns)m.GridCell.GridColumn.Tag; }
			catch { return; }
			switch (col)
			{
				// Bid and Ask text goes through FormatPrice after a cast to Decimal.
				case DOMColumns.Bid:
				case DOMColumns.Ask:
					m.FormattedValue = FormatPrice((Decimal)((CellInfo)objCell).CurrentValue);
					break;
				case DOMColumns.Price:
					// Up to five decimals with the invariant culture, so 1234.567891 shows as
					// 1234.56789 and 12.5 as 12.5; an invalid price shows as blank.
					m.FormattedValue = ((CellInfo)objCell).CurrentValue.IsValidPrice() ? ((CellInfo)objCell).CurrentValue.ToString("###0.#####", CultureInfo.InvariantCulture) : String.Empty;
					break;
			}
		}

		private void RefreshPriceCells()
		{
			// Any exception while walking the rows is logged, not rethrown, so a failed refresh
			// does not reach the caller.
			try
			{
				// MaxRowIndex is an index, not a count, hence the <= in the loop.
				Int32 lastRow = (grdPrices2.PrimaryGrid as GridPanel).VirtualRows.MaxRowIndex;
				for (Int32 i = 0; i <= lastRow; i++)
				{
					GridRow objRow = (grdPrices2.PrimaryGrid as GridPanel).VirtualRows[i] as GridRow;
					if (objRow == null) continue;
					GridCellCollection objCells = (objRow as GridRow).Cells;
					foreach (GridCell objCell in objCells)
					{
						if (objCell == null) continue;
						objCell.InvalidateStyle();
					}
				}
			}
			catch (Exception err) { Logger.Main.Error(err); }
		}

		private void OnVirtualRowNeeded(Object e, GridVirtualRowEventArgs m)
		{
			#region Preconditions

			if (m == null) return;
			if (m.GridRow == null) return;
			if (m.Index < 0) return;
			if (m_timeAndSales == null) return;
			// An index past the end of m_timeAndSales leaves the row's Tag as it was.
			if (m.Index >= m_timeAndSales.Count) return;

			#endregion

			// Through "as", an entry that is not a TimeAndSalesItem sets the Tag to null.
			object row = m_timeAndSales[m.Index];
			(m.GridRow as GridElement).Tag = row as TimeAndSalesItem;
		}

		#endregion

		#region Protected & Internal Methods

		#endregion

		#region IDisposable Members

		#endregion

		#region Event Handlers

		#endregion

		#region Public Methods (alphabetically)

		#endregion

		#region Private Methods (alphabetically)

		#endregion
	}
}
