namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyHedgingSettings
    {
        /// <summary>
        /// The controls of the messages settings page (CtlSettingsMessages creates and lays them
        /// out). No file held the class; its members are the ones the page uses.
        /// </summary>
        internal sealed class LayoutControls
        {
            public beeUI.beeTableLayoutPanel LayoutPanel;
            public DevComponents.DotNetBar.Controls.CheckBoxX OptionCheckBox;
            public System.Windows.Forms.Label TitleLabel;
            public System.Windows.Forms.Label DescriptionLabel;
        }
    }
}
