#pragma warning disable CS0168
#pragma warning disable CS0618
using calneVo;
using zalneBex;
using beeSettings;
using Nevron;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Ribbon
{
    /// <summary>
    /// Process entry point and start-up sequence, followed by small wrappers. Each wrapper acts
    /// only when its key XOR salt matches a fixed offset, and otherwise falls back to a default
    /// value or does nothing.
    /// </summary>
    internal static partial class ChartSizeHelper
    {
        /// <summary>
        /// STAThread is required because Windows Forms, the clipboard and drag-and-drop need a
        /// single-threaded apartment on the UI thread.
        /// </summary>
        [SecuritySafeCritical]
        [STAThread]
        static void Main(string[] args)
        {
            // This is hooked before anything else so that later resource lookups during start-up
            // can be resolved.
            brameDor.Resources.Forms.frmDataLogin.HookResourceResolve();
            try
            {
                // A false result means the named mutex could not be acquired, or that acquiring it
                // threw. Start-up then stops, although the finally block still runs.
                if (!InstanceManager())
                    return;

                // The licence is applied before any form is created, so that charts built by the
                // main window are already licensed.
                NLicense license = new NLicense("NEVRON-LICENSE-KEY");
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.ApplyLicense<NLicenseManager, NLicense>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetLicenseManager(374, 345), license, 'Ķ', 273);
                brameDor.Resources.Forms.Ribbon.RibbonTPOImages.SetLicenseLock<NLicenseManager>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetLicenseManager(397, 418), true, 334, 'Ÿ');
                brameDor.Resources.UserControls.DataManager.ShutdownApplicationServices(989, 'Ω');
                brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ApplyStartupSettings(false, 477, 'Ƭ');
                // The exception mode must be set before the first form is created, because Windows
                // Forms rejects a change after that point.
                brameDor.frmAbout.SetExceptionMode(UnhandledExceptionMode.CatchException, 827, 890);
                // All three handlers lead to UnhandledExceptionHandler. An error on the UI thread,
                // in the domain or in an unobserved task is logged and shown to the user.
                Application.ThreadException += ThreadExceptionHandler;
                AppDomain.CurrentDomain.UnhandledException += DomainUnhandledExceptionHandler;
                TaskScheduler.UnobservedTaskException += TaskUnobservedExceptionHandler;
                // The working directory is set before CheckOldFiles and the forms run, so that
                // relative paths resolve against the application folder.
                SetWorkingDirectory();
                CheckOldFiles();
                FileVersionInfo fileVersionInfo = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.GetFileVersionInfo<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetAssemblyLocation<Assembly>(ThemeSelectorControl.ResolveAssembly('ς', 949), 729, 'ʢ'), 'ß', 233);
                brameDor.MainWindowWorkspace.LogInfo<object, object, string, Logger>(brameDor.Resources.UserControls.Sidebar.chartBacktest.GetLogger(340, 280), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96012632, 6, null), fileVersionInfo.ProductVersion, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.TrimText<string>(brameDor.Properties.Resources.BuildDate, '\u008A', 207), '\u0098', 'ë');
                brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.InitializePortfolio(420, 'Ǹ');
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ReleaseAppResources('Ê', 191);
                AppStartup.InitializeApplication();

                // The flag is set when the switch appears anywhere among the arguments.
                bool alternateStart = false;
                if (args != null)
                {
                    foreach (string arg in args)
                    {
                        alternateStart |= arg == SplashForm.DecodeString(2L, 'j', 8, 727892398);
                    }
                }

                // The alternate window is started without logging the arguments.
                if (alternateStart)
                {
                    Application.Run(new MainForm2());
                    return;
                }

                LogArguments(args);
                Application.Run(MainForm.GetInstance(args));
            }
            catch (Exception ex)
            {
                // This catch covers only start-up and the run loop. The cleanup in the finally
                // block still runs after a failure.
                Logger.Main.Error(ex);
                MessageBox.Show(ex.ExtendedMessage(-1));
            }
            finally
            {
                // Settings and delayed actions are shut down on every exit path, including an
                // early return from the instance check.
                Settings.Terminate();
                DelayedActions.Terminate();
                Logger.Main.Info(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96012423, 0, null));
            }
        }

        private static void UnhandledExceptionHandler(Exception exception)
        {
            // A handler that throws would raise new unhandled errors, so every failure here is
            // swallowed.
            try
            {
                if (exception == null)
                    return;
                LogError<Logger, Exception>(brameDor.Resources.UserControls.Sidebar.chartBacktest.GetLogger(447, 499), exception, 775, 842);
                beeUI.beeDialogs.ShowTaskError(DataFeedGridForm.DecryptString(24, 470646766, 3, 'v'), brameDor.Properties.Resources.GetExceptionMessage<Exception>(exception, 927, 'Ϩ'), true, null);
            }
            catch
            {
            }
        }

        private static void ThreadExceptionHandler(object sender, ThreadExceptionEventArgs e)
        {
            UnhandledExceptionHandler(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetThreadException<ThreadExceptionEventArgs>(e, 306, 'Ĳ'));
        }

        private static void DomainUnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            Exception exception = brameDor.Resources.Forms.frmMainImages.GetExceptionObject<UnhandledExceptionEventArgs>(e, 58, '|') as Exception;
            if (exception != null)
                UnhandledExceptionHandler(exception);
        }

        private static void TaskUnobservedExceptionHandler(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // SetObserved is called after the error is reported, so the unobserved exception does
            // not end the process.
            UnhandledExceptionHandler(brameDor.Resources.Forms.Ribbon.RibbonChart.GetAggregateException<UnobservedTaskExceptionEventArgs>(e, 372, 381));
            e.SetObserved();
        }

        /// <summary>
        /// A failure here is logged and start-up continues in the current directory. An empty
        /// folder leaves the directory unchanged.
        /// </summary>
        private static void SetWorkingDirectory()
        {
            try
            {
                string applicationFolder = brameDor.Resources.Forms.FrmSettings.GetPathComponent<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetAssemblyLocation<Assembly>(ThemeSelectorControl.ResolveAssembly('͊', 829), 181, 'Î'), 98, 'g');
                if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.IsStringEmpty<string>(applicationFolder, 486, 421))
                    Directory.SetCurrentDirectory(applicationFolder);
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
            }
        }

        /// <summary>
        /// Makes at most one backup of the Documents folder per product version. The existing file
        /// for the current version is the marker that stops the work from repeating.
        /// </summary>
        private static void CheckOldFiles()
        {
            try
            {
                string backupFolder = brameDor.Resources.Forms.FrmSettings.GetPathComponent<string>(brameDor.Resources.UserControls.ctlWelcome.ResolveDataFeedName('ț', 541), 452, 'ǁ');
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.IsStringEmpty<string>(backupFolder, 328, 267))
                    return;

                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.EnsureDirectory<string>(backupFolder, 'ʅ', 'ˌ');
                string backupFile = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(backupFolder, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(DataFeedGridForm.DecryptString(25, 470645813, 4, '\u009A'), ProgressPanel.GetProductVersion(367, 'ľ'), 181, '¾'), 642, 742);
                // The backup for this version already exists, so nothing is deleted or rebuilt.
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(backupFile, 972, 910))
                    return;

                try
                {
                    object helperProcess = null;
                    string helperPath = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(10, 28, 1925661441, 4), 289, 325);
                    // The helper is started only if its file is present. It is closed once the
                    // backup is finished, whether or not the zip step succeeded.
                    if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(helperPath, 686, 748))
                        helperProcess = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.StartProcess<string>(helperPath, 81, 'P');

                    // Every file matching the pattern is deleted before the new backup is written.
                    // Only the backup for the current version is left afterwards.
                    string[] oldBackups = brameDor.Resources.UserControls.DataManager.GetDirectoryFiles<string, string>(backupFolder, brameDor.Resources.Forms.frmUIPreview.DecodeString(1, 7, 0, 1081817508), 323, 353);
                    foreach (string oldBackup in oldBackups)
                    {
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.DeleteFileFromPath<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(backupFolder, oldBackup, 444, 472), 921, 911);
                    }

                    string tempFile = OrderConfirmationControl.CreateTempFilePath('Ƭ', 429);
                    // A leftover temp file is removed first, because ZipFile.CreateFromDirectory
                    // throws if the target file already exists.
                    if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(tempFile, 905, 971))
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.DeleteFileFromPath<string>(tempFile, 627, 613);

                    var stopwatch = new Stopwatch();
                    stopwatch.Restart();
                    try
                    {
                        // With includeBaseDirectory set to true, the zip holds the Documents
                        // folder itself as its root entry. NoCompression keeps start-up short at
                        // the cost of a larger file.
                        ZipFile.CreateFromDirectory(UserFolders.Documents, tempFile, CompressionLevel.NoCompression, true);
                        Logger.Main.InfoFormat(brameDor.Resources.UserControls.ctlWelcome.DecodeString(604960847, null, '±', 8), backupFile, stopwatch.ElapsedMilliseconds);
                    }
                    catch (Exception e)
                    {
                        Logger.Main.Error(e);
                        if (File.Exists(tempFile))
                            File.Delete(tempFile);
                    }

                    stopwatch.Stop();
                    if (File.Exists(tempFile))
                    {
                        // The zip is built in a temp file and only then copied to the versioned
                        // name. File.Copy throws if backupFile already exists, and the outer catch
                        // logs that.
                        File.Copy(tempFile, backupFile);
                        File.Delete(tempFile);
                    }
                    if (helperProcess is Process process)
                    {
                        process.CloseMainWindow();
                        process.Dispose();
                    }
                }
                catch (Exception e)
                {
                    Logger.Main.Error(e);
                }
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
            }
        }

        private static void LogArguments(string[] args)
        {
            try
            {
                // Nothing is logged for fewer than two arguments.
                if (args == null || args.Length < 2)
                    return;
                brameDor.Resources.UserControls.Sidebar.chartBacktest.GetLogger(180, 248).DebugFormat(ThemeSelectorControl.ResolveText('\u0083', 25, 387665231, 5), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.JoinNames<string>(DataFeedGridForm.DecryptString(4, 470646411, 7, 'À'), args, 410, 480));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true only when this process is the one that obtained the named mutex.
        /// </summary>
        private static bool InstanceManager()
        {
            try
            {
                var isOnlyRunning = false;

                var mutex = new Mutex(true, DataFeedGridForm.DecryptString(31, 470645841, 7, 'Í'));
                if (brameDor.GlobalWorkspace.WaitForHandle<WaitHandle>(mutex, 0, false, 572, 612))
                    isOnlyRunning = true;

                // A process that owns the mutex keeps it for 5000 ms and then releases it from a
                // background task. A process that does not own it gives the handle up at once.
                var timeoutMillis = isOnlyRunning ? 5000 : 0;
                Task.Run(() =>
                {
                    try
                    {
                        brameDor.Resources.UserControls.ctlWelcome.WaitForTask<Task>(brameDor.Resources.Forms.frmOldFileFormatNotification.DelayTask(timeoutMillis, 971, 971), 'ġ', 281);
                        brameDor.MainWindowWorkspace.CloseHandle<WaitHandle>(mutex, '4', 120);
                        mutex.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Logger.Main.Error(ex);
                    }
                });

                return isOnlyRunning;
            }
            catch (Exception e)
            {
                brameDor.Resources.UserControls.Sidebar.chartBacktest.GetLogger(558, 610).Error(e);
                // A failure in the instance check is treated as "another copy is running", so
                // start-up stops.
                return false;
            }
        }

        [SecuritySafeCritical]
        internal static bool PostMessage(HandleRef handle, uint message, IntPtr wParam, IntPtr lParam, char key, char salt)
        {
            // The call is made only when key XOR salt minus 6 is zero; any other pair returns
            // false without posting anything.
            switch ((key ^ salt) - 6)
            {
                case 0:
                    return beeUI.UIExtensions.PostMessage(handle, message, wParam, lParam);
                default:
                    return false;
            }
        }

        [SecuritySafeCritical]
        internal static void SetDropEffect<T0>(T0 args, DragDropEffects effect, int key, short salt) where T0 : DragEventArgs
        {
            switch ((key ^ salt) - 54)
            {
                case 0:
                    args.Effect = effect;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static int GetProgressValue<T0>(T0 progressBar, char key, int salt) where T0 : DevComponents.DotNetBar.Controls.ProgressBarX
        {
            // When the key check fails, 8 is returned instead of the bar's value.
            switch ((salt ^ key) - 116)
            {
                case 0:
                    return progressBar.Value;
                default:
                    return 8;
            }
        }

        [SecuritySafeCritical]
        internal static void LogError<T0, T1>(T0 logger, T1 exception, int key, int salt) where T0 : Logger where T1 : Exception
        {
            switch ((key ^ salt) - 77)
            {
                case 0:
                    logger.Error(exception);
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetDialogResult<T0>(T0 button, DialogResult result, char key, char salt) where T0 : DevComponents.DotNetBar.ButtonX
        {
            switch ((salt ^ key) - 94)
            {
                case 0:
                    button.DialogResult = result;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetClientSize<T0>(T0 form, System.Drawing.Size size, int key, char salt) where T0 : Form
        {
            switch ((salt ^ key) - 111)
            {
                case 0:
                    form.ClientSize = size;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetExpandButtonType<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.ExpandButtonType type, char key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            switch ((key ^ salt) - 96)
            {
                case 0:
                    panel.ExpandButtonType = type;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static bool GetTpoChartOption<T0>(T0 chart, short key, int salt) where T0 : velroLio.TPOChart
        {
            // The difference selects the property: 0 reads SplitLetters and 1 reads TradesArea.
            // Any other value returns true.
            switch ((key ^ salt) - 19)
            {
                case 0:
                    return chart.SplitLetters;
                case 1:
                    return chart.TradesArea;
                default:
                    return true;
            }
        }

        [SecuritySafeCritical]
        internal static string UrlEncode<T0>(T0 value, char key, short salt) where T0 : class
        {
            switch ((key ^ salt) - 50)
            {
                case 0:
                    // The value is cast to string, so any other reference type throws
                    // InvalidCastException here.
                    return System.Web.HttpUtility.UrlEncode((string)(object)value);
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static string GetPortfolioName<T0>(T0 portfolio, short key, char salt) where T0 : galdaLio.Portfolio.PortfolioData
        {
            switch ((key ^ salt) - 34)
            {
                case 0:
                    return portfolio.Name;
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static bool AreTypesDifferent<T0, T1>(T0 first, T1 second, char key, char salt) where T0 : Type where T1 : Type
        {
            // Reference comparison of the two Type objects. On a key mismatch the types are
            // reported as different.
            switch ((salt ^ key) - 118)
            {
                case 0:
                    Type firstType = first;
                    Type secondType = second;
                    return firstType != secondType;
                default:
                    return true;
            }
        }

        [SecuritySafeCritical]
        internal static string GetPortfolioFileName<T0>(T0 portfolio, int key, short salt) where T0 : galdaLio.Portfolio.PortfolioData
        {
            switch ((salt ^ key) - 46)
            {
                case 0:
                    return portfolio.PortfolioFileName;
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static void SetBarImages<T0, T1>(T0 bar, T1 images, char key, int salt) where T0 : DevComponents.DotNetBar.Bar where T1 : class
        {
            switch ((key ^ salt) - 50)
            {
                case 0:
                    // A value that is not an ImageList sets Images to null.
                    bar.Images = images as ImageList;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void RunChartCommand<T0>(T0 chart, char key, short salt) where T0 : beeChart.ctlChart2
        {
            // The difference from 0 to 5 picks one chart command. Any other value does nothing.
            switch ((key ^ salt) - 95)
            {
                case 0:
                    chart.EditSelectedObject();
                    break;
                case 1:
                    chart.RibbonDrawTrendLine();
                    break;
                case 2:
                    chart.RibbonDrawRectangle();
                    break;
                case 3:
                    chart.RibbonDrawTironeLevels();
                    break;
                case 4:
                    chart.SelectStrategy();
                    break;
                case 5:
                    chart.RibbonScrollTop();
                    break;
            }
        }
    }
}
