/*
 * Grid event handlers for the underlying list: one turns raw cell values into display text, one
 * writes edits of the Selected and BaseQuantity columns into the control's SelectedSymbols and
 * BaseQuantity state, and one opens a dividend editor for a clicked Dividends cell. Each handler
 * resolves the column by casting its GenericColumnTag id to ColumnId and returns early when any
 * needed part of the event is null. The edit and click handlers act only on rows whose tag is a
 * SymbolSelection held in Underlyings, and they key per-symbol data by its Identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using IxroLio.Search.Engine;
using IxroLio.UI.Forms.Security_Editors;
using SearchPanels;
namespace IxroLio.Search.UI.DesignControls;

public partial class CtlUnderlyingList : UserControl
{
	private void HandleGridCellFormatting(object sender, GridGetCellFormattedValueEventArgs e)
	{
		if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.Value == null || e.GridCell.GridColumn == null)
		{
			return;
		}
		GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
		if (columnTag == null)
		{
			return;
		}
		ColumnId columnId = (ColumnId)columnTag.columnID;
		switch (columnId)
		{
		case ColumnId.TradingClass:
		case ColumnId.Method:
			try
			{
				// Both columns hold a TradingClassFilterType; a value that fails the cast shows
				// blank rather than letting the exception leave the formatting event.
				TradingClassFilterType tradingClassFilterType = (TradingClassFilterType)e.GridCell.Value;
				e.FormattedValue = tradingClassFilterType.EnumToString();
			}
			catch
			{
				e.FormattedValue = string.Empty;
			}
			break;
		case ColumnId.Expiration:
		case ColumnId.StartDate:
		case ColumnId.EndDate:
		{
			string format = CtlDesigner.DecodeStringTable(10L, typeof(StrategyEditorControl2.ColumnTagSource), 192675928, 7);
			// Expiration replaces the shared date format with its own, while StartDate and EndDate
			// keep the first one.
			if (columnId == ColumnId.Expiration)
			{
				format = TableLayoutHelper.GetText(null, 1911053016, 4);
			}
			DateTime date = (DateTime)e.GridCell.Value;
			// DateTime.MinValue marks an unset date and is shown as fixed text instead of a
			// formatted date.
			e.FormattedValue = (date == DateTime.MinValue) ? StrategyPanel.LookupDecodedString(620195854, 12, 4) : date.ToString(format);
			break;
		}
		case ColumnId.ClosestValue:
		{
			TradingClassFilterType method;
			try
			{
				// The number is shown only when the same row's Method cell is Closest; if that
				// cell can't be read or cast, None is assumed and the cell stays blank.
				method = (TradingClassFilterType)e.GridCell.GridRow.Cells[designControls.grid.GetColumnByID(ColumnId.Method, designControls.grid.PrimaryGrid)].Value;
			}
			catch
			{
				method = TradingClassFilterType.None;
			}
			e.FormattedValue = (method == TradingClassFilterType.Closest) ? e.GridCell.Value?.ToString() : string.Empty;
			break;
		}
		}
	}

	private void HandleGridCellValueChanged(object sender, GridCellValueChangedEventArgs e)
	{
		SelectionItem selection = new SelectionItem();
		if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridCell.Value == null)
		{
			return;
		}
		selection.Target = e.GridCell.GridRow.Tag as SymbolSelection;
		if (selection.Target == null)
		{
			return;
		}
		if (!Underlyings.Contains(selection.Target))
		{
			return;
		}
		GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
		if (columnTag == null)
		{
			return;
		}
		ColumnId columnId = (ColumnId)columnTag.columnID;
		if (columnId == ColumnId.Selected)
		{
			bool isChecked = true;
			try
			{
				isChecked = (bool)e.GridCell.Value;
			}
			catch
			{
				// A non-bool value leaves the selection list untouched.
				return;
			}
			if (isChecked)
			{
				List<SymbolSelection> symbols = SelectedSymbols;
				if (symbols != null)
				{
					symbols.RemoveAll(selection.IsSameAsTarget);
				}
			}
			else if (SelectedSymbols != null && !SelectedSymbols.Any(selection.IsSameSymbolAsTarget))
			{
				SelectedSymbols.Add(selection.Target);
			}
		}
		else if (columnId == ColumnId.BaseQuantity)
		{
			if (BaseQuantity == null)
			{
				return;
			}
			// The old entry is dropped first, so the later Add cannot hit a duplicate key.
			if (BaseQuantity.ContainsKey(selection.Target.Identifier))
			{
				BaseQuantity.Remove(selection.Target.Identifier);
			}
			double quantity = 1.0;
			try
			{
				quantity = e.GridCell.Value.ConvertToDouble();
			}
			catch
			{
				quantity = 1.0;
			}
			if (double.IsNaN(quantity))
			{
				quantity = 1.0;
			}
			// A quantity of 1 is the default and is kept as no entry; for example, entering 2.5
			// stores 2.5, while entering 1, NaN or text that doesn't convert leaves the symbol
			// with no entry.
			if (Math.Abs(quantity - 1.0) > double.Epsilon)
			{
				BaseQuantity.Add(selection.Target.Identifier, quantity);
			}
		}
	}

	private void HandleGridCellClick(object sender, GridCellClickEventArgs e)
	{
		if (Dividends == null)
		{
			// The dictionary is created before the argument checks, so it exists after any click.
			Dividends = new Dictionary<string, renlaVel.Dividends>();
		}
		if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
		{
			return;
		}
		GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
		if (columnTag == null || (ColumnId)columnTag.columnID != ColumnId.Dividends)
		{
			return;
		}
		SymbolSelection symbolSelection = e.GridCell.GridRow.Tag as SymbolSelection;
		if (symbolSelection == null || !Underlyings.Contains(symbolSelection))
		{
			return;
		}
		renlaVel.Dividends divs;
		if (!Dividends.TryGetValue(symbolSelection.Identifier, out divs))
		{
			divs = null;
		}
		if (divs == null)
		{
			divs = new renlaVel.Dividends();
		}
		// The editor gets divs by ref; on OK the entry is replaced through Remove then Add, and on
		// any other result the dictionary is left unchanged.
		using (frmEditDividends frmEditDividends = new frmEditDividends(ref divs, symbolSelection.Currency))
		{
			if (frmEditDividends.ShowDialog() == DialogResult.OK)
			{
				Dividends.Remove(symbolSelection.Identifier);
				Dividends.Add(symbolSelection.Identifier, divs);
			}
		}
	}
}
