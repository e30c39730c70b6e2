/*
 * Runs an alert's script against its bar series and tracks whether the alert has fired. RunScript
 * hands the records and the UseRequiredBars setting to a single reused Script object, runs the
 * script text with the cached wrapped form, and reads the string result. On "pass" it marks the
 * alert checked, stamps the time and raises OnAlert. OnAlertSignal is raised as well only if the
 * prior status was not checked. A result carrying the error marker raises OnScriptError instead.
 * Checked reports a pass only for five minutes after it happened, and AlertEventArgs carries
 * symbol, name and identification to handlers.
 */
using System;
using System.Collections.Generic;

using DataFeed;
using beeUserFunctionManager;

namespace PrinoTec.EasyScript {
    public partial class Alert
    {
        internal string symbolText;
        internal string alertNameText;
        internal string alertScriptText;
        /// <summary>
        /// Cache of the wrapped script that the script object returns, passed back in on the next
        /// run; the AlertScript setter empties it so changed text is wrapped again.
        /// </summary>
        internal string wrappedScript;

        private readonly Script m_scriptObject;

        // alert status saving
        private bool m_prevChecked;
        private bool m_checked;
        private bool m_useRequiredBars;
        /// <summary>
        /// DateTime.MinValue means no pass since construction or ResetCheckedStatus, which
        /// UseLastBarForAlertStatus treats as expired.
        /// </summary>
        private DateTime m_timeChecked;

        public AlertIdentification identification;
        public BarSerie m_records;
        public List<string> calledUserFunctions;

        public event EventHandler<ScriptErrorEventArgs> OnScriptError;
        public event EventHandler<AlertEventArgs> OnAlert;
        public event EventHandler<AlertEventArgs> OnAlertSignal;

        private void SendScriptError(ScriptErrorEventArgs e)
        {
            if (OnScriptError != null)
                OnScriptError(this, e);
        }

        private void SendAlert(AlertEventArgs e)
        {
            if (this.OnAlert != null)
                this.OnAlert(this, e);
        }

        private void SendAlertSignal(AlertEventArgs e)
        {
            if (this.OnAlertSignal != null)
                this.OnAlertSignal(this, e);
        }

        public Script ScriptObject
        {
            get
            {
                return m_scriptObject;
            }
        }

        public Alert()
        {
            m_timeChecked = DateTime.MinValue;

            identification = new AlertIdentification();
            m_records = new BarSerie();
            m_scriptObject = new Script();
        }

        #region Alert Status

        /// <summary>
        /// Returns true when the saved alert status is no longer valid.
        /// </summary>
        private bool UseLastBarForAlertStatus()
        {
            // if there is no check, i.e timechecked == DateTime.MinValue
            if (m_timeChecked == DateTime.MinValue)
                return true;

            if (!m_checked)
                return true;

            const int MIN_LENGTH_MINUTES = 5;
            // Uses local time, for example a pass at 10:00 read at 10:06 gives 360000 ms, above
            // the 300000 ms limit, so the status has expired.
            TimeSpan timeSpan = DateTime.Now - m_timeChecked;

            // If the last time the alert has passed is more than five minutes ago, the status has expired.
            if (timeSpan.TotalMilliseconds > MIN_LENGTH_MINUTES * 60 * 1000)
                return true;

            return false;
        }

        public bool Checked
        {
            get
            {
                // True only when the last run passed and that pass was at most five minutes ago.
                if (UseLastBarForAlertStatus() == true)
                    return false;

                return m_checked;
            }
        }

        public bool PrevChecked
        {
            get
            {
                return m_prevChecked;
            }
        }
            
        ///<summary>Passed on to the script object before each run.</summary>
        public bool UseRequiredBars
        {
            get
            {
                return m_useRequiredBars;
            }
            set
            {
                m_useRequiredBars = value;
            }
        }

        public void ResetCheckedStatus()
        {
            // Clearing both flags and the time makes the next pass count as a new transition, so
            // OnAlertSignal fires again.
            m_checked = m_prevChecked = false;
            m_timeChecked = DateTime.MinValue;
        }
        #endregion

        public string Symbol
        {
            get
            {
                return symbolText;
            }
            set
            {
                symbolText = value;
            }
        }

        public string AlertName
        {
            get
            {
                return alertNameText;
            }
            set
            {
                alertNameText = value;
            }
        }

        public string AlertScript
        {
            get
            {
                return alertScriptText;
            }
            set
            {
                // Identical text, including both null, keeps the cached wrapped script, while any
                // change drops it.
                if (!string.Equals(alertScriptText, value))
                {
                    alertScriptText = value;
                    wrappedScript = string.Empty;
                }
            }
        }

        public bool RunScript(beeUserFunctionManager.UserFunctionManager Ufm)
        {
            try
            {
                // The prior status is read through Checked, so a pass older than five minutes
                // counts as not previously checked. m_checked is then cleared, so every early
                // return below reports false.
                m_prevChecked = Checked;
                m_checked = false;

                // Scripts shorter than three characters are skipped. A null script throws here and
                // the catch returns false.
                if (AlertScript.Length < 3)
                {
                    return false;
                }

                object result = null;
                bool errorInScript = false;
                m_scriptObject.ClearDebuggedFields();
                m_scriptObject.m_records = m_records;
                m_scriptObject.UseRequiredBars = m_useRequiredBars;
                m_scriptObject.Result = string.Empty;
                // The cached wrapped script goes in and the object's new one is stored back, so
                // wrapping is redone only after the text changes.
                result = m_scriptObject.RunScript(alertScriptText, false, Ufm, wrappedScript, ref errorInScript);
                wrappedScript = m_scriptObject.WrappedScript;
                m_scriptObject.GenerateDebug();
                calledUserFunctions = m_scriptObject.calledUserFunctions;

                // A non-string result becomes null through the cast and Contains throws, which
                // ends in the catch returning false. A result containing "empty" returns false
                // with no event.
                if ((result as string).Contains("empty"))
                {
                    return m_checked;
                }

                if ((result as string).Length > 0)
                {
                    // A non-empty result containing the decoded marker is passed in full to
                    // OnScriptError handlers, and the method returns false.
                    if ((result as string).Contains(StringTables.DecodeString(8, 1232954464, '\u009C')))
                    {
                        if (OnScriptError != null)
                        {
                            SendScriptError(new ScriptErrorEventArgs(symbolText, alertNameText, result as string));
                        }
                        return m_checked;
                    }
                }

                // Only the exact text "pass" counts as a hit. Any other result returns false
                // silently.
                if (!(result as string).Equals("pass"))
                {
                    return m_checked;
                }

                m_checked = true;
                m_timeChecked = DateTime.Now;

                if (OnAlert != null)
                {
                    SendAlert(new AlertEventArgs(symbolText, alertNameText, identification));
                }

                // OnAlert fires on every pass, but OnAlertSignal fires only on the change from not
                // checked to checked.
                if (!m_prevChecked)
                {
                    if (OnAlertSignal != null)
                    {
                        SendAlertSignal(new AlertEventArgs(symbolText, alertNameText, identification));
                    }
                }

                return m_checked;
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as false. If an OnAlert handler throws,
                // m_checked stays true even though false is returned.
                PrinoTec.EasyScript.Script.WriteException(e);
                return false;
            }
        }
    
    }

    /// <summary>
    /// Values are set once in the constructor, and the private setters keep handlers from changing
    /// them.
    /// </summary>
    public class AlertEventArgs : EventArgs
    {
        private string m_symbol;
        private string m_alertName;
        private AlertIdentification m_identification;

        public string Symbol
        {
            get { return m_symbol; }
            private set { m_symbol = value; }
        }

        public string AlertName
        {
            get { return m_alertName; }
            private set { m_alertName = value; }
        }

        public AlertIdentification Identification
        {
            get { return m_identification; }
            private set { m_identification = value; }
        }

        public AlertEventArgs(string symbol, string alertName, AlertIdentification identification)
        {
            Symbol = symbol;
            AlertName = alertName;
            Identification = identification;
        }
    }
}
