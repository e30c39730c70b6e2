using System;
using System.Data;
using System.Windows.Forms;
using App.GridEditing;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using Xunit;

namespace Tests.SymbolEditorStart
{
    public class SymbolEditorStartTests
    {
        static SymbolEditorStartTests()
        {
            // The CI's MariaDB listens on 3306 (the code's own port is 6033).
            ConnectionSettings.Port = 3306;
        }

        [Fact]
        public void Start_connects_to_the_server_the_connect_dialog_takes_and_opens_the_editor_window()
        {
            bool dialogSeen = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    var dialog = form as ConnectDialog;
                    if (dialog != null && dialog.Visible)
                    {
                        timer.Stop();
                        dialogSeen = true;
                        dialog.HostTextBox.Text = "127.0.0.1";
                        dialog.OkButton.PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
            MainForm2 launcher = MainForm2.GetInstance();
            timer.Dispose();
            try
            {
                Assert.True(dialogSeen);
                Assert.Equal(ConnectionState.Open, AppSettings.ConnectionPrimary.State);
                Assert.Same(AppSettings.ConnectionPrimary, AppSettings.ConnectionSecondary);
                Assert.Single(MainForm.Instances);
                Assert.True(MainForm.Instances[0].Visible);
                using (var cmd = new MySqlCommand("SELECT DATABASE()", AppSettings.ConnectionPrimary))
                {
                    Assert.Equal(ConnectionSettings.Database, cmd.ExecuteScalar());
                }
            }
            finally
            {
                foreach (MainForm window in MainForm.Instances.ToArray())
                {
                    window.Close();
                }
                launcher.Dispose();
                if (AppSettings.ConnectionPrimary != null)
                {
                    AppSettings.ConnectionPrimary.Dispose();
                    AppSettings.ConnectionPrimary = null;
                }
                AppSettings.ConnectionSecondary = null;
            }
        }
    }
}
