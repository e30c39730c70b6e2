using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using App.GridEditing;
using DevComponents.DotNetBar.Controls;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using Xunit;

namespace Tests.SymbolEditorAndDatabase
{
    public class SymbolEditorTests
    {
        [Fact]
        public void Stored_window_size_text_is_read_as_width_x_height_and_malformed_text_gives_none()
        {
            Assert.Equal(new Size(800, 600), "800x600".ParseSize());
            Assert.Equal(new Point(10, 20), "x10x20".ParsePoint());
            Assert.Null("".ParseSize());
            Assert.Null("10x".ParsePoint());
            Assert.Null("10x20x30".ParsePoint());
            Assert.Null("axb".ParseSize());
        }

        [Fact]
        public void Progress_window_shows_the_rounded_percentage_and_keeps_the_bar_in_range()
        {
            using (var dialog = new ProgressDialog(300))
            {
                IntPtr shown = dialog.Handle;
                var bar = (ProgressBarX)typeof(ProgressDialog).GetField("progressBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);

                dialog.UpdateProgress(200);
                Assert.Equal(200, bar.Value);
                Assert.Equal("67", bar.Text);

                dialog.UpdateProgress(500);
                Assert.Equal(300, bar.Value);
                Assert.Equal("100", bar.Text);

                dialog.UpdateProgress(-5);
                Assert.Equal(0, bar.Value);
                Assert.Equal("0", bar.Text);
            }
        }
    }

    public class SymbolDatabaseEditorTests
    {
        static SymbolDatabaseEditorTests()
        {
            // The CI's MariaDB listens on 3306 (the code's own port is 6033).
            ConnectionSettings.Port = 3306;
        }

        [Fact]
        public void Connect_dialog_refuses_an_empty_server_and_keeps_the_settings()
        {
            beeUI.beeDialogs.Initialize();
            string server = ConnectionSettings.Server;
            using (var dialog = new ConnectDialog())
            {
                dialog.Show();
                dialog.HostTextBox.Text = "  ";
                dialog.OkButton.PerformClick();
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(server, ConnectionSettings.Server);
            }
            beeUI.beeDialogs.Terminate();
        }

        private static object ReadRow(MySqlConnection conn, string name)
        {
            using (var cmd = new MySqlCommand("SELECT Currency FROM tbl_virtual_securities WHERE Name = @n", conn))
            {
                cmd.Parameters.AddWithValue("@n", name);
                return cmd.ExecuteScalar();
            }
        }

        private static void Save(SecurityDetailsPanel panel, int id, string currency, string name)
        {
            panel.RecordCount = id;
            panel.Caption = currency;
            panel.InitialText = name;
            panel.ShowInitialText();
            typeof(SecurityDetailsPanel).GetMethod("SaveButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void A_security_added_and_then_edited_in_the_details_panel_is_read_back_from_the_database()
        {
            string name = "Symbol editor test " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var conn = new MySqlConnection(Connection.GetConnectionString(Connection.ForcedDBPermissions.READ_WRITE));
            conn.Open();
            AppSettings.ConnectionPrimary = conn;
            try
            {
                using (var panel = new SecurityDetailsPanel())
                {
                    int saved = 0;
                    panel.SaveRequested += (sender, e) => saved++;
                    Save(panel, 0, "EUR", name);
                    Assert.Equal("EUR", ReadRow(conn, name));

                    int id;
                    using (var cmd = new MySqlCommand("SELECT ID_Sec FROM tbl_virtual_securities WHERE Name = @n", conn))
                    {
                        cmd.Parameters.AddWithValue("@n", name);
                        id = Convert.ToInt32(cmd.ExecuteScalar());
                    }
                    Save(panel, id, "USD", name);
                    Assert.Equal("USD", ReadRow(conn, name));
                    Assert.Equal(2, saved);
                }
            }
            finally
            {
                using (var cmd = new MySqlCommand("DELETE FROM tbl_virtual_securities WHERE Name = @n", conn))
                {
                    cmd.Parameters.AddWithValue("@n", name);
                    cmd.ExecuteNonQuery();
                }
                AppSettings.ConnectionPrimary = null;
                conn.Dispose();
            }
        }
    }
}
