using System;

// The decoders of these classes the obfuscated files also call under these names, in the shapes their
// callers give; the classes' tables are not in the source (see Decoders.Missing.DecoderClasses.cs), so they give no text.
namespace PortfolioCharts
{
    internal static partial class AlignmentHelper
    {
        internal static string ႠႰ(Type key0, long key1, int key2, int key3) => string.Empty;
    }

    internal static partial class AttributeReader
    {
        internal static string ႥႠ(char key0, int key1, Type key2, int key3) => string.Empty;
    }

    internal static partial class AxisScaleHelper
    {
        internal static string Ⴐ(int key0, long key1, int key2) => string.Empty;
    }

    internal static partial class ChartElementHelper
    {
        internal static string ႥႷ(int key0, int key1, Type key2, int key3) => string.Empty;
    }

    internal static partial class ChartTextHelper
    {
        internal static string ႨႨ(int key0, int key1, int key2) => string.Empty;
    }

    internal static partial class ColorReader
    {
        internal static string Ⴐ(Type key0, int key1, int key2, int key3) => string.Empty;
    }

    internal static partial class ControlTextResources
    {
        internal static string Ⴅ(int key0, long key1, int key2, int key3) => string.Empty;
        internal static string Ⴐ(Type key0, int key1, int key2, int key3) => string.Empty;
    }

    internal static partial class FontFactory
    {
        internal static string ႨႨ(int key0, int key1, int key2) => string.Empty;
    }

    internal static partial class GridFontHelper
    {
        internal static string ႭႳ(int key0, int key1, object key2, Type key3) => string.Empty;
    }

    internal static partial class KeyHelpers
    {
        internal static string ႨႨ(int key0, long key1, int key2, int key3) => string.Empty;
    }

    internal static partial class LabelStyleSetter
    {
        internal static string Ⴐ(int key0, long key1, int key2) => string.Empty;
    }

    internal static partial class ReflectionHelper
    {
        internal static string ႥႷ(int key0, int key1, Type key2, int key3) => string.Empty;
    }

    internal static partial class TextBuilder
    {
        internal static string ႨႨ(int key0, long key1, int key2, int key3) => string.Empty;
    }
}
