/*
 * Holds an exchange rate from one of several sources and can format amounts in the matching
 * currency. The sources are none (rate 1), a fixed rate, the last price of a security found by ID
 * in the owning strategy, or live quotes for a feed symbol. An optional reciprocal flag inverts
 * the rate on both read and write. The shared entry state `_Info` holds the fixed rate, the
 * resolved security, the owner, the quote-driven rate and a fallback currency symbol. The quote
 * handler writes that state and the rate getter reads it. Changing the symbol unsubscribes the old
 * feed before subscribing the new one, and `Deserialize` must end with `initializeLoaded` to
 * resolve the security, subscribe and look up the currency.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;

using System.Globalization;
using System.Runtime.CompilerServices;

using DataFeed;

using SymbolManagerConnector;

using calneVo;

namespace galdaLio
{
    /// <summary>
    /// This class provides the exchange rate conversion between option underlying instrument and base currency in which it is denominated.
    /// </summary>
    public class StrategyMonetaryExchangeInfo : IDisposable
    {
        /// <summary>
        /// First integer of every serialized block; `Deserialize` returns null when the value read
        /// differs.
        /// </summary>
        const int FileSignature = 659722698;
        /// <summary>
        /// Blocks with a version above 1 carry a trailing `ReciprocatePrice` flag; older blocks
        /// leave it false.
        /// </summary>
        const int FileVersion = 2;

        /// <summary>
        /// When true, the rate getter returns 1/stored and the setter stores 1/given, so a round
        /// trip holds: setting 4 stores 0.25 and reads back 4.
        /// </summary>
        public bool ReciprocatePrice;

        /// <summary>
        /// Shared with the quote callback, which may write the market rate while the getter reads
        /// it, hence the thread-safe double.
        /// </summary>
        PutCallParity.EntryState _Info;
        Guid _UnderlyingID;
        /// <summary>
        /// Ensures the quote handler is attached and the symbol subscribed at most once between
        /// start and stop.
        /// </summary>
        bool _IsSubscribed;

        #region Public Property

        StrategyMonetaryExchangeMode _ExchangeMode = StrategyMonetaryExchangeMode.NONE;
        /// <summary>
        /// Setting a mode clears the underlying ID unless the mode is UNDERLYING, and clears the
        /// symbol (unsubscribing) unless it is SYMBOL.
        /// </summary>
        public StrategyMonetaryExchangeMode ExchangeMode
        {
            get { return _ExchangeMode; }
            set { setMode(value); }
        }

        /// <summary>
        /// Reads the stored ID only in UNDERLYING mode and Guid.Empty otherwise; setting it
        /// resolves the security whatever the mode.
        /// </summary>
        public Guid UnderlyingID
        {
            get
            {
                switch (_ExchangeMode)
                {
                    case StrategyMonetaryExchangeMode.UNDERLYING:
                        return _UnderlyingID;
                    case StrategyMonetaryExchangeMode.NONE:
                        return Guid.Empty;
                }

                return Guid.Empty;
            }
            set { setUnderlyingID(value); }
        }

        /// <summary>
        /// Reads the raw stored rate, not reciprocated, only in FIXED mode, and NaN otherwise. The
        /// setter silently ignores NaN, infinite, zero and negative values, so the stored rate
        /// stays positive.
        /// </summary>
        public double FixedRate
        {
            get
            {
                switch (_ExchangeMode)
                {
                    case StrategyMonetaryExchangeMode.NONE:
                        return double.NaN;
                    case StrategyMonetaryExchangeMode.FIXED:
                        return _Info.FixedRate;
                }

                return double.NaN;
            }
            set
            {
                if (!_fixedIsValid(value)) return;
                _Info.FixedRate = value;
            }
        }

        DataFeed.SymbolSelection _Symbol;
        /// <summary>
        /// Readable only in SYMBOL mode; assigning swaps the feed subscription through `setSymbol`.
        /// </summary>
        public DataFeed.SymbolSelection Symbol
        {
            get
            {
                switch (_ExchangeMode)
                {
                    case StrategyMonetaryExchangeMode.NONE:
                        return null;
                    case StrategyMonetaryExchangeMode.SYMBOL:
                        return _Symbol;
                }

                return null;
            }
            set { setSymbol(value); }
        }

        string _ISOCurrencyCode = string.Empty;
        public string ISOCurrencyCode
        {
            get { return _ISOCurrencyCode; }
            // Assigning re-resolves the culture, region and fallback symbol.
            set { setISOCurrencyCode(value); }
        }

        /// <summary>
        /// Empty in NONE mode. Otherwise the first available of: the connection currency symbol
        /// (set only when no culture matched), the region symbol, the culture format symbol, or the
        /// owner's symbol.
        /// </summary>
        public string CurrencySymbol
        {
            get
            {
                switch (_ExchangeMode)
                {
                    case StrategyMonetaryExchangeMode.NONE:
                        return string.Empty;
                }

                if (!string.IsNullOrEmpty(_Info.SymbolISOCurrencyCode)) return _Info.SymbolISOCurrencyCode;
                if (_CurrencyRegionInfo != null) return _CurrencyRegionInfo.CurrencySymbol;
                if (_CurrencyCulture != null) return _CurrencyCulture.NumberFormat.CurrencySymbol;
                if (_Info.Strategy != null) return _Info.Strategy.CurrencySymbol;

                return string.Empty;
            }
        }

        public StrategyContext Strategy { get { return _Info.Strategy; } }

        /// <summary>
        /// Reads never yield NaN or a non-positive rate, because every invalid source falls back to
        /// 1.
        /// </summary>
        public double CurrentExchangeRate
        {
            get { return getCurrentExchangeRate(); }
            set { setCurrentExchangeRate(value); }
        }

        RegionInfo _CurrencyRegionInfo;
        public RegionInfo CurrencyRegionInfo { get { return _CurrencyRegionInfo; } }

        CultureInfo _CurrencyCulture;
        public CultureInfo CurrencyCulture { get { return _CurrencyCulture; } }

        #endregion

        #region Construction

        /// <summary>
        /// Starts in NONE mode with fixed rate 1 and a NaN market rate, so the first valid quote
        /// fills it.
        /// </summary>
        public StrategyMonetaryExchangeInfo(StrategyContext owner)
        {
            _Info = new PutCallParity.EntryState();
            _UnderlyingID = Guid.Empty;
            _Info.FixedRate = 1;
            _ISOCurrencyCode = string.Empty;
            _Info.ThreadSafeMarketExchangeRateData = new ThreadSafeDouble(double.NaN);
            _Info.Strategy = owner;
        }

        /// <summary>
        /// Copies the mode, underlying ID, fixed rate, symbol reference and owner only. No security
        /// is resolved and no feed is subscribed, so in UNDERLYING mode the rate reads 1 until the
        /// ID is assigned again.
        /// </summary>
        public StrategyMonetaryExchangeInfo(StrategyMonetaryExchangeInfo rhs)
        {
            _Info = new PutCallParity.EntryState();
            _UnderlyingID = Guid.Empty;
            _Info.FixedRate = 1;
            _ISOCurrencyCode = string.Empty;
            _Info.ThreadSafeMarketExchangeRateData = new ThreadSafeDouble(double.NaN);

            if (rhs != null)
            {
                _ExchangeMode = rhs._ExchangeMode;
                _UnderlyingID = rhs._UnderlyingID;
                _Info.FixedRate = rhs._Info.FixedRate;
                _Symbol = rhs._Symbol;
                _Info.Strategy = rhs._Info.Strategy;
            }
        }

        /// <summary>
        /// Same copy as above, except a non-null owner replaces the copied one.
        /// </summary>
        public StrategyMonetaryExchangeInfo(StrategyMonetaryExchangeInfo rhs, StrategyContext owner)
        {
            _Info = new PutCallParity.EntryState();
            _UnderlyingID = Guid.Empty;
            _Info.FixedRate = 1;
            _ISOCurrencyCode = string.Empty;
            _Info.ThreadSafeMarketExchangeRateData = new ThreadSafeDouble(double.NaN);

            if (rhs != null)
            {
                _ExchangeMode = rhs._ExchangeMode;
                _UnderlyingID = rhs._UnderlyingID;
                _Info.FixedRate = rhs._Info.FixedRate;
                _Symbol = rhs._Symbol;
                _Info.Strategy = rhs._Info.Strategy;
            }

            if (owner != null) _Info.Strategy = owner;
        }

        #region IDisposable Members

        bool _IsDisposed = false;
        public bool IsDisposed { get { return _IsDisposed; } }

        /// <summary>
        /// Repeated calls do nothing. The managed path goes through `setSymbol(null)`, so
        /// `StopRealTime` runs while the old symbol is still set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_IsDisposed) return;

            if (disposing)
            {
                setSymbol(null);
            }

            _Info.Security = null;
            _Info.Strategy = null;

            _IsDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        /// <summary>
        /// `defaultCurrencySymbol` is used as a numeric format string. With a resolved culture of 2
        /// decimal digits the format becomes "0.00", so 1234.5 renders as "1234.50" with that
        /// culture's separator. With 0 digits the default format is kept.
        /// </summary>
        public string GetCurrencyString(double amount, string defaultCurrencySymbol)
        {
            if (_ExchangeMode == StrategyMonetaryExchangeMode.NONE || _CurrencyCulture == null)
                return amount.ToString(defaultCurrencySymbol);

            string sformat = defaultCurrencySymbol;
            if (_CurrencyCulture.NumberFormat.CurrencyDecimalDigits > 0) sformat = "0." + new string('0', _CurrencyCulture.NumberFormat.CurrencyDecimalDigits);

            return amount.ToString(sformat, _CurrencyCulture);
        }

        /// <summary>
        /// Subscribes only in SYMBOL mode and only when the symbol manager finds a feeder for the
        /// symbol.
        /// </summary>
        public void StartRealTime()
        {
            if(_Symbol == null) return;

            switch (_ExchangeMode)
            {
                case StrategyMonetaryExchangeMode.SYMBOL:
                    IDataFeed feeder = BeeConstants.symbolManager.FindFeeder(_Symbol) as IDataFeed;
                    if (feeder != null)
                    {
                        if (!_IsSubscribed)
                        {
                            feeder.OnNewQuote += onNewQuote;
                            feeder.Subscribe(_Symbol, true, true, null);
                            _IsSubscribed = true;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Unsubscribes whatever the mode. If no feeder is found, the subscribed flag stays set.
        /// </summary>
        public void StopRealTime()
        {
            if (_Symbol == null) return;

            IDataFeed f = BeeConstants.symbolManager.FindFeeder(_Symbol) as IDataFeed;
            if (f != null)
            {
                if (_IsSubscribed)
                {
                    f.OnNewQuote -= onNewQuote;
                    f.UnSubscribe(_Symbol);
                    _IsSubscribed = false;
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Runs after deserialization, because the loader fills fields directly and bypasses the
        /// setters that would do this work. It subscribes whenever a symbol is stored, without
        /// checking the mode.
        /// </summary>
        void initializeLoaded()
        {
            if (_Info.Strategy != null) _Info.Security = _Info.Strategy.FindSecurity(_UnderlyingID) as Security;

            if (_Symbol != null)
            {
                IDataFeed feeder = BeeConstants.symbolManager.FindFeeder(_Symbol) as IDataFeed;
                if (feeder != null && !_IsSubscribed)
                {
                    feeder.OnNewQuote += onNewQuote;
                    feeder.Subscribe(_Symbol, true, true, null);
                    _IsSubscribed = true;
                }
            }

            setISOCurrencyCode(_ISOCurrencyCode);
        }

        /// <summary>
        /// Each mode yields a candidate rate, and any invalid value becomes 1 before reciprocation.
        /// </summary>
        double getCurrentExchangeRate()
        {
            double d;

            switch (_ExchangeMode)
            {
                case StrategyMonetaryExchangeMode.NONE:
                    return 1;
                case StrategyMonetaryExchangeMode.FIXED:
                    if (!_fixedIsValid(_Info.FixedRate)) return 1;

                    if (ReciprocatePrice) return 1 / _Info.FixedRate;
                    else return _Info.FixedRate;
                case StrategyMonetaryExchangeMode.UNDERLYING:
                    // A missing security gives 1, and so does an invalid last price. A last price
                    // of 1.25 with reciprocation on gives 0.8.
                    double p = _Info.Security == null ? 1 : _Info.Security.Last;

                    if (!_fixedIsValid(p)) return 1;

                    if (ReciprocatePrice) return 1 / p;
                    else return p;
                case StrategyMonetaryExchangeMode.SYMBOL:
                    // The quote-driven rate takes precedence, and the symbol manager's last data
                    // is consulted only when that rate is invalid.
                    d = _Info.ThreadSafeMarketExchangeRateData.Value;
                    if(!_fixedIsValid(d) && _Symbol != null)
                    {
                        var q = BeeConstants.symbolManager.LastData(_Symbol);
                        // Used only while no valid rate is stored. Only a Tick yields a rate here.
                        // Any other last-data value leaves the invalid rate, which falls back to 1 below.
                        if (q is Tick) d = (q as Tick).Ask;
                    }
                    break;
                default:
                    // Any other mode value reads the quote-driven rate.
                    d = _Info.ThreadSafeMarketExchangeRateData.Value;
                    break;
            }

            if (!_fixedIsValid(d)) return 1;
            if (ReciprocatePrice) return 1 / d;
            else return d;
        }

        /// <summary>
        /// The rate is inverted before storing, so the getter's inversion restores the caller's
        /// value.
        /// </summary>
        void setCurrentExchangeRate(double rate)
        {
            if (!_fixedIsValid(rate)) return;

            if (ReciprocatePrice) rate = 1 / rate;

            switch (_ExchangeMode)
            {
                case StrategyMonetaryExchangeMode.NONE:
                    // Assigning a rate in NONE mode switches to FIXED so the value can be kept.
                    _ExchangeMode = StrategyMonetaryExchangeMode.FIXED;
                    _Info.FixedRate = rate;
                    return;
                case StrategyMonetaryExchangeMode.FIXED:
                    _Info.FixedRate = rate;
                    return;
                case StrategyMonetaryExchangeMode.UNDERLYING:
                    if (_Info.Security != null)
                    {
                        // Overwrites the resolved security's last price in place.
                        _Info.Security.Last = rate;
                        return;
                    }
                    // With no resolved security the rate has nowhere to go, so the mode falls back
                    // to FIXED.
                    _ExchangeMode = StrategyMonetaryExchangeMode.FIXED;
                    _Info.FixedRate = rate;
                    return;
                case StrategyMonetaryExchangeMode.SYMBOL:
                    _Info.ThreadSafeMarketExchangeRateData.Value = rate;
                    return;
            }
        }

        void setMode(StrategyMonetaryExchangeMode mode)
        {
            // The mode is set before the clears below; the clears do not touch the mode.
            _ExchangeMode = mode;

            if (mode != StrategyMonetaryExchangeMode.UNDERLYING) setUnderlyingID(Guid.Empty);
            if (mode != StrategyMonetaryExchangeMode.SYMBOL) setSymbol(null);
        }

        void setUnderlyingID(Guid id)
        {
            _UnderlyingID = id;
            // Cleared first so that a missing owner or failed lookup leaves no stale security.
            _Info.Security = null;

            if (_Info.Strategy != null)
            {
                _Info.Security = _Info.Strategy.FindSecurity(id) as Security;
            }
        }

        /// <summary>
        /// Tries three steps in order. First the current culture's region, if its ISO currency
        /// matches. Then the first specific, non-invariant culture whose region matches. Finally
        /// the connection currency list, whose symbol serves `CurrencySymbol`.
        /// </summary>
        void setISOCurrencyCode(string isoCode)
        {
            _Info.SymbolISOCurrencyCode = null;
            _ISOCurrencyCode = isoCode;

            RegionInfo cur = null;
            
            try 
            {
                // `RegionInfo` can throw for some identifiers, so failures become null instead of
                // propagating.
                cur = new RegionInfo(CultureInfo.CurrentCulture.LCID);
            }
            catch { cur = null; }

            if (cur != null &&
                cur.ISOCurrencySymbol == isoCode)
            {
                _CurrencyCulture = CultureInfo.CurrentCulture;
                _CurrencyRegionInfo = cur;
                return;
            }

            _CurrencyCulture = null;
            _CurrencyRegionInfo = null;

            // When several regions share a currency, the enumeration order decides which culture
            // wins.
            CultureInfo[] ciArray = (CultureInfo.GetCultures(CultureTypes.AllCultures));

            foreach (object ci in ciArray)
            {
                if ((!(ci is CultureInfo))) continue;
                if (((CultureInfo)ci).IsNeutralCulture) continue;
                if (((CultureInfo)ci).LCID == CultureInfo.InvariantCulture.LCID) continue;

                try
                {
                    cur = new RegionInfo(((CultureInfo)ci).LCID);
                }
                catch { cur = null; }

                if (cur == null || cur.ISOCurrencySymbol != isoCode) continue;

                _CurrencyCulture = ci as CultureInfo;
                _CurrencyRegionInfo = cur;

                break;
            }

            if (_CurrencyCulture != null) return;

            // Reached only when no culture matched; currency names are compared with
            // `GenericComparer.EqualsEx`.
            var currency = SymbolManagerConnector.Connection.currencies
                .Select(kv => kv.Value)
                .FirstOrDefault(c => GenericComparer.EqualsEx(c.Name, isoCode));

            // Comparing against default works whether `CurrencyDescription` is a class or a
            // struct. With no match the fallback symbol stays null.
            if (!EqualityComparer<CurrencyDescription>.Default.Equals(currency, default))
                _Info.SymbolISOCurrencyCode = currency.Symbol;
        }

        /// <summary>
        /// Compares only the symbol text, with null treated as empty, so a selection with the same
        /// text but other differences is not applied. Stopping before the swap unsubscribes the old
        /// symbol, and starting after subscribes the new one.
        /// </summary>
        void setSymbol(DataFeed.SymbolSelection symbol)
        {
            string s = string.Empty;
            if (_Symbol != null) s = _Symbol.Symbol;

            string p = symbol != null ? symbol.Symbol : string.Empty;

            if (s == p) return;

            StopRealTime();
            _Symbol = symbol;
            StartRealTime();
        }

        /// <summary>
        /// Ignores ticks for other instruments. A valid trade price always replaces the rate. Bid
        /// and ask are used only while the stored rate is NaN or infinite: bid 1.10 with ask 1.12
        /// stores 1.11. A stored zero is not NaN or infinite, so bid and ask never replace it.
        /// </summary>
        void onNewQuote(Tick obj)
        {
            if (obj == null) return;
            if (obj.Instrument == null) return;
            if (_Symbol == null) return;
            if (!_Symbol.Equals(obj.Instrument)) return;

            double price = obj.Price;
            if (_fixedIsValid(price))
            {
                _Info.ThreadSafeMarketExchangeRateData.Value = price;
                return;
            }

            if (!isInvalidNumber(_Info.ThreadSafeMarketExchangeRateData.Value)) return;

            double bid = obj.Bid;
            double ask = obj.Ask;

            if (_fixedIsValid(bid))
            {
                if (_fixedIsValid(ask)) _Info.ThreadSafeMarketExchangeRateData.Value = (bid + ask) * 0.5;
                else _Info.ThreadSafeMarketExchangeRateData.Value = bid;
                return;
            }

            if (_fixedIsValid(ask)) _Info.ThreadSafeMarketExchangeRateData.Value = ask;
        }

        static bool isInvalidNumber(double x) { return double.IsNaN(x) || double.IsInfinity(x); }

        /// <summary>
        /// `double.Epsilon` is the smallest positive double, so this accepts exactly the finite,
        /// strictly positive values.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] static bool _fixedIsValid(double x) { return !isInvalidNumber(x) && x > double.Epsilon; }

        #endregion

        #region Load Save

        /// <summary>
        /// Builds the payload in memory, then hands it to `LoadSave.Write` as one block. The field
        /// order must match `Deserialize`.
        /// </summary>
        internal void Serialize(BinaryWriter writer)
        {
            if (writer == null) return;

            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                bw.Write(FileSignature);
                bw.Write(FileVersion);

                // `BinaryWriter.Write(string)` rejects null, so a null code is normalized to empty
                // before it is written.
                if (string.IsNullOrEmpty(_ISOCurrencyCode)) _ISOCurrencyCode = string.Empty;
                bw.Write((int)_ExchangeMode);
                bw.Write(_UnderlyingID.ToByteArray());
                bw.Write(_Info.FixedRate);
                bw.Write(_Symbol);
                bw.Write(_ISOCurrencyCode);
                bw.Write(ReciprocatePrice);

                calneVo.LoadSave.Write(writer, ms);
            }
        }

        /// <summary>
        /// Reads one block into memory and rewinds it before parsing. The object initializer sets
        /// fields directly, so no setter subscribes or resolves anything until `initializeLoaded`
        /// runs.
        /// </summary>
        internal static StrategyMonetaryExchangeInfo Deserialize(BinaryReader reader, StrategyContext ownert)
        {
            if (reader == null) return null;

            using (MemoryStream ms = new MemoryStream())
            {
                calneVo.LoadSave.Read(reader, ms);
                ms.Seek(0, SeekOrigin.Begin);

                using (BinaryReader br = new BinaryReader(ms))
                {
                    if (br.ReadInt32() != FileSignature) return null;

                    int nVersion = br.ReadInt32();

                    StrategyMonetaryExchangeInfo info = new StrategyMonetaryExchangeInfo(ownert)
                    {
                        _ExchangeMode = (StrategyMonetaryExchangeMode)br.ReadInt32(),
                        _UnderlyingID = new Guid(br.ReadBytes(16)),
                    };

                    info._Info.FixedRate = br.ReadDouble();

                    {
                        info._Symbol = br.ReadSymbolSelection(true);
                        info._ISOCurrencyCode = br.ReadString();
                    }

                    // Version-1 blocks end before this flag, so it keeps its default of false.
                    if (nVersion > 1) info.ReciprocatePrice = br.ReadBoolean();
                    info.initializeLoaded();

                    return info;
                }
            }
        }

        #endregion
    }
}
