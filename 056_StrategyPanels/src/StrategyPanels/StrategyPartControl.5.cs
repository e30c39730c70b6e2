/*
 * Handles user actions for the strategy panel. It requests open positions for the selected
 * underlying from that underlying's data feed, refreshes the panel's controls on the GUI thread,
 * and redraws the strategy data and basket. It also saves, loads and applies layouts through file
 * dialogs and OptionStrategyLoadAndSave. LoadOpenPositions reports early exits and exceptions to
 * onComplete directly; otherwise it stores the callback on a LoadContext whose RunFeed method is
 * handed to the feed. Layout saving pairs BuildStrategyLayout with SaveToFile, and loading pairs
 * LoadFromFile with ApplyStrategyLayout; a failed save or load shows an error dialog.
 */
using zalneBex;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using IxroLio.Strategy.Forms.Strategy;
using IxroLio.Strategy.Resources;
using IxroLio.UI;
using System;
using System.Threading;
using System.Windows.Forms;

namespace StrategyPanels
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        /// <summary>
        /// Loads the open positions of the selected underlying from its data feed
        /// </summary>
        public void LoadOpenPositions(bool isEnabled, Action<CompletionCallbackArgs> onComplete)
        {
            // The context holds the state for one request, so the asynchronous feed callback can
            // reach the owning control, the enabled flag, the underlying and the completion
            // callback.
            var context = new LoadContext()
            {
                Owner = this,
                IsEnabled = isEnabled
            };
            context.OnComplete = onComplete;
            try
            {
                // The checks run from the broadest to the most specific. Each failure invokes
                // onComplete with its own status and then returns, so the feed is never called on
                // these paths.
                if (StrategyData == null || strategy == null)
                {
                    onComplete?.Invoke(CompletionCallbackArgs.Failed);
                    return;
                }
                context.Underlying = StrategyData.GetSelectedUnderlying() as Underlying;
                if (context.Underlying == null)
                {
                    // When no underlying is selected, a strategy without underlyings reports
                    // NoUnderlyings without a dialog. A strategy that has underlyings warns the
                    // user and reports UnderlyingNotSelected.
                    if (strategy.Underlyings == null || strategy.Underlyings.Count < 1)
                    {
                        onComplete?.Invoke(CompletionCallbackArgs.NoUnderlyings);
                        return;
                    }
                    beeDialogs.ShowTaskWarning(ctlGeneral.ႣႤႠ(), ctlGeneral.ႣႤႥ(), false);
                    onComplete?.Invoke(CompletionCallbackArgs.UnderlyingNotSelected);
                    return;
                }
                if (context.Underlying.Account == null)
                {
                    beeDialogs.ShowTaskWarning(ctlGeneral.ႣႤႤ(), ctlGeneral.ႼႼ(), false);
                    onComplete?.Invoke(CompletionCallbackArgs.MissingAccount);
                    return;
                }
                IDataFeed feed = context.Underlying.DataFeed;
                // The symbol is read only when a feed exists, and a missing feed or a missing
                // symbol both lead to the same data-feed error.
                SymbolSelection selection = feed == null ? null : context.Underlying.Symbol;
                if (feed == null || selection == null)
                {
                    beeDialogs.ShowTaskError(ctlGeneral.ႥႠ(), ctlGeneral.ႥႥ(), true);
                    onComplete?.Invoke(CompletionCallbackArgs.DataFeedUnavailable);
                    return;
                }
                Logger.Iceberg.DebugFormat(StrategySettingsForm.ResourceStringLookup(null, 2, 16, 1524139689), selection);
                // Lets pending window messages be processed before the request is issued.
                Application.DoEvents();
                // The id is empty until GetAllOpenPositionsAsync returns, and then it holds the
                // value the feed returned for this request.
                context.Id = Guid.Empty;
                OnGetAllOpenPositionsAsyncCompletedDelegate callback = context.RunFeed;
                context.Id = feed.GetAllOpenPositionsAsync(callback);
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the feed call, is logged, shown with its
                // message and reported as Failed.
                Logger.Iceberg.Error(ex);
                beeDialogs.ShowTaskError(ctlGeneral.ႥႷ(), ex.Message, true);
                onComplete?.Invoke(CompletionCallbackArgs.Failed);
            }
        }

        protected void RefreshLayoutControls()
        {
            if (IsSettingUp())
                return;
            if (Disposing)
                return;
            // A call from another thread posts RefreshPanel to the GUI thread with BeginInvoke and
            // returns at once without waiting.
            if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
            {
                BeginInvoke(new MethodInvoker(RefreshPanel));
                return;
            }
            if (StrategyData == null)
                return;
            // When the strategy has expiries, the chain control is set to the first one.
            if (strategy != null && strategy.Expiries != null && strategy.Expiries.Count > 0 && ChainControl != null)
                ChainControl.SelectedExpiry = strategy.Expiries[0];
            // The selected underlying is passed on even if it is not an Underlying, in which case
            // SetUnderlying receives null.
            object selectedUnderlying = StrategyData.GetSelectedUnderlying();
            SetUnderlying(selectedUnderlying as Underlying);
            ChartsCompound.ResetPayoffZoomPan();
            StrategyData.FullRedrawTradesOnly();
        }

        protected void OnSettingsChanged(object sender, EventArgs e)
        {
            if (strategy == null)
                return;
            strategy.Refresh();
        }

        protected void OnControlLoad(object sender, EventArgs e)
        {
        }

        protected void OnControlClosed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Both targets are optional, and a null StrategyData or Basket is skipped.
        /// </summary>
        public void RedrawStrategyData()
        {
            StrategyData?.UpdateVolHeader2(true);
            Basket?.FullRedraw();
        }

        protected void OnRedrawRequested(object sender, EventArgs e)
        {
            RedrawStrategyData();
        }

        /// <summary>
        /// Saves the current layout to a file chosen by the user
        /// </summary>
        public void OpenLayout()
        {
            // The path stays null when the dialog is cancelled, and the empty check below then
            // ends the method without saving.
            string path = null;
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = FrmAccountMismatch.DecodeString(454223860, 12, 8);
                dialog.InitialDirectory = Global.layoutFolder;
                dialog.Title = LegEditorForm.DecodeTableString(1404619187, null, 8, 10);
                if (dialog.ShowDialog() == DialogResult.OK)
                    path = dialog.FileName;
            }
            if (string.IsNullOrEmpty(path))
                return;

            // A build that does not yield a StrategyLayout counts as a failed save and shows the
            // same error as a failed write.
            StrategyLayout layout = BuildStrategyLayout() as StrategyLayout;
            bool isSuccess = false;
            if (layout != null)
                isSuccess = OptionStrategyLoadAndSave.SaveToFile(layout, path);

            if (isSuccess == false)
            {
                beeDialogs.ShowTaskError(ctlGeneral.ႥႷ(), ctlGeneral.ႥႭ(), true);
            }
        }

        /// <summary>
        /// Loads a layout from a file chosen by the user
        /// </summary>
        public void ImportLayout()
        {
            string path = null;
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = FrmAccountMismatch.DecodeString(454223864, 8, 4);
                dialog.InitialDirectory = Global.layoutFolder;
                dialog.Title = LegEditorForm.DecodeTableString(1404619196, null, 7, 8);
                if (dialog.ShowDialog() == DialogResult.OK)
                    path = dialog.FileName;
            }
            if (string.IsNullOrEmpty(path))
                return;

            Exception exception = null;
            // Load errors come back through the ref exception instead of being thrown here. Any
            // result that is not a StrategyLayout is treated as a failure.
            object loaded = OptionStrategyLoadAndSave.LoadFromFile(path, true, ref exception);
            if (loaded is StrategyLayout layout)
            {
                ApplyStrategyLayout(layout);
                return;
            }

            // The message names the file and, when an exception was captured, appends its message
            // after a separator string.
            string message = string.Format(ctlGeneral.ႥႨ(), path);
            if (exception != null)
                message = message + LegEditorForm.DecodeResourceString(null, 6, 797067525, null) + exception.Message;
            beeDialogs.ShowTaskError(ctlGeneral.ႥႷ(), message, true);
        }

        public void ApplyLayout()
        {
            // Stores the current layout as the user-defined default layout, and does nothing when
            // no StrategyLayout is built.
            if (BuildStrategyLayout() is StrategyLayout layout)
            {
                layout.SaveAsUserDefinedDefaultStrategyLayout();
            }
        }

        /// <summary>
        /// Apply a new default layout
        /// </summary>
        public void CreateDefaultLayout()
        {
            // A newly constructed StrategyLayout is applied directly, without reading any file.
            ApplyStrategyLayout(new StrategyLayout(true, false));
        }
    }
}
