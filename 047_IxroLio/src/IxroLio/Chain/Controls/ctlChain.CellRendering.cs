/*
 * Writes a computed value into an option chain grid cell as text, using one of four renderers
 * chosen by whether the what-if state is active and whether put-call parity applies. Both plain
 * renderers call the same formatter, which joins the expiry text with the price text. Each parity
 * renderer first looks up put-call parity results for the trading class and expiry. When a valid
 * result exists, it subtracts the parity difference from the value and adds theoretical dividends
 * to the text. Price text comes from the symbol when one is given, otherwise from an
 * invariant-culture numeric format.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using galdaLio.Options.PutCallParity;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Forms;
using OptionChainGrid;

namespace IxroLio.Chain.Controls
{
	public partial class ctlChain : global::IxroLio.UI.AbstractPartControl
	{
		private void DispatchCellUpdate(GridCell c, double newset, int type, OptionChainTradingClassExpirySelection e, DateTime h, bool isWhatifState, bool withParity, SymbolSelection symbol)
		{
			// A null cell is ignored, so callers may pass a cell that is absent from the grid.
			if (c == null)
			{
				return;
			}
			if (isWhatifState)
			{
				if (withParity)
				{
					RenderCellWithParityAlt(c, newset, type, e, h, symbol);
				}
				else
				{
					RenderCellValueAlt(c, newset, type, e, h, symbol);
				}
			}
			else
			{
				if (withParity)
				{
					RenderCellWithParity(c, newset, type, e, h, symbol);
				}
				else
				{
					RenderCellValue(c, newset, type, e, h, symbol);
				}
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static void RenderCellValue(GridCell c, double newset, int type, OptionChainTradingClassExpirySelection e, DateTime h, SymbolSelection symbol)
		{
			FormatCellText(c, newset, type, e, h, symbol);
		}

		private void RenderCellWithParity(GridCell c, double newset, int type, OptionChainTradingClassExpirySelection e, DateTime h, SymbolSelection symbol)
		{
			double dividends = 0.0;
			double riskFreeRate = 0.0;
			PutCallParityResults pcp = null;
			bool failed = false;
			// The lookup fills pcp through its ref parameter, so pcp is only usable after this
			// call.
			bool resolved = IxroLio.Chain.Properties.Resources.GetPutCallParity2<string, Underlying>(underlying, IxroLio.Chain.Resources.Images.GetTradingClass(e, '\u01F3', 387), IxroLio.Chain.Resources.Images.GetExpiry(e, '\u00E0', 149), ref pcp, ref failed, 412, 439);
			// Outside the what-if state, a result is accepted even when the lookup returns false
			// if WhatIf is set, provided pcp is non-null and passes IsResultValid.
			if ((resolved || WhatIf) && pcp != null && OptionChainGridControl.IsResultValid(pcp, 764, '\u0284'))
			{
				// Without a valid result, newset stays unadjusted and both dividends and rate stay
				// zero, so the cell still receives text.
				newset -= WhatIfPlannerForm.GetParityDifference(pcp, 828, 832);
				dividends = pcp.TheoreticalDividends;
				riskFreeRate = pcp.ImpliedRiskFreeRate;
			}
			FormatCellPriceText(c, newset, type, e, dividends, riskFreeRate, h, symbol);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static void RenderCellValueAlt(GridCell c, double newset, int type, OptionChainTradingClassExpirySelection e, DateTime h, SymbolSelection symbol)
		{
			FormatCellText(c, newset, type, e, h, symbol);
		}

		private void RenderCellWithParityAlt(GridCell c, double newset, int type, OptionChainTradingClassExpirySelection e, DateTime h, SymbolSelection symbol)
		{
			double dividends = 0.0;
			double riskFreeRate = 0.0;
			PutCallParityResults pcp = null;
			bool failed = false;
			// In the what-if state the lookup itself must return true, and WhatIf cannot override
			// a false result.
			if (IxroLio.Chain.Properties.Resources.GetPutCallParity2<string, Underlying>(underlying, IxroLio.Chain.Resources.Images.GetTradingClass(e, '\u020F', 639), IxroLio.Chain.Resources.Images.GetExpiry(e, '\u001D', 104), ref pcp, ref failed, 250, 209) && pcp != null && OptionChainGridControl.IsResultValid(pcp, 812, '\u0354'))
			{
				newset -= WhatIfPlannerForm.GetParityDifference(pcp, 121, 5);
				dividends = pcp.TheoreticalDividends;
				riskFreeRate = pcp.ImpliedRiskFreeRate;
			}
			FormatCellPriceText(c, newset, type, e, dividends, riskFreeRate, h, symbol);
		}

		private static void FormatCellText(GridCell c, double newset, int type, OptionChainTradingClassExpirySelection e, DateTime h, SymbolSelection symbol)
		{
			string priceString;
			if (symbol != null)
			{
				// The symbol's own price formatting takes precedence over the generic numeric
				// format.
				priceString = symbol.GetPriceString(newset, type, false);
			}
			else
			{
				// The format string is a prefix read from resources with type appended. The
				// invariant culture keeps the output the same in every locale.
				priceString = newset.ToString(CtlSimpleChain.ReadResourceString(null, 4, 193703347) + type.ToString(), CultureInfo.InvariantCulture);
			}
			// The cell text combines the expiry text for h with the formatted price.
			c.Value = string.Format(frmQuickComparison.DecodeString(null, 1, 3, 1264984515), e.GetText(h), priceString);
		}

		private static void FormatCellPriceText(GridCell c, double newset, int type, OptionChainTradingClassExpirySelection e, double dividendsTheoretical, double marketImpliedRiskFreeRate, DateTime h, SymbolSelection symbol)
		{
			string priceString;
			if (symbol != null)
			{
				priceString = symbol.GetPriceString(newset, type, false);
			}
			else
			{
				priceString = newset.ToString(CtlSimpleChain.ReadResourceString(null, 6, 193703345) + type.ToString(), CultureInfo.InvariantCulture);
			}
			string dividendsString;
			if (symbol != null)
			{
				// Dividends follow the same symbol-or-format rule as the price, using the same
				// type.
				dividendsString = symbol.GetPriceString(dividendsTheoretical, type, false);
			}
			else
			{
				dividendsString = dividendsTheoretical.ToString(CtlSimpleChain.ReadResourceString(null, 4, 193703347) + type.ToString(), CultureInfo.InvariantCulture);
			}
			// The cell text combines the expiry text, the parity-adjusted price and the
			// theoretical dividends.
			c.Value = string.Format(IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175412, 6), e.GetText(h), priceString, dividendsString);
		}
	}
}
