using System.Windows.Forms;

namespace App.Charting
{
    partial class SingleAssetSettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region private fields
        private DataFeed.Periodicity _periodicity;
        private int _interval;

        private DevComponents.DotNetBar.Controls.GroupPanel _filterRules;

        private DataFeed.OpenInterestByExpiry.ChartDataItem.LayoutInfo _layout;
        #endregion private fields
    }
}
