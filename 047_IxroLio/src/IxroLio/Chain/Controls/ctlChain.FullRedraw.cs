/*
 * Loads an option chain into the grid control, either directly or through the simple chain view
 * when ShowSimpleChain is set. Calls from threads other than the GUI thread store their arguments
 * in chainState and post message 1026 to the window handle instead of touching the grid. On the
 * GUI thread the rebuild runs inside a "Clearing" breakpoint on the primary grid. Errors are
 * logged and shown, the cancellation flag is cleared, and the after-redraw event reports whether
 * any rows resulted. INT_FullRedraw drives this with the current underlying.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Chain.Resources;
using calneVo;
using zalneBex;
using elbeRen;
using galdaLio.Options;
using galdaLio.Underlyings;
using beeSettings;
using IxroLio.UI;
using IxroLio.Chain.Forms;
using DevComponents.DotNetBar;
using OptionChain = DataFeed.OptionChain;
using galdaLio;

namespace IxroLio.Chain.Controls
{
    /// <summary>
    /// Control that hosts deadly kind looking option chain.
    /// </summary>
    public partial class ctlChain : AbstractPartControl
    {
        #region Public Methods
        /// <summary>
        /// Schedule setting new option chain for the actual underlying.
        /// </summary>
        public void SetChainData(Underlying u, OptionChain chain, bool forced = false)
        {
            // The simple view is handled before the null check, so it also receives a null chain.
            if (ShowSimpleChain)
            {
                m_chainSimple.UpdateOptionChain(u, chain);
                return;
            }

            if (chain == null)
                return;

            // redirect call to ui thread... this is necessarily to be done otherwise it would occasionally cause random exceptions, like "Invalid argument" etc...
            if (System.Threading.Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                // Returns at once; the stored arguments are picked up when the posted message is
                // handled on the GUI thread.
                chainState.Value = new Tuple<Underlying, OptionChain, bool>(u, chain, forced);
                SendNotifyMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            // A cancelled update returns without clearing the flag or firing the after-redraw
            // event.
            if (planner.IsCancelled.Value)
                return;

            int? gridRowsCount = null;
            try
            {
                try
                {
                    var panel = superGrid?.PrimaryGrid;
                    panel?.SetBreakpoint("Clearing");

                    INTERNAL_SetChainData(u, chain, forced);

                    panel = superGrid?.PrimaryGrid;
                    gridRowsCount = panel?.Rows?.Count;
                }
                finally
                {
                    // Removed in finally so the breakpoint never outlives a rebuild that throws.
                    var panel = superGrid?.PrimaryGrid;
                    panel?.RemoveBreakpoint("Clearing");
                }
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
                beeUI.beeDialogs.ShowTaskError("Updating data...", exception.Message);
            }
            finally
            {
                // Cleared after every attempt, including one that failed.
                planner.IsCancelled.Value = false;
            }

            // A thrown rebuild leaves gridRowsCount null, and an empty grid gives 0; both report
            // false.
            FireOnAfterFullRedraw(gridRowsCount.HasValue && gridRowsCount.Value > 0);
        }

        #endregion Public Methods

        #region Protected Methods
        protected override void INT_FullRedraw()
        {
            if (underlying == null)
                return;

            // filtersApplied is passed as the forced flag.
            SetChainData(underlying, ctlQuickComparison.GetOptionsChain(underlying, 549, 'ȏ'), filtersApplied);
        }
        #endregion Protected Methods
    }
}
