/*
 * Builds new forward and FX option securities on an Underlying from the settings in an
 * OptionPanelState, overriding three SecurityPricer factory methods. Each method runs the same
 * guard sequence: the Underlying must be present and not disposed, the state must be present,
 * StepSize and LowerBound must pass IsPositive, and EndDate is compared with a timestamp. It
 * returns null at the first failure. It then builds a price format whose count of '#' characters
 * follows the Underlying's price decimal digits, uses it to compose a display name, and wraps that
 * name in a SymbolSelection. Finally it fills the new security from the state and registers it
 * with the Underlying before returning it.
 */
using galdaLio;
using DataFeed;
using IxroLio.Portfolio;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using System;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed partial class SecurityFactory : SecurityPricer
	{
		/// <summary>
		/// Creates an UnderlyingForward whose Strike is state.StepSize and whose expiry is
		/// state.EndDate, and attaches it to the Underlying through AddForward. It returns null
		/// when any guard fails, and in that case nothing is created or added.
		/// </summary>
		public override galdaLio.Security CreateForwardSecurity(ref galdaLio.Underlyings.Underlying m, ref OptionPanelState state)
		{
			if (m == null)
			{
				return null;
			}
			if (HedgeChartControl.IsSecurityDisposed<galdaLio.Security>(m, 318, 356))
			{
				return null;
			}
			if (state == null)
			{
				return null;
			}
			// The timestamp is read before the numeric checks, but only the EndDate comparison
			// below uses it.
			DateTime d = PortfolioTabsControl.GetTimestamp(938, 'Ά');
			if (!AxisAccess.IsPositive(state.StepSize, 731, 767))
			{
				return null;
			}
			if (!AxisAccess.IsPositive(state.LowerBound, 430, 394))
			{
				return null;
			}
			// A true result from CompareDates rejects the request, so an EndDate that fails the
			// comparison with the timestamp yields null.
			if (BloombergImportForm.CompareDates(state.EndDate, d, 120, 56))
			{
				return null;
			}
			string format = frmHedgeSettings.DecodeString(4, 1271193169, null, typeof(CashFlowChartPart.RangeSpreadCalculator));
			// When the Underlying reports decimal digits, the format is extended with a decoded
			// piece plus digits + 1 '#' characters. For example, 4 digits appends "#####". With 0
			// digits the base format is used unchanged.
			if (StrategyChartPart.GetPriceDecimalDigits<galdaLio.Security>(m, 713, 658) > 0)
			{
				format = BloombergImportForm.JoinValues<string, string, string>(format, ctlGreeksHistogram.DecodeString(20, 7, 456479470), new string('#', StrategyChartPart.GetPriceDecimalDigits<galdaLio.Security>(m, 53, 110) + 1), 'ɽ', 'Ɉ');
			}
			string name = IxroLio.Portfolio.Properties.Resources.DecodeString(4, 1854806774, 14L);
			// The strike is formatted with the invariant culture, so the name does not change with
			// the user's locale.
			name = BloombergImportForm.JoinValues<string, string, string>(name, state.StepSize.ToString(format, PortfolioChartControl2.GetInvariantCulture('̄', 820)), IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806494, 9L), '˝', '˨');
			// The expiry date is appended last, giving a name made of prefix, strike, separator
			// and date.
			name = CorrelationSettingsControl.BuildFileName<string, string>(name, CollectionHelpers.FormatDate<string>(ref state.EndDate, TextDecoder.LookupString(1020528885, 13, 0), 'ǀ', 507), '͗', 'ͼ');
			DataFeed.SymbolSelection symbolSelection = new DataFeed.SymbolSelection();
			PortfolioSettingsPanel4.SetSymbolName<string, DataFeed.SymbolSelection>(symbolSelection, name, 399, 493);
			// Lot size is fixed at 1, and the point value is the absolute LowerBound, so it is
			// never negative.
			symbolSelection.LotSize = 1.0;
			symbolSelection.PointValue = Math.Abs(state.LowerBound);
			symbolSelection.ImportTicker = state.Label;
			galdaLio.Underlyings.UnderlyingForward security = new galdaLio.Underlyings.UnderlyingForward();
			security.Name = name;
			security.ExpiryDate = state.EndDate;
			security.Strike = state.StepSize;
			// Both rates are fixed constants here; nothing in the state is used for them.
			security.RiskFreeRate = 4.0;
			security.ForeignRiskFreeRate = 4.0;
			security.Symbol = symbolSelection;
			security.Underlying = m;
			// This is called after the symbol and Underlying are assigned and before the forward
			// is registered.
			security.AbortDownloadThread();
			// Eight fixed decimal digits match the 1E-08 minimum tick, which is one unit in the
			// eighth decimal place.
			security.SetFixedPriceDecimalDigits(8);
			security.SetFixedMinTick(1E-08);
			// The same instance that is added to the Underlying is the one returned to the caller.
			m.AddForward(security);
			return security;
		}

		/// <summary>
		/// Creates a plain European FX call or put named from the strike and expiry, with the same
		/// guards as the forward plus a check on the option series.
		/// </summary>
		public override galdaLio.Security CreateOptionSecurity(ref galdaLio.Underlyings.Underlying m, ref OptionPanelState state, double price)
		{
			if (m == null)
			{
				return null;
			}
			if (HedgeChartControl.IsSecurityDisposed<galdaLio.Security>(m, 707, 665))
			{
				return null;
			}
			if (state == null)
			{
				return null;
			}
			// Only NONE is rejected here. Every other series value that is not CALL falls into the
			// put branch below.
			if (state.Series == DataFeed.OptionSeries.NONE)
			{
				return null;
			}
			DateTime d = PortfolioTabsControl.GetTimestamp(219, '÷');
			if (!AxisAccess.IsPositive(state.StepSize, 143, 171))
			{
				return null;
			}
			if (!AxisAccess.IsPositive(state.LowerBound, 153, 189))
			{
				return null;
			}
			if (BloombergImportForm.CompareDates(state.EndDate, d, 1000, 936))
			{
				return null;
			}
			string format = frmHedgeSettings.DecodeString(8, 1271193181, null, typeof(CurrencyRateControl));
			if (StrategyChartPart.GetPriceDecimalDigits<galdaLio.Security>(m, 239, 180) > 0)
			{
				// Unlike the forward, this replaces the base format entirely: the result is a
				// decoded piece followed by digits + 1 '#' characters.
				format = CorrelationSettingsControl.BuildFileName<string, string>(ctlGreeksHistogram.DecodeString(24, 4, 456479469), new string('#', StrategyChartPart.GetPriceDecimalDigits<galdaLio.Security>(m, 817, 874) + 1), 'ͪ', '́');
			}
			galdaLio.Options.Option option = null;
			string name = string.Empty;
			if (state.Series == DataFeed.OptionSeries.CALL)
			{
				name = PortfolioSettingsPanel3.FormatText<string, object, object>(BloombergSecurityImporter.DecodeString('O', 790973045, null, 6), state.StepSize.ToString(format, PortfolioChartControl2.GetInvariantCulture('ƭ', 413)), CollectionHelpers.FormatDate<string>(ref state.EndDate, TextDecoder.LookupString(1020528880, 1, 5), '\u0379', 834), 915, 960);
				option = new galdaLio.Options.FX.FXOptionEuropeanVanillaCall();
			}
			else
			{
				name = PortfolioSettingsPanel3.FormatText<string, object, object>(frmHedgeSettings.DecodeString(0, 1271193165, null, typeof(HedgeChartControl)), state.StepSize.ToString(format, PortfolioChartControl2.GetInvariantCulture('ǻ', 459)), CollectionHelpers.FormatDate<string>(ref state.EndDate, TextDecoder.LookupString(1020528884, 4, 1), '͗', 876), 228, 183);
				option = new galdaLio.Options.FX.FXOptionEuropeanVanillaPut();
			}
			DataFeed.SymbolSelection symbolSelection = new DataFeed.SymbolSelection();
			PortfolioSettingsPanel4.SetSymbolName<string, DataFeed.SymbolSelection>(symbolSelection, name, 459, 425);
			symbolSelection.LotSize = 1.0;
			symbolSelection.PointValue = Math.Abs(state.LowerBound);
			symbolSelection.ImportTicker = state.Label;
			option.Name = name;
			option.Strike = state.StepSize;
			// Last is read once, so the option keeps the underlying price seen at creation.
			option.UnderlyingPrice = m.Last;
			option.ExpiryDate = state.EndDate;
			option.Symbol = symbolSelection;
			option.SetFixedPriceDecimalDigits(8);
			option.SetFixedMinTick(1E-08);
			// These three conventions are copied from the Underlying so the option is priced and
			// paid the same way as its Underlying.
			option.OptionPremiumConvention = m.OptionPremiumConvention;
			option.OptionDeltaConvention = m.OptionDeltaConvention;
			option.OptionPaymentForeignDomestic = m.OptionPaymentForeignDomestic;
			// The option is passed by ref, so whatever reference AddOption leaves in the variable
			// is what gets returned.
			m.AddOption(ref option);
			return option;
		}

		/// <summary>
		/// Creates a single-barrier European FX option. The series (CALL or PUT) combined with the
		/// normalized state.Subtitle selects one of eight barrier classes, and state.Gamma is the
		/// barrier level.
		/// </summary>
		public override galdaLio.Security CreateNoSecurity(ref galdaLio.Underlyings.Underlying m, ref OptionPanelState state)
		{
			if (m == null)
			{
				return null;
			}
			if (HedgeChartControl.IsSecurityDisposed<galdaLio.Security>(m, 607, 517))
			{
				return null;
			}
			if (state == null)
			{
				return null;
			}
			if (state.Series == DataFeed.OptionSeries.NONE)
			{
				return null;
			}
			DateTime d = PortfolioTabsControl.GetTimestamp(329, 'ť');
			if (!AxisAccess.IsPositive(state.StepSize, 732, 760))
			{
				return null;
			}
			if (!AxisAccess.IsPositive(state.LowerBound, 230, 194))
			{
				return null;
			}
			if (BloombergImportForm.CompareDates(state.EndDate, d, 56, 120))
			{
				return null;
			}
			// Gamma becomes the barrier level, so it faces the same IsPositive check as the strike
			// and point value.
			if (!AxisAccess.IsPositive(state.Gamma, 323, 359))
			{
				return null;
			}
			// The subtitle has '&' replaced with ' ', goes through a replacement and two
			// NormalizeText passes, and is written back to the caller's state. This happens before
			// the barrier match, so the state is changed even when the method later returns null.
			state.Subtitle = BloombergImportForm.NormalizeText<string>(BloombergImportForm.NormalizeText<string>(TextDecoder.ReplaceOrSave<string, string, string>(HistoryMeshDialog.ReplaceChars<string>(state.Subtitle, '&', ' ', 'ʜ', 746), ctlGreeksHistogram.DecodeString(0, 7, 456479457), IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806494, 15L), 774, 862), 389, 391), 900, 903);
			galdaLio.Options.Option option = null;
			string barrierType = string.Empty;
			// Each branch tests the subtitle against four decoded strings in order. The first
			// match picks both the option class and the barrierType text used in the name.
			DataFeed.OptionSeries series = state.Series;
			if (series == DataFeed.OptionSeries.CALL)
			{
				string subtitle = state.Subtitle;
				if (PortfolioTabsControl.AreStringsEqual<string, string>(subtitle, ChartElementHelper.DecodeString(2, 4, typeof(PayoffAnalysisControl.AnalysisInputs), 27349120), 118, 27))
				{
					option = new galdaLio.Options.FX.FXOptionEuropeanCallBarrierDownIn();
					barrierType = frmHedgeSettings.DecodeString(8, 1271191989, null, typeof(GallalorImport));
				}
				else if (PortfolioTabsControl.AreStringsEqual<string, string>(subtitle, ChartPartControl3.DecodeString(5, typeof(ctlIxroLioPortfolio.Nested), typeof(BloombergSecurityImporter), 1105045017), 592, 573))
				{
					option = new galdaLio.Options.FX.FXOptionEuropeanCallBarrierDownOut();
					barrierType = ctlGreeksHistogram.DecodeString(29, 2, 456479383);
				}
				else if (PortfolioTabsControl.AreStringsEqual<string, string>(subtitle, ChartPartControl2.DecodeString(4, 1813050939, typeof(ctlStrategiesGrid), 15L), 1016, 917))
				{
					option = new galdaLio.Options.FX.FXOptionEuropeanCallBarrierUpIn();
					barrierType = frmHedgeSettings.DecodeString(7, 1271191994, null, typeof(PortfolioGridControl));
				}
				else if (PortfolioTabsControl.AreStringsEqual<string, string>(subtitle, ctlGreeksHistogram.DecodeString(16, 6, 456479386), 609, 524))
				{
					option = new galdaLio.Options.FX.FXOptionEuropeanCallBarrierUpOut();
					barrierType = ctlGreeksHistogram.DecodeString(7, 3, 456479382);
				}
			}
			else if (series == DataFeed.OptionSeries.PUT)
			{
				string subtitle = state.Subtitle;
				if (PortfolioTabsControl.AreStringsEqual<string, string>(subtitle, ChartElementHelper.DecodeString(5, 3, typeof(GridPartControl.ColumnGridPanel), 27349127), 394, 487))
				{
					option = new galdaLio.Options.FX.FXOptionEuropeanPutBarrierDownIn();
					barrierType = frmHedgeSettings.DecodeString(8, 1271191989, null, typeof(ChartPartControl.ChartCacheContext));
				}
				else if (PortfolioTabsControl.AreStringsEqual<string, string>(subtitle, ChartPartControl3.DecodeString(8, typeof(CommitmentPieChartPart.SelectionKind), typeof(BloombergSecurityImporter.CurrencyMatchFilter), 1105045012), 900, 1001))
				{
					option = new galdaLio.Options.FX.FXOptionEuropeanPutBarrierDownOut();
					barrierType = ctlGreeksHistogram.DecodeString(17, 4, 456479377);
				}
				else if (PortfolioTabsControl.AreStringsEqual<string, string>(subtitle, ChartPartControl2.DecodeString(0, 1813050943, typeof(StrategyChartPart.ChartStage), 2L), 31, 114))
				{
					option = new galdaLio.Options.FX.FXOptionEuropeanPutBarrierUpIn();
					barrierType = frmHedgeSettings.DecodeString(3, 1271191998, null, typeof(PayoffAnalysisControl.ExportCleanupState));
				}
				else if (PortfolioTabsControl.AreStringsEqual<string, string>(subtitle, ctlGreeksHistogram.DecodeString(7, 8, 456479380), 904, 997))
				{
					option = new galdaLio.Options.FX.FXOptionEuropeanPutBarrierUpOut();
					barrierType = ctlGreeksHistogram.DecodeString(17, 6, 456479379);
				}
			}
			// A series other than CALL or PUT, or a subtitle matching none of the four strings,
			// leaves option null and creates nothing.
			if (option == null)
			{
				return null;
			}
			string format = frmHedgeSettings.DecodeString(7, 1271193170, null, typeof(GridPartControl.AlertGridPanel.ItemHolderFourteen));
			// The same format is used for the strike and the barrier in the name, so both show the
			// same number of decimals.
			if (StrategyChartPart.GetPriceDecimalDigits<galdaLio.Security>(m, 293, 382) > 0)
			{
				format = BloombergImportForm.JoinValues<string, string, string>(format, ctlGreeksHistogram.DecodeString(11, 7, 456479470), new string('#', StrategyChartPart.GetPriceDecimalDigits<galdaLio.Security>(m, 677, 766) + 1), 'ɐ', 'ɥ');
			}
			// The name is formatted from five values in order: a call or put label, the strike,
			// the expiry date, the barrier type, and the barrier level.
			string name = GreeksSettingsPanel.FormatText<string>(ChartPartControl3.DecodeString(7, typeof(ctlIxroLioPortfolio.PortfolioViewType), typeof(CashFlowChartPart), 1105045486), new object[]
			{
				state.Series == DataFeed.OptionSeries.CALL ? frmHedgeSettings.DecodeString(8, 1271191986, null, typeof(HistoryChartForm)) : ChartPartControl2.DecodeString(5, 1813050930, typeof(SimulationAnalysisView), 12L),
				state.StepSize.ToString(format, PortfolioChartControl2.GetInvariantCulture('˚', 746)),
				CollectionHelpers.FormatDate<string>(ref state.EndDate, TextDecoder.LookupString(1020528883, 8, 6), 'ǲ', 457),
				barrierType,
				state.Gamma.ToString(format, PortfolioChartControl2.GetInvariantCulture('ʲ', 642))
			}, '\'', 108);
			DataFeed.SymbolSelection symbolSelection = new DataFeed.SymbolSelection();
			PortfolioSettingsPanel4.SetSymbolName<string, DataFeed.SymbolSelection>(symbolSelection, name, 985, 955);
			symbolSelection.LotSize = 1.0;
			symbolSelection.PointValue = Math.Abs(state.LowerBound);
			symbolSelection.ImportTicker = state.Label;
			option.Name = name;
			option.Strike = state.StepSize;
			option.UnderlyingPrice = m.Last;
			option.ExpiryDate = state.EndDate;
			// Exotic is set, and the lower and upper barriers both take Gamma, so the option
			// carries a single barrier level.
			option.Exotic = true;
			option.LowerBarrier = state.Gamma;
			option.UpperBarrier = state.Gamma;
			option.Symbol = symbolSelection;
			option.SetFixedPriceDecimalDigits(8);
			option.SetFixedMinTick(1E-08);
			option.OptionPremiumConvention = m.OptionPremiumConvention;
			option.OptionDeltaConvention = m.OptionDeltaConvention;
			option.OptionPaymentForeignDomestic = m.OptionPaymentForeignDomestic;
			// As with the vanilla option, the reference left in option after AddOption is the
			// value returned.
			m.AddOption(ref option);
			return option;
		}
	}
}
