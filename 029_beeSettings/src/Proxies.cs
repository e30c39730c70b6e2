using System;
using System.Globalization;
using System.IO;
using calneVo;
using zalneBex;

namespace beeSettings
{
    /// <summary>
    /// Watchlist preferences, and the string table reader the accessors read their keys, file
    /// names and SQL from. The string table is not in the source, so every read returns no text.
    /// </summary>
    public static class Watchlist
    {
        public static bool DisableHighlight
        {
            get => Settings.Sets() is Settings s ? s.Boolean(@"WatchlistDisableHighlight", false) : false;
            set => Settings.Sets()?.Set(@"WatchlistDisableHighlight", value);
        }

        public static bool DisableFastTrading
        {
            get => Settings.Sets() is Settings s ? s.Boolean(@"WatchlistDisableFastTrading", false) : false;
            set => Settings.Sets()?.Set(@"WatchlistDisableFastTrading", value);
        }

        internal static string DecryptString(int num, int num2, int num3, long num4) => string.Empty;
        internal static string GetString(int num, int num2, int num3, long num4) => DecryptString(num, num2, num3, num4);
        internal static string Ⴗ(int num, int num2, int num3, long num4) => DecryptString(num, num2, num3, num4);
        internal static string GetText(int num, string literal, int num2, int num3) => string.Empty;
        internal static string Ⴀ(int num, string literal, int num2, int num3) => GetText(num, literal, num2, num3);

        internal static object GetInvariantCulture(int salt, int key) => CultureInfo.InvariantCulture;

        internal static string ConvertString<T>(T text, int salt, char key) where T : class => (text as string).Trim();
    }

    public static partial class Iceberg
    {
        public static partial class Chain
        {
            internal static void Error<T0, T1>(T1 logger, T0 exception, int salt, int key) where T0 : Exception where T1 : Logger
            {
                logger.Error(exception);
            }
        }

        public static partial class Strategy
        {
            public static partial class Montecarlo
            {
                /// <summary>Whether Settings has been disposed.</summary>
                internal sealed class Ⴃ
                {
                    internal bool Ⴗ;
                }
            }
        }

        public static partial class Search
        {
            internal static double Ⴄ<T>(T text, int salt, int key) where T : class
            {
                return double.TryParse(text as string, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : double.NaN;
            }
        }
    }

    public static partial class Fendetix
    {
        internal static T0 Ⴄ<T0, T1>(T0 first, T1 second, char salt, char key) where T0 : class where T1 : class
        {
            // Selector 0 joins the two as a path, 1 appends the second text to the first.
            switch ((key ^ salt) - 6)
            {
            case 0:
                return Path.Combine(first as string, second as string) as T0;
            case 1:
                return string.Concat(first as string, second as string) as T0;
            default:
                return first;
            }
        }

        /// <summary>The text of the file of the given name in the folder, or null when there is none.</summary>
        internal static string ReadValue<T0, T1>(T0 folder, T1 fileName, char salt, char key) where T0 : class where T1 : class
        {
            string path = Path.Combine(folder as string, fileName as string);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }
    }

    public static partial class brameDor
    {
        public static partial class ManualOrders
        {
            /// <summary>The folder the settings database is kept in.</summary>
            internal static string GetAppData(int salt, int key) => UserFolders.AppData;

            internal static string GetValue(int salt, int key) => UserFolders.AppData;
        }

        public static partial class AutoOrders
        {
            public static int QuantityMode
            {
                get => Settings.Sets() is Settings s ? s.Number(@"AutoOrdersQuantityMode", 0) : 0;
                set => Settings.Sets()?.Set(@"AutoOrdersQuantityMode", value);
            }

            public static int Quantity
            {
                get => Settings.Sets() is Settings s ? s.Number(@"AutoOrdersQuantity", 1) : 1;
                set => Settings.Sets()?.Set(@"AutoOrdersQuantity", value);
            }

            internal static bool Evaluate<T>(T text, char salt, int key) where T : class
            {
                // Selector 0 tests for no text, 1 for text with content.
                switch ((key ^ salt) - 75)
                {
                case 0:
                    return string.IsNullOrEmpty(text as string);
                case 1:
                    return !string.IsNullOrWhiteSpace(text as string);
                default:
                    return false;
                }
            }
        }

        public static partial class Login
        {
            internal static bool Acc(char salt, int key) => PaperTradingOnly;
        }

        public static partial class Window
        {
            internal static Logger GetMain(int salt, int key) => Logger.Main;
        }
    }
}

namespace beeSettings
{
    public static partial class SymbolManager
    {
        public static partial class Login
        {
            internal static bool TryParse<T>(T text, ref int result, char salt, char key) where T : class
            {
                return int.TryParse(text as string, out result);
            }
        }
    }
}

namespace beeSettings
{
    public static partial class Zenvirel
    {
        /// <summary>The folder the Zenvirel feed keeps its downloaded data in.</summary>
        public static string LocalDataFolder
        {
            get => Settings.Sets() is Settings s ? s.String(@"ZenvirelLocalDataFolder", Path.Combine(UserFolders.AppData, "Zenvirel")) : Path.Combine(UserFolders.AppData, "Zenvirel");
            set => Settings.Sets()?.Set(@"ZenvirelLocalDataFolder", value);
        }

        /// <summary>The address the Zenvirel feed downloads its daily anagraphy zip from ({0}: the day as yyMMdd); it points at this machine unless set.</summary>
        public static string CMCPeriodsDataSource
        {
            get => Settings.Sets() is Settings s ? s.String(@"ZenvirelCMCPeriodsDataSource", "http://127.0.0.1/{0}.zip") : "http://127.0.0.1/{0}.zip";
            set => Settings.Sets()?.Set(@"ZenvirelCMCPeriodsDataSource", value);
        }

        /// <summary>The local name of the downloaded anagraphy zip ({0}: the day as yyMMdd).</summary>
        public static string CMCZipFileName
        {
            get => Settings.Sets() is Settings s ? s.String(@"ZenvirelCMCZipFileName", "{0}.zip") : "{0}.zip";
            set => Settings.Sets()?.Set(@"ZenvirelCMCZipFileName", value);
        }
    }
}

namespace brameDor.Extensions
{
    /// <summary>
    /// String table reader the symbol manager accessors read their keys from. Its table is not in
    /// the source, so every read returns no text.
    /// </summary>
    internal static class StringTableExtensions
    {
        internal static string As11(this int index, int token) => string.Empty;
    }
}
