namespace App.Charting
{
    // Fields its designer file creates, declared from the designer (the piece that held them is not in the tree).
    internal sealed partial class ChartSourceAssetsSettingsPanel
    {
        private DevComponents.DotNetBar.Controls.GroupPanel gridGroupPanel;
        private System.Windows.Forms.ToolStripMenuItem assetMenuItemUp;
        private System.Windows.Forms.ToolStripMenuItem assetMenuItemDown;
        private System.Windows.Forms.ToolStripMenuItem assetMenuItemClear;
        private DevComponents.DotNetBar.SuperGrid.GridColumn buySellColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn priceColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn tifColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn enabledColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn autoSizingColumn;
        private DevComponents.DotNetBar.ButtonX deleteButton;
        private DevComponents.DotNetBar.Controls.GroupPanel settingsGroupPanel;
        private beeUI.beeTableLayoutPanel settingsLayout;
        private System.Windows.Forms.Label valueLabel;
        private System.Windows.Forms.Label incrementLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx intervalComboBox;
        private DevComponents.Editors.IntegerInput contractSizeInput;
        private DevComponents.DotNetBar.Controls.GroupPanel tradingClassGroupPanel;
        private beeUI.beeTableLayoutPanel tradingClassLayout;
        private System.Windows.Forms.Label tradingClassLabel;
        private DevComponents.DotNetBar.ButtonX assignTradingClassButton;
        private System.Windows.Forms.ContextMenuStrip tradingClassMenu;
        private System.Windows.Forms.ToolStripMenuItem assignByContractDefaultMenuItem;
        private System.Windows.Forms.ContextMenuStrip assignMenu;
        private System.Windows.Forms.ToolStripMenuItem assignMenuTradingClassItem;
        private System.Windows.Forms.ToolStripMenuItem assignMenuContractDefaultItem;

        // Fields the other pieces of the panel read; the designer in the tree does not create them.
        private DevComponents.DotNetBar.SuperGrid.GridColumn quantityAmountColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn baseQuantityColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn symbolNameColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn dataFeedColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn ordersSymbolColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn assetColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn quantityModeColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn quantityValueColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn amountColumn;
        private DevComponents.Editors.IntegerInput numTimeframe;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboTimeframe;
        private System.Windows.Forms.ContextMenuStrip assetMenu;
        private System.Windows.Forms.ContextMenuStrip quantityAmountMenu;
    }
}
