/*
 * Builds the full catalogue of column descriptors for this control's grid of asset-pair results.
 * The catalogue is built as a single list initializer of GenericColumnTag objects. Each tag pairs
 * a localized header, obtained from Resources.Controls.Columns.getName, with a key string in Nome
 * and a TGridColumns identifier. Each tag may also carry alignment, a numeric format, freezing,
 * filtering, auto-size and cell-type settings. One entry is included only when a permission check
 * passes. The list is then purged of the placeholder it leaves, so callers receive only real
 * columns in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Charting;
using calneVo;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using Style = DevComponents.DotNetBar.SuperGrid.Style;

namespace lorriTix
{
	public partial class ctlCointegrationResult : UserControl
	{
		/// <summary>
		/// Returns a new list on every call, so a caller can reorder or trim its copy without
		/// affecting later calls. The list order follows the initializer exactly. Any property a
		/// tag does not set keeps whatever default GenericColumnTag gives it; for example, most
		/// numeric columns set no Alignment and no Filter. The first three entries (ASSET_A,
		/// PAIR_RECALC_STATUS, ASSET_B) are the only frozen ones, and all three have filtering
		/// switched off. PAIR_RECALC_STATUS also turns off AutoSize and renders through
		/// ColorGridCell instead of the default cell type.
		/// </summary>
		protected List<GenericColumnTag> GetAllAvailableColums()
		{
			// The list is held in an Object variable and reached through "as" casts below; those
			// casts cannot yield null because the object is always a List<GenericColumnTag>. The
			// QQPLOT_QUALITY entry uses a conditional expression. When
			// ControlPanelForm.CheckPermission returns false for
			// UserPermissions.ASSETS_ACTIONS_COINTEGRATION, a null is stored in that slot instead
			// of a tag, and LAST_RECALC_TIME and the entries after it keep their relative order.
			// Any new conditional column added the same way would leave another null, so the
			// single Remove after the initializer would need to become a loop or RemoveAll.
			Object allColumns = new List<GenericColumnTag>
			{
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.NAME), Nome = "ASSET_A", Alignment = Style.Alignment.MiddleLeft, columnID = TGridColumns.ASSET_A, Frozen = true, Filter = false },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.PAIR_STATUS), Nome = "PAIR_RECALC_STATUS", Alignment = Style.Alignment.MiddleCenter, columnID = TGridColumns.PAIR_RECALC_STATUS, Frozen = true, Filter = false, AutoSize = false, CellType = typeof(ColorGridCell) },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ASSET_B_NAME), Nome = "ASSET_B", Alignment = Style.Alignment.MiddleLeft, columnID = TGridColumns.ASSET_B, Frozen = true, Filter = false },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.COINTEGRATION), Nome = "COINTEGRATION", columnID = TGridColumns.COINTEGRATION },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.CONFIDENCE_LEVEL), Nome = "CONFIDENCE_LEVEL", NumericFormat = NumberFormat.CURRENCY_2, columnID = TGridColumns.CONFIDENCE_LEVEL },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ASSET_A_WEIGHT), Nome = "ASSET_A_WEIGHT", columnID = TGridColumns.ASSET_A_WEIGHT },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ASSET_B_WEIGHT), Nome = "ASSET_B_WEIGHT", columnID = TGridColumns.ASSET_B_WEIGHT },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.RATIO), Nome = "RATIO", columnID = TGridColumns.RATIO },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ASSET_A_INDEXED_PRICE), Nome = "ASSET_A_INDEXED_PRICE", NumericFormat = NumberFormat.CURRENCY_2, columnID = TGridColumns.ASSET_A_INDEXED_PRICE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ASSET_B_INDEXED_PRICE), Nome = "ASSET_B_INDEXED_PRICE", NumericFormat = NumberFormat.CURRENCY_2, columnID = TGridColumns.ASSET_B_INDEXED_PRICE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ESTIMATED_BARS_TO_ZERO), Nome = "ESTIMATED_BARS_TO_ZERO", NumericFormat = NumberFormat.NUMBER_0, columnID = TGridColumns.ESTIMATED_BARS_TO_ZERO },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.BARS_FROM_ZERO), Nome = "BARS_FROM_ZERO", NumericFormat = NumberFormat.NUMBER_0, columnID = TGridColumns.BARS_FROM_ZERO },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.SPREAD_ZERO_CROSSES), Nome = "SPREAD_ZERO_CROSSES", NumericFormat = NumberFormat.NUMBER_0, columnID = TGridColumns.SPREAD_ZERO_CROSSES },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.HISTORICAL_BARS), Nome = "HISTORICAL_BARS", NumericFormat = NumberFormat.NUMBER_0, columnID = TGridColumns.HISTORICAL_BARS },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.MAX_SPREAD_DIVERGENCE), Nome = "MAX_SPREAD_DIVERGENCE", columnID = TGridColumns.MAX_SPREAD_DIVERGENCE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.AVERAGE_SPREAD_CROSSING_INTERVAL), Nome = "AVERAGE_SPREAD_CROSSING_INTERVAL", columnID = TGridColumns.AVERAGE_SPREAD_CROSSING_INTERVAL },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ZSCORE_VALUE), Nome = "ZSCORE_LAST_VALUE", columnID = TGridColumns.ZSCORE_LAST_VALUE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.MAX_ZSCORE), Nome = "MAX_ZSCORE", columnID = TGridColumns.MAX_ZSCORE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.MIN_ZSCORE), Nome = "MIN_ZSCORE", columnID = TGridColumns.MIN_ZSCORE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.OPTIMIZED_PL), Nome = "OPTIMIZED_PL", NumericFormat = NumberFormat.CURRENCY_2, columnID = TGridColumns.OPTIMIZED_PL },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.OPTIMIZED_DRAWDOWN), Nome = "OPTIMIZED_DRAWDOWN", NumericFormat = NumberFormat.CURRENCY_2, columnID = TGridColumns.OPTIMIZED_DRAWDOWN },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.OPTIMIZED_UP_LEVEL), Nome = "OPTIMIZED_UP_LEVEL", NumericFormat = NumberFormat.NUMBER_4, columnID = TGridColumns.OPTIMIZED_UP_LEVEL },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.OPTIMIZED_DOWN_LEVEL), Nome = "OPTIMIZED_DOWN_LEVEL", NumericFormat = NumberFormat.NUMBER_4, columnID = TGridColumns.OPTIMIZED_DOWN_LEVEL },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.OPTIMIZED_NUM_TRADES), Nome = "OPTIMIZED_NUM_TRADES", NumericFormat = NumberFormat.NUMBER_0, columnID = TGridColumns.OPTIMIZED_NUM_TRADES },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.OPTIMIZED_BARS_IN_MARKET), Nome = "OPTIMIZED_BARS_IN_MARKET", NumericFormat = NumberFormat.NUMBER_0, columnID = TGridColumns.OPTIMIZED_BARS_IN_MARKET },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.STANDARD_PL), Nome = "STANDARD_PL", NumericFormat = NumberFormat.CURRENCY_2, columnID = TGridColumns.STANDARD_PL },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.STANDARD_DRAWDOWN), Nome = "STANDARD_DRAWDOWN", NumericFormat = NumberFormat.CURRENCY_2, columnID = TGridColumns.STANDARD_DRAWDOWN },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.STANDARD_UP_LEVEL), Nome = "STANDARD_UP_LEVEL", NumericFormat = NumberFormat.NUMBER_4, columnID = TGridColumns.STANDARD_UP_LEVEL },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.STANDARD_DOWN_LEVEL), Nome = "STANDARD_DOWN_LEVEL", NumericFormat = NumberFormat.NUMBER_4, columnID = TGridColumns.STANDARD_DOWN_LEVEL },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.STANDARD_NUM_TRADES), Nome = "STANDARD_NUM_TRADES", NumericFormat = NumberFormat.NUMBER_0, columnID = TGridColumns.STANDARD_NUM_TRADES },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.STANDARD_BARS_IN_MARKET), Nome = "STANDARD_BARS_IN_MARKET", NumericFormat = NumberFormat.NUMBER_0, columnID = TGridColumns.STANDARD_BARS_IN_MARKET },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ASSET_A_ZSCORE), Nome = "ASSET_A_ZSCORE", columnID = TGridColumns.ASSET_A_ZSCORE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ASSET_B_ZSCORE), Nome = "ASSET_B_ZSCORE", columnID = TGridColumns.ASSET_B_ZSCORE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ZSCORE_LAST_CROSS), Nome = "ZSCORE_LAST_CROSS", NumericFormat = NumberFormat.NUMBER_0, columnID = TGridColumns.ZSCORE_LAST_CROSS },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ZSCORE_NUM_CROSSINGS), Nome = "ZSCORE_NUM_CROSSINGS", NumericFormat = NumberFormat.NUMBER_0, columnID = TGridColumns.ZSCORE_NUM_CROSSINGS },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ZSCORE_DIVERGENCE), Nome = "ZSCORE_DIVERGENCE", columnID = TGridColumns.ZSCORE_DIVERGENCE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ZSCORE_AVERAGE_INTERVAL), Nome = "ZSCORE_AVERAGE_INTERVAL", columnID = TGridColumns.ZSCORE_AVERAGE_INTERVAL },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.PROFIT_RATIO), Nome = "PROFIT_RATIO", columnID = TGridColumns.PROFIT_RATIO },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ZSCORE_DIRECTION), Nome = "ZSCORE_DIRECTION", columnID = TGridColumns.ZSCORE_DIRECTION, Alignment = Style.Alignment.MiddleLeft },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ASSET_A_STARTDATE), Nome = "ASSET_A_STARTDATE", Alignment = Style.Alignment.MiddleLeft, columnID = TGridColumns.ASSET_A_STARTDATE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ASSET_B_STARTDATE), Nome = "ASSET_B_STARTDATE", Alignment = Style.Alignment.MiddleLeft, columnID = TGridColumns.ASSET_B_STARTDATE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ASSET_A_LASTPRICE), Nome = "ASSET_A_LASTPRICE", columnID = TGridColumns.ASSET_A_LASTPRICE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ASSET_B_LASTPRICE), Nome = "ASSET_B_LASTPRICE", columnID = TGridColumns.ASSET_B_LASTPRICE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.RSQUARED), Nome = "RSQUARED", columnID = TGridColumns.RSQUARED },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.STANDARD_AVG_TRADE), Nome = "STANDARD_AVG_TRADE", columnID = TGridColumns.STANDARD_AVG_TRADE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.OPTIMIZED_AVG_TRADE), Nome = "OPTIMIZED_AVG_TRADE", columnID = TGridColumns.OPTIMIZED_AVG_TRADE },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.STANDARD_NUM_WINNING), Nome = "STANDARD_NUM_WINNING", columnID = TGridColumns.STANDARD_NUM_WINNING, NumericFormat = NumberFormat.NUMBER_0 },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.STANDARD_NUM_LOSING), Nome = "STANDARD_NUM_LOSING", columnID = TGridColumns.STANDARD_NUM_LOSING, NumericFormat = NumberFormat.NUMBER_0 },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.STANDARD_AVG_WINNING), Nome = "STANDARD_AVG_WINNING", columnID = TGridColumns.STANDARD_AVG_WINNING },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.STANDARD_AVG_LOSING), Nome = "STANDARD_AVG_LOSING", columnID = TGridColumns.STANDARD_AVG_LOSING },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.OPTIMIZED_NUM_WINNING), Nome = "OPTIMIZED_NUM_WINNING", columnID = TGridColumns.OPTIMIZED_NUM_WINNING, NumericFormat = NumberFormat.NUMBER_0 },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.OPTIMIZED_NUM_LOSING), Nome = "OPTIMIZED_NUM_LOSING", columnID = TGridColumns.OPTIMIZED_NUM_LOSING, NumericFormat = NumberFormat.NUMBER_0 },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.OPTIMIZED_AVG_WINNING), Nome = "OPTIMIZED_AVG_WINNING", columnID = TGridColumns.OPTIMIZED_AVG_WINNING },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.OPTIMIZED_AVG_LOSING), Nome = "OPTIMIZED_AVG_LOSING", columnID = TGridColumns.OPTIMIZED_AVG_LOSING },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.STANDARD_AVG_BARS_TRADE), Nome = "STANDARD_AVG_BARS_TRADE", columnID = TGridColumns.STANDARD_AVG_BARS_TRADE, NumericFormat = NumberFormat.NUMBER_4 },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.OPTIMIZED_AVG_BARS_TRADE), Nome = "OPTIMIZED_AVG_BARS_TRADE", columnID = TGridColumns.OPTIMIZED_AVG_BARS_TRADE, NumericFormat = NumberFormat.NUMBER_4 },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.STANDARD_PL_STDDEV), Nome = "STANDARD_PL_STDDEV", columnID = TGridColumns.STANDARD_PL_STDDEV, Alignment = Style.Alignment.MiddleRight, NumericFormat = NumberFormat.CURRENCY_2 },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.OPTIMIZED_PL_STDDEV), Nome = "OPTIMIZED_PL_STDDEV", columnID = TGridColumns.OPTIMIZED_PL_STDDEV, Alignment = Style.Alignment.MiddleRight, NumericFormat = NumberFormat.CURRENCY_2 },

				ControlPanelForm.CheckPermission(UserPermissions.ASSETS_ACTIONS_COINTEGRATION, '\u01C1', 470) ? new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.QQPLOT_QUALITY), Nome = "QQPLOT_QUALITY", columnID = TGridColumns.QQPLOT_QUALITY, NumericFormat = NumberFormat.NUMBER_4 } : null,

				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.LAST_RECALC_TIME), Nome = "LAST_RECALC_TIME", columnID = TGridColumns.LAST_RECALC_TIME, Filter = false, Alignment = Style.Alignment.MiddleLeft },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ASSET_A_LAST_BAR_DATETIME), Nome = "ASSET_A_LAST_BAR_DATETIME", columnID = TGridColumns.ASSET_A_LAST_BAR_DATETIME, Filter = false, Alignment = Style.Alignment.MiddleLeft },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ASSET_B_LAST_BAR_DATETIME), Nome = "ASSET_B_LAST_BAR_DATETIME", columnID = TGridColumns.ASSET_B_LAST_BAR_DATETIME, Filter = false, Alignment = Style.Alignment.MiddleLeft },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.ZSCORE_STANDARD_DEVIATION), Nome = "ZSCORE_STANDARD_DEVIATION", columnID = TGridColumns.ZSCORE_STANDARD_DEVIATION, Alignment = Style.Alignment.MiddleRight, NumericFormat = NumberFormat.CURRENCY_2 },
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.CURRENT_POSITION), Nome = "CURRENT_POSITION", columnID = TGridColumns.CURRENT_POSITION, Alignment = Style.Alignment.MiddleLeft},
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.CURRENT_A_PL_PERCENT), Nome = "CURRENT_A_PL_PERCENT", columnID = TGridColumns.CURRENT_A_PL_PERCENT, Alignment = Style.Alignment.MiddleRight, NumericFormat = NumberFormat.NUMBER_2},
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.CURRENT_B_PL_PERCENT), Nome = "CURRENT_B_PL_PERCENT", columnID = TGridColumns.CURRENT_B_PL_PERCENT, Alignment = Style.Alignment.MiddleRight, NumericFormat = NumberFormat.NUMBER_2},
				new GenericColumnTag{HeaderText = Resources.Controls.Columns.getName(Resources.Controls.Columns.CURRENT_TOTAL_PL_PERCENT), Nome = "CURRENT_TOTAL_PL_PERCENT", columnID = TGridColumns.CURRENT_TOTAL_PL_PERCENT, Alignment = Style.Alignment.MiddleRight, NumericFormat = NumberFormat.NUMBER_2}
			};
			(allColumns as List<GenericColumnTag>).Remove(null);
			// List.Remove(null) on the line above deletes only the first null it finds. With one
			// conditional entry that is enough. For example, if the permission check fails, the
			// null sitting after OPTIMIZED_PL_STDDEV is removed, and LAST_RECALC_TIME moves up
			// into its position. If the check passes, Remove finds no null, returns false and
			// leaves the list unchanged.
			return allColumns as List<GenericColumnTag>;
		}
	}
}
