/*
 * Computes a two-decimal money amount for a single real market order, and defines a contract
 * symbol selection that prices profit/loss, order amount and take-profit/stop-loss levels from
 * PointValue and treats any time as in session. The order amount starts from PointValue times
 * LotSize, is scaled by a USD value from the feed for one security type, then is multiplied by the
 * filled quantity and price or, with no fill, by the requested quantity and a request or quote
 * price. ContractSelection copies, saves and reads itself through helper and base routines, and
 * its nested serializer passes streams and writers to those routines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using calneVo;
using DataFeed;
using SymbolManagerConnector;

namespace App.Trading
{
    internal sealed class RealMarketOrderAmount : SingleRealMarketOrder
    {
        /// <summary>
        /// Holds the feed given to the constructor; when it is null, the USD lookup yields NaN.
        /// </summary>
        private LoginForm2.ClientHolder clientHolder = new LoginForm2.ClientHolder();

        public RealMarketOrderAmount(Fendetix.Fendetix feed)
        {
            IDataFeed dataFeed = feed;
            clientHolder.client = dataFeed as Fendetix.Fendetix;
        }

        /// <summary>
        /// Returns 0 whenever there is no symbol or no usable price.
        /// </summary>
        protected override double GetOrderAmount()
        {
            double amount = 0d;
            if (m_symbol == null)
                return Math.Round(amount, 2);

            // For example, PointValue 10 and LotSize 100 give 1000 per unit.
            double valuePerUnit = m_symbol.PointValue * m_symbol.LotSize;
            string securityType = OptionSelectionWindow.GetText(m_symbol.SecurityType, 'Ϙ', 903).ToLower();
            // USD scaling applies only when the lower-cased security type matches this decoded
            // string.
            if (securityType == ControlHelpers.DecodeString(null, 1636928124, 7))
            {
                double usdValue = clientHolder.client?.GetValueUSD(m_symbol.Symbol) ?? double.NaN;
                if (Extensions.IsValidPrice(usdValue))
                    valuePerUnit *= usdValue;
            }

            // A fill takes precedence over the request; magnitudes within Epsilon count as no
            // fill.
            if (Math.Abs(m_filledQuantity) > double.Epsilon)
            {
                // For example, 2 filled at 50 with 1000 per unit gives 100000.
                amount = m_filledQuantity * m_filledPrice * valuePerUnit;
            }
            else
            {
                // Price fallback order: request price, then tick price, then the tick's bid/ask
                // average.
                double? price = GetRequestPrice();
                if (!price.HasValue || price.Value < double.Epsilon)
                {
                    object quote = CollectionHelpers.GetQuote(BookNativeMethods.GetSymbolName(m_symbol, 596, 'ȯ'), 420, 488);
                    // Without a Tick quote no price can be found, so the amount stays 0.
                    if (!(quote is Tick))
                        return Math.Round(amount, 2);

                    price = CollectionHelpers.GetTickPrice(quote as Tick, 'Ǎ', 497);
                    if (!Extensions.IsValidPrice(price.Value))
                        price = ((Tick)quote).TryGetBidAskAverage();
                }

                // A missing or non-positive price leaves the amount at 0.
                if (price.HasValue && price.Value >= double.Epsilon)
                    amount = m_reqQuantity * price.Value * valuePerUnit;
            }

            return Math.Round(amount, 2);
        }
    }

    internal sealed class ContractSelection : SymbolSelection
    {
        /// <summary>
        /// CreateCopy assigns this to the copy as is.
        /// </summary>
        internal InstrumentMapping Details;

        public override SymbolSelection CreateCopy()
        {
            ContractSelection copy = new ContractSelection();
            HelperMethods.CopySymbolSelection(copy, this, 901, 938);
            copy.Details = Details;
            return copy;
        }

        public override double? GetSecondaryCurrencyTradeQuantity(double quantity, double price)
        {
            // For example, quantity 3 at price 20 with PointValue 2 gives 120.
            return quantity * price * PointValue;
        }

        public override double GetProfitLoss(double volume, double openPrice, double closePrice)
        {
            // An invalid open price returns 0 instead of dividing by it.
            if (!Extensions.IsValidPrice(openPrice))
                return 0d;
            // For example, open 100, close 110, volume 5 and PointValue 2 give 0.1 × 5 × 2 = 1.
            return (closePrice / openPrice - 1d) * volume * PointValue;
        }

        public override double GetOrderAmount(double volume, double price)
        {
            // Ignores price; the amount depends only on volume and PointValue.
            return volume * PointValue;
        }

        public override double GetTakeProfitStopLossPrice(double volume, double openPrice,
            double tickCount, bool isLong)
        {
            // Any infinite, NaN or near-zero input returns NaN.
            if (double.IsInfinity(volume) || double.IsNaN(volume) || Math.Abs(volume) < double.Epsilon)
                return double.NaN;
            if (double.IsInfinity(openPrice) || double.IsNaN(openPrice) || Math.Abs(openPrice) < double.Epsilon)
                return double.NaN;
            if (double.IsInfinity(tickCount) || double.IsNaN(tickCount) || Math.Abs(tickCount) < double.Epsilon)
                return double.NaN;

            // For example, volume 50, open 100 and tickCount 2 give 150 / 100 × 2 = 3; only long
            // positions pass through RoundTick.
            double price = (volume + openPrice) / openPrice * tickCount;
            if (isLong)
                price = RoundTick(price);
            return price;
        }

        public override bool IsInSession(DateTime time)
        {
            return true;
        }

        public override bool IsInSession(DateTime time, double position, bool buyOrder)
        {
            return true;
        }

        public override void GetCurrentTimeSession(DateTime time, out DateTime startTime, out DateTime endTime)
        {
            // Ignores the time argument and uses the current UTC day, ending one millisecond
            // before the next midnight.
            startTime = DateTime.UtcNow.Date;
            endTime = startTime.AddDays(1d).AddMilliseconds(-1d);
        }

        public override void GetTodayTimeSession(DateTime time, out DateTime startTime, out DateTime endTime)
        {
            startTime = DateTime.UtcNow.Date;
            endTime = startTime.AddDays(1d).AddMilliseconds(-1d);
        }

        public override void GetTradingHours(DateTime time, Action<TimeSpan, TimeSpan, bool> action)
        {
            // A null callback is skipped; otherwise it receives the full day, flagged as 24 hours.
            if (action != null)
                action(TimeSpan.Zero, new TimeSpan(0, 23, 59, 59, 999), true);
        }

        public override void GetTradingHours(DateTime Time, out TimeSpan FromTime, out TimeSpan ToTime,
            out bool Is24h)
        {
            FromTime = TimeSpan.Zero;
            ToTime = new TimeSpan(0, 23, 59, 59, 999);
            Is24h = true;
        }

        public override string GetProfitLossString(double value)
        {
            // Acts as the default symbol, replaced by the symbol of a non-null currency
            // description found in Connection.currencies.
            IEnumerable<char> currencySymbol = ProgressForm.GetCurrencySymbol(this, 832, 801);
            CurrencyDescription description;
            if (Connection.currencies.TryGetValue(ControlHelpers.GetCurrencyKey(this, 7, 29), out description)
                && description != null)
            {
                currencySymbol = description.Symbol;
            }
            return value.ToCurrencyString((string)currencySymbol);
        }

        public override void SaveBinaryWriter(BinaryWriter writer)
        {
            // This tag must match the one ReadBinary passes, or reading back fails.
            SaveBinaryWriterBase(writer, 16095057);
        }

        internal void WriteBinary(BinaryWriter writer)
        {
            HelperMethods.SaveToBinaryWriter(this, writer, 107, 89);
        }

        internal static ContractSelection ReadBinary(MemoryStream stream)
        {
            ContractSelection selection = new ContractSelection();
            // Returns null when the base reader rejects the stream.
            if (selection.ReadBinaryReaderBase(stream, 16095057))
                return selection;
            return null;
        }

        internal sealed class ContractSelectionSerializer : SymbolSelectionSerializer
        {
            public override SymbolSelection ReadBinaryReader(MemoryStream stream)
            {
                return ContractSelection.ReadBinary(stream);
            }

            public override void SaveBinaryWriter(BinaryWriter writer, SymbolSelection symbol)
            {
                // Writes nothing for symbols that are not ContractSelection.
                ContractSelection contract = symbol as ContractSelection;
                if (contract != null)
                    contract.WriteBinary(writer);
            }
        }
    }
}
