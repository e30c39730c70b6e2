// The events 033's ribbon subscribes on the strategy panel (MainRibbonForm.StrategyEvents.cs
// SubscribeEvents, the same list in MainRibbonForm.18.3.cs, 25.4.cs and 33.2.cs) and no file declares. Each is the
// event of a handler field this control already keeps and raises, as OnWhatIfInitializationComplete (ctlStrategy.Construction)
// is of changedHandler; the field is the one raised at the moment the name and 033's handler give:
// - OnWhatIfRecalculating: SettingsChanged, raised on a tab or hosted view switch (033 re-shows the ribbon's tab);
// - OnWhatIfRecalculated / OnHolderInitializationComplete: DataReady (no basket trades left: after a refresh,
//   placing or cancelling all) / the form's ChangeHandler (a refresh with basket trades): 033 hides / shows its
//   basket bar;
// - OnWorkflowPaletteItemSelected and OnWorkflowStatusMessage: the workflow list's palette item and status message;
// - OnComparisonModeDataLoading / OnComparisonModeDataLoaded: the form's ClickHandler / settingsChanged, raised when
//   the workflow list enters / leaves its edit mode (033 turns its workflow palette bars on / off);
// - OnNameChanged: messageHandler, raised with the strategy's name once it is set;
// - OnUnderlyingDownloadComplete: the form's LoadHandler, raised when the host took the downloaded underlying's chain;
// - OnCreateOptionsEvaluator: optionsEvaluatorFactory, which OnCreateOptionsEvaluator2 hands the hosted views' requests.
using System;
using elbeRen;
using IxroLio.Workflow.Designer;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy
    {
        public event EventHandler OnWhatIfRecalculating
        {
            add { SettingsChanged += value; }
            remove { SettingsChanged -= value; }
        }

        public event EventHandler OnWhatIfRecalculated
        {
            add { DataReady += value; }
            remove { DataReady -= value; }
        }

        public event EventHandler OnHolderInitializationComplete
        {
            add { portfolioForm.ChangeHandler += value; }
            remove { portfolioForm.ChangeHandler -= value; }
        }

        public event EventHandler<PaletteItem> OnWorkflowPaletteItemSelected
        {
            add { portfolioForm.PaletteItemHandler += value; }
            remove { portfolioForm.PaletteItemHandler -= value; }
        }

        public event EventHandler<string> OnWorkflowStatusMessage
        {
            add { statusMessageHandler += value; }
            remove { statusMessageHandler -= value; }
        }

        public event EventHandler OnComparisonModeDataLoading
        {
            add { portfolioForm.ClickHandler += value; }
            remove { portfolioForm.ClickHandler -= value; }
        }

        public event EventHandler OnComparisonModeDataLoaded
        {
            add { settingsChanged += value; }
            remove { settingsChanged -= value; }
        }

        public event EventHandler<string> OnNameChanged
        {
            add { messageHandler += value; }
            remove { messageHandler -= value; }
        }

        public event EventHandler OnUnderlyingDownloadComplete
        {
            add { portfolioForm.LoadHandler += value; }
            remove { portfolioForm.LoadHandler -= value; }
        }

        public event OptionCalc.OnCreateOptionsEvaluatorDelegate OnCreateOptionsEvaluator
        {
            add { optionsEvaluatorFactory += value; }
            remove { optionsEvaluatorFactory -= value; }
        }
    }
}
