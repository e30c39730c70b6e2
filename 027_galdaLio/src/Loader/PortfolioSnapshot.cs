/*
 * Saves and restores a portfolio snapshot made of portfolio data, a string-keyed table of byte
 * lists, a list of names and view settings, either through a custom gzip-compressed binary layout
 * or through standard .NET serialization callbacks. WriteTo and ReadFrom define the binary layout,
 * and SaveToFile and LoadFromFile wrap them in a gzip file stream. ReadFileBytes and FromBytes
 * turn a snapshot into a byte list and back by way of a temporary file. FromBytes falls back to a
 * stream loader when the file route fails.
 */
using calneVo;
using renlaVel;
using galdaLio.Analysis;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Serialization;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;

namespace Loader
{
    internal sealed class PortfolioSnapshot
    {
        /// <summary>
        /// Written first by WriteTo; ReadFrom returns null when the first value read does not equal
        /// it.
        /// </summary>
        private const int FileSignature = 167669922;

        /// <summary>
        /// Written after the signature, but ReadFrom reads and discards it, so its value is not
        /// checked on load.
        /// </summary>
        private const int FileVersion = 1;

        private PortfolioData data;

        private Dictionary<string, List<byte>> entries;

        private List<string> names;

        /// <summary>
        /// Marked optional so that streams that lack this field still deserialize; OnDeserializing
        /// supplies the default in that case.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private PortfolioViewSettings viewSettings;

        public PortfolioData GetData()
        {
            return data;
        }

        public void SetData(PortfolioData value)
        {
            data = value;
        }

        public Dictionary<string, List<byte>> GetEntries()
        {
            return entries;
        }

        public void SetEntries(Dictionary<string, List<byte>> value)
        {
            entries = value;
        }

        public List<string> GetNames()
        {
            return names;
        }

        public void SetNames(List<string> value)
        {
            names = value;
        }

        public PortfolioViewSettings GetViewSettings()
        {
            return viewSettings;
        }

        public void SetViewSettings(PortfolioViewSettings value)
        {
            viewSettings = value;
        }

        /// <summary>
        /// .NET runs this before stored fields are assigned, so a stored viewSettings overwrites
        /// the default and a missing one leaves it in place.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            InitializeViewSettings();
        }

        private void InitializeViewSettings()
        {
            SetViewSettings(new PortfolioViewSettings());
        }

        /// <summary>
        /// Replaces only null collections, so callers can rely on both being non-null after any
        /// load, even from streams that stored them as null.
        /// </summary>
        private void EnsureCollections()
        {
            if (GetEntries() == null)
            {
                SetEntries(new Dictionary<string, List<byte>>());
            }
            if (GetNames() == null)
            {
                SetNames(new List<string>());
            }
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            EnsureCollections();
        }

        /// <summary>
        /// A null writer is ignored without error. All fields are first written to an in-memory
        /// buffer in a fixed order (signature, version, data, entries, names, view settings), and
        /// only then is that buffer passed along with the outer writer.
        /// </summary>
        internal void WriteTo(BinaryWriter writer)
        {
            if (writer == null)
            {
                return;
            }
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter buffer = new BinaryWriter(stream))
            {
                OptionFutureBlackScholesPut.WriteValue(buffer, FileSignature, 983, 'ϒ');
                OptionFutureBlackScholesPut.WriteValue(buffer, FileVersion, 541, 'Ș');
                galdaLio.Serialization.SerializationSupport.WritePortfolioData(buffer, GetData());
                LoadSave.WriteObject(buffer, GetEntries());
                LoadSave.WriteObject(buffer, GetNames());
                galdaLio.Serialization.SerializationSupport.WritePortfolioViewSettings(buffer, GetViewSettings());
                UnderlyingFutureFendetix.WriteStreamData(writer, stream, 596, 538);
            }
        }

        /// <summary>
        /// Must read fields in exactly the order WriteTo writes them; any reordering on either side
        /// breaks existing files. Returns null for a null reader or a wrong signature.
        /// </summary>
        internal static PortfolioSnapshot ReadFrom(BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                ChainSelection.ReadInto(reader, stream, 'ƃ', 425);
                // Rewinds the buffer after it has been filled so that reading starts at the
                // signature rather than at the end of the copied data.
                GenericComparer.SeekStream<Stream>(stream, 0L, SeekOrigin.Begin, 45, 'S');
                using (BinaryReader buffer = new BinaryReader(stream))
                {
                    if (FXOptionDoubleNoTouchWindow.ReadBinaryInt32(buffer, 59, 109) != FileSignature)
                    {
                        return null;
                    }
                    FXOptionDoubleNoTouchWindow.ReadBinaryInt32(buffer, 861, 779);
                    PortfolioSnapshot snapshot = new PortfolioSnapshot();
                    snapshot.SetData(galdaLio.Serialization.SerializationSupport.ReadPortfolioData(buffer));
                    snapshot.SetEntries(LoadSave.ReadObject<Dictionary<string, List<byte>>>(buffer));
                    snapshot.SetNames(LoadSave.ReadObject<List<string>>(buffer));
                    snapshot.SetViewSettings(galdaLio.Serialization.SerializationSupport.ReadPortfolioViewSettings(buffer));
                    // Guarantees non-null collections even when the stored entries or names were
                    // null.
                    snapshot.EnsureCollections();
                    return snapshot;
                }
            }
        }

        /// <summary>
        /// Serializes the snapshot by saving it to a temporary gzip file and reading that file
        /// back, so the bytes are the compressed file contents. Returns null if saving fails, the
        /// file is missing, or an exception is thrown.
        /// </summary>
        internal List<byte> ReadFileBytes()
        {
            string path = FXOptionEuropeanPutBarrierDoubleOut.GetTempFilePath('B', 1) as string;
            try
            {
                if (!SaveToFile(path))
                {
                    return null;
                }
                if (!OptionVolatilitySnapshot.PathExists(path, 'Ɯ', 493))
                {
                    return null;
                }
                return UnderlyingFutureFendetix.ReadFileBytes(path, 476, 'Ǳ').ToList();
            }
            catch (Exception ex)
            {
                OptionFutureBinomialCall.ResolveLogger('o', 62).Error(ex);
                return null;
            }
            finally
            {
                // Runs on every path, including early returns and exceptions, so the temporary
                // file never outlives the call.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }

        /// <summary>
        /// Reverses ReadFileBytes. If writing or loading the temporary file fails in any way, the
        /// same bytes are handed to LoadSave.LoadFromStream instead, and only when that also throws
        /// is null returned.
        /// </summary>
        internal static PortfolioSnapshot FromBytes(List<byte> bytes)
        {
            string path = FXOptionEuropeanPutBarrierDoubleOut.GetTempFilePath('\u0090', 211) as string;
            try
            {
                WhatIfPlanConditions.WriteFileBytes(path, bytes.ToArray(), 848, 851);
                // LoadFromFile catches its own errors and returns null, so a null result is
                // treated as a failure and the second way is tried.
                PortfolioSnapshot loaded = LoadFromFile(path);
                if (loaded == null)
                {
                    throw new InvalidDataException();
                }
                return loaded;
            }
            catch
            {
                try
                {
                    return LoadSave.LoadFromStream<PortfolioSnapshot>(bytes);
                }
                catch (Exception ex)
                {
                    UnderlyingBond.LogException(OptionFutureBinomialCall.ResolveLogger('ƕ', 452), ex, '\u0002', 118);
                    return null;
                }
            }
            finally
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }

        /// <summary>
        /// FileMode.Create replaces any existing file. The nested usings dispose the writer, then
        /// the gzip stream, which completes the compressed data and closes the file, before true is
        /// returned. Any exception is logged and yields false.
        /// </summary>
        internal bool SaveToFile(string path)
        {
            try
            {
                using (FileStream file = new FileStream(path, FileMode.Create))
                using (GZipStream zip = new GZipStream(file, CompressionMode.Compress, false))
                using (BinaryWriter writer = new BinaryWriter(zip))
                {
                    WriteTo(writer);
                }
                return true;
            }
            catch (Exception ex)
            {
                UnderlyingBond.LogException(OptionFutureBinomialCall.ResolveLogger('\u0005', 84), ex, 'Ɣ', 480);
                return false;
            }
        }

        /// <summary>
        /// FileShare.ReadWrite lets the file be opened while another handle writes to it. Null
        /// comes back either from a logged exception or from ReadFrom rejecting the signature.
        /// </summary>
        internal static PortfolioSnapshot LoadFromFile(string path)
        {
            try
            {
                using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (GZipStream zip = new GZipStream(file, CompressionMode.Decompress, false))
                using (BinaryReader reader = new BinaryReader(zip))
                {
                    return ReadFrom(reader);
                }
            }
            catch (Exception ex)
            {
                UnderlyingBond.LogException(OptionFutureBinomialCall.ResolveLogger('Û', 138), ex, 'Η', 995);
                return null;
            }
        }

        /// <summary>
        /// Looks up dividends only when key1 XOR key2 equals 87; any other pair returns null
        /// without touching the connection.
        /// </summary>
        internal static Dividends GetDividends(int securityId, short key1, char key2)
        {
            if ((key1 ^ key2) - 87 != 0)
            {
                return null;
            }
            return SymbolManagerConnector.Connection.GetDividendsObjectBySecurityID(securityId);
        }

        /// <summary>
        /// Picks a value from the point by key1 XOR key2 minus 57. For example, keys 0 and 58 give
        /// 58, so case 1 returns Veta. Results outside 0 to 3 return a fixed constant.
        /// </summary>
        internal static double GetGreek<T0>(T0 point, int key1, int key2) where T0 : AnalysisPointData
        {
            switch ((key1 ^ key2) - 57)
            {
                case 0:
                    return point.Rho;
                case 1:
                    return point.Veta;
                case 2:
                    return point.Vomma;
                case 3:
                    return point.GammaPercent;
                default:
                    return 0.008073855280938763;
            }
        }
    }
}
