/*
 * Builds the simulation grid's columns from a payoff range, appending one column per value to the
 * primary grid. A label is picked from the input parameter type and combined with each value to
 * form the header. Day-offset columns instead get a header built from the shifted date and a
 * whole-day count. Nothing is added when there is no portfolio or no range.
 */
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        /// <summary>
        /// Columns are appended to the existing column collection in the order the range yields
        /// them.
        /// </summary>
        private void InitSimulationGrid(PayoffRange Yrange, InputParameterType valueType)
        {
            if (chartHost.Portfolio == null)
                return;

            #region Columns

            DateTime today = DateTime.Today;
            // The label defaults to the position-column text, and day offsets also fall through to
            // that default before their header is replaced below.
            object value = string.Empty;

            switch (valueType)
            {
                case InputParameterType.Volatility:
                    value = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ChartTextIV;
                    break;
                case InputParameterType.GBM_Drift:
                    value = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Drift;
                    break;
                case InputParameterType.UnderlyingPrice:
                    value = IxroLio.Portfolio.Resources.Import.csvTutorial.PriceColumn;
                    break;
                default:
                    value = IxroLio.Portfolio.Resources.Properties.strings.ctlSimulationSummary1_Position_column_text;
                    break;
            }
                    
            if (Yrange != null)
            {
                // The enumerator is driven by hand and disposed in the finally block, so it is
                // released even if adding a column throws.
                IEnumerator<double> YEnumerator = Yrange.Range.GetEnumerator();

                try
                {
                    while (YEnumerator.MoveNext())
                    {
                        double yValue = YEnumerator.Current;
                        // Tag keeps the raw y value, and the header is the label followed by the
                        // value in invariant "f2" form, so 1.5 becomes the label plus "1.50".
                        IDisposable column = new GridColumn();

                        (column as GridColumn).Tag = yValue;
                        (column as GridColumn).AllowSelection = true;
                        (column as GridColumn).HeaderText = string.Concat(value as string, yValue.ToString("f2", CultureInfo.InvariantCulture));
                        (column as GridColumn).AutoSizeMode = ColumnAutoSizeMode.None;
                        (column as GridColumn).Width = 100;
                        (column as GridColumn).ResizeMode = ColumnResizeMode.MoveFollowingElements;
                        (column as GridColumn).EditorType = typeof(GridLabelXEditControl);
                        (column as GridColumn).AllowEdit = true;
                        (column as GridColumn).AllowEdit = false;
                        (column as GridColumn).ColumnSortMode = ColumnSortMode.None;
                        (column as GridColumn).Visible = true;
               
                        if (valueType == InputParameterType.DayOffset)
                        {
                            // Today is midnight, so a fractional offset such as 2.5 lands at noon
                            // two days later.
                            DateTime cellDate = today.AddDays(yValue);
                            // Ceiling rounds partial days up: 2.5 gives 3, 7 gives 7 and -1.5
                            // gives -1.
                            int offsetDay = (int)Math.Ceiling((cellDate - today).TotalDays);
                            (column as GridColumn).HeaderText = string.Format(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ChartAppearanceSubMenuCaption, cellDate.ToString(IxroLio.Tools.Session.OfflineShortDate), offsetDay);
                        }

                        superGrid.PrimaryGrid.Columns.Add(column as GridColumn);
                    }
                }
                finally
                {
                    // This null check never fails here, because the enumerator is assigned before
                    // the try block.
                    if (YEnumerator != null)
                    {
                        YEnumerator.Dispose();
                    }
                }
            }
            #endregion
        }
    }
}
