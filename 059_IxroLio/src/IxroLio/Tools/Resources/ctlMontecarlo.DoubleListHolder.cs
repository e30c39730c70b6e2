using System.Collections.Generic;

namespace IxroLio.Tools.Resources
{
    internal sealed partial class ctlMontecarlo
    {
        /// <summary>
        /// The holder of the premium entry list's long-premium history (PremiumEntryList._longHistory), which no file
        /// holds; written from that list's uses. A struct: the list's constructor sets Values without creating it.
        /// </summary>
        internal struct DoubleListHolder
        {
            internal List<double> Values;
        }
    }
}
