// calneVo's localized texts (Localization): the translate-by-key 053's StrategyChartPart.9 calls for its image file name
//; the translation table is not in the source, so the text stays as given.
namespace calneVo
{
    public static partial class Localization
    {
        public static string Translate(string text) => text;
    }
}
