// The wrappers the forward test panel (ForwardTestUi.ControlHelpers) calls on this
// resource class, which is not in the source; the trailing key arguments are obfuscation and are ignored, except where
// a comment says the keys pick the member. Its string table is not in the source: the LocalizedText* texts are "".
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Payoff.Controls;
using IxroLio.Workflow;

namespace IxroLio.WhatIf.Resources
{
    internal static partial class ctlForwardTest
    {
        internal static string LocalizedTextOne() => "";
        internal static string LocalizedTextTwo() => "";
        internal static string LocalizedTextThree() => "";
        internal static string LocalizedTextFour() => "";
        internal static string LocalizedTextFive() => "";
        internal static string LocalizedTextSix() => "";
        internal static string LocalizedTextSeven() => "";

        internal static void SetAttachedControl<T0, T1>(T1 tabItem, T0 control, int key1, int key2) where T0 : Control where T1 : SuperTabItem => tabItem.AttachedControl = control;
        internal static void SetBaseItemName<T0, T1>(T1 item, T0 name, int key1, int key2) where T0 : class where T1 : BaseItem => item.Name = name as string;
        internal static SuperTabMenuBox GetMenuBox<T0>(T0 controlBox, int key1, int key2) where T0 : SuperTabControlBox => controlBox.MenuBox;
        internal static SubItemsCollection GetSubItems<T0>(T0 item, int key1, int key2) where T0 : BaseItem => item.SubItems;
        internal static void SetSelectedTabIndex<T0>(T0 tabControl, int index, int key1, int key2) where T0 : SuperTabControl => tabControl.SelectedTabIndex = index;
        internal static void SetTabStyle<T0>(T0 tabControl, eSuperTabStyle style, int key1, int key2) where T0 : SuperTabControl => tabControl.TabStyle = style;
        internal static void SetPanelCanvasColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx => panel.CanvasColor = color;
        internal static void SetItemStyleAlignment<T0>(T0 style, StringAlignment alignment, int key1, int key2) where T0 : ItemStyle => style.Alignment = alignment;
        internal static void SetColorSchemeStyle<T0>(T0 panel, eDotNetBarStyle style, int key1, int key2) where T0 : PanelControl => panel.ColorSchemeStyle = style;
        internal static void SetBackColorSchemePart<T0>(T0 style, eColorSchemePart part, int key1, int key2) where T0 : ElementStyle => style.BackColorSchemePart = part;
        internal static void RefreshControl<T0>(T0 control, int key1, int key2) where T0 : Control => control.Refresh();

        internal static bool GetThreadSafeBoolValue(ThreadSafeBool value, int key1, int key2) => value.Value;
        internal static int GetTickCountValue(int key1, int key2) => Environment.TickCount;
        internal static bool WaitForHandle(WaitHandle handle, int timeout, int key1, int key2) => handle.WaitOne(timeout);
        internal static void DisposeWaitHandle<T0>(T0 handle, int key1, int key2) where T0 : WaitHandle => handle.Close();

        // Keys: 41 the last price, 42 the bid (a tradable security is quoted at both).
        internal static void SetSecurityQuotes<T0>(T0 security, double price, int key1, int key2) where T0 : Security
        {
            switch (key1 ^ key2)
            {
                case 41: security.Last = price; break;
                case 42: security.Bid = price; break;
            }
        }
        // The future carried from its underlying's net price to its expiry at its own constant (UnderlyingFuture's rule).
        internal static double CalculateTheoreticalFuturePrice<T0>(T0 future, double reference, DateTime expiry, DateTime when, double constant, double tick, double defaultValue, int key1, int key2) where T0 : UnderlyingFuture
            => future.CalculateTheoreticalFuture(reference, expiry, when, constant, tick, defaultValue);
        internal static string GetOptionTradingClass<T0>(T0 option, int key1, int key2) where T0 : Option => option.TradingClass;
        internal static void SetMarketSessionTimesMode(galdaLio.Strategies.StrategySettings settings, StrategyMarketSessionTimesMode mode, int key1, int key2) => settings.MarketSessionTimesMode = mode;
        internal static PayoffChartTemplate GetPayoffTemplate(StrategyContext strategy, int key1, int key2) => strategy.PayoffTemplate;
        internal static StrategyContext LoadStrategyContext(string path, int key1, int key2) => StrategyContext.LoadFromFile(path);

        internal static bool IsWorkflowItemActive<T0>(T0 item, int key1, int key2) where T0 : WorkflowItem => item.Active;
        internal static bool IsItemEditing<T0>(T0 item, int key1, int key2) where T0 : WorkflowItem => item.Editing;

        // Keys: 3 releases the payoff chart (the panel's dispose); 4 and 5 (its reset and clear) redraw it: what else
        // they do to the chart is in no file.
        internal static void RunPayoffAction<T0>(T0 payoff, int key1, int key2) where T0 : ctlSimplePayoff
        {
            if ((key1 ^ key2) == 3) payoff.Dispose();
            else payoff.Refresh();
        }

        internal static int ShowTaskDialogResult<T0, T1, T2, T3, T4, T5>(T0 title, T1 message, string[] buttons, T4 owner, T2 footer, T3 icon, bool dontShowAgain, T5 symbol, int key1, int key2)
            where T0 : class where T1 : class where T2 : class where T3 : class where T4 : IWin32Window where T5 : class
            => beeUI.beeDialogs.ShowTaskDialog(title as string, message as string, buttons, owner, footer as string, icon as string, dontShowAgain, symbol as string);
    }
}
