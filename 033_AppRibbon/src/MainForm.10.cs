/*
 * Holds the main ribbon window's state: a static instance slot, a last-activity time and a message
 * queue shared across threads, plus the refresh timer's settings and an import of the Windows
 * power-state call.
 */
namespace App.Ribbon
{
    internal sealed partial class MainForm : DevComponents.DotNetBar.Metro.MetroAppForm
    {
        private static MainForm instance;
        private static readonly calneVo.ThreadSafeObject<System.DateTime> lastActivity = new calneVo.ThreadSafeObject<System.DateTime>();
        /// <summary>
        /// ConcurrentQueue lets timer or worker threads enqueue messages while another thread
        /// dequeues them, with no explicit lock.
        /// </summary>
        private static readonly System.Collections.Concurrent.ConcurrentQueue<string> messageQueue = new System.Collections.Concurrent.ConcurrentQueue<string>();
        internal readonly string[] FeedNames = new[] { "ID", "IP" };
        private readonly calneVo.ThreadSafeBool isBusy = new calneVo.ThreadSafeBool();
        private System.Threading.Timer refreshTimer;
        private int refreshInterval = 60;
        internal bool Enabled;
        private DevComponents.DotNetBar.StyleManager styleManager;
        private WatchlistSettingsPanel.TimerState timerState;

        /// <summary>
        /// SetThreadExecutionState returns the previous state, or zero on failure; SetLastError
        /// lets Marshal.GetLastWin32Error read the cause.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern ExecutionState SetThreadExecutionState(ExecutionState flags);
    }
}
