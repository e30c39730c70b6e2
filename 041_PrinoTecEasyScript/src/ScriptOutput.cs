/*
 * Runs a script against a bar series through a single Script instance. Before each run it copies
 * the records and required-bar settings onto that script, clears its debugged fields, builds the
 * record set, then generates debug output. Error text decides whether the result is kept or
 * replaced with null and reported through OnScriptError.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using beeUserFunctionManager;
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
    public class ScriptOutput
    {
        public event EventHandler<ScriptErrorEventArgs> OnScriptError;
        /// <summary>
        /// Both defaults are set here, and the constructor sets RequiredBars to 200 again.
        /// </summary>
        bool m_useRequiredBars = false;
        int m_requiredBars = 200;
        string m_Symbol;
        string m_BacktestName;
        Script m_script;
        /// <summary>
        /// This is handed to the script on every GetScriptOutput call, so replacing it affects the
        /// next run.
        /// </summary>
        public DataFeed.BarSerieInterface m_records;

        /// <summary>
        /// Stays null until the first run that reaches the script. After that it points to the
        /// script's own list, not a copy.
        /// </summary>
        public List<string> calledUserFunctions;

        public string Symbol {
            get
            { return m_Symbol; }
            internal set
            { m_Symbol = value; }
        } 
        public string BacktestName
        {
            get
            { return m_BacktestName; }
            internal set
            { m_BacktestName = value; }
        }
        public bool UseRequiredBars { 
            get 
            { return m_useRequiredBars; }
            set
            { m_useRequiredBars = value; }
        }
        public int RequiredBars
        {
            get
            { return m_requiredBars; }
            set
            { m_requiredBars = value; }
        }
        public Script script
        {
            get
            { return m_script; }
        }
        /// <summary>
        /// Reads and writes the script's CurrentStatus directly and keeps no state of its own.
        /// </summary>
        public StrategyStatus strategyStatus
        {
            get
            { return m_script.CurrentStatus; }
            set
            {   m_script.CurrentStatus  = value; }
        }
        
        /// <summary>
        /// The null-conditional call means an error with no subscribers is dropped without notice.
        /// </summary>
        void onScriptError(ScriptErrorEventArgs e)
        {
            OnScriptError?.Invoke (this, e);
        }
        public ScriptOutput()
        {
            m_script = new Script();
            RequiredBars = 200;
            m_records = new BarSerie();
        }

        /// <summary>
        /// Returns null for script text that is null or shorter than 5 characters, for the error
        /// cases below, and on any exception. Error starts as "", so the out parameter is assigned
        /// on every path.
        /// </summary>
        public ConcurrentDictionary<string, TaSdkField> GetScriptOutput (string defaultScript, out string error, UserFunctionManager Ufm, ref bool multipass)
        {
            ConcurrentDictionary<string, TaSdkField> scriptOutput;        
           
            try
            {
                error = "";
                // These short-input cases return null with an empty error and raise no event; for
                // example "x=1" has length 3.
                if (defaultScript == null)
                {
                    scriptOutput = null;
                }
                else if (defaultScript.Length < 5)
                {
                    scriptOutput = null;
                }
                else
                {
                    if (m_script != null)
                    {
                        // Settings are copied on every call, so property changes made between
                        // calls apply to the next run.
                        m_script.m_records = m_records;
                        m_script.UseRequiredBars = m_useRequiredBars;
                        m_script.RequiredBars = m_requiredBars;
                        m_script.ClearDebuggedFields ();
                        scriptOutput = m_script.BuildRecordSet(defaultScript, out error, Ufm, "", ref multipass);
                        m_script.GenerateDebug ();
                        calledUserFunctions = m_script.calledUserFunctions;
                        // Reported only when a semicolon appears at index 2 or later and the error
                        // is not exactly "UNREADABLE". For example "ab;c" has its semicolon at
                        // index 2, so an event is raised and null is returned. Otherwise the built
                        // output is kept.
                        if (error.IndexOf (";") > 1 && error != "UNREADABLE")
                        {
                            onScriptError (new ScriptErrorEventArgs (error));
                            scriptOutput = null;
                        }
                        else if (error == "The name")
                        {
                            scriptOutput = null;
                        }
                    }
                    else
                    {
                        onScriptError(new ScriptErrorEventArgs(error));
                        scriptOutput = null;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged, wrapped as "Exception: " plus its message, reported
                // through the event, and turned into a null result.
                Script.WriteException(e);
                error = "Exception: " + e.Message;
                onScriptError (new ScriptErrorEventArgs (error));
                scriptOutput = null;
            }
            return scriptOutput;
        }
    }

}
