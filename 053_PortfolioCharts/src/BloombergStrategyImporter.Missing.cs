namespace PortfolioCharts
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    // The names CashFlowChartPanel's pieces (.2 greeks, .3, .4, .6 cash flow) give
    // the slots of its PartViewState; each is the slot its constructor (CashFlowChartPanel.cs) fills, read by the series pairs and colours.
    internal sealed partial class BloombergStrategyImporter
    {
        internal partial struct PartViewState
        {
            internal Series GreekSeries => SecondSeries;
            internal Series IncomeCallSeries => SecondSeries;
            internal Series GammaSeries => FourthSeries;
            internal Series OutcomeSeries => FourthSeries;
            internal Series VegaSeries => FifthSeries;
            internal Series DifferenceSeries => FifthSeries;
            internal Series ThetaSeries => SixthSeries;
            internal Series DividendsSeries => SixthSeries;
            internal Series SumSeries => SeventhSeries;
            internal Series CashflowSeries => SeventhSeries;
            internal Series MaximumSeries => NinthSeries;
            internal Series IncomePutSeries => NinthSeries;
            internal Series AverageSeries => TenthSeries;
            internal Series OutcomeDetailSeries => TenthSeries;
            internal Dictionary<Series, Series> LinkedSeries => SeriesPairs;
            internal calneVo.ThreadSafeBool IsUpdating => IsBusy;
            internal Control FocusedControl { get => HostControl; set => HostControl = value; }
            internal Color NegativeLabelColor { get => PrimaryColor; set => PrimaryColor = value; }
            internal Color NegativeColor => PrimaryColor;
            internal Color LabelColor { get => SecondaryColor; set => SecondaryColor = value; }
            internal Color ႥႭ => SecondaryColor;
            internal Nevron.UI.WinForm.Controls.NHRangeSlider ႥႷ => RangeSlider;
        }
    }
}
