namespace IxroLio.Portfolio.Resources.Controls
{
    // The wrappers PayoffRiskRewardForm's designer calls as this resource
    // class, which no file holds: the form's TopMost (set on opening and cleared once restored, as its twin PayoffChartForm sets
    // it) and the chart's open-interest switch (the designer's next property after NumHistoricalBars in name order).
    internal static partial class ctlExpositionByExpiryHistogram
    {
        internal static void SetTopMost<T0>(T0 form, bool value, int key1, char key2) where T0 : System.Windows.Forms.Form => form.TopMost = value;
        internal static void SetOIEnabled<T0>(T0 chart, bool value, int key1, int key2) where T0 : IxroLio.Payoff.Controls.ctlXHistoryRiskReward => chart.OIEnabled = value;
    }
}
