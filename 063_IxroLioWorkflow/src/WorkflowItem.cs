using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Serialization;
using galdaLio.Strategies;
using IxroLio.UI;
using IxroLio.Workflow.Executors;
using IxroLio.Workflow.Diagram;

namespace IxroLio.Workflow
{
	public class WorkflowItem : IDisposable
	{
		[Serializable]
		public enum ElementTagType { NO_TAG, CONDITION, EXECUTOR }

		[Serializable]
		private sealed class ElementTag
		{
			private WorkflowCondition m_condition;
			private WorkflowExecutor m_executor;

			private ElementTagType m_type;

			public object Tag
			{
				get
				{
					switch (m_type)
					{
						case ElementTagType.NO_TAG:
							return null;
						case ElementTagType.CONDITION:
							return m_condition;
						case ElementTagType.EXECUTOR:
							return m_executor;
					}
					return null;
				}
			}

			public ElementTag(object tag)
			{
				m_type = ElementTagType.NO_TAG;
				m_condition = tag as WorkflowCondition;
				m_executor = tag as WorkflowExecutor;
				// An object that were both kinds would be typed EXECUTOR, since that check comes
				// last.
				if (m_condition != null)
					m_type = ElementTagType.CONDITION;
				if (m_executor != null)
					m_type = ElementTagType.EXECUTOR;
			}

			private const int MAGIC_NUMBER = 828234588;
			private const int BINARYWRITER_VERSION = 1;

			internal void SaveBinaryWriter(BinaryWriter bw)
			{
				if (bw == null)
					return;
				MemoryStream ms = new MemoryStream();
				try
				{
					using (BinaryWriter ew = new BinaryWriter(ms))
					{
						ew.Write(MAGIC_NUMBER);
						ew.Write(BINARYWRITER_VERSION);
						ew.Write((int)m_type);
						SerializationSupport.Write(ew, m_condition);
						SerializationSupport.Write(ew, m_executor);

						LoadSave.Write(bw, ms);
					}
				}
				finally
				{
					if (ms != null)
						ms.Dispose();
				}
			}

			internal static ElementTag ReadBinaryReader(BinaryReader br)
			{
				if (br == null)
					return null;

				ElementTag ret = null;

				MemoryStream ms = new MemoryStream();
				try
				{
					LoadSave.Read(br, ms);
					ms.Seek(0L, SeekOrigin.Begin);

					using (BinaryReader er = new BinaryReader(ms))
					{
						if (er.ReadInt32() != MAGIC_NUMBER)
							return null;
						er.ReadInt32();
						// The ElementTag(null) constructor leaves the type as NO_TAG; the stored
						// type is then read back as saved, and its reader ignores the version.
						ElementTag tag = new ElementTag(null)
						{
							m_type = (ElementTagType)(er.ReadInt32()),
							m_condition = SerializationSupport.ReadWorkflowCondition(er),
							m_executor = SerializationSupport.ReadWorkflowExecutor(er)
						};

						ret = tag;
					}
				}
				finally
				{
					if (ms != null)
						ms.Dispose();
				}

				return ret;
			}

			public List<byte> SaveToStreamBinary()
			{
				byte[] arr = null;
				try
				{
					using (MemoryStream ms = new MemoryStream())
					{
						using (BinaryWriter br = new BinaryWriter(ms))
						{
							SaveBinaryWriter(br);

							// An empty stream means nothing was written, which only happens for a
							// null writer, and is returned as null.
							if (ms.Length > 0L)
							{
								ms.Seek(0L, SeekOrigin.Begin);

								arr = new byte[ms.Length];
								ms.Read(arr, 0, (int)ms.Length);
							}
							else
								return null;
						}

						return new List<byte>(arr);
					}
				}
				catch (Exception ex)
				{
					Logger.Iceberg.Error(ex);
					return null;
				}
			}

			public static ElementTag ReadFromStreamBinary(List<byte> data)
			{
				if (data == null)
					return null;
				if (data.Count == 0)
					return null;

				try
				{
					using (MemoryStream ms = new MemoryStream())
					{
						ms.Write(data.ToArray(), 0, data.Count);
						ms.Seek(0L, SeekOrigin.Begin);

						using (BinaryReader br = new BinaryReader(ms))
						{
							return ReadBinaryReader(br);
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Iceberg.Error(ex);
					return null;
				}
			}
		}

		private Guid m_id = Guid.NewGuid();
		[NonSerialized]
		private readonly ThreadSafeBool m_running = new ThreadSafeBool(false);
		[NonSerialized]
		private readonly StringBuilder m_execLog = new StringBuilder();
		[NonSerialized]
		protected StrategyContext m_strategy = null;
		[NonSerialized]
		protected bool m_actionsCompleted = false;
		[NonSerialized]
		protected bool m_tradeCompleted = false;
		[NonSerialized]
		protected bool m_signaled = false;
		[NonSerialized]
		protected bool m_fromExecQuickAlert = false;

		public Guid ID { get { return m_id; } set { m_id = value; } }

		private bool m_active = false;
		private int m_intervalMinutes = 1;
		private int? m_intervalSeconds = 60;
		private DateTime m_lastCheck = DateTime.MinValue;

		private string m_name = string.Empty;
		/// <summary>
		/// Gets or sets the name of the item
		/// </summary>
		public string Name {
			get { return m_name; }
			set { m_name = value; }
		}
		/// <summary>
		/// Gets or sets a value indicating if the item is active
		/// </summary>
		public bool Active
		{
			get
			{
				return m_active;
			}
			set
			{
				m_active = value;
				Logger.Iceberg.DebugFormat("Status changed{0}->{1}->{2}",
				                           (m_strategy != null) ? m_strategy.GetSuggestedName() : string.Empty, Name, GetStatus());
			}
		}

		private bool m_editing = false;
		/// <summary>
		/// Gets or sets a value indicating if the item is being edited
		/// </summary>
		public bool Editing { get { return m_editing; } set { m_editing = value; } }

		/// <summary>
		/// Gets a value indicating if the item has executed its actions successfully
		/// </summary>
		public bool ActionsCompleted { get { return m_actionsCompleted; } }
		/// <summary>
		/// Gets a value indicating if the item has executed any trade
		/// </summary>
		public bool TradeCompleted { get { return m_tradeCompleted; } }

		/// <summary>
		/// Gets or sets the presentation minutes used in the GUI
		/// </summary>
		public int IntervalMinutes {
			get { return m_intervalMinutes; }
			set {
				// Setting minutes also overwrites the seconds, so 2 minutes gives 120 seconds;
				// setting IntervalSeconds later changes only the seconds.
				m_intervalMinutes = value;
				m_intervalSeconds = value * 60;
			}
		}

		/// <summary>
		/// Gets or sets the interval in seconds
		/// </summary>
		public int IntervalSeconds {
			// A null seconds value, found in files of version 1, falls back to minutes times 60.
			get { return m_intervalSeconds ?? (m_intervalMinutes * 60); }
			set { m_intervalSeconds = value; }
		}

		private PriceFilters m_filters = new PriceFilters();
		public PriceFilters Filters {
			get { return m_filters; }
			private set { m_filters = value; }
		}

		private List<string> m_filtersErrors = null;
		public List<string> FiltersErrors {
			get { return m_filtersErrors; }
			private set { m_filtersErrors = value; }
		}

		private WorkflowManager m_manager = null;
		/// <summary>
		/// Gets the WorkflowManager instance that manages the execution of tasks in this item
		/// </summary>
		public WorkflowManager Manager {
			get { return m_manager; }
			internal set { m_manager = value; }
		}

		/// <summary>
		/// Gets the StrategyContext specified in WorkflowManager
		/// </summary>
		public StrategyContext Strategy {
			get
			{
				if (Manager == null)
					return m_strategy;
				return Manager.Strategy;
			}
		}

		private IxroLio.Workflow.Diagram.Document m_document = new IxroLio.Workflow.Diagram.Document();
		/// <summary>
		/// Gets or sets the IxroLio.Workflow.Diagram.Document describing the workflow in this item
		/// </summary>
		public IxroLio.Workflow.Diagram.Document Document {
			get { return m_document; }
			private set { m_document = value; }
		}

		/// <summary>
		/// Gets the ItemStatus icon object
		/// </summary>
		public ItemStatus Status { get { return GetStatus(); } }

		[OptionalField(VersionAdded = 2)]
		private AutoOrdersPlaceMode m_ordersPlaceMode;
		/// <summary>
		/// Gets or sets the orders placement mode to use
		/// </summary>
		public AutoOrdersPlaceMode OrdersPlaceMode {
			get { return m_ordersPlaceMode; }
			set { m_ordersPlaceMode = value; }
		}

		/// <summary>
		/// Gets a value indicating when workflow has been executed for the last time
		/// </summary>
		public DateTime LastCheck {
			get { return m_lastCheck; }
		}

		/// <summary>
		/// Gets a value indicating if this workflow has signaled a quick alert
		/// </summary>
		public bool Signaled {
			get {
				return m_signaled;
			}
			internal set { m_signaled = value; }
		}

		/// <summary>
		/// Gets a value indicating if the workflow is being executed as a quick alert
		/// </summary>
		internal bool FromExecQuickAlert {
			get {
				return m_fromExecQuickAlert;
			}
		}

		/// <summary>
		/// Properties exposed through the properties maps
		/// </summary>
		[Serializable]
		public enum Properties
		{
			Name,
			Active,
			Editing,
			IntervalMinutes,
			Wait,
			IntervalSeconds
		}
		/// <summary>
		/// Gets the properties map. Keys are property names
		/// Values are object returning the actual value object for that key
		/// </summary>
		public Dictionary<Properties, Func<object>> PropertiesMap {
			get { return m_propertiesMap; }
		}
		/// <summary>
		/// Gets the properties map. Keys are property names
		/// Values are object returning the actual formatted value for that key
		/// </summary>
		public Dictionary<Properties, Func<string>> FormattedPropertiesMap {
			get { return m_formattedPropertiesMap; }
		}
		[NonSerialized]
		public static List<Properties> NumericProperties = new List<Properties>(new Properties[] {
		                                                                        	Properties.Active,
		                                                                        	Properties.Editing,
		                                                                        	Properties.IntervalMinutes,
		                                                                        	Properties.IntervalSeconds,
		                                                                        	Properties.Wait
		                                                                        });
		[NonSerialized]
		protected Dictionary<Properties, Func<object>> m_propertiesMap = new Dictionary<Properties, Func<object>>();
		[NonSerialized]
		protected Dictionary<Properties, Func<string>> m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();
		protected void InitDynamicProperties() {
			if (m_formattedPropertiesMap == null)
				m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();
			if (m_propertiesMap == null)
				m_propertiesMap = new Dictionary<Properties, Func<object>>();
			// Both maps are filled together, so a filled formatted map means the work is done;
			// this makes repeated calls, such as after deserialization, harmless.
			if (m_formattedPropertiesMap.Count > 0)
				return;
			m_propertiesMap.Add(Properties.Active, () => m_active);
			m_propertiesMap.Add(Properties.Editing, () => Editing);
			m_propertiesMap.Add(Properties.IntervalMinutes, () => m_intervalMinutes);
			m_propertiesMap.Add(Properties.IntervalSeconds, () => IntervalSeconds);
			m_propertiesMap.Add(Properties.Name, () => Name);
			m_propertiesMap.Add(Properties.Wait, () => {
			                    	if (Strategy == null)
			                    		return 1000000;
			                    	return GetWaitTime(Strategy.AnalysisDate);
			                    });
			m_formattedPropertiesMap.Add(Properties.Active, () => m_active ? "Yes" : "No");
			m_formattedPropertiesMap.Add(Properties.Editing, () => Editing ? "Yes" : "No");
			m_formattedPropertiesMap.Add(Properties.IntervalMinutes, () => m_intervalMinutes.ToString());
			m_formattedPropertiesMap.Add(Properties.IntervalSeconds, () => IntervalSeconds.ToString());
			m_formattedPropertiesMap.Add(Properties.Name, () => Name);
			m_formattedPropertiesMap.Add(Properties.Wait, () => {
			                             	if (Strategy == null)
			                             		return string.Empty;
			                             	int w = GetWaitTime(Strategy.AnalysisDate);
			                             	return w.ToString();
			                             });
		}


		private void ProtoBeforeDeserialization() {
			OrdersPlaceMode = default(AutoOrdersPlaceMode);
		}
		[OnDeserializing]
		protected void OnDeserializing(StreamingContext sc) {
			ProtoBeforeDeserialization();
		}
		private void ProtoAfterDeserialization() {
			m_actionsCompleted = false;
			WorkflowItem self = this;
			// After loading, executors and conditions get this item as owner again and the
			// rectangle counters are linked, since owners are not part of the saved data.
			if (Document != null && Document.Elements != null) {
				foreach (BaseElement be in Document.Elements) {
					RectangleNode r = be as RectangleNode;
					if (r != null) {
						WorkflowExecutor we = r.Tag as WorkflowExecutor;
						if (we != null) {
							we.SetOwner(ref self);
							// An active item gets at least one repeat on each executor so it can
							// fire after being loaded.
							if (m_active && we.RepeatCount < 1)
								we.RepeatCount = 1;
							r.WorkflowCounter = we;
						}
					}
					RhomboidNode rn = be as RhomboidNode;
					if (rn != null) {
						WorkflowCondition wc = rn.Tag as WorkflowCondition;
						if (wc != null)
							wc.SetOwner(ref self);
						rn.OnTooltipNeeded += (ss) => {
							if (!(ss is RhomboidNode))
								return string.Empty;
							WorkflowCondition twc = rn.Tag as WorkflowCondition;
							if (twc == null)
								return string.Empty;
							return twc.ToString(true, false);
						};
					}
				}
			}
			m_lastCheck = DateTime.MinValue;
			InitDynamicProperties();
		}
		[OnDeserialized]
		protected void OnDeserialized(StreamingContext sc) {
			ProtoAfterDeserialization();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner"></param>
		public WorkflowItem(ref WorkflowManager owner)
		{
			InitDynamicProperties();
			Manager = owner;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="rhs"></param>
		public WorkflowItem(ref WorkflowItem rhs) {
			if (rhs == null)
				Manager = null;
			else {
				Manager = rhs.Manager;

				m_id = rhs.m_id;
				Name = rhs.Name;
				m_active = rhs.m_active;
				Editing = rhs.Editing;
				m_intervalMinutes = rhs.m_intervalMinutes;
				m_intervalSeconds = rhs.m_intervalSeconds;
				m_lastCheck = rhs.m_lastCheck;
				OrdersPlaceMode = rhs.OrdersPlaceMode;

				if (rhs.Filters != null)
					Filters = new PriceFilters(rhs.Filters);

				if (rhs.Document != null) {
					// Forcing Editing on the source stops Exec and ExecAsQuickAlert from walking
					// its document while its tags are briefly removed; the finally block restores
					// the old value even if copying fails.
					bool oldEditing = rhs.Editing;
					rhs.Editing = true;
					Dictionary<Guid, WorkflowCondition> conditions = new Dictionary<Guid, WorkflowCondition>();
					Dictionary<Guid, WorkflowExecutor> actions = new Dictionary<Guid, WorkflowExecutor>();
					try {

						foreach (BaseElement be in rhs.Document.Elements) {
							if (be.Tag == null)
								continue;
							if (be is RhomboidNode
							    && be.Tag is WorkflowCondition) {
								WorkflowCondition c = be.Tag as WorkflowCondition;
								conditions.Add(be.ID, c);
								// Tags are taken off before the document is saved to bytes, so the
								// copy gets only the shapes; conditions and executors are put back
								// by UID below.
								be.Tag = null;
								continue;
							}
							RectangleNode r = be as RectangleNode;
							if (r != null
							    && be.Tag is WorkflowExecutor) {
								WorkflowExecutor e = be.Tag as WorkflowExecutor;
								actions.Add(be.ID, e);
								be.Tag = null;
								r.WorkflowCounter = e;
							}
						}

						List<byte> data = rhs.Document.SaveToStream();
						Document = IxroLio.Workflow.Diagram.Document.LoadFromStream(data);
						// The source gets its own objects back, while the copy gets new instances
						// from the same maps, so the two items never share a condition or
						// executor.
						SetDocumentTags(ref rhs, rhs.Document, conditions, actions, false);
						WorkflowItem self = this;
						SetDocumentTags(ref self, Document, conditions, actions, true);
					} catch (Exception ex) {
						Logger.Iceberg.Error(ex);
						SetDocumentTags(ref rhs, rhs.Document, conditions, actions, false);
					} finally {
						rhs.Editing = oldEditing;
					}
				}

				StrategyContext sc = rhs.Strategy;
				SetStrategy(ref sc);
			}
			InitDynamicProperties();
		}

		/// <summary>
		/// Constructor used when reading an item from a stream
		/// </summary>
		private WorkflowItem() {
			Manager = null;
			m_id = Guid.NewGuid();
		}
		/// <summary>
		/// Dispose of an instance
		/// </summary>
		/// <param name="disposing">True if is being invoked by Dispose()</param>
		protected virtual void Dispose(bool disposing) {
			if (!disposedValue) {
				if (disposing) {
					if (Document != null) {
						Document.Dispose();
						Document = null;
					}
				}
				Manager = null;
				m_strategy = null;
				disposedValue = true;
			}
		}

		#region IDisposable Support
		private bool disposedValue = false;
		public void Dispose() {
		    Dispose(true);
		}
		#endregion

		/// <summary>
		/// Executes the workflow
		/// </summary>
		/// <returns>True if the item has been executed</returns>
		public virtual bool Exec(DateTime analysisDate) {
			// CompareExchange lets only one run in at a time: a call made while a check is already
			// running on another thread returns false at once instead of waiting, and the finally
			// block always clears the flag.
			if (!m_running.CompareExchange(false, true))
				return false;
			try
			{
				if (Editing)
					return false;
				StrategyContext sc = Strategy;
				if (sc == null)
					return false;
				if (sc.Settings == null)
					return false;
				if (Document == null)
					return false;
				if (!m_active)
					return false;
				// Profit robot strategies skip both the common price filters and the interval
				// wait, so for them every call runs the flowchart and m_lastCheck is never moved.
				if (!sc.Settings.IsProfitRobot) {
					List<string> filtersErrors = null;
					if (!sc.CheckFilters(Filters, ref filtersErrors)) {
						FiltersErrors = filtersErrors;
						return false;
					}
					// The wait is measured against the local clock, not analysisDate, so the
					// interval here follows wall time even when the strategy is replaying an older
					// date.
					DateTime now = DateTime.Now;
					if (GetWaitTime(now) > 0)
						return false;
					// m_lastCheck moves only after the filters pass and the interval has elapsed,
					// so a rejected check does not restart the wait.
					m_lastCheck = now;
				}

				m_actionsCompleted = false;
				m_tradeCompleted = false;

				// Conditions keep their last evaluation until cleared; clearing before the walk
				// keeps results from an earlier run out of this one's log and status.
				ClearConditionsStatus();
				m_execLog.Clear();

				return ExecNode(Document.GetStartNode());
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
				return false;
			}
			finally
			{
				m_running.Value = false;
			}
		}

		/// <summary>
		/// Executes the workflow as if it were a quick alert
		/// </summary>
		/// <returns>True if the item has been executed</returns>
		public virtual bool ExecAsQuickAlert(DateTime analysisDate) {
			if (!m_running.CompareExchange(false, true))
				return false;
			try
			{
				if (Editing)
					return false;
				StrategyContext sc = Strategy;
				if (sc == null)
					return false;
				if (sc.Settings == null)
					return false;
				if (Document == null)
					return false;
				if (!m_active)
					return false;
				// Unlike Exec, the quick alert path measures the interval against analysisDate and
				// applies no price filters, whatever the strategy type.
				if (GetWaitTime(analysisDate) > 0)
					return false;
				m_lastCheck = analysisDate;

				m_actionsCompleted = false;
				m_tradeCompleted = false;
				m_fromExecQuickAlert = true;
				// The log is cleared before each run, so the text logged with a signal holds just
				// the conditions evaluated in this run.
				m_execLog.Clear();
				bool ret = ExecNode(Document.GetStartNode());
				m_fromExecQuickAlert = false;
				// Signaled is set when any executor succeeded during this run and is never cleared
				// here; resetting it is left to whoever reads it.
				if (m_actionsCompleted) {
					m_signaled = true;
					Logger.Iceberg.DebugFormat("Michelangelo:Signal[{0}]:{1}",
					                           sc.GetSuggestedName(), m_execLog.ToString());
				}
				return ret;
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
				return false;
			}
			finally
			{
				m_running.Value = false;
			}
		}

		/// <summary>
		/// Sets the manager for this item
		/// </summary>
		/// <param name="value">WorkflowManager instance</param>
		public virtual void SetManager(ref WorkflowManager value) {
			Manager = value;
			// When a manager is set, the local strategy is dropped because Strategy then reads the
			// manager's; with no manager the local one is kept.
			m_strategy = (value != null) ? null : m_strategy;
		}

		/// <summary>
		/// Sets the strategy for this item
		/// </summary>
		/// <param name="value">StrategyContext instance</param>
		public virtual void SetStrategy(ref StrategyContext value)
		{
			if (Document == null)
				return;
			foreach (BaseElement be in Document.Elements) {
				if (be == null)
					continue;
				WorkflowCondition wc = be.Tag as WorkflowCondition;
				if (wc != null) {
					wc.SetStrategy(ref value);
				}
			}
			// A strategy is kept locally only when it differs from the manager's, so Strategy
			// still returns the manager's when they are the same.
			if (Manager == null
			    || Manager.Strategy != value)
				m_strategy = value;
			else
				m_strategy = null;
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Gets the condition and the action of an item
		/// </summary>
		/// <param name="item">Item to get information on</param>
		/// <param name="condition">Object containing the WorkflowCondition in the item</param>
		/// <param name="action">Object containing the ExecWorkflowTextAndSound in the item</param>
		public static void GetItemElements(WorkflowItem item, out WorkflowCondition condition, out ExecWorkflowTextAndSound action)
		{
			condition = null;
			action = null;
			if (item == null)
				return;
			if (item.Document == null)
				return;

			StartNode startnode = item.Document.GetStartNode() as StartNode;
			if (startnode == null)
				return;

			List<BaseElement> rn = item.Document.Descend(startnode);
			if (rn == null)
				return;
			if (rn.Count != 1)
				return;
			RhomboidNode rhomboid = rn[0] as RhomboidNode;
			if (rhomboid == null)
				return;
			condition = rhomboid.Tag as WorkflowCondition;
			if (condition == null)
				return;

			List<BaseElement> r = item.Document.DescendYes(rhomboid);
			if (r == null)
				return;
			if (r.Count != 1)
				return;
			RectangleNode rectangle = r[0] as RectangleNode;
			if (rectangle == null)
				return;
			action = rectangle.Tag as ExecWorkflowTextAndSound;
		}
		/// <summary>
		/// Gets the time in seconds this item should wait since last execution
		/// </summary>
		/// <param name="analysisDate">Current time</param>
		/// <returns>Number of seconds to wait</returns>
		protected virtual int GetWaitTime(DateTime analysisDate) {
			// Example: with IntervalSeconds 60 and the last check 45.4 seconds ago, the wait is
			// Math.Round(14.6) = 15. A last check in the future gives 0, as does the first call,
			// since m_lastCheck starts at DateTime.MinValue.
			double secondsPast = (analysisDate - m_lastCheck).TotalSeconds;
			if (secondsPast < 0)
				return 0;
			double totalSeconds = IntervalSeconds;
			// An interval below one second, including zero or a negative value, is treated as 10
			// seconds so a bad setting cannot make the item run on every tick.
			if (totalSeconds < 1)
				totalSeconds = 10;
			if (secondsPast > totalSeconds)
				return 0;
			int waitTime = (int)Math.Round(totalSeconds - secondsPast, 0);
			if (waitTime < 0)
				waitTime = 0;
			return waitTime;
		}

		/// <summary>
		/// Recursively executes a node
		/// </summary>
		/// <param name="node">Node to execute</param>
		/// <returns>True if successful</returns>
		protected virtual bool ExecNode(BaseElement node)
		{
			if (node == null)
				return false;
			if (node is EndNode)
				return true;
			List<BaseElement> rn = null;
			// A node with no tag, such as the start node, is only passed through: every child is
			// run and the result is true only if all of them succeed.
			if (node.Tag == null)
			{
				rn = Document.Descend(node);
				if (rn == null)
					return false;
				bool ok = true;
				foreach (BaseElement be in rn)
				{
					if (be == null)
						continue;
					be.TreeSourceElement = node;
					// The &= keeps going after a failure, so every branch still runs; one failing
					// branch only turns the overall result false.
					ok &= ExecNode(be);
				}
				return ok;
			}

			WorkflowItem self = this;
			// The condition result picks the yes or no branch; its debug string goes into the exec
			// log either way so the quick alert log shows failed checks too.
			if (node is RhomboidNode && node.Tag is WorkflowCondition) {
				WorkflowCondition wc = node.Tag as WorkflowCondition;
				if (wc.Owner == null)
					wc.SetOwner(ref self);
				if (wc.Evaluate()) {
					m_execLog.Append(wc.EvaluationDebugString);
					rn = Document.DescendYes(node);
				} else {
					m_execLog.Append(wc.EvaluationDebugString);
					rn = Document.DescendNo(node);
				}
				bool notified = true;
				if (rn != null)
				{
					foreach (BaseElement be in rn)
					{
						if (be == null)
							continue;
						be.TreeSourceElement = node;
						notified &= ExecNode(be);
					}
				}
				return notified;
			}

			// A node that is neither a tagged condition nor a tagged executor ends its branch and
			// counts as success.
			if (!(node is RectangleNode) || !(node.Tag is WorkflowExecutor))
				return true;

			WorkflowExecutor we = node.Tag as WorkflowExecutor;
			if (we.Owner == null)
				we.SetOwner(ref self);
			RectangleNode r = node as RectangleNode;
			if (r != null && r.WorkflowCounter == null)
				r.WorkflowCounter = we;
			// A failing executor stops its branch before m_actionsCompleted is set and before its
			// children run.
			if (!we.Exec())
				return false;

			if (WorkflowExecutorClass.ExecutorsWithTrades.Contains(we.GetType())) {
				m_tradeCompleted = true;
				// Ascending from the executor to the root and pushing each node onto a stack makes
				// the trade log list the path from the top down, each condition with the result it
				// had.
				Stack<BaseElement> qn = new Stack<BaseElement>();
				BaseElement node2 = node;
				while (node2 != null) {
					qn.Push(node2);
					node2 = node2.Ascend();
				}
				StringBuilder log = new StringBuilder();
				StrategyContext strategy = Strategy;
				log.Append((strategy != null) ? strategy.GetSuggestedName() : null)
					.Append("[ACTION]: ")
					.Append(Name)
					.Append(":")
					.AppendLine();
				while (qn.Count > 0)
				{
					BaseElement node3 = qn.Pop();
					if (node3 == null)
						break;
					if (node3 is RhomboidNode) {
						WorkflowCondition wc = node3.Tag as WorkflowCondition;
						if (wc != null) {
							log.Append(wc.Preview)
								.AppendLine()
								.Append("[")
								.Append(wc.EvaluationDebugString)
								.Append("] ")
								.Append(wc.LastEvaluation ? "passed." : "did not pass.")
								.AppendLine();
						}
					} else if (node3 is RectangleNode) {
						WorkflowExecutor wex = node3.Tag as WorkflowExecutor;
						if (wex != null)
							log.AppendLine(wex.ToString());
					}
				}
				Logger.Iceberg.Debug(log.ToString());
			}

			// Set only after an executor succeeds, so the ActionsCompleted status means at least
			// one action ran in the latest check.
			m_actionsCompleted = true;
			rn = Document.Descend(node);
			if (rn == null)
				return false;
			bool oknc = true;
			foreach (BaseElement be in rn)
			{
				if (be == null)
					continue;
				be.TreeSourceElement = node;
				oknc &= ExecNode(be);
			}
			// Redraws the node so its counter shows the new iteration.
			node.Invalidate();
			return oknc;
		}

		/// <summary>
		/// Sets object tags for all the objects in a document
		/// and assigns their owner
		/// </summary>
		/// <param name="owner">Item owning the document</param>
		/// <param name="document">Document to set</param>
		/// <param name="conditions">WorkflowConditions by element id</param>
		/// <param name="actions">WorkflowExecutors by element id</param>
		/// <param name="copy">If true, new instances are assigned to objects rathern then re using the same one</param>
		private static void SetDocumentTags(ref WorkflowItem owner, IxroLio.Workflow.Diagram.Document document, Dictionary<Guid, WorkflowCondition> conditions, Dictionary<Guid, WorkflowExecutor> actions, bool copy)
		{
			if (document == null)
				return;
			if (conditions == null)
				return;
			if (actions == null)
				return;

			foreach (BaseElement be in document.Elements)
			{
				// Elements are matched by UID, which the document copy keeps; a UID found in the
				// wrong map or on the wrong node type is skipped.
				if (conditions.ContainsKey(be.ID) && be is RhomboidNode)
				{
					WorkflowCondition c;
					if (conditions.TryGetValue(be.ID, out c))
					{
						be.Tag = (copy) ? new WorkflowCondition(ref c) : c;
						WorkflowCondition ce = be.Tag as WorkflowCondition;
						if (ce != null)
							ce.SetOwner(ref owner);
					}
					continue;
				}

				if (!actions.ContainsKey(be.ID) || !(be is RectangleNode))
					continue;
				WorkflowExecutor e;
				if (!actions.TryGetValue(be.ID, out e))
					continue;
				be.Tag = (copy) ? WorkflowExecutor.CreateExecutorCopy(ref e) : e;

				RectangleNode r = be as RectangleNode;
				if (r != null)
				{
					IWorkflowIterationCounter iwc = be.Tag as IWorkflowIterationCounter;
					if (iwc != null)
						r.WorkflowCounter = iwc;
				}
				WorkflowExecutor ex = be.Tag as WorkflowExecutor;
				if (ex != null)
					ex.SetOwner(ref owner);
			}
		}

		/// <summary>
		/// Gets the Status of the item
		/// </summary>
		/// <returns>ItemStatus representing the item status</returns>
		private ItemStatus GetStatus()
		{
			if (m_actionsCompleted)
				return ItemStatus.ActionsCompleted;
			if (Editing)
				return ItemStatus.Editing;
			if (m_active)
				return ItemStatus.Active;
			return ItemStatus.Inactive;
		}

		#region Serialization support
		[Serializable]
		public enum ItemStatus
		{
			Inactive,
			Active,
			Editing,
			ActionsCompleted
		}

		/// <summary>
		/// Clears the evaluated status of all WorkflowConditions in a document
		/// </summary>
		private void ClearConditionsStatus() {
			if (Document == null)
				return;
			if (Document.Elements == null)
				return;
			foreach (BaseElement be in Document.Elements) {
				if (!(be is RhomboidNode))
					continue;
				WorkflowCondition wc = be.Tag as WorkflowCondition;
				if (wc == null)
					continue;
				wc.ClearEvaluated();
			}
		}

		/// <summary>
		/// Objects tagging callback during serialization
		/// </summary>
		/// <param name="tag">Object containing the tag</param>
		/// <returns>Object representing the tag (List of bytes)</returns>
		public static List<byte> OnSerializeTag(object tag)
		{
			ElementTag et = new ElementTag(tag);
			return (et != null) ? et.SaveToStreamBinary() : null;
		}

		/// <summary>
		/// Objects tagging callback during deserialization
		/// </summary>
		/// <param name="data">Object representing the tag (List of bytes)</param>
		/// <returns>Object containing the tag</returns>
		public static object OnDeserializeTag(List<byte> data)
		{
			if (data == null)
				return null;
			if (data.Count < 1)
				return null;

			ElementTag et = ElementTag.ReadFromStreamBinary(data);
			if (et == null)
				return null;

			return et.Tag;
		}
		#endregion

		#region Binary save and load
		private const int MAGIC_NUMBER = 755848201;
		private const int BINARYWRITER_VERSION = 3;

		internal void SaveBinaryWriter(BinaryWriter bw) {
			if (bw == null)
				return;
			MemoryStream ms = new MemoryStream();
			try {
				using (BinaryWriter ew = new BinaryWriter(ms)) {

					ew.Write(MAGIC_NUMBER);
					ew.Write(BINARYWRITER_VERSION);

					// A null name is saved as empty because BinaryWriter.Write(string) throws on
					// null.
					if (string.IsNullOrEmpty(Name))
						Name = string.Empty;
					ew.Write(m_id.ToByteArray());	//16 bytes
					ew.Write(Name);
					ew.Write(m_active);
					ew.Write(Editing);
					ew.Write(m_intervalMinutes);
					ew.Write(m_lastCheck.Ticks);
					ew.Write((int)OrdersPlaceMode);
					IxroLio.Workflow.Diagram.SerializationSupport.Write(ew, Document);

					// A presence flag comes before the seconds so that null survives a save and
					// load.
					ew.Write(m_intervalSeconds.HasValue);
					if (m_intervalSeconds.HasValue)
						ew.Write(m_intervalSeconds.Value);
					galdaLio.Serialization.SerializationSupport.Write(ew, Filters);

					LoadSave.Write(bw, ms);
				}
			} finally {
				if (ms != null)
					ms.Dispose();
			}
		}

		/// <summary>
		/// Reads this object from a stream opened in binary mode past the signature
		/// </summary>
		/// <param name="br">BinaryReader instance specifying where to read data from</param>
		internal static WorkflowItem ReadBinaryReader(BinaryReader br) {
			if (br == null)
				return null;

			MemoryStream ms = new MemoryStream();
			try {
				LoadSave.Read(br, ms);
				ms.Seek(0L, SeekOrigin.Begin);

				using (BinaryReader er = new BinaryReader(ms)) {
					if (er.ReadInt32() != MAGIC_NUMBER)
						return null;
					int version = er.ReadInt32();
					// The parameterless constructor does not build the property maps;
					// ProtoAfterDeserialization below does that.
					WorkflowItem wi = new WorkflowItem{
						m_id = new Guid(er.ReadBytes(16)),	//16 bytes
						Name = er.ReadString(),
						m_active = er.ReadBoolean(),
						Editing = er.ReadBoolean(),
						m_intervalMinutes = er.ReadInt32(),
						m_lastCheck = new DateTime(er.ReadInt64()),
						OrdersPlaceMode = (AutoOrdersPlaceMode)er.ReadInt32(),
						Document = IxroLio.Workflow.Diagram.SerializationSupport.ReadDocument(er)
					};

					// Version 1 files end after the document, and version 2 adds seconds but not
					// filters; older files keep the default seconds and filters.
					if (version > 1) {
						if (er.ReadBoolean())
							wi.m_intervalSeconds = er.ReadInt32();
						else
							wi.m_intervalSeconds = null;
					}
					if (version > 2)
						wi.Filters = galdaLio.Serialization.SerializationSupport.ReadPriceFilters(er);
					// Runs the same restore as after serialization, so a loaded item starts with
					// no actions completed and no last check.
					wi.ProtoAfterDeserialization();

					return wi;
				}
			} finally {
				if (ms != null)
					ms.Dispose();
			}
		}


		/// <summary>
		/// Saves this object to a file specified by its name
		/// </summary>
		/// <param name="fileName">The file name to write data to</param>
		/// <returns>True if the data has been saved successfully</returns>
		public bool SaveToFileBinary(string fileName) {
			try {

				using (FileStream fs = new FileStream(fileName, FileMode.Create)) {
					using (BinaryWriter ew = new BinaryWriter(fs)) {
						SaveBinaryWriter(ew);
					}
				}

				return true;
			} catch (Exception ex) {
				Logger.Iceberg.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Loads a WorkflowItem instance from a file
		/// </summary>
		/// <param name="fileName">The file name to read data from</param>
		/// <returns>New WorkflowItem instance</returns>
		public static WorkflowItem ReadFromFileBinary(string fileName) {
			// Only the empty string is refused here; a null name or a missing file fails in
			// FileStream and is logged, and null is returned.
			if (fileName == string.Empty)
				return null;
			try {

				// FileShare.ReadWrite lets the file be read while another process has it open for
				// writing.
				using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
					using (BinaryReader br = new BinaryReader(fs)) {
						return ReadBinaryReader(br);
					}
				}

			} catch (Exception ex) {
				Logger.Iceberg.Error(ex);
				return null;
			}
		}

		#endregion
	}
}
