using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    internal sealed partial class HedgeFrequencyControl
    {
        internal static Guid GetSecurityId<T0>(T0 security, int key1, char key2) where T0 : Security
        {
            return security.ID;
        }

        internal static SymbolSelection GetSymbolSelection<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            return security.Symbol;
        }
    
        internal static galdaLio.Underlyings.Underlying GetUnderlying<T0>(T0 future, int key1, int key2) where T0 : galdaLio.Underlyings.UnderlyingFuture
        {
            return future.Underlying;
        }

        internal static Color ColorWithAlpha(int alpha, Color color, char key1, char key2)
        {
            return Color.FromArgb(alpha, color);
        }

        internal static string TrimString(string text, char key1, char key2)
        {
            return text.Trim();
        }

        internal static string FormatDate(ref DateTime date, string format, char key1, int key2)
        {
            return date.ToString(format);
        }
}
}
