/*
 * Builds stock, ETF and warrant securities from an OptionPanelState selection and registers them:
 * stocks and ETFs with the strategy context, options with their parent underlying. Each factory
 * method returns null on missing or rejected inputs. It then fills a DataFeed.SymbolSelection with
 * lot size 1, a point value derived from selection.LowerBound and the selection label as import
 * ticker, and assigns it to the new security. Symbol validation is delegated to LoadFxData.
 */
using System.Collections.Generic;
using DataFeed;

using galdaLio;
using galdaLio.BloombergImport;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Options;


namespace PortfolioCharts
{
	internal sealed partial class SecurityFactory : SecurityPricer
	{
		/// <inheritdoc />
		public override Security CreateStock(ref StrategyContext context, ref Underlying parent,
			ref OptionPanelState selection)
		{
			// Missing or rejected inputs yield null rather than an exception, so callers must
			// handle a null security.
			if (context == null || CashFlowValueResolver.IsUnavailable(context, '\0', '\0'))
				return null;
			if (selection == null || parent == null || HedgeChartControl.IsSecurityDisposed(parent, 0, 0))
				return null;

			// The stock's name and symbol both come straight from the selection label.
			var symStk = selection.Label;
			DataFeed.SymbolSelection symSel = new DataFeed.SymbolSelection();
			symSel.Symbol = symStk;
			symSel.LotSize = 1;
			symSel.PointValue = ComputeAbsoluteValue(selection.LowerBound, 0, 0);
			symSel.ImportTicker = selection.Label;
			var symbol = symSel;
			var underlying = new UnderlyingStock();
			underlying.SetName(symStk);
			underlying.Symbol = symbol;
			// AbortDownloadThread runs before the security is added to the context, and the ETF
			// path keeps the same order.
			underlying.AbortDownloadThread();
			context.AddSecurity(underlying);
			return underlying;
		}

		/// <inheritdoc />
		public override Security CreateEtfSecurity(ref StrategyContext context, ref Underlying parent,
			ref OptionPanelState selection)
		{
			if (context == null || CashFlowValueResolver.IsUnavailable(context, '\0', '\0'))
				return null;
			if (selection == null || parent == null || HedgeChartControl.IsSecurityDisposed(parent, 0, 0))
				return null;

			// Unlike a stock, the ETF name is formatted from a decoded pattern and the parent's
			// security name. Its import ticker still comes from the selection label.
			var symEtf = CsvImport.FormatString(
				ChartPartControl2.DecodeString(2, 1813050893, typeof(GridPartControl.AlertGridPanel.AlertItemHolder2), 9L),
				ctlViewHistoryMesh.GetSecurityName(parent));
			DataFeed.SymbolSelection symSel = new DataFeed.SymbolSelection();
			symSel.Symbol = symEtf;
			symSel.LotSize = 1;
			symSel.PointValue = ComputeAbsoluteValue(selection.LowerBound, 0, 0);
			symSel.ImportTicker = selection.Label;
			var symbol = symSel;
			var underlying = new UnderlyingETF();
			underlying.SetName(symEtf);
			underlying.Symbol = symbol;
			// Only the ETF keeps a link to its parent underlying; the stock built above does not.
			underlying.Underlying = parent;
			underlying.AbortDownloadThread();
			context.AddSecurity(underlying);
			return underlying;
		}

		/// <inheritdoc />
		public override Security CreateOption(ref Underlying parent, ref OptionPanelState selection)
		{
			if (parent == null || HedgeChartControl.IsSecurityDisposed(parent, 0, 0))
				return null;
			if (selection == null || selection.Series == OptionSeries.NONE)
				return null;

			var today = PortfolioTabsControl.GetTimestamp(0, 0);
			// StepSize becomes the strike and LowerBound feeds the point value, so both must pass
			// IsPositive before an option is built.
			if (!MouseArgsHelper.IsPositive(selection.StepSize) || !MouseArgsHelper.IsPositive(selection.LowerBound))
				return null;
			if (BloombergImportForm.CompareDates(selection.EndDate, today, 0, 0))
				return null;

			string strikeFormat = frmHedgeSettings.DecodeString(3, 1271193174, null, typeof(SimulationChartPanel.ConstantFilter));
			// When the parent prices with decimals, the format gains one more '#' than its digit
			// count; for 2 digits, "###" is appended.
			if (StrategyChartPart.GetPriceDecimalDigits(parent) > 0)
			{
				strikeFormat = BloombergImportForm.JoinValues(strikeFormat, ctlGreeksHistogram.DecodeString(5, 4, 456479469),
					new string('#', StrategyChartPart.GetPriceDecimalDigits(parent) + 1), '\0', '\0');
			}

			galdaLio.Options.Option option;
			string symbol;
			// NONE was rejected above, so any series other than CALL becomes a put.
			if (selection.Series == OptionSeries.CALL)
			{
				symbol = PortfolioSettingsPanel3.FormatText(ctlGreeksHistogram.DecodeString(14, 2, 456482142),
					selection.StepSize.ToString(strikeFormat, PortfolioChartControl2.GetInvariantCulture('\0', 0)),
					ControlHelper2.FormatDate(ref selection.EndDate, TextDecoder.LookupString(1020528893, 13, 8), 0, 0));
				option = new WarrantCall();
			}
			else
			{
				symbol = PortfolioSettingsPanel3.FormatText(ctlGreeksHistogram.DecodeText(null, 1713408818, 11, 3),
					selection.StepSize.ToString(strikeFormat, PortfolioChartControl2.GetInvariantCulture('\0', 0)),
					ControlHelper2.FormatDate(ref selection.EndDate, TextDecoder.LookupString(1020528880, 15, 5), 0, 0));
				option = new WarrantPut();
			}

			string dataName = symbol;
			DataFeed.SymbolSelection securitySymbol = new DataFeed.SymbolSelection();
			securitySymbol.Symbol = dataName;
			securitySymbol.LotSize = 1;
			securitySymbol.PointValue = ComputeAbsoluteValue(selection.LowerBound, 0, 0);
			securitySymbol.ImportTicker = selection.Label;

			option.Name = dataName;
			option.Strike = selection.StepSize;
			option.UnderlyingPrice = parent.Last;
			option.ExpiryDate = selection.EndDate;
			option.Symbol = securitySymbol;
			// Precision is fixed at 8 digits with a 1e-8 tick, regardless of the parent's own
			// decimal digits.
			option.SetFixedPriceDecimalDigits(8);
			option.SetFixedMinTick(0.00000001);
			option.OptionPremiumConvention = parent.OptionPremiumConvention;
			option.OptionDeltaConvention = parent.OptionDeltaConvention;

			// The option is registered on the parent rather than on the context, unlike stocks and
			// ETFs.
			parent.AddOption(ref option);
			return option;
		}


		/// <inheritdoc />
		public override bool ValidateSymbols(ref HashSet<string> symbols, DbBloombergData repos)
		{
			// Passes true as LoadFxData's flag and returns its result unchanged.
			return LoadFxData(ref symbols, true, repos);
		}

		/// <inheritdoc />
		public override bool MatchesRatesHeader(string text, DbBloombergData repos)
		{
			// Reports no match for any text.
			return false;
		}
	}
}
