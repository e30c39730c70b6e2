/*
 * InstrumentModel holds one instrument's data, filled from JSON through the Newtonsoft attributes,
 * and can also save itself to a versioned binary record and load itself back. SaveBinaryWriter
 * writes a magic number, a version and then every field in a fixed order into its own memory
 * stream, and passes that stream to LoadSave.Write on the caller's writer. ReadBinaryReader
 * reverses this: LoadSave.Read fills a memory stream, and the fields are read back in the same
 * order. Nested models are written and read by BinaryModelExtensions helpers. The write order and
 * the read order must stay identical, or every later field is misread.
 */
using Newtonsoft.Json;
using System.IO;
using calneVo;
using OrderEntry;

namespace TelvaLio
{
    internal sealed class InstrumentModel
    {
        /// <summary>
        /// On every field, Required.Default lets the JSON property be absent, which leaves the
        /// field null. NullValueHandling.Ignore skips null fields when serializing, so they are
        /// left out of the JSON rather than written as null.
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string id;
        [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string name;
        [JsonProperty(PropertyName = "symbol", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string symbol;
        [JsonProperty(PropertyName = "isincode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string isincode;
        [JsonProperty(PropertyName = "type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string type;
        [JsonProperty(PropertyName = "marketIdentificationCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string marketIdentificationCode;
        [JsonProperty(PropertyName = "derivativesInfo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DerivativesInfoModel derivativesInfo;
        [JsonProperty(PropertyName = "srdInfo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SrdInfoModel srdInfo;
        [JsonProperty(PropertyName = "bondInfo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BondInfoModel bondInfo;
        [JsonProperty(PropertyName = "currency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string currency;
        [JsonProperty(PropertyName = "priceDecimals", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? priceDecimals;
        [JsonProperty(PropertyName = "tickerSymbol", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string tickerSymbol;
        [JsonProperty(PropertyName = "isKidApplicable", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? isKidApplicable;
        [JsonProperty(PropertyName = "tickSizeCollection", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TickSizesModel tickSizeCollection;
        [JsonProperty(PropertyName = "hasOptions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? hasOptions;
        [JsonProperty(PropertyName = "hasFutures", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? hasFutures;
        [JsonProperty(PropertyName = "hasSrd", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? hasSrd;
        [JsonProperty(PropertyName = "hasLeveragedProducts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? hasLeveragedProducts;
        [JsonProperty(PropertyName = "hasOrderModifications", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? hasOrderModifications;

        #region StoringBinary
        /// <summary>
        /// Written first in each record. The reader returns null when the first four bytes differ
        /// from this value.
        /// </summary>
        private const int MAGIC_NUMBER = 674704514;
        /// <summary>
        /// Version 2 writes a presence flag before each nullable value. The reader takes any stored
        /// version of 1 or below as the older layout, which has no flags.
        /// </summary>
        private const int BINARYWRITER_VERSION = 2;
        /// <summary>
        /// Returns silently when the writer is null. Building the record in a private MemoryStream
        /// lets the whole payload go to LoadSave.Write in one call at the end.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bwInnerWriter = new BinaryWriter(ms))
            {
                bwInnerWriter.Write(MAGIC_NUMBER);
                bwInnerWriter.Write(BINARYWRITER_VERSION);

                // BinaryWriter.Write(string) throws on null, so null strings are replaced here on
                // the instance itself. After a save these fields hold "" instead of null, and a
                // later JSON serialization then writes "" where the property used to be left out.
                if (id == null)
                    id = string.Empty;
                if (name == null)
                    name = string.Empty;
                if (symbol == null)
                    symbol = string.Empty;
                if (isincode == null)
                    isincode = string.Empty;
                if (type == null)
                    type = string.Empty;
                if (marketIdentificationCode == null)
                    marketIdentificationCode = string.Empty;
                if (currency == null)
                    currency = string.Empty;
                if (tickerSymbol == null)
                    tickerSymbol = string.Empty;

                // From here on, each write must match the read at the same position in
                // ReadBinaryReader.
                bwInnerWriter.Write(id);
                bwInnerWriter.Write(name);
                bwInnerWriter.Write(symbol);
                bwInnerWriter.Write(isincode);
                bwInnerWriter.Write(type);
                bwInnerWriter.Write(marketIdentificationCode);

                // Null handling for the nested models is left to these helpers.
                BinaryModelExtensions.WriteDerivativesInfoModel(bwInnerWriter, derivativesInfo);
                BinaryModelExtensions.WriteSrdInfoModel(bwInnerWriter, srdInfo);
                BinaryModelExtensions.WriteBondInfoModel(bwInnerWriter, bondInfo);

                bwInnerWriter.Write(currency);

                // Pattern for nullable values: a true flag followed by the value, or a lone false.
                // For example, priceDecimals = 2 writes true and then 2 as an 8-byte Int64, nine
                // bytes in all; null writes one false byte.
                if (priceDecimals != null)
                {
                    bwInnerWriter.Write(true);
                    bwInnerWriter.Write(priceDecimals.Value);
                }
                else
                {
                    bwInnerWriter.Write(false);
                }

                bwInnerWriter.Write(tickerSymbol);

                // Same flag pattern for a bool?: null gives one byte (false), and a value of false
                // gives two bytes (true, false).
                if (isKidApplicable != null)
                {
                    bwInnerWriter.Write(true);
                    bwInnerWriter.Write(isKidApplicable.Value);
                }
                else
                {
                    bwInnerWriter.Write(false);
                }

                // The tick sizes sit between isKidApplicable and hasOptions, and the reader
                // expects them at exactly that point.
                BinaryModelExtensions.WriteTickSizesModel(bwInnerWriter, tickSizeCollection);

                // The five feature flags follow, in this order, each using the presence-flag
                // pattern.
                if (hasOptions != null)
                {
                    bwInnerWriter.Write(true);
                    bwInnerWriter.Write(hasOptions.Value);
                }
                else
                {
                    bwInnerWriter.Write(false);
                }

                if (hasFutures != null)
                {
                    bwInnerWriter.Write(true);
                    bwInnerWriter.Write(hasFutures.Value);
                }
                else
                {
                    bwInnerWriter.Write(false);
                }

                if (hasSrd != null)
                {
                    bwInnerWriter.Write(true);
                    bwInnerWriter.Write(hasSrd.Value);
                }
                else
                {
                    bwInnerWriter.Write(false);
                }

                if (hasLeveragedProducts != null)
                {
                    bwInnerWriter.Write(true);
                    bwInnerWriter.Write(hasLeveragedProducts.Value);
                }
                else
                {
                    bwInnerWriter.Write(false);
                }

                if (hasOrderModifications != null)
                {
                    bwInnerWriter.Write(true);
                    bwInnerWriter.Write(hasOrderModifications.Value);
                }
                else
                {
                    bwInnerWriter.Write(false);
                }

                // Called inside the using blocks so the inner stream is still open when
                // LoadSave.Write reads it.
                LoadSave.Write(bw, ms);
            }
        }

        /// <summary>
        /// Returns null when the reader is null or the magic number does not match, so callers must
        /// handle a null result.
        /// </summary>
        internal static InstrumentModel ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                // Rewinds the stream so that reading starts at the magic number and not wherever
                // LoadSave.Read left the position.
                ms.Seek(0, SeekOrigin.Begin);
                using (BinaryReader bwInnerReader = new BinaryReader(ms))
                {
                    if (bwInnerReader.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    // The version is only compared with 1. Any larger value is read with the
                    // layout of version 2.
                    int version = bwInnerReader.ReadInt32();
                    InstrumentModel im = new InstrumentModel();

                    // Strings come back exactly as stored, so a field that was null at save time
                    // is now "".
                    im.id = bwInnerReader.ReadString();
                    im.name = bwInnerReader.ReadString();
                    im.symbol = bwInnerReader.ReadString();
                    im.isincode = bwInnerReader.ReadString();
                    im.type = bwInnerReader.ReadString();
                    im.marketIdentificationCode = bwInnerReader.ReadString();

                    im.derivativesInfo = BinaryModelExtensions.ReadDerivativesInfoModel(bwInnerReader);
                    im.srdInfo = BinaryModelExtensions.ReadSrdInfoModel(bwInnerReader);
                    im.bondInfo = BinaryModelExtensions.ReadBondInfoModel(bwInnerReader);

                    im.currency = bwInnerReader.ReadString();

                    // The older layout has no presence flags: each value is read directly, so
                    // every nullable field comes back with a value. The method returns early here
                    // and never reaches the flag-based reads below.
                    if (version <= 1)
                    {
                        im.priceDecimals = bwInnerReader.ReadInt64();
                        im.tickerSymbol = bwInnerReader.ReadString();
                        im.isKidApplicable = bwInnerReader.ReadBoolean();
                        im.tickSizeCollection = BinaryModelExtensions.ReadTickSizesModel(bwInnerReader);
                        im.hasOptions = bwInnerReader.ReadBoolean();
                        im.hasFutures = bwInnerReader.ReadBoolean();
                        im.hasSrd = bwInnerReader.ReadBoolean();
                        im.hasLeveragedProducts = bwInnerReader.ReadBoolean();
                        im.hasOrderModifications = bwInnerReader.ReadBoolean();
                        return im;
                    }

                    // A false flag means no value follows, and the field is set to null
                    // explicitly. A true flag means the Int64 value comes next.
                    if (bwInnerReader.ReadBoolean())
                        im.priceDecimals = bwInnerReader.ReadInt64();
                    else
                        im.priceDecimals = null;

                    // tickerSymbol is a plain string with no flag, matching the write side.
                    im.tickerSymbol = bwInnerReader.ReadString();

                    // A two-step read: the first boolean is the presence flag and the second is
                    // the value.
                    if (bwInnerReader.ReadBoolean())
                        im.isKidApplicable = bwInnerReader.ReadBoolean();
                    else
                        im.isKidApplicable = null;

                    // Read at the same position as in the older layout, between isKidApplicable
                    // and hasOptions.
                    im.tickSizeCollection = BinaryModelExtensions.ReadTickSizesModel(bwInnerReader);

                    // The remaining feature flags are read in the order in which SaveBinaryWriter
                    // wrote them.
                    if (bwInnerReader.ReadBoolean())
                        im.hasOptions = bwInnerReader.ReadBoolean();
                    else
                        im.hasOptions = null;

                    if (bwInnerReader.ReadBoolean())
                        im.hasFutures = bwInnerReader.ReadBoolean();
                    else
                        im.hasFutures = null;

                    if (bwInnerReader.ReadBoolean())
                        im.hasSrd = bwInnerReader.ReadBoolean();
                    else
                        im.hasSrd = null;

                    if (bwInnerReader.ReadBoolean())
                        im.hasLeveragedProducts = bwInnerReader.ReadBoolean();
                    else
                        im.hasLeveragedProducts = null;

                    // This is the last field in the record. Any bytes left in the stream after it
                    // are not read.
                    if (bwInnerReader.ReadBoolean())
                        im.hasOrderModifications = bwInnerReader.ReadBoolean();
                    else
                        im.hasOrderModifications = null;

                    return im;
                }
            }
        }
        #endregion

    }
}
