/*
 * Builds a commodity underlying that differs from its base mainly in its type label and its binary
 * format. InitDynamicProperties swaps the base Type property for the commodity resource string.
 * WriteBinary buffers a signature, a version and the base fields in memory, then passes them on
 * with the outer writer. Deserialize3 reads that layout back in the same order and rebuilds an
 * instance.
 */
using System;
using System.IO;
using System.Collections.Generic;
using DataFeed;
using calneVo;
using zalneBex;

namespace galdaLio.Underlyings
{
    public partial class UnderlyingCommodity : Underlying
    {
        /// <summary>
        /// Deserialize3 rejects any buffer whose first Int32 differs from this value, so it must
        /// match what WriteBinary writes first.
        /// </summary>
        private const int BinarySignature = 515801659;
        private const int StructVersion = 1;

        #region implementation

        protected override void InitDynamicProperties()
        {
            if (null == m_formattedPropertiesMap)
            {
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
            }

            if (null == m_propertiesMap)
            {
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            }

            // Only the formatted map is checked, so a second call after a full setup returns
            // without touching either map.
            if (m_formattedPropertiesMap.Count > 0)
            {
                return;
            }

            base.InitDynamicProperties();
            // Both Type entries are removed before adding because Dictionary.Add throws on a key
            // that already exists, and the base call may have filled it.
            m_formattedPropertiesMap.Remove(Security.Properties.Type);

            m_propertiesMap.Remove(Security.Properties.Type);

            m_formattedPropertiesMap.Add(Security.Properties.Type, () => { return Resources.BaseStrings.commodity; });
            m_propertiesMap.Add(Security.Properties.Type, () => { return Resources.BaseStrings.commodity; });
        }
        #endregion

        #region Underlying

        /// <summary>
        /// Every constructor sets m_securityType after the base constructor has run, so copies made
        /// from rhs are also commodity typed.
        /// </summary>
        public UnderlyingCommodity()
            : base()
        {
            m_securityType = SecurityType.UNDERLYING_COMMODITY;
        }

        public UnderlyingCommodity(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.UNDERLYING_COMMODITY;
        }

        public UnderlyingCommodity(UnderlyingCommodity rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.UNDERLYING_COMMODITY;
        }

        /// <summary>
        /// Failures are logged and swallowed, so a caller gets no exception and may be left with
        /// partial or no output.
        /// </summary>
        internal override void WriteBinary(BinaryWriter writer)
        {
            try
            {
                if (null == writer)
                {
                    Logger.Iceberg.Error("The formatter is null.");
                    return;
                }

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
                    {
                        binaryWriter.Write(UnderlyingCommodity.BinarySignature);
                        binaryWriter.Write(StructVersion);

                        SaveBinaryWriterBase(binaryWriter);

                        // Called while binaryWriter is still open, so the memory stream holds the
                        // signature, version and base fields at this point.
                        UnderlyingFutureFendetix.WriteStreamData(writer, memoryStream);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Returns null on a null buffer, a wrong signature or any exception. Disposing the
        /// BinaryReader also closes the caller's buffer.
        /// </summary>
        internal static UnderlyingCommodity Deserialize3(MemoryStream buffer, bool cloneMode)
        {
            Underlying result = null;

            try
            {
                if (null == buffer)
                {
                    Logger.Iceberg.Error("Memory stream is null.");
                    return null;
                }

                // Rewinds so reading starts at the signature even if the stream position was left
                // at its end after writing.
                buffer.Seek(0, SeekOrigin.Begin);

                using (var reader = new BinaryReader(buffer))
                {
                    int signature = reader.ReadInt32();

                    if (signature != UnderlyingCommodity.BinarySignature)
                    {
                        Logger.Iceberg.Error("Invalid signature. Stop serialization.");
                        return null;
                    }

                    UnderlyingCommodity commodity = new UnderlyingCommodity();
                    // This second Int32 is the value written as StructVersion, and it is passed on
                    // so the base reader can handle that layout.
                    int buildNumber = reader.ReadInt32();

                    commodity.ReadBinaryReaderBase(reader, buildNumber, cloneMode);
                    commodity.INT_OnDeserialized();
                    result = commodity;
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                result = null;
            }

            return result as UnderlyingCommodity;
        }

        #endregion
    }
}
