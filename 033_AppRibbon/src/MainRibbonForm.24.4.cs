/*
 * Turns serialized strategy bytes into a live strategy control and resumes a suspended strategy in
 * the background. CreateStrategyControl loads the context, names it when unnamed, asks
 * ResolveChainViewMode for a view mode, and builds the control through its other overload. It then
 * starts the data download, real-time updates and RunStrategyAsync. Every failure path returns
 * null, and when an exception is thrown the control and context are disposed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal IxroLio.Strategy.Controls.ctlStrategy CreateStrategyControl(List<byte> p, bool @as)
        {
            IxroLio.Strategy.Controls.ctlStrategy controlsctlstrategy;
            IDisposable disposable = null;
            IxroLio.Strategy.Controls.ctlStrategy ctlstrategy = null;
            try
            {
                if (p == null)
                {
                    controlsctlstrategy = null;
                }
                else
                {
                    disposable = StrategyContext.LoadFromStream(p);
                    if (disposable == null)
                    {
                        if (@as)
                        {
                            Application.UseWaitCursor = false;
                            frmAbout.ShowMessage(RibbonIcebergStrategyGeneral.LoadErrorTitle(), RibbonIcebergStrategyGeneral.LoadErrorMessage(), true, this);
                        }
                        // A fixed message is logged when no exception was recorded for the failed
                        // load.
                        Exception lastError = ControlHelpers.GetLastError();
                        if (lastError == null)
                        {
                            Logger.Iceberg.Error("Failed to get strategy - Nothing.");
                        }
                        else
                        {
                            Logger.Iceberg.Error(lastError);
                        }
                        controlsctlstrategy = null;
                    }
                    else
                    {
                        // Unnamed strategies get the default name with the group's incremented
                        // session count appended; for example, a count of 2 becomes 3, and 3 ends
                        // the name.
                        if (string.IsNullOrEmpty(((StrategyContext)disposable).Name))
                        {
                            this.ActiveGroupState.sessionCount++;
                            ((StrategyContext)disposable).Name = "ƀÿƁšƃƊ" + RibbonIcebergStrategyGeneral.DefaultStrategyName() + this.ActiveGroupState.sessionCount.ToString();
                        }
                        ChainViewMode viewMode = ResolveChainViewMode((StrategyContext)disposable);
                        // Here MULTIPLE means the user did not pick a mode, so no control is
                        // built.
                        if (viewMode == ChainViewMode.MULTIPLE)
                        {
                            controlsctlstrategy = null;
                        }
                        else
                        {
                            // The control is created before the download and real-time start, so
                            // if those calls throw, the catch sees the control set and disposes
                            // it.
                            ctlstrategy = CreateStrategyControl((StrategyContext)disposable, viewMode, @as) as IxroLio.Strategy.Controls.ctlStrategy;
                            ((StrategyContext)disposable).StartDownloadUnderlyingData();
                            ((StrategyContext)disposable).StartRealTime();
                            RunStrategyAsync((StrategyContext)disposable);
                            controlsctlstrategy = ctlstrategy;
                        }
                    }
                }
            }
            catch (Exception value3)
            {
                Logger.Iceberg.Error(value3);
                if (ctlstrategy != null) ctlstrategy.Dispose();
                if (disposable is StrategyContext) ((StrategyContext)disposable).Dispose();
                controlsctlstrategy = null;
            }
            return controlsctlstrategy;
        }

        /// <summary>
        /// Does nothing unless the context is present and reported as suspended; otherwise a title
        /// is built from the strategy's name for the state object.
        /// </summary>
        private static void RunStrategyAsync(StrategyContext p)
        {
            SpeechImageGroupF state = new SpeechImageGroupF();
            state.Context = p;
            if (state.Context == null)
            {
                return;
            }
            if (!frmUIPreview.IsStrategySuspended(state.Context))
            {
                return;
            }
            state.Title = RibbonNewsReader.FormatText(RibbonIcebergStrategyGeneral.ResumeTitleFormat(), RibbonOverSpreadWatchlist.GetStrategyName(state.Context));
            // ResumeContext runs on a task that is not awaited, so this method returns at once and
            // any exception stays on that task.
            Task.Factory.StartNew(new Action(state.ResumeContext));
        }
    }
}
