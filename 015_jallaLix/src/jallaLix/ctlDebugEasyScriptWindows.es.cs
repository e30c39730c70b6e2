/*
 * Collects debug output from the script engine's static events into a list and shows it in a text
 * box. Events raised on another thread are re-posted with BeginInvoke to the thread that built the
 * control, so the list is only touched there. Each event appends lines and sets MustUpdate. A
 * timer then trims the list and rewrites the whole text box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PrinoTec.EasyScript;
using System.Threading;

namespace jallaLix
{
    public partial class ctlDebugEasyScriptWindows : UserControl
    {
        public ctlDebugEasyScriptWindows()
        {
            InitializeComponent();

            debugLines = new List<string>();
            FontSize = 9f;

            this.DoubleBuffered = true;

            Script.OnDebugLine += new Script.OnDebugLineDelegate(OnDebugLine);
            Script.OnDebugMultipleLines += new Script.OnDebugMultipleLinesDelegate(OnDebugMultipleLines);

            // The button's checked state is the inverse of Script.debugEnabled: checked means
            // debug output is switched off.
            buttonDebugEnabled.Checked = !Script.debugEnabled;
            FontSize = txbLog.Font.Size;
            // The constructing thread's id is saved so the callbacks can tell when they are
            // running on a different thread.
            int mainThread = Thread.CurrentThread.ManagedThreadId;
            this.mainThreadId = mainThread;
        }

        void OnDebugMultipleLines(IList<string> lines)
        {
            if (IsDisposed)
                return;
            
            int currentThread = Thread.CurrentThread.ManagedThreadId;
            if (this.mainThreadId != currentThread)
            {
                var func = new Script.OnDebugMultipleLinesDelegate(OnDebugMultipleLines);
                // Without a window handle BeginInvoke cannot post the call, so these lines are
                // dropped.
                if (!IsHandleCreated)
                    return;
                this.BeginInvoke(func, lines);
                return;
            }

            // While the button is checked, incoming lines are thrown away rather than queued.
            if (buttonDebugEnabled.Checked)
                return;

            if (lines == null)
                return;

            debugLines.AddRange(lines);
            MustUpdate = true;
        }

        void OnDebugLine(string value)
        {
            if (IsDisposed)
                return;
            
            int currentThread = Thread.CurrentThread.ManagedThreadId;
            if (this.mainThreadId != currentThread)
            {
                var func = new Script.OnDebugLineDelegate(OnDebugLine);
                if (!IsHandleCreated)
                    return;
                this.BeginInvoke(func, value);
                return;
            }

            if (buttonDebugEnabled.Checked)
                return;

            // Only the list grows here; the text box is refreshed on the next timer tick.
            debugLines.Add(value);
            MustUpdate = true;
        }

        public void Clear()
        {
            debugLines.Clear();
            txbLog.Text = string.Empty;
        }

        public void IncreaseFont()
        {
            FontSize++;
            txbLog.Font = new Font(txbLog.Font.Name, FontSize);
        }
        
        public void DecreaseFont()
        {
            FontSize--;
            txbLog.Font = new Font(txbLog.Font.Name, FontSize);
        }

        void buttonClear_Click(object sender, EventArgs e)
        {
            Clear();
        }

        void buttonDebugEnabled_Click(object sender, EventArgs e)
        {
            Script.debugEnabled = !buttonDebugEnabled.Checked;
        }

        void timerCheckEvents_Tick(object sender, EventArgs e)
        {
            // The timer is stopped during the rebuild and restarted in finally, so ticks keep
            // coming even after an exception, which the empty catch swallows.
            timerCheckEvents.Enabled = false;

            try
            {
                if (MustUpdate)
                {
                    string str = string.Empty;

                    // Keeps only the newest 8192 lines. For example, 10000 lines gives 1808, so
                    // the oldest 1808 are removed.
                    int nLines = debugLines.Count - 8192;
                    if (nLines > 0)
                        debugLines.RemoveRange(0, nLines);

                    str = string.Join(Environment.NewLine, debugLines);
                    txbLog.SuspendLayout();
                    txbLog.Text = str;
                    // Putting the caret at the end before scrolling brings the newest line into
                    // view.
                    txbLog.Select(str.Length, 0);
                    txbLog.ScrollToCaret();
                    txbLog.ResumeLayout();

                    MustUpdate = false;
                }
            }
            catch { }
            finally
            {
                timerCheckEvents.Enabled = true;
            }
        }
    }
}
