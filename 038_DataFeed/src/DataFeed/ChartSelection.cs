/*
 * ChartSelection holds the parameters of one chart data request (symbol, periodicity and interval,
 * bar count, volume use and intraday filter settings) and derives titles, identity strings, a bar
 * period in seconds and a bar cache location from them. SaveHistory and LoadHistory place that
 * cache under My Documents using the escaped symbol name and the untranslated periodicity title,
 * and SaveHistory holds back a still-forming last bar while writing. Two persistence paths exist:
 * .NET serialization callbacks that reset defaults before deserialization and refresh the intraday
 * filter window after it, and a versioned binary record that SaveBinaryWriter writes and
 * ReadBinaryReader reads back in the same field order. The equality operators, Equals and the copy
 * constructor decide which fields count toward identity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace DataFeed
{
    /// <summary>
    /// Represents chart selection.
    /// </summary>
    public class ChartSelection
    {
        /// <summary>
        /// Represents max bars allowed to be stored on HD for any given chart time series.
        /// </summary>
        [NonSerialized]
        public static int MAX_SAVE_HISTORICAL_BARS = 60000;

        /// <summary>
        /// Written as the first Int32 of every binary record. ReadBinaryReader returns null when
        /// the first Int32 it reads differs, so other data is rejected before any field is parsed.
        /// </summary>
        private const int MAGIC_NUMBER = 483043603;
        /// <summary>
        /// Written after the magic number. Version 1 records stop after FilterDataTo, and any
        /// version above 1 is read with the DatafeedKeepUpToDate and DatafeedTradingHours flags.
        /// Adding a field means raising this value and guarding the new read with a version check.
        /// </summary>
        private const int BINARYWRITER_VERSION = 2;

        /// <summary>
        /// Symbol selection
        /// </summary>
        public SymbolSelection SymbolSelection;
        
        /// <summary>
        /// Periodicity used to request data (Intrday, daily)
        /// </summary>
        public Periodicity Periodicity;

        /// <summary>
        /// Periodicity interval (ex. 5 minutes, 2 days)
        /// </summary>
        public int Interval;

        /// <summary>
        /// Number of bars to retrieve.
        /// </summary>
        public int BarsCount;

        /// <summary>
        /// Use volume values
        /// </summary>
        public bool UseVolume;

        /// <summary>
        /// Date if first bar
        /// </summary>
        public DateTime FirstBarDateTime;

        /// <summary>
        /// When UseManySymbols is used, this symbol will be used as volume source symbol when UseVolume = false
        /// </summary>
        public SymbolSelection SymbolSelection2;

        /// <summary>
        /// When using intraday data, filter data during hours
        /// </summary>
        public bool FilterData;

        /// <summary>
        /// When using intraday data, filter data from hours
        /// </summary>
        public DateTime FilterDataFrom;

        /// <summary>
        /// When using intraday data, filter data to hours
        /// </summary>
        public DateTime FilterDataTo;

        /// <summary>
        /// Request up to date bar (NOT LAST BAR) when using cache
        /// </summary>
        public bool DatafeedKeepUpToDate;

        /// <summary>
        /// Filter data based on trading session open/close times.
        /// </summary>
        public bool DatafeedTradingHours;

        /// <summary>
        /// Dont request data, instead consider no data available (use with IgnoreCaches = true).
        /// </summary>
        [NonSerialized]
        public bool DontRequestData;

        /// <summary>
        /// Ignore any caches and request new data from datafeed
        /// </summary>
        [NonSerialized]
        public bool IgnoreCaches;

        /// <summary>
        /// Before de serialization, initialize object
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            // Serializers that do not run constructors leave fields at their type defaults. These
            // are the same defaults as the parameterless constructor, so members missing from the
            // stream end up as Daily, interval 1 and 250 bars rather than zero.
            SymbolSelection = new SymbolSelection();
            Periodicity = Periodicity.Daily;
            this.Interval = 1;
            this.BarsCount = 250;
            this.UseVolume = false;
            this.FirstBarDateTime = DateTime.MinValue;
            this.SymbolSelection2 = null;
            this.FilterData = false;
            this.FilterDataFrom = DateTime.MinValue;
            this.FilterDataTo = DateTime.MinValue;
            this.DatafeedKeepUpToDate = false;
            this.DatafeedTradingHours = false;
        }

        /// <summary>
        /// After de serialization, adjust DataFrom and DateDo
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            // Only a filtered selection with a symbol is adjusted, and the stored window is kept
            // as long as FilterDataTo is at or after the current local time.
            if (!FilterData || SymbolSelection==null)
                return;

            DateTime now = DateTime.Now;
            if (FilterDataTo >= now)
                return;

            // When the stored window has ended, it is replaced by the pair that
            // GetCurrentTimeSession returns for now. If either bound comes back as MinValue,
            // GetTodayTimeSession is tried next, and if that also fails the old window stays. For
            // example, a window ending yesterday at 16:00 that is read back today takes the bounds
            // returned for today.
            DateTime t1 = DateTime.MinValue;
            DateTime t2 = DateTime.MinValue;
            SymbolSelection.GetCurrentTimeSession(now, out t1, out t2);

            if (t1 != DateTime.MinValue && t2 != DateTime.MinValue)
            {
                FilterDataFrom = t1;
                FilterDataTo = t2;
                return;
            }

            SymbolSelection.GetTodayTimeSession(now, out t1, out t2); 

            if (t1 != DateTime.MinValue && t2 != DateTime.MinValue)
            {
                FilterDataFrom = t1;
                FilterDataTo = t2;
            }
        }

        /// <summary>
        /// Called by .Net on before deserialization
        /// automatically, do not use from code
        /// </summary>
        [OnDeserializing()]
        private void OnDeserializing(StreamingContext sc)
        {
            // Runs before any serialized member is assigned, so stored values overwrite these
            // defaults and only members the stream lacks keep them.
            ProtoBeforeDeserialization();
        }

        /// <summary>
        /// Called by .Net after deserialization
        /// automatically, do not use from code
        /// </summary>
        [OnDeserialized()]
        private void OnDeserialized(StreamingContext sc)
        {
            // Runs after all members are assigned, so the window refresh sees the stored
            // FilterData, FilterDataTo and SymbolSelection.
            ProtoAfterDeserialization();
        }

        /// <summary>
        /// Save historical data to HD cache
        /// </summary>
        public void SaveHistory(ref List<Bar> bars)
        {
            // A null list is ignored and nothing is written. Otherwise the list is edited in
            // place: its newest bar may be held back, and bars may be dropped from its front.
            if (bars == null)
                return;

            Bar b = null;
            int count = bars.Count;
            if (count >= 1)
            {
                b = bars[count - 1];
                // The last bar counts as still forming when its Date is younger than one bar
                // period. Example: Minutely with Interval 5 gives 300 seconds, so a bar dated 120
                // seconds before UtcNow is removed before saving and put back afterwards. For a
                // period of 0 (ticks, contracts) a bar is held back only when its Date lies after
                // UtcNow.
                TimeSpan ts = DateTime.UtcNow - b.Date;
                int period = GetPeriodicity();
                if (ts.TotalSeconds < period)
                {
                    // Last bar is still incomplete, keep it out of the cache
                    bars.RemoveAt(count - 1);
                }
                else
                {
                    // Clearing b records that nothing was removed, so the restore step at the end
                    // adds nothing.
                    b = null;
                }
            }

            // The folder is built from My Documents, a resolved string, the escaped symbol name
            // and the untranslated periodicity title. When that title is empty, Path.Combine skips
            // it. CreateDirectory creates every missing level and does nothing when the folder
            // already exists.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), App.Charting.ChartPriceEditor.ResolveAssemblyString(1, null, null, 1947108349), EscapePath(SymbolSelection.Name), GetUntranslatedPeriodicityTitle(Periodicity, Interval));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, App.Charting.ChartPriceEditor.ResolveResourceString(14, 989108742, 0));

            // Drops bars from the start of the list so that at most MAX_SAVE_HISTORICAL_BARS
            // remain. With 60000 allowed and 60250 bars, the first 250 are removed, and they stay
            // removed from the caller's list after the method returns.
            int delta = bars.Count - MAX_SAVE_HISTORICAL_BARS;
            if (delta > 0)
            {
                bars.RemoveRange(0, delta);
            }

            BarSerie bs = new BarSerie();
            bs.SetFromList(bars);
            bs.SaveToFile(file);

            //Restore last bar
            if (b != null)
            {
                // Re-appends the held-back bar after saving, so the caller's list again ends with
                // it.
                bars.Add(b);
            }
        }

        /// <summary>
        /// Load historical data from HD cache
        /// </summary>
        public static List<Bar> LoadHistory(ChartSelection Selection)
        {
            // Never returns null. A missing file, a file that does not load as a BarSerie, or a
            // BarSerie whose list is null each yields an empty list.
            List<Bar> bars = null;

            // get filename
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), App.Charting.ChartPriceEditor.ResolveAssemblyString(8, null, null, 1947108340), EscapePath(Selection.SymbolSelection.Name), GetUntranslatedPeriodicityTitle(Selection.Periodicity, Selection.Interval));
            // The folder is created even when only reading, so a first load for a symbol leaves an
            // empty directory behind. Selection and its SymbolSelection must be non-null, because
            // both are dereferenced while the folder path is built.
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, App.Charting.ChartPriceEditor.ResolveResourceString(10, 989108741, 3));
            if (File.Exists(file))
            {
                // load data
                BarSerie bs = BarSerieInterface.LoadFromFile(file) as BarSerie;
                // The as cast yields null when the loaded object has another type, and that case
                // falls through to the empty list below.
                if (bs != null)
                {
                    bars = bs.GetBarList();
                }
                if (bars == null)
                {
                    bars = new List<Bar>();
                }
                return bars;
            }
            else
            {
                return new List<Bar>();
            }
        }

        /// <summary>
        /// Escape a path in order to create a file name or folder
        /// </summary>
        private static string EscapePath(string text)
        {
            // Every character that Path reports as invalid in a file name or in a path is replaced
            // with '_', and surrounding white space is trimmed, so the result fits as a single
            // folder name. Example: "A/B " becomes "A_B", because '/' is an invalid file name
            // character.
            StringBuilder sb = new StringBuilder(text);
            char[] invalids = Path.GetInvalidFileNameChars();
            char[] invalidp = Path.GetInvalidPathChars();

            for (int i = 0; i < invalids.Length; i++)
            {
                char c = invalids[i];
                sb.Replace(c, '_');
            }
            for (int i = 0; i < invalidp.Length; i++)
            {
                char c = invalidp[i];
                sb.Replace(c, '_');
            }

            return sb.ToString().Trim();
        }

        /// <summary>
        /// Returns chart title
        /// </summary>
        public string GetTitle()
        {
            // SymbolSelection must be non-null. The periodicity part is the translated title, so
            // the result depends on the UI language, unlike the cache path.
            return GetChartTitle(SymbolSelection.Name, Periodicity, Interval);
        }

        /// <summary>
        /// Returns string
        /// </summary>
        public override string ToString()
        {
            // Covers only five fields. GetHashCode is built on this string, so only these fields
            // and SymbolSelection's own text affect the hash.
            return SymbolSelection + ", " + Periodicity + ", " + Interval + ", " + BarsCount + ", " + UseVolume;
        }

        /// <summary>
        /// Returns a unique ID that identify a given selection
        /// </summary>
        public string GetIdentifier()
        {
            // Joins the fields with '|' in a fixed order and leaves out SymbolSelection2 and
            // IgnoreCaches. Each filter bound contributes only its time of day in ticks: 09:30 on
            // any date gives 342000000000, so windows that differ only by date produce the same
            // identifier. A null SymbolSelection leaves the first segment empty.
            StringBuilder sb = new StringBuilder();

            sb.Append(SymbolSelection?.Identifier).Append('|');
            sb.Append(Periodicity).Append('|');
            sb.Append(Interval).Append('|');
            sb.Append(BarsCount).Append('|');
            sb.Append(UseVolume).Append('|');
            sb.Append(FirstBarDateTime).Append('|');
            sb.Append(FilterData).Append('|');
            sb.Append(FilterDataFrom.TimeOfDay.Ticks).Append('|');
            sb.Append(FilterDataTo.TimeOfDay.Ticks).Append('|');
            sb.Append(DatafeedKeepUpToDate).Append('|');
            sb.Append(DatafeedTradingHours).Append('|');
            sb.Append(DontRequestData);

            return sb.ToString();
        }

        /// <summary>
        /// Returns a unique ID that identify historical locally cached request
        /// </summary>
        public string GetHistoricalRequestID()
        {
            // A null SymbolSelection appends nothing before the first '|', so the ID then starts
            // with '|'.
            StringBuilder sb = new StringBuilder();

            sb.Append(SymbolSelection?.Identifier).Append('|');
            sb.Append(Periodicity).Append('|');
            sb.Append(Interval).Append('|');
            // BarsCount, UseVolume and FirstBarDateTime are left out, so requests that differ only
            // in length share one cache entry. The filter fields are added only while FilterData
            // is on. Both filter bounds are appended with their time of day only.
            sb.Append(FilterData).Append('|');
            // With FilterData off, the ID ends with "False|", and neither the filter bounds nor
            // the two datafeed flags change it.
            if (FilterData)
            {
                sb.Append(FilterDataFrom.TimeOfDay.Ticks).Append('|');
                sb.Append(FilterDataTo.TimeOfDay.Ticks).Append('|');
                sb.Append(DatafeedKeepUpToDate).Append('|');
                sb.Append(DatafeedTradingHours);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the chart title from symbol, periodicity and interval
        /// </summary>
        public static string GetChartTitle( string symbol, Periodicity BarPeriodicity, int BarSize)
        {
            // Joins the symbol and the translated periodicity title with " - ". A periodicity
            // without a title gives the symbol followed by " - " and nothing else.
            return symbol + " - " + GetPeriodicityTitle(BarPeriodicity, BarSize);
        }

        /// <summary>
        /// Returns the translated periodicity title
        /// </summary>
        public static string GetPeriodicityTitle(Periodicity BarPeriodicity, int BarSize)
        {
            // Each handled periodicity formats a string with the size when BarSize is above 1 and
            // uses a fixed text otherwise, so 0 and negative sizes also get the fixed text.
            // Periodicities without a case, such as All, Second and EOD, return an empty string.
            string sc = String.Empty;

            switch (BarPeriodicity)
            {
                case Periodicity.ContractsDays:
                    if (BarSize > 1)
                        sc = String.Format(Resources.DataFeed.LocalizedText064(), BarSize);
                    else
                        sc = Resources.DataFeed.LocalizedText056();
                    break;
                case Periodicity.Contracts:
                    if (BarSize > 1)
                        sc = String.Format(Resources.DataFeed.LocalizedText063(), BarSize);
                    else
                        sc = Resources.DataFeed.LocalizedText055();
                    break;
                case Periodicity.Ticks:
                    if (BarSize > 1)
                        sc = String.Format(Resources.DataFeed.LocalizedText062(), BarSize);
                    else
                        sc = Resources.DataFeed.LocalizedText054();
                    break;
                case Periodicity.Minutely:
                    if (BarSize > 1)
                        sc = String.Format(Resources.DataFeed.LocalizedText060(), BarSize);
                    else
                        sc = Resources.DataFeed.LocalizedText052();
                    break;
                case Periodicity.Hourly:
                    if (BarSize > 1)
                        sc = String.Format(Resources.DataFeed.LocalizedText059(), BarSize);
                    else
                        sc = Resources.DataFeed.LocalizedText051();
                    break;
                case Periodicity.Daily:
                    if (BarSize > 1)
                        sc = String.Format(Resources.DataFeed.LocalizedText058(), BarSize);
                    else
                        sc = Resources.DataFeed.LocalizedText050();
                    break;
                case Periodicity.Weekly:
                    if (BarSize > 1)
                        sc = String.Format(Resources.DataFeed.LocalizedText065(), BarSize);
                    else
                        sc = Resources.DataFeed.LocalizedText057();
                    break;
                case Periodicity.Monthly:
                    if (BarSize > 1)
                        sc = String.Format(Resources.DataFeed.LocalizedText061(), BarSize);
                    else
                        sc = Resources.DataFeed.LocalizedText053();
                    break;
                default:
                    break;
            }
            return sc;
        }

        /// <summary>
        /// Returns the untranslated periodicity title, used to build cache paths
        /// </summary>
        public static string GetUntranslatedPeriodicityTitle(Periodicity BarPeriodicity, int BarSize)
        {
            // Returns language-independent text for cache folder names. ContractsDays, Contracts,
            // Ticks, Minutely and Hourly always format with BarSize, while Daily, Weekly and
            // Monthly use a separate string when BarSize is 1 or less. Any other periodicity
            // returns an empty string, so SaveHistory and LoadHistory then place the cache
            // directly in the symbol folder.
            string sc = String.Empty;

            switch (BarPeriodicity)
            {
                case Periodicity.ContractsDays:
                    sc = String.Format(App.Charting.ChartPriceEditor.ResolveAssemblyString(1, null, null, 1947108295), BarSize);
                    break;
                case Periodicity.Contracts:
                    sc = String.Format(FrmSelectDatafeedMultiple.ResolveString(2139519990, typeof(FrmSelectChart), 7, null), BarSize);
                    break;
                case Periodicity.Ticks:
                    sc = String.Format(OpenInterestByExpiry.ChartDataItem.ResolveString(20, 1632378325, null, 0), BarSize);
                    break;
                case Periodicity.Minutely:
                    sc = String.Format(OpenInterestByStrike.ChartDataItem.ResolveLookupString(0, BarSize, 2081051516, BarSize), BarSize);
                    break;
                case Periodicity.Hourly:
                    sc = String.Format(OrderSideStringConverter.LookupString(BarSize, 1357626160, 1, typeof(OpenInterestByStrike.ChartDataItem)), BarSize);
                    break;
                case Periodicity.Daily:
                    if (BarSize > 1)
                        sc = String.Format(OpenInterestByExpiry.ChartDataItem.ResolveString(11, 1632378279, null, 5), BarSize);
                    else
                        sc = FrmSelectDatafeedMultiple.ResolveString(2139519998, typeof(RealMarketOrderEvents), 7, null);
                    break;
                case Periodicity.Weekly:
                    if (BarSize > 1)
                        sc = String.Format(App.Charting.SingleAssetChartSource.DecodeString(3, 495259116, null), BarSize);
                    else
                        sc = App.Charting.SingleAssetChartSource.DecodeString(4, 495259135, null);
                    break;
                case Periodicity.Monthly:
                    if (BarSize > 1)
                        sc = String.Format(OpenInterestByStrike.ChartDataItem.ResolveLookupString(0, 5, 2081051466, BarSize), BarSize);
                    else
                        sc = OpenInterestByExpiry.ChartDataItem.ResolveString(16, 1632378301, null, 2);
                    break;
                default:
                    break;
            }
            return sc;
        }

        /// <summary>
        /// Returns periodicity in seconds
        /// </summary>
        public static int GetPeriodicity(Periodicity Periodicity, int BarSize)
        {
            // Gives the seconds per bar. ContractsDays, Contracts, All, Ticks and unhandled values
            // give 0. Examples: Hourly with 4 gives 14400, and Weekly with 2 gives 1209600.
            int Sample = 0;
            switch (Periodicity)
            {
                case Periodicity.ContractsDays:
                    Sample = 0;
                    break;
                case Periodicity.Contracts:
                    Sample = 0;
                    break;
                case Periodicity.All:
                    Sample = 0;
                    break;
                case Periodicity.Ticks:
                    Sample = 0;
                    break;
                case Periodicity.Minutely:
                    Sample = 60 * BarSize;
                    break;
                case Periodicity.Hourly:
                    Sample = 3600 * BarSize;
                    break;
                case Periodicity.Second:
                    Sample = BarSize;
                    break;
                case Periodicity.Daily:
                case Periodicity.EOD:
                    // Daily and EOD share 86400 seconds per unit.
                    Sample = 86400 * BarSize;
                    break;
                case Periodicity.Weekly:
                    // The product uses int arithmetic, so a Weekly BarSize of 3551 or more exceeds
                    // the int range and wraps unless checked arithmetic is enabled.
                    Sample = 604800 * BarSize;
                    break;
                case Periodicity.Monthly:
                    // Monthly always yields 2592000 seconds, a 30-day month, whatever BarSize is.
                    Sample = 86400 * 30;
                    break;
                default:
                    Sample = 0;
                    break;
            }

            return Sample;
        }

        /// <summary>
        /// Returns periodicity in seconds
        /// </summary>
        public int GetPeriodicity()
        {
            // Uses Interval as the bar size.
            return GetPeriodicity(this.Periodicity, this.Interval);
        }

        /// <summary>
        /// Compares field by field and stops at the first difference. Two null references are
        /// equal, and a null against a non-null is unequal; the object casts keep these null checks
        /// from calling this operator again. SymbolSelection is compared with == on its own type,
        /// which is reference equality unless that type overloads it. SymbolSelection2 is not
        /// compared, filter bounds count only by time of day, and the non-serialized
        /// DontRequestData and IgnoreCaches flags are included.
        /// </summary>
        public static bool operator ==(ChartSelection Selection1, ChartSelection Selection2)
        {
            if ((object)Selection1 == null)
                return (object)Selection2 == null;
            if ((object)Selection2 == null)
                return false;
            if (!(Selection1.SymbolSelection == Selection2.SymbolSelection))
                return false;
            if (Selection1.Periodicity != Selection2.Periodicity)
                return false;
            if (Selection1.Interval != Selection2.Interval)
                return false;
            if (Selection1.BarsCount != Selection2.BarsCount)
                return false;
            if (Selection1.UseVolume != Selection2.UseVolume)
                return false;
            if (Selection1.FirstBarDateTime != Selection2.FirstBarDateTime)
                return false;
            if (Selection1.FilterData != Selection2.FilterData)
                return false;
            if (Selection1.FilterDataFrom.TimeOfDay != Selection2.FilterDataFrom.TimeOfDay)
                return false;
            if (Selection1.FilterDataTo.TimeOfDay != Selection2.FilterDataTo.TimeOfDay)
                return false;
            if (Selection1.DatafeedKeepUpToDate != Selection2.DatafeedKeepUpToDate)
                return false;
            if (Selection1.DatafeedTradingHours != Selection2.DatafeedTradingHours)
                return false;
            if (Selection1.DontRequestData != Selection2.DontRequestData)
                return false;
            if (Selection1.IgnoreCaches != Selection2.IgnoreCaches)
                return false;
            return true;
        }

        /// <summary>
        /// Handles a null left side directly and otherwise negates the result of ==.
        /// </summary>
        public static bool operator !=(ChartSelection Selection1, ChartSelection Selection2)
        {
            if ((object)Selection1 == null)
                return (object)Selection2 != null;
            return !(Selection1 == Selection2);
        }

        /// <summary>
        /// The object cast makes the second check a reference comparison. The last line then runs
        /// the field-by-field == operator.
        /// </summary>
        public bool Equals(ChartSelection other)
        {
            if ((object)other == null)
                return false;
            if (this == (object)other)
                return true;

            return this == other;
        }

        /// <summary>
        /// The exact type check means an instance of a derived class never equals here, even when
        /// all its fields match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if ((object)this == obj)
                return true;
            if (obj.GetType() != typeof(ChartSelection))
                return false;
            return Equals((ChartSelection)obj);
        }

        /// <summary>
        /// The hash comes from ToString, so it depends on SymbolSelection's text, Periodicity,
        /// Interval, BarsCount and UseVolume. Changing any of these while the object is a
        /// dictionary key or in a hash set makes it unfindable there.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// New empty ChartSelection
        /// </summary>
        public ChartSelection()
        {
            // Defaults are Daily with interval 1, 250 bars, no volume, no filtering, MinValue
            // dates and no second symbol. DontRequestData and IgnoreCaches keep the language
            // default of false.
            this.SymbolSelection = new SymbolSelection();
            this.Periodicity = Periodicity.Daily;
            this.Interval = 1;
            this.BarsCount = 250;
            this.UseVolume = false;
            this.FirstBarDateTime = DateTime.MinValue;
            this.SymbolSelection2 = null;
            this.FilterData = false;
            this.FilterDataFrom = DateTime.MinValue;
            this.FilterDataTo = DateTime.MinValue;
            this.DatafeedKeepUpToDate = false;
            this.DatafeedTradingHours = false;
        }

        /// <summary>
        /// New ChartSelection, copy of rhs
        /// </summary>
        public ChartSelection(ChartSelection rhs)
        {
            // Starts from the same defaults, so a null rhs gives a default selection.
            this.SymbolSelection = new SymbolSelection();
            this.Periodicity = Periodicity.Daily;
            this.Interval = 1;
            this.BarsCount = 250;
            this.UseVolume = false;
            this.FirstBarDateTime = DateTime.MinValue;
            this.SymbolSelection2 = null;
            this.FilterData = false;
            this.FilterDataFrom = DateTime.MinValue;
            this.FilterDataTo = DateTime.MinValue;
            this.DatafeedKeepUpToDate = false;
            this.DatafeedTradingHours = false;
            this.DontRequestData = false;
            this.IgnoreCaches = false;

            // SymbolSelection and SymbolSelection2 are taken from CreateCopy. A null
            // SymbolSelection on rhs keeps the fresh empty one, while a null SymbolSelection2
            // stays null. Unlike the binary record, this copy includes DontRequestData and
            // IgnoreCaches.
            if (rhs != null)
            {
                if (rhs.SymbolSelection != null)
                {
                    this.SymbolSelection = rhs.SymbolSelection.CreateCopy();
                }
                this.Periodicity = rhs.Periodicity;
                this.Interval = rhs.Interval;
                this.BarsCount = rhs.BarsCount;
                this.UseVolume = rhs.UseVolume;
                this.FirstBarDateTime = rhs.FirstBarDateTime;
                if (rhs.SymbolSelection2 != null)
                {
                    this.SymbolSelection2 = rhs.SymbolSelection2.CreateCopy();
                }
                this.FilterData = rhs.FilterData;
                this.FilterDataFrom = rhs.FilterDataFrom;
                this.FilterDataTo = rhs.FilterDataTo;
                this.DatafeedKeepUpToDate = rhs.DatafeedKeepUpToDate;
                this.DatafeedTradingHours = rhs.DatafeedTradingHours;
                this.DontRequestData = rhs.DontRequestData;
                this.IgnoreCaches = rhs.IgnoreCaches;
            }
        }

        /// <summary>
        /// Save to HD
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer writes nothing.
            if (bw == null)
                return;

            // The record is built in a memory buffer and then passed along with bw to
            // calneVo.LoadSave.Write. That call is inside the inner using block, so the buffer is
            // still open when it runs.
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter sw = new BinaryWriter(ms))
                {
                    // The write order must match ReadBinaryReader exactly. Dates are stored as raw
                    // Ticks, so DateTime.Kind is not kept, and DontRequestData and IgnoreCaches
                    // are not stored.
                    sw.Write(MAGIC_NUMBER);
                    sw.Write(BINARYWRITER_VERSION);

                    SerializationSupport.Write(sw, this.SymbolSelection);
                    sw.Write((int)this.Periodicity);
                    sw.Write(this.Interval);
                    sw.Write(this.BarsCount);
                    sw.Write(this.UseVolume);
                    sw.Write(this.FirstBarDateTime.Ticks);
                    SerializationSupport.Write(sw, this.SymbolSelection2);
                    sw.Write(this.FilterData);
                    sw.Write(this.FilterDataFrom.Ticks);
                    sw.Write(this.FilterDataTo.Ticks);
                    sw.Write(this.DatafeedKeepUpToDate);
                    sw.Write(this.DatafeedTradingHours);
                    calneVo.LoadSave.Write(bw,ms);
                }
            }
        }

        /// <summary>
        /// Read from HD
        /// </summary>
        internal static ChartSelection ReadBinaryReader(BinaryReader br)
        {
            // A null reader gives null.
            if (br == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                // calneVo.LoadSave.Read fills the buffer from br. The Seek back to 0 is needed
                // because the BinaryReader reads from the stream's current position.
                calneVo.LoadSave.Read(br, ms);
                ms.Seek(0, SeekOrigin.Begin);
                using (BinaryReader sr = new BinaryReader(ms))
                {
                    // A wrong first value gives null rather than a partly filled selection. A
                    // record that is too short makes the BinaryReader throw EndOfStreamException.
                    int magic = sr.ReadInt32();
                    if (magic != MAGIC_NUMBER)
                        return null;

                    int version = sr.ReadInt32();

                    // Starting from the parameterless constructor means version 1 records, which
                    // lack the two datafeed flags, leave both flags false. DontRequestData and
                    // IgnoreCaches always start false here.
                    ChartSelection cs = new ChartSelection();
                    cs.SymbolSelection = SerializationSupport.ReadSymbolSelection(sr, true);
                    cs.Periodicity = (Periodicity)sr.ReadInt32();
                    cs.Interval = sr.ReadInt32();
                    cs.BarsCount = sr.ReadInt32();
                    cs.UseVolume = sr.ReadBoolean();
                    // Stored ticks become DateTime values of Unspecified kind.
                    cs.FirstBarDateTime = new DateTime(sr.ReadInt64());
                    cs.SymbolSelection2 = SerializationSupport.ReadSymbolSelection(sr, true);
                    cs.FilterData = sr.ReadBoolean();
                    cs.FilterDataFrom = new DateTime(sr.ReadInt64());
                    cs.FilterDataTo = new DateTime(sr.ReadInt64());
                    if (version > 1)
                    {
                        cs.DatafeedKeepUpToDate = sr.ReadBoolean();
                        cs.DatafeedTradingHours = sr.ReadBoolean();
                    }

                    return cs;

                }
            }
        }
    }
}
