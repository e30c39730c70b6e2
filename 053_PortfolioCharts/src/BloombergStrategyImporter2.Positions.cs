/*
 * Builds securities for a strategy from option panel settings. It can make a stock hedge position,
 * which is registered with a strategy context, or a call or put warrant, which is attached to an
 * underlying. It also checks whether a ticker matches any pattern in the rates headers of
 * Bloomberg data. Both builders return null instead of throwing when inputs are missing or
 * invalid, so callers must handle null. The constructor links a simulation summary to a new
 * BloombergStrategyImporter, and the remaining static members are thin wrappers over grid, chart,
 * legend, permission and progress objects.
 */
namespace PortfolioCharts
{
    using System;
    using System.Text.RegularExpressions;

    internal sealed partial class BloombergStrategyImporter2 : SecurityImporterBase
    {
        /// <summary>
        /// Returns null if the context, settings or underlying is null, or if the context or
        /// underlying is reported unavailable. Otherwise it builds a stock named and ticked by
        /// settings.Caption, with lot size 1 and a point value equal to the rounded Baseline, then
        /// registers it with the context and returns it.
        /// </summary>
        public override galdaLio.Security BuildHedgePosition(ref galdaLio.Strategies.StrategyContext context, ref galdaLio.Underlyings.Underlying underlying, ref OptionPanelState settings)
        {
            if (context == null
                || CashFlowValueResolver.IsUnavailable<galdaLio.Strategies.StrategyContext>(context, '\r', '\u0006')
                || settings == null
                || underlying == null
                || PortfolioSettingsControl2.IsUnavailable<galdaLio.Security>(underlying, 364, 342))
            {
                return null;
            }

            DataFeed.SymbolSelection symbol = new DataFeed.SymbolSelection();
            PortfolioGridControl.SetSymbolName<DataFeed.SymbolSelection, string>(symbol, settings.Caption, 1001, 'ϑ');
            symbol.LotSize = 1;
            symbol.PointValue = PortfolioAnalysisControl2.ApplyRounding(settings.Baseline, 951, 'θ');
            symbol.ImportTicker = settings.Caption;

            galdaLio.Underlyings.UnderlyingStock stock = new galdaLio.Underlyings.UnderlyingStock();
            ChartPartControl2.ApplySecurityName<string, galdaLio.Security>(stock, settings.Caption, 298, 351);
            RenameDialog2.SetSymbol<DataFeed.SymbolSelection, galdaLio.Security>(stock, symbol, '½', 163);

            stock.AbortDownloadThread();
            // Eight decimal digits and a minimum tick of 1e-8 set the price precision of the new
            // security without reference to the underlying's own precision.
            stock.SetFixedPriceDecimalDigits(8);
            stock.SetFixedMinTick(0.00000001);

            // The stock is added to the context only after it is fully configured, so the context
            // never holds a half-built security.
            context.AddSecurity(stock);
            return stock;
        }

        /// <summary>
        /// Returns null when the series is NONE, when Padding (used as the strike) or Baseline is
        /// not a valid number, or when EndDate (the expiry) falls before today. An expiry equal to
        /// today still passes, as long as IsBefore is strict.
        /// </summary>
        public override galdaLio.Security CreateForward(ref galdaLio.Underlyings.Underlying underlying, ref OptionPanelState settings)
        {
            if (underlying == null
                || PortfolioSettingsControl2.IsUnavailable<galdaLio.Security>(underlying, 376, 322)
                || settings == null
                || settings.Series == DataFeed.OptionSeries.NONE)
            {
                return null;
            }

            DateTime today = IxroLio.Portfolio.Import.GallalorImport.GetToday('Ⱦ', 637);
            if (!IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Padding, 1001, 'Ϝ')
                || !IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Baseline, 376, 'ō')
                || ExecutionHelper.IsBefore(settings.EndDate, today, 'B', 91))
            {
                return null;
            }

            // When the underlying has price decimals, the format gets a separator text plus one
            // more '#' than the decimal count. For example, 2 decimals appends "###", so the
            // strike in the name can show one extra digit.
            string strikeFormat = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetString(634196061, 1, 9, 7);
            if (PortfolioGridControl.GetPriceDecimals<galdaLio.Security>(underlying, 382, 362) > 0)
            {
                strikeFormat = HedgeColorSettingsControl.ConcatText<string, string, string>(
                    strikeFormat,
                    IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864659042, 4, null),
                    new string('#', PortfolioGridControl.GetPriceDecimals<galdaLio.Security>(underlying, 1, 21) + 1),
                    744, 679);
            }

            galdaLio.Options.Option option;
            string name;
            // CALL produces a WarrantCall. Any other series produces a WarrantPut, because NONE
            // has already been rejected above.
            if (settings.Series == DataFeed.OptionSeries.CALL)
            {
                name = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.Format<string, object, object>(
                    IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864659002, 3, null),
                    settings.Padding.ToString(strikeFormat, PayoffSettingsPanel.GetCulture('Ə', 505)),
                    CashFlowValueResolver.FormatDate<string>(ref settings.EndDate, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 8, 375084190, null), 431, 449),
                    'ˈ', 'ʶ');
                option = new galdaLio.Options.WarrantCall();
            }
            else
            {
                name = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.Format<string, object, object>(
                    KeyHelpers.GetString(2, 13L, 12, 1133357443),
                    settings.Padding.ToString(strikeFormat, PayoffSettingsPanel.GetCulture('ç', 145)),
                    CashFlowValueResolver.FormatDate<string>(ref settings.EndDate, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 2, 375084180, null), 248, 150),
                    'ŗ', 'ĩ');
                option = new galdaLio.Options.WarrantPut();
            }

            DataFeed.SymbolSelection symbol = new DataFeed.SymbolSelection();
            PortfolioGridControl.SetSymbolName<DataFeed.SymbolSelection, string>(symbol, name, 332, 'Ŵ');
            symbol.LotSize = 1;
            // The point value is the absolute Baseline, so a negative baseline still gives a
            // positive multiplier. The hedge builder uses the rounded Baseline instead.
            symbol.PointValue = Math.Abs(settings.Baseline);
            // The import ticker stays the panel caption, while the symbol and option names use the
            // generated strike and expiry text.
            symbol.ImportTicker = settings.Caption;

            option.Name = name;
            option.Strike = settings.Padding;
            // The underlying price is a snapshot of underlying.Last taken when the option is
            // created. It is not updated here.
            option.UnderlyingPrice = underlying.Last;
            option.ExpiryDate = settings.EndDate;
            option.Symbol = symbol;
            option.SetFixedPriceDecimalDigits(8);
            option.SetFixedMinTick(0.00000001);

            // The option is passed by reference, so the value returned is whatever the variable
            // holds after AddOption.
            underlying.AddOption(ref option);
            return option;
        }

        public override bool ContainsTicker(ref System.Collections.Generic.HashSet<string> tickers, galdaLio.BloombergImport.DbBloombergData data)
        {
            // Delegates to the base importer, passing false as its flag.
            return SecurityImporterBase.ImportBloombergData(ref tickers, false, data);
        }

        /// <summary>
        /// Returns true at the first non-null header whose ticker pattern is non-null and matches
        /// the ticker. Null data, null headers, an empty header array or no match all return false.
        /// </summary>
        public override bool IsValidTicker(string ticker, galdaLio.BloombergImport.DbBloombergData data)
        {
            if (data == null || ChartLegendHelpers.GetRatesHeaders<galdaLio.BloombergImport.DbBloombergData>(data, 'ʳ', '˱') == null)
            {
                return false;
            }

            // The headers are read a second time and cast to an array. The null check above only
            // guards the first read.
            galdaLio.BloombergImport.DbBloombergRatesHeader[] headers = (galdaLio.BloombergImport.DbBloombergRatesHeader[])ChartLegendHelpers.GetRatesHeaders<galdaLio.BloombergImport.DbBloombergData>(data, 'Ė', 'Ŕ');
            for (int i = 0; i < headers.Length; i++)
            {
                galdaLio.BloombergImport.DbBloombergRatesHeader header = headers[i];
                if (header == null)
                {
                    continue;
                }

                if (IxroLio.Portfolio.Properties.Resources.GetTickerPattern<galdaLio.BloombergImport.DbBloombergRatesHeader>(header, 737, 653) == null)
                {
                    continue;
                }

                if (IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.IsMatch<string, Regex>(IxroLio.Portfolio.Properties.Resources.GetTickerPattern<galdaLio.BloombergImport.DbBloombergRatesHeader>(header, 238, 130), ticker, 299, 'Ŀ'))
                {
                    return true;
                }
            }

            return false;
        }

        public BloombergStrategyImporter2()
        {
            // Each instance gets its own summary data, whose Importer is a new
            // BloombergStrategyImporter rather than this object.
            simulationSummary = new IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.SimulationSummaryData();
            SecurityImporterBase importer = new BloombergStrategyImporter();
            simulationSummary.Importer = (BloombergStrategyImporter)importer;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridGroupByRow GetGroupByRow<T0>(T0 panel, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            return panel.GroupByRow;
        }

        internal static bool IsBlankText<T0>(T0 value, int key1, char key2) where T0 : class
        {
            // Returns true for null, for an empty string and for any value that is not a string,
            // because the as-cast yields null for non-strings.
            return string.IsNullOrEmpty(value as string);
        }

        internal static void SetInputKeys<T0>(T0 chart, System.Windows.Forms.Keys[] keys, char key1, short key2) where T0 : Nevron.Chart.WinForm.NChartControl
        {
            chart.InputKeys = keys;
        }

        internal static void SetSeriesName<T0, T1>(T1 item, T0 seriesName, char key1, char key2) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.LegendItem
        {
            // The cast through object succeeds only when seriesName is a string or null. Any other
            // type throws InvalidCastException.
            item.SeriesName = (string)(object)seriesName;
        }

        internal static void SetLegendDocking<T0>(T0 legend, System.Windows.Forms.DataVisualization.Charting.Docking docking, char key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Legend
        {
            legend.Docking = docking;
        }

        internal static void SetXValueIndexed<T0>(T0 series, bool indexed, char key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
        {
            series.IsXValueIndexed = indexed;
        }

        internal static bool CheckPermission(calneVo.UserPermissions permission, int key1, short key2)
        {
            // The answer comes from the static UserInfo.HasPermission. The two key arguments do
            // not affect it.
            return calneVo.UserInfo.HasPermission(permission);
        }

        internal static void ReportSetupProgress<T0>(T0 progress, int step, short key1, char key2) where T0 : beeUI.frmProgress
        {
            // Forwards the setup step number to the progress form's NotifySetup.
            progress.NotifySetup(step);
        }
    }
}
