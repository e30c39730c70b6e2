using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using unvell.D2DLib;
using calneVo;

namespace beeBookDX
{
    // Proxy wrappers the book grid and the market-pressure bar call under these class names. The trailing
    // char/int arguments are obfuscation; where one wrapper stands for two members, (key ^ salt) picks it.

    public partial class ButtonStyle
    {
        // The colour table these read is not in the source.
        internal static Color GetStatusColor(char key, int salt) => Color.Empty;

        internal static bool IsControlActive<T0>(T0 control, int key, char salt) where T0 : Control
            => ((key ^ salt) == 12) ? control.IsHandleCreated : control.IsDisposed;

        internal static float GetControlHeightDpi<T0>(T0 control, int key, int salt) where T0 : Control
        {
            using (Graphics g = control.CreateGraphics())
                return g.DpiY;
        }

        internal static void SetControlTextAndName<T0, T1>(T0 control, T1 text, int key, char salt) where T0 : Control
        {
            control.Name = text as string;
            control.Text = text as string;
        }

        internal static float GetMouseCoordinate<T0>(T0 e, char key, char salt) where T0 : MouseEventArgs
            => ((key ^ salt) == 18) ? e.X : e.Y;

        internal static D2DColor ShadeColor(ref D2DColor color, float amount, char key, int salt)
            => ((key ^ salt) == 85) ? color.Lighter(amount) : color.Darker(amount);

        internal static void SetRectWidth(ref D2DRect rect, float width, int key, int salt) => rect.Width = width;

        internal static void SetDepthSelection<T0, T1>(T1 depth, T0 symbol, int key, char salt) where T0 : SymbolSelection where T1 : MarketDepth
            => depth.SymbolSelection = symbol;

        internal static long GetTickTimestamp(int key, int salt) => Environment.TickCount;

        internal static void SendWindowMessage(System.Runtime.InteropServices.HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam)
            => beeUI.UIExtensions.SendMessage(hWnd, msg, wParam, lParam);

        internal static IDataFeed FindDataFeed<T0>(T0 book, char key, int salt) where T0 : CtlBaseBook => book.Datafeed;

        // Two SuperTabControl flags ((key ^ salt) 115 and 116, both set false by ctlBook's designer); which ones is not pinned.
        internal static void SetSuperTabFlags(SuperTabControl tabControl, bool value, int key, int salt) { }

        // 54: the background colour, 53: the text colour (the designer sets PanelBackground / PanelText on them).
        internal static ColorEx GetItemStyleColor(ItemStyle style, int key, char salt)
            => ((key ^ salt) == 54) ? style.BackColor : style.ForeColor;
    }

    public partial class ButtonColorsPair
    {
        internal static void InitializeResourceResolver() => AppDomain.CurrentDomain.AssemblyResolve += BookMarketPressure.ResolveAssembly;

        internal static bool IsNotANumber(float value, int key, char salt) => float.IsNaN(value);

        internal static void RenderBitmap<T0, T1>(T1 g, T0 bitmapGraphics, D2DRect rect, float opacity, D2DBitmapInterpolationMode mode, int key, int salt) where T0 : D2DBitmapGraphics where T1 : D2DGraphics
            => g.DrawBitmap(bitmapGraphics, rect, opacity, mode);

        internal static bool RectContainsPoint(ref D2DRect rect, float x, float y, int key, int salt) => rect.Contains(x, y);

        internal static bool IsPriceValid(double price, int key, int salt) => double.IsInfinity(price);

        internal static bool IsPriceValid(double price) => price.IsValidPrice();

        internal static double RoundToTick(double value, double tick) => value.RoundTick(tick);

        internal static zalneBex.Logger GetMainLogger(int key, int salt) => zalneBex.Logger.Main;

        internal static MetroColorGeneratorParameters GetMetroColorParameters(char key, char salt) => StyleManager.MetroColorGeneratorParameters;

        internal static object GetTickSnapshot<T0>(T0 symbol, int key, int salt) where T0 : SymbolSelection => TickCache.GetCurrentSnapshot(symbol);

        internal static double GetQuoteValue<T0>(T0 tick, char key, int salt) where T0 : Tick
            => ((key ^ salt) == 106) ? tick.BidPrice : tick.AskSize;

        internal static int GetRowCount<T0>(T0 depth, char key, int salt) where T0 : MarketDepth => depth.NumRows;

        internal static CultureInfo GetInvariantCulture(int key, int salt) => CultureInfo.InvariantCulture;

        internal static D2DColor ScaleColor(D2DColor color, float factor, int key, int salt) => color * factor;
    }

    /// <summary>Proxy wrappers the book grid and the market-pressure bar call under this name; the string table
    /// LookupString reads is not in the source, so it returns no text.</summary>
    internal static class BookMicroChart
    {
        internal static string LookupString(long index, int id, int length) => "";

        internal static void ShowTempMessage(string title, string message, bool modal, IWin32Window owner)
            => beeUI.beeDialogs.ShowTaskMessage(title, message, modal, owner);

        internal static void ShowErrorDialog(string title, string message, bool modal, IWin32Window owner)
            => beeUI.beeDialogs.ShowTaskError(title, message, modal, owner);

        internal static Color PickColor(char key, int salt) => Color.Empty;

        internal static void ResizeDevice<T0>(T0 device, char key, int salt) where T0 : D2DDevice => device.Resize();

        internal static bool IsControlAlive<T0>(T0 control, int key, char salt) where T0 : Control => control.Disposing;

        internal static void FillRect<T0>(T0 g, float x, float y, float width, float height, D2DColor color, int key, char salt) where T0 : D2DGraphics
            => g.FillRectangle(x, y, width, height, color);

        internal static void SetMarketDepthRows<T0>(T0 depth, int rows, int key, int salt) where T0 : MarketDepth => depth.NumRows = rows;

        internal static double GetTickValue<T0>(T0 tick, char key, int salt) where T0 : Tick
            => ((key ^ salt) == 51) ? tick.BidSize : tick.AskPrice;

        internal static int GetMinimum(int a, int b, char key, char salt) => Math.Min(a, b);

        internal static int GetDateComponent(ref DateTime value, int key, int salt) => ((key ^ salt) == 90) ? value.Year : value.Month;
    }

    public partial class BookMarketPressure
    {
        // The embedded assemblies this resolver reads are not in the source, so it finds none.
        internal static object ResolveEmbeddedAssembly(string resourceId, Type anchor, int key1, int key2, int key3, ResolveEventArgs args, object state) => null;
    }

    /// <summary>The bid and ask items of a one-level book built from the last tick.</summary>
    internal sealed class DepthItemPair
    {
        internal MarketDepthItem First;
        internal MarketDepthItem Second;

        internal MarketDepthItem GetFirst(int key, MarketDepthItem old) => First;

        internal MarketDepthItem GetSecond(int key, MarketDepthItem old) => Second;
    }
}

namespace beeBookDX
{
    internal static class BookInputExtensions
    {
        // The book's quantity and smart-move boxes call this on every value change; what it painted (and when) is not
        // in the source, so it leaves the box as it is.
        internal static void FillRedBackground(this Control input) { }
    }
}
