using calneVo;
using System.IO;

namespace galdaLio
{
    /// <summary>
    /// Provides the option hain strike range settings, such as from, to and step
    /// </summary>
    public class ChainStrikeRangeSettings
    {
        private const int TRADE_HEADER = 83260298;
        private const int VERSION = 1;

        /// <summary>
        /// Gets or sets the option chain runge from strike price.
        /// </summary>
        public double From { get; set; }
        /// <summary>
        /// Gets or sets the option chain runge to strike price.
        /// </summary>
        public double To { get; set; }
        /// <summary>
        /// Gets or sets the option chain runge strike step.
        /// </summary>
        public double Step { get; set; }

        /// <summary>
        /// Creates a new instance of the <see cref="ChainStrikeRangeSettings" /> class
        /// </summary>
        public ChainStrikeRangeSettings()
        {
            // NaN marks From and To as unset; Step stays 0.
            From = double.NaN;
            To = double.NaN;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ChainStrikeRangeSettings" /> class
        /// </summary>
        /// <param name="rhs">A <see cref="ChainStrikeRangeSettings"/> instance to be copied</param>
        public ChainStrikeRangeSettings(ChainStrikeRangeSettings rhs)
        {
            From = double.NaN;
            To = double.NaN;

            // A null source leaves the same state as the parameterless constructor.
            if (rhs != null)
            {
                From = rhs.From;
                To = rhs.To;
                Step = rhs.Step;
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ChainStrikeRangeSettings" /> class
        /// </summary>
        /// <param name="from">Option chain from strike price</param>
        /// <param name="to">Option chain to strike price</param>
        /// <param name="step">Option chain strike step</param>
        public ChainStrikeRangeSettings(double from, double to, double step)
        {
            From = from;
            To = to;
            Step = step;
        }

        /// <summary>
        /// Saves the <see cref="ChainStrikeRangeSettings"/> object
        /// </summary>
        /// <param name="streamWriter">Stream writer to be used to save object data</param>
        internal void SaveToStream(BinaryWriter streamWriter)
        {
            // A null writer saves nothing and raises no error.
            if (streamWriter == null) return;

            using (Stream streamData = new MemoryStream())
            using (BinaryWriter baseWriter = new BinaryWriter(streamData))
            {
                // Record layout: int32 header, int32 version, then From, To, Step as doubles, 4 +
                // 4 + 3 × 8 = 32 bytes.
                baseWriter.Write(TRADE_HEADER);
                baseWriter.Write(VERSION);

                baseWriter.Write(From);
                baseWriter.Write(To);
                baseWriter.Write(Step);

                // The record is built in its own buffer before being handed to streamWriter;
                // FromStream reads it back with ReadStream.
                LoadSave.Write(streamWriter, (MemoryStream)streamData);
            }
        }

        /// <summary>
        /// Restores the <see cref="ChainStrikeRangeSettings"/> object from a byte-array
        /// </summary>
        /// <param name="streamReader">Stream reader to be used to restore object data</param>
        /// <returns>An instance of the <see cref="ChainStrikeRangeSettings"/> on success, otherwise <c>null</c></returns>
        internal static ChainStrikeRangeSettings FromStream(BinaryReader streamReader)
        {
            if (streamReader == null)
                return null;

            using (Stream s = new MemoryStream())
            {
                streamReader.ReadStream(s);
                // Rewind the buffer so reading starts at the header rather than at the end of the
                // copied data.
                s.Seek(0, SeekOrigin.Begin);
                using (BinaryReader baseReader = new BinaryReader(s))
                {
                    // A header mismatch yields null instead of an exception.
                    if (baseReader.ReadInt32() != TRADE_HEADER)
                        return null;

                    // The version is read only to move past it; the three doubles must be read in
                    // the same order SaveToStream writes them.
                    baseReader.ReadInt32();

                    return new ChainStrikeRangeSettings
                    {
                        From = baseReader.ReadDouble(),
                        To = baseReader.ReadDouble(),
                        Step = baseReader.ReadDouble()
                    };
                }
            }
        }
    }
}
