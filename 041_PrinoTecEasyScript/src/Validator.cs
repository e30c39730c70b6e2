/*
 * Checks EasyScript source by running it once through an internal Script instance and reporting
 * any problem as a string, where an empty string means the script passed. Validate resets the user
 * and event identifiers, runs the script, copies the list of called user functions, then reads the
 * identifiers from script variables, which the read-only properties expose afterward. Error
 * listeners attach through a lock-free event that writes into a shared handler holder.
 */
using zalneBex;
using beeUserFunctionManager;
using Engine;
using System;
using System.Collections.Generic;
using System.Threading;

namespace PrinoTec.EasyScript
{
    //THIS IS PUBLIC API - BE CAREFUL MODIFYING PUBLIC INTERFACE
    public class Validator
    {
        // ================================================================================
        // PRIVATE DATA MEMBERS
        // ================================================================================

        private StrategyHelpers.ErrorHandlerHolder errorHandlers;
        
        /// <summary>
        /// Set to empty in the constructor; nothing else here writes it.
        /// </summary>
        internal String ScriptSource;
        internal Script ActiveScript;

        /// <summary>
        /// Both hold -1 when no value was found, which is also their state after construction and
        /// at the start of each Validate run.
        /// </summary>
        internal int UserId;
        internal int EventId;
        /// <summary>
        /// Stays null until a Validate call gets past the empty-input check, then holds the
        /// script's list from the latest run.
        /// </summary>
        public List<String> calledUserFunctions;

        // ================================================================================
        // PUBLIC PROPERTIES
        // ================================================================================

        public int SpecificUserID
        {
            get
            {
                return UserId;
            }
        }

        public int SpecificEventID
        {
            get
            {
                return EventId;
            }
        }

        public bool IsConditionScript
        {
            get
            {
                // Reflects whatever the latest run left in the shared Script instance.
                return ActiveScript.IsConditionScript;
            }
        }

        // ================================================================================
        // PUBLIC EVENTS
        // ================================================================================

        public event EventHandler<ScriptErrorEventArgs> OnScriptError
        {
            add
            {
                EventHandler<ScriptErrorEventArgs> handler = errorHandlers.ScriptErrorHandler;
                EventHandler<ScriptErrorEventArgs> comparand;
                // Compare-and-swap loop: builds a combined delegate from a snapshot and stores it
                // only if no other thread changed the field meanwhile; otherwise it retries with
                // the newer value, so concurrent subscribers aren't lost.
                do
                {
                    comparand = handler;
                    var handler2 = (EventHandler<ScriptErrorEventArgs>)Delegate.Combine(comparand, value);
                    handler = Interlocked.CompareExchange(ref errorHandlers.ScriptErrorHandler, handler2, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                EventHandler<ScriptErrorEventArgs> handler = errorHandlers.ScriptErrorHandler;
                EventHandler<ScriptErrorEventArgs> comparand;
                do
                {
                    comparand = handler;
                    // Same retry pattern as add; removing a handler that isn't attached leaves the
                    // list unchanged.
                    var handler2 = (EventHandler<ScriptErrorEventArgs>)Delegate.Remove(comparand, value);
                    handler = Interlocked.CompareExchange(ref errorHandlers.ScriptErrorHandler, handler2, comparand);
                }
                while (handler != comparand);
            }
        }

        // ================================================================================
        // PUBLIC METHODS
        // ================================================================================
        public string Validate(string ValidateScript, UserFunctionManager Ufm)
        {
            try
            {
                // Null or empty input returns the same empty string as a passing script, without
                // running anything or resetting the identifiers.
                if (string.IsNullOrEmpty(ValidateScript))
                    return string.Empty;

                // Cleared first so values from an earlier script don't survive a run that sets no
                // identifier variables.
                UserId = -1;
                EventId = -1;

                bool bUserAction = false;
                // A non-empty return from the run is taken as the error text and handed back
                // unchanged.
                string sresult = ActiveScript.RunScript(ValidateScript, false, true, Ufm, string.Empty, ref bUserAction);

                calledUserFunctions = ActiveScript.calledUserFunctions;

                // Null is normalized so the checks below only deal with a string.
                if (sresult == null)
                    sresult = string.Empty;

                if (!string.IsNullOrEmpty(sresult))
                {
                    return sresult;
                }

                // Rejected if either trailing-stop value was set by the run, even when the run
                // itself reported nothing.
                if (ActiveScript.TrailingStop != null || ActiveScript.TrailingStopPercent != null)
                {
                    return "Error: Both TrailingStop & TrailingStopPercent functions not allowed in EasyScript";
                }
                else
                {
                    Variable userVar = ActiveScript.FindFirstVar(VariableName.SpecificUserId);
                    if (userVar != null)
                    {
                        // Casts the variable's value directly; a value that isn't a boxed int
                        // throws and is caught below.
                        UserId = (int)userVar.Value;
                    }

                    Variable eventVar = ActiveScript.FindFirstVar(VariableName.SpecificUserID);
                    if (eventVar != null)
                    {
                        EventId = (int)eventVar.Value;
                    }
                    return "";
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged and turned into a result starting with the Catastrophe
                // resource text instead of propagating to the caller.
                Script.WriteException(ex);
                return Resources.Catastrophe + ex.Message;
            }
        }

        // ================================================================================
        // CONSTRUCTOR
        // ================================================================================
        public Validator()
        {
            // The holder must exist before any OnScriptError subscription, since the event
            // accessors write into its field.
            errorHandlers = new StrategyHelpers.ErrorHandlerHolder();
            ScriptSource = string.Empty;
            ActiveScript = new Script();
            UserId = -1;
            EventId = -1;
        }
    }
}
