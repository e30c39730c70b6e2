/*
 * Handles editing events for a DevComponents SuperGrid whose rows carry ForwardCurveSegment
 * objects in their Tag. ConfigureDatePicker styles the date editor and loads it from the cell's
 * Tag. HandleGridCloseEdit rewrites the start and end date cells from the row's segment after an
 * edit closes. ShowCellContextMenu opens a timeframe menu for TimeFrame cells and stores the
 * segment and cell in curveSegment and forwardTestState.SelectedCell. OnMenuItemClick then reads
 * and clears those two fields to apply the chosen PeriodicityPair, so a menu click has effect only
 * after the menu was opened this way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

using beeUI;

namespace App.ForwardCurves
{
    internal sealed partial class ControlHelpers : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Acts only when the editor is a GridDateTimePickerEditControl. It sets the format,
        /// calendar font, colours and a plain drop-down style, then loads the value. RaiseChanged
        /// in the finally block runs on every path, including the early return for other editors
        /// and after a logged exception.
        /// </summary>
        private void ConfigureDatePicker(object p, DevComponents.DotNetBar.SuperGrid.GridEditEventArgs s)
        {
            System.Windows.Forms.Control gridCell;

            try
            {
                gridCell = s.EditControl as DevComponents.DotNetBar.SuperGrid.GridDateTimePickerEditControl;

                DevComponents.DotNetBar.SuperGrid.GridDateTimePickerEditControl startDateEdit = gridCell as DevComponents.DotNetBar.SuperGrid.GridDateTimePickerEditControl;

                if (startDateEdit is null)
                {
                    return;
                }

                // MinValue stays in place when there is no cell or when the Tag cannot be unboxed
                // as a DateTime, since the inner catch swallows that failure.
                DateTime oldValue = DateTime.MinValue;

                if (s.GridCell != null)
                {
                    try
                    {
                        // The Tag holds the DateTime that HandleGridCloseEdit stores next to the
                        // formatted text, so the editor starts from the exact date rather than
                        // from parsed cell text.
                        oldValue = (DateTime)s.GridCell.Tag;
                    }
                    catch
                    {
                        oldValue = DateTime.MinValue;
                    }
                }

                IxroLio.WhatIf.Resources.frmSimulation.ႤႳ<System.Windows.Forms.DateTimePicker>(startDateEdit, IxroLio.WhatIf.Resources.ctlGeneratorPreview.ႷႠ(561, 'ȃ'), 94, '}');
                IxroLio.WhatIf.Resources.frmSimulation.ႤႳ<System.Windows.Forms.DateTimePicker>(startDateEdit, IxroLio.WhatIf.Resources.ctlGeneratorPreview.ႷႠ(573, 'ȏ'), 649, 'ʭ');

                startDateEdit.CalendarTitleForeColor = ExtensionMethods.GetIndicatorColor(602, 'ɸ');

                IxroLio.WhatIf.Resources.frmSimulation.ႤႳ<System.Windows.Forms.DateTimePicker>(startDateEdit, ExtensionMethods.GetIndicatorColor(556, 'Ȏ'), 598, 'ɳ');

                // CustomFormat is used only when Format is Custom. The pattern matches the one
                // HandleGridCloseEdit writes into the cell text.
                startDateEdit.Format = System.Windows.Forms.DateTimePickerFormat.Custom;

                startDateEdit.CustomFormat = "MM/dd/yyyy";


                // Builds a new font from the control's font with Regular style, so the calendar
                // does not pick up bold or italic from the control.
                startDateEdit.CalendarFont = new System.Drawing.Font(this.Font, FontStyle.Regular);

                startDateEdit.CalendarTrailingForeColor = ExtensionMethods.GetIndicatorColor(121, '[');

                startDateEdit.ShowUpDown = false;
                startDateEdit.ShowCheckBox = false;

                // The value is assigned after all the formatting is set.
                startDateEdit.Value = oldValue;
            }

            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                RaiseChanged();
            }
        }

        /// <summary>
        /// Once an edit closes, both date cells are redrawn from the segment bound to the row, so
        /// their text and Tag follow the segment rather than whatever the editor left. The cast to
        /// GridRow throws for any other parent type, and that exception is logged.
        /// RaiseSelectionChanged in finally fires even after the early returns.
        /// </summary>
        private void HandleGridCloseEdit(object p, DevComponents.DotNetBar.SuperGrid.GridCloseEditEventArgs s)
        {
            try
            {
                if (s.GridCell != null)
                {
                    if (s.GridCell.Parent != null)
                    {
                        DevComponents.DotNetBar.SuperGrid.GridRow row = (DevComponents.DotNetBar.SuperGrid.GridRow)s.GridCell.Parent;

                        //find the corresponding segment
                        IxroLio.WhatIf.ForwardCurveSegment info = row.Tag as IxroLio.WhatIf.ForwardCurveSegment;
                        if (info is null)
                        {
                            return;
                        }

                        DevComponents.DotNetBar.SuperGrid.GridCell gridCell = (DevComponents.DotNetBar.SuperGrid.GridCell)(this.superGrid.GetCell(row, ColumnId.StartDate));
                        if (gridCell != null)
                        {
                            // Value holds the display text and Tag holds the DateTime.
                            // ConfigureDatePicker reads the Tag back on the next edit.
                            gridCell.Value = info.StartDate.ToString("MM/dd/yyyy");
                            gridCell.Tag = info.StartDate;
                        }

                        gridCell = (DevComponents.DotNetBar.SuperGrid.GridCell)(this.superGrid.GetCell(row, ColumnId.EndDate));
                        if (gridCell != null)
                        {
                            gridCell.Value = info.EndDate.ToString("MM/dd/yyyy");
                            gridCell.Tag = info.EndDate;
                        }

                        // Date text widths can change, so the columns are resized to fit.
                        GridStyle.AutoSizeColumns(this.superGrid.PrimaryGrid, this.Font);
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                RaiseSelectionChanged();
            }
        }

        /// <summary>
        /// Reacts only to left clicks on a cell in the TimeFrame column. The row must carry a
        /// segment and the column Tag must be a GenericColumnTag; anything else returns silently.
        /// </summary>
        private void ShowCellContextMenu(object p, DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs s)
        {
            try
            {
                if (s.MouseEventArgs.Button != MouseButtons.Left)
                {
                    return;
                }

                if (s.GridCell != null)
                {
                    if (s.GridCell.GridColumn == null || s.GridCell.Parent == null)
                    {
                        return;
                    }

                    DevComponents.DotNetBar.SuperGrid.GridRow row = (DevComponents.DotNetBar.SuperGrid.GridRow)s.GridCell.Parent;

                    //find the corresponding segment

                    IxroLio.WhatIf.ForwardCurveSegment info = row.Tag as IxroLio.WhatIf.ForwardCurveSegment;
                    if (info == null)
                    {
                        return;
                    }

                    beeUI.GenericColumnTag tag = s.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
                    if (tag == null)
                    {
                        return;
                    }

                    if ((ColumnId)tag.columnID != ColumnId.TimeFrame)
                    {
                        return;
                    }

                    // All six checks are cleared first so that at most one remains checked. For
                    // example, Minutely with interval 10 checks only FifthMenuItem. Minutely with
                    // interval 1, or any periodicity not listed, leaves none checked.
                    this.dayMenuItem.Checked = false;
                    this.deleteMenuItem.Checked = false;
                    this.exportMenuItem.Checked = false;
                    this.forwardTestState.FourthMenuItem.Checked = false;
                    this.forwardTestState.FifthMenuItem.Checked = false;
                    this.fiveMinuteMenuItem.Checked = false;

                    switch (info.TimeFrame.Periodicity)
                    {
                        case DataFeed.Periodicity.Minutely:
                            int interval = info.TimeFrame.Interval;
                            if (interval == 5)
                            {
                                this.fiveMinuteMenuItem.Checked = true;
                            }
                            else if (interval == 10)
                            {
                                this.forwardTestState.FifthMenuItem.Checked = true;
                            }
                            else if (interval == 15)
                            {
                                this.forwardTestState.FourthMenuItem.Checked = true;
                            }
                            else if (interval == 30)
                            {
                                this.exportMenuItem.Checked = true;
                            }
                            break;
                        case DataFeed.Periodicity.Hourly:
                            this.deleteMenuItem.Checked = true;
                            break;
                        case DataFeed.Periodicity.Daily:
                            this.dayMenuItem.Checked = true;
                            break;
                        default:
                            break;
                    }

                    // OnMenuItemClick depends on these two fields, so this method must run before
                    // a menu item is clicked.
                    this.curveSegment = info;
                    this.forwardTestState.SelectedCell = s.GridCell as DevComponents.DotNetBar.SuperGrid.GridCell;

                    // The menu opens at the mouse position in screen coordinates.
                    this.contextMenu.Show(System.Windows.Forms.Cursor.Position);
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }


        }

        /// <summary>
        /// The sender must be a ToolStripMenuItem whose Tag is a PeriodicityPair; otherwise the
        /// method returns before touching any state.
        /// </summary>
        private void OnMenuItemClick(object p, System.EventArgs s)
        {
            try
            {
                System.Windows.Forms.ToolStripMenuItem sourceMenu = p as System.Windows.Forms.ToolStripMenuItem;
                if (!(sourceMenu is System.Windows.Forms.ToolStripMenuItem))
                {
                    return;
                }

                DataFeed.PeriodicityPair newTF = sourceMenu.Tag as DataFeed.PeriodicityPair;
                if (!(newTF is DataFeed.PeriodicityPair))
                {
                    return;
                }

                // The stored segment is cleared once both checks pass, so each opening of the menu
                // applies at most one change. A second click without reopening the menu returns at
                // the next check.
                object sTemp = this.curveSegment;
                this.curveSegment = null;

                if (!(sTemp is IxroLio.WhatIf.ForwardCurveSegment))
                {
                    return;
                }


                (sTemp as IxroLio.WhatIf.ForwardCurveSegment).TimeFrame = new DataFeed.PeriodicityPair(newTF.Periodicity, newTF.Interval);

                DevComponents.DotNetBar.SuperGrid.GridCell gridCell = this.forwardTestState.SelectedCell;
                // SelectedCell is cleared as well, so a later click cannot write into a cell from
                // an earlier menu opening.
                this.forwardTestState.SelectedCell = null;
                if ((object)(gridCell as DevComponents.DotNetBar.SuperGrid.GridCell) is DevComponents.DotNetBar.SuperGrid.GridCell)
                {
                    gridCell.Value = newTF.ToString();
                }

                IxroLio.WhatIf.Resources.frmSimulation.PostMessage(this.forwardTestState.Handle, 0x401, IntPtr.Zero, IntPtr.Zero, 552, 'Ȱ');

                // The timeframe text width may change, so the columns are resized.
                GridStyle.AutoSizeColumns(this.superGrid.PrimaryGrid, this.Font);
                // Unlike the other handlers, this call is not in a finally block. It is skipped on
                // the early returns and when an exception is logged.
                RaiseSelectionChanged();
            }

            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The forwardTestState component container is disposed only on explicit disposal. The
            // base class always runs afterwards.
            if (disposing && this.forwardTestState.Components != null)
            {
                this.forwardTestState.Components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
