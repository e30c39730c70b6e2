/*
 * Looks up a display label for a column key among the tagged values, and fits the primary grid's
 * columns to the control's font and the stored column widths.
 */
using System;
using beeUI;


namespace IxroLio.UI.Controls
{
    public sealed partial class CtlChainPreview : AbstractPartControl
    {
        /// <summary>
        /// Only the first matching entry's string is used, and an empty string comes back when
        /// nothing matches.
        /// </summary>
        private string GetLabel(ColumnKey d)
        {
            var label = string.Empty;

            foreach (var entry in TaggedValues)
                if (entry is Tuple<object, string> && (ColumnKey)entry.Item1 == d)
                {
                    label = entry.Item2;

                    break;
                }

            return label;
        }

        
        protected override void INT_AutoSize()
        {
            GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, Font, underlyingInfo.ColumnWidths);
        }
    }
}
