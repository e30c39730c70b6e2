/*
 * Holds an option chain selection, made of a trading class name and a list of expiry dates, which
 * can be copied from another instance. Serialize writes them into a private memory stream and then
 * passes that buffer to LoadSave.Write on the caller's writer. The static helpers forward directly
 * to StartsWith, LoadSave.Read, the calculator's UnderlyingPrice setter and Enum.IsDefined.
 */
using System;
using System.IO;

using calneVo;

namespace galdaLio.Options
{
    public class ChainSelection
    {
        public string TradingClass
        {
            get => tradingClass;
            set => tradingClass = value;
        }

        /// <summary>
        /// There is no setter; the list is created once by the field initializer, so callers change
        /// its contents rather than replace it.
        /// </summary>
        public System.Collections.Generic.List<DateTime> Expiries
        {
            get => expiries;
        }

        private string tradingClass = string.Empty;
        private readonly System.Collections.Generic.List<DateTime> expiries 
            = new System.Collections.Generic.List<DateTime>();


        public ChainSelection()
        {
        }

        /// <summary>
        /// A null rhs leaves the defaults, an empty class name and an empty list; expiries are
        /// appended to this instance's own list, so later changes to rhs's list do not reach the
        /// copy.
        /// </summary>
        public ChainSelection(ChainSelection rhs)
        {
            if (rhs != null)
            {
                TradingClass = rhs.TradingClass;
                if(rhs.Expiries != null)
                {
                    Expiries.AddRange(rhs.Expiries);
                }
            }
        }

        /// <summary>
        /// Nothing is written when writer is null. Layout: two fixed ints, the length-prefixed
        /// class name, the expiry count, then one Int64 per expiry; two expiries add 4 + 16 bytes
        /// after the name.
        /// </summary>
        internal virtual void Serialize(BinaryWriter writer)
        {
            if(writer == null)
            {
                return;
            }

            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
            {
                using (System.IO.BinaryWriter binaryWriter
                    = new BinaryWriter(memoryStream))
                {
                    // BinaryWriter.Write(string) rejects null, so the property itself is reset to
                    // empty before writing.
                    if(string.IsNullOrEmpty(TradingClass))
                    {
                        TradingClass = string.Empty;
                    }

                    binaryWriter.Write(915179490);
                    binaryWriter.Write(1);
                    binaryWriter.Write(TradingClass);

                    int entries = Expiries.Count;
                    
                    binaryWriter.Write(entries);

                    foreach(System.DateTime expiry in Expiries)
                    {
                        // Ticks does not carry DateTime.Kind, so the Kind of each expiry is not
                        // stored.
                        binaryWriter.Write(expiry.Ticks);
                    }

                    LoadSave.Write(writer, memoryStream);
                }
            }
        }

        internal static bool HasPrefix(string text, string prefix)
        {
            return text.StartsWith(prefix);
        }

        internal static void ReadInto(System.IO.BinaryReader reader, System.IO.MemoryStream memoryStream)
        {
            LoadSave.Read(reader, memoryStream);
        }

        internal static void SetUnderlyingPrice(elbeRen.OptionCalc calc, double underlyingPrice)
        {
            calc.UnderlyingPrice = underlyingPrice;
        }

        // the same two calls in their obfuscated form (the trailing keys are ignored)
        internal static void ReadInto<T0, T1>(T1 reader, T0 memoryStream, char key1, int key2) where T0 : System.IO.MemoryStream where T1 : System.IO.BinaryReader => ReadInto(reader, memoryStream);

        internal static void SetUnderlyingPrice<T0>(T0 calc, double underlyingPrice, int key1, int key2) where T0 : elbeRen.OptionCalc => SetUnderlyingPrice(calc, underlyingPrice);

        /// <summary>
        /// Both arguments go through Convert.ToString first, so non-string values are compared by
        /// their string form.
        /// </summary>
        internal static bool HasPrefix<T0, T1>(T0 text, T1 prefix, int key1, int key2) => HasPrefix(System.Convert.ToString(text), System.Convert.ToString(prefix));

        internal static bool IsEnumDefined(System.Type enumType, object value)
        {
            return System.Enum.IsDefined(enumType, value);
        }
    }
}
