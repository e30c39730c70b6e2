/*
 * Holds the settings for a chain view: custom expiry selections, custom strike values, expiry and
 * strike counts, strike ranges, and strike filters for each expiry. Custom expiries, custom
 * strikes and the expiry count are stored inside an FXOptionTouchPut.ExpirySelectionState, while
 * the rest live directly on this class. The copy constructor builds an independent copy of the
 * lists and filter sets from another instance. Serialize writes a signature, a version and every
 * field into a memory stream and hands that stream to LoadSave.Write along with the caller's
 * writer. Deserialize reads the block back through LoadSave.Read, checks the signature, and reads
 * the later sections only when the version allows, so the field order on both sides must match
 * exactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Collections.Concurrent;
using DataFeed;
using calneVo;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Serialization;
using galdaLio.Underlyings;
using galdaLio.WhatIf;

namespace galdaLio.Strategies
{
    public partial class ChainViewSettings
    {
        /// <summary>
        /// Written first and checked first on read; a mismatch makes Deserialize return null.
        /// </summary>
        private const int SerializationSignature = 34673226;
        /// <summary>
        /// Deserialize reads expiries only when the version is above 1, strike ranges above 2 and
        /// filters above 3, so raising this needs a matching branch there.
        /// </summary>
        private const int SerializationVersion = 4;

        /// <summary>
        /// Backing store for CustomExpiries, CustomStrikes and NumExpiries; the other settings are
        /// plain members of this class.
        /// </summary>
        private FXOptionTouchPut.ExpirySelectionState _chainViewSettings;

        #region Computational Members

        public List<OptionChainTradingClassExpirySelection> CustomExpiries
        {
            get { return _chainViewSettings.ExpirySelections; }
            set { _chainViewSettings.ExpirySelections = value; }
        }
        public List<double> CustomStrikes
        {
            get { return _chainViewSettings.Values; }
            set { _chainViewSettings.Values = value; }
        }

        /// <summary>
        /// Maps to Index of the backing state, which the constructor sets to 4.
        /// </summary>
        public int NumExpiries
        {
            get { return _chainViewSettings.Index; }
            set { _chainViewSettings.Index = value; }
        }
        public int NumStrikes { get; set; }
        
        public List<ChainStrikeRangeSettings> CustomStrikeRanges { get; }

        public ConcurrentDictionary<OptionChainTradingClassExpirySelection, HashSet<double>> Filters { get; }

        #endregion

        /// <summary>
        /// Defaults are 4 expiries and 9 strikes, with an empty strike range list and an empty
        /// filter dictionary; custom expiries and strikes keep whatever the new backing state
        /// holds.
        /// </summary>
        public ChainViewSettings()
        {
            _chainViewSettings = new FXOptionTouchPut.ExpirySelectionState();
            _chainViewSettings.Index = 4;
            NumStrikes = 9;
            CustomStrikeRanges = new List<ChainStrikeRangeSettings>();
            Filters = new ConcurrentDictionary<OptionChainTradingClassExpirySelection, HashSet<double>>();
        }

        /// <summary>
        /// A null rhs leaves the defaults set by this().
        /// </summary>
        public ChainViewSettings(ChainViewSettings rhs)
        : this()
        {
            if (rhs == null)
                return;

            // New lists are made so that later edits to either instance's lists do not reach the
            // other; null stays null.
            CustomExpiries = rhs.CustomExpiries != null ? new List<OptionChainTradingClassExpirySelection>(rhs.CustomExpiries) : null;
            CustomStrikes = rhs.CustomStrikes != null ? new List<double>(rhs.CustomStrikes) : null;
            NumExpiries = rhs.NumExpiries;
            NumStrikes = rhs.NumStrikes;

            if(rhs.CustomStrikeRanges != null)
            {
                // Only the list is new; the range objects themselves are shared with rhs.
                CustomStrikeRanges.AddRange(rhs.CustomStrikeRanges);
            }

            if(rhs.Filters != null)
            {
                if (Filters == null) Filters = new ConcurrentDictionary<OptionChainTradingClassExpirySelection, HashSet<double>>();
                foreach (var pair in rhs.Filters)
                {
                    HashSet<double> values = null;
                    // Filters with a null or empty set are dropped from the copy.
                    if(pair.Value != null && pair.Value.Count >= 1)
                    {
                        // The key is cloned, and the entry is skipped if Clone does not return
                        // this type; the set is copied so the copy owns its values.
                        var expiry = pair.Key.Clone() as OptionChainTradingClassExpirySelection;
                        if(expiry != null)
                        {
                            values = new HashSet<double>(pair.Value);
                            Filters.AddOrUpdate(expiry, values, (a, b) => values);
                        }
                    }
                }
            }

        }

        #region Serialization

        internal void Serialize(BinaryWriter writer)
        {
            // A null writer writes nothing at all, not even the signature.
            if (writer == null) return;

            // The body is built in memory first so it can be passed whole to LoadSave.Write.
            using (var ms = new MemoryStream())
            using (var wr = new BinaryWriter(ms))
            {
                wr.Write(SerializationSignature);
                wr.Write(SerializationVersion);

                // A null list is written as count 0, so the read side creates no list.
                wr.Write(CustomExpiries?.Count ?? 0);
                if (CustomExpiries != null && CustomExpiries.Count > 0)
                {
                    foreach (var item in CustomExpiries)
                    {
                        // A null TradingClass is replaced by an empty string on the item itself,
                        // because BinaryWriter.Write(string) throws on null.
                        if (string.IsNullOrEmpty(item.TradingClass))
                            item.TradingClass = string.Empty;

                        wr.Write(item.TradingClass);
                        // The expiry is stored as ticks and rebuilt with new DateTime(ticks),
                        // which does not keep DateTimeKind.
                        wr.Write(item.Expiry.Ticks);
                        wr.Write(item.ShowTradingClass);
                    }
                }

                // Written through LoadSave.WriteObject and read back with
                // ReadObject<List<double>>.
                LoadSave.WriteObject(wr, CustomStrikes);

                wr.Write(NumExpiries);
                wr.Write(NumStrikes);

                wr.Write(CustomStrikeRanges?.Count ?? 0);
                if (CustomStrikeRanges != null && CustomStrikeRanges.Count > 0)
                {
                    foreach (var item in CustomStrikeRanges)
                    {
                        galdaLio.Serialization.SerializationSupport.WriteChainStrikeRangeSettings(wr, item);
                    }
                }

                // Each filter entry is written as trading class, expiry ticks, show flag, value
                // count, then each value; for example, strikes 100 and 105 become a string, a
                // long, a bool, int 2, double 100 and double 105.
                wr.Write(Filters.Count);
                if (Filters.Count > 0)
                {
                    foreach (var item in Filters)
                    {
                        var chain = item.Key;
                        if (string.IsNullOrEmpty(chain.TradingClass))
                        {
                            chain.TradingClass = string.Empty;
                        }

                        wr.Write(chain.TradingClass);
                        wr.Write(chain.Expiry.Ticks);

                        wr.Write(chain.ShowTradingClass);
                        var num = item.Value.Count;
                        wr.Write(num);
                        foreach (var sel in item.Value)
                        {
                            wr.Write(sel);
                        }
                    }
                }

                LoadSave.Write(writer, ms);
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong signature.
        /// </summary>
        internal static ChainViewSettings Deserialize(BinaryReader reader)
        {
            if (reader == null) return null;

            ChainViewSettings settings;
            using (var ms = new MemoryStream())
            {
                // LoadSave.Read fills the memory stream, which must be rewound before reading.
                LoadSave.Read(reader, ms);
                ms.Seek(0, SeekOrigin.Begin);

                using (var r = new BinaryReader(ms))
                {
                    var num = r.ReadInt32();
                    if (num != SerializationSignature)
                        return null;

                    int ver = r.ReadInt32();

                    settings = new ChainViewSettings();

                    // Version 1 stored a List<DateTime> here; it is read and discarded so that the
                    // following fields stay aligned.
                    if (ver > 1)
                    {
                        var expiriesCount = r.ReadInt32();
                        // For count 0, CustomExpiries keeps the value the constructor gave it.
                        if (expiriesCount > 0)
                        {
                            settings.CustomExpiries = new List<OptionChainTradingClassExpirySelection>();
                        }

                        int i = 0;
                        while (i < expiriesCount)
                        {
                            // C# evaluates arguments left to right, which matches the write order
                            // of string, ticks and bool.
                            var selection = new OptionChainTradingClassExpirySelection(r.ReadString(), new DateTime(r.ReadInt64()), r.ReadBoolean());

                            settings.CustomExpiries.Add(selection);

                            i++;
                        }
                    }
                    else
                    {
                        LoadSave.ReadObject<List<DateTime>>(r);
                    }

                    settings.CustomStrikes = LoadSave.ReadObject<List<double>>(r);

                    settings.NumExpiries = r.ReadInt32();


                    settings.NumStrikes = r.ReadInt32();

                    // Blocks before version 3 have no strike ranges, so the list stays empty.
                    if (ver > 2)
                    {
                        var strikeCount = r.ReadInt32();
                        for (int p = 0; p < strikeCount; p++)
                        {
                            // Null results are skipped, but they still count toward strikeCount.
                            var csr = galdaLio.Serialization.SerializationSupport.ReadChainStrikeRangeSettings(r);
                            if (csr != null)
                                settings.CustomStrikeRanges.Add(csr);
                        }
                    }

                    if (ver > 3)
                    {
                        var fSize = r.ReadInt32();
                        for (int p = 0; p < fSize; p++)
                        {
                            var chain = new OptionChainTradingClassExpirySelection();

                            chain.TradingClass = r.ReadString();
                            chain.Expiry = new DateTime(r.ReadInt64());
                            chain.ShowTradingClass = r.ReadBoolean();

                            var values = new HashSet<double>();
                            // When an equal key is already present, AddOrUpdate returns the
                            // existing set, so the values read next are merged into it instead of
                            // replacing it.
                            values = settings.Filters.AddOrUpdate(chain, values, (a, b) => b != null ? b : values);
                            int size = r.ReadInt32();
                            for (int w = 0; w < size; w++)
                            {
                                var value = r.ReadDouble();
                                values?.Add(value);
                            }
                        }
                    }
                }
            }
                
            // Blocks older than version 4 return with empty Filters.
            return settings;
        }

        #endregion
    }
}
