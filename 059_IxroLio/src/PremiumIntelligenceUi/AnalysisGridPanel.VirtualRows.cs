/*
 * Fills the cells of virtual grid rows on demand from computed analysis points, and tints the text
 * of some numeric columns by sign. FillVirtualRow turns the event's row index into an
 * AnalysisPointData from calcState, then walks every grid column and uses the column's
 * GenericColumnTag columnID to pick which point value goes into that cell. Currency cells also get
 * a symbol from the strategy. ApplyCellStyle uses the same columnID key to limit coloring to five
 * columns, and only for default or read-only styles.
 */
using System;
using System.Collections;
using System.Drawing;
using galdaLio.Analysis;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using IxroLio.UI;

namespace PremiumIntelligenceUi
{
  internal sealed partial class AnalysisGridPanel : AbstractPartControl
  {
    private void FillVirtualRow(object sender, GridVirtualRowEventArgs e)
    {
      if (e == null)
        return;
      // The row index is checked at both ends before it is used to index calcState.Ⴐ, so a stale
      // grid row count after a recalculation returns early instead of throwing out of range.
      if (PIEntry.GetRowIndex<GridVirtualRowEventArgs>(e, 'ö', 'Ú') < 0)
        return;
      if (this.calcState.Ⴐ == null)
        return;
      if (PIEntry.GetRowIndex<GridVirtualRowEventArgs>(e, '\u001E', '2') >= this.calcState.Ⴐ.Count)
        return;
      GridRow gridRow = PremiumIntelligenceData.GetRow<GridVirtualRowEventArgs>(e, 294, 269);
      // Without a grid row there are no cells to write, so the point lookup is skipped.
      if (gridRow == null)
        return;
      AnalysisPointData point = this.calcState.Ⴐ[PIEntry.GetRowIndex<GridVirtualRowEventArgs>(e, '$', '\b')];
      if (point == null)
        return;

      // The columns are walked by hand with an enumerator, not with foreach; the finally block
      // below does the disposal that foreach would do.
      IEnumerator columns = frmVolatilityCalculator.EnumerateCollection<CollectionBase>(PayoffChartPanel.GetColumns<GridPanel>(AddOptionToStrategyEventArgs.GetGridPanel<GridEventArgs>(e, 398, 481), '̿', 824), 230, 130);
      try
      {
        while (columns.MoveNext())
        {
          GridColumn column = (GridColumn) columns.Current;
          if (column == null)
            continue;
          // The cell is found by column in the row's cell collection; if a column has no cell in
          // this row it is skipped.
          GridCell cell = ctlOptionEvaluator.ႭႣ<GridCellCollection, GridColumn>(PIEntry.GetRowCells<GridRow>(PremiumIntelligenceData.GetRow<GridVirtualRowEventArgs>(e, 331, 352), '\u0098', 143), column, 305, 334) as GridCell;
          if (cell == null)
            continue;
          // Columns without a GenericColumnTag are not analysis columns and keep whatever value
          // they had.
          GenericColumnTag tag = ctlOptionEvaluatorChart3D.GetElementTag<GridElement>(column, 'ŕ', 351) as GenericColumnTag;
          if (tag == null)
            continue;

          // Each ColumnId maps to one point value; ids with no case here leave the cell untouched.
          // The cases from Vanna down assign point properties straight to the cell; the cases
          // above them go through SetCellValue.
          switch ((ColumnId) tag.columnID)
          {
            case ColumnId.ProfitLoss:
              IxroLio.Tools.Resources.ctlMarketStrategy.SetCellValue<GridCell, object>(cell, ctlOptionEvaluatorChart2D.GetPointValue<AnalysisPointData>(point, 124, 50), 612, 639);
              break;
            case ColumnId.Delta:
              IxroLio.Tools.Resources.ctlMarketStrategy.SetCellValue<GridCell, object>(cell, SelectionDialog.GetDelta<AnalysisPointData>(point, 27, '\u0018'), 134, 157);
              break;
            case ColumnId.Theta:
              IxroLio.Tools.Resources.ctlMarketStrategy.SetCellValue<GridCell, object>(cell, IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue<AnalysisPointData>(point, 'Ǫ', 504), 826, 801);
              break;
            case ColumnId.Vega:
              IxroLio.Tools.Resources.ctlMarketStrategy.SetCellValue<GridCell, object>(cell, IxroLio.Tools.Resources.ctlMontecarlo.GetRiskFreePayoff<AnalysisPointData>(point, 'Ȁ', 'ɕ'), 737, 762);
              break;
            case ColumnId.Rho:
              IxroLio.Tools.Resources.ctlMarketStrategy.SetCellValue<GridCell, object>(cell, FrmExportSettings.GetAnalysisRate<AnalysisPointData>(point, 316, 266), 277, 270);
              break;
            case ColumnId.Lambda:
              IxroLio.Tools.Resources.ctlMarketStrategy.SetCellValue<GridCell, object>(cell, IxroLio.Tools.Resources.ctlMontecarlo.GetRiskFreePayoff<AnalysisPointData>(point, 'ϫ', 'ν'), 54, 45);
              break;
            case ColumnId.Epsilon:
              IxroLio.Tools.Resources.ctlMarketStrategy.SetCellValue<GridCell, object>(cell, ctlOptionEvaluatorChart2D.GetPointValue<AnalysisPointData>(point, 520, 583), 249, 226);
              break;
            case ColumnId.Gamma:
              IxroLio.Tools.Resources.ctlMarketStrategy.SetCellValue<GridCell, object>(cell, AddOptionToStrategyEventArgs.GetGammaValue<AnalysisPointData>(point, 663, 696), 379, 352);
              break;
            case ColumnId.Vera:
              IxroLio.Tools.Resources.ctlMarketStrategy.SetCellValue<GridCell, object>(cell, ctlOptionEvaluatorChart2D.GetPointValue<AnalysisPointData>(point, 678, 758), 953, 930);
              break;
            case ColumnId.Probability:
              IxroLio.Tools.Resources.ctlMarketStrategy.SetCellValue<GridCell, object>(cell, ctlOptionEvaluatorChart2D.GetPointValue<AnalysisPointData>(point, 419, 498), 967, 988);
              break;
            case ColumnId.ExpectedValue:
              IxroLio.Tools.Resources.ctlMarketStrategy.SetCellValue<GridCell, object>(cell, FrmExportSettings.GetAnalysisRate<AnalysisPointData>(point, 225, 214), 124, 103);
              break;
            case ColumnId.Vanna:
              cell.Value = point.Vanna;
              break;
            case ColumnId.Charm:
              cell.Value = point.Charm;
              break;
            case ColumnId.Speed:
              cell.Value = point.Speed;
              break;
            case ColumnId.Zomma:
              cell.Value = point.Zomma;
              break;
            case ColumnId.Color:
              cell.Value = point.Color;
              break;
            case ColumnId.Veta:
              cell.Value = point.Veta;
              break;
            case ColumnId.Vomma:
              cell.Value = point.Vomma;
              break;
            case ColumnId.Ultima:
              cell.Value = point.Ultima;
              break;
            case ColumnId.TimeValue:
              cell.Value = point.TimeValue;
              break;
            case ColumnId.Commitment:
              cell.Value = point.Commitment;
              break;
            case ColumnId.ValueAtRisk:
              cell.Value = point.ValueAtRisk;
              break;
          }

          // Only CurrencyGridCell cells take a symbol, and it is set after the value.
          CurrencyGridCell currencyCell = cell as CurrencyGridCell;
          if (currencyCell == null)
            continue;
          // The strategy's own symbol is the default; exchange info, when present, overrides it.
          // The symbol is held as IConvertible and the as-cast gives null when it is not a string.
          IConvertible currencySymbol = this.strategy.CurrencySymbol;
          if (this.strategy.MonetaryExchangeInfo != null)
            currencySymbol = this.strategy.MonetaryExchangeInfo.CurrencySymbol;
          currencyCell.CurrencySymbol = currencySymbol as string;
        }
      }
      finally
      {
        // Disposing here releases the enumerator even when a cell setter throws partway through
        // the columns.
        IDisposable disposable = columns as IDisposable;
        if (disposable != null)
          disposable.Dispose();
      }
    }

    /// <summary>
    /// Colors a cell's text green or red by the sign of its value. Each early return below leaves
    /// the style the grid supplied as it was.
    /// </summary>
    private void ApplyCellStyle(object sender, GridGetCellStyleEventArgs e)
    {
      if (e == null)
        return;
      if (PremiumEntryList.GetCellVisualStyle<GridGetCellStyleEventArgs>(e, 746, 726) == null)
        return;
      if (ႤႥ<GridCellEventArgs>(e, 841, 799) == null)
        return;
      if (IxroLio.Tools.Resources.ctlStrategyEvaluator.GetGridColumn<GridCell>(ႤႥ<GridCellEventArgs>(e, 451, 405), '|', 90) == null)
        return;
      if (AddOptionToStrategyEventArgs.GetGridPanel<GridEventArgs>(e, 182, 217) == null)
        return;
      // Only Default and ReadOnly style requests are recolored, so other style states such as
      // selection keep their own text color.
      if (IxroLio.Tools.ctlMontecarlo.GetCellStyleType<GridGetCellStyleEventArgs>(e, 1014, 939) != StyleType.Default
          && IxroLio.Tools.ctlMontecarlo.GetCellStyleType<GridGetCellStyleEventArgs>(e, 851, 782) != StyleType.ReadOnly)
        return;

      // A value that converts to NaN is left uncolored.
      double value = IxroLio.Tools.Properties.Resources.ConvertToDoubleValue<object>(ctlOptionEvaluator.ႥႤ<GridCell>(ႤႥ<GridCellEventArgs>(e, 555, 637), 144, 134), 170, 'Ø');
      if (DpdChartControl.IsNaNValue(value, 952, 1000))
        return;
      // A value whose helper result is below double.Epsilon is left uncolored.
      if (PayoffChartPanel.ApplyMathFunction(value, 476, 439) < double.Epsilon)
        return;

      GenericColumnTag tag = ctlOptionEvaluatorChart3D.GetElementTag<GridElement>(IxroLio.Tools.Resources.ctlStrategyEvaluator.GetGridColumn<GridCell>(ႤႥ<GridCellEventArgs>(e, 741, 691), '̡', 775), '\u0093', 153) as GenericColumnTag;
      if (tag == null)
        return;

      // Only ProfitLoss, Delta, Theta, Vega and Rho are tinted; every other column id returns
      // here.
      switch ((ColumnId) tag.columnID)
      {
        case ColumnId.ProfitLoss:
        case ColumnId.Delta:
        case ColumnId.Theta:
        case ColumnId.Vega:
        case ColumnId.Rho:
          break;
        default:
          return;
      }

      // The shade follows the background so the text stays readable. For example, a background
      // luminance of 200 counts as light and gets Green or Red, while 40 counts as dark and gets
      // PaleGreen or Coral.
      bool lightBackground = calneVo.Extensions.Luminance(e.Style.Background.Color1) > 127;
      Color color;
      // For example, a value of 12.5 on a light background shows Green. A value of -3, if it
      // passed the earlier check, shows Red.
      if (value > double.Epsilon)
        color = lightBackground ? Color.Green : Color.PaleGreen;
      else
        color = lightBackground ? Color.Red : Color.Coral;
      e.Style.TextColor = color;
    }
  }
}
