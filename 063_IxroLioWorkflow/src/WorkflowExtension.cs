/*
 * Binds a WorkflowManager to a StrategyContext and passes the strategy's lifecycle calls on to it.
 * The constructor creates the manager and then registers the extension with the owner, and the
 * Strategy setter keeps the manager's strategy in step. Exec runs quick alerts and then checks
 * every workflow item. The two security hooks scan each item's diagram for executor and condition
 * nodes that reference a security. Extension data round-trips through the manager's binary form:
 * SetExtensionData swaps in a decoded manager and raises OnSetData, and CheckData compares decoded
 * data with the current manager. Initialize registers the type and hooks diagram tag
 * serialization.
 */
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using beeSettings;
using IxroLio.Workflow.Diagram;
using IxroLio.Workflow.Executors;
using IxroLio.Workflow.Edit;
using System;
using System.Collections.Generic;
using System.Collections;

namespace IxroLio.Workflow
{
    //------------------------------------------------------------
    public class WorkflowExtension : StrategyExtension
    {
        //---
        protected WorkflowManager m_manager = null;
        //---
        [NonSerialized]
        private EventHandler<EventArgs> OnSetDataList;
        //------------------------------
        public WorkflowExtension(ref StrategyContext owner) : base(ref owner)
        {
            // The manager is built from the same owner reference before the extension is added to
            // the owner, so Manager is already non-null when the owner first holds this extension.
            m_manager = new WorkflowManager(ref owner);
            if(owner != null)
                owner.AddExtension(this);
        }
        //------------------------------
        public WorkflowManager Manager
        {
            get
            {
                return m_manager;
            }
        }
        //------------------------------
        public override StrategyContext Strategy
        {
            get { return base.Strategy; }
            set
            {
                // The field is written directly and the value is then passed on to the manager;
                // the guard is needed because Dispose sets the manager to null.
                m_strategy = value;

                if (m_manager != null)
                {
                    m_manager.Strategy = value;
                }
            }
        }
        //------------------------------
        public event EventHandler<EventArgs> OnSetData
        {
            add
            {
                EventHandler<EventArgs> handler;
                EventHandler<EventArgs> current;
                // Lock-free subscribe: read the list, combine, and publish with CompareExchange
                // only if the field still holds what was read. If another thread changed it first,
                // CompareExchange returns that newer list and the loop retries with it.
                handler = OnSetDataList;
                do
                {
                    current = handler;
                    EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine(current, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref OnSetDataList, value2, current);
                }
                while (handler != current);
            }
            remove
            {
                EventHandler<EventArgs> handler;
                EventHandler<EventArgs> current;
                // Same retry loop for unsubscribe; Delegate.Remove yields null when the last
                // handler goes, which leaves the event empty.
                handler = OnSetDataList;
                do
                {
                    current = handler;
                    EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove(current, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref OnSetDataList, value2, current);
                }
                while (handler != current);
            }
        }
        //------------------------------
        public static void Initialize()
        {
            Type t = typeof(WorkflowExtension);
            // The Contains check keeps the type in the registry once, however often Initialize
            // runs.
            if (!StrategyExtension.RegisteredExtensions.Contains(t))
                StrategyExtension.RegisteredExtensions.Add(t);

            // These are static events on BaseElement, so from here on workflow items handle tag
            // serialization for every diagram element.
            IxroLio.Workflow.Diagram.BaseElement.OnSerializeTag += new BaseElement.OnSerializeTagHandler(WorkflowItem.OnSerializeTag);
            IxroLio.Workflow.Diagram.BaseElement.OnDeserializeTag += new BaseElement.OnDeserializeTagHandler(WorkflowItem.OnDeserializeTag);
        }
        //------------------------------
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing; nulling the manager makes later calls fall
            // into their null guards instead of using a disposed object.
            if (disposing)
            {
                if (m_manager != null)
                {
                    m_manager.Dispose();
                    m_manager = null;
                }
            }

            base.Dispose(disposing);
        }
        //------------------------------
        public override void Exec(DateTime analysisDate)
        {
            if (m_strategy == null)
                return;

            if (m_manager == null)
                return;

            // Quick alerts run first; AutoOrders is then forced to true on every run, whatever
            // value was loaded, before CheckAll evaluates the items.
            m_manager.ExecQuickAlerts(analysisDate);
            m_manager.AutoOrders = true;
            m_manager.CheckAll(analysisDate);
        }
        //------------------------------
        public override bool CanRemoveSecurity(ref Security security)
        {
            // Returning true allows removal, which is also the answer whenever there is nothing to
            // scan.
            if (m_strategy == null)
                return true;

            if (m_manager == null)
                return true;

            if (m_manager.Items == null)
                return true;

            if (security == null)
                return true;

            // The scan works on a copy of Items, so changes to the manager's dictionary during the
            // loop cannot break this enumeration.
            Dictionary<Guid, WorkflowItem> itemList = new Dictionary<Guid, WorkflowItem>(m_manager.Items);

            foreach (KeyValuePair<Guid, WorkflowItem> item in itemList)
            {
                if (item.Value == null)
                    continue;

                if (item.Value.Document == null)
                    continue;

                if (item.Value.Document.Elements == null)
                    continue;

                // Elements is enumerated non-generically, and each entry is cast to BaseElement;
                // the finally block disposes the enumerator as foreach would.
                IEnumerator nodesEnum = item.Value.Document.Elements.GetEnumerator();
                try
                {
                    while (nodesEnum.MoveNext())
                    {
                        BaseElement ele = (BaseElement)nodesEnum.Current;

                        RectangleNode rn = ele as RectangleNode;

                        if (rn != null)
                        {
                            WorkflowExecutor wex = rn.Owner as WorkflowExecutor;
                            if (wex != null)
                            {
                                // Any executor that references the security blocks removal at
                                // once, without looking at the remaining items.
                                if (wex.HasReferenceSecurity(ref security))
                                    return false;
                            }
                        }

                        RhomboidNode dn = ele as RhomboidNode;
                        if (dn == null)
                            continue;

                        WorkflowCondition cond = dn.Owner as WorkflowCondition;
                        if (cond == null)
                            continue;

                        // An operand counts only when its source type is Security, and then its
                        // SourceSecurityID must equal security.ID. For example, Operand2 sourced
                        // from security 7 blocks removing security 7 even if Operand1 does not
                        // match.
                        if (cond.Operand1.SourceType == WorkflowConditionOperand.SourceTypes.Security)
                            if (cond.Operand1.SourceSecurityID == security.ID)
                                return false;

                        if (cond.Operand2.SourceType == WorkflowConditionOperand.SourceTypes.Security)
                            if (cond.Operand2.SourceSecurityID == security.ID)
                                return false;
                    }
                }
                finally
                {
                    IDisposable disp = nodesEnum as IDisposable;
                    if (disp != null) disp.Dispose();
                }
            }

            return true;
        }
        //------------------------------
        public override void SecurityRemoved(ref Security security)
        {
            if (m_strategy == null)
                return;

            if (m_manager == null)
                return;

            if (m_manager.Items == null)
                return;

            if (security == null)
                return;

            Dictionary<Guid, WorkflowItem> itemList = new Dictionary<Guid, WorkflowItem>(m_manager.Items);

            foreach (KeyValuePair<Guid, WorkflowItem> item in itemList)
            {
                if (item.Value == null)
                    continue;

                if (item.Value.Document == null)
                    continue;

                if (item.Value.Document.Elements == null)
                    continue;

                IEnumerator nodesEnum = item.Value.Document.Elements.GetEnumerator();
                try
                {
                    while (nodesEnum.MoveNext())
                    {
                        BaseElement ele = (BaseElement)nodesEnum.Current;

                        RectangleNode rn = ele as RectangleNode;
                        if (rn != null)
                        {
                            WorkflowExecutor wex = rn.Owner as WorkflowExecutor;
                            if (wex != null)
                            {
                                if (wex.HasReferenceSecurity(ref security))
                                {
                                    // Unlike CanRemoveSecurity, this keeps scanning: the whole
                                    // workflow item is made inactive, not just the node, and
                                    // further matches simply set it inactive again.
                                    item.Value.Active = false;
                                }
                            }
                        }

                        RhomboidNode dn = ele as RhomboidNode;
                        if (dn == null)
                            continue;

                        WorkflowCondition cond = dn.Owner as WorkflowCondition;
                        if (cond == null)
                            continue;

                        if (cond.Operand1.SourceType == WorkflowConditionOperand.SourceTypes.Security)
                        {
                            if (cond.Operand1.SourceSecurityID == security.ID)
                            {
                                item.Value.Active = false;
                                // The item is already inactive, so the Operand2 test is skipped
                                // for this node.
                                continue;
                            }
                        }

                        if (cond.Operand2.SourceType == WorkflowConditionOperand.SourceTypes.Security)
                        {
                            if (cond.Operand2.SourceSecurityID == security.ID)
                                item.Value.Active = false;
                        }
                    }
                }
                finally
                {
                    IDisposable disp = nodesEnum as IDisposable;
                    if (disp != null) disp.Dispose();
                }
            }
        }
        //------------------------------
        public override bool GetQuickAlertsStatus(out bool hasQuickAlerts, out bool hasSignaledQuickAlerts)
        {
            // Both out values must be set on every path; the method itself always returns true.
            if (m_manager == null)
                hasQuickAlerts = false;
            else
                hasQuickAlerts = (m_manager.QuickAlerts == null) ? false : (m_manager.QuickAlerts.Count > 0);

            if (m_manager == null)
                hasSignaledQuickAlerts = false;
            else
                hasSignaledQuickAlerts = (m_manager == null) ? false : m_manager.HasSignaledQuickAlerts;

            return true;
        }
        //------------------------------
        public override List<byte> GetExtensionData()
        {
            List<byte> data;
            // With no manager there is nothing to serialize, so null is returned rather than an
            // empty list.
            if (m_manager == null)
                data = null;
            else
                data = m_manager.GetBinaryData();
            return data;
        }
        //------------------------------
        public override void SetExtensionData(List<byte> data)
        {
            if (data == null)
                return;
            // Null or empty data leaves the current manager untouched.
            if (data.Count < 1)
                return;

            // Decoding into a separate manager means a failed decode only logs an error and keeps
            // the existing manager.
            WorkflowManager manager = WorkflowManager.CreateFromBinaryData(data);
            if (manager == null)
            {
                Exception ex = new Exception(resExecWorkflow.S('L', 106));
                Logger.Instance.Error(ex);
                return;
            }

            m_manager = manager;
            // The replacement manager is given this extension's strategy, which is the same link
            // the Strategy setter maintains.
            m_manager.Strategy = m_strategy;
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot leave a null to invoke.
            EventHandler<EventArgs> handler = OnSetDataList;
            if (handler == null)
            {
                return;
            }
            handler(this, EventArgs.Empty);
        }
        //------------------------------
        public override bool CheckData(List<byte> data)
        {
            if (data == null)
                return false;

            if (data.Count < 1)
                return false;

            WorkflowManager manager = WorkflowManager.CreateFromBinaryData(data);
            if (manager == null)
                return false;

            // Returns true when the decoded data matches the current manager on AutoOrders, item
            // count, per-item settings and per-diagram element counts.
            if (manager.AutoOrders != m_manager.AutoOrders)
                return false;

            // Null handling is one-sided: decoded null with current non-null fails, while decoded
            // non-null with current null passes on the next checks.
            if (manager.Items == null && m_manager.Items != null)
                return false;

            if (manager.Items == null)
                return true;

            if (m_manager.Items == null)
                return true;

            // With equal counts, each current key is looked up in the decoded items below, so a
            // decoded set with different keys produces null lookups and fails.
            if (manager.Items.Count != m_manager.Items.Count)
                return false;

            IEnumerator<KeyValuePair<Guid, WorkflowItem>> enum2 = m_manager.Items.GetEnumerator();

            try
            {
                while (enum2.MoveNext())
                {
                    KeyValuePair<Guid, WorkflowItem> item = enum2.Current;

                    WorkflowItem item2;
                    // A missing key leaves item2 null, which fails below unless the current value
                    // is null too.
                    manager.Items.TryGetValue(item.Key, out item2);

                    if (item2 == null && item.Value != null)
                        return false;

                    // Both values null counts as a match for this key.
                    if (item2 == null || item.Value == null)
                        continue;

                    if (item2.ID != item.Value.ID)
                        return false;

                    if (item2.Active != item.Value.Active)
                        return false;

                    if (item2.IntervalMinutes != item.Value.IntervalMinutes)
                        return false;

                    // Name is compared with the string equality operator, so content is compared
                    // rather than identity.
                    if (item2.Name != item.Value.Name)
                        return false;

                    if (item2.OrdersPlaceMode != item.Value.OrdersPlaceMode)
                        return false;

                    if (item2.Document == null && item.Value.Document != null)
                        return false;

                    if (item2.Document == null || item.Value.Document == null)
                        continue;

                    if (item2.Document.Elements == null && item.Value.Document.Elements != null)
                        return false;

                    if (item2.Document.Elements == null || item.Value.Document.Elements == null)
                        continue;

                    // Only element counts are compared. Two diagrams with, say, 5 elements each
                    // pass even if the nodes or their conditions differ.
                    if (item2.Document.Elements.Count != item.Value.Document.Elements.Count)
                        return false;
                }
            }
            finally
            {
                IDisposable disp = enum2 as IDisposable;
                if (disp != null) disp.Dispose();
            }

            // Reaching here means no compared field differed for any key.
            return true;
        }
    }
}
