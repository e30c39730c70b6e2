// Names the split core calls that no file of the tree declares (dialogs, grid column helpers, formats, resource
// texts), written from their callers.
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace galdaLio
{
    // The warning dialogs the crypto FX options show before a manual order (100 = the second button, as beeDialogs).
    internal static class Dialogs
    {
        internal static class ChanceForDebugWindow
        {
            internal static void ShowChanceForBug(IWin32Window owner, string message, bool modal, string footer)
                => beeUI.beeDialogs.ShowTaskError(string.Empty, message, modal, owner);

            internal static int ShowChanceForBug(IWin32Window owner, string message, string[] buttons, string footer, string button1, string button2, bool dontShowAgain, string footerSymbol)
                => beeUI.beeDialogs.ShowTaskDialog(string.Empty, message, buttons, owner, footer ?? string.Empty, string.Empty, dontShowAgain, footerSymbol);
        }
    }

    // The message boxes UnderlyingFutureFendetixCrypto shows before a manual order.
    internal static class DotNetBarHelper
    {
        internal static void ShowErrorMessage(string format, params object[] args)
            => beeUI.beeDialogs.ShowTaskError(string.Empty, string.Format(format, args));

        internal static int ShowSimpleMessage2Buttons(string title, string message, string button1, string button2, IWin32Window owner, int width, int height)
            => beeUI.beeDialogs.ShowTaskDialog(title, message, new[] { button1, button2 }, owner);
    }

    // The colour profile the security grid takes its header colour from.
    internal static class My
    {
        internal static class Profile
        {
            internal static Color AmountNeg => Color.Red;
        }
    }

    // The alert texts; its table is not in the source, so every text is empty.
    internal static class ResourceAlerts
    {
        internal static string GetString(string name) => "";
    }

    // Where the theoretical volatility curves are cached.
    internal static class TheoreticalsSideViewSettings
    {
        internal static string TheoreticalVolatilityCurvesCachePath => System.IO.Path.Combine(calneVo.brameDorFolders.rootFolder, "TheoreticalVolatilityCurves");
    }

    internal static class DateTimeFormats
    {
        internal const string DateTimeSeconds = "G";
    }

    public partial class Security
    {
        // A grid cell takes the security's value of its column's property.
        private static void UpdateCell(GridCell cell, Security security, Properties columnID, beeUI.GenericColumnTag tag)
        {
            if (security.PropertiesMap != null && security.PropertiesMap.TryGetValue(columnID, out var value))
                cell.Value = value();
        }

        private static void ApplyFontToGridRow(GridRow row, Security security, Font defaultFont)
        {
            if (defaultFont != null)
                row.CellStyles.Default.Font = defaultFont;
        }
    }
}

namespace galdaLio.Strategies
{
    // Name, text and priority attached to a grid column whose title autofits.
    internal static class AutofitTitleGridCell
    {
        private sealed class Entry { public string Name, Text; public int Priority; }
        private static readonly ConditionalWeakTable<GridColumn, Entry> entries = new ConditionalWeakTable<GridColumn, Entry>();

        internal static void SetName(GridColumn column, string name) => entries.GetOrCreateValue(column).Name = name;
        internal static void SetText(GridColumn column, string text) => entries.GetOrCreateValue(column).Text = text;
        internal static void SetPriority(GridColumn column, int priority) => entries.GetOrCreateValue(column).Priority = priority;
    }
}

namespace galdaLio.UI
{
    internal static class Strategy
    {
        // The numeric format of a percent column of the securities grid.
        internal static string GetGenericColumnTagStringFormat(Security.Properties property) => Resources.ColumnsHelper.PercentFormat;
    }
}

namespace galdaLio.Trades
{
    internal enum VolatilityType { ImpliedVolatility }

    // The value-type texts; its table is not in the source, so every text is empty.
    internal static class ValueTypeDescriptor
    {
        internal static class ValueTypes
        {
            internal static string Type => "";
        }
    }
}
