/*
 * Shows a list of securities for one strategy context as rows in a grid panel, and can be nested
 * inside a given grid container. The constructor picks a font and a read-only flag, applies fixed
 * grid settings and a bold title, then builds columns from the context's own column list or from a
 * default layout. RefreshGrid rebuilds the whole grid. RefreshRows refreshes the rows in place and
 * may call RefreshGrid first. Both wrap their work in an update bracket that is always closed in a
 * finally block. Dispose clears the stored context and container, and disposes the font only when
 * this panel created it.
 */
using galdaLio.Analysis;
using galdaLio.Strategies;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using IxroLio.Portfolio.Resources;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Strategy;
using IxroLio.Tools;
using IxroLio.UI;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.Portfolio.Resources.Charts;


using Point = System.Drawing.Point;

using WinFormsApp = System.Windows.Forms.Application;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : IxroLio.UI.AbstractPartControl
    {
        internal sealed partial class ActiveStrategyBinder : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            public ActiveStrategyBinder(galdaLio.Strategies.StrategyContext context, DevComponents.DotNetBar.SuperGrid.GridContainer container)
            {
                // The context may be null. RefreshRows then does nothing, and the column setup
                // below falls back to the default layout.
                strategyContext = context;
                AlertSettings.Container = container;
                // The font is taken from the container and the panel joins it only when a
                // container is given and the lookup on it returns an element. Otherwise the panel
                // stands alone with a font it creates itself.
                if (AlertSettings.Container != null && IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.GetSuperGrid<DevComponents.DotNetBar.SuperGrid.GridElement>(AlertSettings.Container, 'Ƚ', 'Ʉ') != null)
                {
                    gridFont = StrategyGridForm.GetControlFont<System.Windows.Forms.Control>(IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.GetSuperGrid<DevComponents.DotNetBar.SuperGrid.GridElement>(AlertSettings.Container, 'ʌ', '˵'), 194, 155);
                    // Adds this panel to the container's item collection, so it is shown as a
                    // nested panel of that container.
                    StrategyGridForm.GetGridRows<DevComponents.DotNetBar.SuperGrid.GridContainer>(container, 395, 488).Add(this);
                }
                else
                {
                    // Only this branch creates a font, and only this branch sets isReadOnly.
                    // Dispose relies on that pairing to release just the font owned by this panel.
                    gridFont = new System.Drawing.Font(CorrelationPartControl.ResolveText(16, null, 4, 659709410), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                    isReadOnly = true;
                }
                // An exception from column setup or from applying the font is discarded. The
                // settings below are still applied either way.
                try
                {
                    InitializeComponents();
                    StrategyGridForm.SetFont<DevComponents.DotNetBar.SuperGrid.GridPanel, System.Drawing.Font>(this, gridFont, '\u0095', 'Ì');
                }
                catch
                {
                }
                JsonNetSerializer.SetReadOnly<DevComponents.DotNetBar.SuperGrid.GridContainer>(this, true, 'q', 3);
                PortfolioSettingsForm.ApplyGridOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(this, false, 298, 'ă');
                IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ConfigureGridPanel<DevComponents.DotNetBar.SuperGrid.GridPanel>(this, false, 355, 279);
                PortfolioSettingsForm.ApplyGridOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(this, false, 767, '˕');
                PortfolioChartControl3.SetRowHeadersVisible<DevComponents.DotNetBar.SuperGrid.GridPanel>(this, false, 893, 881);
                CastHelper.SetSelectionGranularity<DevComponents.DotNetBar.SuperGrid.GridPanel>(this, DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Row, '\u0381', 'Υ');
                IxroLio.Portfolio.Resources.Import.SetVisible<DevComponents.DotNetBar.SuperGrid.GridElement>(PortfolioWorkspaceControl.GetGridTitle<DevComponents.DotNetBar.SuperGrid.GridPanel>(this, 201, 154), true, 'Ɵ', 393);
                IxroLio.Portfolio.Resources.Import.ႣႭ<DevComponents.DotNetBar.SuperGrid.GridTextRow>(PortfolioWorkspaceControl.GetGridTitle<DevComponents.DotNetBar.SuperGrid.GridPanel>(this, 159, 204), 22, 131, 247);
                PortfolioWorkspaceControl.GetGridTitle<DevComponents.DotNetBar.SuperGrid.GridPanel>(this, 966, 917).Text = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(7, 1365467504, typeof(MessageTypeRef));
                base.DefaultVisualStyles.TitleStyles.Default.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(7, null, 1, 659709415), 10.25f, System.Drawing.FontStyle.Bold);
                // A context with a non-null, non-empty column list supplies its own columns. The
                // return stops the default layout from being applied on top of them.
                if (strategyContext != null && strategyContext.MixedViewColumns != null && strategyContext.MixedViewColumns.Count > 0)
                {
                    ConfigureColumns(strategyContext.MixedViewColumns, false);
                    return;
                }
                ConfigureColumns(galdaLio.Security.GetDefaultLayout(), false);
            }

            /// <summary>
            /// Runs only on explicit disposal. The font is handed off only when isReadOnly shows
            /// this panel created it, so a font borrowed from the container is left alone.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (isReadOnly && gridFont != null)
                    {
                        PortfolioLegColorsControl.ႷႼ<System.Drawing.Font>(gridFont, 'Ɉ', 589);
                        gridFont = null;
                    }
                    AlertSettings.Container = null;
                    strategyContext = null;
                }
                base.Dispose(disposing);
            }

            private void InitializeComponents()
            {
                ChartPartControl.InitializeGridColumns<DevComponents.DotNetBar.SuperGrid.GridPanel>(this, null, 'ƭ', 463);
            }

            /// <summary>
            /// The finally block closes the update begun on the first line even when RebuildRows
            /// throws, so the grid is not left stuck in update mode.
            /// </summary>
            public void RefreshGrid()
            {
                try
                {
                    PortfolioPanel.BeginGridUpdate<DevComponents.DotNetBar.SuperGrid.GridPanel>(this, 860, 890);
                    RebuildRows();
                }
                finally
                {
                    base.EndDataUpdate();
                }
            }

            /// <summary>
            /// Updates the rows already in the grid without rebuilding them, unless the context's
            /// redraw mode calls for a full rebuild first.
            /// </summary>
            public void RefreshRows()
            {
                if (strategyContext == null)
                {
                    return;
                }
                try
                {
                    // A full rebuild runs only when the redraw mode is FULL and the calendar check
                    // returns false. RefreshGrid closes its own update before the one opened
                    // further down.
                    if (PayoffChartControl.ResolveRedrawMode<galdaLio.Strategies.StrategyContext>(strategyContext, 807, '͓') == galdaLio.Strategies.StrategyRedrawMode.FULL
                        && !IxroLio.Portfolio.Resources.Controls.Simulation.GetFullRecalcFromCalendar<galdaLio.Strategies.StrategyContext>(strategyContext, 460, 412))
                    {
                        RefreshGrid();
                    }

                    System.DateTime analysisDate = ChartPartControl.GetAnalysisDate<galdaLio.Strategies.StrategyContext>(strategyContext, 182, 253);
                    // An analysis date of MinValue, MaxValue or any date in the year 1970 is
                    // replaced by the helper's timestamp. For example, DateTime.MinValue leads to
                    // the GetTimestamp result being used for every row.
                    if (PortfolioSimulationWizard.AreDatesEqual(analysisDate, System.DateTime.MinValue, 976, 959)
                        || PortfolioSimulationWizard.AreDatesEqual(analysisDate, System.DateTime.MaxValue, 413, 498)
                        || PortfolioPanel3.GetYear(ref analysisDate, '\u001D', 76) == 1970)
                    {
                        analysisDate = PortfolioPanel3.GetTimestamp('È', 'Ï');
                    }

                    int rowHeight = ChartPointRangeForm.GetGridRowHeight<DevComponents.DotNetBar.SuperGrid.GridPanel>(this, 'Ť', 'Ń');
                    // A grid row height of zero or less falls back to 22. For example, a reported
                    // height of 0 gives every refreshed row a height of 22.
                    if (rowHeight < 1)
                    {
                        rowHeight = 22;
                    }

                    PortfolioPanel.BeginGridUpdate<DevComponents.DotNetBar.SuperGrid.GridPanel>(this, 287, 313);
                    System.Collections.Generic.List<DevComponents.DotNetBar.SuperGrid.GridRow> rows = new System.Collections.Generic.List<DevComponents.DotNetBar.SuperGrid.GridRow>();
                    // Flattens every row at every nesting depth into one list, so nested rows are
                    // refreshed too.
                    CollectRows(StrategyGridForm.GetGridRows<DevComponents.DotNetBar.SuperGrid.GridContainer>(this, 656, 755), ref rows);

                    System.Collections.Generic.List<DevComponents.DotNetBar.SuperGrid.GridRow> removedRows = new System.Collections.Generic.List<DevComponents.DotNetBar.SuperGrid.GridRow>();
                    foreach (DevComponents.DotNetBar.SuperGrid.GridRow row in rows)
                    {
                        if (row == null)
                        {
                            continue;
                        }
                        // Only rows tagged with a Security are touched. Rows with no tag or
                        // another tag type are skipped.
                        galdaLio.Security security = GridFontHelper.GetTag<DevComponents.DotNetBar.SuperGrid.GridElement>(row, 'ͼ', 797) as galdaLio.Security;
                        if (security == null)
                        {
                            continue;
                        }
                        // Rows whose security is reported disposed are only queued here. They are
                        // removed from this panel's Rows after the walk, so the grid's collections
                        // stay unchanged while rows are being updated.
                        if (PortfolioSettingsControl2.IsSecurityDisposed<galdaLio.Security>(security, 'y', 53))
                        {
                            removedRows.Add(row);
                            continue;
                        }
                        // A security that the context does not return is left as it is. It is
                        // neither updated nor removed.
                        if (ItemPickerForm.FindSecurity<galdaLio.Security, galdaLio.Strategies.StrategyContext>(strategyContext, security, 448, 496) == null)
                        {
                            continue;
                        }
                        row.RowHeight = rowHeight;
                        PopulateRow(row, security, analysisDate);
                    }

                    foreach (DevComponents.DotNetBar.SuperGrid.GridRow row in removedRows)
                    {
                        this.Rows.Remove(row);
                    }
                }
                finally
                {
                    base.EndDataUpdate();
                }
            }

            public void ApplyFont()
            {
                // Passes the panel's current font to the helper together with the panel. It may be
                // the container's font or the one created in the constructor.
                IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ႨႤ<System.Drawing.Font, DevComponents.DotNetBar.SuperGrid.GridPanel>(this, gridFont, 453, 'Ʃ');
            }

            /// <summary>
            /// Walks depth-first and appends each row before descending into it when the element is
            /// also a container. For example, a row R holding rows A and B yields R, A, B. A null
            /// collection or list adds nothing.
            /// </summary>
            private void CollectRows(DevComponents.DotNetBar.SuperGrid.GridItemsCollection items, ref System.Collections.Generic.List<DevComponents.DotNetBar.SuperGrid.GridRow> rows)
            {
                if (items == null || rows == null)
                {
                    return;
                }
                foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in items)
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow row = element as DevComponents.DotNetBar.SuperGrid.GridRow;
                    if (row != null)
                    {
                        rows.Add(row);
                    }
                    DevComponents.DotNetBar.SuperGrid.GridContainer childContainer = element as DevComponents.DotNetBar.SuperGrid.GridContainer;
                    if (childContainer != null)
                    {
                        // Recursion follows the child's own item collection, so there is no limit
                        // on nesting depth.
                        CollectRows(StrategyGridForm.GetGridRows<DevComponents.DotNetBar.SuperGrid.GridContainer>(childContainer, 280, 379), ref rows);
                    }
                }
            }
        }
    }
}
