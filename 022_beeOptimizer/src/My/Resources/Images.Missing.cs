namespace beeOptimizer.My.Resources {
    // The images these members name (Images.resx) are not in the source: they return no image.
    internal sealed partial class Images {
        internal static global::System.Drawing.Bitmap ConfigurationScript => null;

        internal static global::System.Drawing.Bitmap Future_1 => null;

        internal static global::System.Drawing.Bitmap GoToScriptButton => null;

        internal static global::System.Drawing.Bitmap ImageReport => null;

        internal static global::System.Drawing.Bitmap ImageReportAnalisi => null;

        internal static global::System.Drawing.Bitmap LibraryScript => null;

        internal static global::System.Drawing.Bitmap ModeICON => null;

        internal static global::System.Drawing.Bitmap MyIcon => null;

        internal static global::System.Drawing.Bitmap MyIcon00 => null;

        internal static global::System.Drawing.Bitmap MyIcon000 => null;

        internal static global::System.Drawing.Bitmap MyIconCSVCHANGEFILE => null;

        internal static global::System.Drawing.Bitmap MyIconClose2 => null;

        internal static global::System.Drawing.Bitmap MyIconENGINE => null;

        internal static global::System.Drawing.Bitmap MyIconFILEOFCSV => null;

        internal static global::System.Drawing.Bitmap MyIconLocal => null;

        internal static global::System.Drawing.Bitmap MyIconMM => null;

        internal static global::System.Drawing.Bitmap MyIconMaestraOptionCleaner => null;

        internal static global::System.Drawing.Bitmap MyIconPlay => null;

        internal static global::System.Drawing.Bitmap MyIconScriptEXE => null;

        internal static global::System.Drawing.Bitmap MyIconSelectFolder => null;

        internal static global::System.Drawing.Bitmap MyIconShowOnResultAnalyzer => null;

        internal static global::System.Drawing.Bitmap MyIconTimer => null;

        internal static global::System.Drawing.Bitmap PublicScript => null;

        internal static global::System.Drawing.Bitmap RefreshPricePanel => null;

    }
}
