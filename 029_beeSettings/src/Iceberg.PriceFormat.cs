// Iceberg.PriceFormat, which 051's open interest distribution chart reads to format a ratio, is in no file. Its
// value is not in the source: the empty format, which prints a number in its general form.
namespace beeSettings
{
    public static partial class Iceberg
    {
        public static string PriceFormat => string.Empty;
    }
}
