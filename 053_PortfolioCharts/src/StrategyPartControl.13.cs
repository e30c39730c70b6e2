/*
 * Builds a fixed-width text report of the portfolio's strategies and writes it to a file the user
 * picks, and routes toolbar clicks to whichever handler is active. The export checks the
 * portfolio, its main underlying and its correlation before showing a save dialog. It then gathers
 * one BarSnapshot per ticker from each strategy's underlying history and portfolio correlation
 * figures, and writes a header, column titles, a row per ticker and a closing rule. The click
 * handlers share activeHandler and ClearSelection with the rest of the class: each reads the
 * handler, clears the selection, then passes the click on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using zalneBex;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;

using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        #region Private Events

        /// <summary>
        /// Any exception is logged and swallowed, and the file is written only at the very end, so
        /// a failure partway leaves no file behind.
        /// </summary>
        private void ExportStrategiesCsv( object sender, EventArgs e )
        {
            try
            {
                // This runs before every early return, so the selection is cleared even when the
                // export stops on a validation error.
                ClearSelection();

                // A missing portfolio or an empty strategy collection shows an error form and ends
                // the export before any dialog opens.
                if ( gridHost.Portfolio == null || gridHost.Portfolio.Strategies == null || gridHost.Portfolio.Strategies.Count < 1 )
                {
                    ChartSettingsHelper.ShowErrorForm<string, IWin32Window, string>(
                        HedgeSettingsPanel.DecryptString( 1272593620, 5, typeof( PortfolioChartControl2.ScaleAdjuster ) ),
                        HedgeHistoryPanel.DecodeString( null, 0, 1728780957, '\u001B' ),
                        true, null, 154, 252 );
                    return;
                }

                // The main underlying is required: it goes into the report header and picks out
                // the row whose Open is replaced below.
                string mainUnderlying = GallalorImport.GetCorrelationMainUnderlying( gridHost.Portfolio, '˦', 753 );

                if ( CorrelationSettingsControl.IsNullOrEmptyString( mainUnderlying, 78, '\u0018' ) )
                {
                    ChartSettingsHelper.ShowErrorForm<string, IWin32Window, string>(
                        HedgeSettingsPanel.DecryptString( 1272593625, 8, typeof( PortfolioPanel ) ),
                        ImportHelper.DecodeText( 840860404, 6, null, typeof( PayoffSummaryControl ) ),
                        true, null, 732, 698 );
                    return;
                }

                // The export continues only when the portfolio passes this correlation check.
                if ( !ChartPointRangeForm.IsCorrelatedPortfolio( gridHost.Portfolio, 481, 430 ) )
                {
                    ChartSettingsHelper.ShowErrorForm<string, IWin32Window, string>(
                        HedgeSettingsPanel.DecryptString( 1272593619, 2, typeof( BloombergImportForm.RatesRefreshState ) ),
                        ItemPickerForm.LookUpString( null, 1379918145, null, 1 ),
                        true, null, 595, 565 );
                    return;
                }

                // The suggested file name formats the portfolio name into one text and joins a
                // second text to the result.
                string defaultName = HedgeSummaryPanel.ConcatText(
                    StateCodeAttribute.FormatText<object, string>(
                        HedgeSettingsPanel.DecryptString( 1272592827, 1, typeof( PortfolioRecord ) ),
                        FormRenameStrategy.GetPortfolioName( gridHost.Portfolio, 958, 926 ),
                        'e', 'K' ),
                    ItemPickerForm.LookUpString( null, 1379919055, null, 2 ),
                    503, 433 );

                // The dialog opens on the Desktop folder; a null or empty result is treated as a
                // cancel and ends the export quietly.
                string file = ctlViewHistoryMesh.ShowSaveDialog(
                    PortfolioRecord.DecodeString( null, 8, 491056635, 'Ä' ),
                    CsvImport.GetSpecialFolder( Environment.SpecialFolder.Desktop, 'Ţ', 'Ğ' ),
                    defaultName, 150, 244 );

                if ( CorrelationSettingsControl.IsNullOrEmptyString( file, 467, 'ƅ' ) )
                    return;

                // This one value is printed in the header and also overrides Open on the main
                // underlying's row.
                double referenceVolatility = HedgeHistoryPanel.GetReferenceVolatility( gridHost.Portfolio, '#', 'S' );
                // Widened through PickBound with each ticker's text length, then turned into the
                // ticker column width after the loop.
                int tickerWidth = 0;

                // Keying by ticker gives one row per ticker, and the SortedDictionary emits rows
                // in its default string comparer's order rather than in strategy order.
                var snapshots = new SortedDictionary<string, BarSnapshot>();

                foreach ( KeyValuePair<string, StrategyContext> pair in gridHost.Portfolio.Strategies )
                {
                    // Strategies with no value, no underlying or no historical bars are skipped
                    // without any message, so they never appear in the report.
                    if ( pair.Value == null )
                        continue;

                    Underlying underlying = ControlDockHelper.GetUnderlying( pair.Value, 498, 500 );
                    if ( underlying == null )
                        continue;

                    var bars = CtlAnalysis.GetHistoricalBars( underlying, 'ǥ', 414 );
                    if ( bars == null )
                        continue;

                    string ticker = PortfolioHistoryForm.GetTicker( underlying, 988, 1018 );

                    var snapshot = new BarSnapshot( bars );
                    // Open, Scale and Multiplier come from the portfolio per ticker, while High,
                    // Low and Label come from the strategy itself.
                    snapshot.Open = RenameStrategyForm.GetCorrelationVolatility( gridHost.Portfolio, ticker, 'ɏ', 'ȑ' );
                    snapshot.Scale = IxroLio.Portfolio.Resources.Import.GetScaleValue( gridHost.Portfolio, ticker, 'y', 'C' );
                    snapshot.Multiplier = PortfolioRecord.GetCorrelation( gridHost.Portfolio, ticker, 139, 'Î' );
                    snapshot.High = ImportHelper.GetHighValue( pair.Value, 439, 395 );
                    snapshot.Low = CtlAnalysis.GetLowValue( pair.Value, 708, 741 );
                    snapshot.Label = BloombergRateEntry.GetStrategyLabel( pair.Value, '˝', 764 );

                    // For the main underlying, the per-ticker value read above is discarded in
                    // favour of the reference volatility.
                    if ( ctlGreeksHistogram.AreEqual( ticker, mainUnderlying, 600, 548 ) )
                        snapshot.Open = referenceVolatility;

                    // For example, Low 2.0 and Multiplier 0.5 give a Range of 1.0.
                    snapshot.Range = snapshot.Low * snapshot.Multiplier;

                    // When two strategies share a ticker, the later one replaces the earlier, so
                    // the last strategy seen wins.
                    if ( snapshots.ContainsKey( ticker ) )
                        snapshots.Remove( ticker );

                    snapshots.Add( ticker, snapshot );

                    tickerWidth = HistogramSettingsView.PickBound( SimulationOptions.GetTextLength( ticker, 163, 213 ), tickerWidth, 'ʙ', 703 );
                }

                // Every title and row pads its first field to this width, so all lines line up
                // under the header.
                int tickerColumn = SecurityAdjuster.RoundUpToPowerOfTwo( tickerWidth, 878, 829 );
                var report = new StringBuilder();

                // Header line: a text, the main underlying padded to the ticker column, a
                // separator text and the reference volatility in invariant culture, wrapped in two
                // AppendNewLine calls.
                CsvImport.AppendNewLine(
                    CsvImport.AppendNewLine(
                        ItemPickerForm.AppendText(
                            ItemPickerForm.AppendText(
                                ItemPickerForm.AppendText(
                                    ItemPickerForm.AppendText( report, PortfolioWorkspaceControl.LookupStringB( 'Ü', 0, 864650265 ), '\u031F', 853 ),
                                    OptionLegModel.PadText( mainUnderlying, tickerColumn, 'Ƨ', 511 ), 'ǆ', 396 ),
                                PortfolioWorkspaceControl.LookupString( 2016741401, 0, null, ',' ), 'β', 1016 ),
                            referenceVolatility.ToString( IxroLio.Portfolio.Resources.Controls.Simulation.ResolveFormat( 11, 692731594, null, 6 ), PortfolioHistoryControl.GetInvariantCulture( 'G', 'O' ) ), 'ţ', 297 ),
                        'Ώ', 'ϸ' ),
                    'ȳ', 'Ʉ' );

                // Column titles use the same widths and the same left or right padding as the data
                // fields in each row: ticker column, then 12, 12, 12, 16, 20, 16 and 24.
                ItemPickerForm.AppendText( report, SimulationOptions.PadText( PortfolioRecord.DecodeString( null, 0, 491053452, '¢' ), tickerColumn, 607, 599 ), 'ʷ', 765 );
                ItemPickerForm.AppendText( report, OptionLegModel.PadText( ImportHelper.DecodeText( 840860182, 4, null, typeof( PayoffTableControl ) ), 12, 337, 345 ), 'ű', 315 );
                ItemPickerForm.AppendText( report, SimulationOptions.PadText( HedgeHistoryPanel.DecodeString( null, 8, 1728781171, 's' ), 12, 105, 97 ), '\u034C', 774 );
                ItemPickerForm.AppendText( report, ctlCommitmentPieChart.PadTextLeft( ImportHelper.DecodeText( 840860165, 2, null, typeof( PortfolioHistoryControl.SeriesKind ) ), 12, 'Ȏ', 'ȍ' ), 'õ', 191 );
                ItemPickerForm.AppendText( report, ctlCommitmentPieChart.PadTextLeft( HedgeHistoryPanel.DecodeString( null, 4, 1728781170, 'M' ), 16, '\u0017', '\u0014' ), '˨', 674 );
                ItemPickerForm.AppendText( report, ctlCommitmentPieChart.PadTextLeft( ImportHelper.DecodeText( 840860168, 2, null, typeof( JsonNetSerializer ) ), 20, 'ʪ', 'ʩ' ), 'Ǵ', 446 );
                ItemPickerForm.AppendText( report, ctlCommitmentPieChart.PadTextLeft( HedgeHistoryPanel.DecodeString( null, 7, 1728781162, '\u000B' ), 16, 'q', 'r' ), '\u0300', 778 );
                report.Append( ImportHelper.DecodeText( 840860197, 1, null, typeof( LabelReader ) ).PadLeft( 24 ) );
                report.AppendLine();

                // The rule is exactly as wide as a padded row. With a ticker column of 8, it is 8
                // + 112 = 120 dashes.
                int lineWidth = tickerColumn + 12 + 12 + 12 + 16 + 20 + 16 + 24;
                report.Append( new string( '-', lineWidth ) ).AppendLine();

                // PadRight and PadLeft never truncate, so a value longer than its column pushes
                // the later columns of that row to the right.
                foreach ( KeyValuePair<string, BarSnapshot> entry in snapshots )
                {
                    BarSnapshot snapshot = entry.Value;

                    report.Append( entry.Key.PadRight( tickerColumn ) );
                    // The dates use resolved format texts with the current culture, while the
                    // numeric columns use fixed format texts with the invariant culture.
                    report.Append( snapshot.FirstDate.ToString( ctlViewHistoryMesh.ResolveCachedText( 7, 1365469641, typeof( ChartPointRangeForm.DisplayMode ) ) ).PadRight( 12 ) );
                    report.Append( snapshot.LastDate.ToString( ctlViewHistoryMesh.ResolveCachedText( 0, 1365469646, typeof( GallalorImportPhysical ) ) ).PadRight( 12 ) );
                    report.Append( snapshot.BarCount.ToString().PadLeft( 12 ) );
                    report.Append( snapshot.LastClose.ToString( ImportHelper.DecodeText( 840860816, 4, null, typeof( PayoffAnalysisControl.DelegateCache ) ), CultureInfo.InvariantCulture ).PadLeft( 16 ) );
                    report.Append( snapshot.Open.ToString( IxroLio.Portfolio.Resources.Controls.Simulation.ResolveFormat( 21, 692731595, null, 7 ), CultureInfo.InvariantCulture ).PadLeft( 20 ) );
                    report.Append( snapshot.Scale.ToString( IxroLio.Portfolio.Resources.Controls.Simulation.ResolveFormat( 10, 692731599, null, 3 ), CultureInfo.InvariantCulture ).PadLeft( 16 ) );
                    report.Append( snapshot.Multiplier.ToString( IxroLio.Portfolio.Resources.Controls.Simulation.ResolveFormat( 12, 692731594, null, 6 ), CultureInfo.InvariantCulture ).PadLeft( 24 ) );
                    report.AppendLine();
                }

                // A closing rule of the same width ends the table.
                report.Append( new string( '-', lineWidth ) ).AppendLine();

                // WriteAllText replaces any existing file at the chosen path with the whole report
                // at once.
                File.WriteAllText( file, report.ToString() );
            }
            catch ( Exception ex )
            {
                // The error is only logged; the user sees no message for failures in this block.
                Logger.Iceberg.Error( ex );
            }
        }

        /// <summary>
        /// The handler is read into a local before ClearSelection, so the call goes to the handler
        /// that was active at click time whatever clearing does to the field. This one forwards to
        /// RunAlertDialog.
        /// </summary>
        private void OnCopyClick( object sender, EventArgs e )
        {
            var handler = activeHandler;
            ClearSelection();

            // With no active handler, the click still clears the selection but does nothing else.
            if ( handler != null )
                handler.RunAlertDialog( sender, e );
        }

        /// <summary>
        /// Same pattern as the other click handlers, forwarding the original sender and arguments
        /// to EditSelectedAlert.
        /// </summary>
        private void OnSaveClick( object sender, EventArgs e )
        {
            var handler = activeHandler;
            ClearSelection();

            if ( handler != null )
                handler.EditSelectedAlert( sender, e );
        }

        /// <summary>
        /// Same capture, clear and forward pattern, here calling RemoveSelectedAlert.
        /// </summary>
        private void OnRefreshClick( object sender, EventArgs e )
        {
            var handler = activeHandler;
            ClearSelection();

            if ( handler != null )
                handler.RemoveSelectedAlert( sender, e );
        }

        /// <summary>
        /// Same capture, clear and forward pattern, here calling ClearAllAlerts.
        /// </summary>
        private void OnClearClick( object sender, EventArgs e )
        {
            var handler = activeHandler;
            ClearSelection();

            if ( handler != null )
                handler.ClearAllAlerts( sender, e );
        }

        /// <summary>
        /// Same capture, clear and forward pattern, here calling AddAlert.
        /// </summary>
        private void OnHelpClick( object sender, EventArgs e )
        {
            var handler = activeHandler;
            ClearSelection();

            if ( handler != null )
                handler.AddAlert( sender, e );
        }

        /// <summary>
        /// Same capture, clear and forward pattern, here calling ApplyStrategyAlert.
        /// </summary>
        private void OnCloseClick( object sender, EventArgs e )
        {
            var handler = activeHandler;
            ClearSelection();

            if ( handler != null )
                handler.ApplyStrategyAlert( sender, e );
        }

        #endregion Private Events
    }
}
