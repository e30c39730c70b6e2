using calneVo;

namespace beeUI
{
    /// <summary>
    /// Licence switches the free-licence watermark of grids (GridStyle) and charts (ChartHelpers)
    /// reads. 005_calneVo's UserInfo has no IsLicensed / DisableFreeLicenseOverlay and its
    /// Language enum no Chinese, so they are kept here. The watermark is drawn for a user holding
    /// UserPermissions.FREE_LICENSE unless IsLicensed (grids) or Disabled (charts) is set.
    /// </summary>
    public static class FreeLicenseOverlay
    {
        /// <summary>Set once the user holds a paid licence; grids then draw no watermark.</summary>
        public static bool IsLicensed { get; set; }

        /// <summary>Set to stop charts drawing the watermark.</summary>
        public static bool Disabled { get; set; }

        /// <summary>
        /// The Chinese entry of the language list. 005's LanguageSettings.Language has only
        /// English (0) and Italiano (1), so this value (2) is never the current language and
        /// the help button opens the default help page.
        /// </summary>
        public static readonly LanguageSettings.Language ChineseLanguage = LanguageSettings.Language.zh_CHS;
    }
}
