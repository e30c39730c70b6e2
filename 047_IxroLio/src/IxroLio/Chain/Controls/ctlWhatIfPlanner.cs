/*
 * Applies the look and behaviour of the strategies grid and its surrounding panels, then sets the
 * control's scaling and name. The method suspends layout on three panels and on the control, and
 * then sets many style properties on grdStrategies: cell, header, footer, group and panel styles
 * first, then the primary grid's behaviour. It then styles the three panels from the color scheme,
 * fills in a newly created strategy menu item, fixes child z-order and resumes layout in the same
 * order it was suspended. Only menuItemStrategy is created here; grdStrategies, pnlWait, panelEx1,
 * pnlPayoff and chain are used directly, so they must already exist when this runs. Font families,
 * several colors and several texts come from calls with numeric arguments rather than from
 * literals.
 */
using IxroLio.UI;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;
using System.Drawing;
using beeUI;

using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Chain.Resources;
using IxroLio.Chain.Forms;
using System.Runtime.CompilerServices;

namespace IxroLio.Chain.Controls
{
    public partial class ctlWhatIf : ctlComparison
    {
        /// <summary>
        /// Assigns styles in place on existing fields, so running it again reapplies the same
        /// values, except that each call replaces menuItemStrategy with a brand-new item.
        /// </summary>
        private void ConfigureStrategyGrid()
        {
            // Each cell state gets its own BorderPattern, Thickness and Padding instance rather
            // than one shared object. So changing one state's object below cannot be seen to alter
            // another state's values in this method.
            DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern1 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            DevComponents.DotNetBar.SuperGrid.Style.Thickness thickness1 = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding1 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding2 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern2 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            DevComponents.DotNetBar.SuperGrid.Style.Thickness thickness2 = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding3 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding4 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern3 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            DevComponents.DotNetBar.SuperGrid.Style.Thickness thickness3 = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding5 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding6 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern4 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            DevComponents.DotNetBar.SuperGrid.Style.Thickness thickness4 = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding7 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding8 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern5 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            DevComponents.DotNetBar.SuperGrid.Style.Background background1 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background2 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle1 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
            DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle2 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
            DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle3 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
            DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle4 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
            DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle5 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
            DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle6 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
            // The menu item is created before the layout suspension, but its Name, Size and Text
            // are only filled in near the end of the method.
            this.menuItemStrategy = new System.Windows.Forms.ToolStripMenuItem();
            // Layout is suspended on the three panels and on the control itself so the many
            // property changes below do not each trigger a layout pass. Every SuspendLayout here
            // has a matching ResumeLayout(false) at the end of the method.
            this.pnlWait.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.pnlPayoff.SuspendLayout();
            this.SuspendLayout();

            // Default cell state: no border line pattern on any side, together with a thickness of
            // 1 on all sides. The same pairing is repeated for the ReadOnly, ReadOnlySelected and
            // Selected states.
            borderPattern1.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern1.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern1.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern1.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            this.grdStrategies.DefaultVisualStyles.CellStyles.Default.Border = borderPattern1;
            thickness1.Bottom = 1;
            thickness1.Left = 1;
            thickness1.Right = 1;
            thickness1.Top = 1;
            this.grdStrategies.DefaultVisualStyles.CellStyles.Default.BorderThickness = thickness1;
            // The font family name comes from ctlChain.DecodeString. The float size is in points,
            // because the Font(string, float) constructor uses GraphicsUnit.Point, and 8.25
            // matches the other fonts in this method.
            this.grdStrategies.DefaultVisualStyles.CellStyles.Default.Font = new System.Drawing.Font(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287422, null, 5), 8.25F);
            // Image padding is 2 on all four sides, while the text padding set next only gets Left
            // and Right of 2, leaving Top and Bottom at their defaults.
            padding1.Bottom = 2;
            padding1.Left = 2;
            padding1.Right = 2;
            padding1.Top = 2;
            this.grdStrategies.DefaultVisualStyles.CellStyles.Default.ImagePadding = padding1;
            padding2.Left = 2;
            padding2.Right = 2;
            this.grdStrategies.DefaultVisualStyles.CellStyles.Default.Padding = padding2;
            // The text color for normal cells is taken from ctlQuickComparison.ResolveColor rather
            // than a fixed Color value.
            this.grdStrategies.DefaultVisualStyles.CellStyles.Default.TextColor = ctlQuickComparison.ResolveColor(268, 'Į');

            // The ReadOnly state repeats Default's border, thickness and padding values, so cell
            // spacing is the same whichever of the two styles is in use. Only the font arguments
            // and the text color differ.
            borderPattern2.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern2.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern2.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern2.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            this.grdStrategies.DefaultVisualStyles.CellStyles.ReadOnly.Border = borderPattern2;
            thickness2.Bottom = 1;
            thickness2.Left = 1;
            thickness2.Right = 1;
            thickness2.Top = 1;
            this.grdStrategies.DefaultVisualStyles.CellStyles.ReadOnly.BorderThickness = thickness2;
            // Uses a different DecodeString argument set from the Default cell font, so the two
            // states may not end up with the same font family.
            this.grdStrategies.DefaultVisualStyles.CellStyles.ReadOnly.Font = new System.Drawing.Font(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287420, null, 7), 8.25F);
            padding3.Bottom = 2;
            padding3.Left = 2;
            padding3.Right = 2;
            padding3.Top = 2;
            this.grdStrategies.DefaultVisualStyles.CellStyles.ReadOnly.ImagePadding = padding3;
            padding4.Left = 2;
            padding4.Right = 2;
            this.grdStrategies.DefaultVisualStyles.CellStyles.ReadOnly.Padding = padding4;
            this.grdStrategies.DefaultVisualStyles.CellStyles.ReadOnly.TextColor = ctlQuickComparison.ResolveColor(312, 'Ě');
            // Only the text color is set for read-only cells under the mouse; every other property
            // of that state is left as it was.
            this.grdStrategies.DefaultVisualStyles.CellStyles.ReadOnlyMouseOver.TextColor = ctlQuickComparison.ResolveColor(23, '5');

            // The ReadOnlySelected state repeats the border, thickness and padding values again
            // but sets no font here.
            borderPattern3.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern3.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern3.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern3.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            this.grdStrategies.DefaultVisualStyles.CellStyles.ReadOnlySelected.Border = borderPattern3;
            thickness3.Bottom = 1;
            thickness3.Left = 1;
            thickness3.Right = 1;
            thickness3.Top = 1;
            this.grdStrategies.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderThickness = thickness3;
            // Same 2-unit image padding on every side, and left/right-only text padding, as in the
            // other states.
            padding5.Bottom = 2;
            padding5.Left = 2;
            padding5.Right = 2;
            padding5.Top = 2;
            this.grdStrategies.DefaultVisualStyles.CellStyles.ReadOnlySelected.ImagePadding = padding5;
            padding6.Left = 2;
            padding6.Right = 2;
            this.grdStrategies.DefaultVisualStyles.CellStyles.ReadOnlySelected.Padding = padding6;
            // Separate colors for selected read-only cells and for the same cells under the mouse,
            // both from ResolveColor with different arguments.
            this.grdStrategies.DefaultVisualStyles.CellStyles.ReadOnlySelected.TextColor = ctlQuickComparison.ResolveColor(323, 'š');
            this.grdStrategies.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.TextColor = ctlQuickComparison.ResolveColor(983, 'ϵ');

            // The Selected state gets border, thickness and padding only. It has no text color or
            // font set in this method.
            borderPattern4.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern4.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern4.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern4.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            this.grdStrategies.DefaultVisualStyles.CellStyles.Selected.Border = borderPattern4;
            thickness4.Bottom = 1;
            thickness4.Left = 1;
            thickness4.Right = 1;
            thickness4.Top = 1;
            this.grdStrategies.DefaultVisualStyles.CellStyles.Selected.BorderThickness = thickness4;
            padding7.Bottom = 2;
            padding7.Left = 2;
            padding7.Right = 2;
            padding7.Top = 2;
            this.grdStrategies.DefaultVisualStyles.CellStyles.Selected.ImagePadding = padding7;
            padding8.Left = 2;
            padding8.Right = 2;
            this.grdStrategies.DefaultVisualStyles.CellStyles.Selected.Padding = padding8;

            // Column headers use the same DecodeString arguments as the Default cell font, so
            // headers and normal cells share one family.
            this.grdStrategies.DefaultVisualStyles.ColumnHeaderStyles.Default.Font = new System.Drawing.Font(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287422, null, 5), 8.25F);
            // The footer is centred and may wrap onto several lines. These settings only show once
            // the footer is visible, and the primary grid's footer is hidden further down.
            this.grdStrategies.DefaultVisualStyles.FooterStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.grdStrategies.DefaultVisualStyles.FooterStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.grdStrategies.DefaultVisualStyles.FooterStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            // The footer font and the group header font share one DecodeString argument set, which
            // differs from the ones used for cells and column headers.
            this.grdStrategies.DefaultVisualStyles.FooterStyles.Default.Font = new System.Drawing.Font(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287411, null, 8), 8.25F);

            // Unlike the cells, the grid panel gets a solid border on all four sides.
            borderPattern5.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            borderPattern5.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            borderPattern5.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            borderPattern5.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            this.grdStrategies.DefaultVisualStyles.GridPanelStyle.Border = borderPattern5;
            this.grdStrategies.DefaultVisualStyles.GridPanelStyle.Font = new System.Drawing.Font(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287418, null, 1), 8.25F);
            // Header, horizontal and vertical grid lines are solid, and tree lines are dotted.
            // Tree buttons are switched off further down.
            this.grdStrategies.DefaultVisualStyles.GridPanelStyle.HeaderLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            this.grdStrategies.DefaultVisualStyles.GridPanelStyle.HorizontalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            this.grdStrategies.DefaultVisualStyles.GridPanelStyle.TreeLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Dot;
            this.grdStrategies.DefaultVisualStyles.GridPanelStyle.VerticalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;

            // The group-by area gets a two-color background from ResolveColor. Its mouse-over
            // state below uses the same gray (204, 204, 204) for both ends, so that state shows a
            // flat fill.
            background1.Color1 = ctlQuickComparison.ResolveColor(657, 'ʰ');
            background1.Color2 = ctlQuickComparison.ResolveColor(380, 'ŝ');
            this.grdStrategies.DefaultVisualStyles.GroupByStyles.Default.Background = background1;
            this.grdStrategies.DefaultVisualStyles.GroupByStyles.Default.TextColor = System.Drawing.Color.Black;
            // The watermark text in the group-by row is drawn in this dark blue-gray, separate
            // from the black text color.
            this.grdStrategies.DefaultVisualStyles.GroupByStyles.Default.WatermarkTextColor = System.Drawing.Color.FromArgb(64, 64, 128);
            background2.Color1 = System.Drawing.Color.FromArgb(204, 204, 204);
            background2.Color2 = System.Drawing.Color.FromArgb(204, 204, 204);
            this.grdStrategies.DefaultVisualStyles.GroupByStyles.MouseOver.Background = background2;
            this.grdStrategies.DefaultVisualStyles.GroupByStyles.MouseOver.TextColor = System.Drawing.Color.Black;
            this.grdStrategies.DefaultVisualStyles.GroupHeaderStyles.Default.Font = new System.Drawing.Font(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287411, null, 8), 8.25F);
            this.grdStrategies.DefaultVisualStyles.HeaderStyles.Default.Font = new System.Drawing.Font(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287423, null, 4), 8.25F);
            // Sets the color for system functions in filter expressions, although FilterLevel is
            // set to None further down.
            this.grdStrategies.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;

            // Editing is turned off twice: once here by AllowEdit = false, and again by ReadOnly =
            // true further down.
            this.grdStrategies.PrimaryGrid.AllowEdit = false;
            this.grdStrategies.PrimaryGrid.AllowRowHeaderResize = true;
            this.grdStrategies.PrimaryGrid.AllowRowResize = true;
            // Fill mode stretches the columns to take up the grid's whole width. The 40-unit
            // column header height matches the footer row height and the row header width set
            // below.
            this.grdStrategies.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.grdStrategies.PrimaryGrid.ColumnHeader.RowHeight = 40;
            // All six tree button styles (collapse and expand, for the circle, square and triangle
            // shapes) get identical values: DimGray normally and (64, 64, 64) when hot.
            baseTreeButtonVisualStyle1.BorderColor = System.Drawing.Color.DimGray;
            baseTreeButtonVisualStyle1.HotBorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle1.HotLineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle1.LineColor = System.Drawing.Color.DimGray;
            this.grdStrategies.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.CircleTreeButtonStyle.CollapseButton = baseTreeButtonVisualStyle1;
            baseTreeButtonVisualStyle2.BorderColor = System.Drawing.Color.DimGray;
            baseTreeButtonVisualStyle2.HotBorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle2.HotLineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle2.LineColor = System.Drawing.Color.DimGray;
            this.grdStrategies.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.CircleTreeButtonStyle.ExpandButton = baseTreeButtonVisualStyle2;
            baseTreeButtonVisualStyle3.BorderColor = System.Drawing.Color.DimGray;
            baseTreeButtonVisualStyle3.HotBorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle3.HotLineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle3.LineColor = System.Drawing.Color.DimGray;
            this.grdStrategies.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.SquareTreeButtonStyle.CollapseButton = baseTreeButtonVisualStyle3;
            baseTreeButtonVisualStyle4.BorderColor = System.Drawing.Color.DimGray;
            baseTreeButtonVisualStyle4.HotBorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle4.HotLineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle4.LineColor = System.Drawing.Color.DimGray;
            this.grdStrategies.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.SquareTreeButtonStyle.ExpandButton = baseTreeButtonVisualStyle4;
            this.grdStrategies.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.TreeLineColor = System.Drawing.Color.DimGray;
            baseTreeButtonVisualStyle5.BorderColor = System.Drawing.Color.DimGray;
            baseTreeButtonVisualStyle5.HotBorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle5.HotLineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle5.LineColor = System.Drawing.Color.DimGray;
            this.grdStrategies.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.TriangleTreeButtonStyle.CollapseButton = baseTreeButtonVisualStyle5;
            baseTreeButtonVisualStyle6.BorderColor = System.Drawing.Color.DimGray;
            baseTreeButtonVisualStyle6.HotBorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle6.HotLineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle6.LineColor = System.Drawing.Color.DimGray;
            this.grdStrategies.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.TriangleTreeButtonStyle.ExpandButton = baseTreeButtonVisualStyle6;
            // Circle is the active shape of the three styled above, but ShowTreeButton is set to
            // false further down, so none of the tree buttons are drawn.
            this.grdStrategies.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            // With FilterLevel set to None, the grid shows no filtering UI, so the filter color
            // set earlier has no visible effect here.
            this.grdStrategies.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.grdStrategies.PrimaryGrid.Footer.AllowSelection = false;
            this.grdStrategies.PrimaryGrid.Footer.RowHeight = 40;
            this.grdStrategies.PrimaryGrid.Footer.Visible = false;
            // The group-by row's watermark text comes from DecodeString instead of a literal.
            this.grdStrategies.PrimaryGrid.GroupByRow.WatermarkText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287085, null, 4);
            // Only one row can be selected at a time, which fits the single strategy menu item
            // configured below.
            this.grdStrategies.PrimaryGrid.MultiSelect = false;
            this.grdStrategies.PrimaryGrid.ReadOnly = true;
            // With ShowRowGridIndex on, the row header shows each row's index plus this offset.
            // With an offset of 1, the first row shows 1 instead of 0 and the tenth row shows 10.
            this.grdStrategies.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.grdStrategies.PrimaryGrid.RowHeaderWidth = 40;
            this.grdStrategies.PrimaryGrid.ShowCheckBox = false;
            this.grdStrategies.PrimaryGrid.ShowDropShadow = false;
            this.grdStrategies.PrimaryGrid.ShowRowGridIndex = true;
            this.grdStrategies.PrimaryGrid.ShowTreeButton = false;

            // pnlWait draws its background, border and text from the current color scheme parts,
            // and a gradient angle of 90 runs any gradient vertically.
            this.pnlWait.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlWait.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlWait.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlWait.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlWait.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlWait.Style.GradientAngle = 90;

            // panelEx1 uses the same color-scheme styling as pnlWait.
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // Child index 0 is the front of the z-order inside panelEx1. Docked controls are laid
            // out from the back to the front, so chain is placed last and gets whatever space its
            // siblings leave.
            this.panelEx1.Controls.SetChildIndex(this.chain, 0);

            // pnlPayoff is the only panel here that also sets BackColor2, so its vertical gradient
            // runs between two separate scheme parts.
            this.pnlPayoff.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPayoff.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPayoff.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPayoff.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPayoff.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPayoff.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPayoff.Style.GradientAngle = 90;

            // The menu item's Name and Text both come from CtlSimpleChain.ReadResourceString,
            // using different arguments. Its size is fixed at 246 by 22.
            this.menuItemStrategy.Name = CtlSimpleChain.ReadResourceString(null, 4, 193703525);
            this.menuItemStrategy.Size = new System.Drawing.Size(246, 22);
            this.menuItemStrategy.Text = CtlSimpleChain.ReadResourceString(null, 2, 193703326);

            // Font-based auto scaling compares the runtime font's average character size with the
            // 7 by 14 design size. For example, a font measuring 8.75 by 17.5 gives a factor of
            // 1.25, so a 40-unit row header would become 50.
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // The control's Name comes from frmQuickComparison.DecodeString.
            this.Name = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 0, 7, 1264984499);
            // Order matters here: pnlWait is moved to index 0 first, and then panelEx1 takes index
            // 0. As a result, panelEx1 ends up frontmost and pnlWait sits directly behind it.
            this.Controls.SetChildIndex(this.pnlWait, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            // ResumeLayout(false) lifts the suspension without forcing an immediate layout pass.
            // The panels are resumed before the control itself, mirroring the order in which they
            // were suspended.
            this.pnlWait.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.pnlPayoff.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
