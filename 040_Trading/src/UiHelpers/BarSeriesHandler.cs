/*
 * Requests historical price data for a chart selection from a feed connection and turns each reply
 * line into Bar entries in a shared list. HandleChartRequest builds a query from the periodicity
 * and a day count, sends it, and schedules a 30-second fallback. ProcessMessage then sorts
 * incoming lines: tick and bar records are parsed and appended, some lines are ignored, and
 * completion lines raise Updated. The received flag links the event to the fallback, and Close
 * sets the holder's flag that stops the fallback from running.
 */
namespace UiHelpers
{
    using DataFeed;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using System.Threading;
    using calneVo;

    /// <summary>
    /// Requests historical bars from the feed server and collects the replies
    /// </summary>
    internal sealed class BarSeriesHandler : FeedConnection
    {
        /// <summary>
        /// Filled only by AddTickBar and AddBar, in the order the records arrive; GetStatus hands
        /// out this same instance, so callers see later additions.
        /// </summary>
        private readonly List<Bar> bars;
        /// <summary>
        /// Set to true each time Updated is raised; the delayed check in HandleChartRequest tests
        /// it before reporting a timeout.
        /// </summary>
        private readonly ThreadSafeBool notificationPackageReceived;
        /// <summary>
        /// Holds both the subscriber delegate for Updated and the flag that Close sets and the
        /// delayed action checks.
        /// </summary>
        private AccountTabsControl.EventHolder _manager;

        public List<Bar> GetStatus() => bars;
        public event EventHandler Updated
        {
            // Lock-free subscribe: read the current delegate, build a new combined one, and swap
            // it in only if no other thread replaced it meanwhile; otherwise retry with the value
            // CompareExchange returned.
            add
            {
                EventHandler receivedHandler = _manager.handler, originalHandler;

                do
                {
                    originalHandler = receivedHandler;
                    var combinedHandler = (EventHandler)Delegate.Combine(originalHandler, value);
                    receivedHandler = Interlocked.CompareExchange(ref _manager.handler, combinedHandler, originalHandler);
                }
                while (receivedHandler != originalHandler);

            }
            remove
            {
                // Same compare-exchange loop as add, with Delegate.Remove; removing a handler that
                // was never added leaves the list unchanged.
                EventHandler receivedHandler = _manager.handler, originalHandler;

                do
                {
                    originalHandler = receivedHandler;
                    var remainingHandler = (EventHandler)Delegate.Remove(originalHandler, value);
                    receivedHandler = Interlocked.CompareExchange(ref _manager.handler, remainingHandler, originalHandler);
                }
                while (receivedHandler != originalHandler);

            }
        }
        /// <summary>
        /// The flag is set before the handlers run, so a pending timeout check already sees the
        /// reply as received; with no subscribers the null-conditional call does nothing.
        /// </summary>
        private void LaunchNotificationPackageEvent()
        {
            notificationPackageReceived.Value = true;
            _manager.handler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The base constructor runs before these fields are created.
        /// </summary>
        public BarSeriesHandler(int channelManagerID) : base(channelManagerID)
        {
            _manager = new AccountTabsControl.EventHolder();
            bars = new List<Bar>();
            notificationPackageReceived = new ThreadSafeBool(false);
        }

        /// <summary>
        /// The holder's flag makes base.Close run only once; later calls do nothing.
        /// </summary>
        protected override void Close(bool plugin)
        {
            if (!_manager.isActive)
            {
                _manager.isActive = true;
                base.Close(plugin);
            }
        }

        protected override void StartSession()
        {
            var request = PriceQuote.DecodeText(7, 1358569500, 9);
            ClientSocket.Send(AccountTabsControl.GetEncoding(687, 686).GetBytes(request));
        }

        /// <summary>
        /// Checks run in a fixed order: whole-message substring tests come before the split, so a
        /// line matching a completion or ignore marker is never parsed as a record.
        /// </summary>
        protected override void ProcessMessage(ref string message)
        {
            if (string.IsNullOrEmpty(message))
                return;

            if (message.Contains(PriceBar.ResolveResourceString(3, typeof(Evdalor.SymbolSelectionUI.FrmSymbolSelection), 1041878591))
                || message.Contains(PriceQuote.DecodeText(7, 1358569591, 3)))
            {
                LaunchNotificationPackageEvent();
                return;
            }

            if (message.Contains(PriceQuote.DecodeText(0, 1358569542, 9))
                || message.Contains(StringLookup.DecryptString(null, null, 1646263244, 2)))
                return;

            // The first field picks the record type; the parsers read fields by position from this
            // array.
            var extraData = message.Split(Separators, StringSplitOptions.None);
            if (extraData == null || extraData.Length < 1)
                return;

            var messageType = extraData[0];
            if (messageType == StringLookup.DecryptString(null, null, 1646263228, 2)
                || messageType == PriceQuote.DecodeText(8, 1358569538, 0))
            {
                AddTickBar(ref extraData);
                return;
            }

            if (messageType == StringLookup.DecryptString(null, null, 1646263493, 4))
                return;

            if (messageType == StringLookup.DecryptString(null, null, 1646263216, 8))
            {
                AddBar(ref extraData);
                return;
            }

            if (messageType == PriceQuote.DecodeText(7, 1358569556, 3)
                || messageType == StringLookup.DecryptString(null, null, 1646263444, 0))
            {
                // These two record types are handed to ParseMessage with both the raw line and its
                // fields, and then Updated is raised.
                ParseMessage(ref message, ref extraData);
                LaunchNotificationPackageEvent();
                return;
            }

            // Any line not matched above is only written to the debug log.
            zalneBex.Logger.DFEvdalor.DebugFormat(StringLookup.DecryptString(null, null, 1646263212, 5), message);
        }

        /// <summary>
        /// A null selection or symbol returns without raising Updated, while an empty symbol raises
        /// it at once with nothing sent.
        /// </summary>
        public void HandleChartRequest(ChartSelection chartSelection)
        {
            if (chartSelection == null || chartSelection.SymbolSelection == null)
                return;
            if (string.IsNullOrEmpty(chartSelection.SymbolSelection.Symbol))
            {
                LaunchNotificationPackageEvent();
                return;
            }
            var historyQueryString = string.Empty;
            switch (chartSelection.Periodicity)
            {
                case Periodicity.Tick:
                    historyQueryString = string.Format(StringLookup.DecryptString(null, null, 1646262907, 8), chartSelection.SymbolSelection.Symbol);
                    break;
                case Periodicity.Hour:
                    {
                        var periodicity = MarketOrderPanel.GetChartPeriodicity(chartSelection, 785, 853);
                        // Hour requests are capped at 100 days, e.g. Interval 4 and BarsCount 1000
                        // give 4/24*1000+3 = 169.67, rounded to 170, then limited to 100.
                        var days = Math.Min(GetDaysToLoad(chartSelection), 100);
                        historyQueryString = string.Format(PriceQuote.DecodeText(3, 1358569633, 5),
                            chartSelection.SymbolSelection.Symbol,
                            days.ToString(),
                            periodicity);
                        break;
                    }
                // These periodicities get no query; Updated is raised and the empty query string
                // makes the method return before sending.
                case Periodicity.Volume:
                case Periodicity.Range:
                case Periodicity.Month:
                    LaunchNotificationPackageEvent();
                    break;
                default:
                    {
                        var periodicity = MarketOrderPanel.GetChartPeriodicity(chartSelection, 822, 882);
                        var days = GetDaysToLoad(chartSelection);
                        historyQueryString = string.Format(PriceQuote.DecodeText(3, 1358569633, 6),
                            chartSelection.SymbolSelection.Symbol,
                            days.ToString(),
                            periodicity);
                        break;
                    }
            }

            if (string.IsNullOrEmpty(historyQueryString))
                return;

            ClientSocket.Send(Encoding.UTF8.GetBytes(historyQueryString));
            // Runs only if Close has not set the holder's flag; the error text uses the whole
            // query string with CleanSymbol applied.
            DelayedActions.AddAction(30 * 1000, () => //nel caso non venga chiamata nessuna HISTORY entro 30 secondi notifico l'evento di ricezione storici per staccare i download
            {
                if (_manager.isActive)
                    return;

                if (MarketOrderPanel.TestAndSetFlag(notificationPackageReceived, false, true, 'ɤ', 516))
                {
                    RaiseError(string.Format(StringLookup.DecryptString(null, null, 1646263291, 4), CleanSymbol(historyQueryString)));
                    LaunchNotificationPackageEvent();
                }
            });
        }

        /// <summary>
        /// A tick needs at least 6 fields: 2 and 3 joined into a time parsed with the invariant
        /// culture, 4 the price, 5 the volume.
        /// </summary>
        private void AddTickBar(ref string[] extraData)
        {
            if (extraData == null || extraData.Length < 6)
                return;

            if (!DateTime.TryParseExact(
                    string.Format(PriceBar.ResolveResourceString(8, typeof(Evdalor.Evdalor.f), 1041878562), extraData[2], extraData[3]),
                    PriceBar.ResolveResourceString(2, typeof(ႰႰႠ), 1041878546),
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.None,
                    out DateTime time))
                return;

            TryParseValue(ref extraData, 4, out double price, double.NaN);
            TryParseValue(ref extraData, 5, out double volume, double.NaN);

            // NaN is passed as the fallback, so a field left as NaN drops the whole record instead
            // of adding a zero bar.
            if (double.IsNaN(price) || double.IsNaN(volume))
                return;

            // A tick becomes a flat bar with open, high, low and close all equal to its price.
            bars.Add(new Bar(time, price, price, price, price, volume));
        }

        /// <summary>
        /// A bar needs at least 9 fields; fields 4 to 8 hold close, low, high, open and volume in
        /// that order.
        /// </summary>
        private void AddBar(ref string[] extraData)
        {
            if (extraData == null || extraData.Length < 9)
                return;

            if (!DateTime.TryParseExact(
                    string.Format(PriceBar.ResolveResourceString(0, typeof(ColorLookup), 1041878570), extraData[2], extraData[3]),
                    PriceBar.ResolveResourceString(7, typeof(LookupTable), 1041878551),
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.None,
                    out DateTime time))
                return;

            TryParseValue(ref extraData, 4, out double closePrice, double.NaN);
            TryParseValue(ref extraData, 5, out double lowPrice, double.NaN);
            TryParseValue(ref extraData, 6, out double highPrice, double.NaN);
            TryParseValue(ref extraData, 7, out double openPrice, double.NaN);
            TryParseValue(ref extraData, 8, out double volume, double.NaN);

            if (double.IsNaN(closePrice) || double.IsNaN(lowPrice) || double.IsNaN(highPrice)
                || double.IsNaN(openPrice) || double.IsNaN(volume))
                return;

            // The values are reordered here to the constructor's open, high, low, close order.
            bars.Add(new Bar(time, openPrice, highPrice, lowPrice, closePrice, volume));
        }

        /// <summary>
        /// Converts the requested bar count into calendar days with some margin added. Minute:
        /// Interval 5 and BarsCount 288 give 5/1440*288+1 = 2. Hour: Interval 1 and BarsCount 48
        /// give 48/24+3 = 5. Day: BarsCount 20 gives 25. Week: BarsCount 10 gives (10+3)*7 = 91.
        /// Any other periodicity gives 1.
        /// </summary>
        private static int GetDaysToLoad(ChartSelection chartSelection)
        {
            int days;

            switch (chartSelection.Periodicity)
            {
                case Periodicity.Minute:
                    {
                        // Math.Round uses banker's rounding by default, so a result of exactly 2.5
                        // becomes 2.
                        days = (int)Math.Round(chartSelection.Interval / 1440d * chartSelection.BarsCount + 1d);
                        break;
                    }
                case Periodicity.Hour:
                    {
                        days = (int)Math.Round(chartSelection.Interval / 24d * chartSelection.BarsCount + 3d);
                        break;
                    }
                case Periodicity.Day:
                    days = chartSelection.BarsCount + 5;
                    break;
                case Periodicity.Week:
                    days = (chartSelection.BarsCount + 3) * 7;
                    break;
                default:
                    days = 1;
                    break;
            }

            return days;
        }

        /// <summary>
        /// Removes every occurrence of a fixed resource string from the text passed in; its one
        /// call in this class passes the full query, not a bare symbol.
        /// </summary>
        private static string CleanSymbol(string symbol)
        {
            symbol = symbol.Replace(PriceBar.ResolveResourceString(2, typeof(Evdalor.Controls.CtlLogin.ႳႭႼႤ), 1041878534), string.Empty);
            return symbol;
        }

        /// <summary>
        /// Groups a component container, a grid and a grid column as plain fields with no behavior
        /// of its own.
        /// </summary>
        internal sealed class ControlHolder
        {
            internal System.ComponentModel.IContainer container;
            internal beeUI.beeSuperGrid grid;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn column;
        }
    }
}
