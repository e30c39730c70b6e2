/*
 * A workflow step that shows a notification window titled with the owning portfolio and strategy,
 * plays an optional sound file on a background task, optionally emails its text, and then uses up
 * one repeat. Exec returns false and does nothing when the repeat count is below one or there is
 * no owner. Raising the count from zero back above zero clears the owner's Signaled flag so the
 * step can fire again. The step saves itself as a versioned binary block that SaveBinaryWriter
 * writes and ReadBinaryReader reads back in the same field order.
 */
using System;
using System.Windows.Forms;
using System.Media;
using System.Text;

using System.IO;

using System.Collections.Generic;

using System.Runtime.Serialization;

using BaseItems = calneVo;

using galdaLio;

using System.Threading.Tasks;

using IxroLio.Workflow.Core.Forms;
using IxroLio.Workflow.Edit.Frames;
using calneVo;

namespace IxroLio.Workflow.Executors
{
    public class ExecWorkflowTextAndSound : WorkflowExecutor
    {
        /// <summary>
        /// Written first in every saved block; the reader returns null when the first int read does
        /// not match it.
        /// </summary>
        internal const int MAGIC_NUMBER = 745634609;
        /// <summary>
        /// Version 2 adds the trailing email flag; a version 1 block has no boolean, so m_email
        /// stays false on read.
        /// </summary>
        private const int BINARYWRITER_VERSION = 2;

        protected string m_sound = string.Empty;
        protected string m_text = string.Empty;



        /// <summary>
        /// Older serialized data without this field still loads; OnDeserializing resets it to false
        /// beforehand.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        protected bool m_email = false;


        public ExecWorkflowTextAndSound(ref WorkflowItem owner) : base(ref owner)
        {

        }




        public string Text { get { return m_text; } set { m_text = value; } }
        public string Sound { get { return m_sound; } set { m_sound = value; } }
        public bool SendEmail { get { return m_email; } set { m_email = value; } }
        public override int RepeatCount
        {
            get { return m_repeat; }
            // Negative values are ignored. Going from 0 to 3 clears the owner's Signaled flag;
            // going from 2 to 5 leaves it unchanged because the old count was still positive.
            set
            {
                if (m_repeat < 1 && value > 0)
                {
                    if (m_owner != null)
                        m_owner.Signaled = false;
                }

                if (value >= 0)
                    m_repeat = value;
            }
        }



        #region Events
        /// <summary>
        /// The field attribute keeps event subscribers out of serialized state.
        /// </summary>
        [field: NonSerialized]
        public event System.EventHandler OnTextMessageClosed;
        #endregion


        /// <summary>
        /// Returns null for a null source. Otherwise it copies id, text, sound, email flag,
        /// abbreviation and repeat count onto a new instance bound to the given owner; event
        /// subscribers are not copied.
        /// </summary>
        public static ExecWorkflowTextAndSound CreateCopy(ExecWorkflowTextAndSound rhs, ref WorkflowItem owner)
        {
            if (rhs == null)
                return null;

            return new ExecWorkflowTextAndSound(ref owner)
            {
                m_id = rhs.m_id,
                m_text = rhs.m_text,
                m_sound = rhs.m_sound,
                m_email = rhs.m_email,
                m_abbreviation = rhs.m_abbreviation,
                m_repeat = rhs.m_repeat
            };
        }


        public override bool Exec()
        {
            if (m_repeat < 1)
                return false;

            if (m_owner == null)
                return false;

            string strategy_name = string.Empty;

            // Looks for the portfolio whose strategies include this step's Strategy, compared by
            // reference, and takes that portfolio's name. Null portfolios and null entries are
            // skipped, and both loops stop at the first match.
            foreach (galdaLio.Portfolio.PortfolioData p in galdaLio.Portfolio.PortfolioData.instances)
            {
                if (p == null)
                    continue;

                if (p.Strategies != null)
                    foreach (KeyValuePair<string, galdaLio.Strategies.StrategyContext> activeStrategy in p.Strategies)
                    {
                        if (activeStrategy.Value == null)
                            continue;

                        if (activeStrategy.Value == Strategy)
                            strategy_name = p.Name;


                        if (!string.IsNullOrEmpty(strategy_name))
                            break;
                    }

                if (!string.IsNullOrEmpty(strategy_name))
                    break;
            }



            string _title = "Strategy Notification";


            // A match needs a non-null entry equal to Strategy, so Strategy is non-null here.
            // Portfolio "P1" with strategy "S1" gives "Strategy P1-S1 Notification".
            if (!string.IsNullOrEmpty(strategy_name))
                _title = "Strategy " + strategy_name + "-" + Strategy.Name + " Notification";





            string _message = string.Empty;


            string m = m_text;


            // With email on, the window text gets a blank line and a "Strategy Data:" heading
            // appended. The email itself is sent with the plain m_text.
            if (m_email)
                m = m_text + Environment.NewLine + Environment.NewLine + "Strategy Data: " + Environment.NewLine;


            // Quick-alert items use a dedicated window showing current, max-risk and max-profit
            // amounts and the percent figure. On this path _message is empty and m is not used.
            if (m_owner.FromExecQuickAlert)
            {


                double l = 0;
                double sl = 0;
                double tpp = 0;
                double entry = 0;
                // The currency symbol starts as the current culture's, is replaced by the
                // strategy's, and then by its exchange info's when that is present.
                string str = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;

                if (Strategy != null)
                {
                    l = Strategy.AtNow_AssetCurrency;
                    sl = Strategy.MaxRisk_AssetCurrency;
                    tpp = Strategy.MaxProfit_AssetCurrency;
                    entry = Strategy.AtNowPercent;



                    str = Strategy.CurrencySymbol;
                    if (Strategy.MonetaryExchangeInfo != null)
                        str = Strategy.MonetaryExchangeInfo.CurrencySymbol;
                }


                frmQuickAlertNotification.ShowNotification(_title, _message, m_text, l, sl, tpp, entry, str, this);

            }
            else
            {
                System.Windows.Forms.Form fNotification = beeUI.beeDialogs.ShowTaskMessage(_title, m, false);

                // Only the plain task-message window is hooked so that closing it raises
                // OnTextMessageClosed.
                if (fNotification != null)
                    fNotification.FormClosed += Notification_FormClosed;
            }




            // And play sound

            Task.Run(PlaySound);


            // The first email argument is the owner's strategy suggested name, or the title when
            // the owner has no strategy.
            string to = _title;
            if (m_owner.Strategy != null)
                to = m_owner.Strategy.GetSuggestedName();


            if (m_email)
                SendNotificationEMail(to, m_text);



            // Reached only after the notification was shown, so each Exec that returns true uses
            // up one repeat.
            DecreaseRepeatCount();


            return true;
        }

       


        private void Notification_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            OnTextMessageClosed?.Invoke(this, System.EventArgs.Empty);
        }



        /// <summary>
        /// Runs on a thread-pool task, so PlaySync blocks that task and not the caller until the
        /// file ends. Empty or missing paths return silently.
        /// </summary>
        private void PlaySound()
        {
            if (string.IsNullOrEmpty(m_sound))
                return;

            if (!File.Exists(m_sound))
                return;


            using (SoundPlayer player = new SoundPlayer(m_sound))
                player.PlaySync();
        }

        public override ctlWorkflowItemBaseEditor CreateFrame()
        {
            return new ctlExecWorkflowTextSound(this);
        }

        /// <summary>
        /// The abbreviation wins when set. Otherwise text "Hi" with sound "C:\a\bell.wav" gives
        /// "Text: Hi, Sound: bell".
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(m_abbreviation))
                return m_abbreviation;

            // Create new string
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (!string.IsNullOrEmpty(m_text))
                sb.Append("Text: " + m_text);
            else
                sb.Append("Text: (none)");

            if (!string.IsNullOrEmpty(m_sound))
                sb.Append(", Sound: " + System.IO.Path.GetFileNameWithoutExtension(m_sound));
            else
                sb.Append(", Sound: (none)");

            return sb.ToString();
        }


        private void ProtoAfterDeserialization()
        {

        }

        /// <summary>
        /// Runs before stored field values are applied, so data that lacks m_email leaves it false.
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            m_email = false;
        }


        [OnDeserializing]
        private void OnDeserializing(System.Runtime.Serialization.StreamingContext sc)
        {
            ProtoBeforeDeserialization();
        }

        [OnDeserialized]
        private void OnDeserialized(System.Runtime.Serialization.StreamingContext sc)
        {
            ProtoAfterDeserialization();
        }

        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;



            // Fields are written into a memory buffer first, and the whole buffer is then passed
            // to LoadSave.Write; the reader mirrors this with LoadSave.Read into a stream.
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter temp = new BinaryWriter(ms))
                {
                    temp.Write(MAGIC_NUMBER);

                    temp.Write(BINARYWRITER_VERSION);

                    // Null is replaced with empty because BinaryWriter.Write(string) throws on
                    // null; this changes the fields themselves.
                    if (string.IsNullOrEmpty(m_text))
                        m_text = string.Empty;

                    if (string.IsNullOrEmpty(m_sound))
                        m_sound = string.Empty;

                    // Base fields sit between the header and the text, so the reader must call
                    // INT_ReadBinaryReader at the same point.
                    INT_SaveBinaryWriter(temp);

                    temp.Write(m_text);
                    temp.Write(m_sound);
                    temp.Write(m_email);

                    calneVo.LoadSave.Write(bw, ms);
                }
            }

        }

        internal static ExecWorkflowTextAndSound ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;

            ExecWorkflowTextAndSound Result;

            using (MemoryStream ms = new MemoryStream())
            {
                BaseItems.LoadSave.Read(br, ms);

                Result = ReadBinaryReader(ms);
            }

            return Result;
        }

        internal static ExecWorkflowTextAndSound ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null)
                return null;

            // Rewinds so reading starts at the magic number wherever the stream was left.
            ms.Seek(0, System.IO.SeekOrigin.Begin);

            ExecWorkflowTextAndSound Result = null;



            using (BinaryReader br = new BinaryReader(ms))
            {
                bool exit_loop = false;

                // The loop body runs at most once: a bad magic number breaks out with Result still
                // null, and a full read sets exit_loop.
                while (!exit_loop)
                {
                    if (br.ReadInt32() != MAGIC_NUMBER)
                        break;


                    int version = br.ReadInt32();

                    WorkflowItem owner = null;
                    // Items read back are created with a null owner.
                    Result = new ExecWorkflowTextAndSound(ref owner);


                    Result.INT_ReadBinaryReader(br);
                    Result.m_text = br.ReadString();
                    Result.m_sound = br.ReadString();


                    if (version > 1)
                        Result.m_email = br.ReadBoolean();


                    exit_loop = true;
                }

            }

            return Result;
        }
    }
}
