using System;

namespace Charting
{
    /// <summary>
    /// One alert message of AlertsPanel: when it arrived and its text (not in the source; written
    /// from AlertsPanel's calls).
    /// </summary>
    internal sealed partial class ControlHelper2
    {
        private readonly DateTime time;
        private readonly string text;

        public ControlHelper2(DateTime time, string text)
        {
            this.time = time;
            this.text = text;
        }

        public DateTime GetTime() => time;

        public string GetText() => text;

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string Ⴍ(int id, int salt, int length, int extra)
        {
            return string.Empty;
        }

        internal static string GetString(int id, int salt, int length, int extra)
        {
            return string.Empty;
        }

        internal static string LookupText(int id, int salt, int length, int extra)
        {
            return string.Empty;
        }
    }
}
