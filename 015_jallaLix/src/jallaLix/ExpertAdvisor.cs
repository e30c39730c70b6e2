/*
 * Holds a named pair of buy and sell scripts, each run through its own PrinoTec.EasyScript.Alert,
 * with both alerts reading the same bar series. RunScript runs the buy script first and then the
 * sell script. When a script returns true, it records the signal, a timestamp and a message built
 * by ParseMessage, then shows a notification form on a separate STA thread and waits up to ten
 * seconds for it. The symbol name and advisor message are read and written under one lock object,
 * which is recreated after deserialization.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

using System.ComponentModel;
using System.Linq.Expressions;


using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeScriptEditor;
using beeDictionary;
using beeScripts;
using brameDor;
using PrinoTec.EasyScript;

namespace jallaLix
{
    [Serializable]
    public class ExpertAdvisor
    {
        #region Signal Properties
        /// <summary>
        /// None is the starting value set by both constructors, before any script has fired.
        /// </summary>
        public enum BuyOrSell
        {
            Buy,
            Sell,
            None,
        }

        private BuyOrSell _signal;
        private DateTime _signalDateTime;
        private string _name;
        private string _description;
        private string _message;

        public BuyOrSell Signal
        {
            get { return _signal; }
            set { _signal = value; }
        }
        public DateTime SignalDateTime
        {
            get { return _signalDateTime; }
            set { _signalDateTime = value; }
        }
        #endregion

        #region Advisor Properties
        public string Name
        {
            get { return _name; }
            set
            {
                // Length is read before anything else, so a null name fails here with a
                // NullReferenceException. For example, a 200-character name is accepted and a
                // 201-character name throws ArgumentException.
                if (value.Length > 200)
                    throw new System.ArgumentException("parameter Name cannot exceed 200 chunks of data");
                _name = value;
            }
        }
        public string Description
        {
            get { return _description; }
            set
            {
                // The same check as Name, with a limit of 1000 characters, so null also fails on
                // Length.
                if (value.Length > 1000)
                    throw new System.ArgumentException("parameter Description cannot exceed 1000 chunks of data");
                _description = value; 
            }
        }
        /// <summary>
        /// There is no backing field: the script text is stored in alertBuy.AlertScript, so it goes
        /// wherever that object goes.
        /// </summary>
        public string BuyScript
        {
            get { return alertBuy.AlertScript; }
            set { alertBuy.AlertScript = value; }
        }
        public string SellScript
        {
            get { return alertSell.AlertScript; }
            set { alertSell.AlertScript = value; }
        }
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public AlertIdentification identification = new AlertIdentification();
        public string symbolName
        {
            get
            {
                string result = string.Empty;

                // The lock is copied into a local so that finally exits the same object it
                // entered, even if locker is swapped in the meantime. lockWasTaken makes sure Exit
                // runs only after Enter actually took the lock.
                object temp = this.locker;
                bool lockWasTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(temp, ref lockWasTaken);
                    result = m_symbolName;
                }
                finally
                {
                    if (lockWasTaken)
                    {
                        System.Threading.Monitor.Exit(temp);
                    }
                }
                return result;
            }
            set
            {
                // Same locking pattern as the getter, so a write never overlaps a read of
                // m_symbolName.
                object temp = this.locker;
                bool lockWasTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(temp, ref lockWasTaken);
                    m_symbolName = value;
                }
                finally
                {
                    if (lockWasTaken)
                    {
                        System.Threading.Monitor.Exit(temp);
                    }
                }
            }
        }
        [NonSerialized]
        private string m_symbolName = string.Empty;
        
        public string AdvisorMessage
        {
            get
            {
                string result = string.Empty;

                // Guards m_advisorMessage the same way as symbolName. RunScript writes it on the
                // calling thread, and ShowNotification reads it on the notification thread.
                object temp = this.locker;
                bool lockWasTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(temp, ref lockWasTaken);
                    result = m_advisorMessage;
                }
                finally
                {
                    if (lockWasTaken)
                    {
                        System.Threading.Monitor.Exit(temp);
                    }
                }
                return result;
            }
            set
            {
                object temp = this.locker;
                bool lockWasTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(temp, ref lockWasTaken);
                    m_advisorMessage = value;
                }
                finally
                {
                    if (lockWasTaken)
                    {
                        System.Threading.Monitor.Exit(temp);
                    }
                }
            }
        }

        [NonSerialized]
        public string m_advisorMessage = string.Empty;

        /// <summary>
        /// Holds at most one shared notification form. ShowNotification fills it the first time it
        /// finds it empty.
        /// </summary>
        [NonSerialized]
        public calneVo.ThreadSafeObject<frmSignalNotification> notification = new calneVo.ThreadSafeObject<frmSignalNotification>(null);

        [NonSerialized]
        private object locker = new object();

        /// <summary>
        /// Deserialization does not run field initializers, so the NonSerialized locker would stay
        /// null. Recreating it here lets the property getters and setters lock again.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        private void RestoreLocker(System.Runtime.Serialization.StreamingContext context)
        {
            locker = new object();
        }

        [NonSerialized]
        public PrinoTec.EasyScript.Alert
            alertBuy = new PrinoTec.EasyScript.Alert();

        [NonSerialized]
        public PrinoTec.EasyScript.Alert
            alertSell = new PrinoTec.EasyScript.Alert();

        /// <summary>
        /// The getter reads only the buy alert's series. The setter gives the same series to both
        /// alerts, so both scripts evaluate the same bars.
        /// </summary>
        public DataFeed.BarSerie Bars
        {
            get { return alertBuy.m_records; }
            set 
            { 
                alertBuy.m_records = value;
                alertSell.m_records = value;
            }
        }
        #endregion

        #region Constructors
        public ExpertAdvisor()
        {
            // Assigning through the properties applies the length checks. The empty strings pass
            // them.
            Name = string.Empty;
            Description = string.Empty;
            BuyScript = string.Empty;
            SellScript = string.Empty;
            Message = string.Empty;
            Signal = BuyOrSell.None;
            SignalDateTime = DateTime.MinValue;
        }
        /// <summary>
        /// Passing a null name or description throws, because the setters read Length.
        /// </summary>
        public ExpertAdvisor(string name, string description, string buyScript, string sellScript, string message)
        {
            this.Name = name;
            this.Description = description;
            this.BuyScript = buyScript;
            this.SellScript = sellScript;
            this.Message = message;
            this.Signal = BuyOrSell.None;
            this.SignalDateTime = DateTime.MinValue;
        }
        #endregion

        #region Private & Protected Members
        /// <summary>
        /// Example: Message "Go &lt;longlocals.short&gt; now". On the first pass beginIndex is 3
        /// and the snapshot is "longlocals.short", with "locals." at index 4. Buy gives "Go long
        /// now", Sell gives "Go short now", and None gives "Go longlocals.short now".
        /// </summary>
        public string ParseMessage(BuyOrSell buySell)
        {
            string message = this.Message;

            // Each pass strips the first "<" and the first ">" after it, so text between them replaces the
            // whole bracket. Each pass removes one bracket pair. The loop stops once either sign
            // is missing. A ">" that comes before the first "<" is left as plain text.
            int beginIndex = message.IndexOf("<"), endIndex = message.IndexOf(">", beginIndex + 1);
            // When there is no "<", beginIndex is -1 and the search for ">" starts at 0. The loop
            // still stops, because beginIndex is negative.
            while (beginIndex >= 0 && endIndex >= 0)
            {
                string snapshot = message.Substring(beginIndex + 1, endIndex - beginIndex - 1);
                int indexOfLocals = snapshot.IndexOf("locals.");

                // A "locals." at index 0 leaves the snapshot unchanged, because the test is
                // greater than zero. Buy keeps the text before it. Sell keeps the text after the
                // whole marker. None keeps the whole snapshot.
                if (indexOfLocals > 0)
                {
                    if (buySell == ExpertAdvisor.BuyOrSell.Buy)
                        snapshot = snapshot.Substring(0, indexOfLocals);
                    else if (buySell == ExpertAdvisor.BuyOrSell.Sell)
                        snapshot = snapshot.Substring(indexOfLocals + "locals.".Length);
                }

                // Each rebuild restarts the search from the start of the new string. Any "<"
                // inside a snapshot, as in "<a<b>", stays in the output as plain text.
                message = message.Substring(0, beginIndex) + snapshot + message.Substring(endIndex + 1);

                beginIndex = message.IndexOf("<");
                endIndex = message.IndexOf(">", beginIndex + 1);
            }
            return message;
        }

        /// <summary>
        /// Both scripts run on every call. If both return true, Signal ends as Sell and two
        /// notifications are shown in turn. The buy time comes from LocalSettings.LocalTime, and
        /// the sell time from DateTime.Now.
        /// </summary>
        public void RunScript()
        {
            if (alertBuy.RunScript(beeUserFunctionManager.UserFunctionManager.Instance) == true)
            {
                Signal = BuyOrSell.Buy;
                SignalDateTime = LocalSettings.LocalTime;
                AdvisorMessage = ParseMessage(Signal);

                // WinForms forms need an STA thread, so the notification runs on its own thread
                // with that apartment state.
                System.Threading.Thread buyThread = new System.Threading.Thread(() => { ShowNotification(); });
                buyThread.SetApartmentState(System.Threading.ApartmentState.STA);

                buyThread.Start();

                // Join blocks the caller for up to 10000 ms. If the thread is still running after
                // that, it is aborted, so RunScript never waits longer than that per signal.
                if (buyThread.Join(10000) == false)
                    buyThread.Abort();
            }

            // The sell check runs whether or not the buy script fired.
            if (alertSell.RunScript(beeUserFunctionManager.UserFunctionManager.Instance) == true)
            {
                Signal = BuyOrSell.Sell;
                SignalDateTime = DateTime.Now;
                AdvisorMessage = ParseMessage(Signal);

                System.Threading.Thread sellThread = new System.Threading.Thread(() => { ShowNotification(); });
                sellThread.SetApartmentState(System.Threading.ApartmentState.STA);

                sellThread.Start();

                if (sellThread.Join(10000) == false)
                    sellThread.Abort();
            }
        }

        protected void ShowNotification()
        {
            // The lambda passed to TestAndSet builds a form only while the held value is null, so
            // later signals reuse the existing form.
            notification.TestAndSet(f => f == null, f =>
            {
                frmSignalNotification created = null;

                // Uses the active form if there is one, and otherwise the first open form. With no
                // open form at all, the new form is built on this STA thread.
                Form control = Form.ActiveForm;
                if (control == null && Application.OpenForms != null && Application.OpenForms.Count > 0)
                    control = Application.OpenForms[0];

                if (control == null)
                {
                    created = new frmSignalNotification();
                }
                else
                {
                    // Invoke runs the constructor on the chosen form's UI thread and blocks until
                    // it finishes, so created is set before it is returned.
                    control.Invoke((MethodInvoker)delegate
                    {
                        created = new frmSignalNotification();
                    });
                }

                return created;
            });

            // If no form is held, the signal is dropped without showing anything.
            if (notification.Value == null)
                return;

            // The form receives the symbol, parsed message, advisor name and signal time, each
            // read when this line runs.
            notification.Value.ExpertAdvisor(symbolName, AdvisorMessage, Name, SignalDateTime);
        }
        #endregion
    }
}
