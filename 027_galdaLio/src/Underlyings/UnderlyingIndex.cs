/*
 * Models an index underlying that cannot be traded or used for hedging, and saves and restores it
 * in a binary form. Each constructor forces the security type and clears both flags.
 * InitDynamicProperties reuses the base property tables but swaps in its own Type entries.
 * WriteBinary writes a marker integer, the value 1 and the base fields into a buffer, and Load
 * reads them back in that order, returning null on a mismatch or error.
 */
using galdaLio.Resources;
using Loader;
using System;
using System.Collections.Generic;
using System.IO;

namespace galdaLio.Underlyings
{
    public class UnderlyingIndex : Underlying
    {
        #region Properties
        /// <summary>
        /// The maps are created lazily. Once the formatted map holds entries the method returns
        /// early, so the base tables are filled only once per instance.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();

            if (m_formattedPropertiesMap.Count > 0)
                return;

            base.InitDynamicProperties();

            // Removing first keeps Add from throwing if the base already registered Type; removing
            // an absent key does nothing.
            m_formattedPropertiesMap.Remove(Security.Properties.Type);
            m_propertiesMap.Remove(Security.Properties.Type);
            
            m_formattedPropertiesMap.Add(Security.Properties.Type, () => { return AssemblyResolver.GetString(5, 3, 330497934, null); });
            m_propertiesMap.Add(Security.Properties.Type, () => { return AssemblyResolver.GetString(0, 0, 330497931, null); });
        }
        #endregion

        #region Constructor
        public UnderlyingIndex()
        {
            m_securityType = global::DataFeed.SecurityType.UNDERLYING_INDEX;

            m_canTrade = false;
            m_useForHedge = false;
        }
        
        /// <summary>
        /// Besides clearing its own flags, this constructor also marks a non-null symbol selection
        /// as not tradable.
        /// </summary>
        public UnderlyingIndex(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss) : base(df, ss)
        {
            m_securityType = global::DataFeed.SecurityType.UNDERLYING_INDEX;

            m_canTrade = false;
            m_useForHedge = false;

            if (ss != null)
                ss.CanTrade = false;
        }

        /// <summary>
        /// The flags are reset after base(rhs) runs, so a copy is never tradable or used for
        /// hedging, whatever rhs held.
        /// </summary>
        public UnderlyingIndex(UnderlyingIndex rhs) : base(rhs)
        {
            m_securityType = global::DataFeed.SecurityType.UNDERLYING_INDEX;

            m_canTrade = false;
            m_useForHedge = false;
        }
        #endregion

        #region Serialization/Deserialization
        internal override void WriteBinary(BinaryWriter writer)
        {
            try
            {
                if (writer == null)
                {
                    Security.LogError(AssemblyResolver.GetString(3, 11, 330497920, null));
                    return;
                }

                // The body is built in a separate buffer and handed to the outer writer only once
                // it is complete; any exception is logged and swallowed.
                using (var memoryStream = new MemoryStream())
                using (var binaryWriter = new BinaryWriter(memoryStream))
                {
                    binaryWriter.Write(140666348);
                    binaryWriter.Write(1);

                    SaveBinaryWriterBase(binaryWriter);

                    calneVo.LoadSave.Write(writer, memoryStream);
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        internal static UnderlyingIndex Load(MemoryStream stream, bool optionsAreMine)
        {
            try
            {
                if (stream == null)
                {
                    Security.LogError(OptionVolatilitySnapshot.GetCachedString(8, 13, 20, 1108840323));
                    return null;
                }

                // Rewinds so the marker is read from the start wherever the caller left the
                // position; disposing the reader also closes this stream.
                stream.Seek(0, SeekOrigin.Begin);

                using (BinaryReader binaryReader = new BinaryReader(stream))
                {
                    if (binaryReader.ReadInt32() != 140666348)
                    {
                        Security.LogError(AssemblyResolver.GetString(0, 12, 330498003, null));
                        return null;
                    }
                    else
                    {
                        var security = new UnderlyingIndex();
                        // Reads the integer that WriteBinary writes as 1 and passes it on to the
                        // base reader as uid.
                        var uid = binaryReader.ReadInt32();
                        security.ReadBinaryReaderBase(binaryReader, uid, optionsAreMine);
                        // Runs only after all base fields have been read.
                        security.INT_OnDeserialized();
                        return security;
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                return null;
            }
        }
        #endregion
    }
}
