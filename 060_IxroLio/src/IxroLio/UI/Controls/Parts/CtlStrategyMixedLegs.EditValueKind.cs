namespace IxroLio.UI.Controls.Parts
{
    // Not in the source: the kinds of value ValidateEditedPrice checks an edited price cell against (members from its callers).
    public partial class CtlStrategyMixedLegs
    {
        internal enum EditValueKind
        {
            Unrestricted,
            Positive,
            NonNegative,
            Price
        }
    }
}
