/*
 * Turns one option-chain entry into the value shown in a chosen grid column, and formats doubles
 * as price or number strings; all three helpers are static and share no state. Prices are rounded
 * to the decimal places implied by the option's minimum tick, Greeks and the move ratio to three
 * places, scores to whole numbers and probabilities and risks to one place.
 */
using calneVo;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PremiumIntelligenceUi
{
	internal sealed partial class PremiumIntelligenceGrid : UserControl
	{
		/// <summary>
		/// Returns a boxed value per column, so sorting and display see numbers as numbers; unknown
		/// columns and a missing underlying yield null.
		/// </summary>
		private static object GetCellValue(PIEntry d, ColumnId e)
		{
            switch (e)
            {
			case ColumnId.Strike:
				return d.Strike;
			case ColumnId.Expiration:
				// The year-month-day order makes string order match time order when the column is
				// sorted as text.
				return d.Expiration.ToString("yyyyMMdd-HHmmss");
			case ColumnId.TradingClass:
				return d.TradingClass;
			case ColumnId.Series:
				return d.Series;
			case ColumnId.DaysToExpiry:
				return d.DaysToExpiry;
			case ColumnId.Underlying:
				SymbolSelection underlying = d.Underlying;
				if (underlying is null)
				{
					return null;
				}
				return frmVolatilityCalculator.GetSymbolName(underlying, 444, 'Ǜ');
			case ColumnId.Bid:
				if (d.OptionSymbol != null)
				{
					// The decimal places come from the minimum tick at the current bid; without an
					// option symbol the bid is returned unrounded.
					int bidDigits = FrmExportSettings.GetDecimalDigits(SymbolDefinitionList.GetMinimumTick(d.OptionSymbol, d.Bid, 386, 431), 413, 421);
					return Math.Round(d.Bid, bidDigits);
				}
				return d.Bid;
			case ColumnId.Ask:
				if (d.OptionSymbol != null)
				{
					int askDigits = FrmExportSettings.GetDecimalDigits(SymbolDefinitionList.GetMinimumTick(d.OptionSymbol, d.Ask, 654, 675), 892, 836);
					return Math.Round(d.Ask, askDigits);
				}
				return d.Ask;
			case ColumnId.Last:
				if (d.OptionSymbol != null)
				{
					int lastDigits = FrmExportSettings.GetDecimalDigits(SymbolDefinitionList.GetMinimumTick(d.OptionSymbol, d.Last, 75, 102), 777, 817);
					return Math.Round(d.Last, lastDigits);
				}
				return d.Last;
			case ColumnId.ImpliedVolatility:
				// Greeks keep three places, so 0.12345 shows as 0.123.
				return Math.Round(d.ImpliedVolatility, 3);
			case ColumnId.Delta:
				return Math.Round(d.Delta, 3);
			case ColumnId.Gamma:
				return Math.Round(d.Gamma, 3);
			case ColumnId.Theta:
				return Math.Round(d.Theta, 3);
			case ColumnId.Vega:
				return Math.Round(d.Vega, 3);
			case ColumnId.Rho:
				return Math.Round(d.Rho, 3);
			case ColumnId.LongScore:
				// A missing score becomes 0, so absent and zero scores look alike; Math.Round
				// defaults to banker's rounding, so 2.5 shows as 2.
				return Math.Round(d.LongScore.GetValueOrDefault(), 0);
			case ColumnId.ShortScore:
				return Math.Round(d.ShortScore.GetValueOrDefault(), 0);
			case ColumnId.BreakEvenTouchProbability:
				// Probabilities and risk measures keep one place, with null also shown as 0.
				return Math.Round(d.BreakEvenTouchProbability.GetValueOrDefault(), 1);
			case ColumnId.ProfitProbabilityAtExpiry:
				return Math.Round(d.ProfitProbabilityAtExpiry.GetValueOrDefault(), 1);
			case ColumnId.GammaRisk:
				return Math.Round(d.GammaRisk.GetValueOrDefault(), 1);
			case ColumnId.VegaRisk:
				return Math.Round(d.VegaRisk.GetValueOrDefault(), 1);
			case ColumnId.ProfitTargetTouchProbability:
				return Math.Round(d.ProfitTargetTouchProbability.GetValueOrDefault(), 1);
			case ColumnId.MoveRatio:
				return Math.Round(d.MoveRatio.GetValueOrDefault(), 3);
			case ColumnId.Signal:
				return d.Signal;
			// Per-contract figures and maximum risk pass through unrounded.
			case ColumnId.ContractAmount:
				return d.ContractAmount;
			case ColumnId.ContractDelta:
				return d.ContractDelta;
			case ColumnId.ContractGamma:
				return d.ContractGamma;
			case ColumnId.ContractTheta:
				return d.ContractTheta;
			case ColumnId.ContractVega:
				return d.ContractVega;
            case ColumnId.ContractRho:
				return d.ContractRho;
			case ColumnId.MaxRisk:
				return d.MaxRisk;
			default:
				return null;
			}
		}
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static string FormatPrice(double d, SymbolSelection e)
		{
			// With no symbol, the invariant currency format is used, so 12.5 becomes "¤12.50".
			if (e == null)
			{
				return d.ToString("c", CultureInfo.InvariantCulture);
			}
			return e.GetPriceString(d);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static string FormatNumber(double d, int e = 3)
		{
			// A positive e appends e optional digit placeholders to a looked-up prefix; e of zero
			// or less groups thousands with no decimals, so 1234.6 becomes "1,235".
			return d.ToString(((e > 0) ? frmVolatilityCalculator.LookupString(typeof(CtlPremiumIntelligence.PremiumDataResolver), 5, 518045614) + new string('#', e) : "#,###0"), CultureInfo.InvariantCulture);
		}
	}
}
