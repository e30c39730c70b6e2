/*
 * Rebuilds an Underlying from a binary buffer: the stream is rewound, a leading 32-bit type key is
 * read, and the same stream, now positioned just past that key, is handed to the matching
 * subtype's static loader. Every failure path (a null buffer, an unrecognised key, or any
 * exception thrown while reading or inside a loader) is logged and yields null, so callers must
 * check the result.
 */
using zalneBex;
using System;
using System.IO;

namespace galdaLio.Underlyings
{
    public partial class Underlying : Security
    {
        /// <summary>
        /// initializeStrategies is passed unchanged to whichever subtype loader the key selects.
        /// </summary>
        internal static Underlying Deserialize(MemoryStream buffer, bool initializeStrategies)
        {
            Security result = null;
            try
            {
                if (buffer == null)
                {
                    Logger.Iceberg.Error("Deserialize: buffer not available");
                    result = null;
                    return null;
                }

                // Rewinding means the key is always read from offset zero, whatever position
                // earlier use left the stream at.
                buffer.Seek(0L, SeekOrigin.Begin);
                var lKey = 0;

                // Disposing the BinaryReader at the end of this block also closes buffer, so the
                // stream cannot be read again after this method returns.
                using (var lReader = new BinaryReader(buffer))
                {
                    // Reads four bytes as a little-endian integer; a buffer shorter than four
                    // bytes throws EndOfStreamException, which the catch below turns into null.
                    lKey = lReader.ReadInt32();
                    Security ix = null;

                    switch (lKey)
                    {
                        case 140666348:
                            ix = UnderlyingCommodity.Deserialize3(buffer, initializeStrategies);
                            break;
                        case 306354864:
                            ix = UnderlyingCurrencyCross.LoadBinary(buffer, initializeStrategies);
                            break;
                        case 400518582:
                            ix = UnderlyingETF.Deserialize4(buffer, initializeStrategies);
                            break;
                        case 246738951:
                            ix = UnderlyingFuture.LoadFromStream(buffer, initializeStrategies);
                            break;
                        case 515801659:
                            ix = UnderlyingIndex.Load(buffer, initializeStrategies);
                            break;
                        case 342762119:
                            ix = UnderlyingStock.ReadBinaryData(buffer, initializeStrategies);
                            break;
                        case 87757523:
                            ix = UnderlyingForward.Deserialize5(buffer, initializeStrategies);
                            break;
                        case 649377448:
                            ix = UnderlyingBond.Deserialize2(buffer, initializeStrategies);
                            break;
                        case 918231051:
                            ix = UnderlyingFutureFendetix.LoadFromStream(buffer, initializeStrategies);
                            break;
                        case 969193509:
                            ix = UnderlyingFutureFendetixCrypto.LoadFromStream(buffer, initializeStrategies);
                            break;
                        case 420799619:
                            ix = UnderlyingPhysical.ReadBinaryData(buffer, initializeStrategies);
                            break;
                        // An unknown key leaves ix null, so the method returns null.
                        default:
                            Logger.Iceberg.Error("KEY NOT RECOGNIZED :");
                            break;
                    }

                    // The as cast gives null if a loader returns a Security that is not an
                    // Underlying.
                    result = ix as Underlying;
                }
            }
            catch (Exception px)
            {
                Logger.Iceberg.Error(px);
                result = null;
            }
            return result as Underlying;
        }
    }
}
