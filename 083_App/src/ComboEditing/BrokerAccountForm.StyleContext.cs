/*
 * Nested class that pairs a GridElementLookup with a StyleManager as two internal fields.
 */
using DevComponents.DotNetBar;

namespace ComboEditing
{
    partial class BrokerAccountForm
    {
        internal sealed class StyleContext
        {
            internal GridElementLookup Context;

            internal StyleManager Styles;
        }
    }
}
