/*
 * Holds the settings that narrow an option chain: how many expiries and how many strikes around
 * ATM to keep, optional min and max expiry days, and optional custom lists of expiries, strikes
 * and trading class/expiry pairs. Each public setter goes through a private Set method that
 * compares the new value with the stored one, stores it, and raises OnFilterChanged only when
 * something differs. Setting either count clears its matching custom list, so each count and its
 * list are alternatives. Serialize builds a tagged, versioned binary record in a memory stream and
 * passes it to calneVo.LoadSave.Write. Deserialize reads it back through calneVo.LoadSave.Read in
 * the same field order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DataFeed
{
    public partial class OptionChainFilters
    {
        #region Fields and Auto-Properties / Events

        /// <summary>
        /// Written first in every record; Deserialize returns null when the first Int32 it reads
        /// differs, so changing this value makes stored records unreadable.
        /// </summary>
        private const int SerializationTag = 627733535;
        /// <summary>
        /// Version 2 records carry the trading class expiry list; Deserialize reads that list only
        /// when the stored version is above 1, so version 1 records load with it null.
        /// </summary>
        private const int SerializationVersion = 2;

        /// <summary>
        /// Raised by the Set methods and SetDefaultFilters after a stored value changes; the copy
        /// constructor and Deserialize never raise it.
        /// </summary>
        public event EventHandler OnFilterChanged;

        /// <summary>
        /// Default 9, which SetDefaultFilters restores; the setter clamps anything below 1 up to 1,
        /// but the copy constructor and Deserialize assign it without that clamp.
        /// </summary>
        private int _numStrikesFromATM = 9;
        public  int NumStrikesFromATM
        {
            get { return _numStrikesFromATM; }
            set
            {
                SetNumStrikesFromATM(value);
            }
        }

        /// <summary>
        /// Default 4, which SetDefaultFilters restores; same clamp to at least 1 through the setter
        /// only.
        /// </summary>
        private int _numExpiries = 4;
        public  int NumExpiries
        {
            get { return _numExpiries; }
            set
            {
                SetNumExpiries(value);
            }
        }

        /// <summary>
        /// Null means unset; serialized behind a presence flag, so null survives a round trip.
        /// </summary>
        private double? _minExpiryDays = null;
        public  double? MinExpiryDays
        {
            get { return _minExpiryDays; }
            set
            {
                SetMinExpiryDays(value);
            }
        }

        private double? _maxExpiryDays = null;
        public  double? MaxExpiryDays
        {
            get { return _maxExpiryDays; }
            set
            {
                SetMaxExpiryDays(value);
            }
        }

        /// <summary>
        /// The getter hands out the stored list itself, so adding to or removing from it changes
        /// the filter without any comparison or OnFilterChanged.
        /// </summary>
        private List<DateTime> _customExpiries;
        public  List<DateTime> CustomExpiries
        {
            get { return _customExpiries; }
            set
            {
                SetCustomExpiries(value);
            }
        }

        private List<double> _customStrikes;
        public  List<Double> CustomStrikes
        {
            get { return _customStrikes; }
            set
            {
                SetCustomStrikes(value);
            }
        }

        /// <summary>
        /// Cleared by neither count setter nor SetDefaultFilters; only its own setter or the copy
        /// constructor changes it.
        /// </summary>
        private List<OptionChainTradingClassExpirySelection> _customTradingClassExpiries;
        public  List<OptionChainTradingClassExpirySelection> CustomTradingClassExpiries
        {
            get { return _customTradingClassExpiries; }
            set
            {
                SetCustomTradingClassExpiries(value);
            }
        }

        #endregion Fields and Auto-Properties / Events

        #region Constructors

        public OptionChainFilters()
        {
        }

        /// <summary>
        /// Copies every field; each list is copied into a new List so later adds or removals on one
        /// object do not show in the other, though list elements are not cloned. Event subscribers
        /// are not copied.
        /// </summary>
        public OptionChainFilters(OptionChainFilters rhs)
        {
            // A null source leaves all defaults in place.
            if (rhs != null)
            {
                _numStrikesFromATM = rhs._numStrikesFromATM;
                _numExpiries = rhs._numExpiries;
                _minExpiryDays = rhs._minExpiryDays;
                _maxExpiryDays = rhs._maxExpiryDays;

                if (rhs._customExpiries != null)
                {
                    _customExpiries = new List<DateTime>(rhs._customExpiries);
                }

                if (rhs._customStrikes != null)
                {
                    _customStrikes = new List<double>(rhs._customStrikes);
                }

                if (rhs._customTradingClassExpiries != null)
                {
                    _customTradingClassExpiries =
                        new List<OptionChainTradingClassExpirySelection>(rhs._customTradingClassExpiries);
                }
            }
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Restores both counts and clears custom expiries and strikes, raising at most one event
        /// after all changes; min/max expiry days and the trading class expiry list are left as
        /// they are.
        /// </summary>
        public void SetDefaultFilters()
        {
            bool filtersChanged = false;

            if (_customExpiries != null)
            {
                _customExpiries = null;
                filtersChanged = true;
            }

            if (_customStrikes != null)
            {
                _customStrikes = null;
                filtersChanged = true;
            }

            if (_numExpiries != 4)
            {
                _numExpiries = 4;
                filtersChanged = true;
            }

            if (_numStrikesFromATM != 9)
            {
                _numStrikesFromATM = 9;
                filtersChanged = true;
            }

            if (filtersChanged)
            {
                OnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// The custom list is cleared before the count is compared, so setting the same count while
        /// a custom list exists still raises the event. The clamp runs after the comparison: with a
        /// current value of 1 and a new value of 0, 0 is stored, clamped back to 1, and the event
        /// fires anyway.
        /// </summary>
        private void SetNumExpiries(int value)
        {
            // these two filter properties are mutex

            bool filtersChanged = false;

            if (_customExpiries != null)
            {
                _customExpiries = null;
                filtersChanged = true;
            }

            if (_numExpiries != value)
            {
                _numExpiries = value;
                filtersChanged = true;
            }

            // current min value is 1
            if (_numExpiries < 1)
            {
                _numExpiries = 1;
            }

            // notify on change
            if (filtersChanged)
            {
                OnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same sequence as SetNumExpiries, applied to the strike count and custom strikes.
        /// </summary>
        private void SetNumStrikesFromATM(int value)
        {
            // these two filter properties are mutex
            bool filtersChanged = false;

            if (_customStrikes != null)
            {
                _customStrikes = null;
                filtersChanged = true;
            }

            if (_numStrikesFromATM != value)
            {
                _numStrikesFromATM = value;
                filtersChanged = true;
            }

            // current min value is 1
            if (_numStrikesFromATM < 1)
            {
                _numStrikesFromATM = 1;
            }

            // notify on change
            if (filtersChanged)
            {
                OnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the event when exactly one side is null, or when both have values that differ by
        /// more than double.Epsilon, which in practice is any nonzero difference. Examples: null to
        /// 5 fires; 5 to null fires; 5 to 5 does nothing.
        /// </summary>
        private void SetMinExpiryDays(double? value)
        {
            if (value.HasValue != _minExpiryDays.HasValue)
            {
                _minExpiryDays = value;
                OnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (value.HasValue && Math.Abs(value.Value - _minExpiryDays.Value) > double.Epsilon)
            {
                _minExpiryDays = value;
                OnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same comparison rule as SetMinExpiryDays, for the upper bound.
        /// </summary>
        private void SetMaxExpiryDays(double? value)
        {
            if (value.HasValue != _maxExpiryDays.HasValue)
            {
                _maxExpiryDays = value;
                OnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (value.HasValue && Math.Abs(value.Value - _maxExpiryDays.Value) > double.Epsilon)
            {
                _maxExpiryDays = value;
                OnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Lists are compared as sets through Except in both directions, so order and duplicates
        /// are ignored: replacing [a, b] with [b, a, a] counts as no change, and the old list
        /// reference stays stored rather than the new one.
        /// </summary>
        private void SetCustomExpiries(List<DateTime> value)
        {
            if ((value == null) != (_customExpiries == null))
            {
                _customExpiries = value;
                OnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (value != null
                && (_customExpiries.Except(value).Any() || value.Except(_customExpiries).Any()))
            {
                _customExpiries = value;
                OnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same set-style comparison as SetCustomExpiries; doubles must match exactly under the
        /// default equality to count as equal.
        /// </summary>
        private void SetCustomStrikes(List<double> value)
        {
            if ((value == null) != (_customStrikes == null))
            {
                _customStrikes = value;
                OnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (value != null
                && (_customStrikes.Except(value).Any() || value.Except(_customStrikes).Any()))
            {
                _customStrikes = value;
                OnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Except relies on the default equality of OptionChainTradingClassExpirySelection, so what
        /// counts as a change depends on how that type defines Equals.
        /// </summary>
        private void SetCustomTradingClassExpiries(List<OptionChainTradingClassExpirySelection> value)
        {
            if ((value == null) != (_customTradingClassExpiries == null))
            {
                _customTradingClassExpiries = value;
                OnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (value != null
                && (_customTradingClassExpiries.Except(value).Any() || value.Except(_customTradingClassExpiries).Any()))
            {
                _customTradingClassExpiries = value;
                OnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// A null writer writes nothing. Record order: tag, version, expiry count, strike count,
        /// custom expiries, min days, max days, custom strikes, trading class expiries. Deserialize
        /// depends on exactly this order.
        /// </summary>
        internal void Serialize(System.IO.BinaryWriter bw)
        {
            if (bw == null)
            {
                return;
            }

            // The record is built fully in memory first so calneVo.LoadSave.Write receives it as
            // one stream.
            using (var memoryStream = new System.IO.MemoryStream())
            using (var memoryStreamBinaryWriter = new System.IO.BinaryWriter(memoryStream))
            {
                memoryStreamBinaryWriter.Write(SerializationTag);
                memoryStreamBinaryWriter.Write(SerializationVersion);

                memoryStreamBinaryWriter.Write(_numExpiries);
                memoryStreamBinaryWriter.Write(_numStrikesFromATM);

                // custom expiries
                bool isNull = _customExpiries == null;
                // For the lists the flag is true when the list is null, the reverse of the min/max
                // flags, which are true when a value is present.
                memoryStreamBinaryWriter.Write(isNull);

                if (!isNull)
                {
                    memoryStreamBinaryWriter.Write(_customExpiries.Count);

                    foreach (DateTime customExpiry in _customExpiries)
                    {
                        // Only Ticks are stored, so DateTimeKind is lost; new DateTime(ticks) in
                        // Deserialize yields Unspecified kind.
                        memoryStreamBinaryWriter.Write(customExpiry.Ticks);
                    }
                }

                // min and max expiry days
                memoryStreamBinaryWriter.Write(_minExpiryDays.HasValue);

                if (_minExpiryDays.HasValue)
                {
                    memoryStreamBinaryWriter.Write(_minExpiryDays.Value);
                }

                memoryStreamBinaryWriter.Write(_maxExpiryDays.HasValue);

                if (_maxExpiryDays.HasValue)
                {
                    memoryStreamBinaryWriter.Write(_maxExpiryDays.Value);
                }

                // custom strikes
                isNull = _customStrikes == null;
                memoryStreamBinaryWriter.Write(isNull);

                if (!isNull)
                {
                    memoryStreamBinaryWriter.Write(_customStrikes.Count);

                    foreach (double customStrike in _customStrikes)
                    {
                        memoryStreamBinaryWriter.Write(customStrike);
                    }
                }

                // custom trading class expiries
                isNull = _customTradingClassExpiries == null;
                memoryStreamBinaryWriter.Write(isNull);

                if (!isNull)
                {
                    // Counts only non-null entries, matching the loop below that skips nulls, so
                    // the reader's count equals the items written: [a, null, b] writes 2 followed
                    // by a and b.
                    memoryStreamBinaryWriter.Write(_customTradingClassExpiries.Count(x => x != null));

                    foreach (OptionChainTradingClassExpirySelection tradingClassExpiry in _customTradingClassExpiries)
                    {
                        if (tradingClassExpiry == null)
                        {
                            continue;
                        }

                        // A null TradingClass is written as an empty string, so it reads back as
                        // "" rather than null.
                        var tradingClass = tradingClassExpiry.TradingClass ?? string.Empty;
                        memoryStreamBinaryWriter.Write(tradingClass);

                        var expiryDate = tradingClassExpiry.Expiry;
                        memoryStreamBinaryWriter.Write(expiryDate.Ticks);
                    }
                }

                calneVo.LoadSave.Write(bw, memoryStream);
            }
        }

        /// <summary>
        /// Returns null for a null reader or a tag mismatch. Fields are assigned directly, so no
        /// clamping happens and no event is raised; anything the record does not contain keeps its
        /// constructor default.
        /// </summary>
        internal static OptionChainFilters Deserialize(System.IO.BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }

            using (var memoryStream = new System.IO.MemoryStream())
            {
                calneVo.LoadSave.Read(br, memoryStream);

                // Rewinds to the start so the first read sees the tag.
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

                using (var memoryStreamBinaryReader = new System.IO.BinaryReader(memoryStream))
                {
                    if (memoryStreamBinaryReader.ReadInt32() != SerializationTag)
                    {
                        return null;
                    }

                    // Version only gates the trading class expiry list; all earlier fields are
                    // read the same for any version.
                    var version = memoryStreamBinaryReader.ReadInt32();

                    // Object initializers run in written order, so the expiry count is read before
                    // the strike count, as Serialize wrote them.
                    OptionChainFilters optionChainFilters = new OptionChainFilters()
                    {
                        _numExpiries = memoryStreamBinaryReader.ReadInt32(),
                        _numStrikesFromATM = memoryStreamBinaryReader.ReadInt32()
                    };

                    // load custom expiries, if present
                    if (!memoryStreamBinaryReader.ReadBoolean())
                    {
                        // The presence flag was already read as false (not null), so an empty list
                        // is created even when the stored count is 0.
                        optionChainFilters._customExpiries = new List<DateTime>();

                        int customExpiriesCount = memoryStreamBinaryReader.ReadInt32();

                        for (int i = 0; i < customExpiriesCount; ++i)
                        {
                            // Each expiry is rebuilt from its Ticks alone.
                            optionChainFilters._customExpiries.Add(new DateTime(memoryStreamBinaryReader.ReadInt64()));
                        }
                    }

                    // load min expiry days
                    if (memoryStreamBinaryReader.ReadBoolean())
                    {
                        optionChainFilters._minExpiryDays = memoryStreamBinaryReader.ReadDouble();
                    }

                    // load max expiry days
                    if (memoryStreamBinaryReader.ReadBoolean())
                    {
                        optionChainFilters._maxExpiryDays = memoryStreamBinaryReader.ReadDouble();
                    }

                    // load custom strikes, if present
                    if (!memoryStreamBinaryReader.ReadBoolean())
                    {
                        // Same null-flag convention as custom expiries.
                        optionChainFilters._customStrikes = new List<double>();

                        int customStrikesCount = memoryStreamBinaryReader.ReadInt32();

                        for (int i = 0; i < customStrikesCount; ++i)
                        {
                            optionChainFilters._customStrikes.Add(memoryStreamBinaryReader.ReadDouble());
                        }
                    }

                    // load custom trading class expiry list, if present
                    if (version > 1 && !memoryStreamBinaryReader.ReadBoolean())
                    {
                        optionChainFilters._customTradingClassExpiries =
                            new List<OptionChainTradingClassExpirySelection>();

                        int customTradingClassExpiryCount = memoryStreamBinaryReader.ReadInt32();

                        for (int i = 0; i < customTradingClassExpiryCount; ++i)
                        {
                            // Each entry reads a length-prefixed string then Ticks, the order
                            // Serialize wrote them.
                            var customTradingClassExpiry = new OptionChainTradingClassExpirySelection
                            {
                                TradingClass = memoryStreamBinaryReader.ReadString(),
                                Expiry = new DateTime(memoryStreamBinaryReader.ReadInt64())
                            };

                            optionChainFilters._customTradingClassExpiries.Add(customTradingClassExpiry);
                        }
                    }

                    return optionChainFilters;
                }
            }
        }

        #endregion  Public Methods
    };
}
