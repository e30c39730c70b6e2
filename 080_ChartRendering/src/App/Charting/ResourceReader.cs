/*
 * Holds reader state and forwards two calls: one builds a Direct2D color from ARGB components and
 * one reads a single char from a BinaryReader. The shared resolver registration runs in the static
 * constructor.
 */
using System.Collections.Generic;
using System.IO;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed class ResourceReader
    {
        public int Index;
        public List<UiControlHelper> Items;
        public TpoProfile Decoder;
        /// <summary>
        /// Starts at -1, before any item is current.
        /// </summary>
        public int CurrentIndex = -1;
        public List<StringDecoder> Decoders = new List<StringDecoder>();

        static ResourceReader()
        {
            TpoProfile.RegisterResourceResolver();
        }

        internal static D2DColor ParseColor(int alpha, int red, int green, int blue, char check, int seed)
        {
            return D2DColor.RGB(alpha, red, green, blue);
        }

        internal static char ReadEncodedChar<T0>(T0 reader, int seed, int check)
            where T0 : BinaryReader
        {
            return reader.ReadChar();
        }
    }
}
