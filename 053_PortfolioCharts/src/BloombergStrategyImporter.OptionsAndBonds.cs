/*
 * Builds portfolio securities from imported strategy settings and registers each one on the given
 * underlying. Three kinds are built: a touch option, a double knock-out barrier option and a
 * future; bond creation always yields null. Each factory rejects a missing or invalid underlying,
 * missing settings, values that fail IsValidNumber and end dates before the current date. It then
 * builds a display name and a SymbolSelection with lot size 1 and point value |Baseline|, copies
 * conventions from the underlying and adds the result to it. Settings arrive by ref, and their
 * Subtitle and Footer are rewritten in place, so the caller sees the cleaned text.
 */
using elbeRen;
using galdaLio;
using DataFeed;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using System;
using System.Globalization;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Options;
using galdaLio.Options.FX;

namespace PortfolioCharts
{
	internal sealed partial class BloombergStrategyImporter : SecurityImporterBase
	{
		public override Security CreateOption(ref Underlying underlying, ref OptionPanelState settings)
		{
			bool flag = underlying == null || PortfolioSettingsControl2.IsInvalidSecurity(underlying, 606, 612) || settings == null;
			if (flag)
			{
				return null;
			}
			// The Series is derived from the subtitle only when the subtitle is not blank;
			// otherwise the Series already in the settings is kept.
			bool flag2 = !BloombergStrategyImporter2.IsBlankText(settings.Subtitle, 684, 'ʮ');
			if (flag2)
			{
				// The cleaned subtitle is stored back into the settings before matching. Two
				// decoded texts map it to PUT and two others to CALL; any other subtitle leaves
				// Series unchanged.
				settings.Subtitle = frmHedgeSettings.CleanText(BloombergImportForm.NormalizeText(settings.Subtitle.Replace('&', ' ').Replace(ctlCommitmentPieChart.DecodeString(1864659047, 4, null), ctlGreeksHistogram.GetText(0, 141280584, 5)), 988, 919), 600, 'ȝ');
				string subtitle = settings.Subtitle;
				if (subtitle == ctlGreeksHistogram.GetText(7, 205946221, 12) || subtitle == ctlGreeksHistogram.GetTypedText(1085296155, null, 8, typeof(FormRenameStrategy)))
				{
					settings.Series = OptionSeries.PUT;
				}
				else if (subtitle == PortfolioTabView2.LookupString(1879562446, typeof(PortfolioLine), 4, '\u0096') || subtitle == ctlCommitmentPieChart.DecodeString(1864659071, 6, null))
				{
					settings.Series = OptionSeries.CALL;
				}
			}
			// A blank or unrecognised subtitle combined with a Series still at NONE ends here with
			// no option created.
			bool flag3 = settings.Series == OptionSeries.NONE;
			if (flag3)
			{
				return null;
			}
			DateTime t = GallalorImport.CurrentDate('Ư', 492);
			// Baseline supplies the payout and UpperBound supplies the barrier, so both must pass
			// IsValidNumber. An end date before the current date is also rejected.
			bool flag4 = !IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Baseline, 697, 'ʌ') || ExecutionHelper.IsBefore(settings.EndDate, t, 'ʓ', 650) || !IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.UpperBound, 690, 'ʇ');
			if (flag4)
			{
				return null;
			}
			string text = frmHedgeSettings.GetText(634196063, 3, 3, 8);
			// With price decimals greater than zero, a decoded separator and decimals+1 '#'
			// characters are appended to the format. For example, 4 decimals give five '#'
			// characters.
			bool flag5 = PortfolioGridControl.GetPriceDecimals(underlying, 832, 852) > 0;
			if (flag5)
			{
				text = string.Concat(text, ctlCommitmentPieChart.DecodeString(1864659044, 2, null), new string('#', PortfolioGridControl.GetPriceDecimals(underlying, 111, 123) + 1));
			}
			// The name combines a series label, UpperBound written with the same format and
			// culture, and EndDate in the import date pattern. It is shared by the symbol and the
			// option.
			string text2 = string.Format(PortfolioTabView2.LookupString(1879562475, typeof(ctlViewHistoryMesh), 3, 'n'), settings.Series == OptionSeries.CALL ? PortfolioChartControl2.DecodeText(4, 975720101, null) : ctlGreeksHistogram.GetTypedText(1085296195, null, 8, typeof(PortfolioAnalysisControl2.StrategyMarginAccumulator)), settings.UpperBound.ToString(text, PayoffSettingsPanel.GetCulture('ϖ', 928)), settings.EndDate.ToString(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 7, 375084177, null)));
			SymbolSelection symbolSelection = new SymbolSelection();
			symbolSelection.Name = text2;
			symbolSelection.LotSize = 1.0;
			// The absolute value keeps the point value positive even when Baseline is negative;
			// the signed Baseline is still used as the payout below.
			symbolSelection.PointValue = Math.Abs(settings.Baseline);
			symbolSelection.ImportTicker = settings.Caption;
			SymbolSelection symbolSelection2 = symbolSelection;
			Option option = null;
			bool flag6 = settings.Series == OptionSeries.CALL;
			// Series cannot be NONE here, so every non-CALL value produces a put.
			if (flag6)
			{
				option = new FXOptionTouchCall();
			}
			else
			{
				option = new FXOptionTouchPut();
			}
			bool flag7 = option != null;
			if (flag7)
			{
				option.Name = text2;
				option.UnderlyingPrice = underlying.Last;
				option.ExpiryDate = settings.EndDate;
				option.Exotic = true;
				// The same UpperBound is both strike and barrier. A call places it as the upper
				// barrier and a put as the lower one.
				option.Strike = settings.UpperBound;
				bool flag8 = settings.Series == OptionSeries.CALL;
				if (flag8)
				{
					option.UpperBarrier = settings.UpperBound;
				}
				else
				{
					option.LowerBarrier = settings.UpperBound;
				}
				option.ExoticPayout_AssetCurrency = settings.Baseline;
				option.Symbol = symbolSelection2;
				// Eight fixed decimal digits match the 1e-8 minimum tick set next.
				option.SetFixedPriceDecimalDigits(8);
				option.SetFixedMinTick(1.0E-08);
				option.OptionPremiumConvention = underlying.OptionPremiumConvention;
				option.OptionDeltaConvention = underlying.OptionDeltaConvention;
				option.OptionPaymentForeignDomestic = underlying.OptionPaymentForeignDomestic;
				// The option is passed by ref, so the method returns whatever the variable holds
				// after AddOption.
				underlying.AddOption(ref option);
			}
			return option;
		}

		/// <summary>
		/// Bonds are not built by this importer; callers always get null.
		/// </summary>
		public override Security CreateBond(ref Underlying underlying, ref OptionPanelState settings)
		{
			return null;
		}

		public override Security CreateDeposit(ref Underlying underlying, ref OptionPanelState settings)
		{
			// The Series is checked before any validation here, because the Series is not derived
			// from the subtitle in this method.
			bool flag = underlying == null || PortfolioSettingsControl2.IsInvalidSecurity(underlying, 144, 170) || settings == null || settings.Series == OptionSeries.NONE;
			if (flag)
			{
				return null;
			}
			DateTime t = GallalorImport.CurrentDate('ȹ', 634);
			// All five numeric fields must pass: Padding becomes the strike, Baseline sets the
			// point value, and UpperBound and StepSize become the two barriers.
			bool flag2 = !IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Padding, 662, 'ʣ') || !IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Baseline, 968, 'Ͻ') || ExecutionHelper.IsBefore(settings.EndDate, t, '?', 38) || !IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.UpperBound, 866, '͗') || !IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.StepSize, 563, 'Ȇ');
			if (flag2)
			{
				return null;
			}
			settings.Subtitle = frmHedgeSettings.CleanText(BloombergImportForm.NormalizeText(settings.Subtitle.Replace('&', ' ').Replace(ctlCommitmentPieChart.DecodeString(1864659042, 1, null), ctlGreeksHistogram.GetText(17, 141280591, 2)), 160, 235), 418, 'ǧ');
			settings.Footer = frmHedgeSettings.CleanText(BloombergImportForm.NormalizeText(settings.Footer.Replace('&', ' ').Replace(ctlCommitmentPieChart.DecodeString(1864659045, 6, null), ctlGreeksHistogram.GetText(15, 141280581, 8)), 20, 95), 273, 'Ŕ');
			string a = ctlCommitmentPieChart.DecodeString(1864659059, 1, null);
			// The barriers are ordered regardless of input order. UpperBound 1.20 with StepSize
			// 1.10 gives upper 1.20 and lower 1.10.
			double d = Math.Max(settings.UpperBound, settings.StepSize);
			double d2 = Math.Min(settings.UpperBound, settings.StepSize);
			string subtitle = settings.Subtitle;
			// A subtitle matching this decoded value is logged with the caption and rejected.
			bool flag3 = subtitle != ctlGreeksHistogram.GetText(2, 205946216, 11) && subtitle == PortfolioTabView2.LookupString(1879562441, typeof(ExposureSettingsControl), 3, '\u008F');
			if (flag3)
			{
				LoggerHelper.Write(IxroLio.Portfolio.Resources.Controls.Simulation.GetLogger('Ù', 163), ctlCommitmentPieChart.DecodeString(1864659017, 6, null), settings.Caption, 'Ń', 371);
				return null;
			}
			// A footer matching this decoded value is likewise logged with the caption and returns
			// null.
			bool flag4 = settings.Footer == ctlGreeksHistogram.GetText(0, 205946218, 9);
			if (flag4)
			{
				LoggerHelper.Write(IxroLio.Portfolio.Resources.Controls.Simulation.GetLogger('ί', 981), ctlCommitmentPieChart.DecodeString(1864659020, 3, null), settings.Caption, 'Ȱ', 512);
				return null;
			}
			string a2 = frmHedgeSettings.GetText(634196056, 4, 1, 6);
			bool flag5 = PortfolioGridControl.GetPriceDecimals(underlying, 714, 734) > 0;
			if (flag5)
			{
				a2 = string.Concat(a2, ctlCommitmentPieChart.DecodeString(1864659043, 5, null), new string('#', PortfolioGridControl.GetPriceDecimals(underlying, 370, 358) + 1));
			}
			SymbolSelection symbolSelection = new SymbolSelection();
			// The strike is formatted with the culture from GetCulture, while the two barriers use
			// the invariant culture. All three share the price format built above.
			string text2 = string.Format(PortfolioChartControl2.DecodeText(1, 975720287, null), new object[]
			{
				settings.Series == OptionSeries.CALL ? frmHedgeSettings.GetText(634196090, 5, 11, 14) : PortfolioTabView2.LookupString(1879562439, typeof(CsvImport.ImportRow), 5, 'º'),
				settings.Padding.ToString(a2, PayoffSettingsPanel.GetCulture('ϴ', 898)),
				settings.EndDate.ToString(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 4, 375084178, null)),
				a,
				d2.ToString(a2, CultureInfo.InvariantCulture),
				d.ToString(a2, CultureInfo.InvariantCulture)
			});
			symbolSelection.Name = text2;
			symbolSelection.LotSize = 1.0;
			symbolSelection.PointValue = Math.Abs(settings.Baseline);
			symbolSelection.ImportTicker = settings.Caption;
			SymbolSelection symbolSelection2 = symbolSelection;
			Option option = null;
			// Only CALL and PUT produce an option. Any other Series value leaves option null, so
			// nothing is registered and null is returned.
			bool flag6 = settings.Series == OptionSeries.CALL;
			if (flag6)
			{
				option = new FXOptionEuropeanCallBarrierDoubleOut();
			}
			else
			{
				bool flag7 = settings.Series == OptionSeries.PUT;
				if (flag7)
				{
					option = new FXOptionEuropeanPutBarrierDoubleOut();
				}
			}
			bool flag8 = option != null;
			if (flag8)
			{
				option.Name = text2;
				// Padding, not UpperBound, is the strike for this double-barrier product.
				option.Strike = settings.Padding;
				option.UnderlyingPrice = underlying.Last;
				option.ExpiryDate = settings.EndDate;
				option.Exotic = true;
				option.LowerBarrier = d2;
				option.UpperBarrier = d;
				option.Symbol = symbolSelection2;
				option.SetFixedPriceDecimalDigits(8);
				option.SetFixedMinTick(1.0E-08);
				option.OptionPremiumConvention = underlying.OptionPremiumConvention;
				option.OptionDeltaConvention = underlying.OptionDeltaConvention;
				option.OptionPaymentForeignDomestic = underlying.OptionPaymentForeignDomestic;
				underlying.AddOption(ref option);
			}
			return option;
		}

		/// <summary>
		/// The future is named from the underlying's symbol name and the end date. Like the other
		/// factories, it requires a valid Baseline and an end date that is not before the current
		/// date.
		/// </summary>
		public override Security CreateSecurity(ref Underlying underlying, ref OptionPanelState settings, bool existingOnly)
		{
			bool flag = underlying == null || PortfolioSettingsControl2.IsInvalidSecurity(underlying, 547, 537) || settings == null;
			if (flag)
			{
				return null;
			}
			DateTime t = GallalorImport.CurrentDate('ŏ', 268);
			bool flag2 = !IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Baseline, 238, 'Û') || ExecutionHelper.IsBefore(settings.EndDate, t, 'Ͷ', 879);
			if (flag2)
			{
				return null;
			}
			string text = string.Format(ctlGreeksHistogram.GetText(27, 141281139, 0), CsvImport.GetSymbolName(underlying, 612, 625), settings.EndDate.ToString(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 5, 375084179, null)));
			DataFeed.SymbolSelection symbolSelection = new DataFeed.SymbolSelection();
			symbolSelection.Name = text;
			symbolSelection.LotSize = 1.0;
			symbolSelection.PointValue = Math.Abs(settings.Baseline);
			symbolSelection.ImportTicker = settings.Caption;
			SymbolSelection symbolSelection2 = symbolSelection;
			UnderlyingFuture underlyingFuture2 = new UnderlyingFuture();
			underlyingFuture2.Name = text;
			underlyingFuture2.ExpiryDate = settings.EndDate;
			// No rate comes from the settings; the library default risk-free rate is applied.
			underlyingFuture2.RiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;
			underlyingFuture2.Symbol = symbolSelection2;
			underlyingFuture2.Underlying = underlying;
			UnderlyingFuture underlyingFuture3 = underlyingFuture2;
			bool flag3 = underlyingFuture3 == null;
			if (flag3)
			{
				return null;
			}
			// The download thread is aborted on the new future before it is added to the
			// underlying.
			underlyingFuture3.AbortDownloadThread();
			underlying.AddFuture(underlyingFuture3);
			return underlyingFuture3;
		}
	}
}
