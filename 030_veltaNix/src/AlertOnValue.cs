/*
 * Defines an alert that fires when a watched value compares against a fixed threshold using one of
 * six operators. CheckConditions is attached to a ValueItem's OnValueChanged event. On each new
 * value it records the value, tests it against m_alertValue, and on a match raises the alert's own
 * notification and then the shared AlertBase.ShowNotification. SaveBinaryWriter and
 * ReadBinaryReader persist the settings as a length-delimited block. Loading reuses an alert
 * already registered in the instances map under the same GUID; otherwise it builds a new one and
 * reconnects it to its item.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace veltaNix
{
    [Serializable]
    public class AlertOnValue : AlertBase
    {
        /// <summary>
        /// Written first in each saved record; ReadBinaryReader returns null when the leading int
        /// differs, so a block belonging to another alert type is rejected.
        /// </summary>
        internal const int MAGIC_NUMBER = 32451482;
        private const int BINARYWRITER_VERSION = 1;

        // members
        protected AlertOnValueOperator m_operator = AlertOnValueOperator.HIGHER;
        /// <summary>
        /// Threshold that CheckConditions compares against; when it is NaN, CheckConditions does
        /// nothing.
        /// </summary>
        protected double m_alertValue;
        /// <summary>
        /// Last value passed to CheckConditions, kept so NotificationString can report the value
        /// that caused the alert.
        /// </summary>
        protected double m_currentValue;

        // properties

        /// <summary>
        /// Operator
        /// </summary>
        public AlertOnValueOperator Operator
        {
            get { return m_operator; }
            set { m_operator = value; }
        }

        /// <summary>
        /// Alert value
        /// </summary>
        public double AlertValue
        {
            get { return m_alertValue; }
            set { m_alertValue = value; }
        }

        /// <summary>
        /// Alert type
        /// </summary>
        public override string Type
        {
            get { return "ON VALUE"; }
        }

        /// <summary>
        /// String showing the value and operator
        /// </summary>
        public override string ValueString
        {
            get
            {
                // set string for operator
                string szOp = string.Empty;
                // Maps the operator to a symbol. An operator outside the six cases leaves the
                // prefix empty, so only the number is shown.
                switch (m_operator)
                {
                    case AlertOnValueOperator.LOWER:
                        szOp = "<";
                        break;

                    case AlertOnValueOperator.LOWER_EQUAL:
                        szOp = "<=";
                        break;

                    case AlertOnValueOperator.EQUAL:
                        szOp = "=";
                        break;

                    case AlertOnValueOperator.DIFFERENT:
                        szOp = "<>";
                        break;

                    case AlertOnValueOperator.HIGHER_EQUAL:
                        szOp = ">=";
                        break;

                    case AlertOnValueOperator.HIGHER:
                        szOp = ">";
                        break;

                    default:
                        break;
                }

                // The invariant culture keeps the decimal point fixed regardless of locale; for
                // example, HIGHER with 10.5 gives ">10.5".
                return String.Format("{0}{1}", szOp, m_alertValue.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Notification string
        /// </summary>
        public override string NotificationString
        {
            get
            {
                string rtn = string.Empty;
                string cur = string.Empty;
                // A non-negative digit count limits the displayed decimals. With m_digits = 2 the
                // format is "0.##", so 3.14159 shows as "3.14" and 2.5 as "2.5". A negative count
                // shows the full value.
                if (m_digits >= 0)
                {
                    string format = "0." + new string('#', m_digits);
                    cur = m_currentValue.ToString(format, CultureInfo.InvariantCulture);
                }
                else
                {
                    cur = m_currentValue.ToString(CultureInfo.InvariantCulture);
                }

                // The item name is prefixed only when an item is attached, giving text such as
                // "Temp = 31.2 (>30)".
                if (m_item == null)
                    rtn = String.Format("{0} ({1})", cur, ValueString);
                else
                    rtn = String.Format("{0} = {1} ({2})", m_item.Name, cur, ValueString);
                return rtn;
            }
        }

        /// <summary>
        /// String to be spoke
        /// </summary>
        public override string SpeakNotificationString
        {
            get
            {
                // Returns an empty string when no item is attached, since the spoken sentence is
                // built around the item's name; with one it reads like "Temp is higher than 30".
                if (m_item == null) return string.Empty;

                // set string for operator
                string szOp = string.Empty;
                switch (m_operator)
                {
                    case AlertOnValueOperator.LOWER:
                        szOp = "lower";
                        break;

                    case AlertOnValueOperator.LOWER_EQUAL:
                        szOp = "lower or equal";
                        break;

                    case AlertOnValueOperator.EQUAL:
                        szOp = "equal";
                        break;

                    case AlertOnValueOperator.DIFFERENT:
                        szOp = "different";
                        break;

                    case AlertOnValueOperator.HIGHER_EQUAL:
                        szOp = "higher or equal";
                        break;

                    case AlertOnValueOperator.HIGHER:
                        szOp = "higher";
                        break;

                    default:
                        break;
                }

                return String.Format("{0} is {1} than {2}", m_item.Name, szOp, m_alertValue.ToString(CultureInfo.InvariantCulture));
            }
        }

        // contructors
        public AlertOnValue()
        {
            m_operator = AlertOnValueOperator.HIGHER;
            m_alertValue = 0;

            // Registers the new alert in the shared instances map under its GUID, replacing any
            // entry already there; ReadBinaryReader looks up this map to reuse loaded alerts.
            instances.AddOrUpdate(m_guid, this, (oldk, oldv) => this);
        }

        /// <summary>
        /// Copies the operator, threshold and last value on top of whatever the base copy
        /// constructor copies; unlike the parameterless constructor, it adds no entry to instances.
        /// </summary>
        public AlertOnValue( AlertOnValue rhs ) : base( rhs )
        {
            m_operator = rhs.m_operator;
            m_alertValue = rhs.m_alertValue;
            m_currentValue = rhs.m_currentValue;
        }

        // method to check conditions
        public override void CheckConditions(double currentValue, double previousValue)
        {
            // Checks run only while the system is enabled and this alert is not paused; otherwise
            // the call returns before recording the value.
            if (SystemEnabled == false) return;
            if (m_paused == true) return;
            if (double.IsNaN(m_alertValue)) return;

            // check conditions
            bool bCondition = false;

            // Stored before the comparison, so the notification text built during the fire below
            // shows this value.
            m_currentValue = currentValue;

            switch (m_operator)
            {
                default:
                    break;

                case AlertOnValueOperator.LOWER:
                    bCondition = (currentValue < m_alertValue);
                    break;

                case AlertOnValueOperator.LOWER_EQUAL:
                    bCondition = (currentValue <= m_alertValue);
                    break;

                case AlertOnValueOperator.EQUAL:
                    // double.Epsilon is the smallest positive double, so EQUAL holds only when the
                    // values are exactly the same; 1.0 against 1.0000001 does not match.
                    bCondition = (Math.Abs(currentValue - m_alertValue) < double.Epsilon);
                    break;

                case AlertOnValueOperator.DIFFERENT:
                    // The inverse of the EQUAL test: any difference at all, however small, counts
                    // as different.
                    bCondition = (Math.Abs(currentValue - m_alertValue) > double.Epsilon);
                    break;

                case AlertOnValueOperator.HIGHER_EQUAL:
                    bCondition = (currentValue >= m_alertValue);
                    break;

                case AlertOnValueOperator.HIGHER:
                    bCondition = (currentValue > m_alertValue);
                    break;
            }

            // if condition trigger the notification
            if (bCondition == true)
            {
                // notify alert
                this.FireAlertNotify(this, m_speech, m_sound);

                // notify system
                AlertBase.ShowNotification(this, m_speech, m_sound);
            }
        }

        // method to get the editor for this alert type
        public override ctlEditAlertBase GetEditor()
        {
            // Gives the UI an editor control bound to this instance.
            return new ctlEditAlertOnValue(this);
        }

        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            // With no destination writer nothing is written.
            if (bw == null) return;

            // The record is assembled in a private memory stream so it can be handed over as one
            // block.
            using (MemoryStream ms = new MemoryStream())
            {
                Guid ID;
                byte[] v;

                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    // Field order here must match the read order in ReadBinaryReader(MemoryStream)
                    // exactly, because the fields carry no names.
                    SerializationSupport.WriteMagicNumber(writer, MAGIC_NUMBER);
                    SerializationSupport.WriteVersion(writer, BINARYWRITER_VERSION);

                    writer.Write(m_guid.ToByteArray());
                    SerializationSupport.WriteBool(writer, m_speech);
                    SerializationSupport.WriteString(writer, m_sound);
                    SerializationSupport.WriteString(writer, m_symbol);
                    SerializationSupport.WriteString(writer, m_notes);
                    SerializationSupport.WriteBool(writer, m_paused);

                    SerializationSupport.WriteInt(writer, m_digits);

                    SerializationSupport.WriteInt(writer, (int)m_operator);
                    SerializationSupport.WriteDouble(writer, m_alertValue);
                    writer.Write(m_currentValue);

                    // With no item attached, 16 zero bytes are written so the record keeps the
                    // same length and the reader can still take a fixed 16 bytes.
                    v = null;
                    if (m_item == null)
                    {
                        v = new byte[16];
                    }
                    else
                    {
                        ID = m_item.ID;
                        v = ID.ToByteArray();
                    }
                    writer.Write(v);

                    // The record is built in its own stream first and then handed over as one
                    // block. ReadBinaryReader(BinaryReader) reads it back through LoadSave.Read.
                    calneVo.LoadSave.Write(bw, ms);
                }
            }
        }

        internal static AlertOnValue ReadBinaryReader(BinaryReader br)
        {
            // Returns null when there is no reader to load from.
            if (br == null) return null;

            using (MemoryStream ms = new MemoryStream())
            {
                // Pulls one whole block into a fresh stream. This also moves the outer reader past
                // the block even when the parse below returns early.
                calneVo.LoadSave.Read(br, ms);
                return ReadBinaryReader(ms);
            }
        }

        internal static AlertOnValue ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null) return null;

            try
            {
                // Rewinds to the start of the block, since the stream may be positioned after the
                // data just copied into it.
                ms.Seek(0, SeekOrigin.Begin);

                using (BinaryReader reader = new BinaryReader(ms))
                {

                    // read magic number
                    if (SerializationSupport.ReadInt(reader) != MAGIC_NUMBER)
                    {
                        return null;
                    }

                    // read bin writer version
                    SerializationSupport.ReadInt(reader);

                    // read ID
                    Guid ID = new Guid(reader.ReadBytes(16));

                    // check if already exist, then return it
                    AlertBase oldAlert;
                    // A missing entry is normalised to null so the type test below decides the
                    // outcome.
                    if (instances.TryGetValue(ID, out oldAlert) == false)
                        oldAlert = null;

                    // When an AlertOnValue with this GUID is already live, that instance is
                    // returned as is and the saved settings are not applied. A different alert
                    // type under the same GUID falls through and a new alert is created.
                    AlertOnValue existingAlert = oldAlert as AlertOnValue;
                    if (existingAlert != null)
                        return existingAlert;

                    // The parameterless constructor registers the object under a fresh GUID;
                    // assigning ID then moves it to the saved one through the base class property.
                    AlertOnValue newAlert = new AlertOnValue();
                    newAlert.ID = ID;   // set guid
                    newAlert.m_speech = SerializationSupport.ReadBool(reader);
                    newAlert.m_sound = SerializationSupport.ReadString(reader);
                    newAlert.m_symbol = SerializationSupport.ReadString(reader);
                    newAlert.m_notes = SerializationSupport.ReadString(reader);
                    newAlert.m_paused = SerializationSupport.ReadBool(reader);
                    newAlert.m_digits = SerializationSupport.ReadInt(reader);

                    newAlert.m_operator = (AlertOnValueOperator)SerializationSupport.ReadInt(reader);
                    newAlert.m_alertValue = SerializationSupport.ReadDouble(reader);
                    newAlert.m_currentValue = SerializationSupport.ReadDouble(reader);

                    // read item guid and update
                    Guid dllGuid = new Guid(reader.ReadBytes(16));
                    // The saved item GUID is resolved against the live ValueItem map. On a match,
                    // the alert subscribes to value changes so CheckConditions runs on each
                    // update.
                    if (ValueItem.instances.TryGetValue(dllGuid, out newAlert.m_item) == true)
                    {
                        // hook value changed
                        if (newAlert.m_item != null)
                        {
                            newAlert.m_item.OnValueChanged += new ValueItem.OnValueChangedDelegate(newAlert.CheckConditions);
                        }
                    }
                    else
                    {
                        // TryGetValue already leaves the field at its default on failure; this
                        // makes the unattached state explicit.
                        newAlert.m_item = null;
                    }

                    return newAlert;
                }
            }
            catch
            {
                // Any read error, such as a truncated block, yields null rather than a partly
                // filled alert.
                return null;
            }
        }

    }
}
