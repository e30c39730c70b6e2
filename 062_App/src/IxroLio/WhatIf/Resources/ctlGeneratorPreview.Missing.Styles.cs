// The wrappers the forward test panel (ForwardTestUi.ControlHelpers) calls on this
// resource class, which is not in the source; the trailing key arguments are obfuscation and are ignored, except where
// a comment says the keys pick the member (the picks follow the other version's designer, frmSimulation.Design.cs,
// which sets the same members in the same order by name).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;

namespace IxroLio.WhatIf.Resources
{
    internal static partial class ctlGeneratorPreview
    {
        internal static void ApplyComponentResources<T0, T1, T2>(T2 resources, T0 value, T1 name, int key1, int key2) where T1 : class where T2 : ComponentResourceManager => resources.ApplyResources(value, name as string);
        internal static Control.ControlCollection GetControls<T0>(T0 control, int key1, int key2) where T0 : Control => control.Controls;
        internal static ItemStyle GetStyle<T0>(T0 panel, int key1, int key2) where T0 : PanelEx => panel.Style;
        // Keys: 98 the back colour, 99 the text colour.
        internal static ColorEx GetColor<T0>(T0 style, int key1, int key2) where T0 : ItemStyle => (key1 ^ key2) switch { 98 => style.BackColor1, 99 => style.ForeColor, _ => null };
        // Keys: 127 the second back colour, 128 the border, 129 the text.
        internal static void SetElementColorParts<T0>(T0 style, eColorSchemePart part, int key1, int key2) where T0 : ElementStyle
        {
            switch (key1 ^ key2)
            {
                case 127: style.BackColor2SchemePart = part; break;
                case 128: style.BorderColorSchemePart = part; break;
                case 129: style.TextColorSchemePart = part; break;
            }
        }
        // Keys: 125 the gradient angle, 126 the bottom border width, 127 the corner diameter.
        internal static void SetElementStyleMetrics<T0>(T0 style, int value, int key1, int key2) where T0 : ElementStyle
        {
            switch (key1 ^ key2)
            {
                case 125: style.BackColorGradientAngle = value; break;
                case 126: style.BorderBottomWidth = value; break;
                case 127: style.CornerDiameter = value; break;
            }
        }
        // Keys 50 to 58: back, expand fill, expand line, grip dark, grip light, hot back 2, hot back, hot grip dark, hot grip light.
        internal static void SetExpandableSplitterAllColorParts<T0>(T0 splitter, eColorSchemePart part, int key1, int key2) where T0 : ExpandableSplitter
        {
            switch ((key1 ^ key2) - 50)
            {
                case 0: splitter.BackColorSchemePart = part; break;
                case 1: splitter.ExpandFillColorSchemePart = part; break;
                case 2: splitter.ExpandLineColorSchemePart = part; break;
                case 3: splitter.GripDarkColorSchemePart = part; break;
                case 4: splitter.GripLightColorSchemePart = part; break;
                case 5: splitter.HotBackColor2SchemePart = part; break;
                case 6: splitter.HotBackColorSchemePart = part; break;
                case 7: splitter.HotGripDarkColorSchemePart = part; break;
                case 8: splitter.HotGripLightColorSchemePart = part; break;
            }
        }
        // Keys: 93 the second back colour, 94 the hot expand fill, 95 the hot expand line.
        internal static void SetExpandableSplitterColorParts<T0>(T0 splitter, eColorSchemePart part, int key1, int key2) where T0 : ExpandableSplitter
        {
            switch (key1 ^ key2)
            {
                case 93: splitter.BackColor2SchemePart = part; break;
                case 94: splitter.HotExpandFillColorSchemePart = part; break;
                case 95: splitter.HotExpandLineColorSchemePart = part; break;
            }
        }
        internal static void SetSplitterStyle<T0>(T0 splitter, eSplitterStyle style, int key1, int key2) where T0 : ExpandableSplitter => splitter.Style = style;
        internal static void SetTabLayoutType<T0>(T0 tabControl, eSuperTabLayoutType type, int key1, int key2) where T0 : SuperTabControl => tabControl.TabLayoutType = type;
        internal static SubItemsCollection GetTabItems<T0>(T0 tabControl, int key1, int key2) where T0 : SuperTabControl => tabControl.Tabs;

        internal static int GetBarCount<T0>(T0 bars, int key1, int key2) where T0 : BarSerieInterface => bars.Count;
        internal static BarInterface GetBarItem<T0>(T0 bars, int index, int key1, int key2) where T0 : BarSerieInterface => bars.GetItem(index);
        internal static DateTime GetBarDate<T0>(T0 bar, int key1, int key2) where T0 : BarInterface => bar.Date;
        internal static Underlying GetMainUnderlying<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext => strategy.MainUnderlying;
        internal static Underlying GetFutureUnderlying<T0>(T0 future, int key1, int key2) where T0 : UnderlyingFuture => future.Underlying;
        internal static double GetLastPrice<T0>(T0 security, int key1, int key2) where T0 : Security => security.Last;
        // The option's volatility from its underlying's surface for its series, class, expiry, date and strike.
        internal static double ComputeOptionVolatility<T0, T1>(T1 underlying, OptionSeries series, T0 tradingClass, DateTime expiry, DateTime when, double strike, int key1, int key2) where T0 : class where T1 : Underlying
            => underlying.GetOptionVolatility(series, tradingClass as string, expiry, when, strike);
        internal static void PlacePaperTrade<T0>(T0 trade, int key1, int key2) where T0 : Trade => trade.PlacePaperTrading();
    }
}
