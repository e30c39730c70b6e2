namespace IxroLio.Workflow.Designer.Controls
{
    // Written: the quick-alerts grid's column ids, in no file of the tree; the members are the names
    // ctlStrategyQuickAlerts's pieces use (its InitializeColumns creates the first six).
    internal enum AlertColumn
    {
        Nr,
        Name,
        IndicatorCount,
        IndicatorInterval,
        Instrument,
        Sound,
        Condition,
        Operator,
        Value,
        Action,
        Frequency,
        Active,
        RepeatCount,
        AlertType
    }
}
