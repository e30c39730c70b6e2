/*
 * Nested context classes carry state for position imports. One asks the host to refresh its
 * positions. The other holds the owner, active flag, completion callback, request id and
 * instrument, then later runs the import against a data feed and reports any failure.
 */
using System;
using IxroLio.Strategy.Resources;

namespace StrategyPanels
{
    internal sealed partial class PositionImportControl : IxroLio.UI.AbstractPartControl
    {
        private sealed partial class ImportContext
        {
            internal void Run()
            {
                Host.RefreshPositions();
            }
        }
        /// <summary>
        /// The caller sets all fields before calling RunOrReport; none are checked for null here.
        /// </summary>
        private sealed class DispatchContext
        {
            public PositionImportControl Owner;
            public bool IsActive;
            public Action<PositionImportControl.ImportAction> OnCompleted;
            public Guid RequestId;
            public galdaLio.Underlyings.Underlying Instrument;
            public DispatchContext()
            {
            }
            internal void RunOrReport(DataFeed.IDataFeed e, Guid m, System.Collections.Concurrent.ConcurrentDictionary<DataFeed.SymbolSelection, DataFeed.OpenPosition> x)
            {
                // If the check of the incoming id m against RequestId returns true, the method
                // returns without importing and without invoking OnCompleted.
                if(IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.CompareRequest(m, RequestId, '@', 101)) return;
                try
                {
                    Owner.ImportPositions(IsActive, e, Instrument, x, OnCompleted);
                }
                catch(Exception z)
                {
                    // A failure is logged, shown in a task error dialog, and reported as Failed to
                    // OnCompleted when one is set. The exception is not rethrown.
                    ctlGeneral.LogError<Exception, zalneBex.Logger>(ContextHelpers.GetString(181, 212), z, 'ϖ', 991);
                    beeUI.beeDialogs.ShowTaskError(ctlGeneral.GetDialogTitle(), IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.GetMessage<Exception>(z as Exception, 'Ư', 481), true, null); OnCompleted?.Invoke(PositionImportControl.ImportAction.Failed);
                }
            }
        }
    }
}
