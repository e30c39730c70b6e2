/*
 * Two SecurityBuilder overrides turn an OptionSeriesSnapshot and its underlying into an exotic FX
 * option and register it on that underlying. CreateSwaption builds a binary call or put, using
 * snapshot.Dividend as the strike and as both barriers. CreateBond builds a double touch or double
 * no-touch, with Bid and Ask as the barriers and their midpoint as the strike. Both methods follow
 * the same path: validate the inputs and return null on the first failure, build a number format,
 * compose a display name, fill a SymbolSelection, populate the option, copy conventions from the
 * underlying and call AddOption.
 */
using System;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class BloombergImportApplier : SecurityBuilder
    {
        /// <summary>
        /// Builds a binary FX option from the snapshot and attaches it to the underlying. Returns
        /// null when the underlying is missing, the snapshot has no series, a price is invalid or
        /// the last trade date has passed.
        /// </summary>
        public override galdaLio.Security CreateSwaption(ref galdaLio.Underlyings.Underlying underlying, ref OptionSeriesSnapshot snapshot)
        {
            if (underlying == null)
                return null;
            // The underlying is rejected when VarSettingsPanel.IsSecurityDisposed holds for it, so
            // no option is attached to it.
            if (VarSettingsPanel.IsSecurityDisposed<galdaLio.Security>(underlying, 'â', 'Ó'))
                return null;
            if (snapshot == null)
                return null;
            // A series of None gives no option type, so there is nothing to build.
            if (snapshot.Series == DataFeed.OptionSeries.None)
                return null;

            DateTime today = CharConverter.GetCurrentDate('ɐ', 544);
            // Dividend becomes the strike and both barriers, and UnderlyingPrice becomes the
            // payout and point value, so both must pass IsValidNumber first.
            if (!ctlGreeksHistogram.IsValidNumber(snapshot.Dividend, 893, 815))
                return null;
            if (!ctlGreeksHistogram.IsValidNumber(snapshot.UnderlyingPrice, 511, 429))
                return null;
            // Expiry comes straight from LastTradeDate, so a snapshot whose date IsBeforeDate
            // reports as earlier than today is dropped.
            if (ctlCommitmentPieChart.IsBeforeDate(snapshot.LastTradeDate, today, 383, 'ş'))
                return null;

            string numberFormat = PortfolioChartControl2.DecodeString(1773930873, 4, 'ê', null);
            // When the underlying shows decimals, a suffix and digits+1 '#' placeholders are added
            // to the base format. For example, 4 decimal digits gives five '#' characters, one
            // more than the underlying's own precision.
            if (JsonSerializerAdapter.GetPriceDecimalDigits<galdaLio.Security>(underlying, '\u001E', 120) > 0)
            {
                numberFormat = frmHedgeSettings.JoinText<string, string, string>(
                    numberFormat,
                    AttributeReader.DecodeText('#', 3, typeof(ctlViewHistoryMesh.HistoryEntry), 1188598170),
                    new string('#', JsonSerializerAdapter.GetPriceDecimalDigits<galdaLio.Security>(underlying, 'ƅ', 483) + 1),
                    323, 264);
            }

            galdaLio.Option option = null;
            string name = string.Empty;
            // Only Call gives a call. Every other series that is not None, including any added
            // later, falls to the put branch.
            if (snapshot.Series == DataFeed.OptionSeries.Call)
            {
                name = SuspendedStrategy.FormatText<string, object, object>(
                    ColorReader.DecodeText(512695564, 8L, 17, 0),
                    snapshot.Dividend.ToString(numberFormat, (IFormatProvider)ctlStrategiesGrid.GetNumberFormat(297, 'ķ')),
                    JsonSerializerAdapter.FormatDate<string>(ref snapshot.LastTradeDate, BloombergRateRow.DecodeString(1526011340, null, 4, typeof(ColorFactory.ResolvedType)), 703, 701),
                    900, 991);
                option = new galdaLio.FXOptionBinaryCall();
            }
            else
            {
                name = SuspendedStrategy.FormatText<string, object, object>(
                    ColorFactory.DecodeText(typeof(IxroLio.Portfolio.Import.GallalorImport.GallalorRecord), 7L, 3, 785072038),
                    snapshot.Dividend.ToString(numberFormat, (IFormatProvider)ctlStrategiesGrid.GetNumberFormat(252, 'â')),
                    JsonSerializerAdapter.FormatDate<string>(ref snapshot.LastTradeDate, BloombergRateRow.DecodeString(1526011339, null, 3, typeof(IxroLio.Portfolio.Import.GallalorImport.GallalorField)), 672, 674),
                    808, 883);
                option = new galdaLio.FXOptionBinaryPut();
            }

            if (option == null)
                return null;

            // The symbol's lot size is fixed at one. Its point value is ComputeAbsoluteValue of
            // UnderlyingPrice, the same figure used below as the exotic payout.
            DataFeed.SymbolSelection symbol = new DataFeed.SymbolSelection();
            SecurityBuilder.SetSymbolName<DataFeed.SymbolSelection, string>(symbol, name, 'ϝ', '϶');
            symbol.LotSize = 1d;
            symbol.PointValue = PortfolioSettingsForm.ComputeAbsoluteValue(snapshot.UnderlyingPrice, 6, 11);
            symbol.ImportTicker = snapshot.Label;

            BloombergCurrencyForm2.SetUnderlyingPrice<galdaLio.Option>(option, BloombergRateRow.GetLastPrice<galdaLio.Security>(underlying, 284, 260), 548, 635);
            BloombergCurrencyForm2.SetSecurityName<string, galdaLio.Security>(option, name, 'π', 992);
            // The strike and both barriers all take the Dividend value, so the binary option has a
            // single trigger level.
            option.Strike = snapshot.Dividend;

            ((galdaLio.Security)option).ExpiryDate = snapshot.LastTradeDate;
            option.Exotic = true;
            option.UpperBarrier = snapshot.Dividend;
            option.LowerBarrier = snapshot.Dividend;
            ((galdaLio.Security)option).ExoticPayout_AssetCurrency = snapshot.UnderlyingPrice;

            ((galdaLio.Security)option).Symbol = symbol;
            ((galdaLio.Security)option).SetFixedPriceDecimalDigits(8);
            ((galdaLio.Security)option).SetFixedMinTick(1e-08);

            ((galdaLio.Security)option).OptionPremiumConvention = ((galdaLio.Security)underlying).OptionPremiumConvention;
            ((galdaLio.Security)option).OptionDeltaConvention = ((galdaLio.Security)underlying).OptionDeltaConvention;
            ((galdaLio.Security)option).OptionPaymentForeignDomestic = ((galdaLio.Security)underlying).OptionPaymentForeignDomestic;
            // The option is registered only after every field and convention is set. The same
            // instance is returned to the caller.
            underlying.AddOption(ref option);
            return option;
        }

        /// <summary>
        /// Builds a double touch or double no-touch FX option whose barriers are the snapshot's Bid
        /// and Ask, then attaches it to the underlying. Returns null on any invalid input or when
        /// the Exchange and Currency text fits no known kind.
        /// </summary>
        public override galdaLio.Security CreateBond(ref galdaLio.Underlyings.Underlying underlying, ref OptionSeriesSnapshot snapshot)
        {
            if (underlying == null)
                return null;
            if (VarSettingsPanel.IsSecurityDisposed<galdaLio.Security>(underlying, '\r', '<'))
                return null;
            if (snapshot == null)
                return null;

            DateTime today = CharConverter.GetCurrentDate('Ǡ', 400);
            // Bid and Ask become the barriers and UnderlyingPrice becomes the payout, so each must
            // pass IsValidNumber before any work is done.
            if (!ctlGreeksHistogram.IsValidNumber(snapshot.UnderlyingPrice, 835, 785))
                return null;
            if (ctlCommitmentPieChart.IsBeforeDate(snapshot.LastTradeDate, today, 504, 'ǘ'))
                return null;
            if (!ctlGreeksHistogram.IsValidNumber(snapshot.Bid, 302, 380))
                return null;
            if (!ctlGreeksHistogram.IsValidNumber(snapshot.Ask, 280, 330))
                return null;

            ConventionKind kind = ConventionKind.Unknown;
            // Both Exchange and Currency, once normalized, must contain their lookup texts for the
            // Touch kind to be chosen.
            if (ValuePickerForm.ContainsText<string, string>(HitTestHelpers.NormalizeText<string>(snapshot.Exchange, 'ɒ', 601), SecurityBuilder.BuildLookupText(998336934, 3, 9), 987, 933)
                && ValuePickerForm.ContainsText<string, string>(HitTestHelpers.NormalizeText<string>(snapshot.Currency, 'ȉ', 514), SecurityBuilder.BuildLookupText(998336935, 2, 3), 260, 378))
            {
                kind = ConventionKind.Touch;
            }
            // This test runs after the Touch test and can overwrite its result, so NoTouch wins
            // when a snapshot matches both.
            if (ValuePickerForm.ContainsText<string, string>(HitTestHelpers.NormalizeText<string>(snapshot.Exchange, 'Ȇ', 525), SecurityBuilder.BuildLookupText(998336944, 8, 6), 347, 293)
                && ValuePickerForm.ContainsText<string, string>(HitTestHelpers.NormalizeText<string>(snapshot.Currency, 'Ψ', 931), SecurityBuilder.BuildLookupText(998336958, 6, 1), 809, 855))
            {
                kind = ConventionKind.NoTouch;
            }
            // As a fallback, Touch is also chosen when IsBlankOrShutdown holds for both Exchange
            // and Currency, but only if neither earlier test matched.
            if (kind == ConventionKind.Unknown
                && JsonSerializerAdapter.IsBlankOrShutdown<string>(snapshot.Exchange, 154, 'ª')
                && JsonSerializerAdapter.IsBlankOrShutdown<string>(snapshot.Currency, 701, 'ʍ'))
            {
                kind = ConventionKind.Touch;
            }
            if (kind == ConventionKind.Unknown)
                return null;

            // The swap changes the snapshot object itself, so the caller also sees the values in
            // order. For example, Bid 1.12 and Ask 1.10 become 1.10 and 1.12. Equal values are
            // left as they are.
            if (snapshot.Bid >= snapshot.Ask)
            {
                double bid = snapshot.Bid;
                snapshot.Bid = snapshot.Ask;
                snapshot.Ask = bid;
            }

            // Uses the same decimal-digit widening as CreateSwaption, applied to a different base
            // format.
            string numberFormat = PortfolioChartControl2.DecodeString(1773930872, 5, '=', null);
            if (JsonSerializerAdapter.GetPriceDecimalDigits<galdaLio.Security>(underlying, 'ĕ', 371) > 0)
            {
                numberFormat = frmHedgeSettings.JoinText<string, string, string>(
                    numberFormat,
                    AttributeReader.DecodeText('<', 5, typeof(IxroLio.Portfolio.Import.GallalorImport.GallalorColumn), 1188598172),
                    new string('#', JsonSerializerAdapter.GetPriceDecimalDigits<galdaLio.Security>(underlying, '\u001E', 120) + 1),
                    326, 269);
            }

            // The name combines a kind label chosen by Touch or NoTouch with the formatted Bid,
            // Ask and expiry date.
            string name = ValuePickerForm.FormatString<string>(SecurityBuilder.BuildLookupText(998336951, 5, 6), new object[]
            {
                kind == ConventionKind.Touch
                    ? AttributeReader.DecodeText('Ã', 0, typeof(ExposureChartControl.GammaShift), 1188598526)
                    : BloombergRateRow.DecodeString(1526011445, null, 0, typeof(OptionSeriesSnapshot)),
                snapshot.Bid.ToString(numberFormat, (IFormatProvider)ctlStrategiesGrid.GetNumberFormat(16, '\u000E')),
                snapshot.Ask.ToString(numberFormat, (IFormatProvider)ctlStrategiesGrid.GetNumberFormat(896, 'Ξ')),
                JsonSerializerAdapter.FormatDate<string>(ref snapshot.LastTradeDate, BloombergRateRow.DecodeString(1526011342, null, 6, typeof(AlertsPartControl.ColumnLayoutCache)), 521, 523)
            }, 870, 858);

            DataFeed.SymbolSelection symbol = new DataFeed.SymbolSelection();
            SecurityBuilder.SetSymbolName<DataFeed.SymbolSelection, string>(symbol, name, 'u', '^');
            symbol.LotSize = 1d;
            symbol.PointValue = PortfolioSettingsForm.ComputeAbsoluteValue(snapshot.UnderlyingPrice, 324, 329);
            symbol.ImportTicker = snapshot.Label;

            galdaLio.Option option = null;
            if (kind == ConventionKind.Touch)
                option = new galdaLio.FXOptionDoubleTouch();
            else
                option = new galdaLio.FXOptionDoubleNoTouch();

            if (option == null)
                return option;

            ((galdaLio.Security)option).Name = name;
            // The underlying price is read directly from the underlying's Last property.
            option.UnderlyingPrice = ((galdaLio.Security)underlying).Last;
            ((galdaLio.Security)option).ExpiryDate = snapshot.LastTradeDate;
            option.Exotic = true;
            // The strike is the midpoint of the ordered barriers. For example, barriers at 1.10
            // and 1.12 give a strike of 1.11. When Bid equals Ask, the strike and both barriers
            // are the same value.
            option.Strike = (snapshot.Bid + snapshot.Ask) / 2d;
            option.LowerBarrier = snapshot.Bid;
            option.UpperBarrier = snapshot.Ask;

            ((galdaLio.Security)option).ExoticPayout_AssetCurrency = snapshot.UnderlyingPrice;
            ((galdaLio.Security)option).Symbol = symbol;
            ((galdaLio.Security)option).SetFixedPriceDecimalDigits(8);
            ((galdaLio.Security)option).SetFixedMinTick(1e-08);

            ((galdaLio.Security)option).OptionPremiumConvention = ((galdaLio.Security)underlying).OptionPremiumConvention;
            ((galdaLio.Security)option).OptionDeltaConvention = ((galdaLio.Security)underlying).OptionDeltaConvention;
            ((galdaLio.Security)option).OptionPaymentForeignDomestic = ((galdaLio.Security)underlying).OptionPaymentForeignDomestic;
            // The option is attached to the underlying only after every field and convention has
            // been filled, and that instance is returned.
            underlying.AddOption(ref option);
            return option;
        }
    }
}
