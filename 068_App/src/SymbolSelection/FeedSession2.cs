using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.Controls;

namespace App.SymbolSelection
{
    /// <summary>
    /// One socket connection to the local feed service (written from its callers): the worker thread reads the
    /// socket and hands each chunk to HandleMessage, which raises MessageReceived; FeedMessage holds an
    /// unfinished line between chunks. Also the obfuscation proxies the callers name here (trailing keys ignored).
    /// </summary>
    internal partial class FeedSession2
    {
        internal Socket Socket;
        internal string FeedMessage = string.Empty;
        internal IQFeed.IQFeed Feed;

        internal event EventHandler<string> MessageReceived;

        internal event EventHandler<string> NegativeResponseEvt
        {
            add { MessageReceived += value; }
            remove { MessageReceived -= value; }
        }

        internal string PendingText
        {
            get { return FeedMessage; }
            set { FeedMessage = value; }
        }

        internal void HandleMessage(string message)
        {
            MessageReceived?.Invoke(this, message);
        }

        internal static ComboBox.ObjectCollection GetItems<T0>(T0 comboBox, int key1, int key2) where T0 : ComboBoxEx
        {
            return comboBox.Items;
        }

        internal static void ScheduleAction<T0>(int delay, T0 action, int key1, char key2) where T0 : class
        {
            Task.Delay(delay).ContinueWith(task => ((Action)(object)action)());
        }

        internal static bool WaitFor<T0>(T0 handle, int timeout, int key1, char key2) where T0 : WaitHandle
        {
            return handle.WaitOne(timeout);
        }

        internal static void CloseHandle<T0>(T0 handle, int key1, int key2) where T0 : WaitHandle
        {
            handle.Close();
        }

        internal static void UpdateBarTime<T0>(T0 bar, DateTime date, char key1, char key2) where T0 : BarInterface
        {
            bar.Date = date;
        }

        internal static string GetErrorText<T0>(T0 exception, char key1, int key2) where T0 : Exception
        {
            return exception.Message;
        }

        internal static DateTime GetDatePart(ref DateTime value, int key1, int key2)
        {
            return value.Date;
        }

        internal static void WaitTask<T0>(T0 task, int key1, char key2) where T0 : Task
        {
            task.Wait();
        }

        internal static bool ValidateLogin<T0>(T0 control, int key1, char key2) where T0 : LoginControl
        {
            return control.ValidateLoginParameters();
        }

        internal static void SetSelectedIndex<T0>(T0 control, int index, int key1, int key2) where T0 : ListControl
        {
            control.SelectedIndex = index;
        }

        internal static string GetDataFolder(char key1, int key2)
        {
            return calneVo.UserFolders.AppData;
        }

        internal static AppDomain GetCurrentDomain(int key1, int key2)
        {
            return AppDomain.CurrentDomain;
        }

        internal static void AbortThread<T0>(T0 thread, char key1, int key2) where T0 : class
        {
            ((Thread)(object)thread).Abort();
        }

        internal sealed class SchemaScript
        {
        }
    }

    internal sealed class ClientSession : FeedSession2
    {
        internal sealed class ResourceMarker
        {
        }
    }
}

namespace App.SymbolSelection
{
    // The owner type that the feed name's string lookup names.
    internal sealed class StringTable
    {
    }
}
