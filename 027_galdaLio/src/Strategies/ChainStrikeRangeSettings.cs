/*
 * Holds a strike range of From, To and Step values and saves or loads it as one binary block. From
 * lives in its own field, while To and Step are kept in the LowerBound and UpperBound of an inner
 * HedgeSettingsBlock. Save builds the block in a memory stream and passes it to LoadSave.Write.
 * Load reads the block back, checks a leading marker and returns null on any mismatch. The last
 * four static methods each forward to a single call.
 */
using System;
using System.IO;

namespace galdaLio.Strategies
{
    public class ChainStrikeRangeSettings
    {
        /// <summary>
        /// Backing value for From; every constructor sets it to NaN before any assignment.
        /// </summary>
        private double from;

        /// <summary>
        /// Stores To as LowerBound and Step as UpperBound, so this object has no fields of its own
        /// for those two values.
        /// </summary>
        private Loader.TradePosition.HedgeSettingsBlock range;

        public double From
        {
            get
            {
                return from;
            }
            set
            {
                from = value;
            }
        }

        /// <summary>
        /// Reads and writes range.LowerBound directly, so a change to To changes the shared block.
        /// </summary>
        public double To
        {
            get
            {
                return range.LowerBound;
            }
            set
            {
                ChainStrikeRangeSettings lCSStrikeRangeSettings = this;
                double newValue = value;
                lCSStrikeRangeSettings.range.LowerBound = newValue;
            }
        }

        public double Step
        {
            get
            {
                return range.UpperBound;
            }
            set
            {
                ChainStrikeRangeSettings lCSStrikeRangeSettings = this;
                double newValue = value;
                lCSStrikeRangeSettings.range.UpperBound = newValue;
            }
        }

        /// <summary>
        /// From and To start as NaN; Step keeps whatever UpperBound a new HedgeSettingsBlock starts
        /// with.
        /// </summary>
        public ChainStrikeRangeSettings()
        {
            range = new Loader.TradePosition.HedgeSettingsBlock();
            double num = (from = double.NaN);
            double newValue = num;
            range.LowerBound = newValue;
        }

        public ChainStrikeRangeSettings(ChainStrikeRangeSettings rhs)
        {
            range = new Loader.TradePosition.HedgeSettingsBlock();
            double num = (from = double.NaN);
            double newValue = num;
            range.LowerBound = newValue;
            // A null source leaves the same state as the default constructor.
            if (rhs != null)
            {
                From = rhs.From;
                To = rhs.To;
                Step = rhs.Step;
            }
        }

        public ChainStrikeRangeSettings(double from, double to, double step)
        {
            range = new Loader.TradePosition.HedgeSettingsBlock();
            double num = (this.from = double.NaN);
            double newValue = num;
            range.LowerBound = newValue;
            From = from;
            To = to;
            Step = step;
        }

        internal void Save(BinaryWriter writer)
        {
            if (writer == null)
            {
                return;
            }
            // The body goes to a separate in-memory buffer, and that buffer is then handed to
            // LoadSave.Write along with the caller's writer.
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter buffer = new BinaryWriter(stream))
                {
                    // Load compares the first integer it reads against this same value.
                    galdaLio.Options.OptionFutureBlackScholesPut.WriteValue(buffer, 83260298, 151, '\u0092');
                    galdaLio.Options.OptionFutureBlackScholesPut.WriteValue(buffer, 1, 895, 'ͺ');
                    // From, To and Step must stay in this order because Load reads them back in
                    // the same order.
                    galdaLio.Options.FX.FXOptionDoubleTouchWindow.WriteValue(buffer, From, 876, 798);
                    galdaLio.Options.FX.FXOptionDoubleTouchWindow.WriteValue(buffer, To, 386, 496);
                    galdaLio.Options.FX.FXOptionDoubleTouchWindow.WriteValue(buffer, Step, 463, 445);
                    calneVo.LoadSave.Write(writer, stream);
                }
            }
        }

        internal static ChainStrikeRangeSettings Load(BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                // The block is copied into memory, and the stream is then rewound so that the
                // reader starts at its first byte.
                galdaLio.Options.ChainSelection.ReadInto(reader, stream, '̼', 790);
                galdaLio.Misc.GenericComparer.SeekStream(stream, 0L, SeekOrigin.Begin, 44, 'R');
                using (BinaryReader buffer = new BinaryReader(stream))
                {
                    // A wrong marker gives null rather than an exception, as does a null reader.
                    if (galdaLio.Options.FX.FXOptionDoubleNoTouchWindow.ReadBinaryInt32(buffer, 914, 964) != 83260298)
                    {
                        return null;
                    }
                    // This second integer is read only to move past it, so that the three doubles
                    // after it line up.
                    galdaLio.Options.FX.FXOptionDoubleNoTouchWindow.ReadBinaryInt32(buffer, 496, 422);
                    return new ChainStrikeRangeSettings
                    {
                        From = Loader.OptionVolatilitySnapshot.ReadDoubleFrom(buffer, 331, 306),
                        To = Loader.OptionVolatilitySnapshot.ReadDoubleFrom(buffer, 713, 688),
                        Step = buffer.ReadDouble()
                    };
                }
            }
        }

        /// <summary>
        /// This and the three helpers below it ignore their key parameters and return the result of
        /// one forwarded call.
        /// </summary>
        internal static veltaNix.ValueItem ReadValueItem<T0>(T0 reader, short key1, int key2) where T0 : BinaryReader
        {
            return veltaNix.SerializationSupport.ReadValueItem(reader);
        }

        internal static DataFeed.BarInterface GetLastBar<T0>(T0 series, char key1, int key2) where T0 : DataFeed.BarSerieInterface
        {
            return series.GetLastItem();
        }

        internal static DataFeed.BarSerie FindBarSeries(Guid id, int key1, char key2)
        {
            return DataFeed.HistoryContextManager.GetBarSeries(id);
        }

        internal static string GetOldFullPath<T0>(T0 args, int key1, int key2) where T0 : RenamedEventArgs
        {
            return args.OldFullPath;
        }
    }
}
