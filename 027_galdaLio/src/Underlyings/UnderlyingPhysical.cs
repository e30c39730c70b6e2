/*
 * Defines an underlying security that behaves like the stock underlying it derives from but
 * reports its own security type and its own Type property text. Saving builds the object's bytes
 * in a memory stream, starting with two leading values and then the base-class data, and passes
 * that stream to the caller's writer. Loading requires a matching leading Int32, creates an empty
 * instance, fills it through the base reader using the version read next, and then runs the
 * post-deserialization hook. Small static generic helpers follow; they set a border colour, count
 * dividends, compute historical volatility or pick one Greek from an analysis point.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using DataFeed;
using calneVo;
using renlaVel;
using elbeRen;
using beeTheoreticals;
using PrinoTec.EasyScript;
using zalneBex;
using Montecarlo;
using galdaLio.Resources;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using galdaLio.Strategies;
using galdaLio.WhatIf;
using galdaLio.Portfolio;
using galdaLio.Hedging;
using galdaLio.Misc;
using Loader;

namespace galdaLio.Underlyings
{
    public class UnderlyingPhysical : UnderlyingStock
    {
        /// <summary>
        /// Builds the property lookup tables once: a second call finds the formatted map non-empty
        /// and returns early. On the first call the base tables are loaded, and then only the Type
        /// entry is swapped for this class's own text.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
            {
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
            }
            if (m_propertiesMap == null)
            {
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            }
            if (m_formattedPropertiesMap.Count > 0)
            {
                return;
            }

            base.InitDynamicProperties();
            // Both maps drop Type before adding it, because Dictionary.Add throws if the base has
            // already registered that key.
            m_formattedPropertiesMap.Remove(Security.Properties.Type);
            m_propertiesMap.Remove(Security.Properties.Type);
            m_formattedPropertiesMap.Add(Security.Properties.Type, () => AssemblyResolver.GetString(2, 4, 330497914, null));
            m_propertiesMap.Add(Security.Properties.Type, () => AssemblyResolver.GetString(2, 3, 330497914, null));
        }
        /// <summary>
        /// Each constructor sets the security type after the base constructor has run, so this type
        /// replaces whatever the base assigned.
        /// </summary>
        public UnderlyingPhysical() : base()
        {
            m_securityType = SecurityType.UNDERLYING_PHYSICAL;
        }

        public UnderlyingPhysical(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.UNDERLYING_PHYSICAL;
        }

        public UnderlyingPhysical(UnderlyingStock rhs) : base(rhs)
        {
            m_securityType = SecurityType.UNDERLYING_PHYSICAL;
        }

        /// <summary>
        /// A null writer is logged and nothing is written.
        /// </summary>
        internal override void WriteBinary(BinaryWriter writer)
        {
            try
            {
                if (writer == null)
                {
                    Resources.Security.LogError<object, Logger>(OptionFutureBinomialCall.ResolveLogger('ά', 1021), AssemblyResolver.GetString(7, 10, 330497908, null), 980, 'ϵ');
                    return;
                }

                // The payload is built in a separate memory stream so that it is complete before
                // it is passed on with the outer writer. Both the stream and its writer are
                // disposed when the block ends.
                using (var memoryStream = new MemoryStream())
                using (var binaryWriter = new BinaryWriter(memoryStream))
                {
                    // The first value written here is the same number that ReadBinaryData requires
                    // as its leading Int32.
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(binaryWriter, 918231051, 26, '\u001F');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(binaryWriter, 1, 466, 'Ǘ');
                    SaveBinaryWriterBase(binaryWriter);
                    UnderlyingFutureFendetix.WriteStreamData<MemoryStream, BinaryWriter>(writer, memoryStream, 205, 131);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller gets no sign that the write
                // failed.
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Returns null on a null stream, a wrong leading value or any exception. Otherwise it
        /// returns a fully read instance.
        /// </summary>
        internal static UnderlyingPhysical ReadBinaryData(MemoryStream stream, bool preserveMatrix)
        {
            try
            {
                if (stream == null)
                {
                    Resources.Security.LogError<object, Logger>(OptionFutureBinomialCall.ResolveLogger('̹', 872), OptionVolatilitySnapshot.GetCachedString(3, 15, 9, 1108839428), 563, 'Ȓ');
                    return null;
                }

                // Rewinds to the start, so the position left by earlier use of the stream does not
                // matter.
                GenericComparer.SeekStream<Stream>(stream, 0L, SeekOrigin.Begin, 99, '\u001D');
                // Disposing this BinaryReader also closes the stream that was passed in, so the
                // caller cannot reuse it afterwards.
                using (var reader = new BinaryReader(stream))
                {
                    if (FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 901, 979) != 918231051)
                    {
                        Resources.Security.LogError<object, Logger>(OptionFutureBinomialCall.ResolveLogger('P', 1), AssemblyResolver.GetString(7, 7, 330497665, null), 1018, 'ϛ');
                        return null;
                    }

                    var underlying = new UnderlyingPhysical();
                    var version = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 143, 217);
                    // The version read from the stream is passed to the base reader, together with
                    // preserveMatrix.
                    underlying.ReadBinaryReaderBase(reader, version, preserveMatrix);
                    // Runs only after every field has been read, so the hook sees the complete
                    // state.
                    underlying.INT_OnDeserialized();
                    return underlying;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Runs once, before the type is first used.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static UnderlyingPhysical()
        {
            FXOptionBinaryCall.EnsureResolverRegistered();
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyBorderColor<T>(T dom, System.Drawing.Color color, short key1, int key2) where T : FrmBaseDOM
        {
            dom.BorderColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static int CountItems<T>(T dividends, int key1, char key2) where T : renlaVel.Dividends
        {
            return dividends.Count;
        }

        /// <summary>
        /// Returns null unless key1 XOR key2 equals 116. For example, key1 100 and key2 (char)16
        /// give 116, so historical volatility is computed over the given periods.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static TaSdkField ComputeVolatility<T>(T field, int periods, short key1, char key2) where T : PrinoTec.EasyScript.TaSdkField
        {
            if (((key1 ^ key2) - 116) != 0)
            {
                return null;
            }
            return PrinoTec.EasyScript.TechnicalAnalysis.HistoricalVolatility(field, periods);
        }

        /// <summary>
        /// The Greek is chosen by (key XOR selector) minus 1. For example, key 0 and selector 3
        /// give 2, which returns Ultima. Any result outside 0 to 5 returns the fixed default
        /// constant.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static double SelectGreek<T>(T point, int selector, int key) where T : galdaLio.Analysis.AnalysisPointData
        {
            switch ((key ^ selector) - 1)
            {
                case 0:
                    return point.Vanna;
                case 1:
                    return point.Charm;
                case 2:
                    return point.Ultima;
                case 3:
                    return point.Commitment;
                case 4:
                    return point.DeltaPercent;
                case 5:
                    return point.RhoPercent;
                default:
                    return 0.5780825880790348;
            }
        }
    }
}
