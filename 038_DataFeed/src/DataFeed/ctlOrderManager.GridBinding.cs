/*
 * Turns the control's filter, sort and symbol settings into a background order load, binds a
 * loaded order list to the login control's virtual grid, and acts on the grid's selected order.
 * StartBackgroundLoad is the entry point, and ResetRefreshTimer calls it after restarting the
 * refresh timer. Calls from a thread other than the GUI thread are turned into a window message to
 * the login control rather than a load. The edit and cancel checks and the edit action each find
 * the first selected virtual row and read the order from its Tag.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;

using DevComponents.DotNetBar;
using beeUI;

using calneVo;

using zalneBex;
#endregion

namespace DataFeed
{
    public partial class ctlOrderManager : ctlBaseOrderManager
    {
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendRefreshMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        private void StartBackgroundLoad()
        {
            LoadContext context = new LoadContext();
            context.Owner = this;

            if (this.DesignMode)
            {
                return;
            }

            if (this.IsDisposed || this.Disposing || !this.loginControl.IsBusy)
            {
                return;
            }

            // Grid and control state may only be read on the GUI thread, so other threads send a
            // custom message to the login control's handle and return without loading. SendMessage
            // blocks until that window has handled the message.
            if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                SendRefreshMessage(this.loginControl.Handle, 1025u, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            try
            {
                // The filter is a snapshot of the current settings, so the background task reads
                // no controls.
                context.Filter = new FilterSort()
                {
                    Waiting = this.StatusFilterWaiting,
                    Rejected = this.StatusFilterRejected,
                    Partial = this.StatusFilterPartiallyFilled,
                    Filled = this.StatusFilterFilled,
                    Cancelled = this.StatusFilterCancelled
                };

                // Index 0 of the combo box is skipped, so selecting it leaves Account unset.
                if (this.symbolComboBox.SelectedIndex > 0)
                {
                    context.Filter.Account = Convert.ToString(this.symbolComboBox.SelectedItem);
                }

                // The list constructor copies the symbols, so later changes to the login control's
                // list do not reach the running load.
                context.Filter.Symbols = new List<string>(this.loginControl.Symbols);
                context.Filter.SortColumn = this.activeColumn;
                context.Filter.SortDirection = this.sortDirection;
                context.LoadedOrders = null;

                // LoadOrders runs on the thread pool. ApplyLoadedOrders runs once that task ends,
                // whether it completed or faulted.
                Task.Run(new Action(context.LoadOrders))
                    .ContinueWith(new Action<Task>(context.ApplyLoadedOrders));
            }
            catch (Exception err)
            {
                zalneBex.Logger.Main.Error(err);
            }
        }

        private void BindOrdersToGrid(List<SingleRealMarketOrder> newOrders)
        {
            try
            {
                // A null list leaves the current orders and row count unchanged.
                if (newOrders != null)
                {
                    this.loginControl.Orders = newOrders;

                    // Setting the count to zero before the new count makes the grid see a change
                    // even when the new list has the same length as the old one.
                    this.loginControl.Grid.PrimaryGrid.VirtualRowCount = 0;
                    this.loginControl.Grid.PrimaryGrid.VirtualRowCount = this.loginControl.Orders.Count;

                    beeUI.GridStyle.AutoSizeColumns(this.loginControl.Grid.PrimaryGrid, this.Font, true, DevComponents.DotNetBar.SuperGrid.RowScope.ColumnsInRows);
                }
            }
            catch (Exception err)
            {
                zalneBex.Logger.Main.Error(err);
            }
        }

        /// <summary>
        /// Restarts the timer with a 60-second due time and period, so the next tick comes a full
        /// interval after this load.
        /// </summary>
        private void ResetRefreshTimer(object state)
        {
            if (this.refreshTimer != null)
            {
                this.refreshTimer.Change(60000, 60000);
            }

            this.StartBackgroundLoad();
        }

        /// <summary>
        /// Returns true only if a selected row exists, its Tag is a SingleRealMarketOrder and
        /// CanEdit accepts that order. Any exception is shown as a task error and the method
        /// returns false.
        /// </summary>
        public override bool CanEditSelected()
        {
            try
            {
                GridRow selectedRow = null;

                int rowCount = this.loginControl.Grid.PrimaryGrid.VirtualRowCount;

                // Only the first selected row counts. For example, with rows 1 and 3 both
                // selected, the row at index 1 is used.
                for (int i = 0; i < rowCount; i++)
                {
                    GridRow row = this.loginControl.Grid.PrimaryGrid.VirtualRows[i] as GridRow;

                    if (row != null)
                    {
                        if (row.IsSelected == true)
                        {
                            selectedRow = row;
                            break;
                        }
                    }
                }

                object tag = null;

                if (selectedRow != null)
                {
                    tag = selectedRow.Tag as SingleRealMarketOrder;

                    if (tag != null)
                    {
                        return CanEdit(tag as SingleRealMarketOrder);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                beeUI.beeDialogs.ShowTaskError(Resources.BaseOrderManager.OrderRejectText(), calneVo.Extensions.ExtendedMessage(err, -1), true, null);
                return false;
            }
        }

        /// <summary>
        /// Cancelling follows the same rule as editing.
        /// </summary>
        public override bool CanCancelSelected()
        {
            try
            {
                return this.CanEditSelected();
            }
            catch (Exception err)
            {
                beeUI.beeDialogs.ShowTaskError(Resources.BaseOrderManager.OrderRejectText(), calneVo.Extensions.ExtendedMessage(err, -1), true, null);
                return false;
            }
        }

        /// <summary>
        /// Nothing happens when no row is selected. A selected row whose Tag is not a
        /// SingleRealMarketOrder passes null to EditOrder.
        /// </summary>
        public override void EditSelectedOrder()
        {
            try
            {
                GridRow selectedRow = null;
                int rowCount = this.loginControl.Grid.PrimaryGrid.VirtualRowCount;

                for (int i = 0; i < rowCount; i++)
                {
                    GridRow row = this.loginControl.Grid.PrimaryGrid.VirtualRows[i] as GridRow;

                    if (row != null)
                    {
                        if (row.IsSelected == true)
                        {
                            selectedRow = row;
                            break;
                        }
                    }
                }

                if (selectedRow != null)
                {
                    this.EditOrder(selectedRow.Tag as SingleRealMarketOrder);
                }
            }
            catch (Exception err)
            {
                beeUI.beeDialogs.ShowTaskError(Resources.BaseOrderManager.OrderRejectText(), calneVo.Extensions.ExtendedMessage(err, -1), true, null);
            }
        }
    }
}
