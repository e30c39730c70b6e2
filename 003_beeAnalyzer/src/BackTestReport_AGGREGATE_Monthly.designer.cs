using System.Collections.Generic;
using fenviLin.TradingObjects;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer;

[DesignerGenerated]
public partial class BackTestReport_AGGREGATE_Monthly : BackTestReportBase_Aggregate
{
    private MyNRichTextLabel richTextLabel;
    private MySuperGrid superGrid;
    private DevComponents.DotNetBar.SuperTabItem superTabItem;
    private beeUI.beeTableLayoutPanel tableLayoutPanel;
    public List<Monthly_AverageAnalysis_MarketToMarket> MonthlyAverages;
    public List<Monthly_PeriodAnalysis_MarketToMarket> MonthlyPeriods;
    private BackTestReport_Daily.DesignerComponents designerComponents;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && designerComponents.Components != null)
            {
                designerComponents.Components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }
}
