using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;


#pragma warning disable CS8618

namespace App.Charting;

sealed partial class ComparisonPart
{
    public void RefreshSeries()
    {
        string skewFilePath = IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.ႨႳ<string, string, string>(IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard_it.Ⴜ(1898409361, 8, null), IxroLio.UI.Global.skewnessFolder, IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard_it.Ⴜ(1898409080, 1, null), 690, 696);

        if (IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.Ⴗ<string>(skewFilePath, 'ʾ', 746))
            return;

        if (CacheEntry.LoadFromFile(skewFilePath) is not CacheEntry oldChartValues || oldChartValues.Points2() == null || oldChartValues.SourcePoints() == null)
            return;

        Series callGraph = chart.Series[2];
        Series putGraph = chart.Series[3];

        if (callGraph is null || putGraph is null)
            return;

        callGraph.Points.SuspendUpdates();
        putGraph.Points.SuspendUpdates();
        callGraph.Points.Clear();
        putGraph.Points.Clear();

        foreach (KeyValuePair<double, double> call in oldChartValues.Points2())
            callGraph.Points.AddXY(call.Key, call.Value);

        foreach (var d in oldChartValues.SourcePoints())
            putGraph.Points.AddXY(d.Key, d.Value);

        callGraph.Label = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(0, 13L, 780993301);
        putGraph.Label = FormatStrings.Ⴓ(1390265287, 15, 2, 5);

        callGraph.Points.ResumeUpdates();
        putGraph.Points.ResumeUpdates();

        viewState.Ⴅ = oldChartValues.Level();
        lastUpdate = oldChartValues.Date();

        if (IxroLio.Volatility.Controls.ctlVolatility.ႠႳ(viewState.Ⴅ, 508, 483))
        {
            statusLabel.Text = FormatStrings.Ⴓ(1390265296, 11, 0, 12);
            statusLabel.ForeColor = neutralColor;
        }
        else if (IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.Ⴓ(viewState.Ⴅ, 985, 967))
        {
            statusLabel.Text = viewState.Ⴅ.ToString(FormatStrings.Ⴓ(1390265306, 2, 1, 5), System.Globalization.CultureInfo.InvariantCulture);
            statusLabel.ForeColor = viewState.Ⴅ > 0d ? positiveColor : highlightColor;
        }

        timeLabel.Text = lastUpdate.ToString(FormatStrings.Ⴓ(1390264808, 15, 4, 12));
    }

    private void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        => contextMenuItem.Enabled = !IxroLio.Volatility.Controls.ctlVolatility.ႠႳ(viewState.Ⴅ, 847, 848) && !IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.Ⴓ(viewState.Ⴅ, 445, 419);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    private void OnRefreshTick(object sender, System.EventArgs e)
        => ExportSkewData();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    private void OnSeriesDataChanged(object sender, System.EventArgs e)
        => RefreshSeries();

    internal IxroLio.Volatility.Classes.TStrikeSkewChartData BuildChartData()
    {
        Series serieCall = chart.Series[0];
        Series seriePut = chart.Series[1];
        Series serieCallHistory = chart.Series[2];
        Series seriePutHistory = chart.Series[3];

        if (serieCallHistory == null || seriePutHistory == null)
            return null;
        if (serieCall is null || seriePut is null)
            return null;
        if (IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.ႨႤ<DataFeed.OptionChainTradingClassExpirySelection, DataFeed.OptionChainTradingClassExpirySelection>(expirySelection, null, 433, 'ǀ'))
            return null;

        var skewData = new IxroLio.Volatility.Classes.TStrikeSkewChartData
        {
            TradingClass = expirySelection.TradingClass,
            Expiry = IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.ႨႠ<DataFeed.OptionChainTradingClassExpirySelection>(expirySelection, 610, 570),
            MarkDateTime = lastUpdate,
            MarkedSkewness = viewState.Ⴅ
        };

        System.Action<Series, SortedDictionary<double, double>> readSeries = DelegateCache.Instance.ReadSeriesPoints;
        readSeries(serieCallHistory, skewData.CallData);
        readSeries(seriePutHistory, skewData.PutData);
        readSeries(serieCall, skewData.CallRealtimeData);
        readSeries(seriePut, skewData.PutRealtimeData);

        return skewData;
    }

    internal void ApplyChartData(IxroLio.Volatility.Classes.TStrikeSkewChartData skewDataToLoad)
    {
        if (skewDataToLoad is null)
            return;

        expirySelection = new(skewDataToLoad.TradingClass, skewDataToLoad.Expiry);

        System.Action loadSkewAction = () =>
        {
            static void AssignData(Series series, SortedDictionary<double, double> dataToAssign)
            {
                foreach (KeyValuePair<double, double> data in dataToAssign)
                    series.Points.AddXY(data.Key, data.Value);
            }

            Series serieCall = chart.Series[0];
            Series seriePut = chart.Series[1];

            Series serieCallHistory = chart.Series[2];
            Series seriePutHistory = chart.Series[3];


            AssignData(serieCallHistory, skewDataToLoad.CallData);
            AssignData(seriePutHistory, skewDataToLoad.PutData);

            AssignData(serieCall, skewDataToLoad.CallRealtimeData);
            AssignData(seriePut, skewDataToLoad.PutRealtimeData);
        };

        viewState.Ⴜ.Add(loadSkewAction);
    }
}
