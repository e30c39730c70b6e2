namespace App.OptionStrategyEditors
{
    // Not in the source: a key type the resource name decoders are handed (frmEditDividends, ctlStrategyMixedLegs); it holds nothing.
    internal sealed class ResourceKey
    {
    }
}
