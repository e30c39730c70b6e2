/*
 * Holds two concurrent dictionaries of workflow items keyed by Guid, regular items and quick
 * alerts, and binds every item to this manager and its StrategyContext. CheckAll runs the regular
 * items, and ExecQuickAlerts runs the quick alerts, each behind its own set of gates. CheckAll
 * raises OnWorkflowTrade when any item reports a completed trade. State is saved either through
 * formatter callbacks or a custom binary layout framed by a magic number, a version and a trailing
 * CRC. Both load paths finish in ProtoAfterDeserialization, which can switch the manager off and
 * raises the earliest date accepted for analysis.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.IO;

using galdaLio;
using galdaLio.Strategies;

using calneVo;
using zalneBex;
using beeUI;

using IxroLio.UI;

namespace IxroLio.Workflow
{
	public class WorkflowManager : IDisposable
	{
		// Use a private variable to keep track
		// of the validity of the objects directly
		// contained in this class
		[NonSerialized]
		private DateTime m_minValidDateTime = QuickUI.DefaultDateTime;

		/// <summary>
		///  Keep a list of all supported items (Events, Conditions and Executors)
		/// </summary>
		private ConcurrentDictionary<Guid, WorkflowItem> m_itemsList = new ConcurrentDictionary<Guid, WorkflowItem>();
		/// <summary>
		/// With formatter deserialization, a stream written before this field existed leaves it
		/// null; ProtoAfterDeserialization then replaces it with an empty dictionary.
		/// </summary>
		[OptionalField(VersionAdded = 3)]
		private ConcurrentDictionary<Guid, WorkflowItem> m_quickAlerts = new ConcurrentDictionary<Guid, WorkflowItem>();

		// It must be set through the constructor
		private StrategyContext m_strategy;

		/// <summary>
		/// OnDeserializing forces this to false first, so a stream without the field loads
		/// disabled.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private bool m_enabled = false;

		// Contains the average execution time of QuickAlerts
		[NonSerialized]
		private long m_avgQATime = 0;

		// Let the auto-site orders
		private bool m_autoOrders = false;

		/// <summary>
		/// Set when a restored manager was enabled but was switched off because planning restore is
		/// turned off; SetStrategy logs when this is true and the manager is still disabled.
		/// </summary>
		[NonSerialized]
		private bool m_wasEnabled = false;

		private bool disposedValue;

		public StrategyContext Strategy
		{
			get { return m_strategy; }
			set
			{
				SetStrategy(ref value);
			}
		}

		/// <summary>
		/// Stores the strategy and pushes it to each non-null item in both lists. Each list has its
		/// own empty catch, so an item that throws stops only the remaining items of that list.
		/// </summary>
		private void SetStrategy(ref StrategyContext value)
		{
			m_strategy = value;
			
			if (m_itemsList != null)
			{
				try
				{
					foreach (KeyValuePair<Guid, WorkflowItem> kvp in m_itemsList)
					{
						if (kvp.Value == null)
							continue;
						kvp.Value.SetStrategy(ref value);
					}
				}
				catch { }
			}
			
			if (m_quickAlerts != null)
			{
				try
				{
					foreach (KeyValuePair<Guid, WorkflowItem> kvp in m_quickAlerts)
					{
						if (kvp.Value == null)
							continue;
						kvp.Value.SetStrategy(ref value);
					}
				}
				catch { }
			}

			// Logs only; nothing here re-enables the manager.
			if (WasEnabled == true && m_enabled == false && m_strategy != null)
			{
				Logger.Iceberg.InfoFormat("Strategy {0} activated because the user changed the schedule.", m_strategy.Name);
			}
		}

		public ConcurrentDictionary<Guid, WorkflowItem> Items
		{
			get { return m_itemsList; }
			private set { m_itemsList = value; }
		}

		public ConcurrentDictionary<Guid, WorkflowItem> QuickAlerts
		{
			get { return m_quickAlerts; }
			private set { m_quickAlerts = value; }
		}

		public bool AutoOrders
		{
			get { return m_autoOrders; }
			set { m_autoOrders = value; }
		}

		public bool Enabled
		{
			get { return m_enabled; }
			set {
				m_enabled = value;
				Logger.Iceberg.DebugFormat("Strategy {0} {1}", m_strategy != null ? m_strategy.Name : String.Empty, value == true ? "activated" : "deactivated");
			}
		}

		public bool WasEnabled
		{
			get { return m_wasEnabled; }
			private set { m_wasEnabled = value; }
		}

		public bool HasSignaledQuickAlerts
		{
			get
			{
				if (m_quickAlerts == null)
					return false;

				return m_quickAlerts.Any(kvp => kvp.Value.Signaled);
			}
		}

		/// <summary>
		/// Subscribers are kept out of the serialized graph, so a deserialized manager starts with
		/// no handlers.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler<EventArgs> OnWorkflowTrade;

		private void FireOnWorkflowTrade()
		{
			// Copying to a local makes the null check and the call use the same delegate even if a
			// handler unsubscribes in between.
			EventHandler<EventArgs> del = OnWorkflowTrade;
			if (del != null)
				del(this, EventArgs.Empty);
		}
		
		private void ProtoBeforeDeserialization()
		{
			m_enabled = false;
			WasEnabled = false;
		}

		[OnDeserializing]
		private void OnDeserializing(StreamingContext sc)
		{
			ProtoBeforeDeserialization();
		}

		// This is the place where you can restore objects
		private void ProtoAfterDeserialization()
		{
			// A formatter can leave the dictionaries null because field initializers do not run
			// during deserialization, so they are recreated before any other step uses them.
			if (m_itemsList == null)
				m_itemsList = new ConcurrentDictionary<Guid, WorkflowItem>();
			if (m_quickAlerts == null)
				m_quickAlerts = new ConcurrentDictionary<Guid, WorkflowItem>();

			bool enabled = m_enabled;

			// Example: a stream saved with enabled true and RestorePlanning false ends with
			// WasEnabled true, m_enabled false and the strategy marked inactive. With
			// RestorePlanning true it stays enabled and the next line logs it.
			if (enabled == true && beeSettings.Iceberg.Strategy.RestorePlanning == false)
			{
				WasEnabled = true;
				m_enabled = false;
				m_strategy?.UpdateIsActive(false);
			}

			if (m_enabled == true)
			{
				Logger.Iceberg.InfoFormat("Strategy {0} activated because the PersistenceManager automatically restored the Enabled property", m_strategy != null ? m_strategy.Name : String.Empty);
			}

			// CheckAll and ExecQuickAlerts ignore any analysis date earlier than one day after
			// QuickUI.DefaultDateTime once the manager is loaded.
			m_minValidDateTime = QuickUI.DefaultDateTime.AddDays(1);

			if (m_itemsList != null)
			{
				try
				{
					// Items are rebound over a plain snapshot rather than the live dictionary.
					var auxCopyList = new Dictionary<Guid, WorkflowItem>(m_itemsList);
					foreach (KeyValuePair<Guid, WorkflowItem> kvp in auxCopyList)
					{
						if (kvp.Value == null)
							continue;
						kvp.Value.SetStrategy(ref m_strategy);
					}
				}
				catch { }
			}

			if (m_quickAlerts != null)
			{
				try
				{
					var auxCopyList = new Dictionary<Guid, WorkflowItem>(m_quickAlerts);
					foreach (KeyValuePair<Guid, WorkflowItem> kvp in auxCopyList)
					{
						if (kvp.Value == null)
							continue;
						kvp.Value.SetStrategy(ref m_strategy);
					}
				}
				catch { }
			}
		}

		[OnDeserialized]
		private void OnDeserialized(StreamingContext sc)
		{
			ProtoAfterDeserialization();
		}

		public WorkflowManager(ref StrategyContext owner)
		{
			m_strategy = owner;
		}
        /// <summary>
        /// Used only by ReadBinaryReader; the field initializers still create both empty
        /// dictionaries.
        /// </summary>
        private WorkflowManager()
        {
        }

		// Load all the supported workflow items
		static WorkflowManager()
		{
			// Register the function for reading a WorkflowCondition in binary format
			WorkflowSerializable.AddReaderDelegate(WorkflowCondition.ReadBinaryReader);
			// Both readers are registered in the static constructor, so they are in place before
			// any WorkflowManager member, ReadBinaryReader included, runs.
			WorkflowSerializable.AddReaderDelegate(WorkflowExecutor.ReadBinaryReader);
		}

		/// <summary>
		/// Works only on the first call. Disposing items happens only when disposing is true;
		/// afterwards Items, QuickAlerts and Strategy are null, so CheckAll and ExecQuickAlerts
		/// return at their first gate.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					Clear();
				}

				m_strategy = null;
				Items = null;
				QuickAlerts = null;
				disposedValue = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}

		// Remove all workflow items from this manager
		public void Clear()
		{
			// Each non-null item is disposed before the dictionary is emptied.
			if (m_itemsList != null)
			{
				foreach (KeyValuePair<Guid, WorkflowItem> kvp in m_itemsList)
				{
					if (kvp.Value == null)
						continue;
					kvp.Value.Dispose();
				}
				m_itemsList.Clear();
			}
			if (m_quickAlerts != null)
			{
				foreach (KeyValuePair<Guid, WorkflowItem> kvp in m_quickAlerts)
				{
					if (kvp.Value == null)
						continue;
					kvp.Value.Dispose();
				}
				m_quickAlerts.Clear();
			}
		}

		public WorkflowItem GetItemByName(string name)
		{
			// Scans a snapshot and returns the first item whose name matches exactly and
			// case-sensitively. Enumeration order is not defined, so with duplicate names any one
			// of them may come back.
			var auxCopyList = new Dictionary<Guid, WorkflowItem>(m_itemsList);
			foreach (KeyValuePair<Guid, WorkflowItem> kvp in auxCopyList)
			{
				if (kvp.Value == null)
					continue;

				if (kvp.Value.Name != name)
					continue;

				return kvp.Value;
			}
			return null;
		}

		public WorkflowItem GetItemByID(Guid id)
		{
			WorkflowItem item;
			if (m_itemsList.TryGetValue(id, out item) == true)
				return item;
			return null;
		}

		// This function will all Exec for all WorkflowItems
		public void CheckAll(DateTime analysisDate)
		{
			// The whole pass sits in an empty catch, so an exception from one item's Exec skips
			// the remaining items and the trade event for that pass.
			try
			{
				if (m_strategy == null)
					return;

				if (Strategy.MainUnderlying == null)
					return;

				if (m_enabled == false)
					return;

				if (analysisDate < m_minValidDateTime)
					return;

				if (Items == null)
					return;

				bool auxCompleted = false;
				var auxCopyList = new Dictionary<Guid, WorkflowItem>(m_itemsList);
				foreach (KeyValuePair<Guid, WorkflowItem> kvp in auxCopyList)
				{
					if (kvp.Value == null)
						continue;

					kvp.Value.Exec(analysisDate);

					// OR-accumulation means a single item reporting TradeCompleted fires the event
					// once for the whole pass.
					auxCompleted |= kvp.Value.TradeCompleted;
				}

				if (auxCompleted == true)
					FireOnWorkflowTrade();
			}
			catch { }
		}

		/// <summary>
		/// Adopts the caller's dictionary itself as Items after binding each non-null item to this
		/// manager and strategy. The previous items are replaced without being disposed, and quick
		/// alerts are left untouched.
		/// </summary>
		public void LoadItems(ConcurrentDictionary<Guid, WorkflowItem> list)
		{
			if (list == null)
				return;

			// SetManager takes a ref parameter, and this cannot be passed by ref in a class, so a
			// local is used.
			var auxManager = this;

			foreach (KeyValuePair<Guid, WorkflowItem> kvp in list)
			{
				if (kvp.Value == null)
					continue;


				kvp.Value.SetManager(ref auxManager);
				kvp.Value.SetStrategy(ref m_strategy);
			}

			Items = list;
		}

		// Executes all QA from the alternative list only
		public void ExecQuickAlerts(DateTime analysisDate)
		{
			try
			{
				if (m_strategy == null)
					return;

				if (Strategy.MainUnderlying == null)
					return;

				if (QuickAlerts == null)
					return;

				if (Strategy.QuickAlertsEnabled == false)
					return;

				// While the strategy is active, quick alerts run only if intraday quick alerts are
				// enabled in its settings.
				if (Strategy.Settings.IntradayQuickAlertsEnabled == false && Strategy.IsActive == true)
					return;

				if (analysisDate < m_minValidDateTime)
					return;

				Stopwatch sw = new Stopwatch();

				var auxCopyList = new Dictionary<Guid, WorkflowItem>(m_quickAlerts);
				foreach (KeyValuePair<Guid, WorkflowItem> kvp in auxCopyList)
				{
					if (kvp.Value == null)
						continue;

					sw.Restart();
					kvp.Value.ExecAsQuickAlert(analysisDate);
					sw.Stop();

					// After each alert, the running value is recomputed by XAverage from its
					// previous value and the elapsed milliseconds with 50, then rounded to whole
					// milliseconds.
					m_avgQATime = (long)Math.Round(((double)m_avgQATime).XAverage(sw.ElapsedMilliseconds, 50));
				}
			}
			catch { }
		}

		#region Serialization

		// ATENTION: Don't change the binary format to encode data
		// The real x86 architecture is Little Endian, so make allocations based
		// on that architecture.

		private const Int32 MAGIC_NUMBER = 753968364;
		/// <summary>
		/// Version 2 adds the trailing CRC; the reader expects it for any version above 1.
		/// </summary>
		private const Int32 BINARYWRITER_VERSION = 2;

		/// <summary>
		/// Save to BinaryWriter (the actual IxroLio file format)
		/// </summary>
		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			// A null writer writes nothing.
			if (bw == null)
				return;

			// The layout is built in memory so the CRC can cover all of it. It is: Int32 magic,
			// Int32 version, bool AutoOrders, bool Enabled, then an Int32 count followed by a
			// 16-byte key and an item for each entry, the same for quick alerts, and finally an
			// Int32 CRC of everything before it.
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter cw = new BinaryWriter(ms))
			{
				// Write the magic number
				cw.Write(MAGIC_NUMBER);

				// Writes the version for backward compatibility.
				cw.Write(BINARYWRITER_VERSION);

				cw.Write(m_autoOrders);

				cw.Write(m_enabled);

				int itemsCount = (Items == null ? 0 : Items.Count);
				cw.Write(itemsCount);
				if (itemsCount > 0)
				{
					foreach (var item in Items)
					{
						cw.Write(item.Key.ToByteArray());
						SerializationSupport.Write(cw, item.Value);
					}
				}

				int quickAlertCount = (QuickAlerts == null ? 0 : QuickAlerts.Count);
				cw.Write(quickAlertCount);
				if (quickAlertCount > 0)
				{
					foreach (var item in QuickAlerts)
					{
						cw.Write(item.Key.ToByteArray());
						SerializationSupport.Write(cw, item.Value);
					}
				}

				// Write the CRC
				int crc = Crc32.Compute(ms.ToArray());
				cw.Write(crc);

				// Save to disk
				LoadSave.Write(bw, ms);
			}
		}

		/// <summary>
		/// Read from BinaryReader (the actual IxroLio file format)
		/// </summary>
		internal static WorkflowManager ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
				return null;

			using (MemoryStream ms = new MemoryStream())
			{
				LoadSave.Read(br, ms);

				return ReadBinaryReader(ms);
			}
		}
		/// <summary>
		/// Rewinds first, so the caller's stream position does not matter; a wrong magic number
		/// yields null.
		/// </summary>
		internal static WorkflowManager ReadBinaryReader(MemoryStream ms)
		{
			if (ms == null)
				return null;

			ms.Seek(0, SeekOrigin.Begin);

			using (BinaryReader br = new BinaryReader(ms))
			{
				// We can read a wrong file.
				if (br.ReadInt32() != MAGIC_NUMBER)
					return null;

				// Get the version number of our own BinaryWriter format
				Int16 version = (short)br.ReadInt32();

				WorkflowManager workflowManager = new WorkflowManager()
				{
					AutoOrders = br.ReadBoolean(),
					m_enabled = br.ReadBoolean()
				};

                int totalItems = br.ReadInt32();
				for (int i = 0; i < totalItems; i++)
                {
					// The stored key is skipped; the item's own ID becomes the key, and a later
					// item with the same ID replaces an earlier one.
					br.ReadBytes(16);
					WorkflowItem item = SerializationSupport.ReadWorkflowItem(br);

					// A null item still uses up one of the counted entries.
					if (item == null)
						continue;

					item.Manager = workflowManager;

					workflowManager.Items.AddOrUpdate(item.ID, item, (olk, oldv) => { return item; });
                }

				int totalQuickAlerts = br.ReadInt32();
				for (int i = 0; i < totalQuickAlerts; i++)
				{
					br.ReadBytes(16);
					WorkflowItem item = SerializationSupport.ReadWorkflowItem(br);

					if (item == null)
						continue;

					item.Manager = workflowManager;

					workflowManager.QuickAlerts.AddOrUpdate(item.ID, item, (olk, oldv) => { return item; });
				}

				// The CRC is present only from version 2
				if (version > 1)
				{
					// The CRC is computed over every byte of the stream except the last four.
					// Example: with a 100-byte stream, bytes 0 to 95 are hashed and compared with
					// the Int32 at 96 to 99. On a mismatch the half-built manager is disposed, its
					// items with it.
					byte[] arr = ms.ToArray();
					int calculatedCrc = Crc32.Compute(arr, 0, arr.Length - 4);
					int foundCrc = br.ReadInt32();
					if (calculatedCrc != foundCrc)
					{
						Logger.Iceberg.ErrorFormat("Fail to read WorkflowManager. Invalid CRCs {0:X} vs {1:X}", calculatedCrc.ToString("X"), foundCrc.ToString("X"));
						workflowManager.Dispose();
						return null;
					}
				}

				// The same post-load step as the formatter path. The strategy is still null here,
				// so items stay unbound until Strategy is set.
				workflowManager.ProtoAfterDeserialization();

				return workflowManager;
			}
		}

		// Array of bytes for serialized WorkflowManager
		internal List<byte> GetBinaryData()
		{
			// Returns what SaveBinaryWriter passes through LoadSave.Write; any exception gives
			// null.
			try
			{
				using (MemoryStream ms = new MemoryStream())
				using (BinaryWriter bw = new BinaryWriter(ms))
				{
					SaveBinaryWriter(bw);

					return new List<byte>(ms.ToArray());
				}
			}
			catch { return null; }
		}
		// The exception of the last failed CreateFromBinaryData.
		internal static Exception LastError { get; private set; }

		/// <summary>
		/// Null or empty input, and a wrong magic number or CRC, return null without touching
		/// LastError. LastError is set only when an exception is thrown and is never cleared, so it
		/// keeps the most recent failure.
		/// </summary>
		internal static WorkflowManager CreateFromBinaryData(List<byte> data)
		{
			if (data == null)
				return null;

			if (data.Count < 1)
				return null;

			WorkflowManager ci = null;

			try
			{
				using (MemoryStream ms = new MemoryStream())
				{
					ms.Write(data.ToArray(), 0, data.Count);
					ms.Seek(0, SeekOrigin.Begin);

					// Now with the correct WorkflowManager class data
					using (BinaryReader br = new BinaryReader(ms))
						ci = ReadBinaryReader(br);
				}
			}
			catch (Exception ex)
			{
				LastError = ex;
				ci = null;
			}

			return ci;
		}
		#endregion
	}
}
