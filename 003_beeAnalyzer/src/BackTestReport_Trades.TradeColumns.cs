/*
 * Builds a grid's column layout. ႭႷႷ takes a GridPanel, stores it in ႣႭ and passes it to four
 * calls. It then creates eighteen columns through NewTradeColumn and appends them to the
 * PrimaryGrid reached through ႨႤ(). Each column gets a header text and a name from lookup calls
 * with numeric arguments, plus a fixed width, an optional editor type and a default cell
 * alignment. The plainValues flag only changes the last three columns: it decides whether they
 * show as labels or as progress bars, and which header and name strings they get.
 */
using System;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace beeAnalyzer
{
    public partial class BackTestReport_Trades : BackTestReportBase_Signal
    {
        /// <summary>
        /// Nothing here clears existing columns, so each call appends another eighteen columns to
        /// the PrimaryGrid.
        /// </summary>
        private void ႭႷႷ(GridPanel panel, bool plainValues)
        {
            ႣႭ = panel;
            MyPropertygridForm.Ⴍ<GridPanel>(panel, false, 902, 905);
            BackTestReport_Trades.TagPerCell.Ⴅ<GridPanel>(panel, true, '¨', 164);
            global::ႷႷ.ႼႠ.Ⴜ<GridPanel>(panel, true, '\u007F', '@');
            global::ႷႷ.ႼႠ.Ⴜ<GridPanel>(panel, false, '̹', '\u0379');

            // Columns 1 to 15 are the same in both modes. A null editor type, as passed for
            // columns 1, 3, 4, 5 and 7, leaves that column's default editor in place.
            GridColumn column1 = NewTradeColumn(
                BackTestReport_Summary.ႳႳ(1, 1568494469, typeof(controller.ႣႷႼႣ)),
                BackTestReport_Summary.ႳႳ(2, 1568494448, typeof(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval)),
                50, null, Alignment.MiddleLeft);
            // Only column1 sets DataType, declaring its cell values as int. Every other column
            // keeps the grid's default data type.
            column1.DataType = typeof(int);

            GridColumn column2 = NewTradeColumn(
                global::ႷႷ.ႼႠ.Ⴀ(1376385717, 3, typeof(MyNTreeNode_RootAggregate)),
                global::ႷႷ.ႼႠ.Ⴀ(1376385716, 2, typeof(BackTestReport_ChartDotNet_SingleNewMeasure.y)),
                35, typeof(GridTextBoxXEditControl), Alignment.MiddleCenter);

            GridColumn column3 = NewTradeColumn(
                global::ႷႷ.ႼႠ.Ⴀ(1376385688, 0, typeof(ChartTAG)),
                global::ႷႷ.ႼႠ.Ⴀ(1376385674, 7, typeof(TagPerRibbonBar)),
                90, null, Alignment.MiddleRight);

            GridColumn column4 = NewTradeColumn(
                BackTestReportBase_Aggregate.Ⴓ(null, 286989493, 3),
                Informative.Ⴈ(7, 1284038351, null),
                90, null, Alignment.MiddleRight);

            GridColumn column5 = NewTradeColumn(
                BackTestReport_Summary.ႳႳ(0, 1568494457, typeof(ႷႷ.ႠႷႨ)),
                BackTestReport_Summary.ႳႳ(5, 1568494447, typeof(beeAnalyzer.My.MySettings)),
                70, null, Alignment.MiddleLeft);

            GridColumn column6 = NewTradeColumn(
                BackTestReport_AGGREGATE_Weekly.ႣႣ(7, null, 27, 1061739590),
                BackTestReport_AGGREGATE_Weekly.ႣႣ(7, null, 9, 1061739615),
                70, typeof(GridLabelXEditControl), Alignment.MiddleLeft);

            GridColumn column7 = NewTradeColumn(
                BackTestReport_Summary.ႳႳ(7, 1568494417, typeof(controller)),
                BackTestReport_Summary.ႳႳ(5, 1568494405, typeof(MostraRichiestaSalvataggioSuReportAperto_ReturnValues)),
                65, null, Alignment.MiddleRight);

            GridColumn column8 = NewTradeColumn(
                BackTestReport_AGGREGATE_Weekly.ႣႣ(4, null, 2, 1061739641),
                BackTestReport_AGGREGATE_Weekly.ႣႣ(8, null, 3, 1061739613),
                65, typeof(GridLabelXEditControl), Alignment.MiddleRight);

            GridColumn column9 = NewTradeColumn(
                global::ႷႷ.ႼႠ.Ⴀ(1376385375, 4, typeof(BackTestReport_ChartDotNet.ႣႷႨႠ)),
                global::ႷႷ.ႼႠ.Ⴀ(1376385369, 2, typeof(BackTestReport_Summary)),
                55, typeof(GridLabelXEditControl), Alignment.MiddleRight);

            GridColumn column10 = NewTradeColumn(
                Informative.Ⴈ(4, 1284038359, null),
                Informative.Ⴈ(6, 1284038357, null),
                100, typeof(GridLabelXEditControl), Alignment.MiddleRight);

            GridColumn column11 = NewTradeColumn(
                global::ႷႷ.ႼႠ.Ⴀ(1376385777, 0, typeof(BackTestReport_ChartDotNet.ႣႷႨႭ)),
                global::ႷႷ.ႼႠ.Ⴀ(1376385763, 7, typeof(ISpecializedRibbonBar)),
                50, typeof(GridLabelXEditControl), Alignment.MiddleRight);

            GridColumn column12 = NewTradeColumn(
                Informative.Ⴈ(5, 1284036905, null),
                BackTestresult_Example.Ⴀ(1975281311, 11, 8, 7),
                100, typeof(GridLabelXEditControl), Alignment.MiddleRight);

            GridColumn column13 = NewTradeColumn(
                Informative.Ⴈ(7, 1284036912, null),
                global::ႷႷ.ႼႠ.Ⴀ(1376385355, 5, typeof(BackTestReport_WinLoss)),
                100, typeof(GridLabelXEditControl), Alignment.MiddleRight);

            GridColumn column14 = NewTradeColumn(
                BackTestReport_AGGREGATE_Weekly.ႣႣ(4, null, 11, 1061739691),
                BackTestReport_AGGREGATE_Weekly.ႣႣ(7, null, 19, 1061739688),
                100, typeof(GridLabelXEditControl), Alignment.MiddleRight);

            GridColumn column15 = NewTradeColumn(
                global::ႷႷ.ႼႠ.Ⴀ(1376385700, 0, typeof(ႷႷ.ႠႷႠ)),
                BackTestReport_Summary.ႳႳ(1, 1568490727, typeof(BackTestReport_Aggregate_Summary)),
                80, typeof(GridDoubleInputEditControl), Alignment.MiddleRight);

            // These three are declared without values because both branches of the if below assign
            // all of them. Both branches use width 65 and MiddleCenter, so they differ only in
            // editor type and in the header and name strings.
            GridColumn column16;
            GridColumn column17;
            GridColumn column18;
            // Example: with plainValues true, columns 16 to 18 get a GridLabelXEditControl; with
            // false, they get a GridProgressBarXEditControl.
            if (plainValues)
            {
                column16 = NewTradeColumn(
                    BackTestresult_Example.Ⴀ(1975281384, 1, 7, 6),
                    Informative.Ⴈ(1, 1284038373, null),
                    65, typeof(GridLabelXEditControl), Alignment.MiddleCenter);
                column17 = NewTradeColumn(
                    BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 21, 1061739624),
                    BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 24, 1061739709),
                    65, typeof(GridLabelXEditControl), Alignment.MiddleCenter);
                column18 = NewTradeColumn(
                    BackTestReport_Summary.ႳႳ(8, 1568494405, typeof(BackTestReport_ChartDotNet)),
                    global::ႷႷ.ႼႠ.Ⴀ(1376385365, 1, typeof(controller.ah)),
                    65, typeof(GridLabelXEditControl), Alignment.MiddleCenter);
            }
            else
            {
                column16 = NewTradeColumn(
                    BackTestresult_Example.Ⴀ(1975281384, 7, 7, 5),
                    Informative.Ⴈ(8, 1284038380, null),
                    65, typeof(GridProgressBarXEditControl), Alignment.MiddleCenter);
                column17 = NewTradeColumn(
                    BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 8, 1061739624),
                    BackTestReport_AGGREGATE_Weekly.ႣႣ(4, null, 7, 1061739704),
                    65, typeof(GridProgressBarXEditControl), Alignment.MiddleCenter);
                column18 = NewTradeColumn(
                    BackTestReport_Summary.ႳႳ(7, 1568494410, typeof(ႷႷ.ႼႨ)),
                    global::ႷႷ.ႼႠ.Ⴀ(1376385367, 3, typeof(beeAnalyzer.My.Resources.Icon_Resource)),
                    65, typeof(GridProgressBarXEditControl), Alignment.MiddleCenter);
            }

            // The array sets the order in which columns are inserted into Columns. Here column5
            // comes before column4, so that order does not follow the variable numbering.
            GridColumn[] columns =
            {
                column1, column2, column3, column5, column4, column6,
                column7, column8, column9, column10, column11, column12,
                column13, column14, column15, column16, column17, column18
            };
            foreach (GridColumn column in columns)
            {
                // ႨႤ() is called again on every pass instead of once before the loop. Add places
                // each column after any columns already present.
                ႨႤ().PrimaryGrid.Columns.Add(column);
            }
        }

        /// <summary>
        /// Returns a column that is not attached to any grid, so the caller must add it. The name
        /// is lowercased with the current culture, so two names that differ only in letter case end
        /// up equal. A null name makes ToLower throw a NullReferenceException.
        /// </summary>
        private static GridColumn NewTradeColumn(string headerText, string name, int width, Type editorType, Alignment alignment)
        {
            var column = new GridColumn();
            column.HeaderText = headerText;
            column.Name = name.ToLower();
            column.Width = width;
            // When editorType is null the assignment is skipped, so the column keeps its default
            // editor instead of having EditorType set to null.
            if (editorType != null)
            {
                column.EditorType = editorType;
            }
            // The alignment is set on the default cell style, so it applies to cells of this
            // column that do not set an alignment of their own.
            column.CellStyles.Default.Alignment = alignment;
            return column;
        }
    }
}
