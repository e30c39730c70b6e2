/*
 * Holds two static lookup tables for the workflow types. One is a fixed list of operator wrappers,
 * one per comparison or crossing operator. The other pairs a label with each executor type for a
 * combo list, plus the subset of executor types that involve trades. Each static constructor calls
 * the same helper first and then fills its lists. The runtime runs a static constructor once,
 * before the type's first static access. Callers therefore always see filled lists and never need
 * an explicit initialisation call.
 */
namespace IxroLio.Workflow
{
    using beeUI;
    using IxroLio.Workflow.Edit.Frames;
    using IxroLio.Workflow.Executors;
    using System;
    using System.Collections.Generic;
    using System.Security;

    /// <summary>
    /// Wraps a single WorkflowOperator value so it can sit in a list and have its own string form.
    /// </summary>
    public class WorkflowOperatorClass
    {
        /// <summary>
        /// The Equal default never survives, since the only constructor always overwrites it.
        /// </summary>
        protected WorkflowOperator m_operator = WorkflowOperator.Equal;
        /// <summary>
        /// Public and writable, so any code can replace or modify the list after the static
        /// constructor fills it.
        /// </summary>
        public static List<WorkflowOperatorClass> Operators;

        [SecuritySafeCritical]
        static WorkflowOperatorClass()
        {
            ctlExecWorkflowActivateDeactivate.Ⴅ();
            // Nine entries, one per non-default operator value, in the order LessEqual through
            // CrossesBelow, which sets the order callers see when enumerating.
            Operators = new List<WorkflowOperatorClass> { new WorkflowOperatorClass(WorkflowOperator.LessEqual), new WorkflowOperatorClass(WorkflowOperator.Less), new WorkflowOperatorClass(WorkflowOperator.Equal), new WorkflowOperatorClass(WorkflowOperator.Greater), new WorkflowOperatorClass(WorkflowOperator.GreaterEqual), new WorkflowOperatorClass(WorkflowOperator.Different), new WorkflowOperatorClass(WorkflowOperator.Crosses), new WorkflowOperatorClass(WorkflowOperator.CrossesAbove), new WorkflowOperatorClass(WorkflowOperator.CrossesBelow) };
        }

        /// <summary>
        /// Being private, this means new wrappers are only made by the static constructor, so
        /// Operators holds every instance the class creates.
        /// </summary>
        private WorkflowOperatorClass(WorkflowOperator b)
        {
            this.m_operator = b;
        }

        /// <summary>
        /// Works in two stages: the operator picks an index, then the index picks which call
        /// supplies the returned string.
        /// </summary>
        public override string ToString()
        {
            char[] keys = ctlExecWorkflowTextMessage.Ⴍ;
            int[] offsets = ctlExecWorkflowTextSound.Ⴐ;
            int index;
            // Some indices are constants and others are an entry of one of the two shared arrays
            // minus a constant, so those depend on the arrays' contents.
            switch (this.m_operator)
            {
                case WorkflowOperator.LessEqual:
                    index = 9;
                    break;
                case WorkflowOperator.Less:
                    index = keys[175] - 24513;
                    break;
                case WorkflowOperator.Equal:
                    index = offsets[203] - 9571;
                    break;
                case WorkflowOperator.Greater:
                    index = 7;
                    break;
                case WorkflowOperator.GreaterEqual:
                    index = keys[179] - 47370;
                    break;
                case WorkflowOperator.Different:
                    index = keys[537] - 35212;
                    break;
                case WorkflowOperator.Crosses:
                    index = offsets[429] - 19006;
                    break;
                case WorkflowOperator.CrossesAbove:
                    index = 15;
                    break;
                case WorkflowOperator.CrossesBelow:
                    index = offsets[186] - 46604;
                    break;
                default:
                    index = 12;
                    break;
            }
            // Indices without a case fall through to string.Empty. For example, Greater gives 7
            // and returns the case 7 call. CrossesAbove gives 15 and returns the case 15 call. An
            // unlisted operator gives 12, which has no case, so the result is empty.
            switch (index)
            {
                case 0:
                    {
                        return ctlExecWorkflowActivateDeactivate.ႷႰ(322314820, '~', 8);
                    }
                case 1:
                    {
                        return ctlExecWorkflowActivateDeactivate.ႷႰ(322314825, '\u0082', 1);
                    }
                case 3:
                    {
                        return ctlWorkflowItemBaseEditor.Ⴗ(8, null, 1341062892, 4L);
                    }
                case 4:
                    {
                        return ctlWorkflowItemBaseEditor.Ⴗ(2, null, 1341062890, 13L);
                    }
                case 6:
                    {
                        return ctlExecWorkflowTrailingStopSingle.ႥႠ(7L, 2, 126722384, typeof(WorkflowManager));
                    }
                case 7:
                    {
                        return ctlExecWorkflowTrailingStopSingle.ႥႠ(14L, 3, 126722413, typeof(WorkflowCondition));
                    }
                // Two indices share one result, so LessEqual (index 9) returns the same call as
                // any operator whose computed index is 13.
                case 9:
                case 13:
                    {
                        return ctlExecWorkflowTrailingStopSingle.ႥႠ(5L, 5, 126722414, typeof(ExecWorkflowDeactivate));
                    }
                case 14:
                    {
                        return ctlExecWorkflowActivateDeactivate.ႷႰ(322314806, '²', 0);
                    }
                case 15:
                    {
                        return ctlExecWorkflowActivateDeactivate.ႷႰ(322314808, '¸', 0);
                    }
            }
            // Reached for any index not matched above, including the default 12.
            return string.Empty;
        }

        public WorkflowOperator Operator
        {
            get
            {
                return this.m_operator;
            }
            // The instances are shared through Operators, so a change here is seen by every holder
            // of that entry.
            set
            {
                this.m_operator = value;
            }
        }
    }

    /// <summary>
    /// Static and never instantiated; its two lists are read directly by callers.
    /// </summary>
    public static class WorkflowExecutorClass
    {
        public static List<ComboItem> execTypes;
        public static List<Type> ExecutorsWithTrades;

        [SecuritySafeCritical]
        static WorkflowExecutorClass()
        {
            ctlExecWorkflowActivateDeactivate.Ⴅ();
            // Fourteen label and executor-type pairs; each label comes from a call made once when
            // the type initialises.
            execTypes = new List<ComboItem> { new ComboItem(ctlExecWorkflowActivateDeactivate.ႷႰ(322314837, '\u001C', 6), typeof(ExecWorkflowActivate)), new ComboItem(ctlExecWorkflowTrailingStopSingle.ႥႠ(9L, 8, 126722388, typeof(IxroLio.Workflow.Core.Forms.frmQuickAlertNotification)), typeof(ExecWorkflowDeactivate)), new ComboItem(ctlWorkflowItemBaseEditor.Ⴗ(7, null, 1341062856, 4L), typeof(ExecWorkflowEnableDisableHedge)), new ComboItem(ctlExecWorkflowActivateDeactivate.ႷႰ(322314850, ')', 1), typeof(ExecWorkflowImmediateHedge)), new ComboItem(ctlExecWorkflowActivateDeactivate.ႷႰ(322314515, '»', 5), typeof(ExecWorkflowFlatAll)), new ComboItem(ctlWorkflowItemBaseEditor.Ⴗ(1, null, 1341062841, 5L), typeof(ExecWorkflowFlatSingle)), new ComboItem(ctlExecWorkflowActivateDeactivate.ႷႰ(322314763, 'n', 1), typeof(ExecWorkflowNotificationSound)), new ComboItem(ctlExecWorkflowTrailingStopSingle.ႥႠ(11L, 2, 126722739, typeof(WorkflowExecutor)), typeof(ExecWorkflowRollingSimple)), new ComboItem(ctlWorkflowItemBaseEditor.Ⴗ(3, null, 1341062821, 9L), typeof(ExecWorkflowTextAndSound)), new ComboItem(ctlExecWorkflowActivateDeactivate.ႷႰ(322314584, 'Ë', 8), typeof(ExecWorkflowTextMessage)), new ComboItem(ctlExecWorkflowTrailingStopSingle.ႥႠ(15L, 5, 126722750, typeof(WorkflowManager)), typeof(ExecWorkflowBuy)), new ComboItem(ctlWorkflowItemBaseEditor.Ⴗ(3, null, 1341062806, 8L), typeof(ExecWorkflowSell)), new ComboItem(ctlExecWorkflowActivateDeactivate.ႷႰ(322314773, '\u0002', 4), typeof(ExecWorkflowTrailingStopAll)), new ComboItem(ctlExecWorkflowTrailingStopSingle.ႥႠ(15L, 6, 126722727, typeof(WorkflowItem)), typeof(ExecWorkflowTrailingStopSingle)) };
            // Eight types, each also present in execTypes, letting callers test an executor's type
            // for membership in this group.
            ExecutorsWithTrades = new List<Type> { typeof(ExecWorkflowFlatAll), typeof(ExecWorkflowFlatSingle), typeof(ExecWorkflowImmediateHedge), typeof(ExecWorkflowRollingSimple), typeof(ExecWorkflowBuy), typeof(ExecWorkflowSell), typeof(ExecWorkflowTrailingStopAll), typeof(ExecWorkflowTrailingStopSingle) };
        }
    }
}
