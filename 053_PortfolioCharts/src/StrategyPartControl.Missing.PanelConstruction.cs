using System.Collections.Generic;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The workflow panel's constructor StrategyPartControl.2 and
    // .ProcessData call on a strategy row, which no file holds; from ActiveStrategyBinder (.ActiveStrategyBinder) and the twin AlertGridPanel
    // (GridPartControl.AlertPanelSetup): it joins the row and builds the six columns its pieces fill (header texts are hidden, left empty).
    internal sealed partial class StrategyPartControl
    {
        internal sealed partial class WorkflowGridPanel
        {
            public WorkflowGridPanel(StrategyContext context, GridContainer container)
            {
                strategyContext = context;
                if (container != null && container.SuperGrid != null)
                    container.Rows.Add(this);
                List<GenericColumnTag> columns = new List<GenericColumnTag>();
                foreach (ColumnKind kind in new[] { ColumnKind.Variable, ColumnKind.Operator, ColumnKind.Value, ColumnKind.Message })
                    columns.Add(new GenericColumnTag { columnID = kind, AutoSize = true, ReadOnly = true });
                columns.Add(new GenericColumnTag { columnID = ColumnKind.RepeatCount, AutoSize = true, EditorType = typeof(GridIntegerInputEditControl) });
                columns.Add(new GenericColumnTag { columnID = ColumnKind.Active, AutoSize = true, EditorType = typeof(GridCheckBoxXEditControl), RenderType = typeof(GridCheckBoxXEditControl) });
                GenericColumnTag.CreateColumns(this, columns, container?.SuperGrid?.Font);
            }
        }
    }
}
