/*
 * ValueItem holds a named double with its previous value, a last-change timestamp and a change
 * event, and guards every field access with a lock on the instance. Assigning through Value or
 * SetValueNoAutoUpdate moves the current value into m_prevValue and, when the item is enabled and
 * alerts are on, calls the handlers with the new and old values. Items with a non-empty id are
 * kept in the static instances dictionary: SetID adds or moves the entry and Dispose removes it.
 * SaveBinaryWriter and ReadBinaryReader round-trip the fields, and on read an id already in the
 * registry returns that existing item instead of a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.IO;
using System.Collections.Concurrent;
using System.Threading;
using calneVo;

namespace veltaNix
{
    [Serializable]
    public partial class ValueItem : IDisposable
    {
        /// <summary>
        /// Handlers receive the new value first and the previous value second.
        /// </summary>
        public delegate void OnValueChangedDelegate(double a_newValue, double a_oldValue);
        /// <summary>
        /// Written first in every saved block; ReadBinaryReader returns null when the first Int32
        /// it reads differs.
        /// </summary>
        private const int MAGIC_NUMBER = 23021548;
        /// <summary>
        /// Written right after the magic number; the reader reads this Int32 and discards it.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;
        /// <summary>
        /// store all ValueItem instances
        /// </summary>
        internal static ConcurrentDictionary<Guid, ValueItem> instances = new ConcurrentDictionary<Guid, ValueItem>();

        /// <summary>
        /// Add and remove swap the handler chain without a lock: each reads the current chain,
        /// builds a combined or reduced one, and CompareExchange stores it only if the field still
        /// holds what was read, otherwise the loop retries with the newer chain.
        /// </summary>
        public event OnValueChangedDelegate OnValueChanged
        {
            add
            {
                OnValueChangedDelegate p;
                OnValueChangedDelegate c;
                OnValueChangedDelegate n;
                do
                {
                    p = m_valueChanged;
                    c = (OnValueChangedDelegate)Delegate.Combine(p, value);
                    n = Interlocked.CompareExchange(ref m_valueChanged, c, p);
                } while (!ReferenceEquals(n, p));
            }
            remove
            {
                OnValueChangedDelegate p;
                OnValueChangedDelegate c;
                OnValueChangedDelegate n;
                do
                {
                    p = m_valueChanged;
                    c = (OnValueChangedDelegate)Delegate.Remove(p, value);
                    n = Interlocked.CompareExchange(ref m_valueChanged, c, p);
                } while (!ReferenceEquals(n, p));
            }
        }
        /// <summary>
        /// Handlers are not written by the formatter, so a deserialized item starts with no
        /// subscribers.
        /// </summary>
        [NonSerialized]
        private OnValueChangedDelegate m_valueChanged;

        public double Value
        {
            get
            {
                lock (this)
                {
                    return m_value;
                }
            }
            set
            {
                lock (this)
                {
                    if (m_enabled == true)
                    {
                        // Skips only a zero difference, since double.Epsilon is the smallest
                        // positive double; setting 5.0 on an item holding 5.0 returns with no
                        // event, while 6.0 makes prev 5.0, value 6.0 and raises (6.0, 5.0). A NaN
                        // difference is not below Epsilon, so it counts as a change.
                        if (Math.Abs(m_value - value) < double.Epsilon) { return; }
                        m_prevValue = m_value;
                        m_value = value;
                        if (m_autoSetLastTick == true) { m_lastTick = DateTime.Now; }
                        if (m_alertsEnabled == true)
                        {
                            OnValueChangedDelegate e = m_valueChanged;
                            // Handlers run while this instance's lock is held.
                            if (e != null) { e(m_value, m_prevValue); }
                        }
                    }
                    else
                    {
                        // A disabled item stores the value and shifts the old one even when they
                        // are equal, and never updates the tick or raises the event.
                        m_prevValue = m_value;
                        m_value = value;
                    }
                }
            }
        }
        protected double m_value;
        protected double m_prevValue;
        public string Name
        {
            get {
                lock (this)
                {
                    return m_name;
                }
            }
            set
            {
                lock (this)
                {
                    m_name = value;
                }
            }
        }
        /// <summary>
        /// When true, each effective change through Value stamps m_lastTick with DateTime.Now.
        /// </summary>
        protected bool m_autoSetLastTick = true;
        protected string m_name = string.Empty;
        /// <summary>
        /// Optional fields let older serialized streams that lack them still load; OnDeserializing
        /// sets their defaults first.
        /// </summary>
        [OptionalField(VersionAdded=2)]
        protected DateTime m_lastTick = DateTime.MinValue;
        [OptionalField(VersionAdded=3)]
        protected bool m_alertsEnabled = true;
        /// <summary>
        /// Not serialized, so a deserialized item is enabled again through OnDeserializing.
        /// </summary>
        [NonSerialized]
        protected bool m_enabled = true;
        /// <summary>
        /// Guid.Empty means the item is not in the instances registry.
        /// </summary>
        [OptionalField(VersionAdded=4)]
        protected Guid m_id = Guid.Empty;

        public DateTime LastTick
        {
            get {
                lock(this)
                {
                    return m_lastTick;
                }
            }
            set {
                lock (this)
                {
                    m_lastTick = value;
                }
            }
        }

        public bool AutoSetLastTick
        {
            get {
                lock (this)
                {
                    return m_autoSetLastTick;
                }
            }
            set {
                lock (this)
                {
                    m_autoSetLastTick = value;
                }
            }
        }

        public bool AlertsEnabled
        {
            get {
                lock(this)
                {
                    return m_alertsEnabled;
                }
            }
            set {
                lock (this)
                {
                    m_alertsEnabled = value;
                }
            }
        }

        public bool Enabled
        {
            get
            {
                lock (this)
                {
                    return m_enabled;
                }
            }
            set
            {
                lock (this)
                {
                    m_enabled = value;
                }
            }
        }

        /// <summary>
        /// Setting the id goes through SetID so the registry stays in step with m_id.
        /// </summary>
        public Guid ID { get { lock(this) { return m_id; }} internal set { SetID(value); } }

        #region default/initializers/copy
        public ValueItem() { m_value = 0; m_prevValue = 0; m_name = string.Empty; }
        public ValueItem(string name) { m_value = 0; m_prevValue = 0; m_name = name; }
        /// <summary>
        /// Passing false also turns off automatic ticks and alerts, not just the enabled flag.
        /// </summary>
        public ValueItem(string name, bool enable) { m_value = 0; m_prevValue = 0; m_name = name; m_enabled = enable; m_autoSetLastTick = enable; m_alertsEnabled = enable; }
        /// <summary>
        /// Copies value, previous value, name, tick and auto-tick; the id stays empty, so the copy
        /// is not registered, enabled and alerts keep their defaults, and no handlers are copied. A
        /// null source leaves all defaults.
        /// </summary>
        public ValueItem(ValueItem rhs)
        {
            if (rhs != null)
            {
                m_autoSetLastTick = rhs.m_autoSetLastTick;
                m_value = rhs.m_value;
                m_prevValue = rhs.m_prevValue;
                m_name = rhs.m_name;
                m_lastTick = rhs.m_lastTick;
            }
        }
        #endregion default/initializers/copy

        #region deserialization
        /// <summary>
        /// The fresh id is assigned directly rather than through SetID, so it does not enter the
        /// instances registry here; a stream that holds m_id overwrites it.
        /// </summary>
        void ProtoBeforeDeserialization()
        {
            m_lastTick = DateTime.MinValue;
            m_alertsEnabled = true;
            m_enabled = true;
            m_id = Guid.NewGuid();
        }

        [OnDeserializing()]
        void OnDeserializing(StreamingContext sc)
        {
            ProtoBeforeDeserialization();
        }

        /// <summary>
        /// Nothing runs after deserialization.
        /// </summary>
        [OnDeserialized()]
        void OnDeserialized(StreamingContext sc)
        {
        }
        #endregion deserialization

        #region Dispose
        private bool disposedValue = false; // To detect redundant calls
        /// <summary>
        /// disposedValue makes repeated calls do nothing; the first call drops the registry entry
        /// under the current id.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (m_id != Guid.Empty)
                {
                    ValueItem previousvalue;
                    instances.TryRemove(m_id, out previousvalue);
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion Dispose

        #region helpers
        /// <summary>
        /// Same rules as the Value setter, except that m_lastTick is never touched, whatever
        /// AutoSetLastTick says.
        /// </summary>
        public void SetValueNoAutoUpdate(double value)
        {
            lock (this)
            {
                if (m_enabled == true)
                {
                    if (Math.Abs(m_value - value) < double.Epsilon) { return; }
                    m_prevValue = m_value;
                    m_value = value;
                    if (m_alertsEnabled == true)
                    {
                        OnValueChangedDelegate e = m_valueChanged;
                        if (e != null) { e(m_value, m_prevValue); }
                    }
                }
                else
                {
                    m_prevValue = m_value;
                    m_value = value;
                }
            }
        }

        public bool HasValueChangedEvent()
        {
            return (m_valueChanged != null);
        }

        /// <summary>
        /// Moving to a new id drops the old key first; setting Guid.Empty only unregisters the
        /// item.
        /// </summary>
        public void SetID(Guid value)
        {
            lock (this)
            {
                if (m_id != Guid.Empty)
                {
                    // no need to save old value, setting the new = disposing the old value
                    ValueItem previousvalue = null;
                    instances.TryRemove(m_id, out previousvalue);
                }

                m_id = value;
                if (m_id != Guid.Empty)
                {
                    // adds the new ID/ValueItem pair in an atomic way with updating old pair if present
                    instances.AddOrUpdate(m_id, this, (oldk, oldv) => { return this; });
                }
            }
        }

        /// <summary>
        /// Version 1 of the serialized format
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer returns without writing anything.
            if (bw == null) { return; }
            using (var ms = new MemoryStream())
            using (var __bw = new BinaryWriter(ms))
            {
                // When an alert holds this exact item and it has no id yet, one is assigned
                // through SetID before writing, so the registry holds it.
                var ret = AlertBase.instances.Values.FirstOrDefault(ab => ab.Item == this) != null;
                if (ret == true && m_id == Guid.Empty) { SetID(Guid.NewGuid()); }

                // Layout, which ReadBinaryReader reads in the same order: Int32 magic, Int32
                // version, 16 id bytes, auto-tick bool, value, previous value, name string, alerts
                // bool, enabled bool, Int64 tick count.
                __bw.Write(MAGIC_NUMBER);
                __bw.Write(BINARYWRITER_VERSION);
                __bw.Write(m_id.ToByteArray());

                __bw.Write(m_autoSetLastTick);
                __bw.Write(m_value);
                __bw.Write(m_prevValue);
                __bw.Write(m_name);
                __bw.Write(m_alertsEnabled);
                __bw.Write(m_enabled);
                __bw.Write(m_lastTick.Ticks);
                // The finished buffer is handed to LoadSave.Write with the outer writer.
                LoadSave.Write(bw, ms);
            }
        }

        /// <summary>
        /// Attempts to find a ValueItem by id given or otherwise loads a new one and returns that
        /// </summary>
        internal static ValueItem ReadBinaryReader(BinaryReader br)
        {
            // A null reader yields null, as does a block whose magic number does not match.
            if (br == null) { return null; }
            using (var ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                // Rewinds the buffer so parsing starts at the magic number.
                ms.Seek(0, SeekOrigin.Begin);
                using (var bsr = new BinaryReader(ms))
                {
                    if (bsr.ReadInt32() != MAGIC_NUMBER)
                    {
                        return null;
                    }
                    bsr.ReadInt32();
                    ValueItem res = null;
                    var id = new Guid(bsr.ReadBytes(16));
                    if (id != Guid.Empty)
                    {
                        // A registered id returns the live item as it is; the stored fields after
                        // the id are not applied to it.
                        if (instances.TryGetValue(id, out res) == true)
                        {
                            return res;
                        }
                    }

                    // we are guaranteed to not find the instance inside the concurrent dictionary
                    res = new ValueItem() {
                            m_enabled= false, 
                            ID = id, 
                            m_autoSetLastTick= bsr.ReadBoolean(),
                            m_value= bsr.ReadDouble(),
                            m_prevValue= bsr.ReadDouble(), 
                            m_name= bsr.ReadString(), 
                            m_alertsEnabled= bsr.ReadBoolean()};

                    // The enabled flag is read after the initializer so the stream order is kept.
                    res.m_enabled = bsr.ReadBoolean();
                    // added later
                    res.m_lastTick = new DateTime(bsr.ReadInt64());

                    // Setting ID in the initializer already registered res through SetID, so the
                    // old value here is normally res itself; the ReferenceEquals check keeps res
                    // from disposing itself, and only a different item registered under the id in
                    // the meantime is disposed.
                    if (id != Guid.Empty)
                    {
                        instances.AddOrUpdate(id, res, (oldk, oldv) => { if (!ReferenceEquals(oldv, res)) { oldv.Dispose(); } return res;});
                    }
                    return res;
                }
            }
        }
        #endregion helpers
    }
}
