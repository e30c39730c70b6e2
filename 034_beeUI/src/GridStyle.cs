/*
 * Applies one theme to DevComponents SuperGrid controls: the colors follow the current Metro
 * canvas color, and the grid's fonts are rebuilt from a font the caller passes in.
 * SetSuperGridStyle sets the control-wide default visual styles, hooks a paint handler and then
 * passes the primary panel to SetGridPanelStyle, which sets layout, selection and tree-button
 * colors. Each "light or dark" choice tests only the red channel of the canvas color against 127.
 * Other helpers re-run column auto-sizing through beeSuperGrid, recolor single rows for an expired
 * state or back to the panel defaults, and replace a row header's font only when it differs from
 * the grid font.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Drawing;
using calneVo;
using DevComponents.DotNetBar;
using beeUI.Resources;


namespace beeUI
{
    public static partial class GridStyle
    {
        /// <summary>
        /// Sets both the minimum check-box width and the row header width in SetGridPanelStyle, so
        /// the two columns line up at 40 pixels.
        /// </summary>
        public const int DefaultGroupingColumnWidth = 40;

        /// <summary>
        /// Sets control-level defaults first and panel settings last, so panel settings can
        /// override the defaults. The handler is attached with += on every call, so styling the
        /// same control twice paints the watermark twice.
        /// </summary>
        public static void SetSuperGridStyle(DevComponents.DotNetBar.SuperGrid.SuperGridControl grd, Font defaultFont)
        {
            if (grd == null)
                return;

            Color canvasColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // Uses only the red channel as brightness. For example, a canvas of (240,240,240)
            // gives 240, which is above 127, so text is black. A canvas of (43,43,43) gives 43, so
            // text is white.
            int canvasBrightness = canvasColor.R;

            grd.Paint += new PaintEventHandler(PrimaryGrid_PaintBackground);
            grd.BackColor = canvasColor;
            grd.ForeColor = canvasBrightness > 127 ? Color.Black : Color.White;

            #region styles
            grd.HScrollBar.Appearance = DevComponents.DotNetBar.eScrollBarAppearance.ApplicationScroll;
            grd.VScrollBar.Appearance = DevComponents.DotNetBar.eScrollBarAppearance.ApplicationScroll;
            grd.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;

            grd.DefaultVisualStyles.GridPanelStyle.HorizontalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            grd.DefaultVisualStyles.GridPanelStyle.VerticalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            grd.DefaultVisualStyles.GridPanelStyle.HeaderLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            // Each font is a new Font built from defaultFont, so no style holds the caller's own
            // Font instance.
            grd.DefaultVisualStyles.GridPanelStyle.Font = new Font(defaultFont, FontStyle.Regular);
            grd.DefaultVisualStyles.GridPanelStyle.BorderPattern.All = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            grd.DefaultVisualStyles.GridPanelStyle.TreeLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Dot;

            grd.DefaultVisualStyles.TitleStyles.Default.Font = new Font(defaultFont, FontStyle.Regular);

            grd.DefaultVisualStyles.GroupByStyles.Default.Background.Color1 = canvasColor;
            grd.DefaultVisualStyles.GroupByStyles.Default.Background.Color2 = canvasColor;
            grd.DefaultVisualStyles.GroupByStyles.Default.TextColor = canvasBrightness > 127 ? Color.Black : Color.White;
            // The watermark text on the group-by bar gets a muted blue-grey. It is dark on light
            // canvases and pale on dark ones, so it stays readable but faint.
            grd.DefaultVisualStyles.GroupByStyles.Default.WatermarkTextColor = canvasBrightness > 127 ? Color.FromArgb(64, 64, 128) : Color.FromArgb(192, 192, 255);

            // The hover color moves away from the canvas color, darker on a light canvas and
            // lighter on a dark one. Its own red channel is then tested again, because darkening
            // or lightening may carry it across 127.
            Color mouseOverColor = canvasBrightness > 127 ? canvasColor.Darken() : canvasColor.Lighten();
            grd.DefaultVisualStyles.GroupByStyles.MouseOver.Background.Color1 = mouseOverColor;
            grd.DefaultVisualStyles.GroupByStyles.MouseOver.Background.Color2 = mouseOverColor;
            grd.DefaultVisualStyles.GroupByStyles.MouseOver.TextColor = mouseOverColor.R > 127 ? Color.Black : Color.White;

            grd.DefaultVisualStyles.GroupHeaderStyles.Default.Font = new Font(defaultFont, FontStyle.Regular);

            grd.DefaultVisualStyles.ColumnHeaderStyles.Default.Font = new Font(defaultFont, FontStyle.Regular);
            // SetGridPanelStyle makes the panel read-only, so headers and rows are drawn with
            // their read-only states. Mapping those states to the normal ones keeps the look the
            // same as editable grids.
            grd.DefaultVisualStyles.ColumnHeaderStyles.ReadOnly = grd.DefaultVisualStyles.ColumnHeaderStyles.Default;
            grd.DefaultVisualStyles.ColumnHeaderStyles.ReadOnlyMouseOver = grd.DefaultVisualStyles.ColumnHeaderStyles.MouseOver;
            grd.DefaultVisualStyles.ColumnHeaderStyles.ReadOnlySelected = grd.DefaultVisualStyles.ColumnHeaderStyles.Selected;
            grd.DefaultVisualStyles.ColumnHeaderStyles.ReadOnlySelectedMouseOver = grd.DefaultVisualStyles.ColumnHeaderStyles.SelectedMouseOver;

            //Global cells settings
            grd.DefaultVisualStyles.CellStyles.Default.Font = new Font(defaultFont, FontStyle.Regular);
            grd.DefaultVisualStyles.CellStyles.Default.Padding.Left = 2;
            grd.DefaultVisualStyles.CellStyles.Default.Padding.Right = 2;
            grd.DefaultVisualStyles.CellStyles.Default.Margin.Left = 0;
            grd.DefaultVisualStyles.CellStyles.Default.Margin.Right = 0;
            grd.DefaultVisualStyles.CellStyles.Default.TextColor = canvasBrightness > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;

            grd.DefaultVisualStyles.CellStyles.Selected.Padding.Left = 2;
            grd.DefaultVisualStyles.CellStyles.Selected.Padding.Right = 2;
            grd.DefaultVisualStyles.CellStyles.Selected.Margin.Left = 0;
            grd.DefaultVisualStyles.CellStyles.Selected.Margin.Right = 0;

            grd.DefaultVisualStyles.CellStyles.Default.ImagePadding.All = 2;
            grd.DefaultVisualStyles.CellStyles.Default.BorderThickness.All = 1;
            grd.DefaultVisualStyles.CellStyles.Default.BorderPattern.All = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.NotSet;

            grd.DefaultVisualStyles.CellStyles.Selected.ImagePadding.All = 2;
            grd.DefaultVisualStyles.CellStyles.Selected.BorderThickness.All = 1;
            grd.DefaultVisualStyles.CellStyles.Selected.BorderPattern.All = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.NotSet;

            grd.DefaultVisualStyles.RowStyles.ReadOnly = grd.DefaultVisualStyles.RowStyles.Default;
            grd.DefaultVisualStyles.RowStyles.ReadOnlyMouseOver = grd.DefaultVisualStyles.RowStyles.MouseOver;
            grd.DefaultVisualStyles.RowStyles.ReadOnlySelected = grd.DefaultVisualStyles.RowStyles.Selected;
            grd.DefaultVisualStyles.RowStyles.ReadOnlySelectedMouseOver = grd.DefaultVisualStyles.RowStyles.SelectedMouseOver;

            // ApplyStyle merges the normal cell states into the read-only ones. This is needed
            // because every cell in a panel styled here is read-only.
            grd.DefaultVisualStyles.CellStyles.ReadOnly.ApplyStyle(grd.DefaultVisualStyles.CellStyles.Default);
            grd.DefaultVisualStyles.CellStyles.ReadOnlyMouseOver.ApplyStyle(grd.DefaultVisualStyles.CellStyles.MouseOver);
            grd.DefaultVisualStyles.CellStyles.ReadOnlySelected.ApplyStyle(grd.DefaultVisualStyles.CellStyles.Selected);
            grd.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.ApplyStyle(grd.DefaultVisualStyles.CellStyles.SelectedMouseOver);

            // After the merge, all four read-only states are forced to the default text color.
            // Hover and selection in a read-only cell therefore never change the text color.
            grd.DefaultVisualStyles.CellStyles.ReadOnly.TextColor = grd.DefaultVisualStyles.CellStyles.Default.TextColor;
            grd.DefaultVisualStyles.CellStyles.ReadOnlyMouseOver.TextColor = grd.DefaultVisualStyles.CellStyles.Default.TextColor;
            grd.DefaultVisualStyles.CellStyles.ReadOnlySelected.TextColor = grd.DefaultVisualStyles.CellStyles.Default.TextColor;
            grd.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.TextColor = grd.DefaultVisualStyles.CellStyles.Default.TextColor;

            grd.DefaultVisualStyles.FooterStyles.Default.Font = new Font(defaultFont, FontStyle.Regular);
            grd.DefaultVisualStyles.FooterStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            grd.DefaultVisualStyles.FooterStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            grd.DefaultVisualStyles.FooterStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            // The footer copies the column header's border, pattern, thickness, margin and padding
            // one side at a time into new objects. The footer matches the header, yet later edits
            // to one do not change the other.
            grd.DefaultVisualStyles.FooterStyles.Default.BorderColor = new BorderColor(grd.DefaultVisualStyles.ColumnHeaderStyles.Default.BorderColor.Left, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.BorderColor.Top, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.BorderColor.Right, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.BorderColor.Bottom);
            grd.DefaultVisualStyles.FooterStyles.Default.BorderPattern = new BorderPattern(grd.DefaultVisualStyles.ColumnHeaderStyles.Default.BorderPattern.Left, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.BorderPattern.Top, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.BorderPattern.Right, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.BorderPattern.Bottom);
            grd.DefaultVisualStyles.FooterStyles.Default.BorderThickness = new Thickness(grd.DefaultVisualStyles.ColumnHeaderStyles.Default.BorderThickness.Left, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.BorderThickness.Top, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.BorderThickness.Right, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.BorderThickness.Bottom);
            grd.DefaultVisualStyles.FooterStyles.Default.Margin = new DevComponents.DotNetBar.SuperGrid.Style.Padding(grd.DefaultVisualStyles.ColumnHeaderStyles.Default.Margin.Left, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.Margin.Top, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.Margin.Right, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.Margin.Bottom);
            grd.DefaultVisualStyles.FooterStyles.Default.Padding = new DevComponents.DotNetBar.SuperGrid.Style.Padding(grd.DefaultVisualStyles.ColumnHeaderStyles.Default.Padding.Left, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.Padding.Top, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.Padding.Right, grd.DefaultVisualStyles.ColumnHeaderStyles.Default.Padding.Bottom);
            #endregion

            // The primary panel is styled last, using the same font, so its settings sit on top of
            // the control defaults set above.
            SetGridPanelStyle(grd.PrimaryGrid, defaultFont);
        }

        /// <summary>
        /// Sets layout, selection and tree-button options on one panel. It is called for the
        /// primary grid, and callers may also call it for nested panels. A null panel is ignored.
        /// </summary>
        public static void SetGridPanelStyle(DevComponents.DotNetBar.SuperGrid.GridPanel panel, Font defaultFont)
        {
            if (panel == null)
                return;

            Size checkBoxSize = panel.CheckBoxSize;
            // Raises the check-box width to at least DefaultGroupingColumnWidth and never shrinks
            // it. For example, a width of 15 becomes 40, and a width of 60 stays 60.
            checkBoxSize.Width = Math.Max(checkBoxSize.Width, GridStyle.DefaultGroupingColumnWidth);
            panel.CheckBoxSize = checkBoxSize;
            panel.UseAlternateRowStyle = true;

            // GetCellBackColor colors a style's expand and collapse buttons as a side effect. Its
            // return value, the normal button color, is reused as the tree line color.
            Color treeLineColor = GetCellBackColor(panel.DefaultVisualStyles.GridPanelStyle.CircleTreeButtonStyle);
            GetCellBackColor(panel.DefaultVisualStyles.GridPanelStyle.SquareTreeButtonStyle);
            GetCellBackColor(panel.DefaultVisualStyles.GridPanelStyle.CircleTreeButtonStyle);
            panel.DefaultVisualStyles.GridPanelStyle.TreeLineColor = treeLineColor;

            panel.AutoGenerateHierarchy = false;
            panel.AllowRowResize = true;
            panel.ImmediateResize = true;
            panel.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;

            // The header height is set before the footer copies it, so the footer also becomes 40
            // pixels high.
            panel.ColumnHeader.RowHeight = 40;
            // The minimum row height and VirtualRowHeight are both 22, so virtual rows and real
            // rows take the same height.
            panel.MinRowHeight = 22;
            panel.AllowRowResize = false;
            panel.Footer.Visible = false;
            panel.Footer.RowHeight = panel.ColumnHeader.RowHeight;
            panel.Footer.AllowSelection = false;
            panel.Footer.EnableMarkup = true;

            panel.EnableFiltering = false;
            panel.EnableSelectionBuffering = true;

            panel.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            
            panel.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            panel.GridLines = GridLines.Both;

            panel.MultiSelect = false;
            // Puts every cell in the read-only states whose styles SetSuperGridStyle mirrors from
            // the normal states.
            panel.ReadOnly = true;

            // The watermark text comes from the beeUI resources, so it follows the resource
            // culture.
            panel.GroupByRow.WatermarkText = beeUI.Resources.beeUI.DragTabHereToGroupByThatColumnText;

            panel.RowHeaderWidth = GridStyle.DefaultGroupingColumnWidth;
            panel.ShowCheckBox = false;
            panel.ShowDropShadow = false;
            panel.ShowGroupExpand = true;
            panel.ShowRowGridIndex = true;
            panel.ShowRowHeaders = true;
            panel.ShowTreeButton = false;
            panel.ShowTreeButtons = false;
            panel.ShowTreeLines = false;

            panel.VirtualRowHeight = 22;
            panel.Filter.Visible = false;

            // Offsets the index shown in the row header by one, so the first row shows 1 rather
            // than 0 while ShowRowGridIndex is on.
            panel.RowHeaderIndexOffset = 1;
            panel.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Cell;

        }

        /// <summary>
        /// Intended for the grid's row-header-style event. The font is replaced only when the event
        /// has a panel. Alignment and wrapping are set in every case.
        /// </summary>
        public static void SetRowHeaderStyle(DevComponents.DotNetBar.SuperGrid.GridGetRowHeaderStyleEventArgs e)
        {
            if (e.GridPanel != null)
                e.Style.Font = GetUpdatedFont(e.Style.Font, e.GridPanel.SuperGrid.Font, FontStyle.Regular);

            e.Style.TextAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            e.Style.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
        }

        /// <summary>
        /// Draws a faint text overlay over the grid's clip rectangle after the control paints. Any
        /// exception is logged and swallowed, so painting always goes on.
        /// </summary>
        static void PrimaryGrid_PaintBackground(object sender, PaintEventArgs e)
        {
            try
            {
                DevComponents.DotNetBar.SuperGrid.SuperGridControl g = sender as DevComponents.DotNetBar.SuperGrid.SuperGridControl;
                if (g == null) return;
                
                // The watermark is drawn only when the user holds the FREE_LICENSE permission and
                // is not licensed. In every other case the handler returns before allocating any
                // font or brush.
                if (!UserInfo.HasPermission(calneVo.UserPermissions.FREE_LICENSE) || FreeLicenseOverlay.IsLicensed)
                {
                    return;
                }

                // The text is sized against the area being repainted and centered in it, not in
                // the whole control.
                RectangleF textRec = new RectangleF(e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.Width, e.ClipRectangle.Height);

                // Tries sizes from 24 points downward, one point per step, until the text fits
                // strictly inside the clip area. For example, in a 300-pixel-wide area, text 350
                // pixels wide at 24 points moves on to 23, then 22, and so on. Each rejected font
                // is disposed by its using block.
                for (Single sz = 24f; ; sz--)
                {
                    using (Font font = new Font(System.Drawing.FontFamily.GenericSansSerif, sz, FontStyle.Bold))
                    {
                        Size sizeText = TextRenderer.MeasureText(UserInfo.FreeLicenseText, font);
                        // Below 6 points the text is drawn anyway, so the loop always ends even
                        // when the clip area is too small for any size.
                        if ((sizeText.Width < e.ClipRectangle.Width && sizeText.Height < e.ClipRectangle.Height) || sz <= 5f)
                        {
                            // An alpha of 12 out of 255 on the grid's fore color leaves the text
                            // barely visible, dark on light themes and light on dark ones.
                            using (System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(Color.FromArgb(12, g.ForeColor)))
                            using (System.Drawing.StringFormat sf = new StringFormat())
                            {
                                sf.Alignment = StringAlignment.Center;
                                sf.Trimming = StringTrimming.None;
                                // NoWrap with no trimming keeps the text on one line at the size
                                // chosen above.
                                sf.FormatFlags = StringFormatFlags.NoWrap;
                                sf.LineAlignment = StringAlignment.Center;
                                e.Graphics.DrawString(UserInfo.FreeLicenseText, font, b, textRec, sf);
                            }
                            break; // text found the size needed
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Sets the normal and hot colors of a tree-button style's expand and collapse buttons, and
        /// returns the normal color. A null style is left unchanged and gives white.
        /// </summary>
        private static Color GetCellBackColor(TreeButtonVisualStyle style)
        {
            if (style == null)
                return Color.White;
            int canvasBrightness = StyleManager.MetroColorGeneratorParameters.CanvasColor.R;
            Color color;
            if (canvasBrightness > 127)
            {
                // On a light canvas the normal buttons are white and the hot buttons are dark grey
                // (64). On a dark canvas the normal buttons are mid-grey (150) and the hot buttons
                // are black.
                color = Color.White;
            }
            else
            {
                color = Color.FromArgb(150, 150, 150);
            }
            Color color2;
            if (canvasBrightness > 127)
            {
                color2 = Color.FromArgb(64, 64, 64);
            }
            else
            {
                color2 = Color.Black;
            }
            style.CollapseButton.BorderColor = color;
            style.CollapseButton.LineColor = color;
            style.CollapseButton.HotBorderColor = color2;
            style.CollapseButton.HotLineColor = color2;
            style.ExpandButton.BorderColor = color;
            style.ExpandButton.LineColor = color;
            style.ExpandButton.HotBorderColor = color2;
            style.ExpandButton.HotLineColor = color2;
            return color;
        }

 
        /// <summary>
        /// This overload takes the same path as the two-argument overload, whatever values
        /// preserveCurrent and scope have.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static void AutoSizeColumns(DevComponents.DotNetBar.SuperGrid.GridPanel panel, Font defaultFont, bool preserveCurrent, RowScope scope = default(RowScope))
        {
            AutoSizeColumns(panel, defaultFont);
        }

        /// <summary>
        /// Forces a fresh column layout. The per-column auto-size modes are captured first, so they
        /// can be put back after all auto-sizing is cleared. The panel then switches to None and is
        /// invalidated, then back to Fill with the saved modes, and is invalidated again. A null
        /// panel is ignored.
        /// </summary>
        public static void AutoSizeColumns(DevComponents.DotNetBar.SuperGrid.GridPanel panel, Font defaultFont)
        {
            if (panel == null)
                return;

            // Keyed by panel and then by column. beeSuperGrid fills it and later reads it to
            // restore each column's mode.
            Dictionary<GridPanel, Dictionary<GridColumn, ColumnAutoSizeMode>> gridPanelColumnAutoSizeMode = new Dictionary<GridPanel, Dictionary<GridColumn, ColumnAutoSizeMode>>();

            // This capture must come before RemoveAutoSizeFromColumns, or the saved modes would
            // already be cleared.
            beeSuperGrid.GetAutoSizeColumns(panel, gridPanelColumnAutoSizeMode);
            beeSuperGrid.RemoveAutoSizeFromColumns(panel);
   
            panel.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;

            panel.InvalidateLayout();
            panel.InvalidateRender();

            // The saved modes are restored before the panel goes back to Fill, so the final layout
            // pass sees both.
            beeSuperGrid.RestoreAutoSizeColumns(panel, gridPanelColumnAutoSizeMode);

            panel.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;

            panel.InvalidateLayout();
            panel.InvalidateRender();


        }



        /// <summary>
        /// Hands off to beeSuperGrid's own AutoSizeColumns with the per-column maximum widths. When
        /// the panel belongs to any other SuperGrid type, nothing happens.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static void AutoSizeColumns(DevComponents.DotNetBar.SuperGrid.GridPanel panel, Font defaultFont, Dictionary<DevComponents.DotNetBar.SuperGrid.GridColumn, Int32> maxWidths)
        {
            if (panel == null)
                return;



            beeSuperGrid grid = panel.SuperGrid as beeSuperGrid;
            // grid is null when the cast fails, so this check also guards against panels of other
            // grid types.
            if (grid is beeSuperGrid)
                grid.AutoSizeColumns(panel, defaultFont, maxWidths);
        }

        /// <summary>
        /// A container that is not a GridPanel casts to null, and AutoSizeColumns then returns
        /// without doing anything.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static void AutoSizeContainer(DevComponents.DotNetBar.SuperGrid.GridContainer container, Font defaultFont)
        {
            AutoSizeColumns((container as DevComponents.DotNetBar.SuperGrid.GridPanel), defaultFont);
        }

        #region AutoSizeColumns


        /// <summary>
        /// Sets every column to Fill, then repeats for each nested GridPanel found among the rows,
        /// so child panels at any depth are covered. Rows that are not panels are skipped.
        /// </summary>
        public static void SetAutoSizeColumns(DevComponents.DotNetBar.SuperGrid.GridPanel panel)
        {
            if (panel == null)
                return;

            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn dc in panel.Columns)
            {
                if (dc == null)
                    continue;

                dc.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            }


            foreach (DevComponents.DotNetBar.SuperGrid.GridElement item in panel.Rows)
            {
                DevComponents.DotNetBar.SuperGrid.GridPanel p = item as DevComponents.DotNetBar.SuperGrid.GridPanel;
                if (p == null)
                    continue;

                SetAutoSizeColumns(p);
            }
        }
        #endregion

        /// <summary>
        /// Paints both gradient colors of all ten row states and all ten cell states IndianRed. The
        /// row stays solid red through hover, selection and read-only states.
        /// </summary>
        public static void SetAsExpired(DevComponents.DotNetBar.SuperGrid.GridRow row)
        {
            if (row == null)
                return;

            row.RowStyles.Default.Background.Color1 = Color.IndianRed;
            row.RowStyles.Default.Background.Color2 = Color.IndianRed;
            row.RowStyles.Empty.Background.Color1 = Color.IndianRed;
            row.RowStyles.Empty.Background.Color2 = Color.IndianRed;
            row.RowStyles.MouseOver.Background.Color1 = Color.IndianRed;
            row.RowStyles.MouseOver.Background.Color2 = Color.IndianRed;
            row.RowStyles.NotSelectable.Background.Color1 = Color.IndianRed;
            row.RowStyles.NotSelectable.Background.Color2 = Color.IndianRed;
            row.RowStyles.ReadOnly.Background.Color1 = Color.IndianRed;
            row.RowStyles.ReadOnly.Background.Color2 = Color.IndianRed;
            row.RowStyles.ReadOnlyMouseOver.Background.Color1 = Color.IndianRed;
            row.RowStyles.ReadOnlyMouseOver.Background.Color2 = Color.IndianRed;
            row.RowStyles.ReadOnlySelected.Background.Color1 = Color.IndianRed;
            row.RowStyles.ReadOnlySelected.Background.Color2 = Color.IndianRed;
            row.RowStyles.ReadOnlySelectedMouseOver.Background.Color1 = Color.IndianRed;
            row.RowStyles.ReadOnlySelectedMouseOver.Background.Color2 = Color.IndianRed;
            row.RowStyles.Selected.Background.Color1 = Color.IndianRed;
            row.RowStyles.Selected.Background.Color2 = Color.IndianRed;
            row.RowStyles.SelectedMouseOver.Background.Color1 = Color.IndianRed;
            row.RowStyles.SelectedMouseOver.Background.Color2 = Color.IndianRed;

            row.CellStyles.Default.Background.Color1 = Color.IndianRed;
            row.CellStyles.Default.Background.Color2 = Color.IndianRed;
            row.CellStyles.Empty.Background.Color1 = Color.IndianRed;
            row.CellStyles.Empty.Background.Color2 = Color.IndianRed;
            row.CellStyles.MouseOver.Background.Color1 = Color.IndianRed;
            row.CellStyles.MouseOver.Background.Color2 = Color.IndianRed;
            row.CellStyles.NotSelectable.Background.Color1 = Color.IndianRed;
            row.CellStyles.NotSelectable.Background.Color2 = Color.IndianRed;
            row.CellStyles.ReadOnly.Background.Color1 = Color.IndianRed;
            row.CellStyles.ReadOnly.Background.Color2 = Color.IndianRed;
            row.CellStyles.ReadOnlyMouseOver.Background.Color1 = Color.IndianRed;
            row.CellStyles.ReadOnlyMouseOver.Background.Color2 = Color.IndianRed;
            row.CellStyles.ReadOnlySelected.Background.Color1 = Color.IndianRed;
            row.CellStyles.ReadOnlySelected.Background.Color2 = Color.IndianRed;
            row.CellStyles.ReadOnlySelectedMouseOver.Background.Color1 = Color.IndianRed;
            row.CellStyles.ReadOnlySelectedMouseOver.Background.Color2 = Color.IndianRed;
            row.CellStyles.Selected.Background.Color1 = Color.IndianRed;
            row.CellStyles.Selected.Background.Color2 = Color.IndianRed;
            row.CellStyles.SelectedMouseOver.Background.Color1 = Color.IndianRed;
            row.CellStyles.SelectedMouseOver.Background.Color2 = Color.IndianRed;
        }

        /// <summary>
        /// Applies the panel's default cell styles to all ten of the row's cell states, by merging
        /// with ApplyStyle. Row styles, including any set by SetAsExpired, are not touched here. A
        /// row without a panel is left unchanged.
        /// </summary>
        public static void SetStandardStyle(DevComponents.DotNetBar.SuperGrid.GridRow row)
        {
            if (row == null)
                return;

            GridPanel panel = row.GridPanel;
            if (panel == null)
                return;

            row.CellStyles.Default.ApplyStyle(panel.DefaultVisualStyles.CellStyles.Default);
            row.CellStyles.Empty.ApplyStyle(panel.DefaultVisualStyles.CellStyles.Empty);
            row.CellStyles.MouseOver.ApplyStyle(panel.DefaultVisualStyles.CellStyles.MouseOver);
            row.CellStyles.NotSelectable.ApplyStyle(panel.DefaultVisualStyles.CellStyles.NotSelectable);
            row.CellStyles.ReadOnly.ApplyStyle(panel.DefaultVisualStyles.CellStyles.ReadOnly);
            row.CellStyles.ReadOnlyMouseOver.ApplyStyle(panel.DefaultVisualStyles.CellStyles.ReadOnlyMouseOver);
            row.CellStyles.ReadOnlySelected.ApplyStyle(panel.DefaultVisualStyles.CellStyles.ReadOnlySelected);
            row.CellStyles.ReadOnlySelectedMouseOver.ApplyStyle(panel.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver);
            row.CellStyles.Selected.ApplyStyle(panel.DefaultVisualStyles.CellStyles.Selected);
            row.CellStyles.SelectedMouseOver.ApplyStyle(panel.DefaultVisualStyles.CellStyles.SelectedMouseOver);
        }

        /// <summary>
        /// Returns true when there is no current font, or when its family name, size or style
        /// differs from the base font and requested style. With no base font it returns false. For
        /// example, current Bold 9pt against base Regular 9pt, with Regular requested, returns
        /// true.
        /// </summary>
        private static bool IsFontUpdateNeeded(Font current, Font baseFont, FontStyle style)
        {
            if (current == null)
                return true;
            if (baseFont == null)
                return false;
            if (current.FontFamily.Name != baseFont.FontFamily.Name)
                return true;
            if (current.Size != baseFont.Size)
                return true;
            return current.Style != style;
        }

        /// <summary>
        /// Returns the current font unchanged when nothing differs. Otherwise it disposes the
        /// current font and builds a new one from baseFont with the requested style, so the caller
        /// must replace every reference to the old font.
        /// </summary>
        private static Font GetUpdatedFont(Font current, Font baseFont, FontStyle style)
        {
            if (!IsFontUpdateNeeded(current, baseFont, style))
                return current;

            if (current != null)
                current.Dispose();

            return new Font(baseFont, style);
        }
    }
}
