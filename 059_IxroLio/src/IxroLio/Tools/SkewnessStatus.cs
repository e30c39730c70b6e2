using calneVo;
using System;
using System.IO;

namespace IxroLio.Tools
{
    public class SkewnessStatus
    {
        public double CallDelta = Double.NaN;        // Call delta value.
        public double CallStrike = Double.NaN;       // Call strike value.
        public double CallVolatility = Double.NaN;   // Call volatility value.
        public double DaysToExpiry = Double.NaN;    // Days to expiry value.
        public double PutDelta = Double.NaN;         // Put delta value.
        public double PutStrike = Double.NaN;        // Put strike value.
        public double PutVolatility = Double.NaN;    // Put volatility value.
        public DateTime SnapshotDateTime = DateTime.MinValue; // Snapshot date and time.
        public string SymbolID = string.Empty;      // Symbol identifier.
        public double UnderlyingPrice = Double.NaN;  // Underlying asset price.

        /// <summary>
        /// Default constructor. Initializes a new instance of the SkewnessStatus class with default values.
        /// </summary>
        public SkewnessStatus()
        {
            // Constructor to initialize default values.
        }

        /// <summary>
        /// Copy constructor. Initializes a new instance of the SkewnessStatus class based on an existing instance.
        /// </summary>
        /// <param name="rhs">The SkewnessStatus instance to copy from.</param>
        public SkewnessStatus(SkewnessStatus rhs)
        {
            // Copy constructor to create a new instance based on an existing instance.
            this.CallDelta = Double.NaN;
            // Every field is reset first so that a null source yields an instance equal to a
            // default-constructed one.
            this.CallStrike = Double.NaN;
            this.CallVolatility = Double.NaN;
            this.DaysToExpiry = Double.NaN;
            this.PutDelta = Double.NaN;
            this.PutStrike = Double.NaN;
            this.PutVolatility = Double.NaN;
            this.SnapshotDateTime = DateTime.MinValue;
            this.SymbolID = string.Empty;
            this.UnderlyingPrice = Double.NaN;

            if (rhs == null) return;

            // Copy values from the specified instance.
            this.CallStrike = rhs.CallStrike;
            this.CallVolatility = rhs.CallVolatility;
            this.CallDelta = rhs.CallDelta;
            this.PutStrike = rhs.PutStrike;
            this.PutVolatility = rhs.PutVolatility;
            this.PutDelta = rhs.PutDelta;
            this.DaysToExpiry = rhs.DaysToExpiry;
            this.SnapshotDateTime = rhs.SnapshotDateTime;
            this.SymbolID = rhs.SymbolID;
            this.UnderlyingPrice = rhs.UnderlyingPrice;
        }

        /// <summary>
        /// Property that calculates skewness based on the call and put volatilities.
        /// </summary>
        public double Skewness
        {
            get
            {
                // NaN when either volatility is unset; for example call 0.25 minus put 0.30 gives
                // -0.05.
                return this.CallVolatility - this.PutVolatility;
            }
        }

        /// <summary>
        /// Updates the strike, volatility and delta fields from the call and put links.
        /// </summary>
        /// <param name="callLinks">Links of the call series.</param>
        /// <param name="putLinks">Links of the put series.</param>
        /// <returns>True if the operation is successful, otherwise false.</returns>
        public bool SetFromLinks(OptionSeriesLinks callLinks, OptionSeriesLinks putLinks)
        {
            if (callLinks != null && putLinks != null)
            {
                try
                {
                    double cvol = callLinks.MiddleVolatility;
                    double cstrk = callLinks.MiddleStrike;
                    double cdelta = callLinks.MiddleDelta;

                    double pvol = putLinks.MiddleVolatility;
                    double pstrk = putLinks.MiddleStrike;
                    double pdelta = putLinks.MiddleDelta;

                    // Deltas are not part of this check: a NaN or infinite delta still lets
                    // strikes and volatilities update and the method return true, while the old
                    // delta value is kept.
                    if (!Double.IsNaN(cvol) &&
                        !Double.IsNaN(cstrk) &&
                        !Double.IsNaN(pvol) &&
                        !Double.IsNaN(pstrk) &&
                        pstrk <= cstrk)
                    {
                        this.CallStrike = cstrk;
                        this.CallVolatility = cvol;
                        this.PutStrike = pstrk;
                        this.PutVolatility = pvol;

                        // Infinity is filtered for deltas only; an infinite volatility or strike
                        // passes the check above.
                        if (!Double.IsNaN(cdelta) &&
                            !Double.IsInfinity(cdelta))
                        {
                            this.CallDelta = cdelta;
                        }

                        if (!Double.IsNaN(pdelta) &&
                            !Double.IsInfinity(pdelta))
                        {
                            this.PutDelta = pdelta;
                        }
                    }
                    else
                    {
                        // On rejection no field has been changed yet, because all assignments
                        // happen only inside the accepted branch.
                        return false;
                    }

                    return true;
                }
                catch (Exception exc)
                {
                    // Errors raised while reading the link properties are logged and end in a
                    // false return, not an exception to the caller.
                    zalneBex.Logger.Iceberg.Error(exc);
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the serialized SkewnessStatus to a writer.
        /// </summary>
        /// <param name="wri">The BinaryWriter used for serialization.</param>
        internal void WriteFields(BinaryWriter wri)
        {
            // Check if the provided writer is null.
            if (wri == null) return;

            // Serialize the object to a MemoryStream.
            using (MemoryStream stream = new MemoryStream())
            {
                // The fields are staged in a separate buffer so that LoadSave.Write can store them
                // as one block on the caller's writer.
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    // Write file identifier.
                    writer.Write(705381059);

                    // Write file version.
                    writer.Write(2);

                    // A null SymbolID would make BinaryWriter.Write(string) throw, so it is
                    // replaced with an empty string before writing; whitespace-only IDs are also
                    // emptied, which changes this instance, not just the output.
                    if (string.IsNullOrWhiteSpace(this.SymbolID))
                    {
                        this.SymbolID = string.Empty;
                    }

                    // Write put strike and volatility.
                    writer.Write(this.PutStrike);
                    writer.Write(this.PutVolatility);

                    // Write call strike and volatility.
                    writer.Write(this.CallStrike);
                    writer.Write(this.CallVolatility);

                    // Write snapshot date and time.
                    writer.Write(this.SnapshotDateTime.Ticks);

                    // Write underlying price.
                    writer.Write(this.UnderlyingPrice);

                    // Write days to expiry.
                    writer.Write(this.DaysToExpiry);

                    // Write symbol ID.
                    writer.Write(this.SymbolID);

                    // Write call and put deltas.
                    writer.Write(this.CallDelta);
                    // Deltas come last so that files without them can still be read with the same
                    // leading layout.
                    writer.Write(this.PutDelta);

                    // Save serialized data to the stream.
                    LoadSave.Write(wri, stream);
                }
            }
        }

        /// <summary>
        /// Reads a serialized SkewnessStatus from a reader.
        /// </summary>
        /// <param name="rdr"> The BinaryReader used for deserialization.</param>
        /// <returns>The deserialized SkewnessStatus instance.</returns>
        internal static SkewnessStatus ReadStatus(BinaryReader rdr)
        {
            // Check if the provided reader is null.
            if (rdr == null) return null;

            // Deserialize the object from a MemoryStream.
            using (MemoryStream stream = new MemoryStream())
            {
                // Read serialized data from the stream.
                LoadSave.Read(rdr, stream);
                // The buffer is rewound because filling it leaves its position at the end, and
                // reading from there would fail at once.
                stream.Seek(0, SeekOrigin.Begin);

                // Disposing this reader also disposes the buffer it wraps, which the enclosing
                // using block then disposes again without harm.
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // Check file identifier.
                    if (reader.ReadInt32() != 705381059)
                    {
                        // A wrong identifier gives null instead of an exception; a short or
                        // truncated payload still throws from the reader.
                        return null;
                    }

                    // Read file version.
                    int version = reader.ReadInt32();

                    // Create a new SkewnessStatus instance and deserialize data.
                    SkewnessStatus obj = new SkewnessStatus()
                    {
                        PutStrike = reader.ReadDouble(),
                        PutVolatility = reader.ReadDouble(),
                        CallStrike = reader.ReadDouble(),
                        CallVolatility = reader.ReadDouble(),
                        SnapshotDateTime = new DateTime(reader.ReadInt64()),
                        UnderlyingPrice = reader.ReadDouble(),
                        DaysToExpiry = reader.ReadDouble(),
                        SymbolID = reader.ReadString()
                    };

                    // Check if the file version is 2 or newer.
                    if (version > 1)
                    {
                        // Version 2 has introduced the call/put delta struct members.
                        obj.CallDelta = reader.ReadDouble();   // Call delta value.
                        obj.PutDelta = reader.ReadDouble();    // Put delta value.
                    }

                    return obj;
                }
            }
        }

        /// <summary>
        /// Saves the serialized SkewnessStatus to a file.
        /// </summary>
        /// <param name="fileName"> The file name for saving the serialized data.</param>
        /// <returns>True if the operation is successful, otherwise false.</returns>
        public bool SaveToFile(string fileName)
        {
            // Check if the provided file name is null or empty.
            if (string.IsNullOrWhiteSpace(fileName)) return false;

            try
            {
                // The file is deleted first even though FileMode.Create would truncate it; if the
                // write later fails the old file is already gone.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                using (FileStream stream = new FileStream(fileName, FileMode.Create))
                {
                    using (BinaryWriter wri = new BinaryWriter(stream))
                    {
                        this.WriteFields(wri);
                    }
                }

                // True means no exception was thrown; a null writer inside WriteFields cannot
                // happen here.
                return true;
            }
            catch (Exception exc)
            {
                zalneBex.Logger.Main.Error(exc);
            }

            return false;
        }

        /// <summary>
        /// Loads a serialized SkewnessStatus from a file.
        /// </summary>
        /// <param name="fileName">The file name to load the serialized data from.</param>
        /// <returns>The deserialized SkewnessStatus instance.</returns>
        public static SkewnessStatus LoadFromFile(string fileName)
        {
            // Check if the provided file name is null or empty.
            if (string.IsNullOrWhiteSpace(fileName)) return null;

            // A missing file returns null without logging, the same result as a bad identifier or
            // a read error.
            if (!File.Exists(fileName))
            {
                return null;
            }

            try
            {
                // FileShare.ReadWrite lets the file be loaded while another process still has it
                // open for writing.
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (BinaryReader rdr = new BinaryReader(stream))
                    {
                        // Null from ReadStatus, for a wrong identifier, is passed through
                        // unchanged.
                        return ReadStatus(rdr);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure while opening or parsing is logged here and turned into a null
                // result.
                DpdCalculator.GetLogger(211, '±').Error(exc);
            }

            // Return null if there is an error.
            return null;
        }
    }
}
