using System.Threading;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;
using galdaLio.WhatIf;

namespace IxroLio.Chain.Controls
{
    public partial class ctlQuickComparison
    {
        internal static void DisposeTimer<T0>(Timer timer, int key, int salt)
        {
            timer.Dispose();
        }

        internal static void AddMainUnderlyingHandler(StrategyContext context, StrategyContext.OnMainUnderlyingChangedDelegate handler, int key, int salt)
        {
            context.OnMainUnderlyingChanged += handler;
        }

        internal static GridColumn GetGridColumn<T0>(T0 tag, int key, int salt) where T0 : GenericColumnTag
        {
            return tag.GetColum();
        }

        internal static WhatIfPlanConditions GetPlanConditions<T0>(T0 snapshots, int key, int salt) where T0 : WhatIfPlanItemSnapshots
        {
            return snapshots.Conditions;
        }
    }
}
