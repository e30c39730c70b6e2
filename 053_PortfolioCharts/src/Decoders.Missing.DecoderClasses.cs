using System;

namespace PortfolioCharts
{
    /// <summary>String decoder class the obfuscated files call; no file holds it, and its table is not in the source, so it gives no text.</summary>
    internal static partial class AttributeReader
    {
        internal static string DecodeString(char key0, int key1, Type key2, int key3) => string.Empty;
        internal static string GetString(char key0, int key1, Type key2, int key3) => string.Empty;
    }

    /// <summary>String decoder class the obfuscated files call; no file holds it, and its table is not in the source, so it gives no text.</summary>
    internal static partial class AxisScaleHelper
    {
        internal static string GetString(int key0, long key1, int key2) => string.Empty;
        internal static string GetText(int key0, long key1, int key2) => string.Empty;
    }

    /// <summary>String decoder class the obfuscated files call; no file holds it, and its table is not in the source, so it gives no text.</summary>
    internal static partial class ChartElementHelper
    {
        internal static string DecodeString(int key0, int key1, Type key2, int key3) => string.Empty;
    }

    /// <summary>String decoder class the obfuscated files call; no file holds it, and its table is not in the source, so it gives no text.</summary>
    internal static partial class ChartTextHelper
    {
        internal static string DecodeString(int key0, int key1, int key2) => string.Empty;
        internal static string DecodeText(int key0, int key1, int key2) => string.Empty;
        internal static string GetString(int key0, int key1, int key2) => string.Empty;
    }

    /// <summary>String decoder class the obfuscated files call; no file holds it, and its table is not in the source, so it gives no text.</summary>
    internal static partial class ColorReader
    {
        internal static string DecodeFormat(int key0, long key1, int key2, int key3) => string.Empty;
        internal static string DecodeString(Type key0, int key1, int key2, int key3) => string.Empty;
        internal static string DecodeString(int key0, long key1, int key2, int key3) => string.Empty;
        internal static string DecodeText(Type key0, int key1, int key2, int key3) => string.Empty;
        internal static string DecodeText(int key0, long key1, int key2, int key3) => string.Empty;
        internal static string DecodeTypedText(Type key0, int key1, int key2, int key3) => string.Empty;
        internal static string GetString(int key0, long key1, int key2, int key3) => string.Empty;
        internal static string GetText(Type key0, int key1, int key2, int key3) => string.Empty;
    }

    /// <summary>String decoder class the obfuscated files call; no file holds it, and its table is not in the source, so it gives no text.</summary>
    internal static partial class ControlTextResources
    {
        internal static string DecodeName(int key0, long key1, int key2, int key3) => string.Empty;
        internal static string DecodeText(int key0, long key1, int key2, int key3) => string.Empty;
        internal static string DecodeTypedText(Type key0, int key1, int key2, int key3) => string.Empty;
        internal static string DecodeValue(int key0, long key1, int key2, int key3) => string.Empty;
    }

    /// <summary>String decoder class the obfuscated files call; no file holds it, and its table is not in the source, so it gives no text.</summary>
    internal static partial class FontFactory
    {
        internal static string GetString(int key0, int key1, int key2) => string.Empty;
        internal static string GetText(int key0, int key1, int key2) => string.Empty;
    }

    /// <summary>String decoder class the obfuscated files call; no file holds it, and its table is not in the source, so it gives no text.</summary>
    internal static partial class GridFontHelper
    {
        internal static string DecodeText(int key0, int key1, object key2, Type key3) => string.Empty;
        internal static string ResolveText(int key0, int key1, object key2, Type key3) => string.Empty;
    }

    /// <summary>String decoder class the obfuscated files call; no file holds it, and its table is not in the source, so it gives no text.</summary>
    internal static partial class KeyHelpers
    {
        internal static string Decode(int key0, long key1, int key2, int key3) => string.Empty;
        internal static string GetString(int key0, long key1, int key2, int key3) => string.Empty;
        internal static string GetText(int key0, long key1, int key2, int key3) => string.Empty;
    }

    /// <summary>String decoder class the obfuscated files call; no file holds it, and its table is not in the source, so it gives no text.</summary>
    internal static partial class LabelStyleSetter
    {
        internal static string DecodeString(int key0, long key1, int key2) => string.Empty;
        internal static string GetString(int key0, long key1, int key2) => string.Empty;
        internal static string GetText(int key0, long key1, int key2) => string.Empty;
    }

    /// <summary>String decoder class the obfuscated files call; no file holds it, and its table is not in the source, so it gives no text.</summary>
    internal static partial class ReflectionHelper
    {
        internal static string DecodeString(int key0, int key1, Type key2, int key3) => string.Empty;
        internal static string DecodeText(int key0, int key1, Type key2, int key3) => string.Empty;
        internal static string GetString(int key0, int key1, Type key2, int key3) => string.Empty;
    }

    /// <summary>String decoder class the obfuscated files call; no file holds it, and its table is not in the source, so it gives no text.</summary>
    internal static partial class ResourceLookup
    {
        internal static string DecodeKey(char key0, int key1, Type key2, int key3) => string.Empty;
        internal static string DecodeName(char key0, int key1, Type key2, int key3) => string.Empty;
        internal static string DecodeString(char key0, int key1, Type key2, int key3) => string.Empty;
        internal static string DecodeText(char key0, int key1, Type key2, int key3) => string.Empty;
        internal static string GetString(char key0, int key1, Type key2, int key3) => string.Empty;
        internal static string GetText(char key0, int key1, Type key2, int key3) => string.Empty;
    }

    /// <summary>String decoder class the obfuscated files call; no file holds it, and its table is not in the source, so it gives no text.</summary>
    internal static partial class TextBuilder
    {
        internal static string Decode(int key0, long key1, int key2, int key3) => string.Empty;
        internal static string GetString(int key0, long key1, int key2, int key3) => string.Empty;
        internal static string GetText(int key0, long key1, int key2, int key3) => string.Empty;
    }

}