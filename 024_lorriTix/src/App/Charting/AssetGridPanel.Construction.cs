/*
 * Copies one strategy's stop loss across a grid, and holds small static helpers that set toolbar
 * text, element styles, splitter colors, chart axis and grid options, test enum flags, build paths
 * and release a monitor lock. LoadGridData takes the snapshot stored in the settings as its source
 * and clears that setting and the current row. It then writes the source's stop loss into every
 * row's snapshot and StopLoss cell inside a grid data update. BuildFilePath and
 * SetAxisIntervalType pick their action from key XOR check; each other helper does a single
 * property set or call.
 */
using zalneBex;
using lorriTix.Resources.Forms;
using beeSettings;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using lorriTix.Resources.Controls;
namespace App.Charting
{
    internal sealed partial class AssetGridPanel : UserControl
    {
        [System.Security.SecuritySafeCritical]
        static AssetGridPanel()
        {
            // A static constructor runs once, before the first instance is created or static
            // member is used, so the resolver is set up before any helper below is called.
            ctlCointegrationMonitor.InitializeResolver();
        }

        private void LoadGridData(object sender, EventArgs e)
        {
            // The stored snapshot is read first because the next line clears it. Both clears
            // happen before any check, so every early return still leaves the setting and the
            // current row null.
            object previous = this.settings.ownerCharts;
            this.settings.ownerCharts = null;
            this.currentRow = null;
            GridColumn column = ctlSpreadViewComplete_it.GetGridColumn<object, GridPanel, beeSuperGrid>(this.superGrid, ColumnKind.StopLoss, FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 385, 'Ƃ'), 396, 484) as GridColumn;
            // A null or non-snapshot setting fails the is-test, so nothing is copied.
            if (column == null || !(previous is StrategySnapshot))
            {
                return;
            }

            double stopLoss = (previous as StrategySnapshot).StopLoss;
            // Invalid or non-positive values stop the copy; for example 0 or -1.5 is at most
            // double.Epsilon and returns here.
            if (!SpreadUtilities.IsPriceValid(stopLoss, 290, 'Ŀ') || stopLoss <= double.Epsilon)
            {
                return;
            }

            ctlCointegrationResult_it.BeginPanelUpdate<GridPanel>(FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 940, 'ί'), 151, '¡');
            try
            {
                CustomCollection<GridElement> rows = (CustomCollection<GridElement>)lorriTix.ZScoreBacktestResult.GetRows<GridContainer>(FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 31, '\u001C'), 811, 815);
                // foreach casts each element to GridRow. A null element passes as null and is
                // skipped. Any other non-row element throws InvalidCastException, which the catch
                // logs, ending the loop early.
                foreach (GridRow row in rows)
                {
                    if (row == null)
                    {
                        continue;
                    }

                    StrategySnapshot snapshot = lorriTix.Resources.Forms.MainForm.Common.GetElementTag<GridElement>(row, 'Ȥ', 637) as StrategySnapshot;
                    if (snapshot == null)
                    {
                        continue;
                    }

                    // The source snapshot already holds this value, so only the other snapshots
                    // are assigned. The cell is still written for every row, the source row
                    // included.
                    if (!ReferenceEquals(snapshot, previous))
                    {
                        snapshot.StopLoss = stopLoss;
                    }
                    frmInvalidData.GetRowCells<GridRow>(row, 441, 464)[column].Value = stopLoss;
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
            finally
            {
                // Running in finally ends the data update even when a row throws.
                this.superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetToolItemText<T0, T1>(T0 item, T1 text, int key, short check) where T0 : ToolStripItem where T1 : class
        {
            // The double cast needs text to be a string or null; any other type throws
            // InvalidCastException.
            item.Text = (string)(object)text;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool HasEnumFlag<T0, T1>(T0 value, T1 flag, int key, int check) where T0 : Enum where T1 : Enum
        {
            // Enum.HasFlag throws ArgumentException when flag is a different enum type than value,
            // and returns true for a zero flag.
            return value.HasFlag(flag);
        }

        [System.Security.SecuritySafeCritical]
        internal static string BuildFilePath<T0, T1, T2>(T0 first, T2 second, T1 third, short key, char check) where T0 : class where T1 : class where T2 : class
        {
            // Example: key 30 and check 0 give 30 - 30 = 0, so the dialog result is returned. Key
            // 31 and check 0 give 1, so the three strings are joined. Any other result returns
            // null.
            switch ((key ^ check) - 30)
            {
                case 0:
                    return beeUI.Globals.OpenDialog((string)(object)first, (string)(object)second, (string)(object)third);
                case 1:
                    return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
                default:
                    return null;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBackColor2Scheme<T0>(T0 style, eColorSchemePart part, int key, short check) where T0 : ElementStyle
        {
            style.BackColor2SchemePart = part;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetStyleClass<T0, T1>(T0 style, T1 styleClass, int key, char check) where T0 : ElementStyle where T1 : class
        {
            style.Class = (string)(object)styleClass;
        }

        [System.Security.SecuritySafeCritical]
        internal static Size GetClientSize<T0>(T0 control, short key, char check) where T0 : Control
        {
            return control.ClientSize;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SyncWithMonitor<T0>(T0 lockObject, int key, short check)
        {
            // The calling thread must already hold the lock on lockObject, or Monitor.Exit throws
            // SynchronizationLockException.
            System.Threading.Monitor.Exit(lockObject);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSplitterColorScheme<T0>(T0 splitter, eColorSchemePart part, short key, int check) where T0 : ExpandableSplitter
        {
            splitter.BackColor2SchemePart = part;
        }

        [System.Security.SecuritySafeCritical]
        internal static Axis GetAxisX<T0>(T0 area, int key, char check) where T0 : ChartArea
        {
            return area.AxisX;
        }

        [System.Security.SecuritySafeCritical]
        internal static void LogDebugMessage<T0, T1, T2, T3>(T0 logger, T3 format, T1 firstArg, T2 secondArg, char key, short check) where T0 : zalneBex.Logger where T3 : class
        {
            logger.DebugFormat((string)(object)format, firstArg, secondArg);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCustomFilterHelp<T0>(T0 grid, bool show, short key, char check) where T0 : SuperGridControl
        {
            grid.ShowCustomFilterHelp = show;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAxisIntervalType<T0>(T0 axis, DateTimeIntervalType intervalType, short key, short check) where T0 : Axis
        {
            // Example: key 76 and check 1 give 77 - 77 = 0, so IntervalType is set. Key 78 and
            // check 0 give 1, so IntervalOffsetType is set. Any other result changes nothing.
            switch ((key ^ check) - 77)
            {
                case 0:
                    axis.IntervalType = intervalType;
                    break;
                case 1:
                    axis.IntervalOffsetType = intervalType;
                    break;
            }
        }
    }
}
