namespace StrategyPanels
{
    internal sealed partial class SecurityPickerForm
    {
        // The button the picker was closed with (btnAdd/btnCreate/btnSplit hand it to CloseWith, GetResult returns it);
        // no file declares it, its members are the ones those calls name.
        internal enum SelectionAction
        {
            Add,
            Create,
            Split
        }
    }
}
