/*
 * Exposes application preferences as static properties grouped into nested classes, each reading
 * from or writing to the store returned by Settings.GetInstance(). Each setting key is computed by
 * a Watchlist.GetString or Watchlist.GetText call when the property is accessed, and the getter
 * and setter make separate calls. When GetInstance() yields null, the null-conditional call
 * short-circuits. Getters then fall back to their default, and setters drop the value without
 * error. The one exception is PaperTradingOnly, which lives only in a static field. The using
 * static import supplies soundFolder for the disconnect sound path.
 */
using System.IO;
using static calneVo.brameDorFolders;

namespace beeSettings
{
    public static partial class brameDor
    {
        /// <summary>
        /// Process-wide flag that is never persisted, so it starts as false on every launch until
        /// something assigns PaperTradingOnly.
        /// </summary>
        static bool _bReadOnlyPapers = false;

        /// <summary>
        /// Plain wrapper over _bReadOnlyPapers with no Settings access, unlike the nested
        /// properties below.
        /// </summary>
        public static bool PaperTradingOnly
        {
            get { return _bReadOnlyPapers; }
            set { _bReadOnlyPapers = value; }
        }

        public static partial class AutoOrders
        {
            public static bool NeverAskConfirm
            {
                // The default false is used twice: once as ReadSetting's fallback for a stored
                // value that is absent, and once through ?? when there is no Settings instance.
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(7, 1675986276, 10, 11L), false) ?? false; }
                // Writes are immediate per assignment, and with no Settings instance the value is
                // lost silently.
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(6, 1675986277, 3, 2L), value); }
            }
        }

        public static partial class ManualOrders
        {
            public static bool NeverAskConfirm
            {
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(7, 1675985775, 17, 3L), false) ?? false; }
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(1, 1675985769, 15, 13L), value); }
            }
        }

        public static partial class Login
        {
            /// <summary>
            /// Returns string.Empty rather than null both when nothing is stored and when
            /// ReadSetting itself returns null, so callers can test with string.IsNullOrEmpty.
            /// </summary>
            public static string LastLoginUserName
            {
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(1, 1675985728, 7, 12L), string.Empty) ?? string.Empty; }
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(0, 1675985729, 18, 3L), value); }
            }

            public static string LastLoginDataFeed
            {
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(8, 1675985680, 15, 13L), string.Empty) ?? string.Empty; }
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(4, 1675985692, 12, 15L), value); }
            }
        }

        public static partial class Window
        {
            /// <summary>
            /// Unlike the other numeric settings, the fallback here is 2, used both for an absent
            /// stored value and for a missing Settings instance.
            /// </summary>
            public static int State
            {
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(4, 1675985911, 15, 0L), 2) ?? 2; }
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(6, 1675985909, 13, 9L), value); }
            }

            /// <summary>
            /// Position, Size and QATLayout are stored as opaque strings; any parsing or formatting
            /// is left to callers, and an empty result means nothing was saved.
            /// </summary>
            public static string Position
            {
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(8, 1675985872, 28, 15L), string.Empty) ?? string.Empty; }
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(2, 1675985882, 13, 11L), value); }
            }

            public static string Size
            {
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(7, 1675985851, 19, 3L), string.Empty) ?? string.Empty; }
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(8, 1675985844, 22, 3L), value); }
            }

            public static string QATLayout
            {
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(0, 1675985828, 18, 2L), string.Empty) ?? string.Empty; }
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(4, 1675985824, 24, 8L), value); }
            }
        }

        public static class Sound
        {
            public static class Speech
            {
                public static bool Enabled
                {
                    get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(5, 1675985515, 13, 5L), false) ?? false; }
                    set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(0, 1675985518, 18, 6L), value); }
                }
            }

            public static class QuickAlerts
            {
                public static bool Enabled
                {
                    get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(7, 1675985585, 10, 15L), false) ?? false; }
                    set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(6, 1675985584, 6, 9L), value); }
                }

                public static string DefaultSound
                {
                    get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(0, 1675985552, 6, 1L), string.Empty) ?? string.Empty; }
                    set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(5, 1675985557, 5, 9L), value); }
                }
            }

            public static class Disconnect
            {
                public static bool Enabled
                {
                    get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(8, 1675988335, 29, 13L), false) ?? false; }
                    set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(0, 1675988327, 9, 15L), value); }
                }

                /// <summary>
                /// The fallback is not a constant: it is rebuilt on each read from soundFolder, so
                /// it follows that folder if it changes.
                /// </summary>
                public static string DefaultSound
                {
                    get
                    {
                        // Path.Combine joins the folder and the file name from Watchlist.GetText;
                        // if the second part were rooted, Path.Combine would return it alone and
                        // ignore soundFolder.
                        string defaultSound = Path.Combine(soundFolder, Watchlist.GetText(0, null, 15, 742880375));
                        // The computed path is the fallback both for ReadSetting and for a missing
                        // Settings instance, so a read with neither a stored value nor a store
                        // still yields a full path.
                        return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(6, 1675988294, 20, 7L), defaultSound) ?? defaultSound;
                    }
                    set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(7, 1675988295, 25, 0L), value); }
                }
            }
        }

        public static class AutoSave
        {
            public static bool Enabled
            {
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(6, 1675988916, 0, 6L), false) ?? false; }
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(5, 1675988919, 27, 8L), value); }
            }

            /// <summary>
            /// Interval falls back to 10, and its key comes from Watchlist.GetText rather than
            /// GetString. The setter accepts any int, including zero or negatives, without range
            /// checks.
            /// </summary>
            public static int Interval
            {
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetText(0, null, 5, 742880729), 10) ?? 10; }
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetText(3, null, 8, 742880730), value); }
            }

        }

        public static class StatusBar
        {
            public static bool Messages
            {
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(7, 1675988883, 22, 9L), false) ?? false; }
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(0, 1675988884, 11, 0L), value); }
            }

            public static bool Queues
            {
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(5, 1675988598, 19, 2L), false) ?? false; }
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(7, 1675988596, 4, 15L), value); }
            }

        }

        public static class UI
        {
            public static string Theme
            {
                // The fallback passed to ReadSetting and the one applied after ?? come from two
                // different GetText calls. The first covers a missing stored theme, and the second
                // covers a missing Settings instance or a null result.
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(4, 1675988564, 4, 1L), Watchlist.GetText(3, null, 4, 742880816)) ?? Watchlist.GetText(1, null, 14, 742880818); }
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(2, 1675988562, 10, 7L), value); }
            }
        }

        public static class Misc
        {
            /// <summary>
            /// Like the other flags, this defaults to false; here that leaves power savings active
            /// unless the setting was explicitly saved as true.
            /// </summary>
            public static bool DisablePowerSavings
            {
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(6, 1675988548, 9, 4L), false) ?? false; }
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(4, 1675988550, 14, 1L), value); }
            }

            /// <summary>
            /// Defaults to false until a caller stores true through the setter.
            /// </summary>
            public static bool DontShowNewFeatureTriggerLevel
            {
                get { return Settings.GetInstance()?.ReadSetting(Watchlist.GetString(2, 1675988523, 17, 1L), false) ?? false; }
                set { Settings.GetInstance()?.SaveSetting(Watchlist.GetString(3, 1675988522, 7, 7L), value); }
            }
        }
    }
}
