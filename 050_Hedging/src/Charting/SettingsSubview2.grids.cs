/*
 * Shows the strategy's option securities in a grid with the ten columns defined here and writes
 * user changes back onto the Option objects. INT_FullRedraw rebuilds one row per qualifying option
 * and attaches the option to that row, then calls RefreshGridRows. DataTables queues
 * finishDeferredLoad, which refreshes again, autosizes the columns and sets bb.
 * gridSecurities_EndEdit accepts only parsed numbers in the ThresholdON and ThresholdOFF columns,
 * and onCellDoubleClick flips the ThresholdActive cell. Both handlers find the option through the
 * row's Tag and the column through its GenericColumnTag, and the edit handler raises base.ႥႭ only
 * while bb is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;

using galdaLio;

using beeUI;

namespace Charting
{
    internal sealed partial class SettingsSubview2
    {
        /// <summary>
        /// Each GenericColumnTag describes one column, and the list order becomes the display
        /// order: Symbol gets DisplayIndex 0 and ExirePrice, the tenth entry, gets 9.
        /// </summary>
        private void initSettingsHedgingGrids()
        {
            List<GenericColumnTag> list = new List<GenericColumnTag>();
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = Security.Properties.Symbol,
                HeaderText = HedgeSettingsPanel.GetColumnName('²', 202)
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = Security.Properties.Rating_Total,
                HeaderText = IxroLio.Hedging.SubViews.ctlSubviewCharts.ႣႭ(461609430, '¸', null, 2),
                CellType = typeof(ColorGridCell)
            });
            // ThresholdON and ThresholdOFF are the only columns marked ReadOnly false with a
            // double editor, matching the two cases gridSecurities_EndEdit handles.
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Security.Properties.ThresholdON,
                HeaderText = ColumnHelpers.ႣႼ('ȁ', 517),
                ReadOnly = false,
                EditorType = typeof(beeGridDoubleInputEditControl)
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Security.Properties.ThresholdOFF,
                HeaderText = ColumnHelpers.ႣႼ('/', 42),
                ReadOnly = false,
                EditorType = typeof(beeGridDoubleInputEditControl)
            });
            // There is no editor here: ThresholdActive is changed by double-click through
            // onCellDoubleClick, not by typing.
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = Security.Properties.ThresholdActive,
                HeaderText = HedgeSettingsPanel.GetColumnName('ʼ', 709)
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Security.Properties.Total_Value,
                HeaderText = HedgeSettingsPanel.GetColumnName('·', 205),
                CellType = typeof(CurrencyGridCell)
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Security.Properties.New_Total_Value,
                HeaderText = ColumnHelpers.ႣႼ('ͧ', 865),
                CellType = typeof(CurrencyGridCell)
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Security.Properties.Risk_Reward_Ratio,
                HeaderText = ColumnHelpers.ႣႼ('Ρ', 934),
                CellType = typeof(CurrencyGridCell)
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Security.Properties.PROFIT,
                HeaderText = HedgeSettingsPanel.GetColumnName('Ś', 289),
                CellType = typeof(CurrencyGridCell)
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Security.Properties.ExirePrice,
                HeaderText = ColumnHelpers.ႣႼ('Ƥ', 428),
                CellType = typeof(CurrencyGridCell)
            });
            GridViewBase.ႭႰ<GridColumnCollection>(ctlSettingsTop.Ⴄ.PrimaryGrid.Columns, 492, 467);
            int num = 0;
            foreach (GenericColumnTag item in list)
            {
                // GetColum returns object, hence the cast. The handlers later read the column's
                // Tag as GenericColumnTag and do nothing when that yields null.
                GridColumn gridColumn = (GridColumn)item.GetColum();
                gridColumn.DisplayIndex = num++;
                ctlSettingsTop.Ⴄ.PrimaryGrid.Columns.Add(gridColumn);
            }
        }

        protected override void INT_FullRedraw()
        {
            // Without a strategy or its Options nothing is cleared or rebuilt, so the grid keeps
            // its previous rows.
            if (strategy == null || strategy.Options == null)
            {
                return;
            }

            try
            {
                object rows = strategy.GetOrderedSecuritiesList();
                // A null result, or any type other than List<Security>, ends the redraw with the
                // old rows still in place.
                if (!(rows is List<Security>))
                {
                    return;
                }

                // Keeps only Option instances; for example, a list of three non-option securities
                // and two options leaves two candidate rows for the checks below.
                rows = ((List<Security>)rows).Where(security => security is Option).ToList();
                // bb stays false from here until finishDeferredLoad sets it. Threshold edits made
                // in that span update the Option without raising base.ႥႭ.
                bb = false;
                // BeginUpdate holds off repainting while rows are cleared and re-added. EndUpdate
                // sits in finally so that a throwing helper cannot leave the grid suspended.
                ctlSettingsTop.Ⴄ.BeginUpdate();
                ctlSettingsTop.Ⴄ.PrimaryGrid.Rows.Clear();
                foreach (Security security in (List<Security>)rows)
                {
                    Option option = security as Option;
                    if (option == null)
                    {
                        continue;
                    }

                    // Options rejected by either helper check get no row, and their settings stay
                    // untouched.
                    if (GridHelpers.ႨႳ<Security>(option, 92, 5))
                    {
                        continue;
                    }

                    if (!ColumnHelpers.ႨႤ<Option>(option, 799, 'ͣ'))
                    {
                        continue;
                    }

                    GridRow gridRow = new GridRow();
                    // RefreshGridRows and both handlers later recover the option from this row's
                    // Tag.
                    StrategySettingsPanel.SetGridElementTag<object, GridElement>(gridRow, option, 616, 537);
                    HedgeFrequencyPanel.BuildRowCells<GridRow, GridPanel>(gridRow, ctlSettingsTop.Ⴄ.PrimaryGrid, 450, 420);
                    ctlSettingsTop.Ⴄ.PrimaryGrid.Rows.Add(gridRow);
                }
            }
            finally
            {
                ctlSettingsTop.Ⴄ.EndUpdate();
            }

            // Once the update block has closed, RefreshGridRows passes each new row to ႥႳ.
            RefreshGridRows();
            if (bd != null)
            {
                bd.Change(1000, 1000);
            }
        }

        protected override void DataTables(object state)
        {
            // The base work runs first. If TryFocusControl then returns false, the rest is queued
            // with BeginInvoke, so it runs later on the control's UI thread rather than inside
            // this call.
            base.DataTables(state);
            if (!SecurityChartPanel.TryFocusControl<Control>(this, 902, 'ϵ'))
            {
                BeginInvoke(new MethodInvoker(finishDeferredLoad));
            }
        }

        private void finishDeferredLoad()
        {
            // The same check is repeated because its result can differ by the time the queued call
            // runs; when it now returns true, nothing is done and bb keeps its value.
            if (SecurityChartPanel.TryFocusControl<Control>(this, 197, '¶'))
            {
                return;
            }

            RefreshGridRows();
            // Columns are autosized with this control's Font only after the rows have been
            // refreshed.
            beeUI.GridStyle.AutoSizeColumns(ctlSettingsTop.Ⴄ.PrimaryGrid, Font);
            // From now on, threshold edits that change a value also raise base.ႥႭ.
            bb = true;
        }

        protected void RefreshGridRows()
        {
            try
            {
                // BeginDataUpdate is paired with EndDataUpdate in finally, so the grid leaves
                // data-update mode even if ႥႳ throws.
                ctlSettingsTop.Ⴄ.PrimaryGrid.BeginDataUpdate();
                foreach (GridElement row in ctlSettingsTop.Ⴄ.PrimaryGrid.Rows)
                {
                    GridRow gridRow = (GridRow)row;
                    // Rows without a Tag are skipped, as are rows whose Tag is not a Security.
                    if (gridRow == null || gridRow.Tag == null)
                    {
                        continue;
                    }

                    Security security = gridRow.Tag as Security;
                    if (security is Security)
                    {
                        ႥႳ(gridRow, security);
                    }
                }
            }
            finally
            {
                ctlSettingsTop.Ⴄ.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Wired to the grid's EndEdit in InitializeComponent. It returns without touching e.Cancel
        /// when the event, cell, row, column or editor is missing.
        /// </summary>
        private void gridSecurities_EndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null || e.GridCell == null
                || SettingsSubview.GetCellRow<GridCell>(e.GridCell, 226, 241) == null
                || StrategySettingsView.FindGridColumn<GridCell>(e.GridCell, 'ʑ', '˖') == null
                || e.EditControl == null)
            {
                return;
            }

            // e.Cancel is set before any parsing. Every early return below, and every column other
            // than ThresholdON and ThresholdOFF, therefore leaves the edit rejected; only a
            // successfully read double sets it back to false.
            e.Cancel = true;
            Option option = SettingsSubview.GetCellRow<GridCell>(e.GridCell, 772, 791).Tag as Option;
            if (option == null)
            {
                return;
            }

            GenericColumnTag columnTag = StrategySettingsView.FindGridColumn<GridCell>(e.GridCell, 'ϭ', 'Ϊ').Tag as GenericColumnTag;
            if (columnTag == null)
            {
                return;
            }

            switch ((Security.Properties)columnTag.columnID)
            {
                case Security.Properties.ThresholdOFF:
                    {
                        if (e.EditControl.EditorValue == null)
                        {
                            return;
                        }

                        double value = double.NaN;
                        // Text input goes through the helper chain into value, and a failed parse
                        // returns with the edit still cancelled.
                        if (e.EditControl.EditorValue is string)
                        {
                            if (!DateParser.ႠႭ<string>(IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ႣႨ<object>(e.EditControl.EditorValue, 'Φ', 1005), ref value, 788, 862))
                            {
                                return;
                            }
                        }
                        else
                        {
                            // A boxed non-double, such as an int 5, cannot be unboxed to double
                            // and throws InvalidCastException; the catch turns that into a
                            // rejected edit.
                            try
                            {
                                value = (double)e.EditControl.EditorValue;
                            }
                            catch
                            {
                                return;
                            }
                        }

                        e.Cancel = false;
                        StrategySettingsPanel.SetGridCellValue<object, GridCell>(e.GridCell, value, 977, 1016);
                        // double.Epsilon is the smallest positive double, so any real difference
                        // counts. If the helper reports 1.5 and the user enters 1.5, nothing is
                        // written or raised; entering 1.6 writes 1.6.
                        if (Math.Abs(IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ႣႥ<Option>(option, 240, 166) - value) > double.Epsilon)
                        {
                            option.ThresholdOFF = value;
                            if (bb)
                            {
                                base.ႥႭ(this, EventArgs.Empty);
                            }
                        }

                        break;
                    }
                case Security.Properties.ThresholdON:
                    {
                        if (e.EditControl.EditorValue == null)
                        {
                            return;
                        }

                        double value = double.NaN;
                        if (e.EditControl.EditorValue is string)
                        {
                            if (!calneVo.Extensions.ToDouble(e.EditControl.EditorValue.ToString(), out value))
                            {
                                return;
                            }
                        }
                        else
                        {
                            try
                            {
                                value = (double)e.EditControl.EditorValue;
                            }
                            catch
                            {
                                return;
                            }
                        }

                        e.Cancel = false;
                        // The cell shows the parsed double even when the option already holds the
                        // same value.
                        e.GridCell.Value = value;
                        if (Math.Abs(option.ThresholdON - value) > double.Epsilon)
                        {
                            option.ThresholdON = value;
                            if (bb)
                            {
                                base.ႥႭ(this, EventArgs.Empty);
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Acts only on a cell in the ThresholdActive column whose row carries an Option and whose
        /// column carries a GenericColumnTag. Every other cell returns with nothing changed.
        /// </summary>
        private void onCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if (e == null || e.GridCell == null
                || SettingsSubview.GetCellRow<GridCell>(e.GridCell, 723, 704) == null
                || StrategySettingsView.FindGridColumn<GridCell>(e.GridCell, 'ʈ', 'ˏ') == null
                || HedgeOrdersSettingsPanel.ႠႭ<GridCell>(e.GridCell, 'Ɋ', 626) == null)
            {
                return;
            }

            Option option = SettingsSubview.GetCellRow<GridCell>(e.GridCell, 483, 496).Tag as Option;
            if (option == null)
            {
                return;
            }

            GenericColumnTag columnTag = StrategySettingsView.FindGridColumn<GridCell>(e.GridCell, 'Η', 'ϐ').Tag as GenericColumnTag;
            if (columnTag == null)
            {
                return;
            }

            if ((Security.Properties)columnTag.columnID != Security.Properties.ThresholdActive)
            {
                return;
            }

            bool flag = false;
            try
            {
                // A null or non-bool cell value fails the unbox and leaves flag false, so such a
                // cell toggles to true; otherwise true becomes false and false becomes true.
                flag = (bool)e.GridCell.Value;
            }
            catch
            {
            }

            flag = !flag;
            // The cell and the option are updated together, so the grid shows the new state
            // without waiting for a redraw.
            e.GridCell.Value = flag;
            option.SetThresholdActiveStatus(flag);
        }
    }
}
