/*
 * Builds FX option securities from an OptionLegModel and registers each one on its Underlying.
 * Both methods run the same chain of guard checks and return null as soon as any check fails. Each
 * then names the option from a text template, the strike taken from s.HighPrice, and the expiry,
 * and copies the strike, spot and expiry onto it. It attaches a SymbolSelection, fixes the
 * option's price precision, copies the underlying's conventions, and calls m.AddOption last.
 * CreateSecurityWithStrike makes only vanilla calls and puts, while CreateOptionSecurity picks a
 * barrier or window-barrier type from text found in the normalised s.Exchange.
 */
using System;
using System.Globalization;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using galdaLio;
using galdaLio.Options;
using galdaLio.Underlyings;
using galdaLio.Options.FX;
using DataFeed;

namespace PortfolioCharts
{
    internal partial class BloombergImportRule : UnderlyingSecurityFactory
    {
        /// <summary>
        /// Creates a vanilla European FX call or put whose strike and expiry come from the leg
        /// model, or returns null when any guard check fails.
        /// </summary>
        public override Security CreateSecurityWithStrike(ref Underlying m, ref OptionLegModel s, double strike)
        {
            Option o = null;
            string name = string.Empty;
            string format;
            DateTime now;
            
            // Guard chain: a null or disposed underlying, a null leg, or a leg with Series None
            // gives null before anything is built.
            if (m == null)
				return null;
            if (PortfolioSettingsControl2.IsSecurityDisposed<Security>(m, '\u0300', 780))
				return null;
            if (s == null)
				return null;
            if (s.Series == OptionSeries.None)
				return null;

            // The current timestamp is taken once, so the expiry check below compares against a
            // single moment.
            now = PortfolioPanel3.GetTimestamp('Ϲ', 'Ͼ');
            if (!JsonNetSerializer.CheckPrice(s.HighPrice, 276, 316))
				return null;
            if (!JsonNetSerializer.CheckPrice(s.OpeningPrice, 567, 543))
				return null;
            // A leg whose LastUpdate is reported earlier than now is rejected, because LastUpdate
            // later becomes the option's expiry date.
            if (GreeksSettingsControl.IsEarlierDate(s.LastUpdate, now, 423, 'Ƅ'))
				return null;
			
            // Ok to proceed.

            format = CorrelationPartControl.ResolveText(1, null, 4, 659709729);
            // When the underlying has D decimal digits, the base format is replaced by a joined
            // string ending in D+1 '#' characters. For example, D = 4 gives "#####", so the strike
            // prints with up to five optional decimals.
            if (HedgeSettingsPanel.GetPriceDecimalDigits<Security>(m, 728, 652) > 0)
				format = HedgeSummaryPanel.JoinStrings<string, string>(
					PortfolioRecord.DecodeString(null, 4, 491053167, '\u0086'),
					new string('#', HedgeSettingsPanel.GetPriceDecimalDigits<Security>(m, 666, 718) + 1),
					1013, 944);
            
            // Any series other than Call, which here can only be Put after the None check, builds
            // a put with the put name template.
            if (s.Series == OptionSeries.Call)
            {
				name = GallalorImport.FormatString<object, object, string>(
					ItemPickerForm.LookUpString(null, 1379919581, null, 5)
					, s.HighPrice.ToString(format, (IFormatProvider)PortfolioHistoryControl.GetInvariantCulture('\u0369', '\u0361'))
					, PortfolioWorkspaceControl.FormatDate<string>(ref s.LastUpdate, ctlViewHistoryMesh.ResolveCachedText(7, 1365469641, typeof(IxroLio.Portfolio.Import.CsvImport.ImportRow)), '³', 141)
					, 363, 'Ĝ');
				o = new FXOptionEuropeanVanillaCall();
            }
            else
            {
				name = GallalorImport.FormatString<object, object, string>(
					CorrelationPartControl.ResolveText(0, null, 6, 659709755)
					, s.HighPrice.ToString(format, (IFormatProvider)PortfolioHistoryControl.GetInvariantCulture('˫', 'ˣ'))
					, PortfolioWorkspaceControl.FormatDate<string>(ref s.LastUpdate, ctlViewHistoryMesh.ResolveCachedText(3, 1365469645, typeof(PayoffAnalysisControl)), 'Ơ', 414)
					, 613, 'Ȓ');
				o = new FXOptionEuropeanVanillaPut();
            }
            if (o == null)
				return null;
			
            // The strike is read from s.HighPrice, and the current price comes from the
            // underlying's Last.
            o.Name = name;
            o.Strike = s.HighPrice;
            o.UnderlyingPrice = m.Last;
            o.ExpiryDate = s.LastUpdate;

            // LotSize is fixed at 1, and PointValue uses the absolute value of OpeningPrice, so a
            // negative input still yields a non-negative multiplier.
            o.Symbol = new SymbolSelection() {
				Name = name,
				LotSize = 1,
				PointValue = Math.Abs(s.OpeningPrice),
				ImportTicker = s.SessionToken
            };

            // Precision is fixed at 8 digits with a matching minimum tick of 1e-8, regardless of
            // the underlying's own digit count used in the name format.
            o.SetFixedPriceDecimalDigits(8);            
            o.SetFixedMinTick(0.00000001);            
            o.OptionPremiumConvention = m.OptionPremiumConvention;
            o.OptionDeltaConvention = m.OptionDeltaConvention;
            o.OptionPaymentForeignDomestic = m.OptionPaymentForeignDomestic;
            
			// Registration comes after every property is set, so the underlying receives a fully
			// configured option. The method then returns o as it stands after AddOption, which
			// takes it by ref.
			m.AddOption(ref o);
			
			return o;
        }


        /// <summary>
        /// Creates an exotic FX barrier option, either European or window, whose type is chosen
        /// from text in the leg's Exchange field. Returns null when validation fails or no type
        /// matches.
        /// </summary>
        public override Security CreateOptionSecurity(ref Underlying m, ref OptionLegModel s)
        {
            Option o = null;
            string label = string.Empty;
            string name;
            string format;
            string exchange;
            bool isWindow;
            DateTime now;
            
            if (m == null)
				return null;
            if (PortfolioSettingsControl2.IsSecurityDisposed<Security>(m, 'ö', 186))
				return null;
            if (s == null)
				return null;
            if (s.Series == OptionSeries.None)
				return null;

            now = PortfolioPanel3.GetTimestamp('ǭ', 'Ǫ');
            if (!JsonNetSerializer.CheckPrice(s.HighPrice, 957, 917))
				return null;
            if (!JsonNetSerializer.CheckPrice(s.OpeningPrice, 845, 869))
				return null;
            if (GreeksSettingsControl.IsEarlierDate(s.LastUpdate, now, 395, 'ƨ'))
				return null;
            // Beyond the vanilla checks, Ask must also pass CheckPrice, since it becomes the
            // barrier level.
            if (!JsonNetSerializer.CheckPrice(s.Ask, 274, 314))
				return null;
            
            // s.Exchange is rewritten in place on the caller's model. Each '&' is replaced by a
            // space, one substring is replaced, and the result is trimmed and upper-cased before
            // the type tests read it.
            s.Exchange = CashFlowSettingsPanel.ToUpperString<string>(
					PortfolioHistoryForm.TrimString<string>(
						ControlDockHelper.ReplaceString<string, string, string>(
							PortfolioLegColorsControl.ReplaceText<string>(s.Exchange, '&', ' ', 384, 421)
							, PortfolioRecord.DecodeString(null, 4, 491053170, '?')
							, HedgeSettingsPanel.DecryptString(1272593944, 6, typeof(PortfolioChartPanel.DelegateCache))
							, 945, 997)
						, 252, 245)
					, 'Ĺ', 'Ř');
					
			// isWindow is true when the date comparison succeeds for either StartDate or EndDate.
			// It only affects the knock-out branches, because the knock-in branches ignore it.
			isWindow = ctlCashFlowByExpiryHistogram.CompareDates(s.StartDate, DateTime.MinValue, 399, 'Ǟ')
				|| ctlCashFlowByExpiryHistogram.CompareDates(s.EndDate, DateTime.MinValue, 691, 'ˢ');
            
            if (s.Series == OptionSeries.Call)
            {
				exchange = s.Exchange;
				// The tests run in a fixed order and the first match wins, so text containing more
				// than one pattern is typed by the earliest test.
				if (ctlGreeksHistogram.ContainsText<string, string>(exchange, Simulation.DecodeText(23, 692730547, null, 8), 945, 973))
				{
					o = new FXOptionEuropeanCallBarrierDownIn();
					label = CorrelationPartControl.ResolveText(19, null, 0, 659709709);
				}
				else if (ctlGreeksHistogram.ContainsText<string, string>(exchange, HedgeHistoryPanel.DecodeString(null, 2, 1728779996, '¸'), 719, 691))
				{
					// Window variants also copy StartDate and EndDate onto the option as the
					// window bounds.
					if (isWindow)
					{
						o = new FXOptionCallWindowBarrierDownOut();
						PortfolioExposureSettingsControl.SetWindowStartDate<Security>(o, s.StartDate, 653, 'ˠ');
						ctlStrategiesQuickAlerts.SetWindowEndDate<Security>(o, s.EndDate, 45, '.');
						label = ItemPickerForm.LookUpString(null, 1379919538, null, 5);
					}
					else
					{
						o = new FXOptionEuropeanCallBarrierDownOut();
						label = PortfolioWorkspaceControl.LookupStringB('L', 7, 864651476);
					}
				}
				else if (ctlGreeksHistogram.ContainsText<string, string>(exchange, PortfolioWorkspaceControl.LookupStringB('Ò', 3, 864651480), 103, 27))
				{
					o = new FXOptionEuropeanCallBarrierUpIn();
					label = CorrelationPartControl.ResolveText(28, null, 7, 659709706);
				}
				else if (ctlGreeksHistogram.ContainsText<string, string>(exchange, PortfolioRecord.DecodeString(null, 4, 491053176, '«'), 554, 598))
				{
					if (isWindow)
					{
						o = new FXOptionCallWindowBarrierUpOut();
						PortfolioExposureSettingsControl.SetWindowStartDate<Security>(o, s.StartDate, 336, 'Ľ');
						ctlStrategiesQuickAlerts.SetWindowEndDate<Security>(o, s.EndDate, 612, 'ɧ');
						label = ItemPickerForm.LookUpString(null, 1379919539, null, 4);
					}
					else
					{
						o = new FXOptionEuropeanCallBarrierUpOut();
						label = PortfolioWorkspaceControl.LookupStringB('¹', 1, 864651474);
					}
				}
            }
            else if (s.Series == OptionSeries.Put)
            {
				exchange = s.Exchange;
				if (ctlGreeksHistogram.ContainsText<string, string>(exchange, Simulation.DecodeText(3, 692730553, null, 2), 977, 941))
				{
					o = new FXOptionEuropeanPutBarrierDownIn();
					label = CorrelationPartControl.ResolveText(19, null, 5, 659709704);
				}
				else if (ctlGreeksHistogram.ContainsText<string, string>(exchange, HedgeHistoryPanel.DecodeString(null, 4, 1728779994, 'û'), 594, 558))
				{
					if (isWindow)
					{
						o = new FXOptionPutWindowBarrierDownOut();
						PortfolioExposureSettingsControl.SetWindowStartDate<Security>(o, s.StartDate, 300, 'Ł');
						ctlStrategiesQuickAlerts.SetWindowEndDate<Security>(o, s.EndDate, 73, 'J');
						label = ItemPickerForm.LookUpString(null, 1379919543, null, 0);
					}
					else
					{
						o = new FXOptionEuropeanPutBarrierDownOut();
						label = PortfolioWorkspaceControl.LookupStringB('\u001F', 3, 864651472);
					}
				}
				else if (ctlGreeksHistogram.ContainsText<string, string>(exchange, PortfolioWorkspaceControl.LookupStringB('x', 8, 864651475), 514, 638))
				{
					o = new FXOptionEuropeanPutBarrierUpIn();
					label = CorrelationPartControl.ResolveText(15, null, 4, 659709705);
				}
				else if (ctlGreeksHistogram.ContainsText<string, string>(exchange, PortfolioRecord.DecodeString(null, 5, 491053177, 'v'), 338, 302))
				{
					if (isWindow)
					{
						o = new FXOptionPutWindowBarrierUpOut();
						PortfolioExposureSettingsControl.SetWindowStartDate<Security>(o, s.StartDate, 151, 'ú');
						ctlStrategiesQuickAlerts.SetWindowEndDate<Security>(o, s.EndDate, 955, 'θ');
						label = ItemPickerForm.LookUpString(null, 1379919540, null, 3);
					}
					else
					{
						o = new FXOptionEuropeanPutBarrierUpOut();
						label = PortfolioWorkspaceControl.LookupStringB('\u0097', 8, 864651483);
					}
				}
            }

            // When no pattern matches the exchange text, no option is created and null is
            // returned.
            if (o == null)
				return null;

            format = CorrelationPartControl.ResolveText(13, null, 5, 659709728);
            // Unlike the vanilla path, the base format is kept and extended with a decoded string
            // and D+1 '#' characters, where D is the underlying's decimal digits.
            if (HedgeSettingsPanel.GetPriceDecimalDigits<Security>(m, 994, 950) > 0)
				format = HedgeSettingsPanel2.ConcatStrings<string, string, string>(
					format,
					PortfolioRecord.DecodeString(null, 8, 491053155, '-'),
					new string('#', HedgeSettingsPanel.GetPriceDecimalDigits<Security>(m, 173, 249) + 1),
					'\u0098', 251);
			
			// The six-slot name template receives the call or put text, the formatted strike, the
			// formatted expiry, the barrier-type label, and the barrier level, all formatted with
			// the invariant culture.
			name = string.Format(ItemPickerForm.LookUpString(null, 1379919545, null, 8)
				, s.Series == OptionSeries.Call ? PortfolioRecord.DecodeString(null, 8, 491053199, 'í') : CorrelationPartControl.ResolveText(15, null, 3, 659709705)
				, s.HighPrice.ToString(format, (IFormatProvider)PortfolioHistoryControl.GetInvariantCulture('\u031C', '\u0314'))
				, PortfolioWorkspaceControl.FormatDate<string>(ref s.LastUpdate, ctlViewHistoryMesh.ResolveCachedText(0, 1365469646, typeof(PayoffAnalysisControl)), '\u037A', 836)
				, label
				, s.Ask.ToString(format, CultureInfo.InvariantCulture)
				);

            SymbolSelection symbol = new SymbolSelection() {
				Name = name,
				LotSize = 1,
				PointValue = Math.Abs(s.OpeningPrice),
				ImportTicker = s.SessionToken
            };

            o.Name = name;
            o.Strike = s.HighPrice;
            o.UnderlyingPrice = m.Last;
            o.ExpiryDate = s.LastUpdate;
            // Exotic is set to true because this path only creates barrier types.
            o.Exotic = true;
            // Both barriers take the same Ask value, so a single-barrier option carries its level
            // in LowerBarrier and UpperBarrier alike.
            o.LowerBarrier = s.Ask;
            o.UpperBarrier = s.Ask;
            o.Symbol = symbol;

            o.SetFixedPriceDecimalDigits(8);            
            o.SetFixedMinTick(0.00000001);            
            // The premium convention comes from the underlying's exotic setting rather than the
            // vanilla one used in CreateSecurityWithStrike.
            o.OptionPremiumConvention = m.ExoticOptionPremiumConvention;
            o.OptionDeltaConvention = m.OptionDeltaConvention;
            o.OptionPaymentForeignDomestic = m.OptionPaymentForeignDomestic;
            
			// As in the vanilla path, the option is added only after it is fully configured.
			m.AddOption(ref o);
			
			return o;
        }

    }
}
