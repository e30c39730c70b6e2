/*
 * Builds the column layout of a SuperGrid panel that shows trades, one column per trade property,
 * with its header, alignment, editor, cell type and read-only flag. Each column is first described
 * as a GenericColumnTag in a list, and the list order decides the left-to-right display order.
 * Once the list is complete, the panel's existing columns are cleared and each tag is turned into
 * a GridColumn through GetColum. A column whose ToolTip comes back empty gets its tooltip from
 * PropertiesHeaders, looked up by the tag's columnID as a Trade.Properties value.
 */
using galdaLio.Underlyings;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using beeCorrelation;
using calneVo;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using galdaLio;
using galdaLio;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.WhatIf;

namespace galdaLio.Trades
{
	public partial class Trade : IDisposable
	{
		/// <summary>
		/// Static, so it can lay out a panel before any Trade exists; it replaces whatever columns
		/// the panel already has, so calling it again rebuilds the layout instead of appending to
		/// it.
		/// </summary>
		public static void CreateGridColumns(GridPanel panel, object[] additionalParameters = null)
		{
			// A null panel makes the method return before any tag is built, leaving nothing
			// changed and raising no error.
			if (panel == null)
			{
				return;
			}
			// The list is the single source of column order: position in this list becomes
			// DisplayIndex in the loop below, so inserting a tag here shifts every later column
			// one place to the right.
			List<GenericColumnTag> genericColumnTagList = new List<GenericColumnTag>();
			// First column, DisplayIndex 0; it is editable through a date-time picker, and every
			// editable tag in this list names an EditorType while every read-only one leaves it
			// out.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.FilledDateTime,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = "Filled DateTime",
				Nome = Properties.FilledDateTime.ToString(),
				ReadOnly = false,
				EditorType = typeof(GridDateTimePickerEditControl)
			});
			// Name is read-only and gets no editor; its header comes from the localized strings
			// while Nome keeps the enum member's text.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Name,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = galdaLio.Strings.Name,
				Nome = Properties.Name.ToString(),
				ReadOnly = true
			});
			// QuantityGridCell is used only here and on Request Qty, so the two quantity columns
			// share one cell type while their values are still edited as doubles.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.FilledQuantity,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "Filled Qty",
				Nome = Properties.FilledQuantity.ToString(),
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl),
				CellType = typeof(QuantityGridCell)
			});
			// Numeric columns like this one are right-aligned and edited through
			// beeGridDoubleInputEditControl; text, date and status columns are left-aligned.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.FilledPrice,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = Resources.Strategy.FilledPrice,
				Nome = Properties.FilledPrice.ToString(),
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl)
			});
			// The net and raw underlying prices are two separate editable columns, each bound by
			// its own Properties member.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.UnderlyingNetPrice,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = galdaLio.Strings.NetPriceUL,
				Nome = Properties.UnderlyingNetPrice.ToString(),
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.RequestPrice,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "Request Price",
				Nome = Properties.RequestPrice.ToString(),
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl)
			});
			// Strike is numeric and right-aligned but read-only, so unlike the prices around it it
			// has no editor.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Strike,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = Resources.Strategy.Strike,
				Nome = Properties.Strike.ToString(),
				ReadOnly = true
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.FilledAsk,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "Filled Ask",
				Nome = Properties.FilledAsk.ToString(),
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.FilledBid,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = galdaLio.Strings.FilledBid,
				Nome = Properties.FilledBid.ToString(),
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.UnderlyingRawPrice,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = galdaLio.Strings.RawPriceUL,
				Nome = Properties.UnderlyingRawPrice.ToString(),
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl)
			});
			// BrokerCosts is the only tag that sets NumericFormat; "N4" is the standard .NET
			// format with group separators and four decimals, so 1234.5 shows as "1,234.5000" in
			// an en-US culture.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.BrokerCosts,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = Resources.Strategy.BrokerCosts,
				Nome = Properties.BrokerCosts.ToString(),
				ReadOnly = false,
				NumericFormat = "N4",
				EditorType = typeof(beeGridDoubleInputEditControl)
			});
			// Amount is read-only and uses CurrencyGridCell; here Nome comes from a resource
			// string while HeaderText is a literal, so the column's Nome does not equal the enum
			// member's text.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Amount,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "Amount",
				Nome = Resources.Strategy.Amount,
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			// Realized, like the other realized and exposure amounts further down, is read-only
			// with a CurrencyGridCell.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Realized,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "Realized",
				Nome = galdaLio.Strings.Realized,
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			// The header text is taken from VolatilityType.ImpliedVolatility rather than from a
			// resource string.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Volatility,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = VolatilityType.ImpliedVolatility.ToString(),
				Nome = Properties.Volatility.ToString(),
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl)
			});
			// The five Greeks from here through Rho are editable doubles, each keyed by its own
			// Properties member.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Delta,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = Resources.Strategy.Delta,
				Nome = Properties.Delta.ToString(),
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Gamma,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = Resources.Strategy.Gamma,
				Nome = Properties.Gamma.ToString(),
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Theta,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = Resources.Strategy.Theta,
				Nome = Properties.Theta.ToString(),
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Vega,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = galdaLio.Strings.Vega,
				Nome = Properties.Vega.ToString(),
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Rho,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = galdaLio.Strings.Rho,
				Nome = Properties.Rho.ToString(),
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl)
			});
			// Notes is the only column edited through a text box editor.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Notes,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = "Notes",
				Nome = Properties.Notes.ToString(),
				ReadOnly = false,
				EditorType = typeof(GridTextBoxXEditControl)
			});
			// Completed is read-only; the reason next to it stays editable through a combo box.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Completed,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = "Completed",
				Nome = Properties.Completed.ToString(),
				ReadOnly = true
			});
			// CompletionReason is the only column that uses GridComboBoxExEditControl.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.CompletionReason,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = galdaLio.Strings.CompletionReason,
				Nome = Properties.CompletionReason.ToString(),
				ReadOnly = false,
				EditorType = typeof(GridComboBoxExEditControl)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.CorrectionType,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = "Correction",
				Nome = Properties.CorrectionType.ToString(),
				ReadOnly = true
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Datafeed,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = Resources.Strategy.Datafeed,
				Nome = Properties.Datafeed.ToString(),
				ReadOnly = true
			});
			// Header and Nome both come from the same localized string, so this column's Nome
			// changes with the language while columnID stays fixed.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.DatafeedOrderID,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = galdaLio.Strings.OrderId,
				Nome = galdaLio.Strings.OrderId,
				ReadOnly = true
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.OrderSource,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = galdaLio.Strings.OrderSource,
				Nome = Properties.OrderSource.ToString(),
				ReadOnly = true
			});
			// The second date column; like Filled DateTime it is editable through a date-time
			// picker.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.RequestDateTime,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = "Request DateTime",
				Nome = Resources.Strategy.RequestDateTime,
				ReadOnly = false,
				EditorType = typeof(GridDateTimePickerEditControl)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.RequestPriceType,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = galdaLio.Strings.RequestType,
				Nome = galdaLio.Strings.RequestType,
				ReadOnly = true
			});
			// Request Qty mirrors Filled Qty: the same editor and the same QuantityGridCell.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.RequestQuantity,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "Request Qty",
				Nome = Resources.Strategy.RequestQty,
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl),
				CellType = typeof(QuantityGridCell)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Status,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = galdaLio.Strings.Status,
				Nome = Properties.Status.ToString(),
				ReadOnly = true
			});
			// Symbol uses the literal "Symbol" for both header and Nome.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Symbol,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = "Symbol",
				Nome = "Symbol",
				ReadOnly = true
			});
			// Header and Nome for the security type come from ValueTypeDescriptor.ValueTypes.Type
			// rather than from Trade's own strings.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.SecurityType,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = ValueTypeDescriptor.ValueTypes.Type,
				Nome = ValueTypeDescriptor.ValueTypes.Type,
				ReadOnly = true
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.Expiry,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = "Expiry Date",
				Nome = Resources.Strategy.Expiry,
				ReadOnly = true
			});
			// The five realized Greek columns from here through Gamma Realized are all read-only
			// currency cells.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.DeltaRealized,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "Delta Realized",
				Nome = galdaLio.Strings.DeltaRealized,
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.ThetaRealized,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "Theta Realized",
				Nome = Resources.Strategy.ThetaRealized,
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.VegaRealized,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "Vega Realized",
				Nome = galdaLio.Strings.VegaRealized,
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.RhoRealized,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "Rho Realized",
				Nome = galdaLio.Strings.RhoRealized,
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.GammaRealized,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = galdaLio.Strings.Gammarealized,
				Nome = Properties.GammaRealized.ToString(),
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			// The spread columns are right-aligned and read-only but set no CellType, so their
			// cells are whatever GetColum produces by default.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.FilledSpread,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "Filled Spread",
				Nome = Resources.Strategy.FilledSpread,
				ReadOnly = true
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.FilledSpreadPercent,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "Filled Spread %",
				Nome = Properties.FilledSpreadPercent.ToString(),
				ReadOnly = true
			});
			// ID is left-aligned although it sits among numeric columns.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.ID,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = "ID",
				Nome = Properties.ID.ToString(),
				ReadOnly = true
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.NotionalExposure,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = galdaLio.Strings.Exposure,
				Nome = galdaLio.Strings.Exposure,
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			// FilledExchangeRate is the last editable column in the list; every column after it is
			// read-only.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.FilledExchangeRate,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = galdaLio.Strings.FilledFXChange,
				Nome = Properties.FilledExchangeRate.ToString(),
				ReadOnly = false,
				EditorType = typeof(beeGridDoubleInputEditControl)
			});
			// From here the realized, exposure and accrued columns repeat as _SecurityCurrency
			// variants, each a read-only CurrencyGridCell bound to its own Properties member.
			genericColumnTagList.Add(new GenericColumnTag { columnID = Properties.Amount_SecurityCurrency, AutoSize = false, Alignment = Alignment.MiddleRight, HeaderText = "Amount SCcy", 
				Nome = Properties.Amount_SecurityCurrency.ToString(), ReadOnly = true, CellType = typeof(CurrencyGridCell) });
			genericColumnTagList.Add(new GenericColumnTag { columnID = Properties.Realized_SecurityCurrency, AutoSize = false, Alignment = Alignment.MiddleRight, HeaderText = "Realized in Scy", 
				Nome = Properties.Realized_SecurityCurrency.ToString(), ReadOnly = true, CellType = typeof(CurrencyGridCell) });
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.DeltaRealized_SecurityCurrency,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "DeltaRealized Scy",
				Nome = Properties.DeltaRealized_SecurityCurrency.ToString(),
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.ThetaRealized_SecurityCurrency,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "ThetaRealized Scy",
				Nome = Properties.ThetaRealized_SecurityCurrency.ToString(),
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.VegaRealized_SecurityCurrency,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "VegaRealized Scy",
				Nome = Properties.VegaRealized_SecurityCurrency.ToString(),
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.RhoRealized_SecurityCurrency,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "RhoRealized Scy",
				Nome = Properties.RhoRealized_SecurityCurrency.ToString(),
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.GammaRealized_SecurityCurrency,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "GammaRealized Scy",
				Nome = Properties.GammaRealized_SecurityCurrency.ToString(),
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.NotionalExposure_SecurityCurrency,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = "NotionalExp SCcy",
				Nome = Properties.NotionalExposure_SecurityCurrency.ToString(),
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			// This column and the next share the same HeaderText, so in the grid only their Nome
			// and columnID set them apart.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.BondAccruedRateo_SecurityCurrency,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = galdaLio.Strings.BondAccruedRateo,
				Nome = Properties.BondAccruedRateo_SecurityCurrency.ToString(),
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.BondAccruedRateo,
				AutoSize = false,
				Alignment = Alignment.MiddleRight,
				HeaderText = galdaLio.Strings.BondAccruedRateo,
				Nome = Properties.BondAccruedRateo.ToString(),
				ReadOnly = true,
				CellType = typeof(CurrencyGridCell)
			});
			// Strategy and portfolio names close the layout as read-only text columns;
			// PortfolioName is the 55th tag and gets DisplayIndex 54.
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.StrategyName,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = "Strategy Name",
				Nome = Properties.StrategyName.ToString(),
				ReadOnly = true
			});
			genericColumnTagList.Add(new GenericColumnTag {
				columnID = Properties.PortfolioName,
				AutoSize = false,
				Alignment = Alignment.MiddleLeft,
				HeaderText = galdaLio.Strings.PortfolioName,
				Nome = Properties.PortfolioName.ToString(),
				ReadOnly = true
			});
			// Clearing comes only after the whole list is built, so the panel's old columns are
			// removed just before the new ones are added.
			panel.Columns.Clear();
			// The counter starts at 0 and rises by one per tag, so display order follows list
			// order exactly: Filled DateTime 0, Name 1, Filled Qty 2 and so on.
			int index = 0;
			foreach (GenericColumnTag genericColumnTag in genericColumnTagList)
			{
				// GetColum turns one tag into a GridColumn; the tag's settings and whatever
				// tooltip it yields come from that method.
				GridColumn gridColumn = genericColumnTag.GetColum();
				gridColumn.DisplayIndex = index++;
				// The fallback tooltip is used only when GetColum left ToolTip null or empty, so a
				// tooltip set on the column is kept.
				if (string.IsNullOrEmpty(gridColumn.ToolTip))
				{
					// columnID is cast to Trade.Properties to use it as the PropertiesHeaders key;
					// a property added to the list must also have an entry there, or this lookup
					// can fail for its column.
					gridColumn.ToolTip = PropertiesHeaders[(Trade.Properties)genericColumnTag.columnID];
				}
				// Columns are added in list order, so the panel's collection order matches the
				// DisplayIndex values just set.
				panel.Columns.Add(gridColumn);
			}
		}
	}
}
