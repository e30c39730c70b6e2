/*
 * Runs a workflow step that shows a text message and, if e-mail is enabled, also sends it by
 * e-mail. When the owner came from a quick alert, the message appears as a quick-alert
 * notification filled with strategy figures; otherwise it appears as a task message dialog whose
 * closing raises OnTextMessageClosed. Exec looks up the portfolio that holds the current strategy
 * to build the title, and calls DecreaseRepeatCount after each run. The text and e-mail flag are
 * persisted both through serialization callbacks and through a versioned binary format that
 * ReadBinaryReader reads back field by field.
 */
using calneVo;
using beeUI;
using IxroLio.Workflow.Core.Forms;
using IxroLio.Workflow.Edit.Frames;
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace IxroLio.Workflow.Executors
{

    public class ExecWorkflowTextMessage : WorkflowExecutor
    {
        protected string m_text = String.Empty;
        /// <summary>
        /// VersionAdded 2 lets older serialized data without this field still deserialize, and
        /// ProtoBeforeDeserialization resets it to false first, so a missing value reads as false.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        protected bool m_email = false;

        public ExecWorkflowTextMessage( ref WorkflowItem owner ) : base( ref owner )
        { }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public bool SendEmail
        {
            get { return m_email; }
            set { m_email = value; }
        }

        public override Int32 RepeatCount
        {
            get { return m_repeat; }
            set
            {
                // Raising the count from below 1 to a positive value clears the owner's Signaled
                // flag, so the step can fire again: 0 to 3 clears it, but 2 to 3 does not.
                // Negative values are ignored, while 0 is stored.
                if (m_repeat < 1 && value > 0)
                {
                    if (m_owner != null)
                        m_owner.Signaled = false;
                }

                if (value >= 0)
                    m_repeat = value;
            }
        }


        /// <summary>
        /// The field target keeps subscribers out of the serialized object graph.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler OnTextMessageClosed;



        /// <summary>
        /// Copies the identity, text, flag, abbreviation and repeat count onto a new executor bound
        /// to the given owner; event subscribers are not carried over.
        /// </summary>
        public static ExecWorkflowTextMessage CreateCopy(ExecWorkflowTextMessage rhs, ref WorkflowItem owner)
        {
            if (rhs == null)
                return null;

            return new ExecWorkflowTextMessage(ref owner)
            {
                m_id = rhs.m_id,
                m_text = rhs.m_text,
                m_email = rhs.m_email,
                m_abbreviation = rhs.m_abbreviation,
                m_repeat = rhs.m_repeat,
            };
        }

        public override Boolean Exec()
        {
            // Nothing is shown and false is returned when no repeats remain or there is no owner;
            // true means a message was shown.
            if (m_repeat < 1)
                return false;

            if (m_owner == null)
                return false;

            String title = String.Empty;
            String notification = "Message";
            if (Strategy != null)
            {
                // The title becomes the name of the first portfolio whose Strategies values
                // include Strategy. The inner break ends the scan of one portfolio, and the check
                // after the inner loop ends the outer loop once a non-empty name is found.
                foreach (var portfolio in galdaLio.Portfolio.PortfolioData.instances)
                {
                    if (portfolio == null)
                        continue;

                    if (portfolio.Strategies == null)
                        continue;

                    foreach (var keyValuePair in portfolio.Strategies)
                    {
                        if (keyValuePair.Value == null)
                            continue;

                        if (keyValuePair.Value != Strategy)
                            continue;

                        title = portfolio.Name;
                        break;
                    }

                    if (!String.IsNullOrEmpty(title))
                        break;
                }

                notification = Strategy.Name;
            }

            // Covers a strategy whose Name is null or empty.
            if (String.IsNullOrEmpty(notification))
                notification = "Workflow message";

            String message = m_text;
            // Only the dialog text gets the e-mail suffix; the quick alert and the e-mail body
            // both use the plain m_text.
            if (m_email)
                message = String.Concat(message, String.Concat("E-mail notification", Environment.NewLine));

            if (m_owner.FromExecQuickAlert)
            {
                Double ask = 0.0;
                Double bid = 0.0;
                Double result1 = 0.0;
                Double result2 = 0.0;
                String currency = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
                if (Strategy != null)
                {
                    ask = Strategy.AtNow_AssetCurrency;
                    bid = Strategy.MaxRisk_AssetCurrency;
                    result1 = Strategy.MaxProfit_AssetCurrency;
                    currency = Strategy.CurrencySymbol;
                    result2 = Strategy.AtNowPercent;
                    // The strategy's monetary exchange currency overrides the currency taken from
                    // Strategy.CurrencySymbol.
                    if (Strategy.MonetaryExchangeInfo != null)
                        currency = Strategy.MonetaryExchangeInfo.CurrencySymbol;
                }

                frmQuickAlertNotification.ShowNotification(title, notification, m_text, ask, bid, result1, result2, currency, this);
            }
            else
            {
                // Only this dialog path wires FormClosed to OnTextMessageClosed; the quick-alert
                // path does not raise the event here.
                Form form = beeDialogs.ShowTaskMessage(notification, message, false, null);
                if (form != null)
                    form.FormClosed += TextMessage_FormClosed;
            }

            if (m_email)
            {
                String titleEmail = notification;
                // The e-mail subject takes the owner's strategy suggested name when there is one,
                // rather than the notification caption.
                if (m_owner.Strategy != null)
                    titleEmail = m_owner.Strategy.GetSuggestedName();

                SendNotificationEMail(titleEmail, m_text);
            }

            DecreaseRepeatCount();
            return true;
        }

        private void TextMessage_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            EventHandler handler = OnTextMessageClosed;
            if (handler == null)
                return;

            handler(this, EventArgs.Empty);
        }

        public override ctlWorkflowItemBaseEditor CreateFrame()
        {
            return new ctlExecWorkflowTextMessage(this);
        }

        #region Operator overloads

        public override String ToString()
        {
            if (!String.IsNullOrEmpty(m_abbreviation))
                return m_abbreviation;
            return m_text;
        }

        #endregion Operator overloads

        #region SerializationHelperMethods

        private void ProtoAfterDeserialization()
        { }

        private void ProtoBeforeDeserialization()
        {
            m_email = false;
        }
        #endregion

        #region Serialization Callbacks

        [OnDeserializing]
        private void OnDeserializing( StreamingContext sc )
        {
            ProtoBeforeDeserialization();
        }
        [OnDeserialized]
        private void OnDeserialized( StreamingContext sc )
        {
            ProtoAfterDeserialization();
        }

        #endregion Serialization Callbacks

        internal const Int32 MAGIC_NUMBER = 491662837;
        private const Int32 BINARYWRITER_VERSION = 2;
        /// <summary>Records the internal data of this item into the provided BinaryWriter instance.</summary> 
        /// <param name="bw">BinaryWriter instance to record the item data to.</param> 
        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            // The payload is built in its own stream and passed to LoadSave.Write, so the reader
            // must pull it back through LoadSave.Read before parsing.
            using( MemoryStream ms = new MemoryStream() )
            using( BinaryWriter w = new BinaryWriter(ms) )
            {
                w.Write( MAGIC_NUMBER);
                w.Write( BINARYWRITER_VERSION);

                // BinaryWriter.Write(string) throws on null, so a null text is stored as empty.
                if (String.IsNullOrEmpty(m_text))
                    m_text = String.Empty;

                // The write order is magic number, version, base data, text, flag, and
                // ReadBinaryReader must read in that same order.
                INT_SaveBinaryWriter(w);
                w.Write(m_text);
                w.Write(m_email);

                LoadSave.Write(bw, ms);
            }
        }
        internal static ExecWorkflowTextMessage ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                return ReadBinaryReader(ms);
            }
        }
        internal static ExecWorkflowTextMessage ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null)
                return null;

            // Parsing starts from the beginning whatever the stream's position; disposing the
            // reader also closes ms.
            ms.Seek(0, SeekOrigin.Begin);
            using (BinaryReader br = new BinaryReader(ms))
            {
                // A stream without the magic number returns null rather than throwing.
                if (br.ReadInt32() != MAGIC_NUMBER)
                    return null;

                var version = br.ReadInt32();
                // The item is built without an owner, so the caller must attach one.
                var owner = default(WorkflowItem);

                var item = new ExecWorkflowTextMessage(ref owner);
                item.INT_ReadBinaryReader(br);
                item.m_text = br.ReadString();

                // Version 1 data has no flag, so m_email keeps its false initializer.
                if (version >= 2)
                    item.m_email = br.ReadBoolean();

                return item;
            }
        }
    }
}
