/*
 * Extension methods save and load a PriceStyleParameters value on a binary stream behind a leading
 * presence flag, so null round-trips as null; the other helpers pass their arguments to a bar's
 * maximized flag, a resource lookup, an ellipse fill and a string comparison.
 */
using System.Globalization;
using System.IO;
using System.Resources;
using DevComponents.DotNetBar;
using unvell.D2DLib;

namespace StockChartDX
{
    public static class PriceStyleParametersSerialization
    {
        public static void Write(this BinaryWriter bw, PriceStyleParameters p)
        {
            if (bw != null)
            {
                // The flag comes before the payload, so the reader can decide whether to read
                // parameters at all.
                bw.Write(p != null);
                if (p == null) return;
                p.SaveBinaryWriter(bw);
            }
        }

        public static PriceStyleParameters ReadPriceStyleParameters(this BinaryReader br)
        {
            // A null reader or a false flag gives null; the flag is consumed only when br is
            // non-null.
            if(br==null || br.ReadBoolean()==false)
            {
                return null;
            }
            return PriceStyleParameters.ReadBinaryReader(br);
        }

        internal static void ApplyMaximizedState<T0>(T0 bar, bool maximized, int unused1, char unused2) where T0 : Bar
        {
            bar.IsMaximized = maximized;
        }

        internal static object GetLocalizedObject<T0, T1, T2>(T2 resourceManager, T1 name, T0 culture, char unused1, short unused2)
            where T0 : CultureInfo
            where T1 : class
            where T2 : ResourceManager
        {
            return resourceManager.GetObject(name as string, culture);
        }

        internal static void FillEllipseOnGraphics<T0>(T0 g, float x, float y, float size, D2DColor color, char unused1, short unused2) where T0 : D2DGraphics
        {
            g.FillEllipse(x, y, size, color);
        }

        internal static int CompareStrings<T0, T1>(T0 left, T1 right, bool ignoreCase, char unused1, int unused2)
            where T0 : class
            where T1 : class
        {
            // A non-string argument becomes null through the cast, and a null sorts before any
            // string.
            return string.Compare(left as string, right as string, ignoreCase);
        }
    }
}
