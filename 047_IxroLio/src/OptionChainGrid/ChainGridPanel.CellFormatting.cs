/*
 * Supplies the display text for option chain grid cells when the grid asks for a cell's formatted
 * value. The handler first finds the row's chain element. When a strategy is set, it also looks up
 * a matching option and takes a value from it. It then chooses the text by the column tag's
 * ColumnId. Missing nullable values become empty strings, and numeric columns use the tag's
 * NumericFormat string.
 */
using System.Globalization;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.UI;

namespace OptionChainGrid
{
	internal sealed partial class ChainGridPanel : AbstractPartControl
	{
		/// <summary>
		/// Each guard below returns without setting a value, so the grid keeps whatever formatted
		/// value it already had for that cell.
		/// </summary>
		private void OnGridCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
		{
			if (e == null || FrmExtendedChain.GetEventCell<GridCellEventArgs>(e, 923, 984) == null)
			{
				return;
			}
			if (IxroLio.Chain.Controls.ctlWhatIfPlanner.GetCellColumn<GridCell>(FrmExtendedChain.GetEventCell<GridCellEventArgs>(e, 145, 210), 'ʯ', '˰') == null)
			{
				return;
			}

			// Only rows tagged with an OptionChainRow that has a chain element get formatted;
			// every other row leaves the handler here.
			OptionChainRow row = WhatIfPlannerForm.GetTag<GridElement>(FrmExtendedChain.GetEventCell<GridCellEventArgs>(e, 647, 708), 281, 'ŷ') as OptionChainRow;
			if (row == null)
			{
				return;
			}
			if (row.GetChainElement() == null)
			{
				return;
			}
			// When this check on the element's symbol returns true, formatting stops before any
			// column is handled.
			if (WhatIfPlannerForm.SymbolsMatch<SymbolSelection, SymbolSelection>(row.GetChainElement().Symbol, null, 973, 1007))
			{
				return;
			}

			// The option is looked up only when a strategy is set, using the row element's trading
			// class, strike and expiry plus this panel's Series.
			StrategyContext context = strategy;
			Option option;
			if (context == null)
			{
				option = null;
			}
			else
			{
				StrategyContext underlyingContext = strategy;
				Underlying underlying = underlyingContext == null
					? null
					: IxroLio.Chain.Properties.Resources.GetStrategyUnderlying<StrategyContext>(underlyingContext, 240, '\u0089');
				option = IxroLio.Chain.Resources.ctlComparison.FindOptionForStrategy<Underlying, StrategyContext, string>(
					context,
					underlying,
					OptionChainGridControl.GetTradingClass<OptionChainElement>(row.GetChainElement(), 351, 321),
					Series,
					row.GetChainElement().Strike,
					row.GetChainElement().Expiry,
					156,
					129);
			}

			// With no matched option the Theoretical column shows zero written in the column's
			// NumericFormat, not an empty string.
			double securityValue = option == null
				? 0d
				: ctlQuickComparison.GetSecurityValue<galdaLio.Security>(option, 614, 568);

			// The column tag supplies both the ColumnId that picks the case and the NumericFormat
			// used by the numeric cases.
			GenericColumnTag columnTag = WhatIfPlannerForm.GetTag<GridElement>(IxroLio.Chain.Controls.ctlWhatIfPlanner.GetCellColumn<GridCell>(FrmExtendedChain.GetEventCell<GridCellEventArgs>(e, 691, 752), '-', 'r'), 584, 'Ȧ') as GenericColumnTag;
			if (columnTag == null)
			{
				return;
			}

			// Column IDs not listed here leave the formatted value unset.
			switch ((ColumnId)columnTag.columnID)
			{
			case ColumnId.Bid:
			{
				// A value with no data shows as a blank cell rather than a zero, and the same
				// holds in each later nullable case.
				string text = row.GetLastPrice().HasValue
					? IxroLio.Chain.Resources.ctlWhatIfPlanner.FormatPrice<SymbolSelection>(row.GetChainElement().Symbol, row.GetLastPrice().Value, 167, 194)
					: string.Empty;
				OptionChainGridControl.SetFormattedValue<string, GridGetCellFormattedValueEventArgs>(e, text, 420, 474);
				break;
			}
			case ColumnId.Ask:
			{
				string text = row.GetAskLevel().HasValue
					? IxroLio.Chain.Resources.ctlWhatIfPlanner.FormatPrice<SymbolSelection>(row.GetChainElement().Symbol, row.GetAskLevel().Value, 309, 336)
					: string.Empty;
				OptionChainGridControl.SetFormattedValue<string, GridGetCellFormattedValueEventArgs>(e, text, 617, 535);
				break;
			}
			case ColumnId.Theoretical:
				OptionChainGridControl.SetFormattedValue<string, GridGetCellFormattedValueEventArgs>(e, securityValue.ToString(columnTag.NumericFormat, ctlQuickComparison.GetInvariantCulture('ŏ', 348)), 45, 83);
				break;
			case ColumnId.ImpliedVolatility:
			{
				string text = row.GetImpliedVolatility().HasValue
					? row.GetImpliedVolatility().Value.ToString(columnTag.NumericFormat, ctlQuickComparison.GetInvariantCulture('Ο', 908))
					: string.Empty;
				OptionChainGridControl.SetFormattedValue<string, GridGetCellFormattedValueEventArgs>(e, text, 577, 575);
				break;
			}
			case ColumnId.Delta:
			{
				string text = row.GetDelta().HasValue
					? row.GetDelta().Value.ToString(columnTag.NumericFormat, ctlQuickComparison.GetInvariantCulture('ό', 991))
					: string.Empty;
				OptionChainGridControl.SetFormattedValue<string, GridGetCellFormattedValueEventArgs>(e, text, 902, 1016);
				break;
			}
			case ColumnId.Gamma:
			{
				string text = row.GetGamma().HasValue
					? row.GetGamma().Value.ToString(columnTag.NumericFormat, ctlQuickComparison.GetInvariantCulture('̀', 787))
					: string.Empty;
				OptionChainGridControl.SetFormattedValue<string, GridGetCellFormattedValueEventArgs>(e, text, 509, 387);
				break;
			}
			case ColumnId.Vega:
				// These cases assign e.FormattedValue directly with CultureInfo.InvariantCulture,
				// so the decimal separator is always a period whatever the user's locale. For
				// example, 0.125 with format "F3" gives "0.125".
				e.FormattedValue = row.GetVega().HasValue
					? row.GetVega().Value.ToString(columnTag.NumericFormat, CultureInfo.InvariantCulture)
					: string.Empty;
				break;
			case ColumnId.Theta:
				e.FormattedValue = row.GetTheta().HasValue
					? row.GetTheta().Value.ToString(columnTag.NumericFormat, CultureInfo.InvariantCulture)
					: string.Empty;
				break;
			case ColumnId.Rho:
				e.FormattedValue = row.GetRho().HasValue
					? row.GetRho().Value.ToString(columnTag.NumericFormat, CultureInfo.InvariantCulture)
					: string.Empty;
				break;
			case ColumnId.Volume:
				e.FormattedValue = row.GetVolume().HasValue
					? row.GetVolume().Value.ToString(columnTag.NumericFormat, CultureInfo.InvariantCulture)
					: string.Empty;
				break;
			}
		}
	}
}
