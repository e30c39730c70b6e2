// More obfuscator helper calls of the SaxoBank feed's files that the tree does not hold, written
// from their callers in the classes they name; the trailing char/int arguments are obfuscation.
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using calneVo;
using zalneBex;

namespace App.Streaming
{
    using SymbolSelection = DataFeed.SymbolSelection;

    internal sealed partial class AccountDetailsControl
    {
        internal static RealMarketOrder FindOrder(Guid id, int keyA, char keyB)
        {
            return RealMarketOrder.GetByID(id);
        }

        internal static RealMarketOrder FindOrderById(Guid id, int keyA, char keyB)
        {
            return RealMarketOrder.GetByID(id);
        }

        internal static Guid GetUniqueId<T0>(T0 order, int keyA, char keyB) where T0 : RealMarketOrder
        {
            return order.ID;
        }

        internal static bool ReadFlag(BinaryReader br, int keyA, int keyB)
        {
            return br.ReadBoolean();
        }

        internal static void SetSelectionOption(SymbolSelectionWindow window, bool value, char keyA, int keyB)
        {
            // Keys 82 set multiple selection, 580 (any other) show only the predefined symbols.
            if ((keyA ^ keyB) == 82)
                window.SupportMultiple = value;
            else
                window.ShowOnlyPredefined = value;
        }

        internal static void SetSymbolDescription<T0, T1>(T0 symbol, T1 text, int keyA, int keyB) where T0 : SymbolSelection where T1 : class
        {
            symbol.Name = text as string;
        }

        internal static bool GetInvokeRequired<T0>(T0 control, int keyA, char keyB) where T0 : Control
        {
            return control.InvokeRequired;
        }
    }

    internal sealed partial class BalanceDetailsControl
    {
        internal sealed partial class LegDepthState
        {
            public string legName;
            public MultiLegMarketDepth depth;
        }

        internal static void BeginGridUpdate<T0>(T0 panel, char keyA, int keyB) where T0 : GridPanel
        {
            panel.Rows.Clear();
        }

        internal static Array GetEnumValues<T0>(T0 type, char keyA, int keyB) where T0 : Type
        {
            return Enum.GetValues(type);
        }

        internal static object GetIdentifier(MultiLegSymbol symbol, char keyA, char keyB)
        {
            return symbol.Identifier;
        }

        internal static OrderStatus GetOrderStatus<T0>(T0 order, int keyA, int keyB) where T0 : RealMarketOrder
        {
            return order.Status;
        }

        internal static void SetOrderStatus<T0>(T0 order, OrderStatus status, char keyA, int keyB) where T0 : RealMarketOrder
        {
            order.Status = status;
        }

        internal static int GetStringLength<T0>(T0 text, int keyA, int keyB) where T0 : class
        {
            return (text as string).Length;
        }

        internal static bool HasUserPermission(UserPermissions permission, int keyA, int keyB)
        {
            return UserInfo.HasPermission(permission);
        }
    }

    internal sealed partial class BracketOrderPanel
    {
        internal static string GetSymbolName(SymbolSelection symbol, int keyA, int keyB)
        {
            return symbol.Name;
        }

        internal static void SetRejectedReason<T0, T1>(T1 order, T0 reason, int keyA, int keyB) where T0 : class where T1 : RealMarketOrder
        {
            order.RejectedReason = reason as string;
        }

        internal static string TrimToString<T0>(T0 text, int keyA, char keyB) where T0 : class
        {
            return (text as string).Trim();
        }

        internal static bool TryGetSymbol<T0>(T0 currency, ref string symbol, int keyA, int keyB) where T0 : class
        {
            string code = currency as string;
            if (string.IsNullOrEmpty(code))
                return false;
            symbol = code;
            return true;
        }
    }

    internal sealed partial class MarginOverviewPanel
    {
        internal static IFormatProvider ResolveCulture(char keyA, char keyB)
        {
            return System.Globalization.CultureInfo.InvariantCulture;
        }

        internal static string GetExceptionMessage<T0>(T0 exception, int keyA, int keyB) where T0 : Exception
        {
            return exception.Message;
        }

        internal static bool IsControlDisposing<T0>(T0 control, int keyA, int keyB) where T0 : Control
        {
            return control.Disposing || control.IsDisposed;
        }

        internal static void SetShowTreeButtons<T0>(T0 panel, bool value, int keyA, int keyB) where T0 : GridPanel
        {
            panel.ShowTreeButtons = value;
        }

        internal static BrokerOrderParameters CopyBrokerParameters(BrokerOrderParameters parameters, char keyA, char keyB)
        {
            return parameters == null ? null : parameters.CreateCopy();
        }
    }

    internal sealed partial class TradeRecord
    {
        internal static BracketOrderType GetBracketOrderType<T0>(T0 order, int keyA, int keyB) where T0 : RealMarketOrder
        {
            return order.BracketOrderType;
        }

        internal static object GetGridElementTag<T0>(T0 element, int keyA, int keyB) where T0 : GridElement
        {
            return element is GridRow row ? row.Tag : null;
        }
    }

    internal sealed partial class ControlFinder
    {
        internal static void LogMessage<T0, T1>(T0 logger, T1 message, int keyA, int keyB) where T0 : Logger
        {
            logger.Error(message);
        }

        internal static GridPanel Ⴄ<T0>(T0 grid, int keyA, int keyB) where T0 : SuperGridControl
        {
            return grid.PrimaryGrid;
        }
    }
}
