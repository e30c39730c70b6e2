using System;
using IxroLio.Workflow;

namespace PortfolioCharts
{
    // What GridPartControl's pieces and the portfolio window's decoder calls read of its alert grid and no file holds: the column
    // ids (.AlertPanelSetup builds the six columns in this order), the two holders OnRunAlerts stores its new alerts in (as
    // PortfolioGridControl2.AlertGridPanel's holders: the stored item is the one kept on a key clash) and the nested types
    // decoders take as keys (their table is not in the source: they hold nothing).
    internal sealed partial class GridPartControl
    {
        internal sealed partial class FilterPredicates { }

        internal sealed partial class AlertGridPanel
        {
            internal enum ColumnId { Operand1, Operator, Operand2, Text, RepeatCount, Active }

            internal sealed class AlertItemHolder
            {
                public WorkflowItem HeldItemSix;

                internal WorkflowItem ResolveSix(Guid key, WorkflowItem item)
                {
                    return HeldItemSix;
                }
            }

            internal sealed class AlertStateHolder
            {
                public WorkflowItem HeldItemSeven;

                internal WorkflowItem ResolveSeven(Guid key, WorkflowItem item)
                {
                    return HeldItemSeven;
                }
            }

            internal sealed class AlertItemHolder2 { }
            internal sealed class AlertItemHolder3 { }
            internal sealed class AlertItemHolder4 { }
            internal sealed class AlertEditState { }
            internal sealed class ItemHolderEight { }
            internal sealed class ItemHolderTen { }
            internal sealed class ItemHolderThirteen { }
            internal sealed class ItemHolderFourteen { }
            internal sealed class ItemHolderFifteen { }
            internal sealed class ItemHolderSixteen { }
        }
    }
}
