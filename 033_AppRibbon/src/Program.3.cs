/*
 * Starts a Windows Forms application. It sets the working directory, makes a one-time zip backup
 * of the user's documents, logs version details, sets up licensing and speech, then runs one of
 * two main forms depending on the command-line arguments. Any exception thrown during startup or
 * the message loop is logged and shown in a message box. The finally block terminates settings and
 * delayed actions and writes a closing log entry on every exit path.
 */
namespace App.Ribbon
{
    using calneVo;
    using zalneBex;
    using beeSettings;
    using brameDor.Forms;
    using brameDor.Resources.Forms;
    using brameDor.Resources.Forms.Ribbon;
    using brameDor.Resources.UserControls;
    using brameDor.Resources.UserControls.Sidebar;
    using Nevron;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Compression;
    using System.Reflection;
    using System.Security;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        /// The single-threaded apartment is required by Windows Forms for dialogs, the clipboard
        /// and drag-and-drop.
        /// </summary>
        [STAThread, SecuritySafeCritical]
        private static void Main(string[] args)
        {
            try
            {
                // Runs first so later relative paths resolve against the executable's folder
                // instead of the launch folder.
                SetWorkingDirectory();
                BackupDocuments();
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                string format = PowerSavingsPanel.DecodeString(25442332, 6, 5, 1);
                Logger.Main.InfoFormat(format, versionInfo.FileVersion, RibbonIcebergVolatilityFinder_it.ႰႭ<string>(brameDor.Properties.Resources.BuildDate, 249, 'Ú'));
                RibbonIcebergVolatilityFinder.Ⴃ(217, 161);
                RibbonOverSpreadWatchlist.Ⴐ(891, 786);
                NLicenseManager.Instance.SetLicense(new NLicense("NEVRON-LICENSE-KEY-PLACEHOLDER"));
                // Locked only after the key is set, so no later code can replace it.
                NLicenseManager.Instance.LockLicense = true;
                SpeechStartup.InitializeApplication();
                // Both calls must happen before any window is created;
                // SetCompatibleTextRenderingDefault throws otherwise.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Becomes true when any argument equals the resource-derived switch. The loop
                // stops at the first match, and null arguments leave it false.
                bool flag = false;
                if (args != null)
                {
                    foreach (string str in args)
                    {
                        if (str == ResourceLookup.Ⴐ(6, typeof(brameDor.Properties.Resources), 1, 1178899256))
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                // The switch selects MainForm, which receives all arguments; without it the
                // parameterless MainWindow runs.
                if (flag)
                {
                    LogArguments(args);
                    Application.Run(MainForm.GetInstance(args));
                }
                else
                {
                    Application.Run(new MainWindow());
                }
            }
            catch (Exception exception)
            {
                Exception exception2 = exception;
                Logger.Main.Error(exception2);
                MessageBox.Show(exception2.ExtendedMessage(-1));
            }
            finally
            {
                Settings.Terminate();
                DelayedActions.Terminate();
                Logger.Main.Info(RibbonIcebergStrategyVolatilitySmile.Ⴓ(493963378, 8, '\t'));
            }
        }

        private static void BackupDocuments()
        {
            string backupFolder = ctlOptimizationEstimate.Ⴗ<string>(ctlSidebarAlerts.Ⴀ(229, 175), '\u0095', 151);
            RibbonIcebergStrategySimpleGridAnalysis.Ⴀ<string>(backupFolder, 'ά', 959);
            string backupFile = Path.Combine(backupFolder, RibbonStockScanner.Ⴅ<object, string>(ctlWelcome.Ⴗ(844013902, null, 4, 10), FrmNotifyFeatureTriggerLevels.ႤႼ(107, 20), 'ɩ', 614));
            // An existing backup file ends the method, so each backup file name is written at most
            // once.
            if (File.Exists(backupFile))
            {
                return;
            }
            try
            {
                Process helper = null;
                string helperPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, frmMainImages.ႰႰ(7, 1137877174, null));
                // The helper is started only if it is installed beside the executable, and is
                // closed after the backup.
                if (File.Exists(helperPath))
                {
                    helper = Process.Start(helperPath);
                }
                // Old backups matching the pattern are removed before the new one is built.
                string[] oldBackups = Directory.GetFiles(backupFolder, PowerSavingsPanel.DecodeString(25442380, 12, 1, 8));
                foreach (string oldBackup in oldBackups)
                {
                    File.Delete(Path.Combine(backupFolder, oldBackup));
                }
                string tempFile = RibbonOrderManager.ႳႤ(1004, 942);
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Restart();
                try
                {
                    // The Documents folder itself becomes the root entry of the archive. Skipping
                    // compression trades archive size for speed.
                    ZipFile.CreateFromDirectory(UserFolders.Documents, tempFile, CompressionLevel.NoCompression, true);
                    Logger.Main.InfoFormat(PowerSavingsPanel.DecodeString(25442405, 0, 4, 4), backupFile, stopwatch.ElapsedMilliseconds);
                }
                catch (Exception exception)
                {
                    Logger.Main.Error(exception);
                    // A failed zip deletes the temporary file, so the copy step below is skipped
                    // and no broken backup is published.
                    if (File.Exists(tempFile))
                        File.Delete(tempFile);
                }
                finally
                {
                    stopwatch.Stop();
                }
                // The archive is built under a temporary name and copied to the backup path only
                // after it has finished.
                if (File.Exists(tempFile))
                {
                    File.Copy(tempFile, backupFile);
                    File.Delete(tempFile);
                }
                if (helper != null)
                {
                    helper.CloseMainWindow();
                    helper.Dispose();
                }
            }
            catch (Exception exception3)
            {
                Logger.Main.Error(exception3);
            }
        }

        private static void SetWorkingDirectory()
        {
            Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        }

        private static void LogArguments(string[] args)
        {
            // Nothing is logged when there is only one argument, such as the bare switch; two or
            // more are joined with a resource-derived separator.
            if ((args != null) && (args.Length >= 2))
            {
                Logger.Main.DebugFormat(frmOptimizeParameter.Ⴓ(265561579, null, 5), string.Join(frmMainImages.ႰႰ(1, 1137877902, null), args));
            }
        }
    }
}
