/*
 * Styles a SuperGrid report grid and its panel: scroll bars get the ApplicationScroll appearance,
 * line patterns are passed as LinePattern.None while panel grid lines are set to Both, row header
 * width and column header height are fixed, and each column's cell and header font becomes a
 * 9-point regular font.
 */
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace beeAnalyzer
{
  public partial class BackTestReport_Trades : BackTestReportBase_Signal
  {
    /// <summary>
    /// Needs both the grid and the panel because scroll bars and default visual styles are read
    /// from the grid, while grid lines, row header and column header belong to the panel; columns
    /// added after this call keep their old fonts.
    /// </summary>
    private void ApplyGridStyle(
      MySuperGrid grid,
      GridPanel panel)
    {
      RibbonTabDrawingButton.SetAppearance<ScrollBarAdv>(My.Resources.Icon_Resource.GetHScrollBar<SuperGridControl>(grid, '\u0084', '\u0082'), eScrollBarAppearance.ApplicationScroll, 6, 122);
      RibbonTabDrawingButton.SetAppearance<ScrollBarAdv>(global::ႷႷ.ႼႥ.GetVScrollBar<SuperGridControl>(grid, 896, 914), eScrollBarAppearance.ApplicationScroll, 866, 798);
      BackTestReport_AGGREGATE_GANTT.TagPerPoints.SetAll<BorderPattern>(global::ႷႷ.ႼႠ.GetBorderPattern<VisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(BackTestReportBase_Signal.Ⴓ<GridPanel>(panel, 593, 573), 402, 471), '\u027F', 570), LinePattern.None, 440, 498);
      // Both horizontal and vertical grid lines are requested here.
      MyPropertygridForm.SetGridLines<GridPanel>(panel, GridLines.Both, 722, 722);
      BackTestReport_Summary_Piramiding.ႷႤ<GridPanelVisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(global::ႷႷ.ႼႭ.GetDefaultVisualStyles<SuperGridControl>(grid, '\u01ED', 458), 219, 158), LinePattern.None, '\u036A', 787);
      BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.SetVerticalLinePattern<GridPanelVisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(global::ႷႷ.ႼႭ.GetDefaultVisualStyles<SuperGridControl>(grid, '\u0210', 567), 825, 892), LinePattern.None, 841, 876);
      MyCommand.SetHeaderHLinePattern<GridPanelVisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(global::ႷႷ.ႼႭ.GetDefaultVisualStyles<SuperGridControl>(grid, '\u03FA', 989), 112, 53), LinePattern.None, 420, 395);
      My.Resources.Immagini.SetRowHeaderWidth<GridPanel>(panel, 40, '\u02BE', 721);
      BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.SetRowHeight<GridColumnHeader>(MyNTreeNode_Signal.GetColumnHeader<GridPanel>(panel, 21, 116), 21, '\u03BA', 926);
      // Each column gets its own new Font objects for its Default cell and header styles.
      foreach (GridColumn column in panel.Columns)
      {
        column.CellStyles.Default.Font = new Font(BackTestReport_Summary.ႳႷ(531608179, 1, 13L), 9f, FontStyle.Regular);
        // The header font family comes from a lookup with different arguments than the cell font,
        // so the two may differ.
        column.HeaderStyles.Default.Font = new Font(BackTestReport_Summary.ႳႷ(531608178, 0, 6L), 9f, FontStyle.Regular);
      }
    }
  }
}
