namespace IxroLio.Portfolio.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("IxroLio.Portfolio.Properties.Resources", IxroLio.Portfolio.Import.GallalorImport.GetAssembly<System.Type>(typeof(Resources), 180, 'é'));
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        [System.Security.SecuritySafeCritical]
        static Resources()
        {
            PortfolioCharts.SimulationOptions.RegisterResourceResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetInputParameter<T0>(T0 input, galdaLio.Analysis.InputParameterType value, short key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            input.InputParameter = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetWatermarkText<T0, T1>(T1 row, T0 value, int key1, short key2) where T0 : class where T1 : DevComponents.DotNetBar.SuperGrid.GridGroupByRow
        {
            row.WatermarkText = (string)(object)value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetEnabled<T0>(T0 timer, bool value, int key1, char key2) where T0 : System.Windows.Forms.Timer
        {
            timer.Enabled = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperTabMenuBox GetMenuBox<T0>(T0 controlBox, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperTabControlBox
        {
            return controlBox.MenuBox;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.DataVisualization.Charting.LabelStyle GetLabelStyle<T0>(T0 axis, int key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            return axis.LabelStyle;
        }

        [System.Security.SecuritySafeCritical]
        internal static float GetSizeDimension(ref System.Drawing.SizeF size, int key1, int key2)
        {
            switch ((key1 ^ key2) - 77)
            {
                case 0:
                    return size.Width;
                case 1:
                    return size.Height;
                default:
                    return 2.9473054f;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static object GetItemTag<T0>(T0 item, int key1, int key2) where T0 : System.Windows.Forms.ToolStripItem
        {
            return item.Tag;
        }

        [System.Security.SecuritySafeCritical]
        internal static void RemoveKeyPressHandler<T0, T1>(T0 control, T1 handler, short key1, int key2) where T0 : System.Windows.Forms.Control
        {
            control.KeyPress -= (System.Windows.Forms.KeyPressEventHandler)(object)handler;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color GetAvailableColor<T0>(T0 settings, short key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewBreakDownSettings
        {
            return settings.AvailableColor;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.DataVisualization.Charting.ElementPosition GetChartAreaPosition<T0>(T0 chartArea, char key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            return chartArea.Position;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetElementHeight<T0>(T0 position, float value, short key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.ElementPosition
        {
            position.Height = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static galdaLio.Underlyings.Underlying GetUnderlying<T0>(T0 etf, short key1, short key2) where T0 : galdaLio.Underlyings.UnderlyingETF
        {
            return etf.Underlying;
        }

        [System.Security.SecuritySafeCritical]
        internal static galdaLio.Strategies.StrategyContext GetStrategyContext<T0>(T0 security, char key1, int key2) where T0 : galdaLio.Security
        {
            return security.Strategy;
        }

        [System.Security.SecuritySafeCritical]
        internal static void RemoveDividendPaymentHandler<T0, T1>(T0 portfolio, T1 handler, int key1, short key2) where T0 : galdaLio.Portfolio.PortfolioData
        {
            portfolio.OnDividendPayment -= (galdaLio.Portfolio.PortfolioData.OnDividendPaymentDelegate)(object)handler;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color GetBackgroundTopColor<T0>(T0 settings, char key1, short key2) where T0 : galdaLio.Portfolio.PortfolioViewGreeksSettings
        {
            return settings.BackgroundTopColor;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLabelVisible<T0>(T0 slider, bool value, char key1, int key2) where T0 : DevComponents.DotNetBar.Controls.Slider
        {
            slider.LabelVisible = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool GetRowBoolCell<T0, T1, T2>(T1 grid, T0 row, T2 cell, bool defaultValue, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridRow where T1 : beeUI.beeSuperGrid
        {
            return grid.HasCellValue(row, (object)cell, defaultValue);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetMontecarloStdDevs<T0>(T0 portfolio, double value, int key1, short key2) where T0 : galdaLio.Portfolio.PortfolioData
        {
            portfolio.MontecarloAnalysisStdDevs = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetStrategyStdDevs<T0>(T0 settings, double value, char key1, int key2) where T0 : galdaLio.Strategies.StrategySettings
        {
            settings.MontecarloStandardDeviations = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetElementStyleClass<T0, T1>(T1 style, T0 value, short key1, int key2) where T0 : class where T1 : DevComponents.DotNetBar.ElementStyle
        {
            style.Class = (string)(object)value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSysFunction<T0>(T0 colors, System.Drawing.Color value, short key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.ExpressionColors
        {
            colors.SysFunction = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBreakDownBackgroundColor<T0>(T0 settings, System.Drawing.Color value, char key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewBreakDownSettings
        {
            settings.BackgroundTopColor = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static string CombinePath<T0, T1, T2, T3>(T1 path1, T0 path2, T3 path3, T2 path4, int key1, int key2) where T0 : class where T1 : class where T2 : class where T3 : class
        {
            return System.IO.Path.Combine((string)(object)path1, (string)(object)path2, (string)(object)path3, (string)(object)path4);
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetRowHeight<T0>(T0 header, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnHeader
        {
            return header.RowHeight;
        }

        [System.Security.SecuritySafeCritical]
        internal static int ShowTaskDialog<T0, T1, T2, T3, T4, T5>(T5 first, T1 second, string[] buttons, T2 owner, T4 third, T3 fourth, bool flag, T0 fifth, int key1, int key2) where T0 : class where T1 : class where T2 : System.Windows.Forms.IWin32Window where T3 : class where T4 : class where T5 : class
        {
            return beeUI.beeDialogs.ShowTaskDialog((string)(object)first, (string)(object)second, buttons, owner, (string)(object)third, (string)(object)fourth, flag, (string)(object)fifth);
        }

        internal sealed class PanelSet
        {
            internal System.ComponentModel.IContainer Components;

            internal DevComponents.DotNetBar.PanelEx Panel;

            internal System.Windows.Forms.Label FirstLabel;

            internal System.Windows.Forms.Label SecondLabel;

            internal PanelSet()
            {
            }
        }
    }
}
