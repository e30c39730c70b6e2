namespace App.Ribbon
{
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Holder of the alerts tab's items (AlertPanel): the constructor creates it and
        /// BuildRibbonTabs12 (MainRibbonForm.MonitorTab.Designer.cs) sets its tab and buttons. No file held
        /// the class; its members are the ones the builders set.
        /// </summary>
        internal sealed partial class AlertItemHolder
        {
            public RibbonTabItem MonitorTab;
            public ButtonItem AlertsItem;
            public ButtonItem ArchiveItem;
            public ButtonItem DetailsItem;
        }

        /// <summary>
        /// Holder of the chart tab's items (Chart): the constructor creates it and BuildRibbonTabs8
        /// (MainRibbonForm.PairScannerTab.cs) sets its tab and buttons. No file held the class; its members are
        /// the ones the builder sets.
        /// </summary>
        internal sealed class AccountSection
        {
            public RibbonTabItem TabItem;
            public ButtonItem MainImagesButton;
            public ButtonItem FilterMissingDataButton;
        }
    }
}
