namespace beeBook.Resources
{
    using global::System;

    internal sealed partial class beeBook
    {
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.MouseButtons GetMouseButton<T0>(T0 args, int key1, int key2)
            where T0 : global::System.Windows.Forms.MouseEventArgs
        {
            if ((key1 ^ key2) != 14)
                return global::System.Windows.Forms.MouseButtons.None;
            return args.Button;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.Form GetActiveForm(char key1, int key2)
        {
            if ((key1 ^ key2) != 89)
                return null;
            return global::System.Windows.Forms.Form.ActiveForm;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::DataFeed.SymbolSelection GetOrderSymbol<T0>(T0 order, char key1, char key2)
            where T0 : global::DataFeed.SingleRealMarketOrder
        {
            if ((key1 ^ key2) != 0)
                return null;
            return (global::DataFeed.SymbolSelection)order.Symbol;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void ApplyTabTextOptions<T0>(T0 tabControl, bool value, short key1, int key2)
            where T0 : global::DevComponents.DotNetBar.SuperTabControl
        {
            switch ((key2 ^ key1) - 115)
            {
                case 0:
                    tabControl.HorizontalText = value;
                    break;
                case 1:
                    tabControl.ReorderTabsEnabled = value;
                    break;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetSelectedTabIndex<T0>(T0 tabControl, int index, char key1, short key2)
            where T0 : global::DevComponents.DotNetBar.SuperTabControl
        {
            if ((key2 ^ key1) != 27)
                return;
            tabControl.SelectedTabIndex = index;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetSortIndicator<T0>(T0 column, global::DevComponents.DotNetBar.SuperGrid.SortIndicator indicator, short key1, char key2)
            where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            if ((key2 ^ key1) != 79)
                return;
            column.SortIndicator = indicator;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetAttachedControl<T0, T1>(T0 tabItem, T1 control, int key1, char key2)
            where T0 : global::DevComponents.DotNetBar.SuperTabItem
            where T1 : global::System.Windows.Forms.Control
        {
            if ((key2 ^ key1) != 60)
                return;
            tabItem.AttachedControl = (global::DevComponents.DotNetBar.SuperTabControlPanel)(global::System.Windows.Forms.Control)control;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetLineChartColors<T0>(T0 style, global::System.Drawing.Color color, int key1, short key2)
            where T0 : global::DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle
        {
            switch ((key1 ^ key2) - 20)
            {
                case 0:
                    style.HighPointColor = color;
                    break;
                case 1:
                    style.LastPointColor = color;
                    break;
                case 2:
                    style.LineColor = color;
                    break;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void ApplyBaseItemStyle<T0>(T0 control, global::DevComponents.DotNetBar.eDotNetBarStyle style, int key1, short key2)
            where T0 : global::DevComponents.DotNetBar.BaseItemControl
        {
            if ((key2 ^ key1) != 97)
                return;
            control.Style = style;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetGradientAngle<T0>(T0 style, int angle, int key1, char key2)
            where T0 : global::DevComponents.DotNetBar.ItemStyle
        {
            if ((key2 ^ key1) != 56)
                return;
            style.GradientAngle = angle;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::Nevron.UI.WinForm.Controls.NPalette GetPalette<T0>(T0 control, char key1, short key2)
            where T0 : global::Nevron.UI.WinForm.Controls.NRendererProviderControl
        {
            if ((key1 ^ key2) != 94)
                return null;
            return control.Palette as global::Nevron.UI.WinForm.Controls.NPalette;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetShowText<T0>(T0 properties, bool showText, int key1, int key2)
            where T0 : global::Nevron.UI.WinForm.Controls.NProgressBarProperties
        {
            if ((key2 ^ key1) != 83)
                return;
            properties.ShowText = showText;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.ElementStyle GetBorderElementStyle<T0>(T0 textBox, char key1, char key2)
            where T0 : global::DevComponents.DotNetBar.Controls.TextBoxX
        {
            if ((key2 ^ key1) != 71)
                return null;
            return textBox.Border as global::DevComponents.DotNetBar.ElementStyle;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static double GetNextTickValue<T0>(T0 source, double price, int key1, char key2)
            where T0 : global::DataFeed.IChartSource
        {
            if ((key2 ^ key1) != 47)
                return default(double);
            return source.GetNextTick(price);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetupPriceSymbol<T0, T1>(T1 priceControl, T0 symbol, double price, char key1, short key2)
            where T0 : global::DataFeed.SymbolSelection
            where T1 : global::DataFeedUI.TextBoxPriceControl
        {
            if ((key2 ^ key1) != 4)
                return;
            priceControl.SetupSymbol(symbol, price);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool AreOrderParametersEqual<T0, T1>(T1 left, T0 right, int key1, int key2)
            where T0 : global::DataFeed.BrokerOrderParameters
            where T1 : global::DataFeed.BrokerOrderParameters
        {
            if ((key2 ^ key1) != 115)
                return false;
            return (global::DataFeed.BrokerOrderParameters)left != (global::DataFeed.BrokerOrderParameters)right;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static string GetAccountString<T0>(T0 parameters, int key1, int key2)
            where T0 : global::DataFeed.BrokerOrderParameters
        {
            if ((key1 ^ key2) != 19)
                return null;
            return parameters.AccountString;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static object GetElementTag<T0>(T0 element, int key1, char key2)
            where T0 : global::DevComponents.DotNetBar.SuperGrid.GridElement
        {
            if ((key1 ^ key2) != 77)
                return null;
            return element.Tag;
        }
    }
}
