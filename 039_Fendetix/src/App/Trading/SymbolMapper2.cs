/*
 * Turns a Fendetix instrument into a SymbolSelection describing how it trades, and adds many small
 * static helpers that forward to a single property, method or framework call. FromInstrument first
 * picks one of two selection shapes by comparing InstrumentType with decoded text. It then fills
 * the fields both shapes share on whichever one it built: quote currency, expiry, category,
 * minimum amount, quantity hint, broker order parameters and tick map. The static constructor
 * hooks a resource resolver through EnsureResourceResolver before the type is first used. The
 * helpers ignore their key arguments, except where an XOR of the two keys chooses between two
 * results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using DataFeed;
using Fendetix;

namespace App.Trading
{
    internal sealed partial class SymbolMapper2
    {
        #region Fields
        /// <summary>
        /// Source instrument, set by FromInstrument before Selection is built; on the SymbolOrder
        /// path it is also reached back through Details, which points at this object.
        /// </summary>
        public FendetixInstrument Instrument;

        /// <summary>
        /// Filled by FromInstrument; both of its branches assign it, so a non-null result always
        /// carries a Selection.
        /// </summary>
        public SymbolSelection Selection;

        /// <summary>
        /// Marks that the ResourceResolve handler has been added; it is read without a lock and
        /// written only inside one.
        /// </summary>
        private static bool _resolverHooked;

        #endregion

        #region Constructors
        /// <summary>
        /// The type initializer runs before any static member or instance is used, so the resolver
        /// is hooked before resource lookups made through this type.
        /// </summary>
        [SecuritySafeCritical]
        static SymbolMapper2()
        {
            EnsureResourceResolver();
        }

        #endregion

        #region Methods
        #region Public methods
        /// <summary>
        /// Returns null for a null instrument. relevantMapper is optional: when given, it can
        /// supply a historical symbol link for expiring instruments and a copy of its broker order
        /// parameters.
        /// </summary>
        public static SymbolMapper2 FromInstrument(FendetixInstrument instrument, SymbolMapper relevantMapper)
        {
            if (instrument == null)
                return null;

            var router = new SymbolMapper2 { Instrument = instrument };

            // The type matching this text gets a plain SymbolSelection with two quantity decimals
            // and a point value taken from the contract size; every other type gets a SymbolOrder.
            if (PortfolioBook.AreStringsEqual<string, string>(instrument.InstrumentType, ControlHelper.DecodeText(6, ')', 544009655), 911, '\u03AF'))
            {
                // A missing ContractSize counts as 1, and a size rejected by IsValidPriceValue is
                // also reset to 1, so PointValue never holds an unchecked size.
                var contractSize = instrument.ContractSize ?? 1;

                if (!PortfolioBook.IsValidPriceValue(contractSize, 921, 965))
                    contractSize = 1;

                // The CategoryID of 2 set here does not last: both expiry branches below overwrite
                // it with 20.
                router.Selection = new SymbolSelection
                {
                    DataFeed = StringResolver.DecodeString(null, null, 1434606535, 4),
                    SecurityType = instrument.Kind,
                    Symbol = instrument.InstrumentName,
                    Name = instrument.InstrumentName,
                    CategoryID = 2,
                    Currency = instrument.BaseCurrency,
                    CurrencyID = TradingSessionSelection.GetCurrencyCode(instrument.BaseCurrency, HistoryParametersControl.ResolveResourceString(1, typeof(TradingSessionSelection.IntLookup), 1528077989), '\u001C', 9),
                    SuggestedSecurityType = SecurityType.FX_FUTURE_FENDETIX_CRYPTO,
                    OrdersQuantityDecimalDigits = 2,
                    StrategyEngine = StrategyEngineType.CRYPTO_CURRENCIES,
                    PointValue = contractSize
                };
            }
            else
            {
                // SymbolOrder path with six quantity decimals and margin notional mode. A second
                // comparison of InstrumentType picks between the two suggested security types.
                var symbolSelection = new SymbolOrder
                {
                    DataFeed = StringResolver.DecodeString(null, null, 1434606530, 1),
                    SecurityType = instrument.Kind,
                    Symbol = instrument.InstrumentName,
                    Name = instrument.InstrumentName,
                    CategoryID = 2,
                    Currency = instrument.BaseCurrency,
                    CurrencyID = TradingSessionSelection.GetCurrencyCode(instrument.BaseCurrency, HistoryParametersControl.ResolveResourceString(0, typeof(QuoteUnSubscriptionRequest), 1528077988), '\u038E', 923),
                    DefaultNotionalMode = NotionalMode.Margin,
                    SuggestedSecurityType = PortfolioBook.AreStringsEqual<string, string>(instrument.InstrumentType, ControlHelper.DecodeText(4, '4', 544009653), 665, '\u02B9') ? SecurityType.FX_FUTURE_FENDETIX_CRYPTO : SecurityType.FX_FUTURE_FENDETIX,
                    OrdersQuantityDecimalDigits = 6,
                    StrategyEngine = StrategyEngineType.CRYPTO_CURRENCIES,
                    Details = router
                };

                // Assigned after the initializer so that Details already refers to the finished
                // router.
                router.Selection = symbolSelection;
            }

            // The quote currency is stored by its Checksum; when FindCurrency returns null the ID
            // becomes -1.
            router.Selection.QuoteCurrencyID = SymbolMapper.FindCurrency(instrument.QuoteCurrency)?.Checksum ?? -1;

            if (instrument.ExpirationTimestamp.HasValue)
            {
                // The raw expiration timestamp passes through CharBuffers and is then converted to
                // a local DateTime.
                var expiration = FendetixSocketClient.CharBuffers(instrument.ExpirationTimestamp.Value);

                var dtMax = Fendetix.Resources.Fendetix.ToLocalDateTime(ref expiration, 531, '\u0270');

                // Dates in year 3000 or later are treated as no real expiry and leave Expiry
                // unset; for example, a year-9999 date is skipped, while a year-2030 date is
                // stored.
                if (dtMax.Year < 3000)
                    router.Selection.Expiry = dtMax;

                // Category 20 is set on this branch and on the else branch alike, so every
                // selection ends with CategoryID 20.
                router.Selection.CategoryID = 20;

                // Runs only for expiring instruments, and only when relevantMapper is present and
                // AreSelectionsEqual accepts its Selection compared with null; SetHistoricalSymbol
                // then links the old selection to the new one.
                if (relevantMapper != null && ControlHelper.AreSelectionsEqual<SymbolSelection, SymbolSelection>(relevantMapper.Selection, null, 883, '\u031C'))
                    OrderAmountRequest.SetHistoricalSymbol(relevantMapper.Selection, router.Selection, 652, 708);
            }
            else
            {
                router.Selection.CategoryID = 20;
            }

            // The minimum trade amount serves as both the minimum and the block size, so
            // quantities step in multiples of it. For example, 0.001 makes both values 0.001 and
            // switches on UseAmountAsQuantity.
            if (instrument.MinTradeAmount.HasValue)
            {
                router.Selection.MinimumAmount = instrument.MinTradeAmount.Value;
                router.Selection.OrdersQuantityBlockSize = instrument.MinTradeAmount.Value;
                router.Selection.UseAmountAsQuantity = true;

                // For the type matching this text, the hint combines BaseCurrency with the block
                // size. Otherwise it shows only the block size. In both cases the size is
                // formatted with a resolved format string and culture.
                if (PortfolioBook.AreStringsEqual<string, string>(instrument.InstrumentType, ControlHelper.DecodeText(5, '\u001D', 544009652), 803, '\u0303'))
                {
                    router.Selection.QuantityFieldHint =
                        ChartOrderPanel.FormatText<object, object, string>(LoginPanel.DecodeResourceStringWithForm(788259622, null, null, 6),
                                                                          instrument.BaseCurrency,
                                                                          router.Selection.OrdersQuantityBlockSize.ToString(KeyValueGridControl.ResolveString(3, 77298589, typeof(BookSubscriptionResponse)), KeyValueGridControl.GetCulture(691, 726)),
                                                                          '\u0196', 498);
                }
                else
                {
                    router.Selection.QuantityFieldHint =
                        LoginPanel.FormatString<object, string>(PortfolioBook.LookupString(null, 2116114072, 2, null),
                                                                router.Selection.OrdersQuantityBlockSize.ToString(KeyValueGridControl.ResolveString(7, 77298585, typeof(FendetixOpenOrder)), KeyValueGridControl.GetCulture(80, 53)),
                                                                '\u01DA', 442);
                }
            }
            else if (HistoryParametersControl.IsStringMatch<string, string>(instrument.InstrumentType, ControlHelper.DecodeText(5, '6', 544009652), '3', 27))
            {
                // With no minimum amount, only the type matching the comparison above receives a
                // fixed hint; other types keep the hint they already had.
                router.Selection.QuantityFieldHint = KeyValueGridControl.ResolveString(3, 77298586, typeof(SymbolMapper2));
            }

            if (relevantMapper != null)
            {
                // Broker order parameters are copied through CreateCopyOrEmpty only when both the
                // old Selection and its parameters exist; otherwise the new selection keeps its
                // own defaults.
                if (relevantMapper.Selection != null && relevantMapper.Selection.BrokerOrderParameters != null)
                    router.Selection.BrokerOrderParameters =
                        BrokerOrderParameters.CreateCopyOrEmpty(relevantMapper.Selection.BrokerOrderParameters);
            }

            if (instrument.TickSize.HasValue)
            {
                // A single entry keyed at negative infinity makes one tick size apply at every
                // price; for example, TickSize 0.5 gives the map {-∞ → 0.5}. Without TickSize, no
                // map is set.
                var ticksMap = new SortedDictionary<double, double> { { double.NegativeInfinity, instrument.TickSize.Value } };

                router.Selection.SetTicksMap(ticksMap);
            }

            return router;
        }

        #endregion

        #region Internal methods
        /// <summary>
        /// Double-checked locking: the first test skips the lock once the handler is hooked, and
        /// the second, inside the lock, prevents two threads that both passed the first test from
        /// adding ChartOrderPanel.ResolveAssembly twice.
        /// </summary>
        [SecuritySafeCritical]
        internal static void EnsureResourceResolver()
        {
            if (_resolverHooked)
                return;

            // The lock is taken on the Type object itself, so any other code locking on
            // typeof(SymbolMapper2) contends with this.
            lock (typeof(SymbolMapper2))
            {
                if (!_resolverHooked)
                {
                    // The flag is set before the handler is added; if adding throws, the flag
                    // stays true and no later call tries again.
                    _resolverHooked = true;
                    AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(ChartOrderPanel.ResolveAssembly);
                }
            }
        }

        /// <summary>
        /// Looks up a resource string for the given culture. name is cast with as, so a name that
        /// is not a string reaches GetString as null.
        /// </summary>
        [SecuritySafeCritical]
        internal static string GetResourceString<T0, T1, T2>(T2 manager, T1 name, T0 culture, int keyA, int keyB)
            where T0 : CultureInfo where T1 : class where T2 : ResourceManager
        {
            return manager.GetString(name as string, culture);
        }

        [SecuritySafeCritical]
        internal static void SelectNode<T0, T1>(T1 tree, T0 node, int keyA, char keyB)
            where T0 : DevComponents.AdvTree.Node where T1 : DevComponents.AdvTree.AdvTree
        {
            // Calls like this one simply forward to the framework member and take no notice of
            // keyA and keyB.
            tree.SelectedNode = node;
        }

        [SecuritySafeCritical]
        internal static void BeginTreeUpdate<T0>(T0 tree, int keyA, short keyB) where T0 : DevComponents.AdvTree.AdvTree
        {
            tree.BeginUpdate();
        }

        [SecuritySafeCritical]
        internal static string GetCategoryName<T0>(T0 selection, short keyA, int keyB) where T0 : SymbolSelection
        {
            object category = selection.Category;
            // Category is read as an object and cast with as, so a category that is not a string
            // gives null.
            return category as string;
        }

        /// <summary>
        /// value is passed by ref but only read; the result is the same date at midnight, with the
        /// same Kind.
        /// </summary>
        [SecuritySafeCritical]
        internal static DateTime GetDate(ref DateTime value, char keyA, short keyB)
        {
            return value.Date;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ColorEx GetBackColor<T0>(T0 style, int keyA, char keyB) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            // XOR of the keys picks the member: when keyA ^ keyB equals 126 the text ForeColor is
            // returned, for example keyA 0 with keyB '~' (126). Any other pair returns BackColor1.
            return (keyB ^ keyA) - 125 == 1 ? style.ForeColor : style.BackColor1;
        }

        [SecuritySafeCritical]
        internal static void AddControlToLayout<T0, T1>(T0 controls, T1 control, int column, int row, int keyA, char keyB)
            where T0 : TableLayoutControlCollection where T1 : Control
        {
            controls.Add(control, column, row);
        }

        [SecuritySafeCritical]
        internal static void SetSymbolName<T0, T1>(T1 selection, T0 name, short keyA, char keyB)
            where T0 : class where T1 : SymbolSelection
        {
            // A name that is not a string is stored as null, because of the as cast.
            selection.Name = name as string;
        }

        [SecuritySafeCritical]
        internal static double AbsoluteValue(double value, int keyA, short keyB)
        {
            return Math.Abs(value);
        }

        [SecuritySafeCritical]
        internal static string PadLeftString<T0>(T0 text, int totalWidth, int keyA, char keyB) where T0 : class
        {
            // text is cast with as; if it is not a string, PadLeft is called on null and throws
            // NullReferenceException.
            return (text as string).PadLeft(totalWidth);
        }

        [SecuritySafeCritical]
        internal static int GetStringLength<T0>(T0 text, char keyA, short keyB) where T0 : class
        {
            // Same as cast as PadLeftString: a value that is not a string throws instead of
            // returning a length.
            return (text as string).Length;
        }

        [SecuritySafeCritical]
        internal static DateTime OffsetDateTimeMilliseconds(ref DateTime value, double amount, char keyA, short keyB)
        {
            return (keyA ^ keyB) - 15 == 1 ? value.AddSeconds(amount) : value.AddMilliseconds(amount);
        }

        [SecuritySafeCritical]
        internal static void LogException<T0, T1>(T0 logger, T1 exception, char keyA, char keyB)
            where T0 : zalneBex.Logger where T1 : Exception
        {
            logger.Error(exception);
        }

        [SecuritySafeCritical]
        internal static void LogErrorFormat<T0, T1, T2, T3, T4>(T1 logger, T2 format, T4 arg0, T3 arg1, T0 arg2, short keyA, short keyB)
            where T1 : zalneBex.Logger where T2 : class
        {
            // All three arguments are passed to ErrorFormat as objects in order, so the format
            // placeholders {0}, {1} and {2} match arg0, arg1 and arg2.
            logger.ErrorFormat(format as string, arg0, arg1, arg2);
        }

        [SecuritySafeCritical]
        internal static WebSocketSharp.Net.ClientSslConfiguration GetSslConfiguration<T0>(T0 socket, int keyA, char keyB)
            where T0 : WebSocketSharp.WebSocket
        {
            return socket.SslConfiguration;
        }

        [SecuritySafeCritical]
        internal static string GetExceptionMessage<T0>(T0 exception, short keyA, char keyB) where T0 : Exception
        {
            return exception.Message;
        }

        [SecuritySafeCritical]
        internal static void SendText<T0, T1>(T1 socket, T0 text, short keyA, char keyB)
            where T0 : class where T1 : WebSocketSharp.WebSocket
        {
            // The text is sent as a string through the socket's Send; a payload that is not a
            // string reaches Send as null.
            socket.Send(text as string);
        }

        [SecuritySafeCritical]
        internal static Assembly GetExecutingAssembly(short keyA, int keyB)
        {
            return Assembly.GetExecutingAssembly();
        }

        [SecuritySafeCritical]
        internal static string FormatString<T0>(T0 format, object[] args, char keyA, short keyB) where T0 : class
        {
            // format is cast with as and args is passed straight to string.Format, so a non-string
            // format reaches string.Format as null.
            return string.Format(format as string, args);
        }

        [SecuritySafeCritical]
        internal static void WriteBytes<T0>(T0 stream, byte[] buffer, int offset, int count, char keyA, char keyB) where T0 : Stream
        {
            // Writes exactly count bytes from buffer, starting at offset; the range must fit
            // inside buffer.
            stream.Write(buffer, offset, count);
        }

        [SecuritySafeCritical]
        internal static TimeSpan GetTimeOfDay(ref DateTime value, short keyA, char keyB)
        {
            // Like GetDate, the ref value is only read; the result is the time elapsed since
            // midnight.
            return value.TimeOfDay;
        }

        [SecuritySafeCritical]
        internal static string GetOrderId<T0>(T0 order, int keyA, short keyB) where T0 : SingleRealMarketOrder
        {
            return order.OrderID;
        }

        [SecuritySafeCritical]
        internal static double GetFilledQuantity<T0>(T0 order, char keyA, char keyB) where T0 : RealMarketOrder
        {
            return (keyA ^ keyB) - 27 == 1 ? order.FilledPrice : order.FilledQuantity;
        }

        [SecuritySafeCritical]
        internal static string GetCloseReason<T0>(T0 args, int keyA, char keyB) where T0 : WebSocketSharp.CloseEventArgs
        {
            return args.Reason;
        }

        [SecuritySafeCritical]
        internal static DateTime GetRequestTime<T0>(T0 order, char keyA, char keyB) where T0 : RealMarketOrder
        {
            return order.RequestDateTime;
        }

        [SecuritySafeCritical]
        internal static void SetControlTag<T0, T1>(T1 control, T0 tag, short keyA, short keyB) where T1 : Control
        {
            // Any value can become the tag, since T0 has no constraint.
            control.Tag = tag;
        }

        [SecuritySafeCritical]
        internal static void SetVisible<T0>(T0 control, bool visible, int keyA, short keyB) where T0 : Control
        {
            control.Visible = visible;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetPrimaryGrid<T0>(T0 grid, int keyA, char keyB)
            where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            return grid.PrimaryGrid;
        }

        [SecuritySafeCritical]
        internal static SymbolSelection GetMicroChartSymbol<T0>(T0 book, char keyA, int keyB) where T0 : CtlBaseBook
        {
            return book.MicroChartSymbol;
        }

        [SecuritySafeCritical]
        internal static double GetBidPrice<T0>(T0 tick, char keyA, short keyB) where T0 : Tick
        {
            return tick.BidPrice;
        }

        [SecuritySafeCritical]
        internal static int GetOffers<T0>(T0 item, char keyA, short keyB) where T0 : MarketDepthItem
        {
            return item.Offers;
        }

        [SecuritySafeCritical]
        internal static double GetSize<T0>(T0 item, int keyA, char keyB) where T0 : MarketDepthItem
        {
            return item.Size;
        }

        [SecuritySafeCritical]
        internal static void SetExpandButtonType<T0>(T0 grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType buttonType, short keyA, short keyB)
            where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            grid.ExpandButtonType = buttonType;
        }

        [SecuritySafeCritical]
        internal static Color GetBackgroundColor<T0>(T0 background, int keyA, short keyB)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            return background.Color1;
        }

        [SecuritySafeCritical]
        internal static Color InvertColor(Color color, short keyA, short keyB)
        {
            // Uses the InverseBW extension to get a contrasting color for the one given.
            return calneVo.Extensions.InverseBW(color);
        }

        [SecuritySafeCritical]
        internal static void SetTextColor<T0>(T0 style, Color color, short keyA, short keyB)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            style.TextColor = color;
        }

        [SecuritySafeCritical]
        internal static int GetRowHeight<T0>(T0 header, short keyA, short keyB)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnHeader
        {
            return header.RowHeight;
        }

        [SecuritySafeCritical]
        internal static void SetHeight<T0>(T0 control, int height, char keyA, char keyB) where T0 : Control
        {
            control.Height = height;
        }

        [SecuritySafeCritical]
        internal static int GetQuoteCurrencyId<T0>(T0 selection, char keyA, int keyB) where T0 : SymbolSelection
        {
            return selection.QuoteCurrencyID;
        }

        [SecuritySafeCritical]
        internal static string FormatValue<T0>(ref double value, T0 format, int keyA, short keyB) where T0 : class
        {
            // Formats with the current culture, because no IFormatProvider is passed; value is by
            // ref but only read.
            return value.ToString(format as string);
        }

        [SecuritySafeCritical]
        internal static Color GetColor<T0>(T0 color, int keyA, char keyB) where T0 : DevComponents.DotNetBar.ColorEx
        {
            return color.Color;
        }

        [SecuritySafeCritical]
        internal static double GetPendingQuantity<T0>(T0 selection, int keyA, int keyB) where T0 : SymbolSelection
        {
            // Pending quantity is worked out by DataManager.GetPendingQty, not read from the
            // selection itself.
            return DataManager.GetPendingQty(selection);
        }

        [SecuritySafeCritical]
        internal static double GetCurrentValue<T0>(T0 priceControl, int keyA, int keyB) where T0 : DataFeedUI.TextBoxPriceControl
        {
            return priceControl.CurrentValue;
        }

        [SecuritySafeCritical]
        internal static void SetSelectedTabIndex<T0>(T0 tabControl, int index, char keyA, int keyB)
            where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            tabControl.SelectedTabIndex = index;
        }

        [SecuritySafeCritical]
        internal static void SetColumnName<T0, T1>(T1 column, T0 name, char keyA, short keyB)
            where T0 : class where T1 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.Name = name as string;
        }

        [SecuritySafeCritical]
        internal static void SetGlobalItem<T0>(T0 item, bool globalItem, char keyA, char keyB) where T0 : DevComponents.DotNetBar.BaseItem
        {
            item.GlobalItem = globalItem;
        }

        [SecuritySafeCritical]
        internal static void SetDrawZeroLine<T0>(T0 style, bool drawZeroLine, char keyA, short keyB)
            where T0 : DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle
        {
            style.DrawZeroLine = drawZeroLine;
        }

        [SecuritySafeCritical]
        internal static void SetStyle<T0>(T0 control, DevComponents.DotNetBar.eDotNetBarStyle style, short keyA, short keyB)
            where T0 : DevComponents.DotNetBar.BaseItemControl
        {
            control.Style = style;
        }

        [SecuritySafeCritical]
        internal static void SetColumnCount<T0>(T0 panel, int columnCount, int keyA, int keyB) where T0 : TableLayoutPanel
        {
            panel.ColumnCount = columnCount;
        }

        [SecuritySafeCritical]
        internal static void SetRowCount<T0>(T0 panel, int rowCount, char keyA, char keyB) where T0 : TableLayoutPanel
        {
            panel.RowCount = rowCount;
        }

        [SecuritySafeCritical]
        internal static void SetInputHorizontalAlignment<T0>(T0 control, DevComponents.Editors.eHorizontalAlignment alignment, short keyA, int keyB)
            where T0 : DevComponents.Editors.VisualControlBase
        {
            control.InputHorizontalAlignment = alignment;
        }

        [SecuritySafeCritical]
        internal static Assembly GetExecutingAssemblyChecked(int keyA, int keyB)
        {
            // Returns the same assembly as GetExecutingAssembly above.
            return Assembly.GetExecutingAssembly();
        }

        [SecuritySafeCritical]
        internal static bool AreAssembliesDifferent<T0, T1>(T0 first, T1 second, int keyA, short keyB)
            where T0 : Assembly where T1 : Assembly
        {
            // Uses Assembly's inequality operator; two null arguments count as not different.
            return first != second;
        }

        #endregion
        #endregion
    }
}
