/*
 * Holds a named double value whose reads and writes are guarded by a lock on the instance. It
 * keeps the previous value and a timestamp, and raises OnValueChanged with the new and old values
 * when an enabled item really changes. Each item with a non-empty ID is registered in the static
 * instances dictionary, and SetID, Dispose and ReadBinaryReader keep that registry in step with
 * the ID. SaveBinaryWriter writes a magic number, a version and the fields into a buffer handed to
 * LoadSave.Write. ReadBinaryReader parses the same layout and returns an already registered item
 * when its ID is known.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using calneVo;

namespace veltaNix
{
    [Serializable]
    public class ValueItem : IDisposable
    {
        /// <summary>
        /// Handlers receive the value just stored first and the value it replaced second.
        /// </summary>
        public delegate void OnValueChangedDelegate(double a_newValue, double a_oldValue);
        /// <summary>
        /// The event is not serialized, so a deserialized item starts with no handlers.
        /// </summary>
        [field: NonSerialized]
        public event OnValueChangedDelegate OnValueChanged;

        /// <summary>
        /// Written first by SaveBinaryWriter; ReadBinaryReader returns null when the first Int32 it
        /// reads differs.
        /// </summary>
        private const int MAGIC_NUMBER = 23021548;
        /// <summary>
        /// Written after the magic number; ReadBinaryReader reads this slot but discards its value.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Registry keyed by ID that lets ReadBinaryReader return an existing item instead of
        /// building a duplicate; SetID and ReadBinaryReader never add Guid.Empty to it.
        /// </summary>
        internal static ConcurrentDictionary<Guid, ValueItem> instances = new ConcurrentDictionary<Guid, ValueItem>();

        protected double m_value;
        protected double m_prevValue;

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
                    // A disabled item stores the value unconditionally, with no equality check, no
                    // LastTick update and no event, although the previous value is still shifted.
                    if (!m_enabled)
                    {
                        m_prevValue = m_value;
                        m_value = value;
                        return;
                    }

                    // double.Epsilon is the smallest positive double, so only a difference of
                    // exactly zero is skipped: setting 1.0 on 1.0 returns here, while
                    // 1.0000000000000002 counts as a change.
                    if (Math.Abs(m_value - value) < double.Epsilon)
                    {
                        return;
                    }

                    m_prevValue = m_value;
                    m_value = value;
                    // LastTick takes local time and is stamped only when an enabled item actually
                    // changes.
                    if (m_autoSetLastTick)
                    {
                        m_lastTick = DateTime.Now;
                    }

                    // Handlers run inside the lock, so other threads touching this item wait until
                    // they return; the same thread can re-enter because Monitor locks are
                    // reentrant.
                    if (m_alertsEnabled)
                    {
                        if (OnValueChanged != null)
                        {
                            OnValueChanged(m_value, m_prevValue);
                        }
                    }
                }
            }
        }

        public string Name
        {
            get
            {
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
        /// OptionalField lets streams written before this field existed still deserialize; the
        /// value then comes from ProtoBeforeDeserialization.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        protected DateTime m_lastTick = DateTime.MinValue;
        public DateTime LastTick
        {
            get
            {
                lock (this)
                {
                    return m_lastTick;
                }
            }
            set
            {
                lock (this)
                {
                    m_lastTick = value;
                }
            }
        }

        protected bool m_autoSetLastTick = true;
        public bool AutoSetLastTick
        {
            get
            {
                lock (this)
                {
                    return m_autoSetLastTick;
                }
            }
            set
            {
                lock (this)
                {
                    m_autoSetLastTick = value;
                }
            }
        }

        [OptionalField(VersionAdded = 3)]
        protected bool m_alertsEnabled = true;
        public bool AlertsEnabled
        {
            get
            {
                lock (this)
                {
                    return m_alertsEnabled;
                }
            }
            set
            {
                lock (this)
                {
                    m_alertsEnabled = value;
                }
            }
        }

        /// <summary>
        /// Not serialized, so after formatter deserialization it is reset to true by
        /// ProtoBeforeDeserialization.
        /// </summary>
        [NonSerialized]
        protected bool m_enabled = true;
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

        [OptionalField(VersionAdded = 4)]
        protected Guid m_id = Guid.Empty;
        public Guid ID
        {
            get
            {
                lock (this)
                {
                    return m_id;
                }
            }
            // Routed through SetID so the registry follows every ID change, including assignments
            // in object initializers.
            internal set
            {
                SetID(value);
            }
        }

        protected string m_name = string.Empty;

        /// <summary>
        /// Formatter deserialization skips constructors and field initializers, so these defaults
        /// are set here before stream data is applied. Fields present in the stream overwrite them,
        /// including the fresh Guid, which is not registered in instances.
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            m_lastTick = DateTime.MinValue;
            m_alertsEnabled = true;
            m_enabled = true;
            m_id = Guid.NewGuid();
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext sc)
        {
            ProtoBeforeDeserialization();
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext sc)
        {
        }

        public ValueItem()
        {
            m_value = 0.0;
            m_prevValue = 0.0;
            m_name = string.Empty;
        }

        public ValueItem(string name)
        {
            m_value = 0.0;
            m_prevValue = 0.0;
            m_name = name;
        }
        /// <summary>
        /// enable drives all three flags together, so passing false gives an item that stores
        /// values silently, with no timestamps and no events.
        /// </summary>
        public ValueItem(string name, bool enable)
        {
            m_value = 0.0;
            m_prevValue = 0.0;
            m_name = name;
            m_enabled = enable;
            m_autoSetLastTick = enable;
            m_alertsEnabled = enable;
        }
        /// <summary>
        /// Copies the value, previous value, name, timestamp mode and timestamp only. The ID, the
        /// handlers and the enabled and alert flags keep their defaults, and a null rhs yields a
        /// default item.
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

        /// <summary>
        /// Only a disposing call removes the registry entry, and a second call does nothing because
        /// disposedValue is already set. Handlers on OnValueChanged stay attached.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (m_id != Guid.Empty)
                    {
                        ValueItem removedItem;
                        instances.TryRemove(m_id, out removedItem);
                    }
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }

        private bool disposedValue = false;

        /// <summary>
        /// SetValue ignoring the AutoLastTick flag
        /// </summary>
        public void SetValueNoAutoUpdate(double value)
        {
            // Follows the same rules as the Value setter, but LastTick is never stamped, whatever
            // AutoSetLastTick says.
            lock (this)
            {
                if (!m_enabled)
                {
                    m_prevValue = m_value;
                    m_value = value;
                    return;
                }

                if (Math.Abs(m_value - value) < double.Epsilon)
                {
                    return;
                }

                m_prevValue = m_value;
                m_value = value;

                if (m_alertsEnabled)
                {
                    if (OnValueChanged != null)
                    {
                        OnValueChanged(m_value, m_prevValue);
                    }
                }
            }
        }

        public bool HasValueChangedEvent()
        {
            return (OnValueChanged != null);
        }

        public void SetID(Guid value)
        {
            lock (this)
            {
                // The old key is removed before the new one is added, so changing the ID moves the
                // registration. AddOrUpdate overwrites any other item already holding the new key,
                // and setting Guid.Empty only unregisters.
                if (m_id != Guid.Empty)
                {
                    ValueItem removedItem;
                    instances.TryRemove(m_id, out removedItem);
                }

                m_id = value;

                if (m_id != Guid.Empty)
                {
                    instances.AddOrUpdate(m_id, this, (oldk, oldv) => this);
                }
            }
        }

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer means nothing is written.
            if (bw == null)
            {
                return;
            }
            // Fields go into a private buffer first, and the whole buffer is then passed to
            // LoadSave.Write along with bw.
            using (MemoryStream valueData = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(valueData))
                {
                    // This applies when an alert refers to this item. The ID is assigned through
                    // SetID, so the registry holds the new key.
                    if (AlertBase.instances.Values.FirstOrDefault(ab => ab.Item == this) != null)
                    {
                        // Items no alert refers to keep Guid.Empty and are written with an empty
                        // ID, which ReadBinaryReader never registers.
                        if (m_id == Guid.Empty)
                        {
                            SetID(Guid.NewGuid());
                        }
                    }

                    #region writer_PrivateBody
                    // Layout read back by ReadBinaryReader: Int32 magic, Int32 version, 16 ID
                    // bytes, bool auto-tick, double value, double previous, length-prefixed name,
                    // bool alerts, bool enabled, Int64 ticks. Any change here must be mirrored
                    // there in the same order.
                    writer.Write(MAGIC_NUMBER);
                    writer.Write(BINARYWRITER_VERSION);

                    writer.Write(m_id.ToByteArray(), 0, 16);
                    writer.Write(m_autoSetLastTick);
                    writer.Write(m_value);
                    writer.Write(m_prevValue);
                    writer.Write(m_name);

                    writer.Write(m_alertsEnabled);

                    writer.Write(m_enabled);
                    // Only Ticks are stored, so the DateTimeKind is lost and the value is read
                    // back as Unspecified.
                    writer.Write(m_lastTick.Ticks);

                    #endregion writer_PrivateBody

                    LoadSave.Write(bw, valueData);
                }
            }
        }

        internal static ValueItem ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            using (var tmpData = new MemoryStream())
            {
                // Copies everything from the current position of the underlying stream to its end,
                // so that stream is left at its end afterwards.
                br.BaseStream.CopyTo(tmpData);
                tmpData.Seek(0, SeekOrigin.Begin);

                using (var reader = new BinaryReader(tmpData))
                {
                    #region reader_PrivateBody

                    if (reader.ReadInt32() == MAGIC_NUMBER)
                    {
                        // The version is read only to step past it; its value is not checked.
                        reader.ReadInt32();

                        var guidBytes = reader.ReadBytes(16);
                        Guid guid = new Guid(guidBytes);
                        // check for additional instances created through deserialization from an other data file
                        ValueItem newData;
                        // A known ID returns the existing item at once without reading the
                        // remaining fields, so loading the same ID twice yields one shared object.
                        if (instances.TryGetValue(guid, out newData) == false)
                        {
                            newData = null;
                        }
                        if (newData != null)
                        {
                            return newData;
                        }

                        // Initializer assignments run in written order, so the reads follow the
                        // saved layout. Fields are set directly, bypassing the Value setter, so no
                        // event or timestamp occurs. Setting ID goes through SetID, which already
                        // registers a non-empty ID.
                        newData = new ValueItem()
                        {
                            m_enabled = false,
                            ID = guid,
                            m_autoSetLastTick = reader.ReadBoolean(),
                            m_value = reader.ReadDouble(),
                            m_prevValue = reader.ReadDouble(),
                            m_name = reader.ReadString(),
                            m_alertsEnabled = reader.ReadBoolean()
                        };

                        newData.m_enabled = reader.ReadBoolean();
                        newData.m_lastTick = new System.DateTime(reader.ReadInt64());

                        if (guid != Guid.Empty)
                        {
                            // Because SetID has normally registered newData already, oldv is
                            // usually newData itself; a different item found under the same key is
                            // disposed and replaced.
                            instances.AddOrUpdate(guid, newData, (oldk, oldv) =>
                            {
                                if (oldv != newData)
                                {
                                    oldv.Dispose();
                                }
                                return newData;
                            });
                        }

                        return newData;
                    }
                    #endregion writer_PrivateBody
                }
            }

            // Reached when the first Int32 is not MAGIC_NUMBER.
            return null;
        }
    }
}
