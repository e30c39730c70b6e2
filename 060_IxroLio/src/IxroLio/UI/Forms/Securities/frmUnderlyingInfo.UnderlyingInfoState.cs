namespace IxroLio.UI.Forms.Securities
{
    public partial class frmUnderlyingInfo
    {
        /// <summary>
        /// The chain preview's state holder (CtlChainPreview.underlyingInfo); moved here from
        /// frmUnderlyingInfo.cs, its fields named as the chain preview reads them.
        /// </summary>
        internal sealed class UnderlyingInfoState
        {
            internal System.Drawing.Color ForeColor;
            internal System.Drawing.Color BackColor;
            internal System.Collections.Generic.Dictionary<DevComponents.DotNetBar.SuperGrid.GridColumn, int> ColumnWidths;
            internal System.Collections.Generic.List<DataFeed.OptionChainElement> SelectedOptions;
            internal System.DateTime AnalysisDate;
            internal double UnderlyingPrice;
            internal bool IsBusy;
            internal DataFeed.OptionChainTradingClassExpirySelection SelectedExpiry;
            internal int TSC_NumStrikesFromATM;
            internal System.Collections.Generic.List<double> CustomSelectedStrikes;
            internal galdaLio.Underlyings.Underlying Underlying;
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.ToolStripMenuItem menuRefresh;
            internal System.Windows.Forms.ToolStripMenuItem menuExport;
            internal System.Windows.Forms.ToolStripMenuItem menuPrint;
            internal System.Windows.Forms.ToolStripSeparator menuSeparator;
            internal System.Windows.Forms.ToolStripMenuItem menuDelete;
            internal System.Windows.Forms.ToolStripMenuItem menuEdit;
            internal System.Windows.Forms.ToolStripMenuItem menuAdd;
            internal System.Windows.Forms.ToolStripMenuItem menuFilter;
            internal System.Windows.Forms.ToolStripMenuItem menuSort;
            internal System.Windows.Forms.ToolStripMenuItem menuView;
            internal DevComponents.DotNetBar.PanelEx panelHost;
            internal beeUI.beeTableLayoutPanel LayoutPanel;

            internal UnderlyingInfoState()
            {
            }
        }
    }
}
