/*
 * Builds a welcome panel for the main ribbon form. The constructor assigns button images, applies
 * user permissions to buttons and labels, and wires the open-file events of five buttons. Controls
 * come from two places: this control's own fields, and a WelcomeControls instance created at field
 * initialization, so both sets exist before the constructor body runs. Each click handler follows
 * one shape: it passes its own control to ControlStateHelper.ႷႷ with false, calls
 * InvalidateControl and HideControl on this panel, runs one action, then sets the control's
 * Enabled to true in a finally block. Actions either go through the owning MainRibbonForm, held in
 * owner, or start an external process whose target depends on the current language.
 */
using calneVo;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace App.Ribbon
{
   internal sealed partial class WelcomePanel : UserControl
   {
      /// <summary>
      /// The owning form is stored once at the end of the constructor without a null check. The
      /// handlers that use it test for null first and otherwise skip their action.
      /// </summary>
      private readonly MainRibbonForm owner;

      private IContainer components;

      private ToolStripMenuItem contextMenuItem;

      private ContextMenuStrip contextMenu;

      private ButtonX feedbackButton;

      private ButtonX helpButton;

      private ButtonX backtestButton;

      private ButtonX strategyButton;

      private ButtonX alertsButton;

      private ButtonX releaseNotesButton;

      private ButtonX docsButton;

      private ButtonX forumButton;

      private DevComponents.DotNetBar.PanelEx buttonPanel;

      private WelcomeButton recentButton;

      private WelcomeButton openSessionButton;

      private WelcomeButton saveLayoutButton;

      private WelcomeButton importButton;

      private WelcomeButton closeWorkspaceButton;

      private WelcomeButton reportButton;

      private WelcomeButton chartButton;

      private WelcomeButton docsButton2;

      private WelcomeButton runBacktestButton;

      private ButtonX downloadButton;

      /// <summary>
      /// Holds extra welcome controls in a separate object. Because this is a field initializer,
      /// the object exists before the constructor body runs, which uses its members from the first
      /// SetButtonImage call onward.
      /// </summary>
      private frmOldFileFormatNotification.WelcomeControls WelcomeButtonSet = new frmOldFileFormatNotification.WelcomeControls();

      /// <summary>
      /// InitializeComponent must run first because every later statement reads designer-created
      /// fields. The owner field is assigned last, after all event subscriptions.
      /// </summary>
      internal WelcomePanel(MainRibbonForm p)
      {
         InitializeComponent();
         // The current time and the fixed cutoff on the next line are used only once, as arguments
         // to IsEarlier when setting the new-feature state of docsButton2.
         DateTime now = RibbonNewsReader.GetCurrentTime(604, 638);
         DateTime backtestDead = new DateTime(2024, 6, 1);
         chartBacktest.SetButtonImage(recentButton, ctlWelcome.GetBitmapEighth(), 513, 'ȧ');
         chartBacktest.SetButtonImage(openSessionButton, ctlWelcome.GetBitmapThird(), 377, 'ş');
         chartBacktest.SetButtonImage(saveLayoutButton, ctlWelcome.GetBitmapSeventh(), 940, 'Ί');
         chartBacktest.SetButtonImage(chartButton, ctlWelcome.GetBitmapFourth(), 673, 'ʇ');
         chartBacktest.SetButtonImage(closeWorkspaceButton, ctlWelcome.GetBitmapSecond(), 446, 'Ƙ');
         chartBacktest.SetButtonImage(reportButton, ctlWelcome.GetBitmapTenth(), 895, '͙');
         chartBacktest.SetButtonImage(importButton, ctlWelcome.GetBitmapNinth(), 717, '˫');
         chartBacktest.SetButtonImage(WelcomeButtonSet.refreshButton, ctlWelcome.GetBitmapSixth(), 219, 'ý');
         chartBacktest.SetButtonImage(WelcomeButtonSet.noticeButton, ctlWelcome.GetBitmapFifth(), 843, 'ͭ');
         chartBacktest.SetButtonImage(WelcomeButtonSet.feedbackWelcomeButton, ctlWelcome.GetBitmapFirst(), 809, '̏');
         chartBacktest.SetButtonImage(docsButton2, ctlWelcome.GetBitmapTwelfth(), 43, '\r');
         // Only docsButton2 gets a SetNewFeature call, driven by IsEarlier's result for now
         // against the cutoff. The other buttons only receive an image.
         FormGlobalLayout.SetNewFeature<WelcomeButton>(docsButton2, ctlSidebarExpert.IsEarlier(now, backtestDead, 'Ĕ', 352), 'ǎ', 'ƈ');
         chartBacktest.SetButtonImage(runBacktestButton, ctlWelcome.GetBitmapEleventh(), 249, 'ß');
         // The AdminTools permission result is applied through ControlStateHelper.ႷႷ to exactly
         // three controls: chartButton, dataFeedLabel and supportLabel.
         bool isAdmin = RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.AdminTools, 999, 'ϋ');
         ControlStateHelper.ႷႷ(chartButton, isAdmin, 25, 61);
         ControlStateHelper.ႷႷ(WelcomeButtonSet.dataFeedLabel, isAdmin, 610, 582);
         ControlStateHelper.ႷႷ(WelcomeButtonSet.supportLabel, isAdmin, 817, 789);
         // The Chart1 permission result covers the largest group: eleven controls passed to ႷႷ,
         // plus forumButton, whose Enabled property is set directly instead.
         bool showCharts = RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.Chart1, 429, 'Ɓ');
         ControlStateHelper.ႷႷ(WelcomeButtonSet.refreshButton, showCharts, 194, 230);
         ControlStateHelper.ႷႷ(WelcomeButtonSet.aboutLabel, showCharts, 231, 195);
         ControlStateHelper.ႷႷ(WelcomeButtonSet.strategyListLabel, showCharts, 957, 921);
         ControlStateHelper.ႷႷ(WelcomeButtonSet.noticeButton, showCharts, 325, 353);
         ControlStateHelper.ႷႷ(WelcomeButtonSet.setupLabel, showCharts, 162, 134);
         ControlStateHelper.ႷႷ(downloadButton, showCharts, 842, 878);
         ControlStateHelper.ႷႷ(importButton, showCharts, 57, 29);
         ControlStateHelper.ႷႷ(backtestButton, showCharts, 740, 704);
         ControlStateHelper.ႷႷ(strategyButton, showCharts, 970, 1006);
         ControlStateHelper.ႷႷ(docsButton2, showCharts, 47, 11);
         ControlStateHelper.ႷႷ(docsButton, showCharts, 920, 956);
         forumButton.Enabled = showCharts;
         // A user holding either DataMode or Chart1 gets these three controls enabled, so Chart1
         // alone is enough. A user with neither sees all three disabled.
         bool showForecasting = UserInfo.HasPermission(UserPermissions.DataMode) || UserInfo.HasPermission(UserPermissions.Chart1);
         WelcomeButtonSet.feedbackWelcomeButton.Enabled = showForecasting;
         WelcomeButtonSet.guideLabel.Enabled = showForecasting;
         WelcomeButtonSet.contactLabel.Enabled = showForecasting;
         // WithOpen is set on exactly the five buttons whose OnOpenFile events are subscribed just
         // below, so the two lists name the same controls.
         openSessionButton.WithOpen = true;
         saveLayoutButton.WithOpen = true;
         WelcomeButtonSet.refreshButton.WithOpen = true;
         WelcomeButtonSet.noticeButton.WithOpen = true;
         docsButton2.WithOpen = true;
         openSessionButton.OnOpenFile += OnPrimaryButtonClick;
         saveLayoutButton.OnOpenFile += OnSecondaryButtonClick;
         WelcomeButtonSet.refreshButton.OnOpenFile += OnRefreshClick;
         WelcomeButtonSet.noticeButton.OnOpenFile += OnExportClick;
         docsButton2.OnOpenFile += OnCloseClick;
         // Assigned only after the handlers are wired, so owner is still null during every earlier
         // statement of the constructor.
         owner = p;
      }

      /// <summary>
      /// Reloads the workspace from file through the static GlobalWorkspace.LoadFromFileAndApply,
      /// so this handler does not depend on owner.
      /// </summary>
      private void OnRecentWorkspaceClick(object p, EventArgs y)
      {
         ControlStateHelper.ႷႷ(recentButton, false, 835, 871);
         frmConnectDataFeed.InvalidateControl(this, '˪', '˧');
         MainWindowWorkspace.HideControl(this, 838, '̎');
         try
         {
            GlobalWorkspace.LoadFromFileAndApply();
         }
         finally
         {
            // Only this handler checks IsDisposed before re-enabling, so the button is left alone
            // if the panel was disposed while the load ran. The others set Enabled
            // unconditionally.
            if (!IsDisposed)
               recentButton.Enabled = true;
         }
      }

      /// <summary>
      /// Copies owner into a local before the null test, then asks the form to open a chart from
      /// the selection, passing null as the argument.
      /// </summary>
      private void OnOpenSessionClick(object p, EventArgs y)
      {
         ControlStateHelper.ႷႷ(openSessionButton, false, 935, 899);
         frmConnectDataFeed.InvalidateControl(this, 'Ű', 'Ž');
         MainWindowWorkspace.HideControl(this, 716, 'ʄ');
         try
         {
            MainRibbonForm mainWindow = owner;
            if (mainWindow != null)
               mainWindow.OpenChartFromSelection(null);
         }
         finally
         {
            // Runs whether or not the action throws, so a failing call still leaves the button
            // enabled. The exception itself still propagates to the caller.
            openSessionButton.Enabled = true;
         }
      }

      private void OnSaveLayoutClick(object p, EventArgs y)
      {
         ControlStateHelper.ႷႷ(saveLayoutButton, false, 321, 357);
         frmConnectDataFeed.InvalidateControl(this, 'Ś', 'ŗ');
         MainWindowWorkspace.HideControl(this, 812, 'ͤ');
         try
         {
            // With no owner, the click still runs the three preparatory calls and re-enables the
            // button but reloads nothing. Zero is the argument passed to ReloadWatchlist.
            if (owner != null)
               owner.ReloadWatchlist(0);
         }
         finally
         {
            saveLayoutButton.Enabled = true;
         }
      }

      private void OnImportClick(object p, EventArgs y)
      {
         ControlStateHelper.ႷႷ(importButton, false, 813, 777);
         frmConnectDataFeed.InvalidateControl(this, '\u0016', '\u001B');
         MainWindowWorkspace.HideControl(this, 463, 'Ƈ');
         try
         {
            // With a null owner, the template selection is skipped and only the surrounding state
            // calls take effect.
            if (owner != null)
               owner.ShowTemplateSelection();
         }
         finally
         {
            importButton.Enabled = true;
         }
      }

      private void OnCloseWorkspaceClick(object p, EventArgs y)
      {
         ControlStateHelper.ႷႷ(closeWorkspaceButton, false, 826, 798);
         frmConnectDataFeed.InvalidateControl(this, ';', '6');
         MainWindowWorkspace.HideControl(this, 423, 'ǯ');
         try
         {
            // ShowScriptEditor is static on MainRibbonForm, so this handler works without owner
            // and needs no null check.
            MainRibbonForm.ShowScriptEditor();
         }
         finally
         {
            closeWorkspaceButton.Enabled = true;
         }
      }

      private void OnRunBacktestClick(object p, EventArgs y)
      {
         ControlStateHelper.ႷႷ(runBacktestButton, false, 1005, 969);
         frmConnectDataFeed.InvalidateControl(this, '̾', '̳');
         MainWindowWorkspace.HideControl(this, 494, 'Ʀ');
         try
         {
            // OnHomeClick is invoked directly as an event handler, with both sender and event args
            // set to null.
            if (owner != null)
               owner.OnHomeClick(null, null);
         }
         finally
         {
            runBacktestButton.Enabled = true;
         }
      }

      private void OnOpenHelpLinkClick(object p, EventArgs y)
      {
         ControlStateHelper.ႷႷ(WelcomeButtonSet.helpLinkLabel, false, 575, 539);
         frmConnectDataFeed.InvalidateControl(this, 'Ō', 'Ł');
         MainWindowWorkspace.HideControl(this, 527, 'ɇ');
         try
         {
            // The language picks the launch path. For Italiano, the target goes through
            // frmStrategySettings.StartProcess; for every other language, Process.Start is called
            // directly. Each path builds its target from a different decoding call.
            if (RibbonIcebergStrategyGridAnalysis.GetCurrentLanguage(99, '\u007f') == LanguageSettings.Language.Italiano)
               frmStrategySettings.StartProcess(ThemeSelectorControl.ResolveText(' ', 25, 387665827, 1), 195, 'Â');
            else
               Process.Start(RibbonOverSpreadWatchlist.DecodeString(96012880, 8, null));
         }
         finally
         {
            // helpLinkLabel is a WelcomeControls member rather than a field of this panel, yet it
            // follows the same re-enable rule in finally.
            WelcomeButtonSet.helpLinkLabel.Enabled = true;
         }
      }

      private void OnOpenWebsiteClick(object p, EventArgs y)
      {
         ControlStateHelper.ႷႷ(feedbackButton, false, 675, 647);
         frmConnectDataFeed.InvalidateControl(this, '̛', '̖');
         MainWindowWorkspace.HideControl(this, 287, 'ŗ');
         try
         {
            // Same language split as the help link, with its own pair of targets. An exception
            // from either launch call still passes through the finally block before propagating.
            if (RibbonIcebergStrategyGridAnalysis.GetCurrentLanguage(280, 'Ą') == LanguageSettings.Language.Italiano)
               frmStrategySettings.StartProcess(frmUIPreview.DecodeString(2, 1, 4, 1081817946), 930, 'Σ');
            else
               Process.Start(ctlWelcome.DecodeString(604961725, null, '4', 2));
         }
         finally
         {
            feedbackButton.Enabled = true;
         }
      }

      private void OnOpenOptimizerClick(object p, EventArgs y)
      {
         // Like helpLinkLabel, optimizerLabel lives in WelcomeButtonSet, and it is re-enabled in
         // the finally block below.
         ControlStateHelper.ႷႷ(WelcomeButtonSet.optimizerLabel, false, 913, 949);
         frmConnectDataFeed.InvalidateControl(this, 'Ǜ', 'ǖ');
         MainWindowWorkspace.HideControl(this, 435, 'ǻ');
         try
         {
            if (RibbonIcebergStrategyGridAnalysis.GetCurrentLanguage(452, 'ǘ') == LanguageSettings.Language.Italiano)
               frmStrategySettings.StartProcess(frmCalcoliRapidi.ႣႰ(8, 1569610621, 9), 818, '̳');
            else
               Process.Start(RibbonIcebergStrategyGeneral.DecodeResourceKey(17, 14, 1925661428, 2));
         }
         finally
         {
            WelcomeButtonSet.optimizerLabel.Enabled = true;
         }
      }

      private void OnOpenDocsClick(object p, EventArgs y)
      {
         ControlStateHelper.ႷႷ(backtestButton, false, 423, 387);
         frmConnectDataFeed.InvalidateControl(this, 'Ǚ', 'ǔ');
         MainWindowWorkspace.HideControl(this, 356, 'Ĭ');
         try
         {
            // Same split again. GetCurrentLanguage is queried on each click, so the chosen path
            // reflects the language at click time rather than at construction.
            if (RibbonIcebergStrategyGridAnalysis.GetCurrentLanguage(594, 'Ɏ') == LanguageSettings.Language.Italiano)
               frmStrategySettings.StartProcess(RibbonIcebergStrategyHedgingSettings.DecodeString(1214040430, '¹', typeof(RibbonIcebergSearchSpecificStrategyConversion), 7), 258, 'ă');
            else
               Process.Start(SplashForm.DecodeString(12L, '2', 8, 727892672));
         }
         finally
         {
            backtestButton.Enabled = true;
         }
      }
   }
}
