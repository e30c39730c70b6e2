// Holders the start's code names and no file holds, typed by their use.
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class SettingsPanel
        {
            // The five range groups of the analysis grid's inputs (MainRibbonForm.StrategyInputs.cs ApplyStrategyInputs reads their
            // SelectionButton, Minimum, Maximum, Step and focuses them: the members of AnalysisPanel); their builder is in no file.
            public AnalysisPanel CallPanel;

            public AnalysisPanel PutPanel;

            public AnalysisPanel SpreadPanel;

            public AnalysisPanel RiskFreeRateGroup;

            public AnalysisPanel ForeignRiskFreeRateGroup;
        }
        internal sealed partial class ActionSet
        {
            // Whether the filter combos act (the constructor creates it enabled; frmMain.Ribbon.PremiumFilters.cs reads IsEnabled).
            private brameDor.Resources.Forms.Ribbon.RibbonTPO.RibbonTabSelection activation;

            // The series, signal and moneyness filter combos whose selected ComboItem the handlers read; their builder is in no file.
            public DevComponents.DotNetBar.ComboBoxItem SeriesFilterItem;

            public DevComponents.DotNetBar.ComboBoxItem SignalFilterItem;

            public DevComponents.DotNetBar.ComboBoxItem MoneynessFilterItem;
        }

        // The skew tab's items (MainRibbonForm.SkewChartsTab.cs) and the levels button (MainRibbonForm.CointegrationTab.cs), registered by their builders.
        internal static class RibbonState2
        {
            public static DevComponents.DotNetBar.RibbonTabItem Tab;
            public static DevComponents.DotNetBar.ComboBoxItem FirstComboBox;
            public static DevComponents.DotNetBar.ComboBoxItem SecondComboBox;
            public static DevComponents.DotNetBar.ComboBoxItem ThirdComboBox;
            public static DevComponents.DotNetBar.ButtonItem AutoLevelsButton;
        }

        // The hedging tab's items (MainRibbonForm.Designer.cs), registered by their builder.
        internal static class SelectionState
        {
            public static DevComponents.DotNetBar.RibbonTabItem HedgingTab;
            public static DevComponents.DotNetBar.ButtonItem HedgingButton;
            public static DevComponents.DotNetBar.ComboBoxItem PeriodicityCombo;
            public static DevComponents.DotNetBar.ComboBoxItem ContractCombo;
            public static DevComponents.DotNetBar.ComboBoxItem OptionCombo;
            public static DevComponents.DotNetBar.ComboBoxItem TimeFrameCombo;
            public static DevComponents.DotNetBar.ComboBoxItem BarsCountCombo;
        }

        // The portfolio tab's items (MainRibbonForm.BuildRibbon8.cs), registered by their builder.
        internal static class RibbonButtonRegistry
        {
            public static DevComponents.DotNetBar.RibbonTabItem TabItem;
            public static DevComponents.DotNetBar.ButtonItem PrimaryButton;
            public static DevComponents.DotNetBar.ButtonItem SecondaryButton;
            public static DevComponents.DotNetBar.ButtonItem LeftButton;
            public static DevComponents.DotNetBar.ButtonItem RightButton;
        }
    }
}
