/*
 * Handles the chart control's ribbon commands and its timed upkeep: changing the symbol of a
 * single-asset source, grouping and ungrouping, saving a default template, and opening a data
 * editor over the backtest series. A static constructor sets shared defaults before any instance
 * is used. The private helpers that process queued updates, closing and drawing state first run
 * three guard checks on the control and the Closing flag. The first two of them reset a shared
 * flag in a finally block, so the flag is cleared even when they return early. ScheduleRedraw
 * re-arms the backtest timeout timer for intraday periodicities before reloading the chart image.
 */
extern alias beeChart010;
#region Imports

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using calneVo;
using zalneBex;
using beeUI;
using Charting;
using DataFeed;
using DataFeed.ChartSources;

#endregion

namespace beeChart
{
    public partial class ctlChart2
    {
        #region Init

        /// <summary>
        /// Runs once per type before first use. It empties the shared instance list, clears the
        /// default symbol and the initialized flag, and sets GlobalPanel to -1 rather than 0.
        /// </summary>
        static ctlChart2()
        {
            defaultSymbol = string.Empty;
            isInitialized = false;
            instances = new List<ctlChart2>();
            GlobalPanel = -1;

            // The format is built by joining three pieces in a fixed order. Changing any one piece
            // changes every title built from it.
            ChartTitleFormat = new string( OrderSignalHandler.GetInvalidFileChars( 675, 758 ) )
                               + new string( beeOptimizationDialogManager.GetInvalidPathChars( 181, 199 ) )
                               + beeChart.Resources.frmOrderCancelOrder.DecodeCachedString( 3, 9L, 1442577118, 3 );
        }

        #endregion Init

        #region Events

        private void OnStartPanelResize( object sender, EventArgs e )
        {
            // IsDirty is raised when a panel resize starts and lowered in OnEndPanelResize, so it
            // stays true only while a resize is in progress.
            backtest.IsDirty = true;
        }

        private void OnEndPanelResize( object sender, _DStockChartXEvents_OnEndPanelResizeEvent e )
        {
            backtest.IsDirty = false;
        }

        private void RaiseStatusChanged( object sender, string message )
        {
            // The null-conditional call makes this a no-op when nothing is subscribed. The
            // incoming sender is dropped and this control is reported as the sender.
            MessageRaised?.Invoke( this, message );
        }

        #endregion Events

        #region Methods

        #region Ribbon

        public void RibbonChangeSymbol()
        {
            // Only single-asset sources can change symbol; any other source type, or none, makes
            // the command do nothing.
            var c = backtest.SourceChart as SingleAsset;

            if ( c == null ) return;

            // The data feed is resolved from the current selection. If it does not turn out to be
            // an IDataFeed, no symbol picker can be shown and the method returns.
            object selection = beeChart.Resources.beeOptimizationDialogManager.ResolveDataFeed<ChartSelection>(
                ChartGroupForm.GetSelection<SingleAsset>( c, '\u0093', 139 ), 946, 907 );
            if ( !( selection is IDataFeed ) ) return;

            var current = ChartGroupForm.GetSelection<SingleAsset>( c, '\u00BF', 167 );

            // The current symbol selection is passed as the picker's preselection only when the
            // equality check on current succeeds; otherwise the picker opens with null.
            var tmp = ( (IDataFeed)selection ).SelectSymbols(
                default( SymbolSelectionFlags ),
                beeChart.Resources.chartSignal.AreSelectionsEqual<ChartSelection, ChartSelection>( current, null, 367, 337 ) ? current.SymbolSelection : null,
                null );
            // A cancelled or empty pick ends the command. Only the first picked symbol is used
            // later, so extra picks are ignored.
            if ( tmp == null || tmp.Count < 1 ) return;

            if ( DataEditForm.AreSymbolsEqual<SymbolSelection, SymbolSelection>( tmp[0], null, 139, 138 ) ) return;

            // The new selection copies the existing chart selection and replaces only its
            // SymbolSelection with the first pick.
            var newSelection = new ChartSelection( ChartGroupForm.GetSelection<SingleAsset>( c, '\u03A2', 954 ) ) { SymbolSelection = tmp[0] };

            // The orders symbol is copied when present, and the new source gets null when it is
            // absent.
            var sel = new SingleAsset( newSelection, c.OrdersSymbol?.CreateCopy() );

            // The selection is changed on this chart first and then propagated, so propagation
            // sees the new source.
            ChangeChartSelection( sel, true );
            PropagateChartSource( sel );
        }

        public void RibbonUngroup()
        {
            // Skipping when there is no group avoids a needless image reload.
            if ( chartGroup == null ) return;

            chartGroup = null;
            ReloadChartImage();
        }

        public void RibbonGroup()
        {
            // The dialog opens with the current group preselected. The using block disposes it,
            // and any result other than OK leaves the group unchanged.
            using ( var frm = new beeChart010::beeChart.frmSelectChartGroup( chartGroup, false ) )
            {
                if ( frm.ShowDialog() != DialogResult.OK ) return;

                chartGroup = frm.SelectedGroup;
                ReloadChartImage();
            }
        }

        public void SaveDefaultTemplate()
        {
            try
            {
                var template = new ChartTemplate( GetChartTemplate() );

                // A template can only be saved under defaultSymbol, so an empty symbol shows an
                // error and nothing is saved.
                if ( template == null || ChartExtensions.IsStringEmpty<string>( defaultSymbol, 658, 724 ) )
                {
                    TextWrapper.ShowErrorDialog<IWin32Window, string, string>(
                        beeChart.Resources.ctlChartRibbon.GetStringTwo(),
                        beeChart.Resources.ctlChartRibbon.GetStringOne(),
                        true,
                        null,
                        597,
                        590 );
                    return;
                }

                // res becomes true if the template carries a backtest name, a strategy name, any
                // indicator, or a drawing object on any panel.
                bool res = !ChartExtensions.IsStringEmpty<string>(
                    beeChart.Resources.frmSelectChart.GetChartName<ChartBacktestSettings>( template.BacktestSettings, '\u00A9', '\u00DC' ), 85, 19 );
                res |= !ChartExtensions.IsStringEmpty<string>(
                    beeChart.Resources.frmSelectChart.GetChartName<ChartBacktestSettings>( template.StrategySettings, '\u022A', '\u025F' ), 317, 379 );
                res |= template.Indicators.Count > 0;

                for ( int n = 0; n < template.Panels.Count; n++ )
                {
                    res |= template.Panels[n].DrawingObjects.Count > 0;
                }

                if ( res )
                {
                    // The task dialog is shown only when the template holds such content. Only a
                    // return value of 100 strips that content; any other answer saves the template
                    // as it is.
                    if ( beeChart.Resources.DataManager.ShowTaskDialog<IWin32Window, string, string, string, string, string>(
                            beeChart.Resources.ctlChartRibbon.GetStringEleven(),
                            beeChart.Resources.ctlChartRibbon.GetStringSeven(),
                            new[]
                            {
                                beeChart.Resources.ctlChartRibbon.GetStringTen(),
                                beeChart.Resources.ctlChartRibbon.GetStringTwelve()
                            },
                            null,
                            beeChart.Resources.frmEditData.DecodeString( typeof( beeChart.Properties.Settings ), 1554630103, 1 ),
                            beeChart.Resources.frmEditData.DecodeString( typeof( ExpertListControl ), 1554630097, 7 ),
                            false,
                            beeChart.Resources.frmEditData.DecodeString( typeof( beeChart.Resources.chartStrategy ), 1554630100, 2 ),
                            '\u0180',
                            462 ) == 100 )
                    {
                        // Setting both names to empty strings makes the later emptiness checks see
                        // no backtest or strategy settings.
                        TimeFrameSettingsPanel.SetName<string, ChartBacktestSettings>( template.BacktestSettings, string.Empty, '\u02DF', 645 );
                        TimeFrameSettingsPanel.SetName<string, ChartBacktestSettings>( template.StrategySettings, string.Empty, '\u0319', 835 );

                        template.Indicators.Clear();

                        for ( int n = 0; n < template.Panels.Count; n++ )
                        {
                            template.Panels[n].DrawingObjects.Clear();
                        }
                    }
                }

                // The template is saved under defaultSymbol, whether or not it was stripped.
                ChartTemplate.Save( template, defaultSymbol );

                beeDialogs.ShowTaskMessage( beeChart.Resources.ctlChartRibbon.GetStringNine(), beeChart.Resources.ctlChartRibbon.GetStringEight(), true, null );
            }
            catch ( Exception e )
            {
                // Any failure while building, stripping or saving the template is logged and
                // reported in an error dialog instead of being rethrown.
                Logger.Main.Error( e );

                beeDialogs.ShowTaskError( beeChart.Resources.ctlChartRibbon.GetStringTwo(), beeChart.Resources.ctlChartRibbon.GetStringOne(), true, null );
            }
        }

        public void RibbonEditData()
        {
            var renderer = new ChartRenderer();
            renderer.Owner = this;

            // The renderer is created before this check, so it is simply dropped when there is no
            // source chart.
            if ( backtest.SourceChart == null ) return;

            string title = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString( 13, 11L, 1442576476, 8 );

            Periodicity periodicity = SeriesStyle.GetPeriodicity<PeriodicityPair>(
                DataEditorControl.FindPeriodicity<IChartSource>( backtest.SourceChart, 979, 1017 ), 574, '\u026E' );

            // Periodicity values -3 to 0 share one title and 1 to 2 share another; any other value
            // keeps the default title decoded above.
            switch ( (int)periodicity )
            {
                case -3:
                case -2:
                case -1:
                case 0:
                    title = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString( 10, 2L, 1442576574, 5 );
                    break;

                case 1:
                case 2:
                    title = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString( 15, 2L, 1442576546, 3 );
                    break;
            }

            int precision = beeChart.Resources.frmOrderCancelOrder.GetPrecision<IChartSource>( backtest.SourceChart, 73, '*' );

            string format = IndexRangeEventArgs.ResolveString( 15, 7, 1836971423, 1L );

            // For a positive precision, '#' repeated precision times is joined into the format;
            // precision 3 adds "###". Zero or negative precision keeps the base format.
            if ( precision > 0 )
            {
                format = beeChart.Resources.frmOrderCancelOrder.OpenDialogText<string, string, string>(
                    format,
                    beeChart.Resources.frmOrderCancelOrder.DecodeCachedString( 14, 2L, 1442577109, 8 ),
                    new string( '#', precision ),
                    '\u00D0',
                    177 );
            }

            // The editor opens modeless over the live backtest series. HandleClosing is attached
            // before Show so the renderer sees the form close.
            renderer.Form = new DataEditForm( backtest.Series, title, format );
            renderer.Form.FormClosing += renderer.HandleClosing;
            renderer.Form.Show();
            renderer.Form.BringToFront();
        }

        #endregion Ribbon

        private void ResetChartState()
        {
            ProcessEventQueue();
        }

        private void ProcessQueuedUpdates()
        {
            try
            {
                // Each guard returns early, but the finally block still clears IsCancelled, so a
                // skipped run never leaves the flag set.
                if ( beeChart.Resources.Common.GetControlState<Control>( this, '\u00DB', 147 ) ) return;
                if ( beeChart.Resources.ctlSidebarBacktest.IsControlDisposed<Control>( this, 177, 179 ) ) return;
                if ( beeChart.Resources.DataManager.ReadThreadSafeBool<ThreadSafeBool>( Closing, '\u0260', 558 ) ) return;

                OnWarningTimerTick( this, EventArgs.Empty );
            }
            finally
            {
                backtest.IsCancelled.Value = false;
            }
        }

        private void ProcessClosing()
        {
            try
            {
                if ( beeChart.Resources.Common.GetControlState<Control>( this, '\u03F0', 952 ) ) return;
                if ( beeChart.Resources.ctlSidebarBacktest.IsControlDisposed<Control>( this, 814, 812 ) ) return;
                if ( beeChart.Resources.DataManager.ReadThreadSafeBool<ThreadSafeBool>( Closing, '\u03B9', 1015 ) ) return;

                // closingFlag is cleared in finally, even if UpdateChartState throws.
                UpdateChartState();
            }
            finally
            {
                closingFlag.Value = false;
            }
        }

        private void UpdateDrawingState()
        {
            if ( beeChart.Resources.Common.GetControlState<Control>( this, '\u012E', 358 ) ) return;
            if ( beeChart.Resources.ctlSidebarBacktest.IsControlDisposed<Control>( this, 4, 6 ) ) return;
            if ( beeChart.Resources.DataManager.ReadThreadSafeBool<ThreadSafeBool>( Closing, '\u0140', 270 ) ) return;

            if ( !DrawingLineStudy ) return;

            // DrawingLineStudy stays set while the chart's object count for type -1 still equals
            // pendingCount2, or while the user is editing.
            if ( ProgressPanel.GetObjectCount2<AxStockChartX>( StockChartX1, (STOCKCHARTXLib.ObjectType)( -1 ), 463, '\u01FA' ) == pendingCount2 ) return;

            if ( StockChartX1.UserEditing ) return;

            DrawingLineStudy = false;
        }

        private void ScheduleRedraw()
        {
            // The ribbon update is scheduled before any early return below, so it happens on every
            // call.
            ScheduleRibbonUpdate();

            if ( backtest.TimeoutTimer != null && backtest.SourceChart != null )
            {
                object periodicity = DataEditorControl.FindPeriodicity<IChartSource>( backtest.SourceChart, 264, 290 );

                if ( !( periodicity is PeriodicityPair ) ) return;

                var pair = (PeriodicityPair)periodicity;

                Periodicity kind = SeriesStyle.GetPeriodicity<PeriodicityPair>( pair, 778, '\u035A' );

                // Only periodicity values 1 to 5 count as intraday; any other value returns before
                // the timer is touched.
                bool intraday = (int)kind >= 1 && (int)kind <= 5;

                if ( !intraday ) return;

                DateTime now = ChartSettingsPanel2.CurrentTimestamp( '\u014F', '\u013A' );
                DateTime next = OrderQuantityView.GetNextBarTime<IChartSource>( backtest.SourceChart, '\u018C', 423 );

                // An early return here or below also skips ReloadChartImage,
                // RedrawOpenPositionLine and UpdateChartStyles at the end.
                if ( next == DateTime.MinValue ) return;

                int seconds = ChartPropertyApplier.GetPeriodSeconds<PeriodicityPair>( pair, '\u02E7', 679 );

                if ( seconds < 1 ) return;

                // next moves forward by whole periods while IsEarlierThan(next, now) holds; with
                // 60 seconds, each pass moves it one minute later.
                while ( beeChart.Resources.frmStrategySettings.IsEarlierThan( next, now, 892, 889 ) )
                {
                    next = beeChart.Resources.frmSelectChartGroup.AddSecondsToDate( ref next, seconds, 830, 877 );
                }

                DateTime date = ControllerSelectionForm.GetDate( ref next, 624, 612 );
                TimeSpan timeOfDay = ChartOrder.GetTimeOfDay( ref next, 420, 498 );

                // The time of day is converted, rounded and added back to the date as minutes,
                // giving the instant the timer aims at.
                next = date.AddMinutes( beeChart.Resources.frmEditData.RoundValue( SignalColorEditor.ConvertTimeSpan( ref timeOfDay, 444, 494 ), 720, '\u02F0' ) );

                // The delay is measured from DateTime.Now, not from the now value read above, so a
                // target already reached or passed ends the method.
                TimeSpan delay = next - DateTime.Now;

                if ( delay.TotalMilliseconds < double.Epsilon ) return;

                // The due time is rounded up to whole milliseconds and the period is one bar; a
                // delay of 1500.2 ms with 60-second bars gives Change(1501, 60000).
                backtest.TimeoutTimer.Change( (int)Math.Ceiling( delay.TotalMilliseconds ), seconds * 1000 );
            }

            // These run when there is no timer or source chart, and after the timer has been
            // re-armed.
            ReloadChartImage();
            RedrawOpenPositionLine( true, false );
            UpdateChartStyles( false );
        }

        private ChartTemplate CurrentTemplate()
        {
            return GetChartTemplate();
        }

        private void ResetGroup()
        {
            ReloadChartImage();
        }

        #endregion Methods
    }
}
