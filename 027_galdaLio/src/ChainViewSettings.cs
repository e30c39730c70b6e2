/*
 * Holds the option-chain view choices (selected trading-class expiries, custom strikes, expiry and
 * strike counts, and strike ranges) and saves or restores them as one versioned binary block.
 * WriteSettings builds the whole payload in a memory buffer and hands it to LoadSave.Write.
 * ReadSettings gets the buffer back through LoadSave.Read and parses the fields in the same order.
 * The expiry selections, strike count and strike ranges live in selectionState, so their
 * properties read and write that field rather than fields of their own.
 */
using calneVo;
using DataFeed;
using System.IO;
using System;
using System.Collections.Generic;

namespace galdaLio
{
    #pragma warning disable 1591

    public class ChainViewSettings
    {
        /// <summary>
        /// Written first and checked first on read; a block that does not start with this value is
        /// rejected.
        /// </summary>
        private const int SettingsSignature = 34673226;
        /// <summary>
        /// Readers branch on this number, so a new layout needs a higher value and a matching
        /// branch in ReadSettings.
        /// </summary>
        private const int SettingsVersion = 3;

        private List<double> customStrikes;
        private int numExpiries;
        private Underlying.ChainSelectionState selectionState;
        public List<OptionChainTradingClassExpirySelection> CustomExpiries { get { return selectionState.Selections; } set { selectionState.Selections = value; } }
        public List<double> CustomStrikes { get { return customStrikes; } set { customStrikes = value; } }
        public int NumExpiries { get { return numExpiries; } set { numExpiries = value; } }
        public int NumStrikes { get { return selectionState.Attempts; } set { selectionState.Attempts = value; } }
        public List<ChainStrikeRangeSettings> CustomStrikeRanges { get { return selectionState.StrikeRanges; } private set { selectionState.StrikeRanges = value; } }
        /// <summary>
        /// Defaults are four expiries, nine strikes and an empty range list. ReadSettings relies on
        /// these for any section an older payload lacks.
        /// </summary>
        public ChainViewSettings()
        {
            numExpiries = 4;
            selectionState.Attempts = 9;
            selectionState.StrikeRanges = new List<ChainStrikeRangeSettings>();
        }

        /// <summary>
        /// Copies rhs, or keeps the defaults when rhs is null. Each list is new, but its entries
        /// are the same objects as in rhs, so changing an entry changes both copies.
        /// </summary>
        public ChainViewSettings(ChainViewSettings rhs)
        {
            numExpiries = 4;
            selectionState.Attempts = 9;
            selectionState.StrikeRanges = new List<ChainStrikeRangeSettings>();
            
            if (rhs == null)
            {
                return;
            }

            CustomExpiries = rhs.CustomExpiries != null ? new List<OptionChainTradingClassExpirySelection>(rhs.CustomExpiries) : null;
            CustomStrikes = rhs.CustomStrikes != null ? new List<double>(rhs.CustomStrikes) : null;
            NumExpiries = rhs.NumExpiries;
            NumStrikes = rhs.NumStrikes;
            if (rhs.CustomStrikeRanges != null)
            {
                // The private setter is not used here. Ranges are appended to the empty list the
                // lines above created, which keeps that list instance.
                CustomStrikeRanges.AddRange(rhs.CustomStrikeRanges);
            }
        }

        internal void WriteSettings(BinaryWriter writer)
        {
            int expiryCount;

            if (writer == null)
            {
                return;
            }

            // Fields go into a private buffer first so that LoadSave.Write can store the payload
            // as a single block in the outer stream.
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter streamWriter = new BinaryWriter(stream))
            {
                streamWriter.Write(SettingsSignature);

                streamWriter.Write(SettingsVersion);

                if (CustomExpiries == null)
                {
                    expiryCount = 0;
                }
                else
                {
                    expiryCount = CustomExpiries.Count;
                }

                streamWriter.Write(expiryCount);

                if (expiryCount > 0)
                {
                    foreach (OptionChainTradingClassExpirySelection expiry in CustomExpiries)
                    {
                        // A null trading class is replaced in the stored selection itself, not
                        // only in the output, because the string write needs a value.
                        if (string.IsNullOrEmpty(expiry.TradingClass))
                        {
                            expiry.TradingClass = string.Empty;
                        }
                        streamWriter.Write(expiry.TradingClass);
                        // Expiry dates are stored as ticks, which ReadSettings turns back into a
                        // DateTime.
                        streamWriter.Write(expiry.Expiry.Ticks);
                        streamWriter.Write(expiry.ShowTradingClass);
                    }
                }

                // The field order below must match the read order in ReadSettings exactly. With
                // defaults and no custom data, the payload is: signature, 3, 0, the strikes
                // object, 4, 9, 0.
                LoadSave.WriteObject<List<double>>(streamWriter, CustomStrikes);
                streamWriter.Write(NumExpiries);
                streamWriter.Write(NumStrikes);

                if (CustomStrikeRanges == null)
                {
                    // A null range list is written as a count of zero, so it reads back as an
                    // empty list.
                    streamWriter.Write(0);
                }
                else
                {
                    streamWriter.Write(CustomStrikeRanges.Count);
                    foreach (ChainStrikeRangeSettings range in CustomStrikeRanges)
                    {
                        SerializationSupport.WriteChainStrikeRangeSettings(streamWriter, range);
                    }
                }

                LoadSave.Write(writer, stream);
            }
        }

        internal static ChainViewSettings ReadSettings(BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }

            using (MemoryStream stream = new MemoryStream())
            {
                // LoadSave.Read fills the buffer from the outer stream. The rewind is needed
                // because that read leaves the position at the end.
                LoadSave.Read(reader, stream);
                stream.Seek(0, SeekOrigin.Begin);
                using (BinaryReader streamReader = new BinaryReader(stream))
                {
                    var signature = streamReader.ReadInt32();
                    if (signature != SettingsSignature)
                    {
                        return null;
                    }
                    int version = streamReader.ReadInt32();
                    var settings = new ChainViewSettings();

                    // Version 1 payloads hold a DateTime list at this place. It is read only to
                    // move past it, so those settings come back with no custom expiries.
                    if (version > 1)
                    {
                        int expiryCount = streamReader.ReadInt32();
                        if (expiryCount > 0)
                        {
                            settings.CustomExpiries = new List<OptionChainTradingClassExpirySelection>();
                            int index = 0;
                            while (index < expiryCount)
                            {
                                // Arguments are evaluated left to right, which matches the written
                                // order: trading class, ticks, show flag.
                                var expiry = new OptionChainTradingClassExpirySelection(streamReader.ReadString(), new DateTime(streamReader.ReadInt64()), streamReader.ReadBoolean());
                                settings.CustomExpiries.Add(expiry);
                                index++;
                            }
                        }
                    }
                    else
                    {
                        LoadSave.ReadObject<List<DateTime>>(streamReader);
                    }
                    settings.CustomStrikes = LoadSave.ReadObject<List<double>>(streamReader);
                    settings.NumExpiries = streamReader.ReadInt32();
                    settings.NumStrikes = streamReader.ReadInt32();

                    // Payloads older than version 3 have no range section and keep the empty list
                    // from the constructor.
                    if (version > 2)
                    {
                        int rangeCount = streamReader.ReadInt32();
                        if (rangeCount > 0)
                        {
                            for (int index = 0; index < rangeCount; index++)
                            {
                                object range = SerializationSupport.ReadChainStrikeRangeSettings(streamReader);
                                // Anything the helper returns that is not a
                                // ChainStrikeRangeSettings, including null, is dropped without
                                // stopping the loop.
                                if (!(range is ChainStrikeRangeSettings))
                                {
                                    continue;
                                }

                                settings.CustomStrikeRanges.Add(range as ChainStrikeRangeSettings);
                            }
                        }
                    }

                    return settings;
                }
            }
        }
    }
}
