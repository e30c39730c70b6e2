/*
 * Adds workflow behaviour to a strategy through a WorkflowManager held in m_manager. The extension
 * passes execution calls to the manager and blocks or handles removal of securities that workflow
 * diagrams refer to. It also reports quick-alert status and converts the manager to and from
 * bytes. The Strategy setter and SetExtensionData keep the manager pointed at the same strategy as
 * the extension. Initialize registers the type once and connects WorkflowItem to BaseElement's tag
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using galdaLio;
using galdaLio.Strategies;
using IxroLio.Workflow.Diagram;

namespace IxroLio.Workflow
{
	public partial class WorkflowExtension : StrategyExtension
	{
		/// <summary>
		/// SetExtensionData replaces this manager and Dispose sets it to null, so most members
		/// check it for null before using it.
		/// </summary>
		protected WorkflowManager m_manager = null;

		public WorkflowManager Manager
		{
			get
			{
				return m_manager;
			}
		}

		public override StrategyContext Strategy
		{
			get
			{
				return base.Strategy;
			}
			set
			{
				// Writes the base field directly, then copies the value to the manager so both
				// refer to one strategy. With no manager, only the field changes.
				m_strategy = value;
				if (m_manager != null)
					m_manager.Strategy = value;
			}
		}

		public event EventHandler<EventArgs> OnSetData;

		public static void Initialize()
		{
			Type t = typeof(WorkflowExtension);
			if (!RegisteredExtensions.Contains(t))
				RegisteredExtensions.Add(t);
			// Assignment replaces any earlier serializer, but the deserializer is added with +=,
			// so each extra call to Initialize subscribes it again. The type registration above is
			// guarded against duplicates.
			BaseElement.OnSerializeTag = WorkflowItem.OnSerializeTag;
			BaseElement.OnDeserializeTag += new BaseElement.OnDeserializeTagHandler(WorkflowItem.OnDeserializeTag);
		}

		public WorkflowExtension(ref StrategyContext owner)
			: base(ref owner)
		{
			// The manager exists before the extension registers itself with the owner. A null
			// owner still gets a manager but no registration.
			m_manager = new WorkflowManager(ref owner);
			if (owner != null)
				owner.AddExtension(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (m_manager != null)
				{
					m_manager.Dispose();
					m_manager = null;
				}
			base.Dispose(disposing);
		}

		public override void Exec(DateTime analysisDate)
		{
			if (m_strategy == null)
				return;
			if (m_manager == null)
				return;
			// Quick alerts run first, then AutoOrders is forced on before every item is checked
			// for the given date.
			m_manager.ExecQuickAlerts(analysisDate);
			m_manager.AutoOrders = true;
			m_manager.CheckAll(analysisDate);
		}

		/// <summary>
		/// Returns false at the first diagram element that refers to the security. That is a
		/// rectangle node whose executor reports a reference, or a rhomboid node whose condition
		/// takes either operand from assets properties with that security's ID. A missing strategy,
		/// manager, item set or security allows removal.
		/// </summary>
		public override bool CanRemoveSecurity(ref Security security)
		{
			if (m_strategy == null)
				return true;
			if (m_manager == null)
				return true;
			if (m_manager.Items == null)
				return true;
			if (security == null)
				return true;
			// Enumerates a copy, so changes to the manager's dictionary while scanning cannot
			// break the loop.
			Dictionary<Guid, WorkflowItem> dict = new Dictionary<Guid, WorkflowItem>(m_manager.Items);
			foreach (var item in dict)
			{
				if (item.Value == null)
					continue;
				if (item.Value.Document == null)
					continue;
				if (item.Value.Document.Elements == null)
					continue;
				foreach (BaseElement eb in (item.Value.Document.Elements.Cast<BaseElement>()))
				{
					RectangleNode node = eb as RectangleNode;
					if (node != null)
					{
						WorkflowExecutor executor = node.Tag as WorkflowExecutor;
						if (executor != null)
						{
							if (executor.HasReferenceSecurity(ref security))
								return false;
						}
					}
					RhomboidNode rNode = eb as RhomboidNode;
					if (rNode != null)
					{
						WorkflowCondition condition = rNode.Tag as WorkflowCondition;
						if (condition != null)
						{
							if (condition.Operand1.SourceType == WorkflowItemSource.AssetsProperties)
								if (condition.Operand1.SourceSecurityID == security.ID)
									return false;
							if (condition.Operand2.SourceType == WorkflowItemSource.AssetsProperties)
								if (condition.Operand2.SourceSecurityID == security.ID)
									return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Uses the same reference tests as CanRemoveSecurity, but deactivates each matching item
		/// instead of refusing. Items stay in the manager.
		/// </summary>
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
			Dictionary<Guid, WorkflowItem> dict = new Dictionary<Guid, WorkflowItem>(m_manager.Items);
			foreach (var item in dict)
			{
				if (item.Value == null)
					continue;
				if (item.Value.Document == null)
					continue;
				if (item.Value.Document.Elements == null)
					continue;
				foreach (BaseElement eb in (item.Value.Document.Elements.Cast<BaseElement>()))
				{
					RectangleNode node = eb as RectangleNode;
					if (node != null)
					{
						WorkflowExecutor executor = node.Tag as WorkflowExecutor;
						if (executor != null)
						{
							if (executor.HasReferenceSecurity(ref security))
							{
								item.Value.Active = false;
								// continue moves to the next element of the same diagram, not the
								// next item, so later elements are still checked after the item is
								// deactivated.
								continue;
							}
						}
					}
					RhomboidNode rNode = eb as RhomboidNode;
					if (rNode != null)
					{
						WorkflowCondition condition = rNode.Tag as WorkflowCondition;
						if (condition != null)
						{
							if (condition.Operand1.SourceType == WorkflowItemSource.AssetsProperties)
								if (condition.Operand1.SourceSecurityID == security.ID)
								{
									item.Value.Active = false;
									continue;
								}
							if (condition.Operand2.SourceType == WorkflowItemSource.AssetsProperties)
								if (condition.Operand2.SourceSecurityID == security.ID)
								{
									item.Value.Active = false;
									continue;
								}
						}
					}
				}
			}
		}

		public override bool GetQuickAlertsStatus(out bool hasQuickAlerts,
			out bool hasSignaledQuickAlerts)
		{
			if (m_manager == null)
				hasQuickAlerts = false;
			else if (m_manager.QuickAlerts == null)
				hasQuickAlerts = false;
			else
				hasQuickAlerts = m_manager.QuickAlerts.Count > 0;
			if (m_manager == null)
				hasSignaledQuickAlerts = false;
			else
				hasSignaledQuickAlerts = m_manager.HasSignaledQuickAlerts;
			// The result is always true, and both outputs are false when there is no manager.
			return true;
		}

		public override List<byte> GetExtensionData()
		{
			if (m_manager == null)
				return null;
			return m_manager.GetBinaryData();
		}

		public override void SetExtensionData(List<byte> data)
		{
			if (data == null)
				return;
			// Null or empty data leaves the current manager in place.
			if (data.Count < 1)
				return;
			WorkflowManager loaded = WorkflowManager.CreateFromBinaryData(data);
			if (loaded == null)
			{
				// A failed load logs the manager's last error, or a fixed message when none is
				// set, and keeps the old manager.
				Exception error = WorkflowManager.LastError;
				if (error != null)
					zalneBex.Logger.Iceberg.Error(error);
				else
					zalneBex.Logger.Iceberg.Error("Initialize()");
				return;
			}
			m_manager = loaded;
			// The loaded manager is bound to the current strategy before OnSetData fires, so
			// handlers see it ready.
			m_manager.Strategy = m_strategy;
			OnSetData?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Decodes the data and compares it with the current manager on AutoOrders, item count, and
		/// each item's Active, ID, IntervalMinutes, Name, OrdersPlaceMode and element count. For
		/// example, two sets of 3 items that differ only in one IntervalMinutes value, 5 against
		/// 10, give false.
		/// </summary>
		public override bool CheckData(List<byte> data)
		{
			if (data == null)
				return false;
			if (data.Count < 1)
				return false;
			WorkflowManager loaded = WorkflowManager.CreateFromBinaryData(data);
			if (loaded == null)
				return false;
			if (loaded.AutoOrders != m_manager.AutoOrders)
				return false;
			// Loaded items being null while current items exist is a mismatch. The reverse case
			// passes this check.
			if ((loaded.Items == null) && (m_manager.Items != null))
				return false;
			if ((loaded.Items != null) && (m_manager.Items != null))
			{
				if (loaded.Items.Count != m_manager.Items.Count)
					return false;
				foreach (var entry in m_manager.Items)
				{
					WorkflowItem item;
					// A key missing from the loaded data counts as a null item. It fails only when
					// the current item is not null.
					if (!loaded.Items.TryGetValue(entry.Key, out item))
						item = null;
					if ((item == null) && (entry.Value != null))
						return false;
					if ((item != null) && (entry.Value != null))
					{
						if (item.Active != entry.Value.Active)
							return false;
						if (item.ID != entry.Value.ID)
							return false;
						if (item.IntervalMinutes != entry.Value.IntervalMinutes)
							return false;
						if (item.Name != entry.Value.Name)
							return false;
						if (item.OrdersPlaceMode != entry.Value.OrdersPlaceMode)
							return false;
						if ((item.Document == null) && (entry.Value.Document != null))
							return false;
						if ((item.Document != null) && (entry.Value.Document != null))
						{
							if ((item.Document.Elements == null) && (entry.Value.Document.Elements != null))
								return false;
							if ((item.Document.Elements != null) && (entry.Value.Document.Elements != null))
							{
								// Only the element counts are compared, not the elements'
								// contents.
								if (item.Document.Elements.Count != entry.Value.Document.Elements.Count)
									return false;
							}
						}
					}
				}
			}
			return true;
		}
	}
}
