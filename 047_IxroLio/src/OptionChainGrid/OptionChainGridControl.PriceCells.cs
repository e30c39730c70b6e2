/*
 * Fills one option-chain grid row in two separate passes. FillPriceCells walks every grid column,
 * maps each tagged call or put column to a strategy context and an option series, prices that
 * option through GetOptionValue and FindOptionForSeries, and colours the cell by moneyness.
 * FillOptionCells stores option objects in the cells' Tag by position, and SetCellOption finds
 * each cell by column id. Both passes read the shared fields strategy, strategyContexts and
 * gridHost.superGrid, and FillPriceCells requires strategy to be set and strategyContexts to hold
 * at least four entries. ResetState returns the control's fields to fixed starting values.
 */
using System;
using System.Collections.Generic;

namespace OptionChainGrid
{
	internal sealed partial class OptionChainGridControl : IxroLio.UI.AbstractPartControl
	{
		/// <summary>
		/// Any failed guard below returns before any cell is touched, so the row keeps whatever it
		/// showed before.
		/// </summary>
		private void FillPriceCells(DevComponents.DotNetBar.SuperGrid.GridRow row, double strike, DateTime expiry, double underlyingPrice, string tradingClass)
		{
			if (row == null)
			{
				return;
			}
			if (IxroLio.Chain.Resources.ctlChain.GetGridPanel<DevComponents.DotNetBar.SuperGrid.GridElement>(row, 926, 959) == null)
			{
				return;
			}
			// A null main strategy skips the whole row, including the comparison columns that
			// would not need it.
			if (strategy == null)
			{
				return;
			}
			// The switch below indexes strategyContexts[0] to [3] directly, so fewer than four
			// entries would throw there.
			if (strategyContexts == null || strategyContexts.Count < 4)
			{
				return;
			}
			// The columns come from a chain of lookups starting at gridHost.superGrid and are
			// enumerated by hand, so the finally block below does the disposal a foreach would do.
			System.Collections.IEnumerator columns = IxroLio.Chain.Resources.ctlComparison.GetCollectionEnumerator<System.Collections.CollectionBase>(IxroLio.Chain.Forms.FrmExtendedChain.GetGridColumns<DevComponents.DotNetBar.SuperGrid.GridPanel>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(gridHost.superGrid, 847, 781), 1013, 1008), 287, 298);
			try
			{
				while (columns.MoveNext())
				{
					DevComponents.DotNetBar.SuperGrid.GridColumn column = (DevComponents.DotNetBar.SuperGrid.GridColumn)columns.Current;
					if (column == null)
					{
						continue;
					}
					DevComponents.DotNetBar.SuperGrid.GridElement cell = IxroLio.Chain.Resources.ctlWhatIfPlanner.GetCellForColumn<DevComponents.DotNetBar.SuperGrid.GridColumn, DevComponents.DotNetBar.SuperGrid.GridCellCollection>(IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetCellCollection<DevComponents.DotNetBar.SuperGrid.GridRow>(row, 939, 1004), column, 999, 'ν');
					// Elements that are not real GridCell instances are skipped, so the casts in
					// the colouring switch cannot fail.
					if (!(cell is DevComponents.DotNetBar.SuperGrid.GridCell))
					{
						continue;
					}
					// Columns without a GenericColumnTag have no column id and are left untouched.
					beeUI.GenericColumnTag tag = WhatIfPlannerForm.GetTag<DevComponents.DotNetBar.SuperGrid.GridElement>(column, 982, 'θ') as beeUI.GenericColumnTag;
					if (tag == null)
					{
						continue;
					}
					ColumnId columnId = (ColumnId)tag.columnID;
					// Columns that are neither call nor put ids keep 0.0 here and fall through
					// both switches, so nothing is written to them.
					double value = 0.0;
					switch (columnId)
					{
					case ColumnId.CallMain:
						value = GetOptionValue(strategy, tradingClass, DataFeed.OptionSeries.CALL, strike, expiry);
						break;
					case ColumnId.CallCompare1:
						value = GetOptionValue(strategyContexts[0], tradingClass, DataFeed.OptionSeries.CALL, strike, expiry);
						break;
					case ColumnId.CallCompare2:
						value = GetOptionValue(strategyContexts[1], tradingClass, DataFeed.OptionSeries.CALL, strike, expiry);
						break;
					case ColumnId.CallCompare3:
						value = GetOptionValue(strategyContexts[2], tradingClass, DataFeed.OptionSeries.CALL, strike, expiry);
						break;
					case ColumnId.CallCompare4:
						value = GetOptionValue(strategyContexts[3], tradingClass, DataFeed.OptionSeries.CALL, strike, expiry);
						break;
					case ColumnId.PutMain:
						value = GetOptionValue(strategy, tradingClass, DataFeed.OptionSeries.PUT, strike, expiry);
						break;
					case ColumnId.PutCompare1:
						value = GetOptionValue(strategyContexts[0], tradingClass, DataFeed.OptionSeries.PUT, strike, expiry);
						break;
					case ColumnId.PutCompare2:
						value = GetOptionValue(strategyContexts[1], tradingClass, DataFeed.OptionSeries.PUT, strike, expiry);
						break;
					case ColumnId.PutCompare3:
						value = GetOptionValue(strategyContexts[2], tradingClass, DataFeed.OptionSeries.PUT, strike, expiry);
						break;
					case ColumnId.PutCompare4:
						value = GetOptionValue(strategyContexts[3], tradingClass, DataFeed.OptionSeries.PUT, strike, expiry);
						break;
					}
					switch (columnId)
					{
					case ColumnId.CallCompare4:
					case ColumnId.CallCompare3:
					case ColumnId.CallCompare2:
					case ColumnId.CallCompare1:
					case ColumnId.CallMain:
						// A strike equal to the underlying counts as in the money for calls. For
						// example, with an underlying of 100, a strike of 100 is in the money and
						// a strike of 105 is out of the money.
						if (strike <= underlyingPrice)
						{
							SelectPositionColors((DevComponents.DotNetBar.SuperGrid.GridCell)cell, value, IxroLio.Chain.Controls.ChainMoneyness.InTheMoney);
						}
						else
						{
							SelectPositionColors((DevComponents.DotNetBar.SuperGrid.GridCell)cell, value, IxroLio.Chain.Controls.ChainMoneyness.OutOfTheMoney);
						}
						break;
					case ColumnId.PutMain:
					case ColumnId.PutCompare1:
					case ColumnId.PutCompare2:
					case ColumnId.PutCompare3:
					case ColumnId.PutCompare4:
						// Puts mirror the call rule: with an underlying of 100, a strike of 100 is
						// out of the money and a strike of 105 is in the money.
						if (strike <= underlyingPrice)
						{
							SelectPositionColors((DevComponents.DotNetBar.SuperGrid.GridCell)cell, value, IxroLio.Chain.Controls.ChainMoneyness.OutOfTheMoney);
						}
						else
						{
							SelectPositionColors((DevComponents.DotNetBar.SuperGrid.GridCell)cell, value, IxroLio.Chain.Controls.ChainMoneyness.InTheMoney);
						}
						break;
					}
				}
			}
			finally
			{
				// The enumerator is disposed only when it implements IDisposable, and this runs
				// even if pricing or colouring throws.
				IDisposable disposable = columns as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		/// <summary>
		/// When no Option is found, this returns 0.0, so a missing option looks the same as one
		/// whose value is zero.
		/// </summary>
		private static double GetOptionValue(galdaLio.Strategies.StrategyContext context, string tradingClass, DataFeed.OptionSeries series, double strike, DateTime expiry)
		{
			object option = FindOptionForSeries(context, tradingClass, series, strike, expiry);
			if (option is galdaLio.Options.Option)
			{
				return IxroLio.Chain.Controls.ctlQuickComparison.GetSecurityValue<galdaLio.Security>((galdaLio.Options.Option)option, 846, 784);
			}
			return 0.0;
		}

		/// <summary>
		/// A null context, or a null result from GetMainUnderlying, yields null, which
		/// GetOptionValue then turns into 0.0. GetMainUnderlying is called twice, once for the
		/// check and once to pass its result to FindOption.
		/// </summary>
		private static galdaLio.Options.Option FindOptionForSeries(galdaLio.Strategies.StrategyContext context, string tradingClass, DataFeed.OptionSeries series, double strike, DateTime expiry)
		{
			if (context == null)
			{
				return null;
			}
			if (IxroLio.Chain.Controls.ctlQuickComparison.GetMainUnderlying<galdaLio.Strategies.StrategyContext>(context, 713, '˵') == null)
			{
				return null;
			}
			return context.FindOption(IxroLio.Chain.Controls.ctlQuickComparison.GetMainUnderlying<galdaLio.Strategies.StrategyContext>(context, 1004, 'ϐ'), tradingClass, series, strike, expiry);
		}

		/// <summary>
		/// The lists are positional: index 0 feeds the main columns and indexes 1 to 4 feed the
		/// four comparison slots. Entries past index 4 are ignored, and a list with fewer than five
		/// entries leaves the whole row untouched.
		/// </summary>
		private void FillOptionCells(DevComponents.DotNetBar.SuperGrid.GridRow row, List<galdaLio.Options.Option> calls, List<galdaLio.Options.Option> puts)
		{
			if (row == null)
			{
				return;
			}
			if (calls == null)
			{
				return;
			}
			if (puts == null)
			{
				return;
			}
			if (calls.Count < 5)
			{
				return;
			}
			if (puts.Count < 5)
			{
				return;
			}
			SetCellOption(row, ColumnId.CallMain, calls[0]);
			SetCellOption(row, ColumnId.CallCompare1, calls[1]);
			// Each comparison slot has three columns (centre, Left and Right), and all three
			// receive the same option.
			SetCellOption(row, ColumnId.CallCompare1Left, calls[1]);
			SetCellOption(row, ColumnId.CallCompare1Right, calls[1]);
			SetCellOption(row, ColumnId.CallCompare2, calls[2]);
			SetCellOption(row, ColumnId.CallCompare2Left, calls[2]);
			SetCellOption(row, ColumnId.CallCompare2Right, calls[2]);
			SetCellOption(row, ColumnId.CallCompare3, calls[3]);
			SetCellOption(row, ColumnId.CallCompare3Left, calls[3]);
			SetCellOption(row, ColumnId.CallCompare3Right, calls[3]);
			SetCellOption(row, ColumnId.CallCompare4, calls[4]);
			SetCellOption(row, ColumnId.CallCompare4Left, calls[4]);
			SetCellOption(row, ColumnId.CallCompare4Right, calls[4]);
			SetCellOption(row, ColumnId.PutMain, puts[0]);
			SetCellOption(row, ColumnId.PutCompare1, puts[1]);
			SetCellOption(row, ColumnId.PutCompare1Left, puts[1]);
			SetCellOption(row, ColumnId.PutCompare1Right, puts[1]);
			SetCellOption(row, ColumnId.PutCompare2, puts[2]);
			SetCellOption(row, ColumnId.PutCompare2Left, puts[2]);
			SetCellOption(row, ColumnId.PutCompare2Right, puts[2]);
			SetCellOption(row, ColumnId.PutCompare3, puts[3]);
			SetCellOption(row, ColumnId.PutCompare3Left, puts[3]);
			SetCellOption(row, ColumnId.PutCompare3Right, puts[3]);
			SetCellOption(row, ColumnId.PutCompare4, puts[4]);
			SetCellOption(row, ColumnId.PutCompare4Left, puts[4]);
			SetCellOption(row, ColumnId.PutCompare4Right, puts[4]);
		}

		/// <summary>
		/// Any lookup that fails ends the call quietly. A null option is still stored, which clears
		/// the cell's Tag.
		/// </summary>
		private void SetCellOption(DevComponents.DotNetBar.SuperGrid.GridRow row, ColumnId columnId, galdaLio.Options.Option option)
		{
			if (row == null)
			{
				return;
			}
			DevComponents.DotNetBar.SuperGrid.GridElement column = IxroLio.Chain.Resources.ctlComparison.GetGridColumn<DevComponents.DotNetBar.SuperGrid.GridPanel, beeUI.beeSuperGrid, object>(gridHost.superGrid, columnId, null, '\u0310', '\u036E');
			if (!(column is DevComponents.DotNetBar.SuperGrid.GridColumn))
			{
				return;
			}
			DevComponents.DotNetBar.SuperGrid.GridElement cell = IxroLio.Chain.Resources.ctlWhatIfPlanner.GetCellForColumn<DevComponents.DotNetBar.SuperGrid.GridColumn, DevComponents.DotNetBar.SuperGrid.GridCellCollection>(IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetCellCollection<DevComponents.DotNetBar.SuperGrid.GridRow>(row, 219, 156), (DevComponents.DotNetBar.SuperGrid.GridColumn)column, 287, 'Ņ');
			if (!(cell is DevComponents.DotNetBar.SuperGrid.GridCell))
			{
				return;
			}
			cell.Tag = option;
		}

		/// <summary>
		/// The cached expiry selections and price values stay null until something assigns them
		/// again, so any code that reads them after a reset sees null.
		/// </summary>
		public void ResetState()
		{
			gridHost.pendingCount = 9;
			visibleLevel = 4;
			gridHost.expirySelections = null;
			gridHost.priceValues = null;
			m_fullRedrawRequired = true;
		}
	}
}
