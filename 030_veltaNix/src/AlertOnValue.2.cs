/*
 * Defines an alert that compares each incoming value of an item against a fixed threshold using
 * one of six relational operators and, when the comparison holds, raises the base class
 * notification and shows it. CheckConditions records the latest value, which NotificationString
 * then formats, while ValueString and SpeakNotificationString render the rule itself as localized
 * text. New instances register in the shared instances table by GUID, and loading looks that table
 * up first, so a GUID already loaded yields the existing object. SaveBinaryWriter and the
 * MemoryStream overload of ReadBinaryReader share one field order, so a field added to one must be
 * added to the other at the same position.
 */
using System;
using System.Globalization;
using System.IO;
using calneVo;

namespace veltaNix {
    /// <summary>
    /// Threshold alert whose defaults are operator HIGHER and threshold 0, so a fresh alert fires
    /// for any positive value.
    /// </summary>
    [Serializable]
    public class AlertOnValue : AlertBase {
        /// <summary>
        /// Written first in each saved record and checked on load; a record starting with any other
        /// number is rejected with null.
        /// </summary>
        internal const int MAGIC_NUMBER = 0x01EF2B9A;
        /// <summary>
        /// Written right after the magic number; the reader reads it but does not branch on it.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        protected AlertOnValueOperator m_operator = AlertOnValueOperator.HIGHER;
        protected double               m_alertValue = 0;
        /// <summary>
        /// Last value passed to CheckConditions once its guards pass; shown by NotificationString
        /// and saved with the alert.
        /// </summary>
        protected double               m_currentValue;

        public AlertOnValueOperator Operator {
            get { return m_operator; }
            set { m_operator = value; }
        }

        public double AlertValue {
            get { return m_alertValue; }
            set { m_alertValue = value; }
        }

        #region properties
        public override string Type {
            get { return Resources.AlertOnValue.Type; }
        }
        public override string ValueString {
            get {
                var operatorstring = string.Empty;
                switch (m_operator) {
                    case AlertOnValueOperator.LOWER:
                        operatorstring = Properties.Resources.frmAlertEditor_lbValueLower_Text;
                        break;
                    case AlertOnValueOperator.LOWER_EQUAL:
                        operatorstring = Properties.Resources.frmAlertEditor_lbValueLowerOrEqual_Text;
                        break;
                    case AlertOnValueOperator.EQUAL:
                        operatorstring = Properties.Resources.frmAlertEditor_lbValueEqual_Text;
                        break;
                    case AlertOnValueOperator.DIFFERENT:
                        operatorstring = Properties.Resources.frmAlertEditor_lbValueNotEqual_Text;
                        break;
                    case AlertOnValueOperator.HIGHER_EQUAL:
                        operatorstring = Properties.Resources.frmAlertEditor_lbValueHigherOrEqual_Text;
                        break;
                    case AlertOnValueOperator.HIGHER:
                        operatorstring = Properties.Resources.frmAlertEditor_lbValueHigher_Text;
                        break;
                    default:   //cannnot happen
                        operatorstring = string.Empty;
                        break;
                }
                // The default branch leaves the operator text empty, so the output still contains
                // the threshold.
                return string.Format(Resources.AlertOnValue.ValueString, operatorstring, m_alertValue.ToString(CultureInfo.CurrentCulture));
            }
        }
        public override string NotificationString {
            get {
                var result = string.Empty;
                var cspFrac = string.Empty;
                // With m_digits = 2 the pattern is "0.##", so 3.14159 prints as 3.14 and 3.0 as 3;
                // a negative m_digits falls back to the culture's default formatting.
                if (m_digits >= 0) {
                    var csp = string.Format("0.{0}", new string('#', m_digits));
                    cspFrac = m_currentValue.ToString(csp, CultureInfo.CurrentCulture);
                } else
                    cspFrac = m_currentValue.ToString(CultureInfo.CurrentCulture);
                // Without a linked item the message uses the variant that omits the item name.
                if (m_item == null)
                    result = string.Format(Resources.AlertOnValue.NotificationStringNoItem, cspFrac, ValueString);
                else
                    result = string.Format(Resources.AlertOnValue.NotificationStringFormat, m_item.Name, cspFrac, ValueString);
                return result;
            }
        }
        public override string SpeakNotificationString {
            get {
                string relation = default(string);
                switch (m_operator) {
                    case AlertOnValueOperator.LOWER:
                        relation = Properties.Resources.frmAlertEditor_lbValueLower_Text;
                        break;
                    case AlertOnValueOperator.LOWER_EQUAL:
                        relation = Properties.Resources.frmAlertEditor_lbValueLowerOrEqual_Text;
                        break;
                    case AlertOnValueOperator.EQUAL:
                        relation = Properties.Resources.frmAlertEditor_lbValueEqual_Text;
                        break;
                    case AlertOnValueOperator.DIFFERENT:
                        relation = Properties.Resources.frmAlertEditor_lbValueNotEqual_Text;
                        break;
                    case AlertOnValueOperator.HIGHER_EQUAL:
                        relation = Properties.Resources.frmAlertEditor_lbValueHigherOrEqual_Text;
                        break;
                    case AlertOnValueOperator.HIGHER:
                        relation = Properties.Resources.frmAlertEditor_lbValueHigher_Text;
                        break;
                    default:   //cannnot happen
                        return string.Empty;
                }
                // Both an unknown operator and a missing item yield an empty string rather than a
                // partial sentence.
                if (m_item == null)
                    return string.Empty;
                return string.Format(Resources.AlertOnValue.SpeakNotificationString, m_item.Name, relation, m_alertValue.ToString(CultureInfo.CurrentCulture));
            }
        }
        #endregion properties

        /// <summary>
        /// Registers the new alert in the shared table under m_guid, replacing any entry already
        /// stored for that key.
        /// </summary>
        public AlertOnValue() : base() {
            m_operator = AlertOnValueOperator.HIGHER;
            m_alertValue = 0;
            instances.AddOrUpdate(m_guid, this, (k, o) => this);
        }
        /// <summary>
        /// Copies the operator, threshold and last seen value on top of what the base copy
        /// constructor takes over.
        /// </summary>
        public AlertOnValue(AlertOnValue rhs) : base(rhs) {
            m_operator = rhs.m_operator;
            m_alertValue = rhs.m_alertValue;
            m_currentValue = rhs.m_currentValue;
        }

        /// <summary>
        /// Returns early when alerts are disabled system wide, this alert is paused, or the
        /// threshold is NaN; in those cases m_currentValue keeps its old value. previousValue plays
        /// no part in the check.
        /// </summary>
        public override void CheckConditions(double currentValue, double previousValue) {
            if (!SystemEnabled)
                return;
            if (m_paused)
                return;
            if (double.IsNaN(m_alertValue))
                return;
            bool fire = false;
            m_currentValue = currentValue;
            // Example with threshold 10: a current value of 10 fires for LOWER_EQUAL, EQUAL and
            // HIGHER_EQUAL but not for LOWER or HIGHER. A NaN current value makes every comparison
            // false, so nothing fires.
            switch (m_operator) {
                case AlertOnValueOperator.LOWER:
                    fire = (currentValue < m_alertValue);
                    break;
                case AlertOnValueOperator.LOWER_EQUAL:
                    fire = (currentValue <= m_alertValue);
                    break;
                case AlertOnValueOperator.EQUAL:
                    // Double.Epsilon is the smallest positive double, so this holds only when the
                    // difference is exactly zero.
                    fire = (Math.Abs(currentValue - m_alertValue) < Double.Epsilon);
                    break;
                case AlertOnValueOperator.DIFFERENT:
                    fire = (Math.Abs(currentValue - m_alertValue) > Double.Epsilon);
                    break;
                case AlertOnValueOperator.HIGHER_EQUAL:
                    fire = (currentValue >= m_alertValue);
                    break;
                case AlertOnValueOperator.HIGHER:
                    fire = (currentValue > m_alertValue);
                    break;
            }

            if (!fire)
                return;

            // The notify event is raised before the notification is shown, both with the alert's
            // speech flag and sound.
            FireAlertNotify(this, m_speech, m_sound);
            ShowNotification(this, m_speech, m_sound);
        }

        public override ctlEditAlertBase GetEditor() {
            return new ctlEditAlertOnValue(this);
        }

        /// <summary>
        /// The record is built in a MemoryStream first and then passed with the outer writer to
        /// LoadSave.Write; the reader gets it back through LoadSave.Read into a MemoryStream before
        /// parsing.
        /// </summary>
        internal override void SaveBinaryWriter(BinaryWriter bw) {
            if (bw == null)
                return;

            byte[] memAlertItem = null;

            using (var ms = new MemoryStream()) {
                using (var bww = new BinaryWriter(ms)) {
                    bww.Write(MAGIC_NUMBER);
                    bww.Write(BINARYWRITER_VERSION);

                    bww.Write(m_guid.ToByteArray());
                    bww.Write(m_speech);
                    bww.Write(m_sound);
                    bww.Write(m_symbol);
                    bww.Write(m_notes);
                    bww.Write(m_paused);
                    bww.Write(m_digits);

                    // The operator is stored as its Int32 value and cast back on load.
                    bww.Write((Int32)m_operator);
                    bww.Write(m_alertValue);
                    bww.Write(m_currentValue);
                    if (m_item == null)
                        memAlertItem = null;
                    else {
                        var gid = m_item.ID;
                        memAlertItem = gid.ToByteArray();
                    }
                    // A missing item is still written as 16 bytes, so the record keeps a fixed
                    // layout and the reader can always take 16 bytes for the item ID.
                    if (memAlertItem == null)
                        memAlertItem = new byte[16];
                    bww.Write(memAlertItem);
                    calneVo.LoadSave.Write(bw, ms);
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader; otherwise copies the stored block into memory and parses
        /// it with the MemoryStream overload.
        /// </summary>
        internal static AlertOnValue ReadBinaryReader(BinaryReader br) {
            if (br == null)
                return null;

            using (var ms = new MemoryStream()) {
                calneVo.LoadSave.Read(br, ms);
                return ReadBinaryReader(ms);
            }
        }

        internal static AlertOnValue ReadBinaryReader(MemoryStream ms) {
            if (ms == null)
                return null;
            AlertOnValue result = null;

            try {
                // Rewinds first, because LoadSave.Read may leave the position at the end of what
                // it wrote.
                ms.Seek(0, SeekOrigin.Begin);
                using (var br = new BinaryReader(ms)) {
                    var magicNumber = br.ReadInt32();
                    if (magicNumber != MAGIC_NUMBER)
                        return null;
                    var version = br.ReadInt32();  //currently unused
                    var gid = new Guid(br.ReadBytes(16));
                    AlertBase existingAlert;
                    // If an AlertOnValue with this GUID is already registered, it is returned as
                    // is and the rest of the record is ignored; an entry of another alert type
                    // gives null from the cast, so a new object is built.
                    if (!instances.TryGetValue(gid, out existingAlert))
                        existingAlert = null;
                    result = existingAlert as AlertOnValue;
                    if (result != null)
                        return result;

                    // Object initializer assignments run in order, so the reads consume the fields
                    // in the same order SaveBinaryWriter wrote them.
                    result = new AlertOnValue() {
                        ID = gid,
                        m_speech = br.ReadBoolean(),
                        m_sound = br.ReadString(),
                        m_symbol = br.ReadString(),
                        m_notes = br.ReadString(),
                        m_paused = br.ReadBoolean(),
                        m_digits = br.ReadInt32(),
                        m_operator = (AlertOnValueOperator)br.ReadInt32(),
                        m_alertValue = br.ReadDouble(),
                        m_currentValue = br.ReadDouble()
                    };
                    var memAlertItem = br.ReadBytes(16);
                    var itemId = new Guid(memAlertItem);
                    // Links the item by ID if it is registered, then subscribes CheckConditions to
                    // its OnValueChanged so the loaded alert checks each new value.
                    if (!ValueItem.instances.TryGetValue(itemId, out result.m_item))
                        result.m_item = null;
                    if (result.m_item != null)
                        result.m_item.OnValueChanged += result.CheckConditions;
                }//using
            } catch {
                // Any read failure, such as a truncated record, becomes null for the caller.
                result = null;
            }//try-catch

            return result;
        }
    }//AlertOnValue
}
