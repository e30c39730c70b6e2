/*
 * Shows the trades of one DailyRealizedItem as rows of a grid panel nested in
 * CtlDailyRealizedGeneric, with one column per chosen trade property. The constructor picks a
 * caption font, styles the panel, tints the title from the canvas brightness and applies the
 * starting column layout. PopulateRows rebuilds one row per non-null trade and stores the trade in
 * the row's Tag. BindTradeRow then reads that Tag and copies values from the trade's PropertiesMap
 * into cells, matching each column's tag id. ChooseProperties changes the columns and rebinds the
 * existing rows through ProcessRows, and RefreshVisibility repopulates and hides the panel when it
 * has no rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Metro.ColorTables;

using beeUI;
using galdaLio.Strategies;
using galdaLio.Trades;

using zalneBex;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlDailyRealizedGeneric : UserControl     
    {
        // -----------------------------------------------------------
        // ColumnPanel (custom header-like panel for each item)
        // -----------------------------------------------------------
        private sealed partial class ColumnPanel : GridPanel
        {
            /// <summary>
            /// Opens a form for selecting trade properties and applies the chosen ones
            /// as columns. Retry restores the default column layout.
            /// 
            /// The form only displays options that are available in the
            /// <see cref="Trade.PropertiesHeaders">PropertyHeaders</see> properties hash table,
            /// which is packed into it as is.
            /// </summary>
            public void ChooseProperties()
            {
                DialogResult dlgResult;

                // The current visible columns are passed in so the form opens with the present
                // selection, and the using block disposes the form after the result is handled.
                using (frmChoosePropertiesCategory<Trade.Properties> form = new frmChoosePropertiesCategory<Trade.Properties>(this.GetVisibleColumns(),
                        Trade.Categories, Trade.PropertiesHeaders, null))
                {
                    form.HasDefault = true;

                    dlgResult = form.ShowDialog();

                    // Cancel and any other result leave the columns unchanged.
                    switch (dlgResult)
                    {
                        case DialogResult.OK:
                            this.ApplyTradeProperties(form.result, true);
                            // The existing rows are rebound rather than rebuilt, so cells for
                            // newly added columns get filled from each row's Tag.
                            this.ProcessRows();
                            break;

                        case DialogResult.Retry: // We support an option to set a default layout
                            this.ApplyColumnLayout(this.GetColumnLayout(false));
                            break;
                    }
                }
            }

            public ColumnPanel(DailyRealizedItem item, GridContainer container, CtlDailyRealizedGeneric host)
            {
                this.RealizedItem = item;
                this.Container = container;
                this.owner = host;

                // -------------------------------------------------------
                // Font reuse: if the container sits in a grid, use the
                // grid's font; otherwise create one owned by this panel.
                // -------------------------------------------------------
                if (Container != null && Container.SuperGrid != null)
                {
                    // The grid owns this font, and IsLocked stays false, so Dispose will not free
                    // it.
                    this.captionFont = Container.SuperGrid.Font;
                    container.Rows.Add(this);
                }
                else
                {
                    this.captionFont = new Font("Verdana", 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
                    // IsLocked marks that this panel created the font itself; Dispose frees the
                    // font only when this flag is set. In this branch the panel is not added to
                    // any container's rows.
                    this.IsLocked = true;
                }

                // Failures from clearing DataSource or setting the cell font are swallowed so
                // construction continues.
                try
                {
                    this.DataSource = null;
                    this.DefaultVisualStyles.CellStyles.Default.Font = this.captionFont;
                }
                catch (Exception) { }


                MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
                Color canvas = colorParameters.CanvasColor;
                // Perceived brightness uses weights that add up to 1, so the result stays within 0
                // to 255. For example, a white canvas (255,255,255) gives 255 and a black canvas
                // gives 0.
                byte luminance = (byte)(0.2126 * canvas.R + 0.7152 * canvas.G + 0.0722 * canvas.B);

                // set properties on this GridPanel
                Expanded = true;
                MultiSelect = false;
                ShowTreeButtons = false;
                ShowTreeLines = false;
                MultiSelect = true;
                SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Cell;

                Title.Visible = true;
                Title.RowHeight = 22;

                this.Title.Text = "";

                // Font Styles

                this.DefaultVisualStyles.TitleStyles.Default.Font = new Font("Verdana", 10.25f, FontStyle.Bold);
                // A value above 127 counts as a light canvas: 255 gives LightBlue and 0 gives
                // DarkSlateGray.
                this.DefaultVisualStyles.TitleStyles.Default.Background.Color1 = luminance > 127
                    ? Color.LightBlue
                    : Color.DarkSlateGray;
                // Setting Color2 equal to Color1 makes the title a flat fill instead of a
                // gradient.
                this.DefaultVisualStyles.TitleStyles.Default.Background.Color2 = this.DefaultVisualStyles.TitleStyles.Default.Background.Color1;

                var props = GetColumnLayout(true);
                ApplyColumnLayout(props);

            }

            protected override void Dispose(bool disposing)
            {
                if (disposing && IsLocked)
                {
                    if (captionFont != null)
                    {
                        captionFont.Dispose();
                        captionFont = null;
                        Container = null;
                        RealizedItem = null;
                    }
                }
                base.Dispose(disposing);
            }


            public void RefreshVisibility()
            {
                try
                {
                    // This needs the panel to already belong to a SuperGrid. The finally block
                    // makes sure EndUpdate runs, so drawing resumes even if PopulateRows throws.
                    this.SuperGrid.BeginUpdate();
                    this.PopulateRows();
                }
                finally
                {
                    this.SuperGrid.EndUpdate();
                }
                // If RealizedItem or its Trades is null, PopulateRows returns without clearing, so
                // this check then reflects the rows left from before.
                this.Visible = this.Rows.Count > 0;
            }


            public void ProcessRows()
            {
                foreach (var x in this.Rows)
                {
                    // Only GridRow entries are bound; any other row type is skipped.
                    if (x is GridRow row)
                    {
                        BindTradeRow(row);
                    }
                }


                ApplyFont();


            }


            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void ApplyFont()
            {
                this.DefaultVisualStyles.CellStyles.Default.Font = this.captionFont;
            }

            private void PopulateRows()
            {
                if (this.RealizedItem?.Trades == null)
                    return;

                this.Rows.Clear();

                foreach (var trade in this.RealizedItem.Trades)
                {
                    if (trade == null)
                        continue;


                    // One empty cell is added per column so the lookup row.Cells[column] in
                    // BindTradeRow finds a cell for every column.
                    var row = new GridRow();

                    foreach (GridColumn column in this.Columns)
                        row.Cells.Add(new GridCell());

                    row.Tag = trade;

                    // The row is added before binding because BindTradeRow reads the columns
                    // through row.GridPanel.
                    this.Rows.Add(row);
                    this.BindTradeRow(row);
                }
            }


            private void BindTradeRow(GridRow row)
            {
                object context;

                if (row == null)
                    context = null;
                else
                    context = row.Tag;

                DailyRealizedTrade trade = context as DailyRealizedTrade;

                // A Tag that is not a DailyRealizedTrade leaves the row unbound and skips the
                // InvalidateRender call.
                if (trade == null)
                {
                    return;
                }


                try
                {

                    foreach (GridColumn column in row.GridPanel.Columns)
                    {
                        // Hidden columns are skipped unless they are horizontally frozen.
                        if (!column.IsHFrozen && !column.Visible)
                            continue;

                        var columnCell = row.Cells[column];

                        if (columnCell == null)
                            continue;

                        var columnTag = column.Tag as GenericColumnTag;

                        if (columnTag == null || columnTag.columnID == null)
                            continue;


                        // A columnID of another type throws here. The catch below logs it, and the
                        // remaining columns of this row are not bound.
                        var id = (Trade.Properties)columnTag.columnID;

                        if (null == trade.PropertiesMap)
                            continue;

                        // When the key is missing, the cell keeps its earlier value: empty for
                        // rows just built by PopulateRows, or the old value when ProcessRows
                        // rebinds.
                        if (!trade.PropertiesMap.ContainsKey(id))
                            continue;

                        columnCell.Value = trade.PropertiesMap[id];

                    }
                }
                catch (Exception e)
                {
                    // The error is logged and not rethrown, and the row is still invalidated
                    // below.
                    Logger.Iceberg.Error(e);
                }

                // The row is repainted so the new cell values show.
                row.InvalidateRender();
            }


        }

    }
}
