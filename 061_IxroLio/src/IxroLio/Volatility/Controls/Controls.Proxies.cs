// Static proxies of IxroLio.Volatility.Controls / .Views / .Forms classes that no file of the part holds: written from
// their callers (ImpliedVolatilityChart2 pieces, ctlProbabilityCone.Worker); the trailing key arguments are obfuscation.
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeTheoreticals;
using beeUI;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.Volatility.Controls
{
    public partial class VolatilityViewSettings
    {
        internal static void AddOrUpdateEntry<T0, T1, T2>(T2 crossHair, T0 name, Color color, T1 value, char key1, int key2) where T0 : class where T1 : class where T2 : CrossHairHelper => crossHair.AddOrUpdate(name as string, color, value as string);
        internal static string GetSecurityName<T0>(T0 security, char key1, char key2) where T0 : galdaLio.Security => security.Name;
        internal static bool ReadBooleanValue(BinaryReader reader, int key1, int key2) => reader.ReadBoolean();
        internal static object ShowOpenDialog<T0, T1, T2>(T0 title, T1 folder, T2 filter, char key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Title = title as string, InitialDirectory = folder as string, Filter = filter as string })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }
    }

    public partial class ctlVolatility
    {
        internal static void StopAndDisposeStrategy<T0>(T0 context, char key1, char key2) where T0 : StrategyContext
        {
            context.StopRealTime();
            context.Dispose();
        }
    }
}

namespace IxroLio.Volatility.Controls.Views
{
    public partial class CtlPriceLevelsView
    {
        internal static byte GetColorAlpha(ref Color color, char key1, int key2) => color.A;
    }
}

namespace IxroLio.Volatility.Forms
{
    public partial class FrmTriggerLevels
    {
        internal static bool AreSymbolsEqual<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : SymbolSelection where T1 : SymbolSelection => Equals(first, second);
        internal static void AttachHandler<T0, T1>(T1 control, T0 handler, int key1, char key2) where T0 : Delegate where T1 : Control => control.MouseLeave += (EventHandler)(object)handler;
        internal static galdaLio.Security FindUnderlyingByName<T0, T1>(T1 context, T0 identifier, int key1, int key2) where T0 : class where T1 : StrategyContext => context.FindUnderlying(identifier as string);
        internal static float GetElementWidth<T0>(T0 position, int key1, char key2) where T0 : ElementPosition => position.Width;
        internal static Guid GetSecurityId<T0>(T0 security, char key1, char key2) where T0 : galdaLio.Security => security.ID;
        internal static TimeSpan GetTimeDifference(DateTime first, DateTime second, char key1, int key2) => first - second;
        internal static TheoreticalSurfacesCollection GetVolatilitySurfaces<T0>(T0 underlying, char key1, int key2) where T0 : Underlying => underlying.VolatilitySurfaces;
        internal static Color MakeColor(int alpha, int red, int green, int blue, int key1, int key2) => Color.FromArgb(alpha, red, green, blue);
    }
}
