namespace App.Charting
{
    // Fields its designer code creates, declared from it (the piece that held them is not in the tree).
    internal sealed partial class SingleAssetSettingsControl
    {
        private SymbolSelectionControl ChartSourceBinding;
        private System.Windows.Forms.Label LabelAssetName;
        private System.Windows.Forms.Label LabelAssetType;
        private System.Windows.Forms.Label LabelExpiry;
        private DevComponents.DotNetBar.Controls.ComboBoxEx ExpiryComboBox;
        private DevComponents.Editors.IntegerInput MaxRowsInput;
        private DevComponents.Editors.IntegerInput PageSizeInput;
        private System.TimeSpan RefreshInterval;
    }
}
