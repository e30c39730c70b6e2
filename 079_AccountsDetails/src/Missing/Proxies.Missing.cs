// Obfuscator proxy calls of the OblaRel feed and its account views that the tree does not hold
// (and the two fields of the import's folder step), written from their callers in the classes the
// calls name: each does what its name and arguments say; the trailing char/int arguments are
// obfuscation and are ignored. Proxies whose one name stands for several different members at its
// call sites are not written.
using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors.DateTimeAdv;
using XRemoting.Data;
using XRemoting.Flow;
using XRemoting.Series;

namespace AccountsDetails
{
    internal sealed partial class NamedEntry
    {
        internal static DateTime AddMonthsToDate(ref DateTime date, int months, int keyA, int keyB)
        {
            return date.AddMonths(months);
        }

        internal static Delegate CombineHandlers<T0, T1>(T0 first, T1 second, char keyA, char keyB) where T0 : Delegate where T1 : Delegate
        {
            return Delegate.Combine(first, second);
        }

        internal static object ExecuteDataReader<T0>(T0 command, int keyA, int keyB) where T0 : DbCommand
        {
            return command.ExecuteReader();
        }

        internal static string FormatLookupKey<T0, T1>(T1 format, T0 argument, int keyA, int keyB) where T1 : class
        {
            return string.Format(format as string, argument);
        }

        internal static Color GetCanvasColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, int keyA, char keyB)
        {
            return parameters.CanvasColor;
        }

        internal static double MinValue(double first, double second, int keyA, int keyB)
        {
            return Math.Min(first, second);
        }

        internal static bool IsOrderChanged<T0, T1>(BrokerOrderParameters first, BrokerOrderParameters second, int keyA, char keyB)
        {
            return first != second;
        }

        internal static bool ValidateLogin<T0>(T0 control, int keyA, char keyB) where T0 : LoginControl
        {
            return control.ValidateLoginParameters();
        }

        internal static void SetOrderRequest<T0, T1>(T1 order, T0 request, char keyA, char keyB) where T0 : OrderRequest where T1 : SingleRealMarketOrder
        {
            order.Request = request;
        }
    }

    internal sealed partial class BalanceGridControl
    {
        internal static bool AreSymbolSelectionsEqual<T0, T1>(SymbolSelection first, SymbolSelection second, char keyA, int keyB)
        {
            return first == second;
        }

        internal static string PadLeftText<T0>(string text, int width, char padding, char keyA, int keyB)
        {
            return text.PadLeft(width, padding);
        }

        internal static TypeCode GetTypeCodeOf<T0>(Type type, int keyA, char keyB)
        {
            return Type.GetTypeCode(type);
        }

        internal static void SetElementVisible<T0>(T0 element, bool visible, char keyA, int keyB) where T0 : GridElement
        {
            element.Visible = visible;
        }

        internal static System.Reflection.Assembly GetStartupAssembly(int keyA, int keyB)
        {
            return System.Reflection.Assembly.GetEntryAssembly();
        }

        internal static double GetBarClose<T0>(T0 bar, int keyA, int keyB) where T0 : BarInterface
        {
            return bar.Close;
        }

        internal static void SetBarTickCount<T0>(T0 bar, long tickCount, int keyA, int keyB) where T0 : BarInterface
        {
            bar.TickCount = tickCount;
        }

        internal static void SetColorSchemeStyle<T0>(T0 panel, eDotNetBarStyle style, int keyA, int keyB) where T0 : PanelEx
        {
            panel.ColorSchemeStyle = style;
        }
    }

    internal sealed partial class SymbolSelectionControl
    {
        internal static bool ChartSelectionsEqual<T0, T1>(ChartSelection first, ChartSelection second, int keyA, int keyB)
        {
            return first == second;
        }

        internal static string GetCashAccountAlias(CashAccount account, int keyA, int keyB)
        {
            return account.Alias;
        }

        internal static UserStateManager GetUserStateManager(char keyA, int keyB)
        {
            return XRemoting.Session.UserStateManager;
        }

        internal static void RunAction<T0>(Action action, char keyA, int keyB)
        {
            action();
        }

        internal static void SetDateTimeValue<T0>(T0 picker, DateTime value, char keyA, int keyB) where T0 : DateTimeInput
        {
            picker.Value = value;
        }

        internal static void SetDisabledBackColor<T0>(T0 panel, Color color, int keyA, char keyB) where T0 : PanelEx
        {
            panel.DisabledBackColor = color;
        }

        internal static void SetGroupRowHeaderVisibility<T0>(T0 panel, RowHeaderVisibility visibility, int keyA, char keyB) where T0 : GridPanel
        {
            panel.GroupRowHeaderVisibility = visibility;
        }

        internal static void SetNoRowsText<T0, T1>(T1 panel, T0 text, char keyA, int keyB) where T1 : GridPanel where T0 : class
        {
            panel.NoRowsText = text as string;
        }

        internal static void SetVirtualRowCount<T0>(T0 panel, int count, int keyA, int keyB) where T0 : GridPanel
        {
            panel.VirtualRowCount = count;
        }

        internal static void SetSeriesInterpolated<T0>(T0 parameters, bool interpolated, int keyA, int keyB) where T0 : AdditionalSubscriptionParameters
        {
            parameters.SeriesInterpolated = interpolated;
        }
    }

    internal sealed partial class ProgressForm
    {
        internal static bool AreOrdersEqual<T0, T1>(BrokerOrderParameters first, BrokerOrderParameters second, int keyA, int keyB)
        {
            return first == second;
        }

        internal static SelectedElementCollection GetSelectedRows<T0>(T0 panel, int keyA, int keyB) where T0 : GridPanel
        {
            return panel.GetSelectedRows();
        }

        internal static void SetMaxTradeExecutionsTicks<T0>(T0 parameters, int ticks, int keyA, char keyB) where T0 : AdditionalSubscriptionParameters
        {
            parameters.MaxTradeExecutionsTicks = ticks;
        }

        internal static string FormatText<T0, T1, T2>(T0 format, T1 first, T2 second, int keyA, int keyB) where T0 : class
        {
            return string.Format(format as string, first, second);
        }

        internal static string GetTradingClass<T0>(T0 element, int keyA, char keyB) where T0 : OptionChainElement
        {
            return element.TradingClass;
        }
    }

    internal sealed partial class LoginPanel
    {
        /// <summary>
        /// (keyA XOR keyB) 50: the file exists (the import's and the grid's file paths), else the text is
        /// null or empty (49 at every other call).
        /// </summary>
        internal static bool HasValueOrFile<T0>(string value, char keyA, char keyB)
        {
            if ((keyA ^ keyB) == 50)
                return System.IO.File.Exists(value);
            return string.IsNullOrEmpty(value);
        }

        internal static bool HasValueOrFile(string value, char keyA, char keyB)
        {
            return HasValueOrFile<string>(value, keyA, keyB);
        }

        internal static double GetFieldAsDouble(Field field, int keyA, int keyB)
        {
            return field.GetAsDouble();
        }

        internal static double RoundValue(double value, int digits, char keyA, int keyB)
        {
            return Math.Round(value, digits);
        }

        internal static void InvokeSubscriptionCompleted(OnSubscriptionCompletedDelegate handler, SymbolSelection selection, SubscriptionConnectionResult result, char keyA, int keyB)
        {
            handler(selection, result);
        }

        internal static bool HasEnumFlag<T0, T1>(T0 flags, T1 flag, int keyA, int keyB) where T0 : Enum where T1 : Enum
        {
            return flags.HasFlag(flag);
        }

        internal static void LogError<T0, T1>(T1 logger, T0 exception, int keyA, int keyB) where T0 : Exception where T1 : zalneBex.Logger
        {
            logger.Error(exception);
        }
    }

    internal sealed partial class AccountTabsControl
    {
        internal static Guid CreateNewGuid(int keyA, int keyB)
        {
            return Guid.NewGuid();
        }

        internal static void DisposeTimer<T0>(System.Threading.Timer timer, char keyA, char keyB)
        {
            timer.Dispose();
        }

        internal static string ReplaceText(string text, string oldValue, string newValue, char keyA, char keyB)
        {
            return text.Replace(oldValue, newValue);
        }

        internal static object GetDefaultCredential(int keyA, int keyB)
        {
            return System.Net.CredentialCache.DefaultCredentials;
        }

        internal static void SetBarDate<T0>(T0 bar, DateTime date, int keyA, char keyB) where T0 : BarInterface
        {
            bar.Date = date;
        }

        internal static void SetBarLow<T0>(T0 bar, double low, char keyA, char keyB) where T0 : BarInterface
        {
            bar.Low = low;
        }
    }

    internal sealed partial class ChartMarketOrderPanel
    {
        internal static float AbsoluteValue(float value, int keyA, int keyB)
        {
            return Math.Abs(value);
        }

        internal static System.Net.IWebProxy GetDefaultProxy(char keyA, char keyB)
        {
            return System.Net.WebRequest.DefaultWebProxy;
        }

        internal static Cursor GetHandCursor(int keyA, int keyB)
        {
            return Cursors.Hand;
        }

        internal static string GetServerError<T0>(T0 bag, int keyA, int keyB) where T0 : LoginBag
        {
            return bag.ServerError;
        }

        internal static string TrimText(string text, char keyA, int keyB)
        {
            return text.Trim();
        }

        internal static string TrimText<T0>(string text, char keyA, int keyB)
        {
            return text.Trim();
        }

        internal static void SetOrderSymbol<T0, T1>(T0 order, T1 symbol, int keyA, int keyB) where T0 : SingleRealMarketOrder where T1 : SymbolSelection
        {
            order.Symbol = symbol;
        }

        internal static bool TryParseInt<T0>(string text, ref int value, int keyA, int keyB)
        {
            return int.TryParse(text, out value);
        }

        internal static SymbolSelection GetTickSymbol(DataFeed.Tick tick, int keyA, int keyB)
        {
            return tick.SymbolSelection;
        }
    }

    internal sealed partial class StrategyParametersForm
    {
        internal static DateTime GetCurrentTime(int keyA, char keyB)
        {
            return DateTime.Now;
        }

        internal static void SetDialogResult(Form form, DialogResult result, int keyA, char keyB)
        {
            form.DialogResult = result;
        }

        internal static System.Collections.ObjectModel.ReadOnlyCollection<Field> GetFields(XRemoting.Data.Message message, char keyA, int keyB)
        {
            return message.Fields;
        }

        internal static double GetFrameVolume<T0>(T0 frame, int keyA, int keyB) where T0 : Frame
        {
            return frame.Volume;
        }

        internal static OrderStatus GetOrderStatus(RealMarketOrder order, char keyA, int keyB)
        {
            return order.Status;
        }

        internal static int GetSecondCharacterPosition<T0>(T0 bag, int keyA, char keyB) where T0 : LoginBag
        {
            return bag.SecondCharacterPosition;
        }

        internal static Subscription SubscribeToQueue<T0, T1>(SubscriptionType type, SubscribeUpdateModes updateMode, T0 queue, T1 filter, int keyA, int keyB) where T0 : MessageQueue where T1 : OrdersFilter
        {
            return XRemoting.Session.SubscribeInfo(type, updateMode, queue, filter);
        }
    }

    internal sealed partial class SymbolSelectionForm
    {
        internal static DateTime GetBarDate<T0>(T0 bar, char keyA, int keyB) where T0 : BarInterface
        {
            return bar.Date;
        }

        internal static string GetBondAccountId(BondAccount account, int keyA, int keyB)
        {
            return account.Id;
        }

        internal static double GetFilledQuantity(RealMarketOrder order, int keyA, int keyB)
        {
            return order.FilledQuantity;
        }

        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroColorParameters(int keyA, int keyB)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }

        internal static string GetTriggerId(SingleRealMarketOrder order, char keyA, int keyB)
        {
            return order.TriggerID;
        }

        // The feed's trading permission: the user's licence decides.
        internal static bool HasUserPermission(calneVo.UserPermissions permission, char keyA, int keyB)
        {
            return calneVo.UserInfo.HasPermission(permission);
        }

        internal static void LoginSession<T0>(T0 bag, int keyA, int keyB) where T0 : LoginBag
        {
            XRemoting.Session.Login(bag);
        }

        internal static void SetCashAccount(BrokerOrderParameters parameters, string id, string name, char keyA, int keyB)
        {
            parameters.SetZenvirelCashAccount(id, name);
        }

        internal static void SetSeriesType<T0>(T0 parameters, SeriesType type, char keyA, int keyB) where T0 : AdditionalSubscriptionParameters
        {
            parameters.SerieType = type;
        }

        internal static void SetParameterType<T0>(T0 parameter, System.Data.DbType type, char keyA, char keyB) where T0 : DbParameter
        {
            parameter.DbType = type;
        }

        internal static void SetCheckedState<T0>(T0 checkBox, bool value, int keyA, int keyB) where T0 : CheckBoxX
        {
            checkBox.Checked = value;
        }
    }

    internal sealed partial class FileImporter
    {
        // The folder import's state its steps read (FileImporter.Nested.cs): the importer and the folder.
        private sealed partial class ParseOptions
        {
            internal FileImporter Owner;
            internal string Key;
        }
    }

    internal sealed partial class FeedHelpers
    {
        internal static void InvokeHandler<T0, T1, T2>(EventHandler handler, object sender, EventArgs e, int keyA, int keyB)
        {
            handler(sender, e);
        }
    }
}

namespace OblaRel
{
    internal sealed partial class frmMIFID2
    {
        internal static GridPanel GetPrimaryGrid<T0>(T0 grid, char keyA, int keyB) where T0 : SuperGridControl
        {
            return grid.PrimaryGrid;
        }

        internal static bool IsHandleCreatedFor<T0>(T0 control, char keyA, char keyB) where T0 : Control
        {
            return control.IsHandleCreated;
        }

        internal static void AddToTable<T0, T1>(T0 controls, T1 control, int column, int row, int keyA, int keyB) where T0 : TableLayoutControlCollection where T1 : Control
        {
            controls.Add(control, column, row);
        }

        internal static string GetDossierKey(Dossier dossier, char keyA, int keyB)
        {
            return dossier.Id;
        }

        internal static XRemoting.LoginMode GetLoginMode<T0>(T0 bag, char keyA, char keyB) where T0 : LoginBag
        {
            return bag.LoginMode;
        }

        internal static void PrepareOrder(OrderManager manager, Order order, char keyA, int keyB)
        {
            manager.PrepareInsertOrder(order);
        }

        internal static void SetDateFrom<T0>(T0 filter, DateTime dateFrom, int keyA, char keyB) where T0 : OrdersFilter
        {
            filter.DateFrom = dateFrom;
        }

        internal static void SetFilledQuantity<T0>(T0 order, double quantity, int keyA, int keyB) where T0 : RealMarketOrder
        {
            order.FilledQuantity = quantity;
        }
    }
}

namespace OblaRel.Properties
{
    internal static partial class Resources
    {
        private static System.Resources.ResourceManager resourceManager;

        // The feed's own string resources; its .resx is not in the source, so an empty set stands
        // under its name and each string reads as null.
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new System.Resources.ResourceManager("OblaRel.Properties.Resources", typeof(Resources).Assembly);
                return resourceManager;
            }
        }

        internal static string BUTTON_CANCEL_FORMAT => ResourceManager.GetString(nameof(BUTTON_CANCEL_FORMAT));
        internal static string BUTTON_SEND_FORMAT => ResourceManager.GetString(nameof(BUTTON_SEND_FORMAT));
        internal static string DERIVATIVE_OPTIONS_MARKET => ResourceManager.GetString(nameof(DERIVATIVE_OPTIONS_MARKET));
        internal static string MSG_ACCOUNT_NOT_FOUND => ResourceManager.GetString(nameof(MSG_ACCOUNT_NOT_FOUND));
        internal static string MSG_CANT_RETRIEVE_EXTRACT_ORDER_FOR_FIX_DF => ResourceManager.GetString(nameof(MSG_CANT_RETRIEVE_EXTRACT_ORDER_FOR_FIX_DF));
        internal static string MSG_CASH_ACCOUNT_NOT_FOUND => ResourceManager.GetString(nameof(MSG_CASH_ACCOUNT_NOT_FOUND));
        internal static string MSG_DERIVATE_ACCOUNT_NOT_FOUND => ResourceManager.GetString(nameof(MSG_DERIVATE_ACCOUNT_NOT_FOUND));
        internal static string MSG_DF_ZENVIREL_ORDER_TRIGGERID => ResourceManager.GetString(nameof(MSG_DF_ZENVIREL_ORDER_TRIGGERID));
        internal static string MSG_DONT_SHOW_AGAIN => ResourceManager.GetString(nameof(MSG_DONT_SHOW_AGAIN));
        internal static string MSG_DOSSIER_NOT_FOUND => ResourceManager.GetString(nameof(MSG_DOSSIER_NOT_FOUND));
        internal static string MSG_INVALID_MARKETORDER => ResourceManager.GetString(nameof(MSG_INVALID_MARKETORDER));
        internal static string MSG_INVALID_SYMBOL => ResourceManager.GetString(nameof(MSG_INVALID_SYMBOL));
        internal static string MSG_MIFID_SERVICE_NOT_FOUND => ResourceManager.GetString(nameof(MSG_MIFID_SERVICE_NOT_FOUND));
        internal static string PRODUCT_FIRSTCALL => ResourceManager.GetString(nameof(PRODUCT_FIRSTCALL));
        internal static string PRODUCT_SECONDCALL => ResourceManager.GetString(nameof(PRODUCT_SECONDCALL));
        internal static string PRODUCT_VCALL => ResourceManager.GetString(nameof(PRODUCT_VCALL));
        internal static string SECONDARY => ResourceManager.GetString(nameof(SECONDARY));

        internal static double AbsoluteDouble(double value, int keyA, char keyB)
        {
            return Math.Abs(value);
        }

        internal static double AbsoluteValue(double value, int keyA, char keyB)
        {
            return Math.Abs(value);
        }

        internal static double GetAbsoluteValue(double value, int keyA, char keyB)
        {
            return Math.Abs(value);
        }

        internal static Type GetObjectType<T0>(T0 value, int keyA, int keyB)
        {
            return value.GetType();
        }

        internal static System.Net.IWebProxy GetSessionProxy(int keyA, int keyB)
        {
            return XRemoting.Session.Proxy;
        }

        internal static ItemStyle GetStyle<T0>(T0 panel, int keyA, char keyB) where T0 : PanelEx
        {
            return panel.Style;
        }

        internal static void SetCanvasColor<T0>(T0 panel, Color color, int keyA, int keyB) where T0 : PanelEx
        {
            panel.CanvasColor = color;
        }

        internal static bool MatchText(string first, string second, int keyA, int keyB)
        {
            return string.Equals(first, second);
        }

        internal static bool MatchText<T0, T1>(string first, string second, int keyA, int keyB)
        {
            return string.Equals(first, second);
        }

        internal static bool TextEquals<T0, T1>(string first, string second, int keyA, int keyB)
        {
            return string.Equals(first, second);
        }

        internal static void SetParameterValue<T0, T1>(T1 parameter, T0 value, int keyA, int keyB) where T1 : DbParameter
        {
            parameter.Value = value;
        }

        internal static void SetRequestSide<T0>(T0 order, Side side, char keyA, int keyB) where T0 : RealMarketOrder
        {
            order.RequestSide = side;
        }

        internal static void SetLoginPin<T0, T1>(T0 bag, T1 pin, int keyA, int keyB) where T0 : LoginBag where T1 : class
        {
            bag.Pin = pin as string;
        }

        internal static string GetAccountAlias(BondAccount account, char keyA, int keyB)
        {
            return account.Alias;
        }
    }
}
