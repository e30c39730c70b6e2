// Out with its users: the form FrmStrategiesNotifications, which no
// file holds, with the members its callers name: NotifyMessage (033's DataFeedGridForm.ShowNotification, the handler
// of StrategyContext.OnMessageNotification: title, message, priority) lists each strategy message in one shared
// window; Shutdown (033's DataManager.ShutdownApplicationServices) closes it. The nested types NotificationContext and
// InstanceHolder are named by the settings panels' decoder calls (typeof only). A plain form, no texts.
using System;
using System.Windows.Forms;
using galdaLio.Strategies;

namespace IxroLio.Strategy.Forms.Strategy
{
    public class FrmStrategiesNotifications : Form
    {
        private ListView lvMessages;

        public FrmStrategiesNotifications()
        {
            this.lvMessages = new ListView();
            this.lvMessages.Dock = DockStyle.Fill;
            this.lvMessages.View = View.Details;
            this.lvMessages.FullRowSelect = true;
            this.lvMessages.Columns.Add(string.Empty, 120);
            this.lvMessages.Columns.Add(string.Empty, 60);
            this.lvMessages.Columns.Add(string.Empty, 140);
            this.lvMessages.Columns.Add(string.Empty, 360);
            this.ClientSize = new System.Drawing.Size(700, 300);
            this.Controls.Add(this.lvMessages);
            this.ShowInTaskbar = false;
            this.TopMost = true;
        }

        public static void NotifyMessage(string title, string message, NotificationPriority priority)
        {
            Form owner = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (owner != null && owner.InvokeRequired)
            {
                owner.BeginInvoke(new Action<string, string, NotificationPriority>(NotifyMessage), title, message, priority);
                return;
            }
            FrmStrategiesNotifications form = InstanceHolder.Instance;
            if (form == null || form.IsDisposed)
            {
                form = new FrmStrategiesNotifications();
                InstanceHolder.Instance = form;
            }
            ListViewItem item = new ListViewItem(DateTime.Now.ToString());
            item.SubItems.Add(priority.ToString());
            item.SubItems.Add(title);
            item.SubItems.Add(message);
            form.lvMessages.Items.Insert(0, item);
            if (!form.Visible)
            {
                form.Show();
            }
        }

        public static void Shutdown()
        {
            FrmStrategiesNotifications form = InstanceHolder.Instance;
            InstanceHolder.Instance = null;
            if (form != null && !form.IsDisposed)
            {
                form.Close();
                form.Dispose();
            }
        }

        internal sealed class NotificationContext
        {
        }

        internal sealed class InstanceHolder
        {
            internal static FrmStrategiesNotifications Instance;
        }
    }
}
