namespace PortfolioCharts
{
    using System;
    using System.Collections.Generic;
    using DevComponents.DotNetBar.SuperGrid;
    using galdaLio.Strategies;
    using IxroLio.Workflow;

    // The quick-alert grid's strategy, its reload (as the twin
    // AlertsPartControl.AlertGridPanel.LoadQuickAlerts) and column ids its pieces (.WorkflowCells to .ConditionActions, .Logic) read, and the
    // decoder-key types the portfolio window's files take (typeof), which no file holds (the keys carry nothing).
    internal sealed partial class StrategyPartControl
    {
        internal sealed class DelegateCache { }

        internal sealed partial class WorkflowGridPanel
        {
            private StrategyContext strategyContext;

            // The editor opens on Alert_Descr through Frequency (.Logic); Repetition is the repeat-count column the twin
            // (AlertsPartControl.14) checks as RepeatCount.
            internal enum ColumnKind { Alert_Descr, Variable, Operator, Value, Message, Frequency, RepeatCount, Active, Repetition = RepeatCount }

            internal sealed class AlertHolder { }
            internal sealed class AlertHolder2 { }
            internal sealed class AlertResourceKey { }
            internal sealed class ConditionHolder { }
            internal sealed class ItemHolderD { }
            internal sealed class ItemHolderE { }
            internal sealed class ItemHolderH { }
            internal sealed class ItemHolderJ { }
            internal sealed class ItemHolderK { }

            public void LoadQuickAlerts()
            {
                try
                {
                    BeginDataUpdate();
                    Rows.Clear();
                    WorkflowExtension extension = strategyContext == null ? null : strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                    if (extension != null && extension.Manager != null && extension.Manager.QuickAlerts != null)
                    {
                        foreach (KeyValuePair<Guid, WorkflowItem> pair in extension.Manager.QuickAlerts)
                        {
                            if (pair.Value != null)
                            {
                                GridRow row = new GridRow();
                                Rows.Add(row);
                                row.Tag = pair.Value;
                                PopulateWorkflowRow(row);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }
    }
}
