// The editor's main window that MainForm2 opens once the symbol database is connected. No file of
// this part holds it; written from its callers (MainForm2: AddChangeHandler, RemoveChangeHandler,
// RefreshMenu, Instances, CloseMainForm). Its menu opens the editor's forms and panels that no
// other built code opens.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace App.GridEditing
{
    internal sealed class MainForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>The open editor windows; the program ends when the last one closes.</summary>
        internal static readonly List<MainForm> Instances = new List<MainForm>();

        private EventHandler changed;
        private readonly MenuStrip menu = new MenuStrip();
        private readonly Panel host = new Panel { Dock = DockStyle.Fill };
        // A form's own text, once an item has opened it; the item shows the class name until then.
        private readonly Dictionary<Type, string> texts = new Dictionary<Type, string>();

        public MainForm()
        {
            Instances.Add(this);
            Size = new System.Drawing.Size(1024, 700);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(host);
            Controls.Add(menu);
            MainMenuStrip = menu;
            FormClosed += (sender, e) =>
            {
                Instances.Remove(this);
                MainForm2.CloseMainForm();
            };
        }

        public void AddChangeHandler(EventHandler handler)
        {
            changed += handler;
        }

        public void RemoveChangeHandler(EventHandler handler)
        {
            changed -= handler;
        }

        /// <summary>Rebuilds the window's menu and tells the listeners that the window changed.</summary>
        public void RefreshMenu()
        {
            menu.Items.Clear();
            AddItem(typeof(SecurityDetailsPanel), () =>
            {
                // A new virtual security (RecordCount 0); cancel and a committed save hand the panel back.
                var panel = new SecurityDetailsPanel();
                panel.ItemChanged += (sender, e) => ClosePanel(panel);
                panel.SaveRequested += (sender, e) => ClosePanel(panel);
                return panel;
            });
            AddItem(typeof(OrderEntryPanel), () =>
            {
                var panel = new OrderEntryPanel();
                panel.ValueChanged += (sender, e) => ClosePanel(panel);
                panel.Clicked += (sender, e) => ClosePanel(panel);
                return panel;
            });
            AddItem(typeof(PurchaseOrderForm), () => new PurchaseOrderForm());
            AddItem(typeof(PurchaseOrderForm2), CreateFutureAdd);
            // As the securities grid's ownership command: the owner number is asked only of an administrator.
            AddItem(typeof(BrokerCostsDialog), () => BrokerAssignmentForm.IsAccessAllowed() ? new BrokerCostsDialog() : null);
            AddItem(typeof(SymbolManager2.Forms.FrmConnectDataFeed), () => new SymbolManager2.Forms.FrmConnectDataFeed());
            changed?.Invoke(this, EventArgs.Empty);
        }

        private void AddItem(Type type, Func<Control> create)
        {
            string text;
            var item = new ToolStripMenuItem(texts.TryGetValue(type, out text) ? text : type.Name);
            item.Click += (sender, e) =>
            {
                Control control = create();
                if (control == null)
                    return;
                if (!string.IsNullOrEmpty(control.Text))
                    item.Text = texts[type] = control.Text;
                Open(control);
            };
            menu.Items.Add(item);
        }

        /// <summary>Dialogs open modally; a panel takes the window's client area in place of the one before.</summary>
        private void Open(Control control)
        {
            Form form = control as Form;
            if (form != null)
            {
                using (form)
                    form.ShowDialog(this);
                return;
            }
            foreach (Control old in host.Controls)
                old.Dispose();
            host.Controls.Clear();
            control.Dock = DockStyle.Fill;
            host.Controls.Add(control);
        }

        // Queued: the panel raises these from its own button's click.
        private void ClosePanel(Control panel)
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                host.Controls.Remove(panel);
                panel.Dispose();
            }));
        }

        /// <summary>
        /// The future add takes the security the securities grid (not in the build) has selected: its
        /// id and name. With no grid the first security stands for the selected one; with none, the
        /// grid opens nothing either. As the grid, it lets an administrator change any security and
        /// anyone else only their own, and tells the others so.
        /// </summary>
        private static Control CreateFutureAdd()
        {
            MySqlConnection connection = AppSettings.ConnectionPrimary;
            if (connection == null || connection.State != ConnectionState.Open)
                return null;
            using (var command = new MySqlCommand("SELECT securities.id, `names`.`name__name__`, securities.owner FROM securities LEFT JOIN `names` ON `names`.id = securities.name_id ORDER BY securities.id LIMIT 1", connection))
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read())
                    return null;
                int id = reader.GetInt32(0);
                string name = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                int owner = reader.GetInt32(2);
                reader.Close();
                if (!BrokerAssignmentForm.IsAccessAllowed(518, 519) && owner != ComboBoxHelpers.ComputeChecksum(194, 226))
                {
                    beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText04(), SymbolManager2.Resources.Forms.Common.ResourceText03(), true, null);
                    return null;
                }
                return new PurchaseOrderForm2(id, name);
            }
        }
    }
}
