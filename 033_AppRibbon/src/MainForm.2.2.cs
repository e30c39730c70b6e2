/*
 * Runs the whole application startup inside the MainForm constructor, on the thread that creates
 * the form. It first sets up the shared timer state in colorScheme, the window handle, the icon
 * and the saved theme. It then shows a splash screen, installs packaged files into the user's
 * folders, moves an old data folder if needed, and subscribes many events, mostly to
 * ChartEventHandlers.Instance. Next it checks for updates and loops on a login dialog until a data
 * feed login succeeds or the user cancels. Only after that does it show a MainRibbonForm and start
 * the background timers. Several exits end the process with Kill rather than returning normally,
 * so no closing handlers run on those paths.
 */
#pragma warning disable
namespace App.Ribbon;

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

using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using calneVo;
using zalneBex;
using veltaNix;
using beeUI;
using DataFeed;
using brameDor;
using brameDor.Forms;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;

internal sealed partial class MainForm : MetroAppForm
{
    /// <summary>
    /// p is kept as FeedNames and later handed to LoginForm, so whatever the caller passes here
    /// fills the login dialog's feed choices.
    /// </summary>
    private MainForm(string[] p)
    {
        // colorScheme holds the state that the timers created at the end of the constructor share.
        // Its flags start with IsRunning false, IsEnabled true and counter 5. IsEnabled is later
        // overwritten from the status bar setting.
        colorScheme = new WatchlistSettingsPanel.TimerState();
        IsStopping = new ThreadSafeBool(false);
        colorScheme.IsRunning = new ThreadSafeBool(false);
        colorScheme.IsEnabled = new ThreadSafeBool(true);
        colorScheme.counter = 5;
        InitializeComponent();
        FrmNotifyFeatureTriggerLevels.PrepareControl<Control>(this, 660, 767);
        // base.Handle is captured right after, so the native window must exist before that.
        // CreateHandle makes the window without showing the form.
        if (!RibbonIcebergStrategyVolatilityCone.IsHandleCreated<Control>(this, 979, 939))
        {
            CreateHandle();
        }
        // A HandleRef pairs the raw handle with this form, which keeps the form from being
        // collected while a platform invoke call is using the handle.
        colorScheme.Handle = new HandleRef(this, base.Handle);
        // Interval is derived from a value taken from the current thread, not from a constant.
        colorScheme.Interval = RibbonIcebergVolatilityFinder_it.GetThreadId(FrmNotifyFeatureTriggerLevels.GetCurrentThread(897, 997), '̘', 840);

        // The icon path is built from the application base directory plus two more segments.
        string iconPath = RibbonIcebergStrategy3DAnalysis.CombinePath(
            OrderConfirmationOptions.GetBaseDirectory(RibbonWindow.GetCurrentDomain(292, 'ĩ'), 1018, 992),
            frmMain.DecodeText('æ', 869900177, 1),
            frmMainImages.DecodeText(6, 3, 323201182, 8),
            307, 'Ĭ');
        // The icon is loaded only when the check on the path holds; otherwise the form keeps
        // whatever icon it already has.
        if (RibbonIcebergStrategyPlanning.CheckString(iconPath, '\u0015', '@'))
        {
            RibbonOverSpreadWatchlist.SetIcon(this, new Icon(iconPath), 'Ȕ', 'ɑ');
        }
        // Instance is published before the splash, the folder work and the event wiring, so code
        // reached from here on can find this form through it.
        Instance = this;
        RibbonIcebergStrategyWhatIf.RegisterForm<Form>(this, 300, 357);
        FeedNames = p;
        // Log messages are forwarded to the queue on the shared ChartEventHandlers instance from
        // this point on, before any of the later startup steps log anything.
        Logger.OnMessage += ChartEventHandlers.Instance.EnqueueMessage;

        // The filter carries the theme key saved in settings. MatchesParameters is used as the
        // predicate to pick the predefined theme with that key.
        ColorFilter themeFilter = new ColorFilter
        {
            ExpectedKey = beeSettings.brameDor.UI.Theme
        };
        // The theme is looked up only when the check on the saved key does not hold. Otherwise the
        // colours from InitializeComponent stay as they are.
        if (!RibbonIcebergStrategyPlanning.CheckString(themeFilter.ExpectedKey, 'ê', '¼'))
        {
            // FirstOrDefault returns the first predefined theme the filter accepts, or a default
            // value when none matches.
            MetroColorGeneratorParameters parameters = RibbonOrderManager.GetPredefinedThemes('Ɗ', 401).FirstOrDefault(themeFilter.MatchesParameters);
            // The found theme's name is compared with the key once more before it is applied, so a
            // default result from FirstOrDefault is never applied as a theme.
            if (frmMain.TextMatches(WelcomePanel.GetThemeName(ref parameters, 'ɧ', 'ȯ'), themeFilter.ExpectedKey, '͐', 891))
            {
                ctlSidebarBacktest.ApplyColorTheme(parameters, 74, '~');
            }
        }

        // The splash stays up through all of startup and login. Each phase below updates its
        // message, and it is closed only after the main ribbon form is shown.
        SplashScreen splashScreen = new SplashScreen();
        splashScreen.SetVisible(true);
        SplashScreen.SetMessage(frmMain.SplashInitializing());
        // These three handlers are attached to this form: closing, closed, and one more form-level
        // event that goes to HandleStrategyChartEvent.
        chartBacktest.AddClosingHandler(this, new FormClosingEventHandler(OnFormClosing), 775, 838);
        GlobalWorkspace.AddClosedHandler(this, new FormClosedEventHandler(OnFormClosed), 175, 168);
        RibbonIcebergStrategyMontecarlo.AddFormHandler(this, new EventHandler(HandleStrategyChartEvent), 'ǎ', 450);
        SplashScreen.SetMessage(frmMain.SplashPreparingFolders());

        // dataFolder is the per-user data folder. commonFolder is first the machine-wide
        // CommonApplicationData folder, then narrowed by two more path segments.
        string dataFolder = ctlSidebarAlerts.GetFolderPath(815, 869);
        string commonFolder = RibbonTools.GetFolderPath(Environment.SpecialFolder.CommonApplicationData, 'ʒ', '˯');
        commonFolder = RibbonIcebergStrategy3DAnalysis.CombinePath(
            commonFolder,
            frmOptimizeParameter.DecodeText(265561659, null, 4),
            RibbonIcebergStrategyHedgingCharts.DecodeText(30, 2, 1871525013),
            363, 'Ŵ');
        // One file from the common folder is copied into the user folder, with a true flag. Any
        // failure is logged and shown in an error box, and startup continues.
        try
        {
            string userFolder = Common.GetFolderPath('Έ', 995);
            AlertSettingsPanel.CopyFile(
                RibbonIcebergVolatilityFinder_it.CombinePath(commonFolder, ctlWelcome.DecodeText(844014335, null, 6, 5), 362, 'ĥ'),
                RibbonIcebergVolatilityFinder_it.CombinePath(userFolder, ctlWelcome.DecodeText(844014330, null, 3, 10), 278, 'ř'),
                true, 'ƕ', 'Ƅ');
        }
        catch (Exception ex)
        {
            brameDor.frmAbout.LogError(ThemeSettingsControl.GetLogger(301, 'Ŀ'), ex, 460, 398);
            RibbonTPOImages.ShowError(MainWindow.GetExceptionMessage(ex, -1, 654, 672), 810, '̮');
        }

        // includeOptional is cleared when the check on a path inside dataFolder holds. It is
        // passed to CopyFiles and turns on the two extra pruning passes below.
        bool includeOptional = true;
        if (RibbonIcebergStrategyPlanning.CheckString(
            RibbonIcebergVolatilityFinder_it.CombinePath(dataFolder, RibbonIcebergStrategyVolatilitySmile.DecodeText(493964099, 5, '¤'), 78, '\u001E'),
            'Ȕ', 'Ɂ'))
        {
            includeOptional = false;
        }
        // archivePath is inside commonFolder. packageFolder is a temporary-named folder that the
        // archive is unpacked into. targetFolder is the installed folder that the package is
        // synced into.
        string archivePath = RibbonIcebergVolatilityFinder_it.CombinePath(commonFolder, frmOptimizeParameter.DecodeText(265561641, null, 1), 478, 'Ƒ');
        string packageFolder = RibbonIcebergVolatilityFinder_it.CombinePath(LanguageSelectorControl.ResolveContactPath(1014, 1020), IcebergSettingsPanel.GetTemporaryName(511, 411), 119, '8');
        string targetFolder = ctlOptimizationEstimate.ResolveFolder(ctlSidebarAlerts.GetFolderPath(724, 670), 'ˌ', 718);
        try
        {
            // The archive must be unpacked before CopyFiles runs and before the package listings
            // below are read, since all of them read packageFolder.
            RibbonIcebergStrategy3DAnalysis.ExtractArchive(archivePath, packageFolder, 751, 'ˠ');
            CopyFiles(packageFolder, packageFolder, targetFolder, includeOptional);

            // First pass: any file in this target subfolder whose bare name also occurs in the
            // matching package subfolder is deleted.
            string[] installedFiles = RibbonChart.GetFiles(
                RibbonIcebergStrategy3DAnalysis.CombinePath(targetFolder, RibbonIcebergStrategyHedgingCharts.DecodeText(3, 3, 1871525012), frmOptimizeParameter.DecodeText(265561621, null, 1), 106, 'u'),
                834, 'ͥ');
            string[] packagedFiles = frmUIPreview.GetFiles(
                RibbonIcebergStrategy3DAnalysis.CombinePath(packageFolder, RibbonIcebergStrategyHedgingCharts.DecodeText(16, 2, 1871525013), frmOptimizeParameter.DecodeText(265561622, null, 2), 721, 'ˎ'),
                frmMain.DecodeText('=', 869899924, 8), SearchOption.AllDirectories, 'ͥ', 'ͳ');
            // Only file names are collected, so the match ignores subfolders. For example, package
            // a\x.dll and target b\x.dll count as the same file. List.Contains compares ordinally
            // and is case-sensitive.
            List<string> packagedNames = new List<string>();
            foreach (string file in packagedFiles)
            {
                packagedNames.Add(RibbonOverSpreadView.GetFileName(file, '@', 'g'));
            }
            foreach (string file in installedFiles)
            {
                if (packagedNames.Contains(RibbonOverSpreadView.GetFileName(file, 'Ʊ', 'Ɩ')))
                {
                    Common.DeleteFile(file, 458, 413);
                }
            }

            // Optional pass with the reverse rule: files in this target subfolder whose names are
            // not in the package subfolder are deleted, so only packaged names remain there.
            if (includeOptional)
            {
                installedFiles = frmUIPreview.GetFiles(
                    RibbonIcebergVolatilityFinder_it.CombinePath(targetFolder, RibbonIcebergStrategyHedgingCharts.DecodeText(14, 3, 1871525012), frmOptimizeParameter.DecodeText(265561618, null, 6), RibbonIcebergStrategyVolatilitySmile.DecodeText(493964150, 0, 'e'), 361, 377),
                    frmMain.DecodeText('S', 869899935, 3), SearchOption.AllDirectories, 'ȥ', 'ȳ');
                packagedFiles = frmUIPreview.GetFiles(
                    RibbonIcebergVolatilityFinder_it.CombinePath(packageFolder, RibbonIcebergStrategyHedgingCharts.DecodeText(28, 7, 1871525008), frmOptimizeParameter.DecodeText(265561628, null, 8), RibbonIcebergStrategyVolatilitySmile.DecodeText(493964149, 3, '\u00A0'), 190, 174),
                    frmMain.DecodeText('ò', 869899932, 0), SearchOption.AllDirectories, 'ͺ', 'ͬ');
                packagedNames = new List<string>();
                foreach (string file in packagedFiles)
                {
                    packagedNames.Add(RibbonOverSpreadView.GetFileName(file, 'Ǻ', 'ǝ'));
                }
                foreach (string file in installedFiles)
                {
                    if (!packagedNames.Contains(RibbonOverSpreadView.GetFileName(file, 'Ÿ', 'ş')))
                    {
                        Common.DeleteFile(file, 818, 869);
                    }
                }
            }

            // Third pass, with the same rule as the first, one folder level deeper: installed
            // files whose names appear in the package are deleted.
            installedFiles = RibbonChart.GetFiles(
                RibbonIcebergVolatilityFinder_it.CombinePath(targetFolder, RibbonIcebergStrategyHedgingCharts.DecodeText(29, 6, 1871525009), RibbonIcebergStrategyHedgingCharts.DecodeText(24, 1, 1871524962), frmOptimizeParameter.DecodeText(265561611, null, 2), 187, 171),
                309, 'Ē');
            packagedFiles = frmUIPreview.GetFiles(
                RibbonIcebergVolatilityFinder_it.CombinePath(packageFolder, RibbonIcebergStrategyHedgingCharts.DecodeText(27, 3, 1871525012), RibbonIcebergStrategyHedgingCharts.DecodeText(22, 6, 1871524965), frmOptimizeParameter.DecodeText(265561615, null, 6), 224, 240),
                frmMain.DecodeText('j', 869899935, 3), SearchOption.AllDirectories, 'Č', 'Ě');
            packagedNames = new List<string>();
            foreach (string file in packagedFiles)
            {
                packagedNames.Add(RibbonOverSpreadView.GetFileName(file, '̀', '̧'));
            }
            foreach (string file in installedFiles)
            {
                if (packagedNames.Contains(RibbonOverSpreadView.GetFileName(file, 'ɟ', 'ɸ')))
                {
                    Common.DeleteFile(file, 774, 849);
                }
            }

            // Optional reverse pass on a folder nested below the previous one. Installed files
            // missing from the package are deleted.
            if (includeOptional)
            {
                installedFiles = frmUIPreview.GetFiles(
                    RibbonIcebergVolatilityFinder_it.CombinePath(
                        RibbonIcebergVolatilityFinder_it.CombinePath(targetFolder, RibbonIcebergStrategyHedgingCharts.DecodeText(18, 7, 1871525008), RibbonIcebergStrategyHedgingCharts.DecodeText(12, 8, 1871524971), frmOptimizeParameter.DecodeText(265561610, null, 3), 115, 99),
                        frmOptimizeParameter.DecodeText(265561657, null, 6), 626, 'Ƚ'),
                    frmMain.DecodeText('©', 869899933, 1), SearchOption.AllDirectories, 'ɟ', 'ɉ');
                packagedFiles = frmUIPreview.GetFiles(
                    RibbonIcebergVolatilityFinder_it.CombinePath(
                        RibbonIcebergVolatilityFinder_it.CombinePath(packageFolder, RibbonIcebergStrategyHedgingCharts.DecodeText(23, 2, 1871525013), RibbonIcebergStrategyHedgingCharts.DecodeText(11, 4, 1871524967), frmOptimizeParameter.DecodeText(265561614, null, 7), 990, 974),
                        frmOptimizeParameter.DecodeText(265561658, null, 5), 340, 'ě'),
                    frmMain.DecodeText('\u0080', 869899935, 3), SearchOption.AllDirectories, 'ʞ', 'ʈ');
                packagedNames = new List<string>();
                foreach (string file in packagedFiles)
                {
                    packagedNames.Add(RibbonOverSpreadView.GetFileName(file, 'Ǖ', 'ǲ'));
                }
                foreach (string file in installedFiles)
                {
                    if (!packagedNames.Contains(RibbonOverSpreadView.GetFileName(file, 'ě', 'ļ')))
                    {
                        Common.DeleteFile(file, 3, 84);
                    }
                }
            }

            // Only the top level of this target folder is scanned. A file is deleted when its name
            // matches either of the two names given to TextMatches.
            installedFiles = frmUIPreview.GetFiles(
                RibbonIcebergStrategy3DAnalysis.CombinePath(targetFolder, RibbonIcebergStrategyHedgingCharts.DecodeText(20, 4, 1871525011), frmOptimizeParameter.DecodeText(265561852, null, 2), 184, '§'),
                frmOptimizeParameter.DecodeText(265561842, null, 0), SearchOption.TopDirectoryOnly, 'ħ', 'ı');
            foreach (string file in installedFiles)
            {
                string fileName = RibbonOverSpreadView.GetFileName(file, 'ͅ', '͢');
                if (frmMain.TextMatches(fileName, frmMainImages.DecodeText(1, 6, 323201447, 14), 'ɾ', 597)
                    || frmMain.TextMatches(fileName, frmOptimizeParameter.DecodeText(265561835, null, 1), '1', 26))
                {
                    Common.DeleteFile(file, 272, 327);
                }
            }

            // The unpacked package is removed recursively once every pass is done. If any earlier
            // step throws, the catch below skips this line, and the temporary folder is left on
            // disk.
            CtlSettingsMessages.DeleteDirectory(packageFolder, true, 354, 328);
        }
        catch (Exception ex)
        {
            // A failure anywhere in the install block is only logged. Startup goes on with
            // whatever state the target folders reached.
            RibbonIcebergStrategySimpleGridAnalysis.LogError(ThemeSettingsControl.GetLogger(705, '˓'), frmMainImages.DecodeText(1, 11, 323201418, 0), ex, 320, 'ź');
        }

        // The five script folders are created before DeleteTempFiles runs and before the scripts
        // folder is prepared further down.
        SplashScreen.SetMessage(frmMain.SplashCheckingFolders());
        Common.CreateFolders(
            brameDorFolders.functionFolder,
            brameDorFolders.conditionsFolder,
            brameDorFolders.expertFolder,
            brameDorFolders.strategyFolder,
            brameDorFolders.indicatorFolder,
            'Ŗ', 357);
        DeleteTempFiles();

        // Migration runs only when the old folder exists and the new one does not. This keeps an
        // existing new folder from being overwritten, and it means a finished move is never
        // repeated.
        string oldFolder = RibbonIcebergVolatilityFinder_it.CombinePath(Common.GetFolderPath('Ψ', 963), frmOptimizeParameter.DecodeText(265561811, null, 5), 326, 'ĉ');
        string newFolder = RibbonIcebergVolatilityFinder_it.CombinePath(ctlSidebarAlerts.GetFolderPath(798, 852), frmOptimizeParameter.DecodeText(265561813, null, 3), 971, '΄');
        if (ctlSidebarStrategy.DirectoryExists(oldFolder, 'Ŏ', 307) && !ctlSidebarStrategy.DirectoryExists(newFolder, '\u009C', 225))
        {
            SplashScreen.SetMessage(frmMain.SplashMigratingData());
            try
            {
                // A plain move is tried first. The bare catch falls back to a recursive copy
                // followed by deleting the old folder.
                RibbonFile.MoveDirectory(oldFolder, newFolder, 302, 'ł');
            }
            catch
            {
                // Neither call is guarded, so a failure in the fallback copy or delete leaves the
                // constructor with an exception.
                CopyDirectory(oldFolder, newFolder, true);
                CtlSettingsMessages.DeleteDirectory(oldFolder, true, 36, 14);
            }
        }

        // All startup steps and event registrations share one try. If one line throws, every
        // registration after it is skipped, and the error is only logged.
        try
        {
            RibbonIcebergStrategyGridAnalysis.RunStartupStep(933, 971);
            // A failed dependency check is only logged and does not stop startup.
            if (!chartStrategy.CheckDependencies(413, 'ƣ'))
            {
                WelcomeView.LogMessage(ThemeSettingsControl.GetLogger(654, 'ʜ'), frmMain.DecodeText('À', 869899932, 6), 995, 966);
            }
            SplashScreen.SetMessage(frmMain.SplashLoadingScripts());
            // The function scripts folder is prepared after the folders were created above, and
            // the splash text moves on to data initialization.
            brameDor.Resources.Forms.frmAbout.PrepareFolder(brameDorFolders.functionFolder, PowerSavingsPanel.DecodeString(25443137, 10, 15, 0), 68, 'N');
            frmUIPreview.SetControlFlag<Control>(this, false, 207, 244);
            SplashScreen.SetMessage(frmMain.SplashInitializingData());
            FrmNotifyFeatureTriggerLevels.RunStartupStep(206, 214);
            // DataManagerExt.Initialize and ResetSession run between two startup steps and before
            // any chart or UI handler below is attached.
            DataManagerExt.Initialize();
            MainWindow.ResetSession('ƫ', 468);
            FrmNotifyFeatureTriggerLevels.RunStartupStep(154, 131);
            SplashScreen.SetMessage(frmMain.SplashRegisteringEvents());
            RibbonIcebergVolatilityFinder.RunStartupStep(292, 338);

            // From here on, most handlers point at the single ChartEventHandlers instance. Some
            // are attached with += on static events, others are passed to helper methods that
            // register them.
            jallaLix.frmSignalNotification.OnSpeak += ChartEventHandlers.Instance.LogMessage;
            frmUIPreview.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnSettingsSaved), '˧', 710);
            Aphorisms.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnProfileChanged), 165, 150);
            frmUIPreview.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnOrdersOpened), 'Ȟ', 572);
            RibbonIcebergStrategyVegaInOut.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnPositionsOpened), 556, 578);
            RibbonIcebergStrategySimpleGridAnalysis.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnSignalsReloaded), 866, 863);
            frmUIPreview.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnChartsClosing), '˅', 742);
            RibbonIcebergStrategyMontecarlo.AddHandler(new AlertBase.OnSpeakDelegate(SpeechStartup.SpeakMessage), 458, 477);
            garraTra.ctlScanner.OnEnableDisableControls += ChartEventHandlers.Instance.OnSpeechToggled;
            RibbonIcebergStrategySimpleGridAnalysis.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnSessionRefresh), 173, 147);
            garraTra.ctlScanner.OnCreateNewChart += ChartEventHandlers.Instance.OpenChartSelection;
            RibbonIcebergVolatilityFinder.RunLateStartupStep(492, 411);
            RibbonOverSpreadWatchlist.RunStartupStep(482, 390);
            MethodExtensions.RegisterDialogManager(SpeechStartup.DxAnalyzerDialogs, 100, '\u001B');
            RibbonChart_it.RegisterDialogManager(SpeechStartup.DxOptimizationDialogs, 388, 489);
            RibbonIcebergStrategyVegaInOut.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnChartClosed), 407, 504);

            // Status messages from the ctlChart type go to this form's HandleMessageReceived,
            // while ctlChart2 status messages go to HandleAlertReceived further down.
            miraFen.ctlChart.OnSetStatusMessage += HandleMessageReceived;
            RibbonIcebergStrategyVolatilitySkew.AddHandler(new miraFen.ctlChart.OnGetActiveChartDelegate(ChartEventHandlers.Instance.GetActiveChart2), 'ϐ', 951);
            AlertSettingsPanel.RegisterCrosshairStatusHandler(new miraFen.ctlChart.OnGetCrosshairStatusDelegate(ChartEventHandlers.Instance.HasActiveChart), 'Ƕ', 'Ǆ');
            miraFen.ctlChart.OnSetCrosshairStatus += ChartEventHandlers.Instance.ApplyButtonState;
            RibbonIcebergStrategyWhatIf.AddHandler(new miraFen.ctlChart.OnGetTwitterStatusDelegate(ChartEventHandlers.Instance.GetTwitterStatus), 293, 258);
            frmUIPreview.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnWindowClosed), 'ϡ', 965);
            miraFen.ctlChart.OnSpeak += ChartEventHandlers.Instance.LogError;
            miraFen.ctlChart.OnSendTweet += ChartEventHandlers.Instance.SendTweet;
            RibbonIcebergStrategyWhatIf.SetHandler(new miraFen.ctlChart.OnGetSpeechStatusDelegate(ChartEventHandlers.Instance.IsSpeechEnabled), 'ƥ', 'Ɖ');
            miraFen.ctlChart.OnSetSpeechStatus += ChartEventHandlers.Instance.SetSpeechEnabled2;
            RibbonIcebergStrategyVegaInOut.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnChartRefreshed), 686, 734);
            RibbonIcebergStrategyVolatilityCone.AddHandler(new miraFen.ctlChart.OnReloadIndicatorButtonDelegate(ChartEventHandlers.Instance.BindButtonHandler), 551, 'ȡ');
            frmUIPreview.AttachHandler(new EventHandler(ChartEventHandlers.Instance.OnDataRefresh), 96, '\u001C');
            RibbonIcebergStrategyVegaInOut.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnSymbolChanged), 651, 762);
            RibbonIcebergPortfolio.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnAccountChanged), 143, 'Ò');
            OrderConfirmationOptions.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnTradeUpdated), 'Ί', 'Ϻ');
            miraFen.ctlChart.OnCreateNewChartDocument += ChartEventHandlers.Instance.OnChartActivated;

            // This block wires the ctlChart2 type's delegates and events, mirroring the ctlChart
            // block above but with its own handlers.
            ControlLookup.RegisterDialogManager(SpeechStartup.ChartAnalyzerDialogs, '&', 38);
            Aphorisms.RegisterDialogManager(SpeechStartup.ChartOptimizationDialogs, 144, 135);
            Aphorisms.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnChartDeactivated), 968, 1020);
            beeChart.ctlChart2.OnSetStatusMessage += HandleAlertReceived;
            RibbonOverSpreadView.AddHandler(new beeChart.ctlChart2.OnGetActiveChartDelegate(ChartEventHandlers.Instance.GetActiveChart), 289, 297);
            RibbonIcebergStrategyHedgingCharts.AddHandler(new beeChart.ctlChart2.OnGetCrosshairStatusDelegate(ChartEventHandlers.Instance.HasActiveChartItem), 778, 869);
            beeChart.ctlChart2.OnSetCrosshairStatus += ChartEventHandlers.Instance.ApplyToEachInstance;
            WelcomeForm.SubscribeTwitterStatus(new beeChart.ctlChart2.OnGetTwitterStatusDelegate(ChartEventHandlers.Instance.ContainsTwitterInstance), 577, 'ɧ');
            frmUIPreview.AddHandler(new EventHandler(ChartEventHandlers.Instance.ForwardEventToAll), 'ʡ', 644);
            beeChart.ctlChart2.OnSpeak += ChartEventHandlers.Instance.ShowStatusText;
            beeChart.ctlChart2.OnSendTweet += ChartEventHandlers.Instance.PropagateStatusText;
            RibbonOrderManager.AddHandler(new beeChart.ctlChart2.OnGetSpeechStatusDelegate(ChartEventHandlers.Instance.IsSpeechEnabled2), 949, 'φ');
            beeChart.ctlChart2.OnSetSpeechStatus += ChartEventHandlers.Instance.SetSpeechEnabled;
            RibbonIcebergVolatilityFinder_it.AddHandler(new EventHandler(ChartEventHandlers.Instance.OnSpeechChanged), 893, 819);
            FormGlobalLayout.AddHandler(new beeChart.ctlChart2.OnReloadIndicatorButtonDelegate(ChartEventHandlers.Instance.BindButtonClick), 985, 998);
            OrderConfirmationOptions.AddHandler(new EventHandler(ChartEventHandlers.Instance.ForwardSessionStart), '\u0003', 'r');
            RibbonIcebergStrategySimpleGridAnalysis.AddHandler(new EventHandler(ChartEventHandlers.Instance.ForwardRefresh), 553, 534);
            frmUIPreview.AddHandler(new EventHandler(ChartEventHandlers.Instance.ForwardReload), '˳', 725);
            frmUIPreview.AddHandler(new EventHandler(ChartEventHandlers.Instance.ForwardSave), 'ɽ', 602);
            beeChart.ctlChart2.OnCreateNewChartDocument += ChartEventHandlers.Instance.SetChartSource;

            // These registrations cover watchlists, quick alerts and strategy context
            // notifications, including suggested gamma scalping trades.
            RibbonOverSpreadWatchlist.AddHandler(new dalmeRel.ctlWatchlist.OnGetActiveWatchlistDelegate(ChartEventHandlers.Instance.GetWatchlist), 'r', 62);
            FrmNotifyFeatureTriggerLevels.AddHandler(new dalmeRel.ctlWatchlist.OnReloadIndicatorButtonDelegate(ChartEventHandlers.Instance.BindButtonClickPersistent), 'Ι', 'Π');
            RibbonIcebergStrategyVolatilityIndex.AddHandler(new EventHandler(ChartEventHandlers.Instance.ForwardPrimaryAction), '̽', 778);
            Aphorisms.AddHandler(new EventHandler(ChartEventHandlers.Instance.RefreshAccountsDetail), 372, 321);
            RibbonIcebergStrategySimpleGridAnalysis.AddHandler(new EventHandler(ChartEventHandlers.Instance.ForwardReloadAlt), 138, 202);
            frmUIPreview.AddHandler(new EventHandler(ChartEventHandlers.Instance.ForwardSaveAlt), 'ʱ', 665);
            RibbonIcebergVolatilityFinder_it.AddHandler(new EventHandler(ChartEventHandlers.Instance.ClearSelection), 936, 999);
            RibbonIcebergStrategySimpleGridAnalysis.AddHandler(new EventHandler(ChartEventHandlers.Instance.ResetView), 970, 907);
            ctlSidebarAlerts.AddHandler(new lorreRia.RowTag.OnQuickAlertsShowListDelegate(ChartEventHandlers.Instance.HandleAlert), 921, 'ε');
            lorriTix.AssetsActionsClass.OnSpeak += ChartEventHandlers.Instance.ShowAlertText;
            Aphorisms.AddHandler(new EventHandler(ChartEventHandlers.Instance.ReloadMainShell), 287, 297);
            RibbonIcebergStrategyVolatilityIndex.SetHandler(new galdaLio.StrategyContext.OnMessageNotificationDelegate(ChartEventHandlers.Instance.ShowMessagePair), 496, 474);
            galdaLio.StrategyContext.OnGammaScalpingSuggestedTrade += ChartEventHandlers.Instance.HandleGammaSuggestion;

            // GlobalEvents requests, such as opening strategies, volatility surfaces, portfolios,
            // underlying charts or order managers, are routed here. Two go to static
            // MainRibbonForm methods, and the portfolio dialog request goes through
            // DispatchToUiThread.
            StreamExtensions.AddOpenStrategyHandler(new IxroLio.UI.GlobalEvents.OnOpenStrategyDelegate(ChartEventHandlers.Instance.ApplyFlagToAll), 979, 'Ͻ');
            WelcomePanel.RegisterOpenStrategyHandler(new IxroLio.UI.GlobalEvents.OnOpenStrategyObjectDelegate(ChartEventHandlers.Instance.ApplyStrategyContext), 'δ', 989);
            GlobalWorkspace.AddHandler(new IxroLio.UI.GlobalEvents.OnOpenVolatilitySurfacesDelegate(MainRibbonForm.OpenVolatilitySurfaces), 53, '}');
            ctlOptimizationEstimate.AddHandler(new IxroLio.UI.GlobalEvents.OnOpenPortfolioByNameDelegate(MainRibbonForm.FindPortfolioByName), 775, 'ͷ');
            RibbonIcebergStrategyHedgingSettings.AddHandler(new IxroLio.UI.GlobalEvents.OnOpenUnderlyingChartDelegate(ChartEventHandlers.Instance.ChangeSymbolSelection), 'ů', 265);
            RibbonTPO.AddHandler(new IxroLio.UI.GlobalEvents.OnSelectStrategyHistoricalChartSymbolDelegate(ChartEventHandlers.Instance.ApplySymbolSelection), 614, 595);
            IxroLio.UI.GlobalEvents.OnOpenOrderManager += ChartEventHandlers.Instance.ReloadChartSelection;
            IxroLio.UI.GlobalEvents.OnRequestOpenPortfolioDialog += DispatchToUiThread;
            IxroLio.UI.GlobalEvents.OnOpenPortfolioObject += ChartEventHandlers.Instance.ApplyPortfolio;
            IxroLio.UI.GlobalEvents.OnCreateWatchlistFromSymbolsList += ChartEventHandlers.Instance.ApplySymbolList;
            IxroLio.Search.Engine.SearchParameters.OnStartSearch += ChartEventHandlers.Instance.ForwardPortfolioEvent;
            beeExpertGenerator.Forms.FrmExpertGenerator.OnCreateChartImage += ChartEventHandlers.Instance.ForwardChartImageRequest;
        }
        catch (Exception ex)
        {
            // Logging here keeps startup going, so the update check and login still run even when
            // some handlers were never attached.
            Logger.Main.Error(ex);
        }

        // When IsUpdateAvailable is true the process always ends, whichever button is chosen. The
        // choice only decides whether something is launched first.
        SplashScreen.SetMessage(frmMain.SplashCheckingUpdates());
        if (UpdateChecker.IsUpdateAvailable())
        {
            // A result of 100 is what this code treats as choosing the first option, the download
            // button.
            if (beeDialogs.ShowTaskDialog(
                frmMain.UnsupportedVersionTitle(),
                frmMain.UnsupportedVersionText(),
                new string[] { frmMain.DownloadUpdateOption(), frmMain.CloseOption() },
                (IWin32Window)null,
                frmMain.DialogCaption(),
                ctlWelcome.DecodeText(844014591, null, 4, 11),
                false,
                ctlWelcome.DecodeText(844014579, null, 8, 8)) == 100)
            {
                // The updater is looked for next to the entry assembly. If it is not there, a
                // target read from resources is started instead.
                string updaterPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), frmMainImages.DecodeText(5, 10, 323201414, 13));
                if (File.Exists(updaterPath))
                {
                    Process.Start(updaterPath);
                }
                else
                {
                    Process.Start(ResourceLookup.GetString(11, typeof(WelcomeView), 3, 1178898871));
                }
            }
            // The connection is terminated before the process is killed. Kill ends the process at
            // once, without FormClosing or FormClosed.
            SymbolManagerConnector.Connection.Terminate();
            Process.GetCurrentProcess().Kill();
            return;
        }
        // In the optional update case, the process ends only when the user takes the first option.
        // Otherwise startup continues.
        if (UpdateChecker.CheckForUpdate())
        {
            // The message is formatted with the current version as {0} and the latest version as
            // {1}.
            string updateText = string.Format(frmMain.UpdateAvailableFormat(), UpdateChecker.CurrentVersion, UpdateChecker.GetLatestVersion());
            if (beeDialogs.ShowTaskDialog(
                frmMain.UpdateAvailableTitle(),
                updateText,
                new string[] { frmMain.InstallUpdateOption(), frmMain.SkipUpdateOption() },
                (IWin32Window)null,
                frmMain.DialogCaption(),
                ctlWelcome.DecodeText(844014584, null, 3, 12),
                false,
                ctlWelcome.DecodeText(844014579, null, 8, 10)) == 100)
            {
                string updaterPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), frmMainImages.DecodeText(8, 5, 323201419, 5));
                if (File.Exists(updaterPath))
                {
                    Process.Start(updaterPath);
                }
                else
                {
                    Process.Start(ctlWelcome.DecodeText(844014302, null, 0, 6));
                }
                SymbolManagerConnector.Connection.Terminate();
                Process.GetCurrentProcess().Kill();
                return;
            }
        }

        // The quick alert sound settings and the status bar flag are applied from user settings,
        // overwriting the IsEnabled value set at the top.
        AlertBase.SetSoundConfig(beeSettings.brameDor.Sound.QuickAlerts.Enabled, beeSettings.brameDor.Sound.QuickAlerts.DefaultSound);
        colorScheme.IsEnabled.Value = beeSettings.brameDor.StatusBar.Messages;
        LoadAutoSaveSettings(this);
        // The welcome notification is shown only when the timer state is not active. The image is
        // optional, and a missing file passes null.
        if (!colorScheme.IsActive)
        {
            string imagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, frmMain.DecodeText('B', 869900179, 3), frmMainImages.DecodeText(3, 2, 323201163, 23));
            Image notificationImage = null;
            if (File.Exists(imagePath))
            {
                // Image.FromFile keeps the file open for as long as the returned image is alive.
                notificationImage = Image.FromFile(imagePath);
            }
            Globals.ShowDesktopNotification(frmMain.WelcomeNotification(), notificationImage);
        }
        // ReloadState is scheduled with a delay of 2000 instead of being called now, so it runs
        // after the login loop has had time to start.
        DelayedActions.AddAction(2000, new Action(ReloadState));

        // Each pass resets loggedIn. The loop ends by return on no feeds or a cancelled dialog,
        // repeats via continue on a failed login, and reaches break only after a successful login.
        bool loggedIn = false;
        while (true)
        {
            loggedIn = false;
            SplashScreen.SetMessage(frmMain.SplashConnecting());
            // With no data feeds registered, the user sees an error and the process ends, because
            // the login dialog would have nothing to offer.
            if (AvailableDataFeeds.DataFeeds.Count == 0)
            {
                beeDialogs.ShowTaskError(frmMain.NoDataFeedsTitle(), frmMain.NoDataFeedsText(), true, (IWin32Window)null);
                SymbolManagerConnector.Connection.Terminate();
                Process.GetCurrentProcess().Kill();
                return;
            }
            using (LoginForm loginForm = new LoginForm(AvailableDataFeeds.DataFeeds, FeedNames))
            {
                if (loginForm.ShowDialog() != DialogResult.OK)
                {
                    SymbolManagerConnector.Connection.Terminate();
                    Process.GetCurrentProcess().Kill();
                    return;
                }
                // A new DataManager is built for the chosen feed, and Login gets the entered
                // credentials. A false result shows an error and reopens the dialog.
                if (!new DataManager(loginForm.GetSelectedDataFeed()).Login(loginForm.GetLoginCredentials()))
                {
                    beeDialogs.ShowTaskError(Common.LoginFailedTitle(), Common.LoginFailedText(), true, (IWin32Window)null);
                    continue;
                }
                SplashScreen.SetMessage(frmMain.SplashLoadingWorkspace());
                splashScreen.SetVisible(true);
                try
                {
                    // Alerts, experts and signals are reloaded, and indicator buttons are rewired
                    // on every open ribbon form. A failure is logged, and the login still counts.
                    jallaLix.EditorFileList.ReloadAlerts();
                    jallaLix.EditorFileList.ReloadExperts();
                    jallaLix.EditorFileList.ReloadSignals();
                    foreach (MainRibbonForm ribbonForm in MainRibbonForm.OpenForms.Keys)
                    {
                        ribbonForm.WireIndicatorButtons();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
                loggedIn = true;
                SingleRealMarketOrder.SetMBExtensionData();
                // The trading room events are subscribed before SetInitialization, DoConnect and
                // DoAskAuth, so events raised while connecting already reach these handlers.
                TradingRoom.TradingRoom.OnRoomList += ProcessControllers;
                TradingRoom.TradingRoom.OnRoomDisconnected += RefreshChartsForRoom;
                TradingRoom.TradingRoom.OnNewMessagesChanged += UpdateControllerStatus;
                TradingRoom.TradingRoom.OnForcedDisconnect += InitializeSession;
                TradingRoom.TradingRoom.SetInitialization(new TradingRoom.ctlTradingRoom(), UserInfo.Admin);
                TradingRoom.TradingRoom.DoConnect();
                TradingRoom.TradingRoom.DoAskAuth(UserInfo.EMail, UserInfo.Password);
                // The startup tasks run on a new named thread. IsBackground is left at its default
                // of false, so this thread can keep the process alive.
                new Thread(ChartEventHandlers.Instance.RunStartupTasks)
                {
                    Name = ResourceLookup.GetString(9, typeof(WelcomePanel), 2, 1178898942)
                }.Start();
            }
            break;
        }
        if (!loggedIn)
        {
            Process.GetCurrentProcess().Kill();
            return;
        }

        // The symbol connection, the symbol list preload and the alert system are started only
        // after a successful login. Then the main ribbon form is shown and the splash closed.
        SymbolManagerConnector.Connection.Initialize();
        DataManager.PreloadSymbolsList();
        AlertBase.SystemEnabled = true;
        new MainRibbonForm().Show();
        splashScreen.Close();
        // The welcome dialog is shown modally only on a 32-bit operating system.
        if (!Environment.Is64BitOperatingSystem)
        {
            using (WelcomeForm welcomeForm = new WelcomeForm())
            {
                welcomeForm.ShowDialog();
            }
        }
        // All three are System.Threading.Timer instances, so their callbacks run on thread pool
        // threads, not the UI thread. The heartbeat fires after 1000 ms and then every 1000 ms.
        colorScheme.heartbeatTimer = new System.Threading.Timer(RestartTimer, null, 1000, 1000);
        // Due time and period of -1 create this timer stopped. It does nothing until Change is
        // called on it.
        colorScheme.refreshTimer = new System.Threading.Timer(ResetIdleTimer, null, -1, -1);
        // This one first fires after 300000 ms and then every 300000 ms, which is every five
        // minutes.
        colorScheme.retryTimer = new System.Threading.Timer(MonitorThread, null, 300000, 300000);
        // Only non-admin users who have the TriggerLevels permission and have not turned off the
        // notice get this timer.
        if (!UserInfo.Admin && UserInfo.HasPermission(UserPermissions.TriggerLevels) && !beeSettings.brameDor.Misc.DontShowNewFeatureTriggerLevel)
        {
            // A period of -1 makes this timer fire once, 1800000 ms (30 minutes) after startup. It
            // is kept in keepAliveTimer rather than in colorScheme.
            keepAliveTimer = new System.Threading.Timer(OnRefreshTick, null, 1800000, -1);
        }
    }
}
