// Missing proxy wrappers and resource getters called by the book controls, the order ticket and the account tabs: each proxy
// does what its name says and its trailing keys are ignored; key-switched ones that no call pins do nothing; colour pickers
// and resource texts whose tables are not in the source give no colour and no text.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using zalneBex;

namespace App.Trading
{
    internal sealed partial class OrderAmountRequest
    {
        internal static void InitializeControl<T0>(T0 control, int key, int check) where T0 : Control =>
            StyleManager.UpdateAmbientColors(control);
    }

    /// <summary>ResolveColor: the colour table is not in the source; the keys can't be pinned to colours.</summary>
    internal sealed partial class ScopeMarkerAttribute
    {
        internal static Color ResolveColor(char key, int check) => Color.Empty;

        internal static string GetSymbolLabel<T0>(T0 selection, char key, char check) where T0 : SymbolSelection => selection.Symbol;

        internal static double RoundToTick(double value, double tick, char key, char check) => value.RoundTick(tick);
    }

    internal sealed partial class StringResolver
    {
        internal static void AttachInputHandler<T0>(T0 input, EventHandler handler, int key, char check) where T0 : NumericInputBase =>
            input.ValueChanged += handler;

        internal static Color GetGreenColor(char key, char check) => Color.Green;
    }

    internal sealed partial class TradingSessionSelection
    {
        internal static void SetAutoIncrement<T0>(T0 input, bool value, int key, int check) where T0 : beeUI.beeDoubleInput => input.AutoSetIncrement = value;

        internal static void SetAutoDisplayFormat<T0>(T0 input, bool value, int key, int check) where T0 : beeUI.beeDoubleInput => input.AutoSetDisplayFormat = value;
    }

    /// <summary>PickStatusColor: its colour table is not in the source; the keys can't be pinned to colours.</summary>
    internal sealed partial class LoginPanel
    {
        internal static Color PickStatusColor(int key, int check) => Color.Empty;
    }

    /// <summary>PickStatusColor: its colour table is not in the source; the keys can't be pinned to colours.</summary>
    internal sealed partial class PortfolioBook
    {
        internal static Color PickStatusColor(int key, int check) => Color.Empty;
    }

    /// <summary>GetDefaultColor: its colour table is not in the source; the keys can't be pinned to colours.</summary>
    internal sealed partial class OptionChainForm
    {
        internal static Color GetDefaultColor(int key, char check) => Color.Empty;
    }

    internal sealed partial class HistoryParametersControl
    {
        internal static void ResetVisualInput<T0>(T0 control, char key, char check) where T0 : VisualControlBase => control.ResetInputPosition();
    }

    internal sealed partial class ChartOrderPanel
    {
        internal static MetroColorGeneratorParameters GetMetroColorParameters(int key, int check) => StyleManager.MetroColorGeneratorParameters;
    }

    internal sealed partial class ControlHelper
    {
        internal static void AddSelectedIndexChangedHandler<T0, T1>(T1 combo, T0 handler, int key, char check) where T0 : Delegate where T1 : ComboBox =>
            combo.SelectedIndexChanged += (EventHandler)(object)handler;
    }

    internal sealed partial class HistoryParametersControl
    {
        internal static void AddCheckedChangedHandler<T0, T1>(T1 check, T0 handler, int key, int salt) where T0 : Delegate where T1 : DevComponents.DotNetBar.Controls.CheckBoxX =>
            check.CheckedChanged += (EventHandler)(object)handler;

        /// <summary>GetDefaultColor: its colour table is not in the source; the keys can't be pinned to colours.</summary>
        internal static Color GetDefaultColor(int key, char check) => Color.Empty;

        internal static string GetSymbolName(SymbolSelection selection, int key, char check) => selection?.Name;

        internal static string NormalizeString<T0>(T0 text, int key, int check) where T0 : class => (text as string).Normalize();
    }

    internal sealed partial class KeyValueGridControl
    {
        internal static void AddItemClickHandler<T0, T1>(T1 item, T0 handler, char key, char check) where T0 : Delegate where T1 : ToolStripItem =>
            item.Click += (EventHandler)(object)handler;

        internal static bool ChangeTimer(System.Threading.Timer timer, int dueTime, int period, char key, int check) => timer.Change(dueTime, period);

        internal static double GetAskValue(Tick tick, char key, char check) => tick.AskPrice;

        internal static SymbolSelection GetOrderSymbol(SingleRealMarketOrder order, char key, int check) => order.Symbol;

        internal static object GetTimeAndSalesOf<T0>(T0 symbol, int key, int check) where T0 : SymbolSelection => TimeAndSalesCollection.GetTimeAndSales(symbol);

        internal static bool PlaceOrderDefault<T0, T1>(T1 sender, T0 request, double limitPrice, char key, int check) where T0 : OrderRequest =>
            CtlBaseBook.Default_OnPlaceOrder(sender, request, limitPrice);

        internal static bool PostWindowMessage(HandleRef window, uint message, IntPtr wParam, IntPtr lParam, char key, char check) =>
            beeUI.UIExtensions.PostMessage(window, message, wParam, lParam);

        internal static void SetCurrentPrice<T0>(T0 input, double price, char key, int check) where T0 : TextBoxPriceControl => input.CurrentValue = price;

        internal static void SetupPriceSymbol<T0, T1>(T0 input, T1 symbol, double value, char key, char check) where T0 : TextBoxPriceControl where T1 : SymbolSelection => input.SetupSymbol(symbol, value);
    }

    internal sealed partial class LoginPanel
    {
        internal static string GetCurrencySymbol<T0>(T0 symbol, int key, int check) where T0 : SymbolSelection => symbol.CurrencySymbol;

        internal static SymbolSelection GetSymbolSelection(OrderRequest request, int key, int check) => request.SymbolSelection;

        internal static void SetRowHeight<T0>(T0 header, int height, int key, int check) where T0 : GridColumnHeader => header.RowHeight = height;

        internal static void SetValueChangedTrigger<T0>(T0 input, eTriggerType trigger, int key, int check) where T0 : NumericInputBase => input.ValueChangedTrigger = trigger;

        internal static Form ShowTaskForm<T0, T1, T2>(T0 title, T2 message, bool modal, T1 owner, int key, int check)
            where T0 : class where T1 : IWin32Window where T2 : class => beeUI.beeDialogs.ShowTaskMessage(title as string, message as string, modal, owner);

        internal static bool TestAndSetFlag<T0>(T0 flag, bool checkValue, bool newValue, int key, int check) where T0 : ThreadSafeBool => flag.TestAndSet(checkValue, newValue);
    }

    internal sealed partial class OptionChainForm
    {
        internal static void AddButtonClickHandler<T0, T1>(T1 button, T0 handler, int key, char check) where T0 : Delegate where T1 : ButtonX =>
            button.Click += (EventHandler)(object)handler;

        internal static void AddClickHandler<T0, T1>(T1 control, T0 handler, int key, int check) where T0 : Delegate where T1 : Control =>
            control.Click += (EventHandler)(object)handler;

        internal static GridColumnHeader GetColumnHeader<T0>(T0 panel, int key, int check) where T0 : GridPanel => panel.ColumnHeader;

        internal static Logger GetMainLogger(char key, int check) => Logger.Main;

        internal static string GetPriceHtml<T0>(T0 symbol, double price, char key, char check) where T0 : SymbolSelection => symbol.GetHTMLPriceString(price);

        internal static object GetSnapshot<T0>(T0 symbol, int key, int check) where T0 : SymbolSelection => TickCache.GetCurrentSnapshot(symbol);

        internal static void InvalidateElement<T0>(T0 element, char key, char check) where T0 : GridElement => element.InvalidateRender();

        internal static Color MakeColor(int red, int green, int blue, char key, int check) => Color.FromArgb(red, green, blue);

        internal static void SetGridMultiSelect<T0>(T0 panel, bool value, int key, char check) where T0 : GridPanel => panel.MultiSelect = value;
    }

    internal sealed partial class OrderAmountRequest
    {
        internal static void AddPriceChangedHandler<T0, T1>(T1 input, T0 handler, int key, int check) where T0 : Delegate where T1 : TextBoxPriceControl =>
            input.CurrentValueChanged += (EventHandler)(object)handler;

        internal static void DisconnectBook<T0>(T0 book, int key, int check) where T0 : CtlBaseBook => book.Disconnect();

        internal static SymbolSelection GetBookSymbol<T0>(T0 book, int key, int check) where T0 : CtlBaseBook => book.SymbolSelection;

        internal static int GetControlPosition<T0>(T0 control, char key, char check) where T0 : Control => control.Top;

        internal static int GetMessageId(ref Message message, char key, char check) => message.Msg;

        internal static SymbolSelection GetTickSymbol(Tick tick, int key, char check) => tick.SymbolSelection;

        internal static void SetConnectedState<T0>(T0 book, bool value, int key, int check) where T0 : CtlBaseBook => book.Connected = value;

        internal static void SetIncrement(DoubleInput input, double value, char key, int check) => input.Increment = value;

        internal static void SetVirtualMode<T0>(T0 panel, bool value, char key, char check) where T0 : GridPanel => panel.VirtualMode = value;
    }

    internal sealed partial class PortfolioBook
    {
        internal static void ApplyDisplayFormat(beeUI.beeDoubleInput input, int key, int check) => input.SetDisplayFormat();

        internal static IDataFeed GetDataFeed<T0>(T0 symbol, int key, char check) where T0 : SymbolSelection => AvailableDataFeeds.GetBySymbolSelection(symbol);

        internal static void SetDoubleValue(DoubleInput input, double value, int key, int check) => input.Value = value;

        /// <summary>Key-switched grid settings, as the book's constructor and the other copy of its designer (OrderBookPanel)
        /// set them in the same places: (key ^ check) 53 ReadOnly, 54 ShowCheckBox; other keys are pinned by no call.</summary>
        internal static void SetGridContainerOptions<T0>(T0 container, bool value, int key, int check) where T0 : GridContainer
        {
            switch (key ^ check)
            {
                case 53: container.ReadOnly = value; break;
                case 54: container.ShowCheckBox = value; break;
            }
        }

        /// <summary>Key-switched grid settings, as the futures book's constructor and the other copy of the designer set them
        /// in the same places: (key ^ check) 76 ShowRowHeaders, 77 ShowRowDirtyMarker.</summary>
        internal static void SetGridPanelOptions<T0>(T0 panel, bool value, int key, int check) where T0 : GridPanel
        {
            switch (key ^ check)
            {
                case 76: panel.ShowRowHeaders = value; break;
                case 77: panel.ShowRowDirtyMarker = value; break;
            }
        }
    }

    internal sealed partial class ScopeMarkerAttribute
    {
        internal static TextBoxPriceControl.PopupSide GetOpenPopupSide<T0>(T0 input, int key, int check) where T0 : TextBoxPriceControl => input.OpenPopupSide;

        internal static void MergeTick<T0, T1>(T0 target, T1 source, int key, int check) where T0 : Tick where T1 : Tick => target.MergeWith(source);

        internal static void SetControlColors<T0>(T0 control, Color color, int key, int check) where T0 : Control => control.BackColor = color;

        internal static void SetDisplayFormat(DoubleInput input, string format, int key, char check) => input.DisplayFormat = format;

        /// <summary>Key-switched grid setting, as the futures book's constructor sets it in the same place: (key ^ check) 63
        /// AllowEdit.</summary>
        internal static void SetGridPanelFlags<T0>(T0 panel, bool value, char key, int check) where T0 : GridPanel
        {
            if ((key ^ check) == 63)
                panel.AllowEdit = value;
        }

        internal static void SetOpenPopupSide<T0>(T0 input, TextBoxPriceControl.PopupSide side, int key, int check) where T0 : TextBoxPriceControl => input.OpenPopupSide = side;
    }

    internal sealed partial class StringResolver
    {
        internal static void AddValidatingHandler<T0, T1>(T1 control, T0 handler, char key, char check) where T0 : Delegate where T1 : Control =>
            control.Validating += (CancelEventHandler)(object)handler;

        internal static void AddValueChangedHandler<T0, T1>(T0 input, T1 handler, int key, char check) where T0 : NumericInputBase where T1 : Delegate =>
            input.ValueChanged += (EventHandler)(object)handler;

        internal static void DisposeTimer<T0>(T0 timer, char key, int check) where T0 : IDisposable => timer.Dispose();

        internal static OrderRequest GetOrderRequest(SingleRealMarketOrder order, int key, int check) => order.Request;

        internal static ProfitLossPrice GetProfitLossPriceType<T0>(T0 book, char key, int check) where T0 : CtlBaseBook => book.ProfitLossPriceType;

        internal static void InitializeButtonStyles(char key, char check) => beeBook.ButtonsStyles.Initialize();

        internal static void SetValue(ThreadSafeDouble holder, double value, char key, int check) => holder.Value = value;

        internal static void SetVirtualRowHeight<T0>(T0 panel, int height, int key, int check) where T0 : GridPanel => panel.VirtualRowHeight = height;

        internal static string ToUpperText<T0>(T0 text, int key, int check) where T0 : class => (text as string).ToUpper();
    }

    internal sealed partial class SymbolMapper2
    {
        internal static void AddOpeningHandler<T0, T1>(T0 menu, T1 handler, char key, int check) where T0 : ToolStripDropDown where T1 : Delegate =>
            menu.Opening += (CancelEventHandler)(object)handler;
    }

    internal sealed partial class TradingSessionSelection
    {
        /// <summary>Key-switched control events, as the futures book's constructor wires the same handlers: (key ^ check) 91
        /// Resize (the book's column layout timer), 92 Enter (the depth grid).</summary>
        internal static void AddControlHandler<T0, T1>(T1 control, T0 handler, int key, int check) where T0 : Delegate where T1 : Control
        {
            switch (key ^ check)
            {
                case 91: control.Resize += (EventHandler)(object)handler; break;
                case 92: control.Enter += (EventHandler)(object)handler; break;
            }
        }

        /// <summary>Key-switched control setting, as the futures book's constructor sets it in the same place: (key ^ check) 54
        /// AllowDrop.</summary>
        internal static void ApplyControlState<T0>(T0 control, bool value, char key, char check) where T0 : Control
        {
            if ((key ^ check) == 54)
                control.AllowDrop = value;
        }

        internal static void ClearTick<T0>(T0 tick, bool renewTickId, int key, int check) where T0 : Tick => tick.Clear(renewTickId);

        internal static double GetLastPrice(SymbolSelection selection, int key, char check) => GetLastPrice(selection);

        internal static object GetItemEnumerator<T0>(T0 items, char key, int check) where T0 : IEnumerable => items.GetEnumerator();

        internal static int GetOrdersQuantityCurrencyId<T0>(T0 symbol, int key, char check) where T0 : SymbolSelection => symbol.OrdersQuantityCurrencyID;

        internal static bool IsFiniteValue(double value, int key, char check) => !double.IsNaN(value) && !double.IsInfinity(value);

        internal static void SetGridFont<T0, T1>(T0 grid, T1 font, int key, char check) where T0 : SuperGridControl where T1 : class => grid.Font = font as Font;

        internal static void SetProfitLossPriceType<T0>(T0 book, ProfitLossPrice value, char key, char check) where T0 : CtlBaseBook => book.ProfitLossPriceType = value;

        internal static void SetShowTreeButton<T0>(T0 container, bool value, int key, char check) where T0 : GridContainer => ((GridPanel)(object)container).ShowTreeButtons = value;
    }
}

namespace Fendetix.Resources
{
    using calneVo;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.Editors;

    /// <summary>GetStringG/H/I/T read the part's string resources, which are not in the source: no text.</summary>
    internal sealed partial class Fendetix
    {
        internal static string GetStringG() => "";

        internal static string GetStringH() => "";

        internal static string GetStringI() => "";

        internal static string GetStringT() => "";

        internal static InputButtonSettings GetButtonSettings<T0>(T0 input, char key, int check) where T0 : NumericInputBase => input.ButtonFreeText;

        internal static double GetMaximumRate(double value, double other, int key, int check) => Math.Max(value, other);

        internal static string FormatCurrency<T0>(double value, T0 symbol, char key, int check) where T0 : class => calneVo.Extensions.ToCurrencyString(value, symbol as string);

        internal static Color GetBackColor<T0>(T0 control, int key, int check) where T0 : System.Windows.Forms.Control => control.BackColor;

        internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, char key, int check) => parameters.CanvasColor;

        internal static System.Windows.Forms.ComboBox.ObjectCollection GetComboItems<T0>(T0 combo, char key, int check) where T0 : System.Windows.Forms.ComboBox => combo.Items;

        internal static int GetControlBounds<T0>(T0 control, int key, int check) where T0 : System.Windows.Forms.Control => control.Left;

        internal static ItemStyle GetItemStyle<T0>(T0 panel, int key, int check) where T0 : PanelEx => panel.Style;

        internal static int GetLuminance(Color color, int key, int check) => color.Luminance();

        internal static void SetMinValue(DoubleInput input, double value, int key, int check) => input.MinValue = value;
    }
}
