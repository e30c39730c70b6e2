/*
 * Holds a currency cross's option premium convention, delta convention and foreign/domestic
 * payment setting, and saves and restores the underlying as a binary memento. SerializeState
 * writes a key, a version and then the base state into a buffer, which Memento wraps under its own
 * key. DeserializeFromStream reads that layout back in the same order and then calls
 * INT_OnDeserialized. Every constructor sets the security type to CurrencyCross after the base
 * constructor runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using zalneBex;
using DataFeed;

namespace galdaLio
{
    /// <summary>
    /// For currency crosses this class stores the payment mode, option premium paymentcurrency convention and delta convention.
    /// </summary>
    public class UnderlyingCurrencyCross : Underlying
    {
        #region Members

        private const int ViewSerializeKey = 649377448;
        private const int SerializeVersion = 1;

        private FXPremiumConvention m_premiumConvention;
        /// <summary>
        /// Starts as a new instance, so the getter has a value before any assignment; the premium
        /// convention starts at its default instead.
        /// </summary>
        private FXDeltaConvention m_deltaConvention = new FXDeltaConvention();
        private elbeRen.FXPaymentForeignDomesticEnum m_paymentForeignDomestic;
        #endregion

        #region Properties

        public override FXPremiumConvention OptionPremiumConvention
        {
            get { return m_premiumConvention; }
            set { m_premiumConvention = value; }
        }

        public override FXDeltaConvention OptionDeltaConvention
        {
            get { return m_deltaConvention; }
            set { m_deltaConvention = value; }
        }

        public override elbeRen.FXPaymentForeignDomesticEnum OptionPaymentForeignDomestic
        {
            get { return m_paymentForeignDomestic; }
            set { m_paymentForeignDomestic = value; }
        }

        #endregion

        #region Constructors

        public UnderlyingCurrencyCross() : base()
        {
            m_securityType = SecurityType.CurrencyCross;
        }

        public UnderlyingCurrencyCross(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.CurrencyCross;
        }

        public UnderlyingCurrencyCross(UnderlyingCurrencyCross rhs) : base(rhs)
        {
            m_securityType = SecurityType.CurrencyCross;

            // base(rhs) and the security type run before this check, so a null rhs gives an object
            // whose three fields keep their defaults.
            if (rhs == null) return;
            m_premiumConvention = rhs.m_premiumConvention;
            // Assigned from rhs as is, with no new instance made here.
            m_deltaConvention = rhs.m_deltaConvention;
            m_paymentForeignDomestic = rhs.m_paymentForeignDomestic;
        }

        #endregion

        #region Dynamic Properties and Memento Serialization

        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null) m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
            if (m_propertiesMap == null) m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();

            // A filled map means the maps are already set up. Returning here keeps repeated calls
            // from adding the Type key again, which Dictionary.Add would reject with an exception.
            if (m_formattedPropertiesMap.Count > 0) return;

            base.InitDynamicProperties();

            // Removing first is needed because Add throws on an existing key; the base entry for
            // Type is swapped for the fixed text in both maps.
            m_formattedPropertiesMap.Remove(Security.Properties.Type);
            m_propertiesMap.Remove(Security.Properties.Type);

            m_formattedPropertiesMap.Add(Security.Properties.Type, () => { return "Currency Cross"; });
            m_propertiesMap.Add(Security.Properties.Type, () => { return "Currency Cross"; }); 
        }

        internal override void SerializeState(BinaryWriter writer)
        {
            try
            {
                // A null writer writes nothing and gives no error.
                if (writer == null) return;

                using (var ms = new MemoryStream())
                {
                    using (var views = new BinaryWriter(ms))
                    {
                        // The order here (key, version, base state) must match
                        // DeserializeFromStream, which reads the key, then one int it passes on as
                        // the version.
                        views.Write(ViewSerializeKey);
                        views.Write(SerializeVersion);

                        SaveBinaryWriterBase(views);
                    }
                    // ToArray still works after the inner writer's disposal has flushed and closed
                    // the stream.
                    Memento(writer, ms.ToArray(), UnderlyingCurrencyCrossMementoSerializeKey);
                }
            }
            catch (Exception ex) { Logger.Iceberg.Error(ex); }
        }

        internal static UnderlyingCurrencyCross DeserializeFromStream(MemoryStream stream, bool isUndo)
        {
            try
            {
                if (stream == null)
                {
                    Logger.Iceberg.Error(ChainViewSettings.LookupString(1243081120, null, 8, typeof(OptionBAWPut)));
                    return null;
                }

                // Rewinds so reading starts at the key, wherever the caller left the position.
                stream.Seek(0, SeekOrigin.Begin);

                using (var reader = new BinaryReader(stream))
                {
                    // A wrong key gives null rather than an exception.
                    if (reader.ReadInt32() != ViewSerializeKey)
                    {
                        Logger.Iceberg.Error("Exception: Unhandled Underlying View Deserialization issue.");
                        return null;
                    }

                    var res = new UnderlyingCurrencyCross();                                            
                    // The second int is the version, passed with isUndo so the base reader can
                    // choose how to read the rest.
                    res.ReadBinaryReaderBase(reader, (int)(reader.ReadInt32()), isUndo);
                    // Runs only after the base state has been fully read.
                    res.INT_OnDeserialized();

                    return res;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and turned into null, so callers must check the result.
                Logger.Iceberg.Error(ex);
                return null;
            }
        }

        #endregion
    }
}
