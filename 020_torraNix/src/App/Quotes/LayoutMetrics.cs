/*
 * Holds seven short layout values chosen by a version number, plus two static helpers: one starts
 * or stops a Stopwatch, and one wraps a settings object with SettingsBase.Synchronized. The static
 * constructor calls QuoteDownloader.RegisterResolver before the type is first used.
 */
using System.Configuration;
using System.Diagnostics;

namespace App.Quotes
{
    internal sealed class LayoutMetrics
    {
        public short Size;

        public short Rows;

        public short Columns;

        public short Limit;

        public short Step;

        public short Threshold;

        public short Level;

        public LayoutMetrics(int version)
        {
            // Versions 9 and 10 differ only in Size, 128 versus 140. Any other version leaves
            // every field at zero.
            if (version == 9)
            {
                Size = 128;
                Rows = 12;
                Columns = 17;
                Limit = 58;
                Step = 9;
                Threshold = 73;
                Level = 7;
            }
            else if (version == 10)
            {
                Size = 140;
                Rows = 12;
                Columns = 17;
                Limit = 58;
                Step = 9;
                Threshold = 73;
                Level = 7;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        static LayoutMetrics()
        {
            QuoteDownloader.RegisterResolver();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void MeasureElapsed<TWatch>(TWatch watch, int keyA, char keyB) where TWatch : Stopwatch
        {
            // The action comes from (keyA XOR keyB) minus 121: 0 starts the watch, 1 stops it, and
            // any other pair leaves it unchanged.
            switch ((keyA ^ keyB) - 121)
            {
                case 0:
                    watch.Start();
                    break;
                case 1:
                    watch.Stop();
                    break;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static SettingsBase GetSynchronizedSettings<TSettings>(TSettings settings, char keyA, int keyB) where TSettings : SettingsBase
        {
            // The keys are unused. The caller gets back the synchronized wrapper, not the object
            // passed in.
            return SettingsBase.Synchronized(settings);
        }
    }
}
