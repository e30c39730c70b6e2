/*
 * Runs the whole application start-up inside the private MainForm constructor, in a fixed order:
 * it sets up the shared finder state, the window handle, the icon and the theme, then shows a
 * splash screen whose message is updated at each stage. It then refreshes user folders from an
 * extracted archive, moves an old database folder, and subscribes a long list of static and global
 * events, mostly through delegates cached in ChartHandlers fields. Next come the update checks and
 * a login loop over the available data feeds, either of which can end the process. Only after a
 * successful login does it open a MainRibbonForm, close the splash screen and start the background
 * timers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace App.Ribbon
{
    internal sealed partial class MainForm : DevComponents.DotNetBar.Metro.MetroAppForm
    {
        /// <summary>
        /// The constructor is private, so a MainForm can only be created from inside the class. The
        /// array p holds the symbols that the login dialog receives further down. Several branches
        /// below end the process with Process.Kill and then return early. In those cases the
        /// constructor never finishes and no MainRibbonForm is ever shown.
        /// </summary>
        private MainForm(string[] p)
        {
            // The finder state is filled in before BuildLayout and before any event is subscribed,
            // so every handler attached later already finds its flags in place.
            finderState = new brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ResultsState();
            // CancelFlag and ReadyFlag both start false. StopFlag starts true and is replaced by a
            // user setting near the end of the constructor, so true is only its value during
            // start-up.
            finderState.CancelFlag = new calneVo.ThreadSafeBool(false);
            finderState.ReadyFlag = new calneVo.ThreadSafeBool(false);
            finderState.StopFlag = new calneVo.ThreadSafeBool(true);
            // Starts as a thread-safe holder with a null value. Code that reads it must accept
            // null until something stores event arguments in it.
            pendingOrdersState = new calneVo.ThreadSafeObject<galdaLio.Strategies.SymbolsChangedWithPendingOrdersEventArgs>(null);
            // RetryCount is fixed at 5 here and is not read again anywhere in this constructor.
            finderState.RetryCount = 5;
            // The controls are built before anything that refreshes this form, checks it or takes
            // its window handle.
            BuildLayout();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.RefreshControl<Control>(this, 'Ǡ', 399);
            // The window handle is created only when the readiness check fails. When it succeeds,
            // the handle that already exists is reused.
            if (!brameDor.Resources.Forms.Common.IsControlReady<Control>(this, 'Ǧ', 471))
            {
                CreateHandle();
            }
            // HandleRef keeps this form reachable by the garbage collector for as long as the
            // wrapped handle is used in interop calls. It needs the handle that the check above
            // guarantees exists.
            windowHandle = new HandleRef(this, Handle);
            refreshInterval = StrategyForm.ConnectWorkerThread<Thread>(brameDor.Resources.UserControls.ctlWeb.GetCurrentThread(771, 827), 609, 580);
            // Builds the icon path from the application base directory and two further path
            // components.
            string iconPath = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(brameDor.frmAbout.GetBaseDirectory<AppDomain>(brameDor.Resources.Forms.frmDataLogin.GetCurrentAppDomain(306, 267), 201, '¢'), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(5, null, 4, 1391151924), 700, 'ʧ');
            // The icon is loaded only when the file exists, so a missing icon file leaves the form
            // with its default icon instead of throwing from the Icon constructor.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(iconPath, 800, 866))
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.SetIcon<Icon, Form>(this, new Icon(iconPath), 435, 506);
            // The static instance points at this form from here on, while construction is still
            // under way. Anything called later in this constructor that reads it gets a form that
            // is not fully set up. That form may also never be shown, if a later branch kills the
            // process.
            instance = this;
            brameDor.Resources.Forms.Ribbon.RibbonFile.SetMainForm<Form>(this, 24, 74);
            // Stored so the login dialog created inside the loop below can be given the same
            // symbols.
            Symbols = p;
            // The ?? pattern creates the delegate once and keeps it in a static ChartHandlers
            // field, so each later run reuses the same instance. A matching -= on that field can
            // then detach exactly the delegate attached here. The same pattern repeats for most
            // subscriptions below.
            zalneBex.Logger.OnMessage += ChartHandlers.ChartTextRequested ?? (ChartHandlers.ChartTextRequested = new EventHandler<string>(ChartHandlers.Instance.EnqueueMessage));
            // The filter carries the theme name saved in the settings. Its MatchesColorTable
            // method is the predicate used in the search below.
            ColorFilter themeFilter = new ColorFilter();
            themeFilter.ExpectedName = beeSettings.brameDor.UI.Theme;
            // An empty theme setting skips the theme search entirely and leaves the form's current
            // colours unchanged.
            if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.IsStringEmpty<string>(themeFilter.ExpectedName, 543, 604))
            {
                // FirstOrDefault returns the first predefined theme that passes MatchesColorTable,
                // or the default value when none does.
                MetroColorGeneratorParameters parameters = Enumerable.FirstOrDefault<MetroColorGeneratorParameters>((IEnumerable<MetroColorGeneratorParameters>)brameDor.MethodExtensions.GetPredefinedThemes('\u00A0', 198), new Func<MetroColorGeneratorParameters, bool>(themeFilter.MatchesColorTable));
                // The theme is applied only when the found entry's name equals the saved name.
                // This check is what stops a default, non-matching result of the search from being
                // applied.
                if (DataFeedGridForm.AreStringsEqual<string, string>(brameDor.Resources.Forms.Ribbon.RibbonNewsReader.GetThemeName(ref parameters, 'Χ', 909), themeFilter.ExpectedName, '̀', 773)) brameDor.Resources.Forms.Ribbon.RibbonChartImages.ApplyMetroTheme(parameters, 'Š', 278);
            }
            // The splash stays visible through the whole start-up. Each SetMessage call below
            // changes its text as a new stage begins.
            brameDor.SplashScreen splash = new brameDor.SplashScreen();
            splash.SetVisible(true);
            brameDor.SplashScreen.SetMessage(brameDor.Resources.Forms.frmMain.LocalizedText21());
            // The closing, closed and shown handlers are attached before the form can be shown or
            // closed, so none of those events is missed.
            MainForm2.AddFormClosingHandler<FormClosingEventHandler, Form>(this, new FormClosingEventHandler(OnFormClosing), 914, 996);
            brameDor.Resources.UserControls.ctlWeb.AddFormClosedHandler<Form, FormClosedEventHandler>(this, new FormClosedEventHandler(OnFormClosed), 906, 948);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddShownHandler<Form, EventHandler>(this, new EventHandler(OnShown), 118, '3');
            brameDor.SplashScreen.SetMessage(brameDor.Resources.Forms.frmMain.LocalizedText25());
            // The data feed name is also used as the base for the settings-file check and for the
            // new database folder below.
            string dataFeedName = brameDor.Resources.UserControls.ctlWelcome.ResolveDataFeedName('\u0381', 903);
            // The data folder starts at the machine-wide CommonApplicationData folder and gets two
            // more path components on the next line.
            string dataFolder = brameDor.frmCalcoliRapidiCommissioni.GetSpecialFolderPath(Environment.SpecialFolder.CommonApplicationData, 534, 'Ɋ');
            dataFolder = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(dataFolder, brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(12, null, 6, 1391151785), DataFeedGridForm.DecryptString(15, 470646765, 0, 'â'), 277, 'Ď');
            // Copying this single file is optional. On failure it is logged and shown to the user
            // in a message box, and start-up carries on.
            try
            {
                string userValue = brameDor.Resources.Forms.Common.GetUserInfoValue(803, 875);
                // The source path lies inside the shared data folder and the target path lies
                // under the folder returned by GetUserInfoValue. The call passes true as its flag
                // argument.
                brameDor.MainWindowWorkspace.CopyFile<string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(dataFolder, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961432, null, '_', 3), 473, 445), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(userValue, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961427, null, '\u0081', 8), 226, 134), true, 'ǟ', 451);
            }
            catch (Exception ex)
            {
                ChartSizeHelper.LogError<zalneBex.Logger, Exception>(brameDor.Resources.UserControls.Sidebar.chartBacktest.GetLogger(125, 49), ex, 90, 23);
                brameDor.frmAbout.ShowMessage<string>(brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ExceptionMessage<Exception>(ex, -1, 'Ĥ', 335), 139, 222);
            }
            // By default, user folders are synced to the archive: files that are missing from it
            // are deleted in the two guarded passes below.
            bool syncUserFolders = true;
            // When the data feed name with the suffix from DecodeString exists as a file, syncing
            // is switched off. The two deletion passes guarded by syncUserFolders are then
            // skipped, and CopyFolderTree is passed false.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(brameDor.MainWindowWorkspace.ConcatStrings<string, string>(dataFeedName, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013158, 7, null), 134, 163), 371, 305)) syncUserFolders = false;
            // The archive sits in the shared data folder. Its contents are unpacked into
            // extractFolder and compared against userFolder.
            string archivePath = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(dataFolder, brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(13, null, 1, 1391151711), 901, 993);
            // The extract folder is a working area that is deleted again at the end of the try
            // block below.
            string extractFolder = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(brameDor.GlobalWorkspace.ResolveBaseFolder(834, 846), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.GetAlertButtonTag(96, 67), 935, 963);
            // The user folder is whatever GetPathComponent returns for the data feed name.
            string userFolder = brameDor.Resources.Forms.FrmSettings.GetPathComponent<string>(brameDor.Resources.UserControls.ctlWelcome.ResolveDataFeedName('ʳ', 693), 810, '̯');
            // Every step from extracting the archive to deleting the extract folder sits in one
            // try. The first exception skips all later passes, including the final delete of the
            // extract folder, and is only logged.
            try
            {
                // The archive must be unpacked first, because every comparison below lists files
                // under extractFolder.
                StrategyForm.ExtractArchive<string, string>(archivePath, extractFolder, 911, 899);
                // The extract folder is passed as both of the first two arguments, with userFolder
                // as the target and the sync flag last.
                CopyFolderTree(extractFolder, extractFolder, userFolder, syncUserFolders);
                // Lists files in one subfolder of the user folder. These are the files that may be
                // replaced by the extracted ones.
                string[] existing = brameDor.GlobalWorkspace.GetFilesInFolder<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(userFolder, DataFeedGridForm.DecryptString(2, 470646762, 7, 'â'), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(15, null, 0, 1391151682), 785, '̊'), 481, 471);
                // Lists extracted files in the matching subfolder, searching all nested
                // directories with the pattern given.
                string[] sources = brameDor.Resources.Forms.frmUIPreview.GetDirectoryFiles<string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(extractFolder, DataFeedGridForm.DecryptString(29, 470646761, 4, '§'), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(7, null, 2, 1391151680), 243, 'è'), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040123, 'ð', typeof(MainRibbonForm.AccountBarControl), 1), SearchOption.AllDirectories, 851, 864);
                // Names are compared only by the component GetPathComponent returns, not by full
                // path. A match anywhere in the extracted tree therefore counts, and List.Contains
                // compares with the default case-sensitive string equality.
                var names = new List<string>();
                for (int i = 0; i < sources.Length; i++)
                {
                    names.Add(brameDor.Resources.Forms.FrmSettings.GetPathComponent<string>(sources[i], 4, '\u0002'));
                }
                // In this pass, a user file is deleted when its name also appears among the
                // extracted files. For example, with extracted names a and b and user files a and
                // c, only a is deleted and c is kept.
                for (int i = 0; i < existing.Length; i++)
                {
                    string file = existing[i];
                    string name = brameDor.Resources.Forms.FrmSettings.GetPathComponent<string>(file, 63, '9');
                    if (names.Contains(name)) brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.DeleteFileFromPath<string>(file, 271, 281);
                }
                // The sync pass works the other way round: it deletes user files whose names are
                // missing from the archive.
                if (syncUserFolders)
                {
                    // Here both listings are recursive, one over the user folder and one over the
                    // extract folder, using three path components.
                    existing = brameDor.Resources.Forms.frmUIPreview.GetDirectoryFiles<string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.CombinePaths<string, string, string, string>(userFolder, DataFeedGridForm.DecryptString(26, 470646767, 2, 'Ï'), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(3, null, 8, 1391151690), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013173, 4, null), 980, 982), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040125, ',', typeof(MainRibbonForm.MasterStrategyState), 7), SearchOption.AllDirectories, 1023, 972);
                    sources = brameDor.Resources.Forms.frmUIPreview.GetDirectoryFiles<string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.CombinePaths<string, string, string, string>(extractFolder, DataFeedGridForm.DecryptString(6, 470646762, 7, '\u0002'), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(15, null, 5, 1391151687), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013171, 2, null), 457, 459), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040121, 'L', typeof(MainRibbonForm.AlertSettingsPage), 3), SearchOption.AllDirectories, 758, 709);
                    names = new List<string>();
                    for (int i = 0; i < sources.Length; i++)
                    {
                        names.Add(brameDor.Resources.Forms.FrmSettings.GetPathComponent<string>(sources[i], 370, 'Ŵ'));
                    }
                    // For example, with extracted names a and b and user files a and c, this loop
                    // deletes c and keeps a. An empty archive listing would delete every file in
                    // the listed user folder.
                    for (int i = 0; i < existing.Length; i++)
                    {
                        string file = existing[i];
                        string name = brameDor.Resources.Forms.FrmSettings.GetPathComponent<string>(file, 968, 'ώ');
                        if (!names.Contains(name)) brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.DeleteFileFromPath<string>(file, 753, 743);
                    }
                }
                // Repeats the delete-on-match pass for a second, deeper subfolder, again listing
                // user files with GetFilesInFolder and extracted files recursively.
                existing = brameDor.GlobalWorkspace.GetFilesInFolder<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.CombinePaths<string, string, string, string>(userFolder, DataFeedGridForm.DecryptString(13, 470646757, 8, '\u001A'), DataFeedGridForm.DecryptString(22, 470646295, 6, 'h'), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(9, null, 7, 1391151734), 558, 556), 536, 558);
                sources = brameDor.Resources.Forms.frmUIPreview.GetDirectoryFiles<string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.CombinePaths<string, string, string, string>(extractFolder, DataFeedGridForm.DecryptString(8, 470646765, 0, 'Õ'), DataFeedGridForm.DecryptString(10, 470646288, 1, '£'), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(4, null, 1, 1391151728), 52, 54), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040127, '\u009F', typeof(MainRibbonForm.AnalyzerContext), 5), SearchOption.AllDirectories, 615, 596);
                names = new List<string>();
                for (int i = 0; i < sources.Length; i++)
                {
                    names.Add(brameDor.Resources.Forms.FrmSettings.GetPathComponent<string>(sources[i], 669, 'ʛ'));
                }
                // As in the first pass, only user files whose names also occur in the archive
                // listing are removed here.
                for (int i = 0; i < existing.Length; i++)
                {
                    string file = existing[i];
                    string name = brameDor.Resources.Forms.FrmSettings.GetPathComponent<string>(file, 752, '˶');
                    if (names.Contains(name)) brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.DeleteFileFromPath<string>(file, 852, 834);
                }
                // The second sync pass goes one path level deeper than the listing above it. It
                // also runs only when the settings-file check did not switch syncing off.
                if (syncUserFolders)
                {
                    existing = brameDor.Resources.Forms.frmUIPreview.GetDirectoryFiles<string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.CombinePaths<string, string, string, string>(userFolder, DataFeedGridForm.DecryptString(9, 470646757, 8, 'e'), DataFeedGridForm.DecryptString(21, 470646291, 2, '@'), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(10, null, 1, 1391151728), 893, 895), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(5, null, 8, 1391151783), 658, 758), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040126, '\u00AD', typeof(MainRibbonForm.ActiveStrategyCapture), 4), SearchOption.AllDirectories, 39, 20);
                    sources = brameDor.Resources.Forms.frmUIPreview.GetDirectoryFiles<string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.CombinePaths<string, string, string, string>(extractFolder, DataFeedGridForm.DecryptString(24, 470646757, 8, '<'), DataFeedGridForm.DecryptString(3, 470646293, 4, '\u008C'), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(6, null, 0, 1391151729), 340, 342), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(9, null, 1, 1391151790), 644, 736), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040121, '\u009C', typeof(MainRibbonForm.ButtonContext), 3), SearchOption.AllDirectories, 68, 119);
                    // The list is built from the extracted files under that deeper path. Any user
                    // file whose name is not in it is deleted.
                    var portfolios = new List<string>();
                    for (int i = 0; i < sources.Length; i++)
                    {
                        portfolios.Add(brameDor.Resources.Forms.FrmSettings.GetPathComponent<string>(sources[i], 466, 'ǔ'));
                    }
                    for (int i = 0; i < existing.Length; i++)
                    {
                        string file = existing[i];
                        string name = brameDor.Resources.Forms.FrmSettings.GetPathComponent<string>(file, 332, 'Ŋ');
                        if (!portfolios.Contains(name)) brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.DeleteFileFromPath<string>(file, 147, 133);
                    }
                }
                // Only the top level of that user subfolder is searched here, so files in nested
                // folders are never considered by this loop.
                existing = brameDor.Resources.Forms.frmUIPreview.GetDirectoryFiles<string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(userFolder, DataFeedGridForm.DecryptString(17, 470646761, 4, '\u0090'), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(5, null, 7, 1391151723), 117, 'n'), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(9, null, 3, 1391151643), SearchOption.TopDirectoryOnly, 51, 0);
                for (int i = 0; i < existing.Length; i++)
                {
                    string name = brameDor.Resources.Forms.FrmSettings.GetPathComponent<string>(existing[i], 181, '³');
                    // A file is deleted only when its name equals one of the two fixed names
                    // compared against, whatever its contents are.
                    if (DataFeedGridForm.AreStringsEqual<string, string>(name, ThemeSelectorControl.ResolveText('P', 11, 387665662, 7), 'ª', 239) || DataFeedGridForm.AreStringsEqual<string, string>(name, brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(2, null, 4, 1391151636), 'ɸ', 573)) brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.DeleteFileFromPath<string>(existing[i], 488, 510);
                }
                // Once every pass has finished, the extract folder is removed recursively. This
                // line is reached only when no earlier step in the try has thrown.
                brameDor.Resources.Forms.frmMainImages.DeleteDirectory<string>(extractFolder, true, 'ǎ', 'ǰ');
            }
            catch (Exception ex)
            {
                // Logs the failure with a fixed message and lets start-up go on with the user
                // folders left in whatever state they reached.
                brameDor.Resources.Forms.FrmSettings.LogError<object, zalneBex.Logger, Exception>(brameDor.Resources.UserControls.Sidebar.chartBacktest.GetLogger(377, 309), ThemeSelectorControl.ResolveText('\u0082', 15, 387665600, 4), ex, 99, 'M');
            }
            brameDor.SplashScreen.SetMessage(brameDor.Resources.Forms.frmMain.LocalizedText22());
            // Sets up watchers for the five user folders: functions, conditions, experts,
            // strategies and indicators.
            brameDor.Resources.Forms.frmUIPreview.InitDirectoryWatchers<string, string, string, string, string>(calneVo.brameDorFolders.functionFolder, calneVo.brameDorFolders.conditionsFolder, calneVo.brameDorFolders.expertFolder, calneVo.brameDorFolders.strategyFolder, calneVo.brameDorFolders.indicatorFolder, 115, '.');
            // The cleanup of old data feed and workspace files runs before the database folder is
            // moved.
            DeleteOldDataFeedFiles();
            DeleteOldWorkspaceFiles();
            // The old location lies under the folder from GetUserInfoValue, and the new one lies
            // under the data feed name folder.
            string oldDatabaseFolder = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(brameDor.Resources.Forms.Common.GetUserInfoValue(325, 269), DataFeedGridForm.DecryptString(25, 470646301, 6, '8'), 707, 679);
            string newDatabaseFolder = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.CombinePaths<string, string>(brameDor.Resources.UserControls.ctlWelcome.ResolveDataFeedName('d', 98), DataFeedGridForm.DecryptString(19, 470646303, 4, '\u0091'), 485, 385);
            // The move happens only when the old folder exists and the new one does not. A later
            // start therefore never overwrites a database that was already migrated.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.DirectoryExists<string>(oldDatabaseFolder, 798, 770) && !brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.DirectoryExists<string>(newDatabaseFolder, 930, 958))
            {
                brameDor.SplashScreen.SetMessage(brameDor.Resources.Forms.frmMain.LocalizedText23());
                try
                {
                    // Moving the folder is tried first.
                    brameDor.Forms.Subviews.CtlSettingsSpeech.MoveDirectory<string, string>(oldDatabaseFolder, newDatabaseFolder, 'Ƴ', 450);
                }
                catch
                {
                    // If the move throws for any reason, the bare catch falls back to a recursive
                    // copy followed by a recursive delete of the old folder. This catch is not
                    // wrapped in another try.
                    CopyDirectory(oldDatabaseFolder, newDatabaseFolder, true);
                    brameDor.Resources.Forms.frmMainImages.DeleteDirectory<string>(oldDatabaseFolder, true, 'χ', 'Ϲ');
                }
            }
            // All service start-up and event subscriptions share this one try. An exception logs
            // the error and skips every subscription after the failing line, while start-up
            // continues with the update checks.
            try
            {
                brameDor.Resources.Forms.Ribbon.RibbonChart.ResetApplicationState('͑', 823);
                // A warning is logged only when the character comparison returns false. Start-up
                // goes on either way.
                if (!brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.CompareCharsAccelerated('ɟ', 'Ɉ')) brameDor.Resources.Forms.Ribbon.RibbonFile.LogWarning<zalneBex.Logger, object>(brameDor.Resources.UserControls.Sidebar.chartBacktest.GetLogger(843, 775), brameDor.frmCalcoliRapidi.DecodeString(1, 1569610360, 17), 695, 755);
                brameDor.SplashScreen.SetMessage(brameDor.Resources.Forms.frmMain.LocalizedText26());
                // The return value is discarded; only the call with the function folder is needed
                // here.
                brameDor.Resources.Forms.Ribbon.RibbonBroker.GetUserFunctionManager<string, string>(calneVo.brameDorFolders.functionFolder, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040127, '¢', typeof(MainRibbonForm.AlertSection.SecurityFilter), 3), 823, 798);
                // False is passed for this form's visibility. The window the user works in is the
                // MainRibbonForm opened after login.
                brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SetControlVisible<Control>(this, false, 1011, 949);
                brameDor.SplashScreen.SetMessage(brameDor.Resources.Forms.frmMain.LocalizedText27());
                // Services are shut down before DataManagerExt is initialised, and the three
                // planning sequences then run in the order written.
                StrategyForm.ShutdownServices(908, 'ζ');
                brameDor.DataManagerExt.Initialize();
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.RunPlanningSequence(56, 89);
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.RunPlanningSequence(743, 645);
                brameDor.SplashScreen.SetMessage(brameDor.Resources.Forms.frmMain.LocalizedText17());
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.RunPlanningSequence(711, 676);
                // From here on, each global event is tied to a ChartHandlers method. The handlers
                // are grouped as general app events, then those for one chart control, then the
                // other chart control, the watchlist, alerts, strategies and global UI events.
                jallaLix.frmSignalNotification.OnSpeak += ChartHandlers.ChartTextUpdated ?? (ChartHandlers.ChartTextUpdated = new EventHandler<string>(ChartHandlers.Instance.ForwardMessage));
                brameDor.Resources.Forms.Ribbon.RibbonPremiumIntelligence.AddStatusHandler<EventHandler>(ChartHandlers.ChartOpened ?? (ChartHandlers.ChartOpened = new EventHandler(ChartHandlers.Instance.OnWindowShown)), 507, 453);
                brameDor.Resources.Forms.frmMain.AddFilterHandler<EventHandler>(ChartHandlers.ChangeHandler ?? (ChartHandlers.ChangeHandler = new EventHandler(ChartHandlers.Instance.OnStatusRefreshed)), 728, 766);
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.AddRefreshHandler<EventHandler>(ChartHandlers.ChartResized ?? (ChartHandlers.ChartResized = new EventHandler(ChartHandlers.Instance.OnFilterApplied)), 553, 635);
                LanguageSettingsPanel.AddChangedHandler<EventHandler>(ChartHandlers.ChartRefreshed ?? (ChartHandlers.ChartRefreshed = new EventHandler(ChartHandlers.Instance.OnChartRefreshed)), 134, 206);
                brameDor.Resources.Forms.Ribbon.RibbonPremiumIntelligence.AddStatusHandler<EventHandler>(ChartHandlers.ChartCleared ?? (ChartHandlers.ChartCleared = new EventHandler(ChartHandlers.Instance.OnSignalsReloaded)), 934, 921);
                LanguageSettingsPanel.AddReloadHandler<EventHandler>(ChartHandlers.ChartSelectionCleared ?? (ChartHandlers.ChartSelectionCleared = new EventHandler(ChartHandlers.Instance.UnsubscribeAll)), 'Ć', 309);
                ThemeSelectorControl.SubscribeSpeak<veltaNix.AlertBase.OnSpeakDelegate>(new veltaNix.AlertBase.OnSpeakDelegate(AppStartup.SpeakMessage), 634, 521);
                garraTra.ctlScanner.OnEnableDisableControls += ChartHandlers.CrosshairToggled ?? (ChartHandlers.CrosshairToggled = new EventHandler<bool>(ChartHandlers.Instance.SetChartActive));
                brameDor.Resources.Forms.frmMain.AddFilterHandler<EventHandler>(ChartHandlers.ChartDataRefreshed ?? (ChartHandlers.ChartDataRefreshed = new EventHandler(ChartHandlers.Instance.OnLayoutRefreshed)), 477, 506);
                garraTra.ctlScanner.OnCreateNewChart += ChartHandlers.ChartSelectionChanged ?? (ChartHandlers.ChartSelectionChanged = new EventHandler<DataFeed.ChartSelection>(ChartHandlers.Instance.OnChartSelected));
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ReleaseAppResources('ȑ', 608);
                brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.InitializePortfolio(739, 'ʺ');
                // Both chart libraries (miraFen here, beeChart further down) get their own
                // analyzer and optimizer dialog managers and their own set of handlers. A change
                // to one set usually needs the matching change to the other.
                StrategyForm.SetAnalyzerDialogManager<miraFen.beeAnalyzerDialogManager>(AppStartup.AnalyzerDialogManagerDX, 'Í', 238);
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.SetOptimizerDialogManager<miraFen.beeOptimizationDialogManager>(AppStartup.OptimizationDialogManagerDX, 585, 582);
                brameDor.Resources.Forms.Ribbon.RibbonPremiumIntelligence.AddStatusHandler<EventHandler>(ChartHandlers.ChartLoaded ?? (ChartHandlers.ChartLoaded = new EventHandler(ChartHandlers.Instance.OnChartClosing)), 628, 564);
                // This handler is an instance method of this form, so the static event keeps a
                // reference to this form for as long as it stays subscribed.
                miraFen.ctlChart.OnSetStatusMessage += new EventHandler<string>(OnSearchTextChanged);
                // The getter delegates registered here let the chart code ask for the active chart
                // and the crosshair, tweet and speech status. It can ask because the delegates
                // point into ChartHandlers.Instance.
                brameDor.GlobalWorkspace.RegisterActiveChartHandler(ChartHandlers.ActiveChartGetter ?? (ChartHandlers.ActiveChartGetter = new miraFen.ctlChart.OnGetActiveChartDelegate(ChartHandlers.Instance.GetActiveChart2)), '́', '͛');
                brameDor.Resources.Forms.Common.RegisterCrosshairStatusHandler<miraFen.ctlChart.OnGetCrosshairStatusDelegate>(ChartHandlers.CrosshairStatusGetter ?? (ChartHandlers.CrosshairStatusGetter = new miraFen.ctlChart.OnGetCrosshairStatusDelegate(ChartHandlers.Instance.HasActiveChart)), 623, 521);
                miraFen.ctlChart.OnSetCrosshairStatus += ChartHandlers.TwitterToggled ?? (ChartHandlers.TwitterToggled = new EventHandler<bool>(ChartHandlers.Instance.SetCrosshairEnabled));
                brameDor.frmCalcoliRapidi.RegisterTwitterStatusHandler<miraFen.ctlChart.OnGetTwitterStatusDelegate>(ChartHandlers.TwitterStatusGetter ?? (ChartHandlers.TwitterStatusGetter = new miraFen.ctlChart.OnGetTwitterStatusDelegate(ChartHandlers.Instance.HasOpenCharts)), 'Ǫ', 509);
                DataFeedGridForm.SubscribeNotification<EventHandler>(ChartHandlers.SpeechToggled ?? (ChartHandlers.SpeechToggled = new EventHandler(ChartHandlers.Instance.DispatchEventToTwitterPanels)), 417, 'Ƨ');
                miraFen.ctlChart.OnSpeak += ChartHandlers.SpeechTextRequested ?? (ChartHandlers.SpeechTextRequested = new EventHandler<string>(ChartHandlers.Instance.LogMessage));
                miraFen.ctlChart.OnSendTweet += ChartHandlers.SpeechTextUpdated ?? (ChartHandlers.SpeechTextUpdated = new EventHandler<string>(ChartHandlers.Instance.SetTwitterStatus));
                brameDor.Resources.Forms.Ribbon.RibbonChartImages.RegisterSpeechStatusHandler(ChartHandlers.SpeechStatusGetter ?? (ChartHandlers.SpeechStatusGetter = new miraFen.ctlChart.OnGetSpeechStatusDelegate(ChartHandlers.Instance.IsSpeechEnabled)), 'ɏ', 556);
                miraFen.ctlChart.OnSetSpeechStatus += ChartHandlers.IndicatorToggled ?? (ChartHandlers.IndicatorToggled = new EventHandler<bool>(ChartHandlers.Instance.SetSpeechEnabled));
                brameDor.Resources.Forms.Ribbon.RibbonWatchlist.AddIndicatorHandler<EventHandler>(ChartHandlers.IndicatorsCleared ?? (ChartHandlers.IndicatorsCleared = new EventHandler(ChartHandlers.Instance.ForwardToActiveViewA)), 725, 'ʞ');
                brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SubscribeReloadIndicator<miraFen.ctlChart.OnReloadIndicatorButtonDelegate>(ChartHandlers.IndicatorButtonReloader ?? (ChartHandlers.IndicatorButtonReloader = new miraFen.ctlChart.OnReloadIndicatorButtonDelegate(ChartHandlers.Instance.AttachButtonHandler)), 108, 44);
                LanguageSettingsPanel.AddReloadHandler<EventHandler>(ChartHandlers.SignalsReloaded ?? (ChartHandlers.SignalsReloaded = new EventHandler(ChartHandlers.Instance.ForwardToActiveViewB)), '͗', 867);
                brameDor.Resources.Forms.Ribbon.RibbonWatchlist.AddIndicatorHandler<EventHandler>(ChartHandlers.AlertsRefreshed ?? (ChartHandlers.AlertsRefreshed = new EventHandler(ChartHandlers.Instance.UpdateActiveViewOptions)), 57, 'u');
                LanguageSettingsPanel.AddReloadHandler<EventHandler>(ChartHandlers.LayoutChanged ?? (ChartHandlers.LayoutChanged = new EventHandler(ChartHandlers.Instance.ForwardToActiveViewC)), 'ù', 204);
                brameDor.Resources.Forms.Ribbon.RibbonPremiumIntelligence.AddStatusHandler<EventHandler>(ChartHandlers.PanelsChanged ?? (ChartHandlers.PanelsChanged = new EventHandler(ChartHandlers.Instance.ForwardToActiveViewD)), 809, 872);
                // A new chart document for this chart control is passed to ApplyChartToActive.
                miraFen.ctlChart.OnCreateNewChartDocument += ChartHandlers.ChartAttached ?? (ChartHandlers.ChartAttached = new EventHandler<miraFen.ctlChart>(ChartHandlers.Instance.ApplyChartToActive));
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.SetAnalyzerDialogManager<beeChart.beeAnalyzerDialogManager>(AppStartup.AnalyzerDialogManager, 'Δ', 930);
                SuperGridView.SetOptimizerDialogManager<beeChart.beeOptimizationDialogManager>(AppStartup.OptimizationDialogManager, 'Ξ', 965);
                brameDor.Resources.Forms.Ribbon.RibbonWatchlist.AddIndicatorHandler<EventHandler>(ChartHandlers.ChartDetached ?? (ChartHandlers.ChartDetached = new EventHandler(ChartHandlers.Instance.ForwardToControlOwner)), 541, 'ɐ');
                // As with the earlier status-message handler, this static event now holds a
                // reference to this form.
                beeChart.ctlChart2.OnSetStatusMessage += new EventHandler<string>(OnSearchTermChanged);
                brameDor.Resources.Forms.frmDataLogin.AddActiveChartHandler<beeChart.ctlChart2.OnGetActiveChartDelegate>(ChartHandlers.ActiveChart2Getter ?? (ChartHandlers.ActiveChart2Getter = new beeChart.ctlChart2.OnGetActiveChartDelegate(ChartHandlers.Instance.GetActiveChart)), 850, 850);
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.AttachCrosshairStatusHandler<beeChart.ctlChart2.OnGetCrosshairStatusDelegate>(ChartHandlers.CrosshairStatus2Getter ?? (ChartHandlers.CrosshairStatus2Getter = new beeChart.ctlChart2.OnGetCrosshairStatusDelegate(ChartHandlers.Instance.HasActiveButton)), 'F', 53);
                beeChart.ctlChart2.OnSetCrosshairStatus += ChartHandlers.Chart2Toggled ?? (ChartHandlers.Chart2Toggled = new EventHandler<bool>(ChartHandlers.Instance.SetButtonsEnabled));
                brameDor.Resources.Forms.frmOldFileFormatNotification.SubscribeTwitterStatus<beeChart.ctlChart2.OnGetTwitterStatusDelegate>(ChartHandlers.Twitter2StatusGetter ?? (ChartHandlers.Twitter2StatusGetter = new beeChart.ctlChart2.OnGetTwitterStatusDelegate(ChartHandlers.Instance.HasTwitterPanel)), 579, 588);
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.AddRefreshHandler<EventHandler>(ChartHandlers.Chart2Refreshed ?? (ChartHandlers.Chart2Refreshed = new EventHandler(ChartHandlers.Instance.RefreshTwitterPanels)), 716, 671);
                beeChart.ctlChart2.OnSpeak += ChartHandlers.Chart2TextRequested ?? (ChartHandlers.Chart2TextRequested = new EventHandler<string>(ChartHandlers.Instance.LogNotice));
                beeChart.ctlChart2.OnSendTweet += ChartHandlers.Chart2TextUpdated ?? (ChartHandlers.Chart2TextUpdated = new EventHandler<string>(ChartHandlers.Instance.SetTwitterMessage));
                brameDor.Resources.UserControls.ctlWeb.AddSpeechStatusHandler<beeChart.ctlChart2.OnGetSpeechStatusDelegate>(ChartHandlers.Speech2StatusGetter ?? (ChartHandlers.Speech2StatusGetter = new beeChart.ctlChart2.OnGetSpeechStatusDelegate(ChartHandlers.Instance.GetSpeechEnabled)), 712, 747);
                beeChart.ctlChart2.OnSetSpeechStatus += ChartHandlers.Speech2Toggled ?? (ChartHandlers.Speech2Toggled = new EventHandler<bool>(ChartHandlers.Instance.SetSpeechOn));
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.AddRefreshHandler<EventHandler>(ChartHandlers.Speech2Cleared ?? (ChartHandlers.Speech2Cleared = new EventHandler(ChartHandlers.Instance.ForwardToActiveViewE)), 485, 433);
                brameDor.Resources.Forms.Ribbon.RibbonChart.SubscribeReloadIndicator<beeChart.ctlChart2.OnReloadIndicatorButtonDelegate>(ChartHandlers.Indicator2ButtonReloader ?? (ChartHandlers.Indicator2ButtonReloader = new beeChart.ctlChart2.OnReloadIndicatorButtonDelegate(ChartHandlers.Instance.BindButtonClick)), 382, 284);
                brameDor.Resources.Forms.Ribbon.RibbonTPOImages.AddWatchlistHandler<EventHandler>(ChartHandlers.Chart2Cleared ?? (ChartHandlers.Chart2Cleared = new EventHandler(ChartHandlers.Instance.ForwardToActiveViewF)), 147, 'Ü');
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.AddRefreshHandler<EventHandler>(ChartHandlers.Chart2Opened ?? (ChartHandlers.Chart2Opened = new EventHandler(ChartHandlers.Instance.UpdateOpenOptions)), 803, 886);
                brameDor.Resources.Forms.frmDataLogin.AddChartClosedHandler<EventHandler>(ChartHandlers.Chart2Closed ?? (ChartHandlers.Chart2Closed = new EventHandler(ChartHandlers.Instance.ForwardToActiveViewG)), 411, 497);
                LanguageSettingsPanel.AddChangedHandler<EventHandler>(ChartHandlers.Chart2Resized ?? (ChartHandlers.Chart2Resized = new EventHandler(ChartHandlers.Instance.UpdateWindowOptions)), 433, 504);
                // The second chart control's new documents are handled by their own method,
                // ApplyChart2ToActive, separate from the first control's handler.
                beeChart.ctlChart2.OnCreateNewChartDocument += ChartHandlers.Chart2Attached ?? (ChartHandlers.Chart2Attached = new EventHandler<beeChart.ctlChart2>(ChartHandlers.Instance.ApplyChart2ToActive));
                // The watchlist gets its own active-watchlist getter and its own reload-indicator
                // delegate, which uses BindButtonClickExclusive rather than the chart controls'
                // methods.
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.AddActiveWatchlistHandler<dalmeRel.ctlWatchlist.OnGetActiveWatchlistDelegate>(ChartHandlers.ActiveWatchlistGetter ?? (ChartHandlers.ActiveWatchlistGetter = new dalmeRel.ctlWatchlist.OnGetActiveWatchlistDelegate(ChartHandlers.Instance.GetActiveWatchlist)), 'ɱ', 'ɵ');
                MainForm2.RegisterReloadIndicatorHandler<dalmeRel.ctlWatchlist.OnReloadIndicatorButtonDelegate>(ChartHandlers.WatchlistIndicatorReloader ?? (ChartHandlers.WatchlistIndicatorReloader = new dalmeRel.ctlWatchlist.OnReloadIndicatorButtonDelegate(ChartHandlers.Instance.BindButtonClickExclusive)), 179, 179);
                LanguageSettingsPanel.AddChangedHandler<EventHandler>(ChartHandlers.WatchlistOpened ?? (ChartHandlers.WatchlistOpened = new EventHandler(ChartHandlers.Instance.ForwardToActiveViewH)), 286, 340);
                DataFeedGridForm.SubscribeNotification<EventHandler>(ChartHandlers.WatchlistClosed ?? (ChartHandlers.WatchlistClosed = new EventHandler(ChartHandlers.Instance.ForwardToActiveViewI)), 435, 'ƴ');
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.AddRefreshHandler<EventHandler>(ChartHandlers.WatchlistRefreshed ?? (ChartHandlers.WatchlistRefreshed = new EventHandler(ChartHandlers.Instance.ForwardToActiveViewJ)), 576, 534);
                brameDor.Resources.Forms.Ribbon.RibbonPremiumIntelligence.AddStatusHandler<EventHandler>(ChartHandlers.WatchlistCleared ?? (ChartHandlers.WatchlistCleared = new EventHandler(ChartHandlers.Instance.ForwardToActiveViewK)), 212, 150);
                brameDor.Resources.Forms.frmMain.AddFilterHandler<EventHandler>(ChartHandlers.WatchlistChanged ?? (ChartHandlers.WatchlistChanged = new EventHandler(ChartHandlers.Instance.ClearActiveOrderState)), 843, 867);
                brameDor.Resources.Forms.Ribbon.RibbonTPOImages.AddWatchlistHandler<EventHandler>(ChartHandlers.WatchlistSelectionChanged ?? (ChartHandlers.WatchlistSelectionChanged = new EventHandler(ChartHandlers.Instance.ForwardToActiveViewL)), 453, 'ƕ');
                // The quick-alerts list delegate and the asset-action speech event both route into
                // ChartHandlers.Instance.
                brameDor.Properties.Resources.SubscribeQuickAlerts<lorreRia.RowTag.OnQuickAlertsShowListDelegate>(ChartHandlers.QuickAlertsListGetter ?? (ChartHandlers.QuickAlertsListGetter = new lorreRia.RowTag.OnQuickAlertsShowListDelegate(ChartHandlers.Instance.ProcessAlert)), 'ɑ', 587);
                lorriTix.AssetsActionsClass.OnSpeak += ChartHandlers.QuickAlertTextRequested ?? (ChartHandlers.QuickAlertTextRequested = new EventHandler<string>(ChartHandlers.Instance.LogWarning));
                brameDor.Resources.Forms.Ribbon.RibbonTPOImages.AddWatchlistHandler<EventHandler>(ChartHandlers.QuickAlertsRefreshed ?? (ChartHandlers.QuickAlertsRefreshed = new EventHandler(ChartHandlers.Instance.ReloadMainForm)), 464, 'Ɓ');
                brameDor.Resources.Forms.Common.RegisterMessageNotificationHandler<galdaLio.Strategies.StrategyContext.OnMessageNotificationDelegate>(ChartHandlers.MessageNotificationHandler ?? (ChartHandlers.MessageNotificationHandler = new galdaLio.Strategies.StrategyContext.OnMessageNotificationDelegate(ChartHandlers.Instance.ShowNotification)), 506, 'Ǣ');
                galdaLio.Strategies.StrategyContext.OnGammaScalpingSuggestedTrade += ChartHandlers.GammaScalpingTradeHandler ?? (ChartHandlers.GammaScalpingTradeHandler = new EventHandler<galdaLio.OnGammaScalpingSuggestedTradeEventArgs>(ChartHandlers.Instance.HandleGammaScalpingSuggestion));
                // A direct instance subscription, like the status-message handlers: the static
                // strategy event keeps this form referenced.
                galdaLio.Strategies.StrategyContext.OnSymbolsChangedWithPendingOrders += new EventHandler<galdaLio.Strategies.SymbolsChangedWithPendingOrdersEventArgs>(OnSymbolsChanged);
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.SubscribeOpenStrategy<IxroLio.UI.GlobalEvents.OnOpenStrategyDelegate>(ChartHandlers.OpenStrategyHandler ?? (ChartHandlers.OpenStrategyHandler = new IxroLio.UI.GlobalEvents.OnOpenStrategyDelegate(ChartHandlers.Instance.ApplyStatusFlag)), 11, 'w');
                IxroLio.UI.GlobalEvents.OnOpenStrategyObject += ChartHandlers.OpenStrategyObjectHandler ?? (ChartHandlers.OpenStrategyObjectHandler = new IxroLio.UI.GlobalEvents.OnOpenStrategyObjectDelegate(ChartHandlers.Instance.ForwardChainViewMode));
                // These two handlers are static methods of MainRibbonForm, so they do not depend
                // on any particular ribbon page existing.
                IxroLio.UI.GlobalEvents.OnOpenVolatilitySurfaces += new IxroLio.UI.GlobalEvents.OnOpenVolatilitySurfacesDelegate(MainRibbonForm.FindVolatilitySurface);
                IxroLio.UI.GlobalEvents.OnOpenPortfolioByName += new IxroLio.UI.GlobalEvents.OnOpenPortfolioByNameDelegate(MainRibbonForm.OpenPortfolio);
                IxroLio.UI.GlobalEvents.OnOpenUnderlyingChart += ChartHandlers.OpenUnderlyingChartHandler ?? (ChartHandlers.OpenUnderlyingChartHandler = new IxroLio.UI.GlobalEvents.OnOpenUnderlyingChartDelegate(ChartHandlers.Instance.UpdateChartSymbol));
                IxroLio.UI.GlobalEvents.OnSelectStrategyHistoricalChartSymbol += ChartHandlers.SelectHistoricalChartSymbolHandler ?? (ChartHandlers.SelectHistoricalChartSymbolHandler = new IxroLio.UI.GlobalEvents.OnSelectStrategyHistoricalChartSymbolDelegate(ChartHandlers.Instance.SetChartSelection));
                IxroLio.UI.GlobalEvents.OnOpenOrderManager += ChartHandlers.StrategyHistoryRefreshed ?? (ChartHandlers.StrategyHistoryRefreshed = new EventHandler(ChartHandlers.Instance.OnRefreshRequested));
                // Requests to open the portfolio dialog go to this form's own handler rather than
                // to ChartHandlers.
                IxroLio.UI.GlobalEvents.OnRequestOpenPortfolioDialog += new EventHandler<string>(OnPendingOrderRequested);
                IxroLio.UI.GlobalEvents.OnOpenPortfolioObject += ChartHandlers.OpenPortfolioObjectHandler ?? (ChartHandlers.OpenPortfolioObjectHandler = new IxroLio.UI.GlobalEvents.OnOpenPortfolioObjectDelegate(ChartHandlers.Instance.OnPortfolioUpdated));
                IxroLio.UI.GlobalEvents.OnCreateWatchlistFromSymbolsList += ChartHandlers.CreateWatchlistHandler ?? (ChartHandlers.CreateWatchlistHandler = new IxroLio.UI.GlobalEvents.OnCreateWatchlistFromSymbolsListDelegate(ChartHandlers.Instance.OnSymbolsSelected));
                IxroLio.Search.Engine.SearchParameters.OnStartSearch += ChartHandlers.ExpertChartRefreshed ?? (ChartHandlers.ExpertChartRefreshed = new EventHandler(ChartHandlers.Instance.OnSettingsChanged));
                beeExpertGenerator.Forms.FrmExpertGenerator.OnCreateChartImage += ChartHandlers.ChartImageCreatedHandler ?? (ChartHandlers.ChartImageCreatedHandler = new beeExpertGenerator.Forms.FrmExpertGenerator.OnCreateChartImageDelegate(ChartHandlers.Instance.OnCreateChartImage));
            }
            catch (Exception ex)
            {
                // Only the main logger records the failure. Events whose subscriptions were
                // skipped simply never reach their handlers.
                zalneBex.Logger.Main.Error(ex);
            }
            brameDor.SplashScreen.SetMessage(brameDor.Resources.Forms.frmMain.LocalizedText28());
            // When the download link is newer, start-up always ends. The user's choice in the
            // dialog only decides whether something is started before the process is killed.
            if (UpdateChecker.IsDownloadLinkNewer)
            {
                // The updater is started only when the dialog returns 100. Any other result goes
                // straight to terminating the connection.
                if (beeUI.beeDialogs.ShowTaskDialog(brameDor.Resources.Forms.frmMain.LocalizedText71(), brameDor.Resources.Forms.frmMain.LocalizedText69(), new string[1] { brameDor.Resources.Forms.frmMain.LocalizedText68() }, null, brameDor.Resources.Forms.frmMain.LocalizedText70(), brameDor.frmCalcoliRapidi.DecodeString(0, 1569610253, 16), false, brameDor.frmCalcoliRapidi.DecodeString(1, 1569610252, 26)) == 100)
                {
                    // The file to start is looked for next to the entry assembly. If it is
                    // missing, the string passed to Process.Start on the alternative line is
                    // started instead.
                    string text = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), SplashForm.DecodeString(15L, '¬', 6, 727892753));
                    if (File.Exists(text)) Process.Start(text);
                    else Process.Start(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96012933, 2, null));
                }
                // The symbol manager connection is ended first, because Process.Kill stops the
                // process at once without running finally blocks or form closing events.
                SymbolManagerConnector.Connection.Terminate();
                Process.GetCurrentProcess().Kill();
                return;
            }
            // Unlike the check above, a newer latest version ends start-up only when the user
            // accepts. Any other answer lets the application go on with the current version.
            if (UpdateChecker.IsLatestVersionNewer)
            {
                // The message is formatted with the running product version as argument 0 and the
                // latest version as argument 1.
                string message = string.Format(brameDor.Resources.Forms.frmMain.LocalizedText64(), UpdateChecker.ProductVersion, UpdateChecker.LatestVersion);
                // Two buttons are offered here. Only a result of 100 leads to starting the updater
                // and killing the process.
                if (beeUI.beeDialogs.ShowTaskDialog(brameDor.Resources.Forms.frmMain.LocalizedText66(), message, new string[2] { brameDor.Resources.Forms.frmMain.LocalizedText67(), brameDor.Resources.Forms.frmMain.LocalizedText65() }, null, brameDor.Resources.Forms.frmMain.LocalizedText70(), brameDor.frmCalcoliRapidi.DecodeString(6, 1569610251, 21), false, brameDor.frmCalcoliRapidi.DecodeString(1, 1569610252, 3)) == 100)
                {
                    string text2 = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), SplashForm.DecodeString(1L, '\u000F', 0, 727892759));
                    if (File.Exists(text2)) Process.Start(text2);
                    else Process.Start(DataFeedGridForm.DecryptString(19, 470646286, 3, 'i'));
                    SymbolManagerConnector.Connection.Terminate();
                    Process.GetCurrentProcess().Kill();
                    return;
                }
            }
            // Quick-alert sound settings are applied before login, so alerts raised once the
            // system is enabled use them.
            veltaNix.AlertBase.SetSoundConfig(beeSettings.brameDor.Sound.QuickAlerts.Enabled, beeSettings.brameDor.Sound.QuickAlerts.DefaultSound);
            // Replaces the true that StopFlag was given at the start with the status-bar messages
            // setting.
            finderState.StopFlag.Value = beeSettings.brameDor.StatusBar.Messages;
            ApplyAutoSaveSettings(this);
            // ReloadContent is queued through DelayedActions with the value 2000, and not called
            // directly here.
            calneVo.DelayedActions.AddAction(2000, new Action(ReloadContent));
            bool success = false;
            // The login loop repeats only after a failed login. Cancelling the dialog, or having
            // no data feeds at all, ends the process instead of leaving the loop.
            while (true)
            {
                success = false;
                brameDor.SplashScreen.SetMessage(brameDor.Resources.Forms.frmMain.LocalizedText29());
                // The feed count is checked again on each pass. With zero feeds an error is shown
                // and the process is killed, since no login is possible.
                if (DataFeed.AvailableDataFeeds.DataFeeds.Count == 0)
                {
                    beeUI.beeDialogs.ShowTaskError(brameDor.Resources.Forms.frmMain.LocalizedText40(), brameDor.Resources.Forms.frmMain.LocalizedText39(), true, null);
                    SymbolManagerConnector.Connection.Terminate();
                    Process.GetCurrentProcess().Kill();
                    return;
                }
                // A new login dialog is created on each pass. The using block disposes it on
                // continue, on break and on the early returns.
                using (ComponentHelpers frmDataLogin = new ComponentHelpers(DataFeed.AvailableDataFeeds.DataFeeds, Symbols))
                {
                    // Any result other than OK, such as the user closing the dialog, ends the
                    // connection and kills the process.
                    if (frmDataLogin.ShowDialog() != DialogResult.OK)
                    {
                        SymbolManagerConnector.Connection.Terminate();
                        Process.GetCurrentProcess().Kill();
                        return;
                    }
                    // The data manager is built for the feed chosen in the dialog and logs in with
                    // the credentials entered there.
                    DataFeed.DataManager dataManager = new DataFeed.DataManager(frmDataLogin.GetSelectedDataFeed());
                    if (!dataManager.Login(frmDataLogin.GetLoginInfo()))
                    {
                        beeUI.beeDialogs.ShowTaskError(brameDor.Resources.Forms.Common.GetHeaderText(), brameDor.Resources.Forms.Common.GetCaptionText(), true, null);
                        // After the error message, continue starts the next pass with a new dialog
                        // and a new data manager.
                        continue;
                    }
                    brameDor.SplashScreen.SetMessage(brameDor.Resources.Forms.frmMain.LocalizedText30());
                    // The splash is made visible again for the reload stage that follows login.
                    splash.SetVisible(true);
                    // A failure while reloading alerts, experts, signals or indicator menus is
                    // logged only. The login still counts as successful.
                    try
                    {
                        jallaLix.EditorFileList.ReloadAlerts();
                        jallaLix.EditorFileList.ReloadExperts();
                        jallaLix.EditorFileList.ReloadSignals();
                        // Each MainRibbonForm registered in InstanceCounts gets its indicator
                        // menus rebuilt after the reloads above.
                        foreach (MainRibbonForm page in MainRibbonForm.InstanceCounts.Keys)
                        {
                            page.InitializeIndicatorMenus();
                        }
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Main.Error(ex);
                    }
                    // Set as soon as login succeeds, before the trading room is connected, so a
                    // later failure in this block does not change it.
                    success = true;
                    DataFeed.SingleRealMarketOrder.SetMBExtensionData();
                    // The four trading room handlers are attached before SetInitialization and
                    // DoConnect. Events raised while connecting or authenticating can therefore
                    // reach them.
                    TradingRoom.TradingRoom.OnRoomList += new TradingRoom.TradingRoom.OnRoomListEvent(RemoveStaleControllers);
                    TradingRoom.TradingRoom.OnRoomDisconnected += new TradingRoom.TradingRoom.OnRoomDisconnectedEvent(RefreshChartsForRoom);
                    TradingRoom.TradingRoom.OnNewMessagesChanged += new TradingRoom.TradingRoom.OnNewMessagesChangedEvent(ApplyRibbonState);
                    TradingRoom.TradingRoom.OnForcedDisconnect += new TradingRoom.TradingRoom.OnForcedDisconnectEvent(StartDataFeeds);
                    // Initialisation takes a new trading room control and the user's admin flag.
                    // It must come before DoConnect and DoAskAuth.
                    TradingRoom.TradingRoom.SetInitialization(new TradingRoom.ctlTradingRoom(), calneVo.UserInfo.Admin);
                    TradingRoom.TradingRoom.DoConnect();
                    // Authentication runs with the e-mail and password stored in UserInfo, after
                    // the connection has been started.
                    TradingRoom.TradingRoom.DoAskAuth(calneVo.UserInfo.EMail, calneVo.UserInfo.Password);
                    // The thread runs ResetLayout. It is started without setting IsBackground, so
                    // it is a foreground thread.
                    new Thread(ChartHandlers.ThreadStartOne ?? (ChartHandlers.ThreadStartOne = new ThreadStart(ChartHandlers.Instance.ResetLayout)))
                    {
                        Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961526, null, '[', 6)
                    }.Start();
                }
                // Reached only after the using block ends on a successful login, which ends the
                // loop.
                break;
            }
            if (!success)
            {
                Process.GetCurrentProcess().Kill();
                return;
            }
            // The symbol manager connection is initialised and the symbols list preloaded before
            // alerts are enabled and the main ribbon form is opened.
            SymbolManagerConnector.Connection.Initialize();
            DataFeed.DataManager.PreloadSymbolsList();
            veltaNix.AlertBase.SystemEnabled = true;
            // The ribbon form is shown before the splash is closed, so the screen never goes empty
            // between the two.
            new MainRibbonForm().Show();
            splash.Close();
            // On a 32-bit operating system, a modal SplashForm is shown after the main window is
            // open. It blocks the rest of the constructor until it is closed.
            if (!Environment.Is64BitOperatingSystem)
            {
                using (SplashForm warning = new SplashForm())
                {
                    warning.ShowDialog();
                }
            }
            // System.Threading.Timer callbacks run on thread-pool threads, not the UI thread. This
            // one fires after 1000 ms and then every 1000 ms.
            flushTimer = new System.Threading.Timer(StopPollingTimer, null, 1000, 1000);
            // A due time and period of -1 create the timer stopped. It does nothing until Change
            // is called on refreshTimer.
            refreshTimer = new System.Threading.Timer(ResetRefreshTimer, null, -1, -1);
            // Fires first after 300000 ms and then at the same interval, which is every five
            // minutes.
            housekeepingTimer = new System.Threading.Timer(OnHousekeepingTick, null, 300000, 300000);
            // The idle timer exists only for a non-admin user with the sidebar permission who has
            // not turned off the new-feature prompt. It fires once, after 1800000 ms, because its
            // period is -1.
            if (!calneVo.UserInfo.Admin && calneVo.UserInfo.HasPermission(calneVo.UserPermissions.grdvv_sidebar) && !beeSettings.brameDor.Misc.DontShowNewFeatureTriggerLevel)
                idleTimer = new System.Threading.Timer(DisposeOptimizeTimer, null, 1800000, -1);
            // The AutoBrief run events are subscribed last, once the main form is shown and the
            // timers are running. All three handlers are instance methods of this form.
            IxroLio.Search.Engine.AutoBrief2.AutoBrief2Collection.OnStartRun += new EventHandler<IxroLio.Search.Engine.AutoBrief.OnStartRunEventArgs>(OnAutoBriefStartRun);
            IxroLio.Search.Engine.AutoBrief2.AutoBrief2Collection.OnEndRun += new EventHandler<EventArgs>(OnRunStateChanged);
            IxroLio.Search.Engine.AutoBrief2.AutoBrief2Collection.OnRunnerStateChanged += new EventHandler<IxroLio.Search.Engine.AutoBrief.OnRunnerStateChangedEventArgs>(OnRunnerStateChanged);
        }
    }
}
