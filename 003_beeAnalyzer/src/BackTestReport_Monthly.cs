/*
 * Windows Forms report that shows monthly backtest results for a signal strategy. It holds
 * designer-made controls (a title label, a tab control with two tabs, a panel and a table layout)
 * and three public lists of monthly analysis rows (average, period and rolling period). Dispose
 * releases the component container before the base form.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using fenviLin;
using fenviLin.TradingObjects;


namespace beeAnalyzer
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public partial class BackTestReport_Monthly: BackTestReportBase_Signal
    {
        private System.ComponentModel.IContainer components;
        private MyNRichTextLabel titleLabel;
        private DevComponents.DotNetBar.SuperTabControl superTabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel;
        private DevComponents.DotNetBar.PanelEx panelEx;
        private DevComponents.DotNetBar.SuperTabItem firstTabItem;
        private DevComponents.DotNetBar.SuperTabItem secondTabItem;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;

        /// <summary>
        /// Public and set from outside; nothing shown here fills or null-checks these lists.
        /// </summary>
        public List<Monthly_AverageAnalysis_MarketToMarket> Monthly_AverageAnalysis;
        public List<Monthly_PeriodAnalysis_MarketToMarket> Monthly_PeriodAnalysis;
        public List<Monthly_RollingPeriodAnalysis_MarketToMarket> Monthly_RollingPeriodAnalysis;

        private BackTestReport_ChartDotNet.ႣႷႨႭ.Ⴗ chart;


        protected override void Dispose(bool disposing)
        {
            try
            {
                // When disposing is false the call comes from the finalizer, so the managed
                // container is left alone. The container may also be null if no designer component
                // was added.
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                // Runs in finally so the base form is disposed even if releasing the components
                // throws.
                base.Dispose(disposing);
            }
        }
    }
}
