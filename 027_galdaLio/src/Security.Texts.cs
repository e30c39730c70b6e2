/*
 * Turns a security's market, position and risk values into display strings for the instruments
 * table, and picks a row height for the grid panel that shows them. Each private text getter reads
 * one property or field and formats it with the invariant culture, so a dot is the decimal
 * separator whatever the user's locale. Many getters build a format from a
 * PortfoliosTableDefinition prefix joined with PriceDecimalDigits, while money values go through
 * GetStrategyCurrencyString. Several getters return an empty string for missing data, such as an
 * absent feed or an unset expiry date. GetPropertyTooltip falls back to the enum member name when
 * no tooltip text is stored.
 */
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using System;
using System.Globalization;

using beeUI;
using DevComponents.DotNetBar.SuperGrid;

using calneVo;

namespace galdaLio
{
    public partial class Security : IDisposable
    {
        /// <summary>
        /// Вычисляется и возвращает наилучшую высоту строки по столбцам таблицы
        /// </summary>
        /// <param name="panel">панель таблицы</param>
        public static int GetIdealGridRowHeight(GridPanel panel)
        {
            // The default height of 22 is returned for a null panel, for a failed permission
            // check, and when no visible column shows one of the three taller cell kinds.
            int height = 22;
            if (panel == null) return 22;

            // If this permission check fails, the columns are never inspected and rows keep the
            // default height.
            if (!FXOptionTouchPutWindow.CheckPermission((UserPermissions)85, 569, 621)) return height;

            // Null or hidden columns are skipped, so hiding a column can shrink rows back to 22 on
            // the next call.
            foreach (GridColumn col in panel.Columns)
            {
                if (col == null || col.Visible == false) continue;

                if (col.Tag is GenericColumnTag tag)
                {
                    // The tag's columnID is cast directly to Properties, so column IDs must use
                    // the same numbering as the Properties enum.
                    Properties prop = (Properties)tag.columnID;

                    if (prop == Security.Properties.BidAskVolume ||
                        prop == Security.Properties.MarketPressure ||
                        prop == Security.Properties.LastVolumeDirection)
                    {
                        // One matching column is enough. A panel with visible Bid, Ask and
                        // MarketPressure columns returns 28 as soon as the MarketPressure column
                        // is reached.
                        return 28;
                    }
                }
            }

            return height;
        }

        /// <summary>
        /// Возвращает тултип для свойства данного инструмента
        /// </summary>
        public static string GetPropertyTooltip(Properties property)
        {
            string prop;
            // A missing key and a stored null or empty text both fall back to the enum name, so
            // callers never receive an empty tooltip.
            if (PropertiesTooltips.TryGetValue(property, out prop))
            {
                if (String.IsNullOrEmpty(prop) == true)
                {
                    prop = property.ToString();
                }
            }
            else
            {
                prop = property.ToString();
            }
            return prop;
        }

        #region Мастер-свойства таблицы инструментов

        private string GetDataFeedName()
        {
            // With no data feed attached, the cell is blank rather than null.
            if (m_datafeed != null) return m_datafeed.DataFeedName; return String.Empty;
        }

        private string GetSymbolName()
        {
            if (m_symbol != null) return m_symbol.Symbol; return String.Empty;
        }

        private string GetNumberOfTradesText()
        {
            int length = 0;
            // Without a trades object the cell shows "0", not a blank as the feed and symbol
            // getters do.
            if (m_trades != null) length = m_trades.NumberOfTrades; return length.ToString();
        }

        private string GetAverageLoadPriceText()
        {
            // Uses one more decimal than the price precision. With PriceDecimalDigits of 2, the
            // format becomes the display prefix followed by "3".
            double value = this.AverageLoadPrice; return value.ToString(PortfoliosTableDefinition.DISPLAY_DIGITS_FORMAT + (PriceDecimalDigits + 1).ToString(), System.Globalization.CultureInfo.InvariantCulture);
        }

        private string GetQuantityText()
        {
            double value = Quantity;
            return value.ToString(PortfoliosTableDefinition.PRICE_DIGITS_FORMAT, CultureInfo.InvariantCulture);
        }

        private string GetBidText()
        {
            double value = Bid;
            // Bid, Ask and Last are written without a format string, so the number of decimals
            // shown varies from value to value.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private string GetAskText()
        {
            return Ask.ToString(CultureInfo.InvariantCulture);
        }

        private string GetLastText()
        {
            return Last.ToString(CultureInfo.InvariantCulture);
        }

        private string GetBidSizeText()
        {
            // Bid and ask sizes share the share-volume format. Trade volume below uses the
            // separate units variant.
            return m_bidSize.ToString(PortfoliosTableDefinition.SHARE_VOLUME_DIGITS_FORMAT, CultureInfo.InvariantCulture);
        }

        private string GetAskSizeText()
        {
            return m_askSize.ToString(PortfoliosTableDefinition.SHARE_VOLUME_DIGITS_FORMAT, CultureInfo.InvariantCulture);
        }

        private string GetTradeVolumeText()
        {
            return m_tradeVolume.ToString(PortfoliosTableDefinition.SHARE_VOLUME_UNITS_DIGITS_FORMAT, CultureInfo.InvariantCulture);
        }

        private string GetDailyVolumeText()
        {
            // A daily volume of zero shows a blank cell instead of "0".
            if (m_dailyVolume != 0) return m_dailyVolume.ToString(PortfoliosTableDefinition.PRICE_DIGITS_FORMAT, CultureInfo.InvariantCulture);
            return String.Empty;
        }

        private string GetConnectedText()
        {
            // The connected flag is shown as the code "1" when true and "3" otherwise, not as
            // readable text.
            if (m_connected == true) return "1";
            return "3";
        }

        private string GetExpiryDateText()
        {
            // DateTime.MinValue marks an unset expiry. No culture is passed here, so the month
            // abbreviation follows the current culture, unlike the other getters.
            if (m_expiryDate != DateTime.MinValue) return m_expiryDate.ToString("dd MMM yyyy");
            return String.Empty;
        }

        private string GetDisplayName()
        {
            return this.Name;
        }

        private string GetProfitLossPriceTypeText()
        {
            return this.ProfitLossPriceType.ToString();
        }

        private string GetProfitLossPriceText()
        {
            return ProfitLossPriceValue.ToString(CultureInfo.InvariantCulture);
        }

        private string GetSpreadText()
        {
            double value = Spread;
            // The spread uses exactly PriceDecimalDigits decimals. With 4 digits, the format is
            // the display prefix followed by "4".
            return value.ToString(PortfoliosTableDefinition.DISPLAY_DIGITS_FORMAT + PriceDecimalDigits.ToString(), CultureInfo.InvariantCulture);
        }

        private string GetSpreadPercentText()
        {
            double value = SpreadPercent;
            // F2 rounds to two decimals, so 0.456 becomes "0.46".
            return value.ToString("F2", CultureInfo.InvariantCulture);
        }

        private string GetMarketPressureText()
        {
            return MarketPressure.ToString("F2", CultureInfo.InvariantCulture);
        }

        private string GetCommitmentText()
        {
            // Commitment, total amount, unrealized, correction, realized and every position Greek
            // share GetStrategyCurrencyString, so changing that method changes all of these cells
            // together.
            return GetStrategyCurrencyString(Commitment);
        }

        private string GetTotalAmountText()
        {
            return GetStrategyCurrencyString(TotalAmount);
        }

        private string GetUnRealizedText()
        {
            return GetStrategyCurrencyString(UnRealized);
        }

        private string GetUnRealizedPercentText()
        {
            double value = UnRealizedPercent;
            return value.ToString("F2", CultureInfo.InvariantCulture);
        }

        private string GetTotalCorrectionText()
        {
            return GetStrategyCurrencyString(TotalCorrection); ;
        }

        private string GetRealizedText()
        {
            return GetStrategyCurrencyString(Realized);
        }

        private string GetTotalBrokerCostsText()
        {
            // Broker costs go through FormatCurrency with the security's own CurrencySymbol
            // instead of GetStrategyCurrencyString.
            return FXOptionFendetixBlackScholesCall.FormatCurrency(TotalBrokerCosts, CurrencySymbol, 976, 'Ϫ');
        }

        private string GetDeltaText()
        {
            // Per-unit Greeks use the instrument's price precision, while the position Greeks
            // further down are shown as currency strings.
            return Delta.ToString(PortfoliosTableDefinition.DISPLAY_DIGITS_FORMAT + PriceDecimalDigits.ToString(), CultureInfo.InvariantCulture);
        }

        private string GetGammaText()
        {
            double value = Gamma;
            return value.ToString(PortfoliosTableDefinition.DISPLAY_DIGITS_FORMAT + PriceDecimalDigits.ToString(), CultureInfo.InvariantCulture);
        }

        private string GetThetaText()
        {
            double value = Theta;
            return value.ToString(PortfoliosTableDefinition.DISPLAY_DIGITS_FORMAT + PriceDecimalDigits.ToString(), CultureInfo.InvariantCulture);
        }

        private string GetVegaText()
        {
            double value = Vega;
            return value.ToString(PortfoliosTableDefinition.DISPLAY_DIGITS_FORMAT + PriceDecimalDigits.ToString(), CultureInfo.InvariantCulture);
        }

        private string GetRhoText()
        {
            double value = Rho;
            return value.ToString(PortfoliosTableDefinition.DISPLAY_DIGITS_FORMAT + PriceDecimalDigits.ToString(), CultureInfo.InvariantCulture);
        }

        private string GetPositionDeltaText()
        {
            return GetStrategyCurrencyString(PositionDelta);
        }

        private string GetPositionGammaText()
        {
            return GetStrategyCurrencyString(PositionGamma);
        }

        private string GetPositionThetaText()
        {
            return GetStrategyCurrencyString(PositionTheta);
        }

        private string GetPositionVegaText()
        {
            return GetStrategyCurrencyString(PositionVega);
        }

        private string GetPositionRhoText()
        {
            return GetStrategyCurrencyString(PositionRho);
        }

        private string GetPositionTimeValueText()
        {
            return GetStrategyCurrencyString(PositionTimeValue);
        }

        private string GetPositionVannaText()
        {
            return GetStrategyCurrencyString(PositionVanna);
        }

        private string GetPositionVommaText()
        {
            return GetStrategyCurrencyString(PositionVomma);
        }

        private string GetPositionCharmText()
        {
            return GetStrategyCurrencyString(PositionCharm);
        }

        private string GetPositionVetaText()
        {
            return GetStrategyCurrencyString(PositionVeta);
        }

        private string GetPositionColorText()
        {
            return GetStrategyCurrencyString(PositionColor);
        }

        private string GetPositionSpeedText()
        {
            return GetStrategyCurrencyString(PositionSpeed);
        }

        private string GetPositionUltimaText()
        {
            return GetStrategyCurrencyString(PositionUltima);
        }

        private string GetPositionZommaText()
        {
            return GetStrategyCurrencyString(PositionZomma);
        }

        private string GetDeltaPercentText()
        {
            double value = DeltaPercent;
            // The format string is fetched from DecodeLookupString on every call rather than
            // written as a literal.
            return value.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(5, typeof(galdaLio.Strategies.StrategySettings), 1921023583), CultureInfo.InvariantCulture);
        }

        private string GetGammaPercentText()
        {
            double value = GammaPercent;
            return value.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(2, typeof(Underlying), 1921023576), CultureInfo.InvariantCulture);
        }

        private string GetLotSizeText()
        {
            return LotSize.ToString(CultureInfo.InvariantCulture);
        }

        private string GetPointValueText()
        {
            return PointValue.ToString(CultureInfo.InvariantCulture);
        }

        private string GetMinTickText()
        {
            // The minimum tick comes from the GetMinTick method rather than from a property.
            double value = GetMinTick();
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private string GetMultiplierText()
        {
            double value = Multiplier;
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private string GetCorrectionQuantityText()
        {
            // Correction quantity uses the advanced price format, while Quantity above uses the
            // plain price format, so the two can show different precision.
            return CorrectionQuantity.ToString(PortfoliosTableDefinition.ADVANCED_PRICE_DIGITS_FORMAT, CultureInfo.InvariantCulture);
        }

        private string GetPositionMultiplierText()
        {
            return PositionMultiplier.ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
