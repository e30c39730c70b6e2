using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.GridEditing;
using DevComponents.DotNetBar;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using Xunit;

namespace Tests.SymbolEditorWindow
{
    public class SymbolEditorWindowTests
    {
        static SymbolEditorWindowTests()
        {
            // The CI's MariaDB listens on 3306 (the code's own port is 6033).
            ConnectionSettings.Port = 3306;
        }

        static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                    yield return inner;
            }
        }

        static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        static object Scalar(MySqlConnection connection, string sql, params MySqlParameter[] parameters)
        {
            using (var command = new MySqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void Each_menu_item_opens_its_form_and_a_save_through_the_read_only_connection_is_refused()
        {
            string name = "Symbol window test " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var writer = new MySqlConnection(Connection.GetConnectionString(Connection.ForcedDBPermissions.READ_WRITE));
            writer.Open();
            Scalar(writer, "INSERT INTO `names` (`name__name__`) VALUES (@n)", new MySqlParameter("n", name));
            long nameId = Convert.ToInt64(Scalar(writer, "SELECT LAST_INSERT_ID()"));
            // Owned by user 0, not by the non-administrator the start connects as (no one signed in: UserInfo.SymbolManagerID is -1).
            Scalar(writer, "INSERT INTO securities (symbol, name_id, owner, currency_id, tick_id) VALUES ('STEPV', @id, 0, 1, 1)", new MySqlParameter("id", nameId));

            // The start as Main runs it: the connect dialog takes the server, then the editor window opens.
            var connect = new Timer { Interval = 100 };
            connect.Tick += (sender, e) =>
            {
                foreach (ConnectDialog dialog in Application.OpenForms.OfType<ConnectDialog>().Where(d => d.Visible).ToArray())
                {
                    connect.Stop();
                    dialog.HostTextBox.Text = "127.0.0.1";
                    dialog.OkButton.PerformClick();
                }
            };
            connect.Start();
            MainForm2 launcher = MainForm2.GetInstance();
            connect.Dispose();

            // Each dialog an item opens modally is noted and closed; the future add's arguments are read while it is open.
            var opened = new List<Form>();
            string shown = null;
            object[] futureArgs = null;
            var closer = new Timer { Interval = 100 };
            closer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                {
                    opened.Add(form);
                    shown = string.Join(" ", All(form).Select(c => c.Text));
                    if (form is PurchaseOrderForm2)
                        futureArgs = new[] { Field(form, "_mIncludedTickID"), ((Control)Field(form, "label_Symbol")).Name };
                    form.Close();
                }
            };
            closer.Start();
            try
            {
                MainForm window = Assert.Single(MainForm.Instances);
                Assert.StartsWith(ConnectionSettings.ReadOnlyUser + "@", (string)Scalar(AppSettings.ConnectionPrimary, "SELECT CURRENT_USER()"));
                MenuStrip menu = window.Controls.OfType<MenuStrip>().Single();
                Type[] forms = { typeof(SecurityDetailsPanel), typeof(OrderEntryPanel), typeof(PurchaseOrderForm), typeof(PurchaseOrderForm2), typeof(BrokerCostsDialog), typeof(SymbolManager2.Forms.FrmConnectDataFeed) };
                // None of them carries a text of its own here (their texts stand in resource sets not in the source).
                Assert.Equal(forms.Select(t => t.Name), menu.Items.Cast<ToolStripItem>().Select(i => i.Text));

                Action<string> click = text =>
                {
                    opened.Clear();
                    menu.Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
                    Application.DoEvents();
                };
                foreach (Type type in forms)
                {
                    click(type.Name);
                    // As the securities grid: the owner number is asked only of an administrator, and anyone else
                    // may add a future only to a security of their own; the grid tells them so in an error window.
                    if (type == typeof(BrokerCostsDialog))
                        Assert.Empty(opened);
                    else if (type == typeof(PurchaseOrderForm2))
                        Assert.IsType<beeUI.frmTaskError>(Assert.Single(opened));
                    else if (typeof(Form).IsAssignableFrom(type))
                        Assert.IsType(type, Assert.Single(opened));
                    else
                        Assert.IsType(type, Assert.Single(All(window), c => c is SecurityDetailsPanel || c is OrderEntryPanel));
                }

                // On the user's own security the future add opens with what the grid would pass for its selected row: the first security's id and name.
                Assert.Null(futureArgs);
                Scalar(writer, "UPDATE securities SET owner = @o WHERE name_id = @id", new MySqlParameter("o", calneVo.UserInfo.SymbolManagerID), new MySqlParameter("id", nameId));
                click(nameof(PurchaseOrderForm2));
                Assert.IsType<PurchaseOrderForm2>(Assert.Single(opened));
                using (var first = new MySqlCommand("SELECT securities.id, `names`.`name__name__` FROM securities JOIN `names` ON `names`.id = securities.name_id ORDER BY securities.id LIMIT 1", writer))
                using (MySqlDataReader reader = first.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal(new object[] { reader.GetInt32(0), reader.GetString(1) }, futureArgs);
                }

                // A new virtual security saved through the read-only connection: the database refuses the insert and the panel stays.
                menu.Items.Cast<ToolStripItem>().Single(i => i.Text == nameof(SecurityDetailsPanel)).PerformClick();
                SecurityDetailsPanel panel = All(window).OfType<SecurityDetailsPanel>().Single();
                bool saved = false;
                panel.SaveRequested += (sender, e) => saved = true;
                panel.Caption = "EUR";
                panel.InitialText = name;
                panel.ShowInitialText();
                shown = null;
                All(panel).OfType<ButtonX>().Single(b => b.Name == "saveButton").PerformClick();
                Application.DoEvents();
                Assert.Contains("INSERT command denied", shown);
                Assert.False(saved);
                Assert.Contains(panel, All(window));
                Assert.Equal(0L, Convert.ToInt64(Scalar(writer, "SELECT COUNT(*) FROM tbl_virtual_securities WHERE Name = @n", new MySqlParameter("n", name))));
            }
            finally
            {
                closer.Dispose();
                foreach (MainForm window in MainForm.Instances.ToArray())
                    window.Close();
                launcher.Dispose();
                if (AppSettings.ConnectionPrimary != null)
                {
                    AppSettings.ConnectionPrimary.Dispose();
                    AppSettings.ConnectionPrimary = null;
                }
                AppSettings.ConnectionSecondary = null;
                Scalar(writer, "DELETE FROM securities WHERE name_id = @id", new MySqlParameter("id", nameId));
                Scalar(writer, "DELETE FROM `names` WHERE id = @id", new MySqlParameter("id", nameId));
                writer.Dispose();
            }
        }
    }
}
