/*
 * Abstract base for workflow actions attached to a workflow item. It holds the owner, an id, a
 * display abbreviation and a repeat counter, and reaches the strategy and manager through the
 * owner. Subclasses implement Exec and CreateFrame, and use the shared helpers: FinalizeTrade
 * prices a trade from the security's bid or ask and hands it on according to the owner's
 * order-placement mode, DecreaseRepeatCount consumes one repetition, and SendNotificationEMail
 * sends a message through an HTTP GET. Copying and loading are dispatched by concrete type:
 * CreateExecutorCopy matches the runtime type, and ReadBinaryReader reads a leading int tag and
 * passes the stream to the matching subclass reader.
 */
using System;
using System.Linq;

using galdaLio.Strategies;
using DataFeed;
using zalneBex;
using beeSettings;
using System.IO;

using IxroLio.UI;
using IxroLio.Workflow.Edit.Frames;
using IxroLio.Workflow.Executors;

using System.Web;
using System.Net.NetworkInformation;

using System.Windows.Forms;
using IxroLio.Workflow.Core.Forms;

namespace IxroLio.Workflow
{
    /// <summary>
    /// Executor root class
    /// </summary>
    public abstract class WorkflowExecutor : WorkflowSerializable, IWorkflowIterationCounter
    {
        /// <summary>
        /// Owner item. SetOwner replaces it and Dispose clears it. Strategy and Manager read
        /// through it, so both return null while it is null.
        /// </summary>
        protected WorkflowItem m_owner;

        protected string m_abbreviation = string.Empty;
        /// <summary>
        /// Each new executor starts with a fresh id. The ID setter or INT_ReadBinaryReader can
        /// later replace it with a stored one.
        /// </summary>
        protected Guid m_id = Guid.NewGuid();

        /// <summary>
        /// Written first by INT_SaveBinaryWriter. INT_ReadBinaryReader reads it back but ignores
        /// its value.
        /// </summary>
        protected const int INT_BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Used as the first format argument when SendNotificationEMail builds its request query.
        /// </summary>
        private const string EMAIL_NOTIFICATION_URL = "https://www.mailrelay.example/notify/mail_sender.php";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner">Owner workflow item</param>
        public WorkflowExecutor(ref WorkflowItem owner)
        {
            // The ref parameter is only read, so the executor keeps the same owner reference the
            // caller passed.
            m_owner = owner;
        }

        #region WorkflowExecutor Members

        /// <summary>
        /// assigned id
        /// </summary>
        public Guid ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        /// <summary>
        /// Owner workflow item
        /// </summary>
        public virtual WorkflowItem Owner
        {
            get
            {
                return m_owner;
            }
        }

        /// <summary>
        /// Strategy acquired from owner workflow item
        /// </summary>
        public virtual galdaLio.Strategies.StrategyContext Strategy
        {
            get
            {
                // A missing owner yields null rather than an exception. Manager follows the same
                // rule.
                if (m_owner == null) return null;
                return m_owner.Strategy;
            }
        }

        /// <summary>
        ///  Manager acquired from owner workflow item
        /// </summary>
        public virtual WorkflowManager Manager
        {            
            get
            {
                if (m_owner == null) return null;
                return m_owner.Manager;
            }
        }

        /// <summary>
        /// Starts at 1. The setter and DecreaseRepeatCount keep it at zero or above.
        /// INT_ReadBinaryReader assigns it directly without that check.
        /// </summary>
        protected int m_repeat = 1;
        /// <summary>
        /// Repeat count
        /// </summary>
        public virtual int RepeatCount
        {

            get
            {
                return m_repeat;
            }
            set
            {
                // Negative values are dropped silently. Setting -1 leaves the previous count in
                // place, while 0 is accepted.
                if (value < 0)
                    return;
                m_repeat = value;
            }
        }
        /// <summary>
        /// Exec
        /// </summary>
        /// <returns>false if execution is not complete</returns>
        public abstract bool Exec();

        /// <summary>
        /// Each concrete executor supplies its own editor control.
        /// </summary>
        public abstract ctlWorkflowItemBaseEditor CreateFrame();

        /// <summary>
        /// abbreviated name for display
        /// </summary>
        public virtual string Abbreviation
        {
            get
            {
                return m_abbreviation;
            }
            set
            {
                m_abbreviation = value;
            }
        }

        /// <summary>
        /// Reports the raw repeat count and always returns true, so a counter is offered for every
        /// executor, including the int.MaxValue case.
        /// </summary>
        public bool GetDisplayCounter(out int counter)
        {
            counter = m_repeat;
            return true;
        }

        /// <summary>
        /// Drops the owner before base disposal. Afterwards Strategy and Manager return null, and
        /// FinalizeTrade returns false at its first check.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.m_owner = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Matches the exact runtime type rather than using an is-check. A subclass of one of these
        /// types, or any unlisted type, returns null. Each copy is built with the source's owner
        /// passed by ref. The rhs parameter itself is never reassigned.
        /// </summary>
        public static WorkflowExecutor CreateExecutorCopy(ref WorkflowExecutor rhs)
        {
            if (rhs == null) return null;

            Type type = rhs.GetType();

            if (type == typeof(ExecWorkflowTrailingStopSingle))
                return ExecWorkflowTrailingStopSingle.CreateCopy(rhs as ExecWorkflowTrailingStopSingle, ref rhs.m_owner);

            if (type == typeof(ExecWorkflowTrailingStopAll))
                return ExecWorkflowTrailingStopAll.CreateCopy(rhs as ExecWorkflowTrailingStopAll, ref rhs.m_owner);

            if (type == typeof(ExecWorkflowFlatSingle))
                return ExecWorkflowFlatSingle.CreateCopy(rhs as ExecWorkflowFlatSingle, ref rhs.m_owner);
            
            if (type == typeof(ExecWorkflowFlatAll))
                return ExecWorkflowFlatAll.CreateCopy(rhs as ExecWorkflowFlatAll, ref rhs.m_owner);

            if (type == typeof(ExecWorkflowRollingSimple))
                return ExecWorkflowRollingSimple.CreateCopy(rhs as ExecWorkflowRollingSimple, ref rhs.m_owner); 
           
             if (type == typeof(ExecWorkflowNotificationSound))
                return ExecWorkflowNotificationSound.CreateCopy(rhs as ExecWorkflowNotificationSound, ref rhs.m_owner);
            
            if (type == typeof(ExecWorkflowTextMessage))
                return ExecWorkflowTextMessage.CreateCopy(rhs as ExecWorkflowTextMessage, ref rhs.m_owner);

            if (type == typeof(ExecWorkflowTextAndSound))
                return ExecWorkflowTextAndSound.CreateCopy(rhs as ExecWorkflowTextAndSound, ref rhs.m_owner);

            if (type == typeof(ExecWorkflowActivate))
                return ExecWorkflowActivate.CreateCopy(rhs as ExecWorkflowActivate, ref rhs.m_owner);

            if (type == typeof(ExecWorkflowDeactivate))
                return ExecWorkflowDeactivate.CreateCopy(rhs as ExecWorkflowDeactivate, ref rhs.m_owner);

            if (type == typeof(ExecWorkflowSell))
                return ExecWorkflowSell.CreateCopy(rhs as ExecWorkflowSell, ref rhs.m_owner);

            if (type == typeof(ExecWorkflowBuy))
                return ExecWorkflowBuy.CreateCopy(rhs as ExecWorkflowBuy, ref rhs.m_owner);

            if (type == typeof(ExecWorkflowImmediateHedge))
                return ExecWorkflowImmediateHedge.CreateCopy(rhs as ExecWorkflowImmediateHedge, ref rhs.m_owner);

            if (type == typeof(ExecWorkflowEnableDisableHedge))
                return ExecWorkflowEnableDisableHedge.CreateCopy(rhs as ExecWorkflowEnableDisableHedge, ref rhs.m_owner);
            
            return null;
        }

        /// <summary>
        /// The base executor reports no reference security; subclasses may override this.
        /// </summary>
        public virtual bool HasReferenceSecurity(ref galdaLio.Security security)
        {
            return false;
        }

        /// <summary>
        /// Finalize trade - places or sends it in simulation
        /// </summary>
        /// <param name="t">Trade to finalize</param>
        /// <param name="security">Security it has been placed on</param>
        /// <returns>true if finalization is success</returns>
        protected virtual bool FinalizeTrade(galdaLio.Trades.Trade t, OrderSmartMove smartMove, galdaLio.Security security)
        {
            // Any exception inside is logged and turned into false, so callers only see success or
            // failure.
            try
            {
                // Strategy is read through the owner, so a null owner already fails here. Only the
                // remaining checks guard the trade and security arguments.
                if (Strategy == null) return false;
                if (m_owner == null) return false;
                if (t == null) return false;
                if (security == null) return false;

                #region notify strategy stats for future backtest
           
                // The weekday and time-of-day are taken from two separate DateTime.Now reads and
                // go only into the log line. For example, RequestQuantity -5 is logged as SEL with
                // quantity 5.
                var days = DateTime.Now.DayOfWeek;
                var time = DateTime.Now.TimeOfDay;
                var price = t.RequestUserPrice;

                //fill data
                var dayTime = $"[{days}] [{time}] " + $"[{ (t.RequestQuantity > 0 ? "BUY" : "SEL")}] ";
                var Quantity = Math.Abs(t.RequestQuantity).ToString();

                //log info
                zalneBex.Logger.Iceberg.InfoFormat(Core.Resources.frmQuickAlertNotification.Ⴥ(6, 3), security.Name, m_owner.Name, Quantity , dayTime, price);

                #endregion

                // A trade with positive quantity is a buy and takes the ask; zero or negative
                // quantity is treated as a sell and takes the bid. The same sign rule picks the
                // BUY/SEL label above.
                t.SetRequestPrice(t.RequestQuantity > 0 ? security.Ask : security.Bid);


                // When smartMove is null, the trade keeps whatever SmartMove it already has.
                if (smartMove != null)
                {
                    /* copy to avoid issues with multiple workflow brackets using the same settings class object */
                    t.SmartMove = new OrderSmartMove(smartMove); 
                }
                
                // Suggest mode reprices the trade and hands it to the strategy without placing it.
                // The manual real-market mode places with false, and the automatic modes place
                // with true. Any other mode returns false without placing or notifying.
                switch (m_owner.OrdersPlaceMode)
                {
                    case AutoOrdersPlaceMode.AUTO_PLACE_SUGGEST:
                        {
                                zalneBex.Logger.Iceberg.DebugFormat(Core.Resources.frmQuickAlertNotification.Ⴥ(14, 9), security.Name, m_owner.Name);
                                // Overwrites the bid or ask price set above with the security's
                                // limit price, computed from the trade's price type, user price
                                // and quantity.
                                t.SetRequestPrice(security.GetLimitPrice(t.RequestPriceType, t.RequestUserPrice, t.RequestQuantity));
                                m_owner.Strategy.FireOnAddFullAutoTrade(security, t);
                            return true;
                        }

                    case AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_MANUAL:
                        {
                                zalneBex.Logger.Iceberg.DebugFormat(Core.Resources.frmQuickAlertNotification.Ⴥ(14, 25), security.Name, m_owner.Name);
                                t.PlaceNoDOM(false);
                                m_owner.Strategy.FireOnAddFullAutoTrade(security, t);
                            return true;
                        }

                    case AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_AUTOMATIC:
                        {
                            zalneBex.Logger.Iceberg.DebugFormat(Core.Resources.frmQuickAlertNotification.Ⴥ(14, 19), security.Name, m_owner.Name);
                            t.PlaceNoDOM(true);
                            m_owner.Strategy.FireOnAddFullAutoTrade(security, t);
                            return true;
                        }
                    // Paper trading has no body and falls through, so it is placed exactly like
                    // the automatic no-confirm mode.
                    case AutoOrdersPlaceMode.AUTO_PLACE_PAPERTRADING:

                    case AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_AUTOMATIC_NO_CONFIRM:
                        {
                            zalneBex.Logger.Iceberg.DebugFormat(Core.Resources.frmQuickAlertNotification.Ⴥ(14, 32), security.Name, m_owner.Name);
                            t.PlaceNoDOM(true);
                            // Only this branch rechecks Strategy before notifying; the others rely
                            // on the guard at the top.
                            if (m_owner.Strategy != null)
                                m_owner.Strategy.FireOnAddFullAutoTrade(security, t);
                            return true;
                        }
                    default:
                        return false;
                }

            }
            catch (Exception exc)
            {
                zalneBex.Logger.Iceberg.Error(exc);
                return false;
            }            
        }

        /// <summary>
        /// int.MaxValue marks a count that is never consumed. Otherwise a count of 3 becomes 2, and
        /// 0 stays at 0.
        /// </summary>
        protected virtual void DecreaseRepeatCount()
        {
            if (m_repeat == int.MaxValue) return;

            if (m_repeat > 0)
                m_repeat--;
        }

        /// <summary>
        /// Shows the abbreviation when it is non-empty, and otherwise the base type's text.
        /// </summary>
        public override string ToString()
        {
            return (!String.IsNullOrEmpty(m_abbreviation)) ? m_abbreviation : base.ToString();
        }

        /// <summary>
        /// Replaces only the owner. Id, abbreviation and repeat count are untouched.
        /// </summary>
        public virtual void SetOwner(ref WorkflowItem owner)
        {
            m_owner = owner;
        }

        /// <summary>
        /// Builds a query from a format resource, the endpoint and three URL-encoded values: a
        /// fixed resource value, the subject and the body. It then issues a GET through HttpHelper.
        /// A failed request raises no exception. A thrown exception is logged with the subject and
        /// swallowed.
        /// </summary>
        protected void SendNotificationEMail(string subject, string body)
        {

            try
            {
                bool success;
                var query = string.Format(Core.Resources.frmQuickAlertNotification.Ⴥ(18, 15), EMAIL_NOTIFICATION_URL, HttpUtility.UrlEncode(Core.Resources.frmQuickAlertNotification.Ⴥ(18, 42)), HttpUtility.UrlEncode(subject), HttpUtility.UrlEncode(body));
                
                HttpHelper.Instance.GetRequest(query, out success, null, 2, 0, 30, 10000, 1);

                if (!success)
                {
                    // Debug.Assert only acts in debug builds, so in release a failed send passes
                    // without notice.
                    System.Diagnostics.Debug.Assert(false);
                }
            }
            catch (Exception exc)
            {
                Logger.Iceberg.Error(Core.Resources.frmQuickAlertNotification.Ⴥ(18, 57) + subject, exc);

            }

        }

        /// <summary>
        /// Writes nothing. The shared executor fields have their own writer, INT_SaveBinaryWriter.
        /// </summary>
        public override void SaveBinaryWriter(BinaryWriter bw)
        {

        }

        internal void INT_SaveBinaryWriter(BinaryWriter b)
        {
            if (b == null) return;
            // BinaryWriter.Write(string) rejects null, so a null abbreviation is stored as an
            // empty string.
            if ((m_abbreviation == null))
                m_abbreviation = string.Empty;
            b.Write(INT_BINARYWRITER_VERSION);
            // Guid.ToByteArray yields 16 bytes, which matches the ReadBytes(16) in
            // INT_ReadBinaryReader.
            b.Write(m_id.ToByteArray());
            b.Write(m_abbreviation);
            b.Write(m_repeat);
        }


        internal void INT_ReadBinaryReader(BinaryReader b)
        {
            if (b == null) return;
            // The version is consumed only to keep the read position aligned with the write order.
            b.ReadInt32();
            // If fewer than 16 bytes remain, ReadBytes returns a shorter array and the Guid
            // constructor throws.
            m_id = new Guid(b.ReadBytes(16));
            m_abbreviation = b.ReadString();
            m_repeat = b.ReadInt32();
        }

        #endregion

        /// <summary>
        /// Passes br and a fresh memory stream to calneVo.LoadSave.Read, then decodes the executor
        /// from that memory stream. The stream is disposed in finally, after the decoded object has
        /// been returned from the inner call.
        /// </summary>
        internal static WorkflowSerializable ReadBinaryReader(System.IO.BinaryReader br)
        {
            if ((br == null))
                return null;
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            try
            {
                calneVo.LoadSave.Read(br, ms);
                return ReadBinaryReader(ms);
            }
            finally
            {
                if (ms != null)
                    ms.Dispose();
            }
        }

        internal static WorkflowSerializable ReadBinaryReader(System.IO.MemoryStream ms)
        {
            if (ms == null)
                return null;
            // Rewinds so the tag is read from the start, regardless of where filling the stream
            // left the position.
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            // Disposing this reader in finally also closes ms. Each subclass reader must therefore
            // finish with the stream before it returns.
            System.IO.BinaryReader b = new System.IO.BinaryReader(ms);
            try
            {
                int mytag;
                // The first int selects the concrete executor. The same stream is passed on after
                // the tag has been read from it.
                mytag = b.ReadInt32();
                // A tag with no matching case leaves the switch and ends at the null return below.
                switch (mytag)
                {
                    case 45485425:
                        {
                            return Executors.ExecWorkflowFlatSingle.ReadBinaryReader(ms);
                        }
                    case 191505075:
                        {
                            return Executors.ExecWorkflowFlatAll.ReadBinaryReader(ms);
                        }
                    case 390480573:
                        {
                            return Executors.ExecWorkflowImmediateHedge.ReadBinaryReader(ms);
                        }
                    case 491140065:
                        {
                            return Executors.ExecWorkflowNotificationSound.ReadBinaryReader(ms);
                        }

                    case 491662837:
                        {
                            return Executors.ExecWorkflowTextMessage.ReadBinaryReader(ms);
                        }
                    case 510270829:
                        {
                            return Executors.ExecWorkflowActivate.ReadBinaryReader(ms);
                        }
                    case 540822187:
                        {
                            return Executors.ExecWorkflowDeactivate.ReadBinaryReader(ms);
                        }
                    case 662717823:
                        {
                            return Executors.ExecWorkflowTrailingStopSingle.ReadBinaryReader(ms);
                        }
                    case 662755115:
                        {
                            return Executors.ExecWorkflowEnableDisableHedge.ReadBinaryReader(ms);
                        }
                    case 745634609:
                        {
                            return Executors.ExecWorkflowTextAndSound.ReadBinaryReader(ms);
                        }
                    case 846129492:
                        {
                            return Executors.ExecWorkflowBuy.ReadBinaryReader(ms);
                        }
                    case 871983282:
                        {
                            return Executors.ExecWorkflowRollingSimple.ReadBinaryReader(ms);
                        }
                    case 872449473:
                        {
                            return Executors.ExecWorkflowSell.ReadBinaryReader(ms);
                        }
                    case 906950397:
                        {
                            return Executors.ExecWorkflowTrailingStopAll.ReadBinaryReader(ms);
                        }
                }
            }
            finally
            {
                if (b != null)
                    b.Dispose();
            }
            // Reached only for an unrecognized tag, after the reader and stream have been closed.
            return null;
        }


    }
}
