/*
 * Loads an optimization result into the analyzer form. ShowResult records the result and its
 * combination count in the shared state m, builds the main grid's columns, fills its rows through
 * FillResultRows, sorts it and activates its first row, then builds the secondary grid and creates
 * the 3D chart. FillResultRows turns each combination that has a result into a row whose cells
 * follow _AllPotentialFeatures, taking parameters from the combination matrix and measures from
 * GetMeasureValue. The combination count is set at the start of ShowResult because both the row
 * loop and the grid's virtual row count depend on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace beeOptimizer
{
    public partial class ResultAnalyzer : global::DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// The flag e is stored as the transpose setting, and i, when not null, is appended to the
        /// window title.
        /// </summary>
        private void ShowResult(OptimizationResult a, bool e, string i)
        {
            m.isTranspose = e;
            _CurrentLoaded = a;
            // Each row of the combination matrix is one parameter combination, so this count
            // bounds the row loop in FillResultRows and the virtual row count.
            m.numberOf3DStatisticValue = a.MatriceDellecombinazioni.GetLength(0);
            var results = a.VettoreRisultati;
            // ႰႣႳ stays true only while every non-null result carries equity chart data; null
            // entries leave it unchanged, and one missing curve clears it.
            for (int index = 0; index < results.Length; index++)
            {
                var currentBackTestResultsOptimizzer = results[index];
                if (currentBackTestResultsOptimizzer is not null)
                    ႰႣႳ = ႰႣႳ && currentBackTestResultsOptimizzer._001_1_TotalNetProfit_COMPLETE_FOR_CHART is not null;
            }

            // With i set to "X" the title becomes "Result Analyzer on X"; with i null it is just
            // "Result Analyzer".
            Text = "Result Analyzer" + (i is not null ? " on " + i : string.Empty);

            SuperGrid1.BeginUpdate();
            SetupSuperGrid(SuperGrid1);
            GridPanel mainPanel = SuperGrid1.PrimaryGrid;
            mainPanel.Name = "primaryGrid";
            mainPanel.BeginDataUpdate();
            var sortableColumns = new List<GridColumn>();
            _disponi_per_panel(mainPanel, a, ref sortableColumns, ref m.measureColumns, ref _exportToMV);
            FillResultRows(a);
            SetupParametersDropdown();
            // Sorts on the first column whose tag marks it as a measure rather than a parameter,
            // highest values first.
            var sortColumn = sortableColumns.Where(column => column.Tag is ColumnTAG tag && !tag._IsParameter).First();
            if (sortColumn is not null)
                mainPanel.SetSort(sortColumn, SortDirection.Descending);
            mainPanel.EndDataUpdate();
            ResetDataGridBackgroundImage(SuperGrid1, mainPanel);
            SuperGrid1.EndUpdate();
            ActivateFirstResultRow();

            SuperGrid2.BeginUpdate();
            SetupSuperGrid(SuperGrid2);
            GridPanel parametersPanel = SuperGrid2.PrimaryGrid;
            parametersPanel.Name = "secondaryGrid";
            parametersPanel.BeginDataUpdate();
            var parameterColumns = new List<GridColumn>();
            SetupResultColumns(parametersPanel, a, ref parameterColumns, ref m.measureColumns, ref _exportToMV);
            ResetDataGridBackgroundImage(SuperGrid2, parametersPanel);
            parametersPanel.EndDataUpdate();
            SuperGrid2.EndUpdate();

            CreaChart3D();
            m.chartCreated = true;
        }

        /// <summary>
        /// Clears the projection dropdown, then adds one button per PredefinedProjection value,
        /// captioned and named with the value's name, holding the value in Tag and wired to the
        /// shared btnclick handler.
        /// </summary>
        public void RiempiDropDownRelativaAlleProjezioni(global::Nevron.Chart.NChart MyChart)
        {
            LayoutChoiceItem.SubItems.Clear();
            IEnumerator enumerator = Enum.GetValues(typeof(global::Nevron.GraphicsCore.PredefinedProjection)).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var projection = (global::Nevron.GraphicsCore.PredefinedProjection)RuntimeHelpers.GetObjectValue(enumerator.Current);
                    var item = new ButtonItem(projection.ToString(), projection.ToString());
                    item.Tag = projection;
                    item.Click += btnclick;
                    LayoutChoiceItem.SubItems.Add(item);
                }
            }
            finally
            {
                if (enumerator is IDisposable)
                {
                    ((IDisposable)enumerator).Dispose();
                }
            }
        }

        private void ActivateFirstResultRow()
        {
            // The grid is virtual, so its row count comes from the combination count rather than
            // from the rows built in FillResultRows.
            SuperGrid1.PrimaryGrid.VirtualRowCount = m.numberOf3DStatisticValue;
            SuperGrid1.Focus();
            GridVirtualRows rows = SuperGrid1.PrimaryGrid.VirtualRows;
            // MaxRowIndex is negative when there are no combinations, so an empty result activates
            // nothing.
            if (rows.MaxRowIndex >= 0)
            {
                rows[0].SetActive(true);
            }
        }

        private void FillResultRows(OptimizationResult a)
        {
            m.ႳႤ.Clear();
            int parametersCount = a.ElencoParametri.Count;
            int lastCombination = m.numberOf3DStatisticValue - 1;
            for (int combination = 0; combination <= lastCombination; combination++)
            {
                // Combinations without a result get no row, so there can be fewer rows than
                // combinations.
                if (a.VettoreRisultati[combination] is null)
                    continue;

                var cells = new List<object>();
                int lastColumn = _AllPotentialFeatures.Count - 1;
                for (int column = 0; column <= lastColumn; column++)
                {
                    var columnTag = _AllPotentialFeatures.ElementAtOrDefault(column);
                    // Parameter columns read the combination matrix directly at the same column
                    // position.
                    if (columnTag._IsParameter)
                    {
                        cells.Add(a.MatriceDellecombinazioni[combination, column]);
                        continue;
                    }

                    var renderType = columnTag._renderType;
                    if (renderType == typeof(GridIntegerInputEditControl))
                    {
                        // Measures follow the parameters, so with 3 parameters column 5 reads
                        // measure 2. Math.Round rounds halves to even (2.5 gives 2), and the
                        // checked cast throws OverflowException outside the int range.
                        int integerValue = checked((int)Math.Round(GetMeasureValue(a, combination, column - parametersCount)));
                        cells.Add(integerValue);
                    }
                    else if (renderType == typeof(GridDoubleInputEditControl))
                    {
                        double doubleValue = GetMeasureValue(a, combination, column - parametersCount);
                        // A NaN measure is shown as the text "N/A" instead of a number.
                        if (double.IsNaN(doubleValue))
                            cells.Add("N/A");
                        else
                            cells.Add(doubleValue);
                    }
                    else if (renderType == typeof(CustomCellControl))
                    {
                        var equity = a.VettoreRisultati[combination]._001_1_TotalNetProfit_COMPLETE_FOR_CHART;
                        if (equity is null)
                        {
                            cells.Add(string.Empty);
                        }
                        else
                        {
                            // Each equity point is shifted by the starting capital, written with
                            // two decimals and followed by a space: points 0 and 150.5 with
                            // capital 10000 give "10000.00 10150.50 ".
                            var builder = new StringBuilder();
                            for (int point = 0; point <= equity.Length - 1; point++)
                            {
                                double capital = equity[point];
                                capital += a.CapitaleIniziale;
                                builder.Append(capital.ToString("0.00", CultureInfo.InvariantCulture));
                                builder.Append(' ');
                            }

                            cells.Add(builder.ToString().Replace(",", "."));
                        }
                    }
                }

                var row = new GridRow(cells.ToArray());
                // The row's Tag keeps the result object behind it.
                row.Tag = a.VettoreRisultati[combination];
                m.ႳႤ.Add(row);
            }

            // AccumuloSelezioneRiga is given the row collection just built.
            AccumuloSelezioneRiga = m.ႳႤ;
        }
    }
}
