/*
 * Works out the exchange rate and currency display for a strategy. A mode picks where the rate
 * comes from: none, an underlying security's last price, a fixed rate, or a live data-feed symbol.
 * ReciprocatePrice can invert that rate. Changing the mode clears the underlying id and symbol the
 * new mode does not use, and changing the symbol stops and restarts the feed subscription whose
 * quotes fill a thread-safe fallback price. Assigning an ISO currency code resolves a culture,
 * region or symbol-manager currency, which CurrencySymbol and GetCurrencyString then use. Save
 * writes a tagged, versioned block that Load reads back, and Load then calls _initialize to
 * resolve the security, subscribe and resolve the currency.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using calneVo;
using DataFeed;

using SymbolManagerConnector;

namespace galdaLio.Strategies
{
    public partial class StrategyMonetaryExchangeInfo : IDisposable
    {
        /// <summary>
        /// Selects which source _currentExchangeRate reads, and gates what the UnderlyingID,
        /// FixedRate and Symbol getters return.
        /// </summary>
        private StrategyMonetaryExchangeMode _exchangeMode;

        /// <summary>
        /// True while _onNewQuote is attached to the symbol's feed; StartRealTime, StopRealTime and
        /// _initialize check it so the handler is attached at most once and only detached when
        /// attached.
        /// </summary>
        private bool _subscribed;

        /// <summary>
        /// When true, CurrentExchangeRate returns 1/price, and a rate written through its setter is
        /// inverted before storing, so it reads back unchanged. Example: in FIXED mode, setting 0.8
        /// stores 1.25 and reading gives 0.8. It is not present in version 1 saved data.
        /// </summary>
        public bool ReciprocatePrice;

        /// <summary>
        /// The setter also clears the underlying id unless the new mode is UNDERLYING, and clears
        /// the symbol (unsubscribing) unless it is SYMBOL.
        /// </summary>
        public StrategyMonetaryExchangeMode ExchangeMode 
        {
            get 
            {
                return _exchangeMode;    
            }
            set 
            {
                _assignExchangeMode(value);
            }
        }

        /// <summary>
        /// Reads as Guid.Empty outside UNDERLYING mode even when an id is stored; setting it looks
        /// up the security whatever the mode.
        /// </summary>
        public Guid UnderlyingID 
        {
            get 
            {
                return (_exchangeMode == StrategyMonetaryExchangeMode.UNDERLYING) ? _fState.UnderlyingID : Guid.Empty;
            }
            set 
            {
                _assignUnderlyingID(value);
            }
        }

        /// <summary>
        /// Defaults to 1.0 and is kept and saved even when the mode is not FIXED.
        /// </summary>
        private double _fixedRate = 1.0;

        /// <summary>
        /// Returns NaN outside FIXED mode and the stored value without ReciprocatePrice applied.
        /// The setter ignores values failing IsValidRate and does not change the mode.
        /// </summary>
        public double FixedRate 
        {
            get 
            {
                return (_exchangeMode == StrategyMonetaryExchangeMode.FIXED) ? _fixedRate : Double.NaN;
            }
            set 
            {
                if (IsValidRate(value))
                {
                    _fixedRate = value;
                }
            }
        }
        
        /// <summary>
        /// Null outside SYMBOL mode. Setting a symbol in another mode stores it, but StartRealTime
        /// does not subscribe until the mode is SYMBOL.
        /// </summary>
        public SymbolSelection Symbol 
        {
            get 
            {
                return (_exchangeMode == StrategyMonetaryExchangeMode.SYMBOL) ? _fState.Symbol : null;
            }
            set 
            {
                _assignSymbol(value);    
            }
        }

        public string ISOCurrencyCode 
        {
            get 
            {
                return _fState.ISOCurrencyCode;
            }
            set 
            {
                _assign(value);     
            }
        }

        /// <summary>
        /// Resolution order: the owner's symbol in NONE mode, then the symbol-manager symbol, then
        /// the region's symbol, then the culture's, then the owner's, else an empty string.
        /// </summary>
        public string CurrencySymbol 
        {
            get 
            {
                if (this.ExchangeMode == StrategyMonetaryExchangeMode.NONE)
                {
                    if (this.Strategy != null)
                        return this.Strategy.CurrencySymbol;
                    return string.Empty;
                }
                
                if (!string.IsNullOrEmpty(_fState.CurrencySymbol))
                {
                    return _fState.CurrencySymbol;
                }
                
                if (CurrencyRegionInfo != null)
                {
                    return CurrencyRegionInfo.CurrencySymbol;
                }
                
                if (CurrencyCulture != null)
                {
                    return CurrencyCulture.NumberFormat.CurrencySymbol;
                }
                
                if (this.Strategy != null)
                    return this.Strategy.CurrencySymbol;
                
                return string.Empty;
            }
        }

        public StrategyContext Strategy 
        {
            get 
            {
                return _strategy;     
            }
            private set 
            {
                _strategy = value;     
            }
        }

        /// <summary>
        /// Reading gives 1.0 in NONE mode or when the mode's source is missing or invalid; writing
        /// stores into the source the current mode reads.
        /// </summary>
        public double CurrentExchangeRate 
        {
            get 
            {
                return _currentExchangeRate;
            }
            set 
            {
                _assignCurrentExchangeRate(value);
            }
        }

        public RegionInfo CurrencyRegionInfo 
        {
            get 
            {
                return _currencyRegionInfo;
            }
            private set 
            {
                _currencyRegionInfo = value;
            }
        }

        public CultureInfo CurrencyCulture
        {
            get 
            {
                return _fState.CurrencyCulture;
            }
            private set 
            {
                _fState.CurrencyCulture = value;    
            }
        }
        
        private StrategyContext _strategy = null;
        private RegionInfo _currencyRegionInfo;
        
        /// <summary>
        /// Groups the mutable per-instance data. Being a struct held in a field, its members are
        /// changed in place through _fState.
        /// </summary>
        private struct State 
        {
            public Guid UnderlyingID;
            
            public SymbolSelection Symbol;
            
            public CultureInfo CurrencyCulture;
            
            public string CurrencySymbol;
            
            public string ISOCurrencyCode;
            
            /// <summary>
            /// Last usable feed price, or a rate written in SYMBOL mode. It starts as NaN so
            /// _onNewQuote can tell no value has been stored yet.
            /// </summary>
            public calneVo.ThreadSafeDouble Realtime_Container;
            
            public Security Security;
            
            public bool IsDisposed;
        }
        
        private State _fState = new State();
        
        /// <summary>
        /// Starts with no currency code, no underlying and a NaN realtime value. The mode keeps its
        /// default value and nothing is subscribed.
        /// </summary>
        public StrategyMonetaryExchangeInfo(StrategyContext owner) 
        {
            _fState.UnderlyingID = Guid.Empty;
            _fState.ISOCurrencyCode = string.Empty;
            _fState.Realtime_Container = new ThreadSafeDouble(Double.NaN);
            Strategy = owner;
        }
        
        /// <summary>
        /// Copies mode, underlying id, fixed rate, symbol and owner. The currency code,
        /// ReciprocatePrice, resolved security, culture and subscription are not copied, so the
        /// copy is unsubscribed until StartRealTime runs or its symbol changes.
        /// </summary>
        public StrategyMonetaryExchangeInfo(StrategyMonetaryExchangeInfo rhs) 
        {
            _fState.UnderlyingID = Guid.Empty;
            _fState.ISOCurrencyCode = string.Empty;
            _fState.Realtime_Container = new ThreadSafeDouble(Double.NaN);
            if (rhs != null)
            {
			
                _exchangeMode = rhs._exchangeMode;
			
                _fState.UnderlyingID = rhs._fState.UnderlyingID;
			
                _fixedRate = rhs._fixedRate;
			
                _fState.Symbol = rhs._fState.Symbol;
			
                Strategy = rhs.Strategy;
            }
        }
        
        /// <summary>
        /// Same copy as above; the given owner, when not null, then replaces the copied one.
        /// </summary>
        public StrategyMonetaryExchangeInfo(StrategyMonetaryExchangeInfo rhs, StrategyContext owner) 
        {
            _fState.UnderlyingID = Guid.Empty;
            _fState.ISOCurrencyCode = string.Empty;
            _fState.Realtime_Container = new ThreadSafeDouble(Double.NaN);
            if (rhs != null)
            {
			
                _exchangeMode = rhs._exchangeMode;
			
                _fState.UnderlyingID = rhs._fState.UnderlyingID;
			
                _fixedRate = rhs._fixedRate;
			
                _fState.Symbol = rhs._fState.Symbol;
			
                Strategy = rhs.Strategy;
            }
            
            if (owner != null)
            {
                Strategy = owner;
            }
        }

        public bool IsDisposed 
        {
            get {
                return _fState.IsDisposed;
            }
            private set {
                _fState.IsDisposed = value;     
            }
        }
        
        /// <summary>
        /// Clearing the symbol through _assignSymbol unsubscribes from the feed before the owner is
        /// dropped. Later calls return at once because IsDisposed is set.
        /// </summary>
        protected virtual void Dispose(bool disposing) 
        {
            if (IsDisposed)
                return;
            if (disposing)
            {
                _assignSymbol(null);
                _fState.Security = null;
                Strategy = null;
            }
            IsDisposed = true;
        }
        
        public void Dispose() 
        {
            Dispose(true);
        }
        
        /// <summary>
        /// defaultCurrencySymbol is passed to double.ToString as a format string in both fallback
        /// cases. With a resolved culture the amount is formatted as a plain number, without
        /// currency sign, using that culture's decimal count and separator. Example: 1234.5 with 2
        /// digits gives 1234.50; with 0 digits the empty format acts as "G" and gives 1234.5.
        /// </summary>
        public string GetCurrencyString(double amount, string defaultCurrencySymbol) 
        {
            
            if (this.ExchangeMode == StrategyMonetaryExchangeMode.NONE)
            {
                return amount.ToString(defaultCurrencySymbol);    
            }
            
            if (this.CurrencyCulture == null)
            {
                return amount.ToString(defaultCurrencySymbol);    
            }
            
            string format;
            
            if (this.CurrencyCulture.NumberFormat.CurrencyDecimalDigits <= 0)
            {
                format = String.Empty;
            }
            else
            {
                // Builds a fixed-point pattern with one zero per decimal digit. Example: 2 digits
                // gives "0.00".
                format = String.Concat("0.", new String('0', this.CurrencyCulture.NumberFormat.CurrencyDecimalDigits));
            }
            
            return amount.ToString(format, this.CurrencyCulture);
        }
        /// <summary>
        /// Subscribes only in SYMBOL mode and only when DataManager finds a feed for the symbol.
        /// Once _subscribed is set, further calls do nothing.
        /// </summary>
        public void StartRealTime() 
        {
            if (_fState.Symbol == null || _exchangeMode != StrategyMonetaryExchangeMode.SYMBOL)
                return;
            
            IDataFeed feed = DataManager.SelectDataFeed(_fState.Symbol);
            if (feed == null)
                return;
		
            if (_subscribed)
                return;
            
            feed.OnNewQuote += new NewQuoteHandler(_onNewQuote);
            feed.Subscribe(_fState.Symbol, true, true, null);
            
            _subscribed = true;
        }

        /// <summary>
        /// Does not check the mode, so it still detaches after a mode change. It must run before
        /// _fState.Symbol changes, because it finds the feed and unsubscribes by the current
        /// symbol.
        /// </summary>
        public void StopRealTime() 
        {
            if (_fState.Symbol == null)
                return;
            
            IDataFeed feed = DataManager.SelectDataFeed(_fState.Symbol);
            if (feed == null)
                return;
            
            if (!_subscribed)
                return;
            
            // A new delegate over the same instance method removes the earlier handler, because
            // delegates compare equal by target and method.
            feed.OnNewQuote -= new NewQuoteHandler(_onNewQuote);
            feed.UnSubscribe(_fState.Symbol);
            _subscribed = false;
        }
        
        /// <summary>
        /// Load sets fields directly and so bypasses the setters; this step resolves the security
        /// for the stored id, subscribes, and resolves the currency from the stored code. Unlike
        /// StartRealTime it subscribes without checking the mode.
        /// </summary>
        private void _initialize() 
        {
            if (Strategy != null)
                _fState.Security = Strategy.FindSecurity(_fState.UnderlyingID);
            
            if (_fState.Symbol != null)
            {
                IDataFeed feed = DataManager.SelectDataFeed(_fState.Symbol);
                if (feed != null && !_subscribed)
                {
                    feed.OnNewQuote += new NewQuoteHandler(_onNewQuote);
                    feed.Subscribe(_fState.Symbol, true, true, null);
                    _subscribed = true;
                }
            }
            
            _assign(_fState.ISOCurrencyCode);
        }
        
        /// <summary>
        /// Each case falls back to 1.0 when its source is missing or fails IsValidRate, and in that
        /// case ReciprocatePrice is not applied.
        /// </summary>
        private double _currentExchangeRate 
        {
            get
            {
                double price = 1.0;
                switch (_exchangeMode)
                {
                    case StrategyMonetaryExchangeMode.NONE: 
                        return 1.0;
                    case StrategyMonetaryExchangeMode.UNDERLYING: 
                    {
                        // A missing security counts as 1.0, and a Last that is NaN, zero or
                        // negative also gives 1.0.
                        price = (_fState.Security != null) ? _fState.Security.Last : 1.0;
                        if (!IsValidRate(price))
                            return 1.0;
                        if (ReciprocatePrice)
                            return 1.0 / price;
                        return price;
                    }
                    case StrategyMonetaryExchangeMode.FIXED: 
                    {
                        if (!IsValidRate(_fixedRate))
                            return 1.0;
                        if (ReciprocatePrice)
                            return 1.0 / _fixedRate;
                        return _fixedRate;
                    }
                    case StrategyMonetaryExchangeMode.SYMBOL: 
                    {
                        // NaN here means a null symbol or null tick sends the read to the realtime
                        // fallback below. The cache snapshot price wins whenever it is usable.
                        price = Double.NaN;
                        if (_fState.Symbol != null)
                        {
                            Tick tick = global::DataFeed.TickCache.GetCurrentSnapshot(_fState.Symbol);
                            if (tick != null)
                                price = tick.Price;
                        }
                        
                        // fall back on the last realtime value
                        if (!IsValidRate(price))
                            price = _fState.Realtime_Container.Value;
                        
                        if (!IsValidRate(price))
                            return 1.0;
                        
                        if (ReciprocatePrice)
                            return 1.0 / price;
                        return price;
                    }
                }
                
                // Reached only for mode values outside the four cases above.
                return 1.0;
            }
        }

        /// <summary>
        /// Ignores quotes for other symbols, matched with CompareForRealtime. A usable price always
        /// replaces the stored value. Bid and ask are used only while nothing is stored yet.
        /// Example: no price, bid 1.10, ask 1.12 and a NaN container store 1.11; with only a bid,
        /// 1.10 is stored.
        /// </summary>
        private void _onNewQuote(Tick tick) 
        {
            if (tick == null || tick.SymbolSelection == null)
                return;
            
            if (_fState.Symbol == null)
                return;
            
            if (_fState.Symbol.CompareForRealtime(tick.SymbolSelection) != 0)
                return;
            
            double price = tick.Price;
            if (IsValidRate(price))
            {
                _fState.Realtime_Container.Value = price;
                return;
            }
            
            // Once any value is stored, quotes without a usable price leave it unchanged.
            if (!Double.IsNaN(_fState.Realtime_Container.Value))
                return;
            
            double bid = tick.BidPrice, ask = tick.AskPrice;
            
            if (IsValidRate(bid) && IsValidRate(ask))
            {
                _fState.Realtime_Container.Value = (bid + ask) * 0.5;
            }
            else if (IsValidRate(bid))
            {
                _fState.Realtime_Container.Value = bid;
            }
            else if (IsValidRate(ask))
            {
                _fState.Realtime_Container.Value = ask;
            }
        }
        
        /// <summary>
        /// Switching to SYMBOL does not call StartRealTime, so a subscription starts only when a
        /// different Symbol is then assigned or StartRealTime is called. Setting UNDERLYING keeps
        /// the current id.
        /// </summary>
        private void _assignExchangeMode(StrategyMonetaryExchangeMode value) 
        {
            _exchangeMode = value;
            if (value != StrategyMonetaryExchangeMode.UNDERLYING)
            {
                _assignUnderlyingID(Guid.Empty);    
            }
            
            if (value != StrategyMonetaryExchangeMode.SYMBOL)
            {
                _assignSymbol(null);
            }
        }
        
        /// <summary>
        /// The security is reset first, so a missing owner leaves it null, which
        /// _currentExchangeRate treats as rate 1.0.
        /// </summary>
        private void _assignUnderlyingID(Guid id) 
        {
            _fState.UnderlyingID = id;
            _fState.Security = null;
            if (Strategy != null)
            _fState.Security = Strategy.FindSecurity(id);
        }
        
        /// <summary>
        /// Tries the current culture's region first, then the first specific culture whose region
        /// uses the code, then the symbol-manager currency list, which only supplies a symbol
        /// string. When nothing matches, culture and region end up null and no symbol is set.
        /// </summary>
        private void _assign(string text) 
        {
            // Cleared so a symbol from an earlier code cannot remain; it is set again only in the
            // last step, when no culture matched.
            _fState.CurrencySymbol = null;
            _fState.ISOCurrencyCode = text;
            
            RegionInfo newRegionInfo = null;
            
            try
            {
                // RegionInfo throws for identifiers it cannot map to a region, so a failure counts
                // as no match.
                newRegionInfo = new RegionInfo(CultureInfo.CurrentCulture.LCID);
            }
            catch
            {
                newRegionInfo = null;
            }
            
            if (newRegionInfo != null && newRegionInfo.ISOCurrencySymbol == text)
            {
                this.CurrencyCulture = CultureInfo.CurrentCulture;
                this.CurrencyRegionInfo = newRegionInfo;
                return;
            }
            
            this.CurrencyCulture = null;
            this.CurrencyRegionInfo = null;
            
            // Neutral and invariant cultures are skipped because they map to no single region. The
            // first culture in enumeration order whose region uses the code wins, so for a
            // currency shared by several countries the choice follows that order.
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
            {
                if (culture == null)
                {
                    continue;
                }
                
                if (culture.IsNeutralCulture)
                {
                    continue;
                }
                
                if (culture.LCID == CultureInfo.InvariantCulture.LCID)
                {
                    continue;
                }
                
                newRegionInfo = null;
            
                try
                {
                    newRegionInfo = new RegionInfo(culture.LCID);
                }
                catch
                {
                    newRegionInfo = null;
                }
                
                if (!(newRegionInfo is RegionInfo))
                    continue;
                
                if (newRegionInfo.ISOCurrencySymbol != text)
                    continue;
                
                this.CurrencyCulture = culture;
                this.CurrencyRegionInfo = newRegionInfo;
                
                break;
            }
            
            if (this.CurrencyCulture != null)
                return;

            // Ordinal match of each currency's Name against the stored code; only the first
            // match's Symbol is kept.
            var country = (from x in SymbolManagerConnector.Connection.currencies
            where string.Compare(x.Value.Name, _fState.ISOCurrencyCode, StringComparison.Ordinal) == 0
            select x.Value).FirstOrDefault();
            
            if (country != null)
            {
                _fState.CurrencySymbol = country.Symbol;
            }
        }
        
        /// <summary>
        /// Compares by ToString text, so a different object naming the same symbol keeps the
        /// current subscription. StopRealTime must see the old symbol and StartRealTime the new
        /// one, hence the order. Assigning null only unsubscribes.
        /// </summary>
        private void _assignSymbol(SymbolSelection symbol) 
        {
            string currentIdentifier = (_fState.Symbol != null) ? _fState.Symbol.ToString() : string.Empty;
            string newIdentifier = (symbol != null) ? symbol.ToString() : string.Empty;
            
            if (string.CompareOrdinal(currentIdentifier, newIdentifier) == 0)
                return;
            
            StopRealTime();
            _fState.Symbol = symbol;
            StartRealTime();
        }

        /// <summary>
        /// Rates failing IsValidRate are ignored. In NONE mode, or UNDERLYING without a resolved
        /// security, it switches straight to FIXED, without the clearing the ExchangeMode setter
        /// does; the stored underlying id therefore stays.
        /// </summary>
        private void _assignCurrentExchangeRate(double rate) 
        {
            if (IsValidRate(rate) == false)
                return;
            
            if (ReciprocatePrice)
                rate = 1.0 / rate;
            
            switch (_exchangeMode)
            {
                case StrategyMonetaryExchangeMode.NONE: 
                {
                    _exchangeMode = StrategyMonetaryExchangeMode.FIXED;
                    _fixedRate = rate;
                    break;
                }
                case StrategyMonetaryExchangeMode.UNDERLYING: 
                {
                    if (_fState.Security == null)
                    {
                        _exchangeMode = StrategyMonetaryExchangeMode.FIXED;
                        _fixedRate = rate;
                        break;
                    }
                    // Stores into the security's Last, the value the UNDERLYING case reads back.
                    _fState.Security.Last = rate;
                    break;
                }
                case StrategyMonetaryExchangeMode.FIXED: 
                {
                    _fixedRate = rate;
                    break;
                }
                case StrategyMonetaryExchangeMode.SYMBOL: 
                {
                    // A usable cache snapshot price still takes precedence over this value when
                    // reading.
                    _fState.Realtime_Container.Value = rate;
                    break;
                }
            }
        }

        /// <summary>
        /// True only for finite values greater than Double.Epsilon, the smallest positive double,
        /// so NaN, infinities, zero and negatives all fail.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool IsValidRate(double rate) 
        {
            if (Double.IsNaN(rate) || Double.IsInfinity(rate))
            {
                return false;
            }
            if (rate > Double.Epsilon)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Writes the tag and version 2, then mode, 16-byte id, raw fixed rate, symbol, currency
        /// code and ReciprocatePrice. Load reads them in the same order. A null writer writes
        /// nothing.
        /// </summary>
        internal void Save(BinaryWriter writer) 
        {
            if (writer == null)
                return;
            
            using (MemoryStream stream = new MemoryStream())
            
            {
                using (BinaryWriter _writer = new BinaryWriter(stream))
                {
                    _writer.Write(659722698);
                    _writer.Write(2);
                    
                    // BinaryWriter.Write throws on a null string, so a null code is stored as
                    // empty, and the field itself is changed too.
                    if (string.IsNullOrEmpty(_fState.ISOCurrencyCode))
                    {
                        _fState.ISOCurrencyCode = string.Empty;
                    }
                    
                    _writer.Write((int)_exchangeMode);
                    _writer.Write(_fState.UnderlyingID.ToByteArray());
                    _writer.Write(_fixedRate);
                    _writer.Write(_fState.Symbol);
                    _writer.Write(_fState.ISOCurrencyCode);
                    _writer.Write(ReciprocatePrice);
                    
                    // The fields are buffered in a separate stream and written to the outer writer
                    // in one block, which Load reads back with
                    // calneVo.LoadSave.Read.
                    calneVo.LoadSave.Write(writer, stream);
                }
            }
        }
        
        /// <summary>
        /// Returns null for a null reader or a block whose tag does not match. Version 1 blocks
        /// have no ReciprocatePrice, which then stays false. The mode is set on the field, so the
        /// stored id and symbol are not cleared before _initialize resolves them.
        /// </summary>
        internal static StrategyMonetaryExchangeInfo Load(BinaryReader reader, StrategyContext sc) 
        {
            if (reader == null)
                return null;
            
            using (MemoryStream stream = new MemoryStream())
            {
                calneVo.LoadSave.Read(reader, stream);
                // Rewinds the buffer filled by LoadSave.Read before reading from its start.
                stream.Seek(0, SeekOrigin.Begin);
                using (BinaryReader streamReader = new BinaryReader(stream))
                {
                    if (streamReader.ReadInt32() != 659722698)
                        return null;
                    
                    var version = streamReader.ReadInt32();
                    
                    StrategyMonetaryExchangeInfo info = new StrategyMonetaryExchangeInfo(sc) 
                    { 
                        _exchangeMode = (StrategyMonetaryExchangeMode)streamReader.ReadInt32() 
                    };

                    // 16 bytes is the length Guid.ToByteArray produced in Save.
                    info._fState.UnderlyingID = new Guid(streamReader.ReadBytes(16));
                    
                    info._fixedRate = streamReader.ReadDouble();

                    info._fState.Symbol = streamReader.ReadSymbolSelection(true);
                    
                    info._fState.ISOCurrencyCode = streamReader.ReadString();
                    
                    if (version > 1)
                    {
                        info.ReciprocatePrice = streamReader.ReadBoolean();
                    }

                    info._initialize();

                    return info;
                }
            }
        }
    }
}
