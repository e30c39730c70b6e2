/*
 * Handles the equity chart's hand-drawn annotations, its legend layout, its redraw and template
 * refresh, and a decimal-digit count taken from the current culture. Drawing adds a polyline
 * annotation to the chart and starts interactive placement on it. The save button moves every
 * chart annotation into a new batch at the end of RedoAnnotationList and clears the chart. The
 * undo button takes the last batch back off that list and re-adds its annotations to the chart.
 * RefreshTemplate rebuilds the series through RedrawChart before it applies the template settings
 * and the title.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic.CompilerServices;
using beeAnalyzer.My;
using beeAnalyzer.My.Resources;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity : BackTestReportBase_Aggregate
    {

        #region "Grafico"

        /// <summary>
        /// Restores the most recently stored batch, so repeated clicks bring batches back from
        /// newest to oldest; with an empty list nothing happens, and a null last entry is left in
        /// place untouched.
        /// </summary>
        private void _undo_Click(object sender, EventArgs e)
        {
            if (RedoAnnotationList.Count > 0)
            {
                int count = RedoAnnotationList.Count;
                if (RedoAnnotationList[count - 1] != null)
                {
                    List<Annotation>.Enumerator enumerator0 = RedoAnnotationList[count - 1].GetEnumerator();
                    try
                    {
                        while (enumerator0.MoveNext())
                        {
                            var _temp = enumerator0.Current;
                            // An annotation that cannot be re-added under its name is re-added with its
                            // name cleared, so the collection gives it a new unique one, and the remaining
                            // annotations of the batch are still restored.
                            try
                            {
                                GetEquityChart().Annotations.Add(_temp);
                            }
                            catch (Exception _ex)
                            {
                                // Sets and then clears the Visual Basic project error state, so
                                // the caught exception leaves no pending error behind.
                                ProjectData.SetProjectError(_ex);
                                ProjectData.ClearProjectError();
                                _temp.Name = "";
                                GetEquityChart().Annotations.Add(_temp);
                            }
                        }
                    }
                    finally
                    {
                        enumerator0.Dispose();
                    }
                    // The annotations now belong to the chart's collection, so the batch is
                    // emptied and its slot removed, and the next undo reaches the batch before it.
                    RedoAnnotationList[count - 1].Clear();
                    RedoAnnotationList.RemoveAt(count - 1);
                }
            }
        }
        /// <summary>
        /// The polyline is added to the chart before BeginPlacement is called, so the user places
        /// it with the mouse on this chart; with IsFreeDrawPlacement true the path follows the
        /// mouse freely, otherwise it is placed point by point.
        /// </summary>
        public void DrawAnnotation(bool IsFreeDrawPlacement)
        {
            object _objMyPointAnnotation = new PolylineAnnotation();
            var _annotation = _objMyPointAnnotation as PolylineAnnotation;

            _annotation.LineColor = ႭႣ.SelectedColor;
            _annotation.LineWidth = 2;
            _annotation.ShadowOffset = 2;
            _annotation.AllowSelecting = true;
            _annotation.AllowMoving = true;
            _annotation.AllowPathEditing = true;
            _annotation.IsFreeDrawPlacement = IsFreeDrawPlacement;
            // The tag marks the annotation as a user drawing, apart from other annotations the
            // chart may hold.
            _annotation.Tag = (object)new TagPerChartAnnotation() { IsPersonalDrawingAnnotation = true };
            GetEquityChart().Annotations.Add(_objMyPointAnnotation as PolylineAnnotation);
            (_objMyPointAnnotation as PolylineAnnotation).BeginPlacement();
            // This flag is set again on every drawing, and _btnSalva_Click puts it back to false.
            ႷႰ = true;
        }

        /// <summary>
        /// The two checks are independent, so when both controls are checked two annotations are
        /// created in turn, the free-draw one first.
        /// </summary>
        private void _disegnaFreccia_Click(object sender, EventArgs e)
        {
            if (ey.Checked)
            {
                DrawAnnotation(true);
            }

            if (ႭႥ.Ⴅ.Checked)
            {
                DrawAnnotation(false);
            }
        }
        private void _btnSalva_Click(object sender, EventArgs e)
        {
            // Called before the chart's annotations are collected and cleared.
            ႥႤ();

            object _temp;

            List<Annotation> _allList;
            _allList = new List<Annotation>();

            // Copies the annotations into a separate list, so the batch still holds them after the
            // chart's collection is cleared below.
            foreach (var _temp_loopVariable in GetEquityChart().Annotations)
            {
                _temp = _temp_loopVariable;
                _allList.Add(_temp as Annotation);
            }
            RedoAnnotationList.Add(_allList as List<Annotation>);
            GetEquityChart().Annotations.Clear();
            ႷႰ = false;
        }
        #endregion

        #region "Template"

        /// <summary>
        /// RedrawChart runs first, so the template settings and the title of size 20 are applied to
        /// the newly built chart rather than the old one.
        /// </summary>
        public override void RefreshTemplate()
        {
            RedrawChart();
            Tools.Ⴀ(GetEquityChart(), _AnalyzerUI.MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Settings, false);
            Tools.Chart_Insert_TradeMarkTitle(GetEquityChart(), _AnalyzerUI.MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Settings.Text_color, true, "PORTFOLIO EQUITY CURVE", 20);
        }


        /// <summary>
        /// Existing custom items and cell columns are cleared first, so repeated calls rebuild the
        /// legend with exactly four columns instead of adding more each time.
        /// </summary>
        private void ArrangeLegend()
        {
            Save_Icon_Checked_inFile(ex);
            Save_Icon_UnChecked_inFile(ႷႥ);

            // Aggiunge legenda
            GetEquityChart().Legends[0].CustomItems.Clear();
            GetEquityChart().Legends[0].CellColumns.Clear();

            var _legend = GetEquityChart().Legends[0];
            // A threshold of 0 turns off automatic text wrapping in the legend cells.
            _legend.TextWrapThreshold = 0;
            _legend.LegendStyle = LegendStyle.Table;
            _legend.TitleSeparator = LegendSeparatorStyle.Line;
            _legend.Alignment = StringAlignment.Far;
            _legend.BorderColor = Color.FromArgb(44, 50, 63);
            _legend.TitleBackColor = Color.FromArgb(44, 50, 63);
            _legend.TitleForeColor = Color.White;
            var _WOutPL_StandardDeviation = new LegendCellColumn();
            _WOutPL_StandardDeviation.ColumnType = LegendCellColumnType.SeriesSymbol;
            _WOutPL_StandardDeviation.Name = "WinLossColor";
            _WOutPL_StandardDeviation.Tag = My.Resources.AggregateComparisonColumns.AGGREGATE_Comparision_Column_name;
            _WOutPL_StandardDeviation.Text = My.Resources.AggregateComparisonColumns.AGGREGATE_Comparision_Column_name;
            _WOutPL_StandardDeviation.Alignment = ContentAlignment.MiddleLeft;
            _WOutPL_StandardDeviation.HeaderForeColor = Color.White;
            var _columnValue = new LegendCellColumn();
            _columnValue.ColumnType = LegendCellColumnType.Text;
            _columnValue.HeaderForeColor = Color.White;
            var _RowCreatorNew = new LegendCellColumn();
            _RowCreatorNew.ColumnType = LegendCellColumnType.Text;
            _RowCreatorNew.Name = "LineDeviation";
            _RowCreatorNew.Alignment = ContentAlignment.MiddleLeft;
            _RowCreatorNew.HeaderForeColor = Color.White;
            var _columnTradingSystem = new LegendCellColumn();
            _columnTradingSystem.ColumnType = LegendCellColumnType.Text;
            _columnTradingSystem.Alignment = ContentAlignment.MiddleLeft;
            _columnTradingSystem.Name = "TradingSystem";
            _columnTradingSystem.Text = My.Resources.AggregateComparisonColumns.AGGREGATE_Comparision_Column_name;
            _columnTradingSystem.ToolTip = My.Resources.AggregateComparisonColumns.RecordView_chart_legend_scenario_name;
            _columnTradingSystem.HeaderText = AggregateComparisonColumns.AGGREGATE_Comparision_Column_name;
            _columnTradingSystem.HeaderAlignment = StringAlignment.Near;
            _columnTradingSystem.HeaderForeColor = Color.White;
            // The columns show left to right in the order they are added: series symbol, an
            // unnamed text column, "LineDeviation", then "TradingSystem".
            _legend.CellColumns.Add(_WOutPL_StandardDeviation);
            _legend.CellColumns.Add(_columnValue);
            _legend.CellColumns.Add(_RowCreatorNew);
            _legend.CellColumns.Add(_columnTradingSystem);
        }

        #endregion

        public int numdig
        {
            get
            {
                return MinDigit();
            }
        }

        /// <summary>
        /// Clamps the culture's NumberDecimalDigits to the range 0 to 15: a culture with 2 gives 2,
        /// and a value of 20 would give 15.
        /// </summary>
        private int MinDigit()
        {
            int digits = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalDigits;
            if (digits > 15)
            {
                digits = 15;
            }
            if (digits < 0)
            {
                digits = 0;
            }
            return digits;
        }

        #region "Attivazione"

        /// <summary>
        /// Always draws the profit and loss equity curve as a FastLine series, using the chart's
        /// current dimension setting.
        /// </summary>
        public void RedrawChart()
        {
            AssegnaGrafico_PL_EcquityCurveLine(SeriesChartType.FastLine, CurrentChartDimension);
        }
        #endregion
    }
}
