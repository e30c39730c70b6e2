/*
 * Static helpers that each forward one step to the object passed in: they set a grid panel or
 * control property, read a style or grid row through a cast, dispose a component, upgrade
 * settings, start a reader, check a permission or flag, or write a log entry. Three of them pick
 * which contract field or logger method to use from the XOR of two key arguments minus a fixed
 * offset. The helpers share no state, so they can be called in any order.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IBApi;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// Blocks the calling thread for the whole delay, so calling this on the UI thread freezes
        /// the panel until it returns.
        /// </summary>
        internal static void SleepFor(int milliseconds, char keyA, int keyB)
        {
            Thread.Sleep(milliseconds);
        }

        internal static void SetExpandButtonType<T0>(T0 panel, ExpandButtonType type, char keyA, short keyB) where T0 : GridPanel
        {
            panel.ExpandButtonType = type;
        }

        internal static void SetSelectionGranularity<T0>(T0 panel, SelectionGranularity granularity, short keyA, char keyB) where T0 : GridPanel
        {
            panel.SelectionGranularity = granularity;
        }

        internal static void SetFilterMatchType<T0>(T0 panel, FilterMatchType matchType, int keyA, short keyB) where T0 : GridPanel
        {
            panel.FilterMatchType = matchType;
        }

        /// <summary>
        /// The as cast gives null rather than throwing when the panel's Style is not an ItemStyle,
        /// so callers must check for null.
        /// </summary>
        internal static DevComponents.DotNetBar.ItemStyle GetPanelItemStyle<T0>(T0 panel, int keyA, int keyB) where T0 : DevComponents.DotNetBar.PanelEx
        {
            return panel.Style as DevComponents.DotNetBar.ItemStyle;
        }

        /// <summary>
        /// Returns null when the event's row is a plain row rather than a GridContainer.
        /// </summary>
        internal static GridContainer GetGridContainer<T0>(T0 args, char keyA, int keyB) where T0 : GridRowEventArgs
        {
            return args.GridRow as GridContainer;
        }

        internal static void SetAccessibleRole<T0>(T0 control, AccessibleRole role, int keyA, short keyB) where T0 : Control
        {
            control.AccessibleRole = role;
        }

        /// <summary>
        /// The field is chosen by (key ^ selector) - 45: for example, an XOR of 46 gives 1 and
        /// returns Currency. Any result outside 0 to 2 returns null instead of throwing.
        /// </summary>
        internal static string GetContractText<T0>(T0 contract, int selector, char key) where T0 : Contract
        {
            switch ((key ^ selector) - 45)
            {
                case 0:
                    return contract.ComboLegsDescription;
                case 1:
                    return contract.Currency;
                case 2:
                    return contract.Exchange;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The target is chosen by (selector ^ key) - 117: for example, an XOR of 119 gives 2 and
        /// sets Symbol. Any other result leaves the contract unchanged. The cast throws
        /// InvalidCastException if value is not a string.
        /// </summary>
        internal static void AssignSymbolFields<T0, T1>(T0 contract, T1 value, short selector, char key) where T0 : Contract where T1 : class
        {
            switch ((selector ^ key) - 117)
            {
                case 0:
                    contract.LocalSymbol = (string)(object)value;
                    break;
                case 1:
                    contract.SecId = (string)(object)value;
                    break;
                case 2:
                    contract.Symbol = (string)(object)value;
                    break;
            }
        }

        internal static void DisposeComponent<T0>(T0 component, short keyA, short keyB) where T0 : Component
        {
            component.Dispose();
        }

        /// <summary>
        /// An XOR of 85 logs at debug level and 86 logs as an error; any other result writes
        /// nothing.
        /// </summary>
        internal static void LogMessage<T0, T1, T2>(T0 logger, T2 format, T1 argument, char key, char selector) where T0 : Logger where T2 : class
        {
            switch ((selector ^ key) - 85)
            {
                case 0:
                    logger.DebugFormat((string)(object)format, argument);
                    break;
                case 1:
                    logger.ErrorFormat((string)(object)format, argument);
                    break;
            }
        }

        /// <summary>
        /// Unlike LogMessage, this always writes an error entry and passes two format arguments.
        /// </summary>
        internal static void LogError<T0, T1, T2, T3>(T2 logger, T3 format, T0 first, T1 second, char keyA, char keyB) where T2 : Logger where T3 : class
        {
            logger.ErrorFormat((string)(object)format, first, second);
        }

        internal static void UpgradeSettings<T0>(T0 settings, char keyA, short keyB) where T0 : ApplicationSettingsBase
        {
            settings.Upgrade();
        }

        internal static bool CheckPermission(UserPermissions permission, int keyA, int keyB)
        {
            return UserInfo.HasPermission(permission);
        }

        internal static void StartReader<T0>(T0 reader, int keyA, char keyB) where T0 : EReader
        {
            reader.Start();
        }

        /// <summary>
        /// Returns true for any loopback address, IPv4 or IPv6.
        /// </summary>
        internal static bool IsLoopbackAddress<T0>(T0 address, char keyA, short keyB) where T0 : IPAddress
        {
            return IPAddress.IsLoopback(address);
        }

        /// <summary>
        /// Enum.HasFlag throws ArgumentException when flag is a different enum type from value.
        /// </summary>
        internal static bool HasEnumFlag<T0, T1>(T0 value, T1 flag, char keyA, int keyB) where T0 : Enum where T1 : Enum
        {
            return value.HasFlag(flag);
        }

        internal static void SetSymbolSelection<T0, T1>(T0 request, T1 selection, int keyA, char keyB) where T0 : OrderRequest where T1 : SymbolSelection
        {
            request.SymbolSelection = selection;
        }
    }
}
