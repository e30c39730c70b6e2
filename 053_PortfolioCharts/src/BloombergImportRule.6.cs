/*
 * Turns an imported option leg into a warrant call or put attached to its underlying. It first
 * rejects null or disposed inputs, legs with no series, legs whose HighPrice or OpeningPrice fail
 * CheckPrice, and legs for which IsEarlierDate returns true for LastUpdate against the current
 * timestamp. The option and its new symbol share one name, built from the strike text (formatted
 * with the underlying's price digits) and the formatted LastUpdate. Ticker-set validation is
 * handed to the base factory, and ticker lookup reports nothing as imported.
 */
using galdaLio;
using galdaLio.BloombergImport;
using galdaLio.Options;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using System;
using System.Collections.Generic;

namespace PortfolioCharts
{
    internal partial class BloombergImportRule : UnderlyingSecurityFactory
    {
        public override Security CreateCapSecurity(ref Underlying underlying, ref OptionLegModel leg)
        {
            // Every guard returns null rather than throwing, so callers must handle getting no
            // security.
            if (underlying == null)
                return null;
            if (PortfolioSettingsControl2.IsSecurityDisposed<Security>(underlying, 'ʔ', 728))
                return null;
            if (leg == null)
                return null;
            if (leg.Series == OptionSeries.None)
                return null;

            DateTime now = PortfolioPanel3.GetTimestamp('̀', '͇');
            if (!JsonNetSerializer.CheckPrice(leg.HighPrice, 157, 181))
                return null;
            if (!JsonNetSerializer.CheckPrice(leg.OpeningPrice, 75, 99))
                return null;
            if (GreeksSettingsControl.IsEarlierDate(leg.LastUpdate, now, 470, 'ǵ'))
                return null;

            string format = CorrelationPartControl.ResolveText(17, null, 0, 659709733);
            // With 2 price decimal digits, a decoded piece and "###" are appended to the base
            // format, one more '#' than the digit count. With 0 digits the base format is used
            // alone.
            if (HedgeSettingsPanel.GetPriceDecimalDigits<Security>(underlying, 136, 220) > 0)
            {
                format = HedgeSettingsPanel2.ConcatStrings<string, string, string>(format, PortfolioRecord.DecodeString(null, 3, 491053160, '\u001D'), new string('#', HedgeSettingsPanel.GetPriceDecimalDigits<Security>(underlying, 369, 293) + 1), 'ʮ', 717);
            }

            Option option = null;
            string name = string.Empty;
            // Any series other than None and Call reaches the put branch.
            if (leg.Series == OptionSeries.Call)
            {
                name = GallalorImport.FormatText<object, object, string>(HedgeSettingsPanel.DecryptString(1272593495, 7, typeof(PortfolioHistoryForm)), leg.HighPrice.ToString(format, PortfolioHistoryControl.GetInvariantCulture('Ĉ', 'Ā')), PortfolioWorkspaceControl.FormatDate<string>(ref leg.LastUpdate, ctlViewHistoryMesh.ResolveCachedText(6, 1365469640, typeof(PayoffChartControl.CacheInitializer)), '͡', 863), 708, 'ʳ');
                option = new WarrantCall();
            }
            else
            {
                name = GallalorImport.FormatText<object, object, string>(ctlViewHistoryMesh.ResolveCachedText(1, 1365469710, typeof(GreeksSettingsControl)), leg.HighPrice.ToString(format, PortfolioHistoryControl.GetInvariantCulture('Ů', 'Ŧ')), PortfolioWorkspaceControl.FormatDate<string>(ref leg.LastUpdate, ctlViewHistoryMesh.ResolveCachedText(1, 1365469647, typeof(PortfolioHistoryControl.DelegateCache)), '¾', 128), 647, '˰');
                option = new WarrantPut();
            }

            SymbolSelection symbol = new SymbolSelection();
            PortfolioWorkspace.SetSymbolName<SymbolSelection, string>(symbol, name, '̹', 817);
            // Lot size is fixed at 1, while the point value is OpeningPrice passed through
            // ApplyMathFunction.
            symbol.LotSize = 1d;
            symbol.PointValue = PortfolioPanel.ApplyMathFunction(leg.OpeningPrice, 'Ȼ', 604);
            symbol.ImportTicker = leg.SessionToken;

            option.Name = name;
            option.Strike = leg.HighPrice;
            option.UnderlyingPrice = underlying.Last;
            option.ExpiryDate = leg.LastUpdate;
            option.Symbol = symbol;
            // The 8 digits and the 1e-08 tick agree with each other and ignore the underlying's
            // own price digits.
            option.SetFixedPriceDecimalDigits(8);
            option.SetFixedMinTick(1e-08);
            option.OptionPremiumConvention = underlying.ExoticOptionPremiumConvention;
            option.OptionDeltaConvention = underlying.OptionDeltaConvention;
            // Registration comes last, after every field is set. Since option is passed by ref,
            // the returned reference is whatever AddOption leaves in it.
            underlying.AddOption(ref option);

            return option;
        }

        /// <summary>
        /// Passes true with the tickers and data. The set is passed by ref, so the base may replace
        /// it.
        /// </summary>
        public override bool ValidateTickerSet(ref HashSet<string> tickers, DbBloombergData data)
            => UnderlyingSecurityFactory.ExportBarSeries(ref tickers, true, data);

        public override bool IsTickerImported(string ticker, DbBloombergData data)
        {
            // Always false, whatever the ticker or data.
            bool imported = false;
            return imported;
        }
    }
}
