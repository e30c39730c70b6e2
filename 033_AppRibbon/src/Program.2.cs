/*
 * Starts the desktop application in a fixed order: a named mutex turns away a concurrent launch,
 * the working directory moves to the executable's folder, the documents folder is zipped into a
 * backup archive, and version details are logged. Shared services are then initialized and a
 * license is registered before either the backup window or the main form runs, chosen by the
 * arguments. Any exception during startup or the message loop is logged and shown in a message
 * box. The finally block shuts down settings and delayed actions and writes a closing log line.
 */
using calneVo;
using zalneBex;
using beeSettings;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Ribbon
{
    static class Program
    {
        #region Members
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // Execute sigle instance
                if (!SingleInstanceExecute())
                    return;

                // This only sets the current directory to the executable's folder, so relative
                // paths used later resolve next to the program.
                BringAppToFront();

                // Backup settings
                BackupSettings();

                var versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                Logger.Main.InfoFormat(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(11, 3, 182112242, null), versionInfo.FileVersion, brameDor.Properties.Resources.BuildDate.Trim());

                brameDor.MethodExtensions.Initialize();
                brameDor.Resources.Forms.FrmSettings.Initialize();

                var license = new Nevron.NLicense("YOUR_NEVRON_LICENSE_KEY");
                Nevron.NLicenseManager.Instance.SetLicense(license);
                Nevron.NLicenseManager.Instance.LockLicense = true;

                SpeechStartup.RunStartupSequence();

                // Both visual-style calls must come before the first window is created;
                // SetCompatibleTextRenderingDefault throws once a window exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                bool doBackup = false;
                if (args != null)
                {
                    // The backup window opens when "-backup" appears anywhere among the arguments.
                    foreach (var arg in args)
                        doBackup |= arg == "-backup";
                }

                if (doBackup)
                {
                    Application.Run(new ComboHelper());
                }
                else
                {
                    LogArguments(args);
                    // The arguments are logged only on the main-form path, never when the backup
                    // window runs.
                    Application.Run(ControlLocator.CreateMainForm(args));
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                MessageBox.Show(ex.ExtendedMessage());
            }
            finally
            {
                Settings.Terminate();
                DelayedActions.Terminate();
                Logger.Main.Info(OrderConfirmationPanel.DecodeString(1955390486, 1, 4L, 12));
            }
        }

        /// <summary>
        /// Returns early when a file named from the current time already exists. Otherwise it
        /// deletes every older file matching the pattern and zips the documents folder with its
        /// folder name included as the archive root.
        /// </summary>
        static void BackupSettings()
        {
            string backupFolder = brameDor.Resources.UserControls.Sidebar.chartSignal.DecodeString('²', '\u008C').Trim();
            Directory.CreateDirectory(backupFolder);
            string backupFile = Path.Combine(backupFolder, string.Format(brameDor.Resources.Forms.frmMain_it.DecodeString(1083111452, 15, 2), DateTime.Now));
            if (File.Exists(backupFile))
                return;

            try
            {
                System.Diagnostics.Process pProcess = null;
                string viewerFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "7zG.exe");
                // A helper executable beside the program is started only when present and is asked
                // to close after the archive step. Its absence is not an error.
                if (File.Exists(viewerFile))
                    pProcess = System.Diagnostics.Process.Start(viewerFile);

                string[] oldBackups = Directory.GetFiles(backupFolder, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45597047, null, 7));
                if (oldBackups != null && oldBackups.Length > 0)
                {
                    foreach (var oldBackup in oldBackups)
                        File.Delete(Path.Combine(backupFolder, oldBackup));
                }

                // GetTempFileName creates an empty file, which is deleted because
                // CreateFromDirectory throws when its destination exists; only the unique name is
                // kept.
                string tempFile = Path.GetTempFileName();
                if (File.Exists(tempFile))
                    File.Delete(tempFile);

                var watch = new System.Diagnostics.Stopwatch();
                watch.Restart();
                try
                {
                    // The archive is built in the temp location and copied afterwards, so the
                    // backup file only appears after zipping has finished. A failed zip is logged
                    // and its partial archive removed.
                    ZipFile.CreateFromDirectory(UserFolders.Documents, tempFile, CompressionLevel.NoCompression, true);
                    // The logged time covers only the zip, since the stopwatch was started just
                    // before it.
                    Logger.Main.InfoFormat(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45597009, null, 2), backupFile, watch.ElapsedMilliseconds);
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                    if (File.Exists(tempFile))
                        File.Delete(tempFile);
                }

                watch.Stop();
                if (File.Exists(tempFile))
                {
                    // File.Copy without overwrite throws if the backup file exists by now, and the
                    // outer catch then logs it.
                    File.Copy(tempFile, backupFile);
                    File.Delete(tempFile);
                }
                if (pProcess != null)
                {
                    // CloseMainWindow only sends a close request to the helper's main window, and
                    // Dispose releases the handle without waiting for the process to exit.
                    pProcess.CloseMainWindow();
                    pProcess.Dispose();
                    pProcess = null;
                }
            }
            catch (Exception ex)
            {
                // Backup failures are logged and swallowed so startup continues without a backup.
                Logger.Main.Error(ex);
            }
        }

        private static void BringAppToFront()
        {
            Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        }

        private static void LogArguments(string[] args)
        {
            // Null or fewer than two arguments log nothing, so a single argument is never logged.
            if (args == null || args.Length < 2)
                return;

            var argsString = string.Join(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.DecodeString(5, 5, 2046528369, 13), args);

            Logger.Main.DebugFormat(brameDor.Resources.Forms.frmUIPreview.DecodeString(3, null, 1354105543), argsString);
        }

        static private bool SingleInstanceExecute()
        {
            bool isFirstInstance = false;
            // Requests initial ownership of a named mutex. WaitOne with a zero timeout returns at
            // once: true when this thread owns it, false when another process holds it.
            var appMutex = new Mutex(true, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(3, 8, 182112144, null));
            if (appMutex.WaitOne(0, false))
                isFirstInstance = true;

            // The first instance keeps its handle for five seconds and a rejected instance closes
            // it at once. Once all handles are closed the name stops blocking, so only launches
            // overlapping that window are turned away.
            int releaseDelay = isFirstInstance ? 5000 : 0;
            Task.Run(() =>
            {
                Task.Delay(releaseDelay).Wait();
                appMutex.Close();
                appMutex.Dispose();
            });
            return isFirstInstance;
        }

        #endregion
    }
}
