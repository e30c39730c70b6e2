/*
 * Wraps log4net so that each Logger instance writes to its own file, and offers a set of shared
 * named instances that are created on first use. A property read goes to GetLoggerInstance, which
 * under a lock builds a dated file name in the configured log directory, optionally adding the
 * process id, and constructs the Logger. The constructor asks log4net for a logger named by a
 * fresh Guid, and AddFileAppender attaches a file appender to it that accepts every level. Error
 * and Fatal calls first raise OnMessage with the text, prefixed by the log name, and then write
 * it; Debug, Info and Warn calls only write. The static constructor runs
 * CoreHelpers.ConfigureLogging before any instance or property is used.
 */
using System;
using System.Runtime.CompilerServices;
using calneVo;

namespace zalneBex
{
    public partial class Logger
    {
        #region private members

        /// <summary>
        /// Set once by the static constructor; the runtime already runs that constructor only once,
        /// so this guard never returns early.
        /// </summary>
        private static readonly bool m_init;
        /// <summary>
        /// Serialises creation of the shared instances in GetLoggerInstance, so two threads reading
        /// the same property get one Logger, not two loggers on the same file.
        /// </summary>
        private static Object m_lockInit = new Object();
        /// <summary>
        /// Null until the first shared instance is created; from then on it holds whether the "pid"
        /// marker file existed at that moment, and it is not re-read for the rest of the process.
        /// </summary>
        private static bool? m_usePidInName;
        #endregion

        #region public members

        /// <summary>
        /// Backing fields passed by ref to GetLoggerInstance; each stays null until its property is
        /// first read and is then filled in place.
        /// </summary>
        private static Logger m_Main;
        private static Logger m_SymbolManager;
        private static Logger m_Overspread;
        private static Logger m_Iceberg;
        private static Logger m_DFBarChart;
        private static Logger m_DFRalvezo;
        private static Logger m_DFFendetix;
        private static Logger m_DFEvdalor;
        private static Logger m_DFIB;
        private static Logger m_IQFeed;
        private static Logger m_DFIWBank;
        private static Logger m_DFSaxo;
        private static Logger m_DFZenvirel;
        private static Logger m_DFTDAmeritrade;
        private static Logger m_DFTradeStation;
        private static Logger m_DFObbeno;
        private static Logger m_Debugger;

        /// <summary>
        /// Each property returns the same instance after the first read; the string is used both in
        /// the file name and as the "[name]" prefix of OnMessage text.
        /// </summary>
        public static Logger Main => GetLoggerInstance(ref m_Main, "Main");

        public static Logger SymbolManager => GetLoggerInstance(ref m_SymbolManager, "SymbolManager");

        public static Logger Overspread => GetLoggerInstance(ref m_Overspread, "Overspread");

        public static Logger Iceberg => GetLoggerInstance(ref m_Iceberg, "Iceberg");

        public static Logger DFBarChart => GetLoggerInstance(ref m_DFBarChart, "DFBarChart");

        public static Logger DFRalvezo => GetLoggerInstance(ref m_DFRalvezo, "DFRalvezo");

        public static Logger DFFendetix => GetLoggerInstance(ref m_DFFendetix, "DFFendetix");

        public static Logger DFEvdalor => GetLoggerInstance(ref m_DFEvdalor, "DFEvdalor");

        public static Logger DFIB => GetLoggerInstance(ref m_DFIB, "DFIB");

        /// <summary>
        /// The property name and its field name differ; the file name and prefix use "DFIQFeed".
        /// </summary>
        public static Logger DFIQFeed => GetLoggerInstance(ref m_IQFeed, "DFIQFeed");

        public static Logger DFIWBank => GetLoggerInstance(ref m_DFIWBank, "DFIWBank");

        public static Logger DFSaxo => GetLoggerInstance(ref m_DFSaxo, "DFSaxo");

        public static Logger DFZenvirel => GetLoggerInstance(ref m_DFZenvirel, "DFZenvirel");

        public static Logger DFTDAmeritrade => GetLoggerInstance(ref m_DFTDAmeritrade, "DFTDAmeritrade");

        public static Logger DFTradeStation => GetLoggerInstance(ref m_DFTradeStation, "DFTradeStation");

        public static Logger DFObbeno => GetLoggerInstance(ref m_DFObbeno, "DFObbeno");

        public static Logger Debugger => GetLoggerInstance(ref m_Debugger, "Debugger");

        #endregion public members

        #region event

        /// <summary>
        /// Raised only by the Error and Fatal overloads, with a null sender. Handlers run
        /// synchronously on the logging thread before the log4net write happens, so a handler that
        /// throws stops that write.
        /// </summary>
        public static event EventHandler<string> OnMessage;

        #endregion event

        #region static constructor

        /// <summary>
        /// Runs before the first access to any static or instance member, so logging configuration
        /// is in place before any log4net logger is requested.
        /// </summary>
        static Logger()
        {
            if (m_init) return;
            m_init = true;
            if (m_lockInit == null)
                m_lockInit = new Object();
            CoreHelpers.ConfigureLogging();
        }

        #endregion

        #region private helper methods

        /// <summary>
        /// Creates a file appender for one log4net logger; the caller passes a full file path, and
        /// its directory is created if missing.
        /// </summary>
        private static void AddFileAppender(log4net.ILog logger, string logFile)
        {
            if (logger == null) return;
            var logFileLocation = logFile;

            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(logFileLocation));

            // Pads the process id to five digits, e.g. 42 becomes "00042", so the id column in
            // lines from different processes lines up; larger ids are kept whole.
            var processId = System.Diagnostics.Process.GetCurrentProcess().Id.ToString().PadLeft(5, '0');
            // Produces lines such as "<date> [00042] ERROR - text", with the level left-aligned in
            // five characters.
            var layout = string.Concat("%date [", processId, "] %-5level - %message%newline");

            var layout1 = new log4net.Layout.PatternLayout { ConversionPattern = layout };
            // log4net applies the properties set on a layout or appender only after
            // ActivateOptions, so this call and the one on the appender must follow the property
            // assignments.
            layout1.ActivateOptions();

            var logFileAppender = new log4net.Appender.FileAppender();
            logFileAppender.AppendToFile = true;
            logFileAppender.File = logFileLocation;
            logFileAppender.ImmediateFlush = true;
            logFileAppender.Layout = layout1;

            // Lets several processes append to the same file in turn instead of one process
            // holding it exclusively.
            logFileAppender.LockingModel = new log4net.Appender.FileAppender.InterProcessLock();

            logFileAppender.ActivateOptions();
            // AddAppender and Level belong to the concrete hierarchy logger, not to ILog. Setting
            // Level.All makes this logger accept every level whatever the configured default is.
            var log = (log4net.Repository.Hierarchy.Logger)logger.Logger;
            log.AddAppender(logFileAppender);
            log.Level = log4net.Core.Level.All;
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Empty text raises no event, so a failed format or a null exception leads to no
        /// notification. With a log name, "boom" becomes "[Main] boom".
        /// </summary>
        private static void RaiseMessage(string message, string logName)
        {
            if (string.IsNullOrEmpty(message)) return;
            if (!string.IsNullOrEmpty(logName))
                message = string.Format("[{0}] {1}", logName, message);
            OnMessage?.Invoke(null, message);
        }

        /// <summary>
        /// Never throws: a null message, or a ToString that throws, yields an empty string.
        /// </summary>
        private static string ToText(object message)
        {
            try
            {
                return message != null
                    ? message.ToString()
                    : string.Empty;
            }
            catch

            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Same contract as ToText, applied to the exception's ExtendedMessage.
        /// </summary>
        private static string ExceptionText(Exception exception)
        {
            try
            {
                return exception != null
                    ? exception.ExtendedMessage()
                    : string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Puts the message and the exception text on separate lines and trims the result. A null
        /// message with an exception yields the exception text alone with no leading newline; both
        /// null yield an empty string.
        /// </summary>
        private static string CombinedText(object message, Exception exception)
        {
            try
            {
                var parts = new string[2];
                parts[0] = message != null ? message.ToString() : string.Empty;
                parts[1] = exception != null ? exception.ExtendedMessage() : string.Empty;
                return string.Join(Environment.NewLine, parts).Trim();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The SafeFormat overloads return an empty string instead of throwing on a bad format or
        /// too few arguments. This only governs the event text; the same raw format is still handed
        /// to log4net afterwards.
        /// </summary>
        private static string SafeFormat(string format, object arg0)
        {
            try
            {
                return string.Format(format, arg0);
            }
            catch
            {
                return string.Empty;
            }
        }

        private static string SafeFormat(string format, object arg0, object arg1)
        {
            try
            {
                return string.Format(format, arg0, arg1);
            }
            catch
            {
                return string.Empty;
            }
        }

        private static string SafeFormat(string format, object arg0, object arg1, object arg2)
        {
            try
            {
                return string.Format(format, arg0, arg1, arg2);
            }
            catch
            {
                return string.Empty;
            }
        }

        private static string SafeFormat(string format, params object[] args)
        {
            try
            {
                return string.Format(format, args);
            }
            catch
            {
                return string.Empty;
            }
        }

        private static string SafeFormat(IFormatProvider provider, string format, params object[] args)
        {
            try
            {
                return string.Format(provider, format, args);
            }
            catch
            {
                return string.Empty;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Null only if log4net returned no logger; every write method checks it, so such an
        /// instance silently drops output.
        /// </summary>
        private log4net.ILog m_log;
        /// <summary>
        /// Used as the log4net logger name. Because log4net returns the same logger for the same
        /// name, a unique name keeps each instance's appender from being stacked onto another
        /// instance's logger.
        /// </summary>
        private readonly Guid m_id = Guid.NewGuid();
        private string m_logName = string.Empty;
        /// <summary>
        /// Holds the text last written by DebugNoDuplicate; no other method reads or updates it.
        /// </summary>
        private string m_lastMessage = string.Empty;

        /// <summary>
        /// Leaves the log name empty, so OnMessage text from this instance carries no prefix.
        /// </summary>
        public Logger(string fileName)
        {
            m_log = log4net.LogManager.GetLogger(m_id.ToString());
            if (m_log != null)
                AddFileAppender(m_log, fileName);
        }

        public Logger(string fileName, string logName)
        {
            m_logName = string.Empty;
            m_lastMessage = string.Empty;
            m_logName = logName;
            m_log = log4net.LogManager.GetLogger(m_id.ToString());
            if (m_log != null)
                AddFileAppender(m_log, fileName);
        }

        #endregion

        #region Methods

        #region Debug

        /// <summary>
        /// Suppresses only a message equal to the immediately previous one: A, A, B, A writes A, B,
        /// A. CompareTo uses culture-sensitive comparison, and the message must not be null. The
        /// stored text is updated even when there is no log4net logger.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void DebugNoDuplicate(string message)
        {
            if (message.CompareTo(m_lastMessage) == 0)
                return;
            m_lastMessage = message;
            m_log?.Debug(message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Debug(object message)
        {           
            m_log?.Debug(message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Debug(Exception exception)
        {
            if(exception != null)
                m_log?.Debug(exception.ExtendedMessage());
        }

        /// <summary>
        /// With an exception, the message and the exception text go out as one entry on two lines;
        /// without one, the message object is passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Debug(object message, Exception exception)
        {
            if (exception != null)
            {
                m_log?.Debug(string.Concat(ToText(message), Environment.NewLine, ExceptionText(exception)));
                return;
            }

            m_log?.Debug(message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void DebugFormat(string format, object arg0)
        {
            m_log?.DebugFormat(format, arg0);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void DebugFormat(string format, params object[] args)
        {
            m_log?.DebugFormat(format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void DebugFormat(IFormatProvider provider, string format, params object[] args)
        {
            m_log?.DebugFormat(provider, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void DebugFormat(string format, object arg0, object arg1)
        {
            m_log?.DebugFormat(format, arg0, arg1);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void DebugFormat(string format, object arg0, object arg1, object arg2)
        {
            m_log?.DebugFormat(format, arg0, arg1, arg2);
        }

        #endregion

        #region Error

        /// <summary>
        /// The event is raised before the null check, so subscribers are notified even when no
        /// log4net logger exists.
        /// </summary>
        public void Error(object message)
        {
            RaiseMessage(ToText(message), m_logName);
            if (m_log == null) return;
            m_log.Error(message);
        }

        /// <summary>
        /// A null exception produces neither an event nor a log entry.
        /// </summary>
        public void Error(Exception exception)
        {
            RaiseMessage(ExceptionText(exception), m_logName);
            if (m_log == null) return;
            if (exception != null)
                m_log.Error(exception.ExtendedMessage());
        }

        /// <summary>
        /// Event text is trimmed by CombinedText, but the file entry is not, so a null message
        /// leaves a leading newline in the file.
        /// </summary>
        public void Error(object message, Exception exception)
        {
            RaiseMessage(CombinedText(message, exception), m_logName);
            if (m_log == null) return;
            if (exception != null)
                m_log.Error(string.Concat(ToText(message), Environment.NewLine, ExceptionText(exception)));
            else
                m_log.Error(message);
        }

        /// <summary>
        /// The text is formatted twice, once by SafeFormat for the event and once by log4net for
        /// the file.
        /// </summary>
        public void ErrorFormat(string format, object arg0)
        {
            RaiseMessage(SafeFormat(format, arg0), m_logName);
            if (m_log == null) return;
            m_log.ErrorFormat(format, arg0);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            RaiseMessage(SafeFormat(format, args), m_logName);
            if (m_log == null) return;
            m_log.ErrorFormat(format, args);
        }

        public void ErrorFormat(IFormatProvider provider, string format, params object[] args)
        {
            RaiseMessage(SafeFormat(provider, format, args), m_logName);
            if (m_log == null) return;
            m_log.ErrorFormat(provider, format, args);
        }

        public void ErrorFormat(string format, object arg0, object arg1)
        {
            RaiseMessage(SafeFormat(format, arg0, arg1), m_logName);
            if (m_log == null) return;
            m_log.ErrorFormat(format, arg0, arg1);
        }

        public void ErrorFormat(string format, object arg0, object arg1, object arg2)
        {
            RaiseMessage(SafeFormat(format, arg0, arg1, arg2), m_logName);
            if (m_log == null) return;
            m_log.ErrorFormat(format, arg0, arg1, arg2);
        }

        #endregion

        #region Fatal

        /// <summary>
        /// The Fatal overloads follow the same order as Error: the event comes first, then the
        /// write at Fatal level.
        /// </summary>
        public void Fatal(object message)
        {
            RaiseMessage(ToText(message), m_logName);
            if (m_log == null) return;
            m_log.Fatal(message);
        }

        /// <summary>
        /// As with Error, a null exception produces no event and no entry.
        /// </summary>
        public void Fatal(Exception exception)
        {
            RaiseMessage(ExceptionText(exception), m_logName);
            if (m_log == null) return;
            if (exception != null)
                m_log.Fatal(exception.ExtendedMessage());
        }

        public void Fatal(object message, Exception exception)
        {
            RaiseMessage(CombinedText(message, exception), m_logName);
            if (m_log == null) return;
            if (exception != null)
                m_log.Fatal(string.Concat(ToText(message), Environment.NewLine, ExceptionText(exception)));
            else
                m_log.Fatal(message);
        }

        public void FatalFormat(string format, object arg0)
        {
            RaiseMessage(SafeFormat(format, arg0), m_logName);
            if (m_log == null) return;
            m_log.FatalFormat(format, arg0);
        }

        public void FatalFormat(string format, params object[] args)
        {
            RaiseMessage(SafeFormat(format, args), m_logName);
            if (m_log == null) return;
            m_log.FatalFormat(format, args);
        }

        public void FatalFormat(IFormatProvider provider, string format, params object[] args)
        {
            RaiseMessage(SafeFormat(provider, format, args), m_logName);
            if (m_log == null) return;
            m_log.FatalFormat(provider, format, args);
        }

        public void FatalFormat(string format, object arg0, object arg1)
        {
            RaiseMessage(SafeFormat(format, arg0, arg1), m_logName);
            if (m_log == null) return;
            m_log.FatalFormat(format, arg0, arg1);
        }

        public void FatalFormat(string format, object arg0, object arg1, object arg2)
        {
            RaiseMessage(SafeFormat(format, arg0, arg1, arg2), m_logName);
            if (m_log == null) return;
            m_log.FatalFormat(format, arg0, arg1, arg2);
        }

        #endregion

        #region Info

        /// <summary>
        /// The Info overloads only write to the file and never raise OnMessage.
        /// </summary>
        public void Info(object message)
        {
            if (m_log == null) return;
            m_log.Info(message);
        }

        public void Info(Exception exception)
        {
            if (m_log == null) return;
            if (exception != null)
                m_log.Info(exception.ExtendedMessage());
        }

        public void Info(object message, Exception exception)
        {
            if (m_log == null) return;

            if (exception != null)
                m_log.Info(string.Concat(ToText(message), Environment.NewLine, ExceptionText(exception)));
            else
                m_log.Info(message);
        }

        public void InfoFormat(string format, object arg0)
        {
            if (m_log == null) return;
            m_log.InfoFormat(format, arg0);
        }

        public void InfoFormat(string format, params object[] args)
        {
            if (m_log == null) return;
            m_log.InfoFormat(format, args);
        }

        public void InfoFormat(IFormatProvider provider, string format, params object[] args)
        {
            if (m_log == null) return;
            m_log.InfoFormat(provider, format, args);
        }

        public void InfoFormat(string format, object arg0, object arg1)
        {
            if (m_log == null) return;
            m_log.InfoFormat(format, arg0, arg1);
        }

        public void InfoFormat(string format, object arg0, object arg1, object arg2)
        {
            if (m_log == null) return;
            m_log.InfoFormat(format, arg0, arg1, arg2);
        }

        #endregion

        #region Warn

        /// <summary>
        /// The Warn overloads, like Info, write without notifying OnMessage.
        /// </summary>
        public void Warn(object message)
        {
            if (m_log == null) return;
            m_log.Warn(message);
        }

        public void Warn(Exception exception)
        {
            if (m_log == null) return;
            if (exception != null)
                m_log.Warn(exception.ExtendedMessage());
        }

        public void Warn(object message, Exception exception)
        {
            if (m_log == null) return;
            if (exception != null)
                m_log.Warn(string.Concat(ToText(message), Environment.NewLine, ExceptionText(exception)));
            else
                m_log.Warn(message);
        }

        public void WarnFormat(string format, object arg0)
        {
            if (m_log == null) return;
            m_log.WarnFormat(format, arg0);
        }

        public void WarnFormat(string format, params object[] args)
        {
            if (m_log == null) return;
            m_log.WarnFormat(format, args);
        }

        public void WarnFormat(IFormatProvider provider, string format, params object[] args)
        {
            if (m_log == null) return;
            m_log.WarnFormat(provider, format, args);
        }

        public void WarnFormat(string format, object arg0, object arg1)
        {
            if (m_log == null) return;
            m_log.WarnFormat(format, arg0, arg1);
        }

        public void WarnFormat(string format, object arg0, object arg1, object arg2)
        {
            if (m_log == null) return;
            m_log.WarnFormat(format, arg0, arg1, arg2);
        }

        #endregion


        #region method(s)

        /// <summary>
        /// The ref parameter lets the method store the new Logger in the caller's field, so passing
        /// a static field makes the instance shared. The lock is taken on every call, not only on
        /// creation. The file name uses the date of first access, "yyyyMMdd_Main.log", or
        /// "yyyyMMdd_Main_1234.log" when the pid marker exists, and it does not change if the
        /// process runs past midnight.
        /// </summary>
        public static Logger GetLoggerInstance(ref Logger logger, string logName)
        {
            // Guards against a null lock object; the lock needs a non-null object to lock on.
            if (m_lockInit == null)
                m_lockInit = new Object();
            lock (m_lockInit)
            {
                if (logger == null)
                {
                    string directory = System.IO.Path.Combine(Configuration.LogDirectory, Configuration.LogPath);
                    System.IO.Directory.CreateDirectory(directory);
                    // The marker file sits in the log directory itself, not in the combined
                    // subdirectory the log files go to.
                    if (!m_usePidInName.HasValue)
                        m_usePidInName = System.IO.File.Exists(System.IO.Path.Combine(Configuration.LogDirectory, "pid"));
                    string text;
                    // When the pid option is on, each process writes its own file instead of
                    // sharing one per day and name.
                    if (m_usePidInName.HasValue && m_usePidInName.Value)
                        text = string.Format("{0:yyyyMMdd}_{1}_{2}.log", DateTime.Now, logName, System.Diagnostics.Process.GetCurrentProcess().Id);
                    else
                        text = string.Format("{0:yyyyMMdd}_{1}.log", DateTime.Now, logName);
                    text = System.IO.Path.Combine(directory, text);
                    logger = new Logger(text, logName);
                }
                return logger;
            }
        }

        /// <summary>
        /// Flushes only the appenders in the default repository that buffer events. The
        /// FileAppenders created here are not buffering appenders, so the type test skips them;
        /// they already write each event immediately.
        /// </summary>
        public static void FlushBuffers()
        {
            var appenders = log4net.LogManager.GetRepository().GetAppenders();

            for (var i = 0; i < appenders.Length; i++)
            {

                if (!(appenders[i] is log4net.Appender.BufferingAppenderSkeleton appender)) continue;
                appender.Flush();

            }
        }

        #endregion method(s)
        #endregion
    }
}
