namespace galdaLio.Strategies
{
    // The members the workflow engine (063 WorkflowManager) calls and no file holds.
    public partial class StrategyContext
    {
        /// <summary>
        /// True while the strategy's workflows run as its active plan; the workflow manager switches it off when a saved
        /// plan is not restored.
        /// </summary>
        public bool IsActive { get; private set; }

        public void UpdateIsActive(bool active)
        {
            IsActive = active;
        }
    }

    // The members the workflow engine (063 WorkflowItem, WorkflowManager) calls and no file holds. They are not part of the saved settings.
    public partial class StrategySettings
    {
        /// <summary>
        /// A profit robot strategy runs its workflows on every check, without the price filters and the interval wait.
        /// </summary>
        public bool IsProfitRobot { get; set; }

        /// <summary>
        /// When false, quick alerts run only while the strategy is not active.
        /// </summary>
        public bool IntradayQuickAlertsEnabled { get; set; }
    }
}
