// Proxy wrappers the obfuscated files call and that no file holds: each does what its name and
// arguments say; the trailing char/int/short arguments are obfuscation and are ignored.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using calneVo;

namespace Trading.Helpers
{
    internal sealed partial class MarketDataFeed
    {
        internal static string LookupString(int id, char key1, int key2) => string.Empty;
        internal static string DecodeBytes(Encoding encoding, byte[] bytes, int index, int count, char key1, int key2) => encoding.GetString(bytes, index, count);
        internal static OrderStatus GetOrderStatus<T>(T order, int key1, int key2) where T : RealMarketOrder => order.Status;
        internal static bool IsOrderPending<T>(T order, int key1 = 0, char key2 = default) where T : RealMarketOrder => order.IsPending;
        /// <summary>Selector on key1^key2: 61 asks whether the control is usable (not disposed), otherwise whether it is disposed.</summary>
        internal static bool IsControlAvailable<T>(T control, char key1, char key2) where T : Control => (key1 ^ key2) == 61 ? !control.IsDisposed : control.IsDisposed;
        internal static void SetAccount<T, TU>(T account, TU accountString, int key1, int key2) where T : BrokerOrderParameters where TU : class => account.AccountString = accountString as string;
        internal static void ShowControl<T>(T control, int key1, char key2) where T : Control => control.Show();
    }

    internal sealed partial class ConfigLoader
    {
        internal static string DecodeString(object holder, int key1, int key2, int id) => string.Empty;
        internal static Logger GetLogger(int key1, char key2) => Logger.DFEvdalor;
        internal static SymbolSelection GetSymbolSelection<T>(T request, int key1, char key2) where T : OrderRequest => request.SymbolSelection;
        internal static void LogDebug<T, TU>(T logger, TU message, int key1, int key2) where T : Logger where TU : class => logger.Debug(message);
        internal static int PickBound(int value, int bound, char key1, char key2) => Math.Min(value, bound);
        internal static void ConfigureGridPanel<T>(T panel, bool value, char key1, int key2) where T : GridPanel => panel.ShowRowHeaders = value;
        internal static void SetColorSchemeStyle<T>(T panel, eDotNetBarStyle style, char key1, int key2) where T : PanelEx => panel.ColorSchemeStyle = style;
        internal static void SetExpandButtonType<T>(T grid, ExpandButtonType type, int key1, char key2) where T : SuperGridControl => grid.PrimaryGrid.ExpandButtonType = type;
    }

    internal sealed partial class BracketOrderForm
    {
        internal static CultureInfo GetCultureInfo(int key1, int key2) => CultureInfo.InvariantCulture;
        internal static Encoding GetTextEncoding(int key1, int key2) => Encoding.UTF8;
        internal static bool IsStringEqual<T, TU>(T first, TU second, int key1, int key2) where T : class where TU : class => string.Equals(first as string, second as string);
        /// <summary>The paper-trading-only message; its text is not in the source.</summary>
        internal static string GetPaperTradingMessage(int key1 = 0, int key2 = 0) => string.Empty;
        internal static string ReadFileText<T>(T path, char key1, char key2) where T : class => File.ReadAllText(path as string);
        internal static string ReplaceTextValue(string text, string oldValue, string newValue, char key1, char key2) => text.Replace(oldValue, newValue);
        internal static string ReplaceTextValue<T, TU, TV>(T text, TU oldValue, TV newValue, char key1, char key2) where T : class where TU : class where TV : class => (text as string).Replace(oldValue as string, newValue as string);
        internal static void SetColorSchemePart<T>(T color, eColorSchemePart part, int key1, int key2) where T : ColorEx => color.ColorSchemePart = part;
        internal static void SelectAllCells<T>(T panel, int key1, int key2) where T : GridPanel => panel.SelectAll();
    }

    internal sealed partial class QuoteSnapshot
    {
        internal static string DecodeString(int key1, int key2, int id, int key3) => string.Empty;
        internal static string FormatMessage<T, TU>(TU format, T arg, int key1, int key2) where TU : class => string.Format(format as string, arg);
        internal static string FormatMessage(string format, object arg, int key1, int key2) => string.Format(format, arg);
        internal static DateTime GetCurrentTime(char key1, char key2) => DateTime.Now;
        /// <summary>Selector on key1^key2: 112 focuses the control, otherwise it asks whether the control is being disposed.</summary>
        internal static bool IsControlActive<T>(T control, char key1, char key2) where T : Control => (key1 ^ key2) == 112 ? control.Focus() : control.Disposing;
        internal static Color GetThemeColor(char key1, int key2) => StyleManager.MetroColorGeneratorParameters.BaseColor;
        internal static object InvokeDelegate<T, TU>(T control, TU method, int key1, int key2) where T : Control where TU : Delegate => control.Invoke(method);
        internal static string[] ReadFileLines<T>(T path, int key1, char key2) where T : class => File.ReadAllLines(path as string);
        internal static void SetCanvasColor<T>(T panel, Color color, char key1, int key2) where T : PanelEx => panel.CanvasColor = color;
        internal static void SetExpandButtonType<T>(T panel, ExpandButtonType type, int key1, int key2) where T : GridPanel => panel.ExpandButtonType = type;
        internal static void ShowTaskDialog<T, TU, TV>(TU title, TV message, bool modal, T owner, int key1, char key2) where T : IWin32Window where TU : class where TV : class => beeUI.beeDialogs.ShowTaskMessage(title as string, message as string, modal, owner);
        internal static bool TestAndSetFlag(ThreadSafeBool flag, bool checkValue, bool newValue, int key1, int key2) => flag.TestAndSet(checkValue, newValue);
    }

    internal static partial class ValueHelpers
    {
        internal static string FormatText<T, TU, TV>(T format, TU arg0, TV arg1, char key1, char key2) where T : class => string.Format(format as string, arg0, arg1);
        internal static string FormatMessage<T0, T1, T2, T>(T format, T0 arg0, T1 arg1, T2 arg2, int key1, int key2) where T : class => string.Format(format as string, arg0, arg1, arg2);
        internal static double GetFilledAmount<T>(T order, char key1, int key2) where T : RealMarketOrder => order.FilledQuantity;
        internal static bool IsLongOrder<T>(T request, int key1, int key2) where T : OrderRequest => request.Side == Side.Buy || request.Side == Side.BuyIntraday || request.Side == Side.BuyOvernight || request.Side == Side.BuyToOpen || request.Side == Side.BuyToClose || request.Side == Side.BuyToCover;
        internal static bool IsNotANumber(double value, int key1, int key2) => double.IsNaN(value);
        internal static void LogFormatted<T0, T, TU>(T logger, T0 format, TU arg, char key1, int key2) where T : Logger where T0 : class => logger.ErrorFormat(format as string, arg);
        internal static void RegisterResourceResolver() { }
        internal static string ReplaceText<T>(T text, char oldChar, char newChar, int key1, int key2) where T : class => (text as string).Replace(oldChar, newChar);
        internal static int SendBytes<T>(T socket, byte[] bytes, int key1, char key2) where T : Socket => socket.Send(bytes);
        internal static void SetFilterLevel<T>(T panel, FilterLevel level, int key1, int key2) where T : GridPanel => panel.FilterLevel = level;
        internal static void SetGradientAngle<T>(T style, int angle, int key1, int key2) where T : ItemStyle => style.GradientAngle = angle;
        internal static void SetLingerEnabled(LingerOption option, bool enabled, int key1, int key2) => option.Enabled = enabled;
        internal static DialogResult ShowFormDialog<T>(T form, int key1, int key2) where T : Form => form.ShowDialog();
        internal static void SetFilterPopupCancel<T>(T args, bool cancel, int key1, int key2) where T : System.ComponentModel.CancelEventArgs => args.Cancel = cancel;
        internal static void SetFilterHelpCancel<T>(T args, bool cancel, int key1, int key2) where T : System.ComponentModel.CancelEventArgs => args.Cancel = cancel;
        /// <summary>Text from start to end, both included.</summary>
        internal static string SliceText(string text, int start, int end, int key1, char key2) => text.Substring(start, end - start + 1);
    }

    internal sealed partial class AccountTabsControl
    {
        internal static GridColumnHeader GetColumnHeader<T>(T panel, int key1, int key2) where T : GridPanel => panel.ColumnHeader;
        internal static byte[] GetEncodedBytes<T, TU>(T encoding, TU text, int key1, int key2) where T : Encoding where TU : class => encoding.GetBytes(text as string);
        internal static OrderRequest GetOrderResult<T>(T editor, int key1, char key2) where T : FrmGenericEditOrder => editor.Result;
        internal static GridPanel GetPrimaryGridPanel<T>(T grid, int key1, int key2) where T : SuperGridControl => grid.PrimaryGrid;
        internal static int IndexOfText<T>(T text, char value, int key1, char key2) where T : class => (text as string).IndexOf(value);
        internal static int IndexOfText(string text, char value, int key1, char key2) => text.IndexOf(value);
        internal static void SetLocation<T>(T control, Point location, int key1, int key2) where T : Control => control.Location = location;
        internal static void SetName<T, TU>(TU control, T name, int key1, char key2) where T : class where TU : Control => control.Name = name as string;
        internal static void SetTabIndex<T>(T control, int index, char key1, char key2) where T : Control => control.TabIndex = index;
        internal static void SetWatermark<T, TU>(T row, TU text, int key1, int key2) where T : GridGroupByRow where TU : class => row.WatermarkText = text as string;
        internal static int ShowTaskDialog<T0, T1, T2, T3, T4, T>(T0 title, T1 message, string[] buttons, T owner, T2 footerText, T3 iconPath, bool dontShowAgain, T4 footerSymbol, int key1, int key2) where T : IWin32Window where T0 : class where T1 : class where T2 : class where T3 : class where T4 : class
            => beeUI.beeDialogs.ShowTaskDialog(title as string, message as string, buttons, owner, footerText as string, iconPath as string, dontShowAgain, footerSymbol as string);
        internal static string SubstringFrom(string text, int start, int key1, int key2) => text.Substring(start);
    }

    internal sealed partial class InstrumentRecord
    {
        internal static void ApplyBackColor<T>(T control, Color color, char key1, int key2) where T : Control => control.BackColor = color;
        internal static void ApplyBorderStyle<T>(T style, eBorderType border, int key1, int key2) where T : ItemStyle => style.Border = border;
        internal static void ApplyGridPanelOptions<T>(T panel, bool value, char key1, int key2) where T : GridPanel => panel.ShowToolTips = value;
        internal static BrokerOrderParameters CloneOrderParameters<T>(T parameters, int key1, int key2) where T : BrokerOrderParameters => parameters?.CreateCopy();
        internal static string FormatMessage<T>(T format, object[] args, int key1, int key2) where T : class => string.Format(format as string, args);
        internal static ColorEx GetBorderColor<T>(T style, char key1, int key2) where T : ItemStyle => style.BorderColor;
        internal static void ApplyGridPanelHeaders<T>(T panel, bool value, char key1, int key2) where T : GridPanel => panel.ShowColumnHeader = value;
        internal static void ApplyTreeButton<T>(T container, bool value, char key1, int key2) where T : GridContainer => container.ShowTreeButton = value;
        internal static void ApplyFilterPopupCancel<T>(T args, bool cancel, char key1, char key2) where T : System.ComponentModel.CancelEventArgs => args.Cancel = cancel;
        internal static BracketOrderType GetBracketOrderType<T>(T order, char key1, int key2) where T : RealMarketOrder => order.BracketOrderType;
        internal static void LogError(Logger logger, Exception ex, char key1, int key2) => logger.Error(ex);
    }
}

namespace Evdalor.Controls
{
    public partial class CtlLogin
    {
        internal static Logger LogCache => Logger.DFEvdalor;
        /// <summary>True when the first time is not earlier than the second.</summary>
        internal static bool CompareDates(DateTime first, DateTime second, char key1, char key2) => first >= second;
        internal static int GetColorLuminance(Color color, char key1, int key2) => color.Luminance();
        internal static RealMarketOrder GetOrderById(Guid id, int key1, int key2) => RealMarketOrder.GetByID(id);
        internal static bool IsEmptyOrDirectory(string text, int key1 = 0, int key2 = 0) => string.IsNullOrEmpty(text);
        internal static bool IsEmptyOrDirectory<T>(T text, int key1, int key2) where T : class => string.IsNullOrEmpty(text as string);
        internal static bool IsLoginValid<T>(T control, char key1, char key2) where T : LoginControl => control.ValidateLoginParameters();

        /// <summary>
        /// Connects the socket to the Evdalor host. The host name is a hidden string; where it gives no
        /// text, the EvdalorHost application setting (default 127.0.0.1, this machine) is used.
        /// </summary>
        internal static void ConnectSocket(Socket socket, string host, int port, int key1, char key2)
        {
            if (string.IsNullOrEmpty(host))
                host = ConfigurationManager.AppSettings["EvdalorHost"] ?? "127.0.0.1";
            socket.Connect(host, port);
        }
    }
}
