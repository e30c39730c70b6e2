namespace galdaLio.Strategies
{
    // Not in the source: the text 046's ctlStrategyExtensionControlPanel shows for an extension in its
    // description label and in its configure-failed message. No extension in the tree gives one of its own, so by default
    // it is the extension's display name.
    public partial class StrategyExtension
    {
        public virtual string Description
        {
            get { return PrettyName; }
        }
    }
}
