namespace IxroLio.Strategy.Resources {
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class ctlGeneral {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal ctlGeneral() { }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager => resourceMan ?? (resourceMan = new System.Resources.ResourceManager("IxroLio.Strategy.Resources.ctlGeneral", typeof(ctlGeneral).Assembly));
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }
        internal static string GetLocalizedText01() => ResourceManager.GetString("FilterGatewayConnectMessage", resourceCulture);
        internal static string GetLocalizedText02() => ResourceManager.GetString("SignalUndefined", resourceCulture);
        internal static string GetLocalizedText03() => ResourceManager.GetString("WebDB_IntradayReplayIntervalDescription", resourceCulture);
        internal static string GetLocalizedText04() => ResourceManager.GetString("AboutTitle", resourceCulture);
        internal static string GetLocalizedText05() => ResourceManager.GetString("SEE_SignalBuy", resourceCulture);
        internal static string GetLocalizedText06() => ResourceManager.GetString("StringIB_TimeZone", resourceCulture);
        internal static string GetLocalizedText07() => ResourceManager.GetString("x2ebfcadf992a6552", resourceCulture);
        internal static string GetLocalizedText08() => ResourceManager.GetString("x26c809536d1f050d", resourceCulture);
        internal static string GetLocalizedText09() => ResourceManager.GetString("AutoTestParameters", resourceCulture);
        internal static string GetLocalizedText10() => ResourceManager.GetString("ttConnect", resourceCulture);
        internal static string GetLocalizedText11() => ResourceManager.GetString("Product_ClosedText", resourceCulture);
        internal static string GetLocalizedText12() => ResourceManager.GetString("StateTraceProgramStartedMessage", resourceCulture);
        internal static string GetLocalizedText13() => ResourceManager.GetString("iuh", resourceCulture);
        internal static string GetLocalizedText14() => ResourceManager.GetString("esd", resourceCulture);
        internal static string GetLocalizedText15() => ResourceManager.GetString("AddFindSymbol", resourceCulture);
        internal static string GetLocalizedText16() => ResourceManager.GetString("StateTraceDebugModeMessage", resourceCulture);
        internal static string GetLocalizedText17() => ResourceManager.GetString("IBSymbol", resourceCulture);
        internal sealed class FormControls {
            internal galdaLio.Strategies.StrategyContext StrategyContext;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal beeUI.beeTableLayoutPanel TableLayout;
            internal System.Windows.Forms.PictureBox PictureBox;
            internal System.Windows.Forms.Label TitleLabel;
            internal FormControls() { }
        }
    }
}
