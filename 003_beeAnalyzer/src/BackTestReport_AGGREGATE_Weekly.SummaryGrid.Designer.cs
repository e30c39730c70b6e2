using System;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_Weekly : beeAnalyzer.BackTestReportBase_Aggregate
    {
        void DefineSummaryGrid(DevComponents.DotNetBar.SuperGrid.GridPanel p)
        {
            MyPropertygridForm.Ⴍ<DevComponents.DotNetBar.SuperGrid.GridPanel>(p, false, 227, 236);
            BackTestReport_Trades.TagPerCell.Ⴅ<DevComponents.DotNetBar.SuperGrid.GridPanel>(p, true, 'ͧ', 875);
            global::ႷႷ.ႼႠ.Ⴜ<DevComponents.DotNetBar.SuperGrid.GridPanel>(p, true, 'm', 'R');
            global::ႷႷ.ႼႠ.Ⴜ<DevComponents.DotNetBar.SuperGrid.GridPanel>(p, true, 'Ϭ', 'ά');

            var _Column1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            var _Column2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            var _Column3 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            var _Column4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            var _Column5 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn _Column5a;
            _Column5a = new DevComponents.DotNetBar.SuperGrid.GridColumn();

            p.Columns.Add(_Column1);
            p.Columns.Add(_Column2);
            p.Columns.Add(_Column3);
            p.Columns.Add(_Column4);
            p.Columns.Add(_Column5);
            p.Columns.Add(_Column5a);

            {
                var _Column = _Column1;
                _Column.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
                _Column.HeaderText = Informative.Ⴈ(0, 1284034545, null);
                _Column.Name = Informative.Ⴈ(2, 1284034547, null).ToLower();
                _Column.Width = 100;
                _Column.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            }

            {
                var _Column = _Column2;
                _Column.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
                _Column.HeaderText = BackTestReport_Summary.ႳႳ(6, 1568489484, typeof(MyNTreeNode_Signal));
                _Column.Name = Informative.Ⴈ(0, 1284034437, null).ToLower();
                _Column.Width = 100;
                _Column.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
                _Column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            }

            {
                var _Column = _Column3;
                _Column.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
                _Column.HeaderText = BackTestReportBase_Aggregate.Ⴓ(null, 286985418, 5);
                _Column.Name = BackTestReportBase_Aggregate.Ⴓ(null, 286985418, 8).ToLower();
                _Column.Width = 70;
                _Column.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            }

            {
                var _Column = _Column4;
                _Column.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
                _Column.HeaderText = global::ႷႷ.ႼႠ.Ⴀ(1376381643, 0, typeof(BackTestReportBase_Signal));
                _Column.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381502, 5, typeof(FORM_SignalChart_SettingsForm)).ToLower();
                _Column.Width = 70;
                _Column.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
                _Column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            }

            {
                var _Column = _Column5;
                _Column.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
                _Column.HeaderText = Informative.Ⴈ(3, 1284034541, null);
                _Column.Name = Informative.Ⴈ(7, 1284034531, null).ToLower();
                _Column.Width = 60;
                _Column.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
                _Column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            }

            {
                var _Column = _Column5a;
                _Column.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
                _Column.HeaderText = BackTestReport_Summary.ႳႷ(531607824, 4, 2L);
                _Column.Name = Informative.Ⴈ(8, 1284034460, null).ToLower();
                _Column.Width = 90;
                _Column.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
                _Column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            }
        }

        void sgSummary_RowHeaderClick(object sender, DevComponents.DotNetBar.SuperGrid.GridRowHeaderClickEventArgs e)
        {
            try
            {
                if (e.GridRow.Index >= 0)
                {
                    if (WeeklyAnalysisList.Count >= e.GridRow.Index)
                    {
                        var analisi = (fenviLin.TradingObjects.WeeklyAnalysisMarketToMarket)tableAggregate.PrimaryGrid.Rows[e.GridRow.Index].Tag;
                        AssegnaMicrochart(DevComponents.DotNetBar.eMicroChartType.Column
                                         , BackTestReport_Summary.ႳႷ(531607878, 8, 9L)
                                         , DevComponents.DotNetBar.eMicroChartTextPosition.Bottom
                                         , analisi._EquityPoint
                                         , analisi._EquityPoint_tootlTip);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
