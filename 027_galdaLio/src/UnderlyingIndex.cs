/*
 * Represents an index as an underlying security that is never tradable or used for hedging, and
 * whose Type property shows a localized index label. Each constructor runs the base setup and then
 * forces these flags. SerializeState writes a length-prefixed block holding an identifier, a
 * version and the base data. ReadFromStream reads such a block back: it checks the identifier,
 * then rebuilds the object through the base reader.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;
using DataFeed;
using beeUtils;
using beeUtils.DataTypes;
using beeExchangeTypes;
using beeSettings;
using beeTheoreticals;
using galdaLio.Resources;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using beeFeedData;
using elbeRen;

namespace galdaLio
{
    public class UnderlyingIndex : Underlying
    {
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();

            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();

            // A filled map means the entries already exist, and running again would make the Add
            // calls below throw on duplicate keys.
            if (m_formattedPropertiesMap.Count > 0)
                return;

            base.InitDynamicProperties();
            // The base registers its own Type entry, so it is removed here so the index label can
            // replace it without Add throwing.
            m_formattedPropertiesMap.Remove(Security.Properties.Type);
            m_propertiesMap.Remove(Security.Properties.Type);

            m_formattedPropertiesMap.Add(Security.Properties.Type, () => TradeLogic.GetStringResource("IndexType"));
            m_propertiesMap.Add(Security.Properties.Type, () => TradeLogic.GetStringResource("IndexType"));
        }

        public UnderlyingIndex()
        {
            m_securityType = SecurityType.Index;
            m_canTrade = false;
            m_useForHedge = false;
        }

        public UnderlyingIndex(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.Index;
            m_canTrade = false;
            m_useForHedge = false;
            // The symbol selection is also marked non-tradable, so it agrees with this object's
            // flag.
            if (ss != null) {
        ss.CanTrade = false;
      }
        }

        public UnderlyingIndex(UnderlyingIndex rhs):base(rhs)
        {
            m_securityType = SecurityType.Index;
            m_canTrade = false;
            m_useForHedge = false;
        }
        internal override void SerializeState(BinaryWriter binaryWriter)
        {
            try
            {
                if (binaryWriter == null)
                {
                    Logger.Iceberg.Error("SerializeState: binary writer is null");
                    return;
                }

                // Writing into a separate buffer first means the byte count is known before
                // anything reaches the outer writer.
                using (MemoryStream stream = new MemoryStream())
                {
                    using (BinaryWriter writer = new BinaryWriter((Stream)stream))
                    {
                        //Save the identifier of this collection of data
                        writer.Write(140666348);

                        //Save the version of this collection of data
                        writer.Write(1);

                        //Save the common data to this object
                        base.SaveBinaryWriterBase(writer);

                        byte[] bytes = stream.ToArray();

                        // The length prefix tells a reader exactly how many bytes belong to this
                        // block.
                        binaryWriter.Write(bytes.Length);
                        binaryWriter.Write(bytes);
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception is logged and not rethrown, so the caller gets no failure signal.
                Logger.Iceberg.Error(err);
            }
        }
        internal static UnderlyingIndex ReadFromStream(MemoryStream memory, bool deepCopy)
        {
            try
            {
                if (memory == null)
                {
                    Logger.Iceberg.Error("ReadFromStream: memory stream is null");
                    return null;
                }

                // Rewinds the stream, because the block must be read from its first byte, the
                // identifier.
                memory.Seek(0, SeekOrigin.Begin);

                // Disposing the BinaryReader also closes the given memory stream.
                using (BinaryReader reader = new BinaryReader(memory))
                {
                    int idObj = ExtendedBinaryReader.ReadInt32(reader);
                    if(idObj != 140666348)
                    {                                 
                        Logger.Iceberg.Error("ReadFromStream: invalid object identifier");
                        return null;
                    }

                    UnderlyingIndex result = new UnderlyingIndex();
                    // The version read here and the deepCopy flag are passed on to the base
                    // reader.
                    int version = ExtendedBinaryReader.ReadInt32(reader);

                    result.ReadBinaryReaderBase(reader, version, deepCopy);

                    // This runs only after all base data has been read.
                    result.INT_OnDeserialized();
                    return result;
                }
            }
            catch (Exception err)
            {
                Logger.Iceberg.Error(err);
            }
            // Null is returned for a null stream, a wrong identifier, or any exception.
            return null;
        }
    }
}
