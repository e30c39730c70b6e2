/*
 * Two nested grid panels of the part control. The alert panel's refresh discards every cached
 * quick alert held by the workflow manager, then rebuilds alert state by calling the save step and
 * the alert, negated, option, price and underlying workflows in a fixed order. The column panel
 * attaches itself to a container grid when one with a SuperGrid is given and borrows that grid's
 * font; otherwise it creates its own font, which it owns and frees on dispose. Its columns come
 * from the strategy context's mixed-view list when that list is non-empty, else from the default
 * layout.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using galdaLio;
using System.Drawing;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : IxroLio.UI.AbstractPartControl
    {
        internal sealed partial class AlertGridPanel : GridPanel
        {
            public void RefreshQuickAlerts(object s, EventArgs e)
            {
                galdaLio.Strategies.StrategyExtension extension;
                extension = host.Context.FindExtension(typeof(IxroLio.Workflow.WorkflowExtension));
                // Nothing happens unless the extension is a workflow extension with a manager and
                // a quick-alert dictionary; each check guards a later dereference.
                if (extension is IxroLio.Workflow.WorkflowExtension && (extension as IxroLio.Workflow.WorkflowExtension).Manager != null && (extension as IxroLio.Workflow.WorkflowExtension).Manager.QuickAlerts != null)
                {
                    // Each alert is disposed before the dictionary is cleared, because clearing
                    // alone would drop the references without releasing them; null entries are
                    // skipped.
                    foreach (KeyValuePair<Guid, IxroLio.Workflow.WorkflowItem> item in (extension as IxroLio.Workflow.WorkflowExtension).Manager.QuickAlerts)
                    {
                        if (item.Value != null)
                        {
                            item.Value.Dispose();
                        }
                    }
                    (extension as IxroLio.Workflow.WorkflowExtension).Manager.QuickAlerts.Clear();
                    // These six calls rebuild the quick alerts from an empty dictionary, each
                    // getting the original sender and event arguments.
                    SaveAlert(s, e);
                    RunAlertWorkflow(s, e);
                    RunNegatedAlertWorkflow(s, e);
                    RunOptionAlertWorkflow(s, e);
                    ApplyPriceWorkflows(s, e);
                    ApplyUnderlyingAlerts(s, e);
                }
            }
        }

        internal sealed partial class ColumnGridPanel : GridPanel
        {
            private GridContainer containerGrid;
            private Font titleFont;
            private readonly bool isReadOnly;
            private FormRenameStrategy.ColumnRenameStrategy holder;
            public ColumnGridPanel(galdaLio.Strategies.StrategyContext m, GridContainer @as)
            {
                holder = new FormRenameStrategy.ColumnRenameStrategy();
                holder.Context = m;
                containerGrid = @as;
                // With no container or no SuperGrid, the panel is not added to any grid, and the
                // flag set below records that the font was created here.
                if (containerGrid != null && containerGrid.SuperGrid != null)
                {
                    titleFont = containerGrid.SuperGrid.Font;
                    @as.Rows.Add(this);
                }
                else
                {
                    titleFont = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.RegularFont, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                    isReadOnly = true;
                }
                // Any failure while clearing the data source or setting the cell font is
                // swallowed, so construction continues.
                try
                {
                    ResetGridState();
                    DefaultVisualStyles.CellStyles.Default.Font = titleFont;
                }
                catch { }
                this.Expanded = true;
                this.AllowEdit = false;
                this.ShowRowHeaders = false;
                this.ShowTreeButtons = false;
                this.ShowRowHeaders = false;
                this.SelectionGranularity = SelectionGranularity.Row;
                this.Title.Visible = true;
                this.Title.RowHeight = 22;
                this.Title.Text = IxroLio.Portfolio.Properties.Resources.UndefinedFont;
                this.DefaultVisualStyles.TitleStyles.Default.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.TitleFont, 10.25F, System.Drawing.FontStyle.Bold);
                // A null context, a null list or an empty list all fall back to the default
                // layout; both branches pass false as the second argument.
                if (holder.Context != null && holder.Context.MixedViewColumns != null && holder.Context.MixedViewColumns.Count > 0)
                {
                    ShowSelectedColumns(holder.Context.MixedViewColumns, false);
                }
                else
                {
                    ShowSelectedColumns(galdaLio.Security.GetDefaultLayout(), false);
                }
            }
            protected override void Dispose(bool m)
            {
                if (m)
                {
                    // Only a font created in the constructor is disposed; the font borrowed from
                    // the SuperGrid is left to that grid.
                    if (isReadOnly)
                    {
                        if (titleFont != null)
                        {
                            this.titleFont.Dispose();
                            this.titleFont = null;
                        }
                    }
                    this.containerGrid = null;
                    this.holder.Context = null;
                }
                base.Dispose(m);
            }
            private void ResetGridState()
            {
                this.DataSource = null;
            }
            public void RefreshGridData()
            {
                // The finally block ends the data update even when SyncRows throws, so every begin
                // call stays paired with an end call.
                try
                {
                    BeginDataUpdate();
                    SyncRows();
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }
    }
}
