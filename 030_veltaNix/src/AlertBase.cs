/*
 * Abstract, serializable base for value alerts. It holds each alert's settings (symbol, sound,
 * speech, notes, digits, paused state), a shared Guid-keyed registry of instances, and global
 * switches for the alert system and for sounds. Removal, edit and pause requests pass through
 * static Fire methods to the alert's own subscribers, and removal and pausing also go to
 * frmAlertList. Subclasses supply CheckConditions, which removal, editing and Dispose unsubscribe
 * from the item's OnValueChanged. ShowNotification moves onto the alert list's UI thread, then
 * reuses or creates the notification window, raises speech and plays the alert's sound file.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Media;
using System.Runtime.Serialization;
using System.Windows.Forms;
using calneVo;
using veltaNix.Properties;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace veltaNix {
    /// <summary>
    /// Every instance event is declared with field: NonSerialized, so serializing an alert never
    /// pulls its subscribers into the stream.
    /// </summary>
    [Serializable]
    public abstract class AlertBase : IDisposable {
        #region Protected members
        public delegate void OnAlertNotifyDelegate(AlertBase sender, bool speech, string sound);
        public delegate void OnAlertRemoveDelegate(AlertBase sender);
        public delegate void OnAlertPausedDelegate(AlertBase sender);
        public delegate void OnAlertEditedDelegate(AlertBase src, AlertBase dest);
        public delegate void OnShowListDelegate(AlertBase sender);
        public delegate void OnSpeakDelegate(string text);
        /// <summary>
        /// Private; used only so ShowNotification can re-invoke itself on the UI thread.
        /// </summary>
        private delegate void ShowNotificationDelegate(AlertBase sender, bool speech, string sound);

        /// <summary>
        /// Static, so one speech handler list serves every alert, and it is never written out when
        /// an instance is serialized.
        /// </summary>
        public static event OnSpeakDelegate OnSpeak;

        [field: NonSerialized]
        public event OnAlertNotifyDelegate OnAlertNotify;
        protected void FireAlertNotify(AlertBase sender, bool speech, string sound) {
            if (OnAlertNotify != null)
                OnAlertNotify(sender, speech, sound);
        }
        [field: NonSerialized]
        public event OnAlertRemoveDelegate OnRemove;
        /// <summary>
        /// Detaches CheckConditions from the item first, so later value changes no longer reach
        /// this alert. It then notifies the alert's own subscribers and finally frmAlertList.
        /// </summary>
        public static void FireOnRemove(AlertBase sender) {
            if (sender == null)
                return;
            if (sender.Item != null)
                sender.Item.OnValueChanged -= sender.CheckConditions;
            if (sender.OnRemove != null)
                sender.OnRemove(sender);
            frmAlertList.NotifyAlertRemoved(sender);
        }
        [field: NonSerialized]
        public event OnAlertPausedDelegate OnPaused;
        /// <summary>
        /// The Paused setter calls this only when the alert goes from unpaused to paused.
        /// </summary>
        internal static void FireOnPaused(AlertBase sender) {
            if (sender == null)
                return;
            if (sender.OnPaused != null)
                sender.OnPaused(sender);
            frmAlertList.NotifyAlertPaused(sender);
        }
        [field: NonSerialized]
        public event OnAlertEditedDelegate OnEdited;
        /// <summary>
        /// Unhooks src from its item before subscribers receive the (src, dest) pair. dest is not
        /// touched here, and frmAlertList is not notified, unlike on removal.
        /// </summary>
        internal static void FireOnEdited(AlertBase src, AlertBase dest) {
            if (src == null)
                return;
            if (src.Item != null)
                src.Item.OnValueChanged -= src.CheckConditions;
            if (src.OnEdited != null)
                src.OnEdited(src, dest);
        }
        [field: NonSerialized]
        public event OnShowListDelegate OnShowList;
        internal static void FireOnSpeak(string text) {
            if (OnSpeak != null)
                OnSpeak(text);
        }
        internal static void FireOnShowList(AlertBase sender) {
            if (sender.OnShowList != null)
                sender.OnShowList(sender);
        }
        /// <summary>
        /// Returns the OnShowList delegate itself, null when nobody subscribed, so callers can
        /// inspect its targets.
        /// </summary>
        internal OnShowListDelegate GetInvocationList() { return OnShowList; }

        protected static void ShowNotification(AlertBase sender, bool speech, string sound) {
            if (sender == null)
                return;

            ShowNotificationDelegate nd = null;
            // With no alert list window there is no UI thread to show on, so nothing is shown,
            // spoken or played.
            if (frmAlertList.Instance == null)
                return;
            // On a non-UI thread, Invoke runs this same method synchronously on the list window's
            // thread and then returns. That second pass does the real work.
            if (frmAlertList.Instance.InvokeRequired) {
                nd = ShowNotification;
                frmAlertList.Instance.Invoke(nd, new object[] { sender, speech, sound });
                return;
            }

            // The lock on the alert serializes window reuse. A fading window counts as finished
            // and is replaced, so a new notification gets a fresh window and never revives one
            // that is going away.
            lock (sender) {
                if (sender.m_notifyWindow == null || sender.m_notifyWindow.IsFading) {
                    sender.m_notifyWindow = new frmAlertNotify(sender);
                    sender.m_notifyWindow.FormClosing += new System.Windows.Forms.FormClosingEventHandler(sender.OnNotifyWindow_FormClosing);
                }
                sender.m_notifyWindow.lblName.Text = sender.Symbol;
                // Notes, when present, are combined with NotificationString through a resource
                // format string; otherwise only NotificationString is shown.
                if (!string.IsNullOrEmpty(sender.m_notes))
                    sender.m_notifyWindow.txt.Text = string.Format(Properties.Resources.AlertBase_ShowNotification_Message, sender.NotificationString, sender.m_notes);
                else
                    sender.m_notifyWindow.txt.Text = sender.NotificationString;

                sender.m_notifyWindow.FadeIfNotFocused();
                sender.m_notifyWindow.BringToFront();
                // Speech goes through the static OnSpeak event, and only when the per-alert flag
                // is set and the spoken text is non-empty.
                if (sender.m_speech) {
                    string text = sender.SpeakNotificationString;
                    if (!string.IsNullOrEmpty(text))
                        FireOnSpeak(text);
                }
            } // lock (sender)

            // The sound steps run outside the lock and use only this alert's own path, never
            // DefaultSound. Nothing plays unless the path is non-empty, sounds are globally
            // enabled and the file exists.
            if (string.IsNullOrEmpty(sender.m_sound))
                return; // No notification sound - nothing to do...
            if (!SoundsEnabled)
                return;
            if (!File.Exists(sender.m_sound))
                return;

            using (SoundPlayer player = new SoundPlayer(sender.m_sound)) {
                player.Play();
            }
        } // ShowNotification
        #endregion

        #region Public instance members
        /// <summary>
        /// OptionalField marks members that older serialized streams lack. Such members keep
        /// whatever ProtoBeforeDeserialization assigned.
        /// </summary>
        [OptionalField(VersionAdded = 2)] protected Guid m_guid = Guid.NewGuid();

        #region Shared between all alerts
        private static bool s_soundsEnabled = false;
        private static string s_defaultSound;
        /// <summary>
        /// Shared across threads. The ID setter re-keys an alert here and Dispose(true) removes it.
        /// </summary>
        internal static ConcurrentDictionary<Guid, AlertBase> instances = new ConcurrentDictionary<Guid, AlertBase>();
        protected static ThreadSafeBool m_systemEnabled = new ThreadSafeBool(false);

        public static bool SystemEnabled { get { return m_systemEnabled.Value; } set { m_systemEnabled.Value = value; } }
        public static bool SoundsEnabled { get { return s_soundsEnabled; } set { s_soundsEnabled = value; } }
        public static string DefaultSound { get { return s_defaultSound; } set { s_defaultSound = value; } }
        /// <summary>
        /// Removes the entry under the old Guid, then stores this alert under the new one,
        /// replacing any alert already registered with that Guid.
        /// </summary>
        public Guid ID { get { return m_guid; } internal set {
                AlertBase a;
                instances.TryRemove(m_guid, out a);
                m_guid = value;
                instances.AddOrUpdate(m_guid, this, (oldk, oldv) => { return this; });
            }
        }
        #endregion

        protected bool m_speech;
        protected string m_sound = string.Empty;
        protected string m_symbol = string.Empty;
        public bool Speech { get { return m_speech; } set { m_speech = value; } }
        public string Sound { get { return m_sound; } set { m_sound = value; } }
        public string Symbol { get { return m_symbol; } set { m_symbol = value; } }
        [OptionalField(VersionAdded = 2)] protected string m_notes = string.Empty;
        public string Notes { get { return m_notes; } set { m_notes = value; } }
        [OptionalField(VersionAdded = 4)] protected int m_digits = -1;
        public int Digits { get { return m_digits; } set { m_digits = value; } }
        [OptionalField(VersionAdded = 3)] protected bool m_paused = false;
        /// <summary>
        /// Only a false-to-true change fires OnPaused. Pausing an already paused alert, or
        /// unpausing, raises nothing.
        /// </summary>
        public bool Paused { get { return m_paused; } set {
                bool fire = false;
                if (!m_paused && value)
                    fire = true;
                m_paused = value;
                if (fire)
                    FireOnPaused(this);
            }
        }
        [NonSerialized]
        protected frmAlertNotify m_notifyWindow = null;
        /// <summary>
        /// True while a notification window exists and is not fading; OnNotifyWindow_FormClosing
        /// clears the window reference.
        /// </summary>
        public bool Signaled { get { if (m_notifyWindow == null) return false; else return !m_notifyWindow.IsFading; } }

        #region Abstract functions, properties

        protected ValueItem m_item;
        public virtual string Type { get { return string.Empty; } }
        public virtual string ValueString { get { return string.Empty; } }
        public ValueItem Item {
            get {
                return m_item;
            }
            set {
                // An item with an empty Guid gets a new one before it is stored. A null item is
                // stored as-is.
                if (value != null) {
                    if (Guid.Empty.Equals(value.ID))
                        value.ID = Guid.NewGuid();
                }
                m_item = value;
            }
        }
        /// <summary>
        /// Without an item this is just ValueString. With an item, the item's name and ValueString
        /// are combined through a resource format string.
        /// </summary>
        public virtual string NotificationString {
            get {
                if (m_item == null)
                    return ValueString;
                return string.Format(Properties.Resources.AlertBase_NotificationString, m_item.Name, ValueString);
            }
        }
        public virtual string SpeakNotificationString { get { return NotificationString; } }
        #endregion

        #region Serialization support

        [OnDeserializing]
        protected void OnDeserializing(StreamingContext sc) { ProtoBeforeDeserialization(); }

        [OnDeserialized]
        protected void OnDeserialized(StreamingContext sc) { }

        /// <summary>
        /// Runs before fields are read from the stream, so values present in the stream overwrite
        /// these. Only fields missing from an older stream keep them; for example an old stream
        /// without m_guid gives the alert a fresh Guid.
        /// </summary>
        protected void ProtoBeforeDeserialization() {
            // Deserialize does not execute any constructors, so temp fields might contain old junk
            m_notifyWindow = null;
            m_paused = false;
            m_notes = string.Empty;
            m_guid = Guid.NewGuid();
        }
        #endregion

        public static void SetSoundConfig(bool enabled, string defaultSound) {
            SoundsEnabled = enabled;
            DefaultSound = defaultSound;
        }

        public abstract void CheckConditions(double currentValue, double previousValue);
        public abstract ctlEditAlertBase GetEditor();

        /// Creates a new Alert instance, with the same type and settings as src. Returns null in case of error.
        public static AlertBase CreateCopy(AlertBase src) {
            if (src == null)
                return null;
            AlertOnValue aov;
            AlertPercent ap;

            // Only AlertOnValue and AlertPercent are recognized; any other subclass yields null.
            if ((aov = src as AlertOnValue) != null)
                return new AlertOnValue(aov);
            else if ((ap = src as AlertPercent) != null)
                return new AlertPercent(ap);

            return null;
        }

        /// Closes the notification window.
        public void CloseNotificationWindow() {
            // makes sure Form is closed, and no alert is triggered
            if (m_notifyWindow != null)
                if (!m_notifyWindow.IsFading)
                    m_notifyWindow.Invoke(new MethodInvoker(() => { m_notifyWindow.Close(); }));
        }

        /// <summary>
        /// Clearing the reference makes Signaled false and makes the next ShowNotification build a
        /// new window.
        /// </summary>
        protected void OnNotifyWindow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            m_notifyWindow = null;
        }

        internal abstract void SaveBinaryWriter(BinaryWriter bw);

        protected AlertBase() {
        }

        /// <summary>
        /// The Guid is copied too, so source and copy share one ID and the same item. The window
        /// and event subscribers are not copied. A null rhs leaves all defaults.
        /// </summary>
        protected AlertBase(AlertBase rhs) {
            if (rhs == null)
                return;
            m_guid = rhs.m_guid;
            m_speech = rhs.m_speech;
            m_sound = rhs.m_sound;
            m_symbol = rhs.m_symbol;
            m_item = rhs.m_item;
            m_notes = rhs.m_notes;
            m_paused = rhs.m_paused;
            m_digits = rhs.m_digits;
        }

        #region Dispose
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Only disposing=true removes the alert from the registry; unhooking from the item happens
        /// either way. The flag turns repeated calls into no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                if (disposing) {
                    AlertBase junk;
                    instances.TryRemove(m_guid, out junk);
                }

                // The item can be shared with copies made by the copy constructor, so it is only
                // detached here. A failing unsubscribe is swallowed so disposal still completes.
                if (m_item != null) {
                    try {
                        m_item.OnValueChanged -= CheckConditions;
                    }
                    catch { }
                    m_item = null;  // Do NOT call Dispose()...
                }
                disposedValue = true;
            }
        }

        public void Dispose() {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }
        #endregion
        #endregion
    }
}
