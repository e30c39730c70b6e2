/*
 * Starts the desktop application: it makes the executable's folder the working directory, backs up
 * the user's documents folder at most once per day, registers the UI library license, runs
 * startup, and then shows either the main form or a form built from the command-line arguments.
 * Any exception escaping startup or the message loop is logged and shown in a message box, and the
 * finally block always shuts down settings and delayed actions and logs the close.
 */
using calneVo;
using zalneBex;
using brameDor.Properties;
using Nevron;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] p)
        {
            try
            {
                // This must run before the backup step, because that step resolves the relative
                // "Backup" folder against the current directory.
                SetWorkingDirectory();
                BackupDocuments();
                var versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                Logger.Main.InfoFormat("{0} {1}", versionInfo.FileVersion, Resources.BuildDate);
                var license = new NLicense("NEVRON-LICENSE-KEY");
                NLicenseManager.Instance.SetLicense(license);
                // The license is set and locked before startup code and any form can use the
                // library.
                NLicenseManager.Instance.LockLicense = true;
                AppStartup.RunStartup();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                var useMainForm = false;
                // The flag is set when "/main" appears anywhere among the arguments.
                if (p != null)
                    foreach (var s in p)
                        useMainForm |= s == "/main";
                // When "/main" is present, all other arguments are ignored; otherwise the whole
                // argument array goes to the factory.
                if (useMainForm)
                {
                    Application.Run(new MainForm());
                }
                else
                {
                    LogArguments(p);
                    Application.Run(FormFactory.Create(p));
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                ShowMessage(ex.ExtendedMessage());
            }
            finally
            {
                beeSettings.Settings.Terminate();
                DelayedActions.Terminate();
                Logger.Main.Info("Application closed");
            }
        }

        private static void ShowMessage(string message)
        {
            MessageBox.Show(message);
        }

        private static void SetWorkingDirectory()
        {
            Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        }

        private static void BackupDocuments()
        {
            var backupFolder = Path.GetFullPath("Backup");
            Directory.CreateDirectory(backupFolder);
            // The name depends only on today's date, for example 20240131.zip, so a later launch
            // on the same day finds the file and skips the backup.
            var backupFile = Path.Combine(backupFolder, DateTime.Now.ToString("yyyyMMdd'.zip'"));
            if (!File.Exists(backupFile))
            {
                try
                {
                    Process progress = null;
                    var progressPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackupProgress.exe");
                    if (File.Exists(progressPath))
                        progress = Process.Start(progressPath);
                    // Every existing archive is deleted before the new one is built, so a failed
                    // backup leaves no archive at all.
                    var oldFiles = Directory.GetFiles(backupFolder, "*.zip");
                    if (oldFiles.Length > 0)
                        foreach (var file in oldFiles)
                            File.Delete(Path.Combine(backupFolder, file));
                    // GetTempFileName creates an empty file, and CreateFromDirectory fails if the
                    // destination exists, so the file is deleted to keep only the unique name.
                    var tempFile = Path.GetTempFileName();
                    if (File.Exists(tempFile))
                        File.Delete(tempFile);
                    var stopwatch = new Stopwatch();
                    stopwatch.Restart();
                    try
                    {
                        // Storing without compression with the base folder name included; the
                        // elapsed milliseconds are logged on success.
                        ZipFile.CreateFromDirectory(UserFolders.Documents, tempFile, CompressionLevel.NoCompression, true);
                        Logger.Main.InfoFormat("{0} {1}", backupFile, stopwatch.ElapsedMilliseconds);
                    }
                    catch (Exception ex)
                    {
                        Logger.Main.Error(ex);
                        if (File.Exists(tempFile))
                            File.Delete(tempFile);
                    }
                    stopwatch.Stop();
                    // The temp file exists here only if zipping succeeded, since the catch above
                    // removes it.
                    if (File.Exists(tempFile))
                    {
                        File.Copy(tempFile, backupFile);
                        File.Delete(tempFile);
                    }
                    if (progress != null)
                    {
                        // The helper process, if it was found and started, is asked to close its
                        // window once the backup finishes or fails.
                        progress.CloseMainWindow();
                        progress.Dispose();
                        progress = null;
                    }
                }
                catch (Exception ex)
                {
                    // Backup failures are only logged so the application still starts.
                    Logger.Main.Error(ex);
                }
            }
        }

        private static void LogArguments(string[] p)
        {
            // Nothing is logged for zero or one argument.
            if (p != null && p.Length >= 2)
                Logger.Main.DebugFormat("{0}", string.Join(" ", p));
        }
    }
}
