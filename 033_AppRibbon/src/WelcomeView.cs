/*
 * Builds a welcome screen of twelve large tile buttons, most with two small link buttons beneath,
 * laid out on a table grid inside a styled panel. The constructor runs the designer-style setup
 * first. It then fills in tile images, enables or disables tiles and links by user permission, and
 * turns on the open-file option with its handler for five tiles. Each click handler disables its
 * own control, makes two helper calls with this view, runs one action inside try, and re-enables
 * the control in finally. Tile actions mostly go through the owning ribbon form, while link
 * actions hand a decoded string to TextBuilder.OpenLink or Process.Start.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    /// <summary>
    /// Sealed user control tied to one MainRibbonForm; apart from its child controls, it holds only
    /// that form reference.
    /// </summary>
    internal sealed class WelcomeView : UserControl
    {
        /// <summary>
        /// Owning form that carries out most tile actions. It is readonly and set only at the end
        /// of the constructor, so handlers reach it through ?. and skip their main action if the
        /// constructor received null.
        /// </summary>
        private readonly MainRibbonForm mainForm;
        /// <summary>
        /// Second item of the watchlist context menu; with watchlistMenuItem1 it makes up the whole
        /// menu.
        /// </summary>
        private ToolStripMenuItem watchlistMenuItem2;
        private PanelEx mainPanel;
        /// <summary>
        /// Links come in pairs per tile: every Link1 handler chooses its route by whether the
        /// language is Italian, and every Link2 handler always uses one fixed route.
        /// </summary>
        private ButtonX chartLink1;
        private ButtonX chartLink2;
        private ButtonX templateLink2;
        private ButtonX scriptEditorLink1;
        private ButtonX scriptEditorLink2;
        private ButtonX cointegrationLink2;
        private ButtonX messagesLink1;
        private ButtonX strategyLink2;
        /// <summary>
        /// Tiles are beeUI.WelcomeButton instances, twelve in all, six per grid row; the support
        /// tile is the only one with no links.
        /// </summary>
        private beeUI.WelcomeButton workspaceButton;
        private beeUI.WelcomeButton watchlistButton;
        private beeUI.WelcomeButton scriptEditorButton;
        private beeUI.WelcomeButton strategyButton;
        private beeUI.WelcomeButton historicalImpliedButton;
        private beeUI.WelcomeButton portfolioButton;
        private ButtonX portfolioLink1;
        private ButtonX portfolioLink2;
        private beeUI.WelcomeButton dpdButton;
        private ButtonX dpdLink2;
        /// <summary>
        /// Container created first in InitializeComponent; the context menu is built with it as
        /// owner, so Dispose releases the menu through this container.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Menu attached only to watchlistButton as its ContextMenuStrip; its two items open the
        /// watchlist with modes 1 and 2, beside mode 0 from a plain click.
        /// </summary>
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem watchlistMenuItem1;
        /// <summary>
        /// Grid holding all tiles and links. Tiles sit in rows 1 and 4 at columns 1, 4, 7, 10, 13
        /// and 16, each spanning two columns. Each tile's links sit in the row below, at the tile's
        /// column and the next one.
        /// </summary>
        private beeUI.beeTableLayoutPanel tableLayout;
        private ButtonX watchlistLink1;
        private ButtonX watchlistLink2;
        private ButtonX templateLink1;
        private ButtonX workspaceLink1;
        private ButtonX workspaceLink2;
        private ButtonX cointegrationLink1;
        private ButtonX messagesLink2;
        private ButtonX strategyLink1;
        private ButtonX historicalImpliedLink1;
        private ButtonX historicalImpliedLink2;
        private beeUI.WelcomeButton chartButton;
        private beeUI.WelcomeButton templateButton;
        private beeUI.WelcomeButton messagesButton;
        private beeUI.WelcomeButton cointegrationButton;
        private beeUI.WelcomeButton supportButton;
        private ButtonX dpdLink1;

        /// <summary>
        /// Order matters here: InitializeComponent sets every tile's Image to null and WithOpen to
        /// false. The images, the open option and the OnOpenFile handlers must therefore be applied
        /// after it, or they would be reset.
        /// </summary>
        internal WelcomeView(MainRibbonForm owner)
        {
            InitializeComponent();
            // Date from RibbonBroker; together with cutoffDate it is used only to build the flag
            // applied to the historical implied tile below.
            DateTime today = RibbonBroker.GetCurrentDate(741, 722);
            DateTime cutoffDate = new DateTime(2024, 6, 1);
            // Images come from ctlWelcome at runtime because the designer setup leaves each tile's
            // Image null; the 128 by 128 image size was already set there.
            workspaceButton.Image = ctlWelcome.GetWorkspaceImage();
            chartButton.Image = ctlWelcome.GetChartImage();
            watchlistButton.Image = ctlWelcome.GetWatchlistImage();
            cointegrationButton.Image = ctlWelcome.GetCointegrationImage();
            scriptEditorButton.Image = ctlWelcome.GetScriptEditorImage();
            messagesButton.Image = ctlWelcome.GetMessagesImage();
            templateButton.Image = ctlWelcome.GetTemplateImage();
            strategyButton.Image = ctlWelcome.GetStrategyImage();
            portfolioButton.Image = ctlWelcome.GetPortfolioImage();
            dpdButton.Image = ctlWelcome.GetDpdImage();
            historicalImpliedButton.Image = ctlWelcome.GetHistoricalImpliedImage();
            // Passes the result of CompareDates on today and the cutoff to ApplyDateFlag for the
            // historical implied tile, with fixed extra arguments; no other tile gets a
            // date-dependent flag.
            RibbonIcebergStrategy3DAnalysis.ApplyDateFlag<beeUI.WelcomeButton>(historicalImpliedButton, frmOldFileFormatNotification.CompareDates(today, cutoffDate, '̧', 891), 70, 't');
            supportButton.Image = ctlWelcome.GetSupportImage();

            // Permissions are read once here, so enabled states stay as set for the life of this
            // view even if permissions change. The Stocks permission gates the cointegration tile
            // and both its links.
            bool cointegrationAllowed = UserInfo.HasPermission(UserPermissions.Stocks);
            cointegrationButton.Enabled = cointegrationAllowed;
            cointegrationLink1.Enabled = cointegrationAllowed;
            cointegrationLink2.Enabled = cointegrationAllowed;

            // The Options permission gates four tiles with their two links each: strategy,
            // portfolio, template and historical implied. For example, a user holding Stocks but
            // not Options sees cointegration enabled and these twelve controls disabled.
            bool optionsAllowed = UserInfo.HasPermission(UserPermissions.Options);
            strategyButton.Enabled = optionsAllowed;
            strategyLink1.Enabled = optionsAllowed;
            strategyLink2.Enabled = optionsAllowed;
            portfolioButton.Enabled = optionsAllowed;
            portfolioLink1.Enabled = optionsAllowed;
            portfolioLink2.Enabled = optionsAllowed;
            templateButton.Enabled = optionsAllowed;
            templateLink1.Enabled = optionsAllowed;
            templateLink2.Enabled = optionsAllowed;
            historicalImpliedButton.Enabled = optionsAllowed;

            // The historical implied tile is also re-checked against Options inside its click
            // handler.
            historicalImpliedLink1.Enabled = optionsAllowed;
            historicalImpliedLink2.Enabled = optionsAllowed;

            // The DPD tile and its links need Futures or Options: either one, or both, enables
            // them, and only a user holding neither sees them disabled. Workspace, chart,
            // watchlist, script editor, messages and support have no permission check.
            bool dpdAllowed = UserInfo.HasPermission(UserPermissions.Futures) || UserInfo.HasPermission(UserPermissions.Options);
            dpdButton.Enabled = dpdAllowed;
            dpdLink1.Enabled = dpdAllowed;
            dpdLink2.Enabled = dpdAllowed;

            // Only these five tiles get the open option, each with a matching OnOpenFile handler
            // below, separate from its Click handler.
            chartButton.WithOpen = true;
            watchlistButton.WithOpen = true;
            strategyButton.WithOpen = true;
            portfolioButton.WithOpen = true;
            historicalImpliedButton.WithOpen = true;

            chartButton.OnOpenFile += new EventHandler(OnChartOpenFile);
            watchlistButton.OnOpenFile += new EventHandler(OnWatchlistOpenFile);
            strategyButton.OnOpenFile += new EventHandler(OnStrategyOpenFile);
            portfolioButton.OnOpenFile += new EventHandler(OnPortfolioOpenFile);
            historicalImpliedButton.OnOpenFile += new EventHandler(OnHistoricalImpliedOpenFile);


            mainForm = owner;
        }

        /// <summary>
        /// Loads a workspace from file and applies it, with the tile disabled meanwhile.
        /// </summary>
        private void OnWorkspaceClick(object sender, EventArgs e)
        {
            // Disabling first blocks a repeat click while the action runs, for instance if it
            // shows a modal dialog that keeps the message loop going. Each handler below follows
            // the same order: disable, two helper calls, try the action, re-enable in finally.
            workspaceButton.Enabled = false;
            // Both helpers receive this view plus fixed argument pairs that differ per handler;
            // they run before the try, so finally covers only the action itself.
            frmConnectDataFeed.RefreshControl<Control>(this, 887, 880);
            frmStrategySettings.UpdateControl<Control>(this, 'ή', 1011);
            try
            {
                // An exception from the load still propagates to the caller, after finally has
                // run.
                GlobalWorkspace.LoadFromFileAndApply();
            }
            finally
            {
                // Only this handler checks IsDisposed: if applying the workspace disposed this
                // view, the button is left untouched rather than changed after disposal.
                if (!IsDisposed)
                    workspaceButton.Enabled = true;
            }
        }

        /// <summary>
        /// Asks the owning form to create a chart from the current selection, passing null.
        /// </summary>
        private void OnChartClick(object sender, EventArgs e)
        {
            chartButton.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 224, 231);
            frmStrategySettings.UpdateControl<Control>(this, '̛', 838);
            try
            {
                mainForm?.CreateChartFromSelection(null);
            }
            finally
            {
                chartButton.Enabled = true;
            }
        }

        /// <summary>
        /// A plain click opens the watchlist with 0; the two context menu items call the same
        /// method with 1 and 2.
        /// </summary>
        private void OnWatchlistClick(object sender, EventArgs e)
        {
            watchlistButton.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 647, 640);
            frmStrategySettings.UpdateControl<Control>(this, '̊', 855);
            try
            {
                mainForm?.InitializeWatchlist(0);
            }
            finally
            {
                watchlistButton.Enabled = true;
            }
        }

        /// <summary>
        /// Shows template selection through the form; the tile is enabled only with the Options
        /// permission.
        /// </summary>
        private void OnTemplateClick(object sender, EventArgs e)
        {
            templateButton.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 666, 669);
            frmStrategySettings.UpdateControl<Control>(this, 'Ϡ', 957);
            try
            {
                mainForm?.ShowTemplateSelection();
            }
            finally
            {
                templateButton.Enabled = true;
            }
        }

        /// <summary>
        /// Calls a static method on MainRibbonForm, so this action runs even when mainForm is null.
        /// </summary>
        private void OnScriptEditorClick(object sender, EventArgs e)
        {
            scriptEditorButton.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 431, 424);
            frmStrategySettings.UpdateControl<Control>(this, 'Į', 371);
            try
            {
                MainRibbonForm.ShowScriptEditor();
            }
            finally
            {
                scriptEditorButton.Enabled = true;
            }
        }

        /// <summary>
        /// Forwards to the form's support handler with a null sender and null event arguments.
        /// </summary>
        private void OnSupportClick(object sender, EventArgs e)
        {
            supportButton.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 895, 888);
            frmStrategySettings.UpdateControl<Control>(this, 'ϐ', 909);
            try
            {
                mainForm?.OnOpenSupportClicked(null, null);
            }
            finally
            {
                supportButton.Enabled = true;
            }
        }

        /// <summary>
        /// When Common.GetLanguage reports Italian, one decoded string goes to
        /// TextBuilder.OpenLink. In any other language a different decoded string goes to
        /// Process.Start, so the two languages use separate targets that can be changed
        /// independently.
        /// </summary>
        private void OnWorkspaceLink1Click(object sender, EventArgs e)
        {
            workspaceLink1.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 188, 187);
            frmStrategySettings.UpdateControl<Control>(this, 'Ţ', 319);
            try
            {
                if (Common.GetLanguage('ƾ', 'Ɛ') == LanguageSettings.Language.Italian)
                    TextBuilder.OpenLink<string>(frmMain_it.DecodeString(1083111760, 3, 3), 'Ļ', 336);
                else
                    Process.Start(frmOptimizeParameter.DecodeString(6, null, 826341874, 9L));
            }
            finally
            {
                workspaceLink1.Enabled = true;
            }
        }

        /// <summary>
        /// Same language split as the workspace link: Italian through OpenLink, every other
        /// language through Process.Start.
        /// </summary>
        private void OnChartLink1Click(object sender, EventArgs e)
        {
            chartLink1.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 466, 469);
            frmStrategySettings.UpdateControl<Control>(this, 'Ϫ', 951);
            try
            {
                if (Common.GetLanguage('ή', '\u0380') == LanguageSettings.Language.Italian)
                    TextBuilder.OpenLink<string>(FeedConnection.DecodeString(307719533, null, 4), 'ħ', 332);
                else
                    Process.Start(RibbonIcebergPortfolio.DecodeString(45597068, null, 4));
            }
            finally
            {
                chartLink1.Enabled = true;
            }
        }

        /// <summary>
        /// Language split as in the other first links; the watchlist tile itself needs no
        /// permission.
        /// </summary>
        private void OnWatchlistLink1Click(object sender, EventArgs e)
        {
            watchlistLink1.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 605, 602);
            frmStrategySettings.UpdateControl<Control>(this, 'Ē', 335);
            try
            {
                if (Common.GetLanguage('͍', 'ͣ') == LanguageSettings.Language.Italian)
                    TextBuilder.OpenLink<string>(RibbonIcebergIVCompare.DecodeString(4, 2, 2046527550, 15), 'ε', 990);
                else
                    Process.Start(frmUIPreview.DecodeString(2, null, 1354105687));
            }
            finally
            {
                watchlistLink1.Enabled = true;
            }
        }

        /// <summary>
        /// Language split; enabled only with the Options permission, like its tile.
        /// </summary>
        private void OnTemplateLink1Click(object sender, EventArgs e)
        {
            templateLink1.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 537, 542);
            frmStrategySettings.UpdateControl<Control>(this, 'Ǽ', 417);
            try
            {
                if (Common.GetLanguage('ϋ', 'ϥ') == LanguageSettings.Language.Italian)
                    TextBuilder.OpenLink<string>(frmStrategySettings.DecodeString(13, 2, 182111764, null), 'Z', 49);
                else
                    Process.Start(RibbonChart.DecodeString(4, 1596269277, 7));
            }
            finally
            {
                templateLink1.Enabled = true;
            }
        }

        /// <summary>
        /// Language split as in the other first links.
        /// </summary>
        private void OnScriptEditorLink1Click(object sender, EventArgs e)
        {
            scriptEditorLink1.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 241, 246);
            frmStrategySettings.UpdateControl<Control>(this, 'ͩ', 820);
            try
            {
                if (Common.GetLanguage('\u009B', 'µ') == LanguageSettings.Language.Italian)
                    TextBuilder.OpenLink<string>(frmUIPreview.DecodeString(3, null, 1354105727), 'ϥ', 910);
                else
                    Process.Start(ResourceLookup.DecodeString('®', 144712220, null, 6));
            }
            finally
            {
                scriptEditorLink1.Enabled = true;
            }
        }

        /// <summary>
        /// Second links have no language branch; this one always goes through TextBuilder.OpenLink.
        /// </summary>
        private void OnWorkspaceLink2Click(object sender, EventArgs e)
        {
            workspaceLink2.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 400, 407);
            frmStrategySettings.UpdateControl<Control>(this, '\u0344', 793);
            try
            {
                TextBuilder.OpenLink<string>(FeedConnection.DecodeString(307719513, null, 4), 'Μ', 1015);
            }
            finally
            {
                workspaceLink2.Enabled = true;
            }
        }

        /// <summary>
        /// Always passes its decoded string to Process.Start, whatever the language.
        /// </summary>
        private void OnChartLink2Click(object sender, EventArgs e)
        {
            chartLink2.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 506, 509);
            frmStrategySettings.UpdateControl<Control>(this, 'ɟ', 514);
            try
            {
                Process.Start(frmMain_it.DecodeString(1083111802, 5, 4));
            }
            finally
            {
                chartLink2.Enabled = true;
            }
        }

        /// <summary>
        /// Always opens its decoded string through TextBuilder.OpenLink.
        /// </summary>
        private void OnWatchlistLink2Click(object sender, EventArgs e)
        {
            watchlistLink2.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 858, 861);
            frmStrategySettings.UpdateControl<Control>(this, 'ɦ', 571);
            try
            {
                TextBuilder.OpenLink<string>(OrderConfirmationPanel.DecodeString(1955390690, 1, 0L, 31), 'Ƿ', 412);
            }
            finally
            {
                watchlistLink2.Enabled = true;
            }
        }

        /// <summary>
        /// Language split; enabled only with the Stocks permission, like the cointegration tile.
        /// </summary>
        private void OnCointegrationLink1Click(object sender, EventArgs e)
        {
            cointegrationLink1.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 128, 135);
            frmStrategySettings.UpdateControl<Control>(this, '\u0097', 202);
            try
            {
                if (Common.GetLanguage('\u0003', '-') == LanguageSettings.Language.Italian)
                    TextBuilder.OpenLink<string>(frmUIPreview.DecodeString(2, null, 1354105609), '̔', 895);
                else
                    Process.Start(ResourceLookup.DecodeString('\u0010', 144712266, null, 1));
            }
            finally
            {
                cointegrationLink1.Enabled = true;
            }
        }

        /// <summary>
        /// Language split as in the other first links.
        /// </summary>
        private void OnMessagesLink1Click(object sender, EventArgs e)
        {
            messagesLink1.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 961, 966);
            frmStrategySettings.UpdateControl<Control>(this, '\u0380', 989);
            try
            {
                if (Common.GetLanguage('\u0097', '¹') == LanguageSettings.Language.Italian)
                    TextBuilder.OpenLink<string>(frmStrategySettings.DecodeString(26, 0, 182111939, null), 'ü', 151);
                else
                    Process.Start(RibbonChart.DecodeString(7, 1596269299, 7));
            }
            finally
            {
                messagesLink1.Enabled = true;
            }
        }

        /// <summary>
        /// Always uses Process.Start; enabled only with Stocks.
        /// </summary>
        private void OnCointegrationLink2Click(object sender, EventArgs e)
        {
            cointegrationLink2.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 829, 826);
            frmStrategySettings.UpdateControl<Control>(this, 'U', 8);
            try
            {
                Process.Start(ResourceLookup.DecodeString('?', 144712624, null, 3));
            }
            finally
            {
                cointegrationLink2.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the cointegration result through the form; the click can only arrive when Stocks
        /// enabled the tile.
        /// </summary>
        private void OnCointegrationClick(object sender, EventArgs e)
        {
            cointegrationButton.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 909, 906);
            frmStrategySettings.UpdateControl<Control>(this, 'Ό', 977);
            try
            {
                mainForm?.ShowCointegrationResult();
            }
            finally
            {
                cointegrationButton.Enabled = true;
            }
        }

        /// <summary>
        /// Passes its own sender and event arguments on to the form's MessageBoxHelper, unlike the
        /// support handler, which passes nulls.
        /// </summary>
        private void OnMessagesClick(object sender, EventArgs e)
        {
            messagesButton.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 793, 798);
            frmStrategySettings.UpdateControl<Control>(this, '\u0008', 85);
            try
            {
                mainForm?.MessageBoxHelper(sender, e);
            }
            finally
            {
                messagesButton.Enabled = true;
            }
        }

        /// <summary>
        /// Context menu entry: opens the watchlist with 1, the same call the tile makes with 0.
        /// </summary>
        private void OnWatchlistMenuItem1Click(object sender, EventArgs e)
        {
            watchlistMenuItem1.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 813, 810);
            frmStrategySettings.UpdateControl<Control>(this, 'Ι', 964);
            try
            {
                mainForm?.InitializeWatchlist(1);
            }
            finally
            {
                watchlistMenuItem1.Enabled = true;
            }
        }

        /// <summary>
        /// Context menu entry: opens the watchlist with 2.
        /// </summary>
        private void OnWatchlistMenuItem2Click(object sender, EventArgs e)
        {
            watchlistMenuItem2.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 501, 498);
            frmStrategySettings.UpdateControl<Control>(this, 'ź', 295);
            try
            {
                mainForm?.InitializeWatchlist(2);
            }
            finally
            {
                watchlistMenuItem2.Enabled = true;
            }
        }

        /// <summary>
        /// Creates a strategy control through the form, passing true.
        /// </summary>
        private void OnStrategyClick(object sender, EventArgs e)
        {
            strategyButton.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 190, 185);
            frmStrategySettings.UpdateControl<Control>(this, 'ǋ', 406);
            try
            {
                mainForm?.CreateStrategyControl(true);
            }
            finally
            {
                strategyButton.Enabled = true;
            }
        }

        /// <summary>
        /// Rechecks Options at click time and returns before disabling the tile, so a refused click
        /// changes no state and makes no helper calls.
        /// </summary>
        private void OnHistoricalImpliedClick(object sender, EventArgs e)
        {
            if (!UserInfo.HasPermission(UserPermissions.Options))
                return;
            historicalImpliedButton.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 322, 325);
            frmStrategySettings.UpdateControl<Control>(this, 'ɚ', 519);
            try
            {
                mainForm?.CreateHistoricalImpliedControl();
            }
            finally
            {
                historicalImpliedButton.Enabled = true;
            }
        }

        /// <summary>
        /// Language split; enabled only with Options.
        /// </summary>
        private void OnStrategyLink1Click(object sender, EventArgs e)
        {
            strategyLink1.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 848, 855);
            frmStrategySettings.UpdateControl<Control>(this, 'Ρ', 1020);
            try
            {
                if (Common.GetLanguage('ˆ', '˨') == LanguageSettings.Language.Italian)
                    TextBuilder.OpenLink<string>(OrderConfirmationPanel.DecodeString(1955390609, 7, 15L, 20), 'ϛ', 944);
                else
                    Process.Start(frmStrategySettings.DecodeString(25, 8, 182111991, null));
            }
            finally
            {
                strategyLink1.Enabled = true;
            }
        }

        /// <summary>
        /// Always uses Process.Start; enabled only with Options.
        /// </summary>
        private void OnStrategyLink2Click(object sender, EventArgs e)
        {
            strategyLink2.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 790, 785);
            frmStrategySettings.UpdateControl<Control>(this, 'ϩ', 948);
            try
            {
                Process.Start(RibbonIcebergIVCompare.DecodeString(2, 14, 2046527593, 0));
            }
            finally
            {
                strategyLink2.Enabled = true;
            }
        }

        /// <summary>
        /// Language split; enabled only with Options.
        /// </summary>
        private void OnHistoricalImpliedLink1Click(object sender, EventArgs e)
        {
            historicalImpliedLink1.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 556, 555);
            frmStrategySettings.UpdateControl<Control>(this, 'α', 1004);
            try
            {
                if (Common.GetLanguage('ʺ', 'ʔ') == LanguageSettings.Language.Italian)
                    TextBuilder.OpenLink<string>(RibbonChart.DecodeString(0, 1596268832, 8), '̇', 876);
                else
                    Process.Start(FeedConnection.DecodeString(307719906, null, 2));
            }
            finally
            {
                historicalImpliedLink1.Enabled = true;
            }
        }

        /// <summary>
        /// Always uses TextBuilder.OpenLink; enabled only with Options.
        /// </summary>
        private void OnHistoricalImpliedLink2Click(object sender, EventArgs e)
        {
            historicalImpliedLink2.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 119, 112);
            frmStrategySettings.UpdateControl<Control>(this, '͂', 799);
            try
            {
                TextBuilder.OpenLink<string>(frmMain_it.DecodeString(1083111875, 9, 0), '˜', 695);
            }
            finally
            {
                historicalImpliedLink2.Enabled = true;
            }
        }

        /// <summary>
        /// Always uses Process.Start; enabled only with Options.
        /// </summary>
        private void OnTemplateLink2Click(object sender, EventArgs e)
        {
            templateLink2.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 504, 511);
            frmStrategySettings.UpdateControl<Control>(this, '\u0004', 89);
            try
            {
                Process.Start(FeedConnection.DecodeString(307719890, null, 1));
            }
            finally
            {
                templateLink2.Enabled = true;
            }
        }

        /// <summary>
        /// Always uses Process.Start, whatever the language.
        /// </summary>
        private void OnScriptEditorLink2Click(object sender, EventArgs e)
        {
            scriptEditorLink2.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 281, 286);
            frmStrategySettings.UpdateControl<Control>(this, 'î', 179);
            try
            {
                Process.Start(frmOptimizeParameter.DecodeString(0, null, 826341913, 3L));
            }
            finally
            {
                scriptEditorLink2.Enabled = true;
            }
        }

        /// <summary>
        /// Always uses TextBuilder.OpenLink.
        /// </summary>
        private void OnMessagesLink2Click(object sender, EventArgs e)
        {
            messagesLink2.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 82, 85);
            frmStrategySettings.UpdateControl<Control>(this, '\u03A2', 1023);
            try
            {
                TextBuilder.OpenLink<string>(frmStrategySettings.DecodeString(31, 2, 182111907, null), 'Ȓ', 633);
            }
            finally
            {
                messagesLink2.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the portfolio view through the form; the tile needs Options.
        /// </summary>
        private void OnPortfolioClick(object sender, EventArgs e)
        {
            portfolioButton.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 809, 814);
            frmStrategySettings.UpdateControl<Control>(this, 'Ʃ', 500);
            try
            {
                mainForm?.InitializePortfolioView();
            }
            finally
            {
                portfolioButton.Enabled = true;
            }
        }

        /// <summary>
        /// Language split; enabled only with Options.
        /// </summary>
        private void OnPortfolioLink1Click(object sender, EventArgs e)
        {
            portfolioLink1.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 602, 605);
            frmStrategySettings.UpdateControl<Control>(this, 'Ƅ', 473);
            try
            {
                if (Common.GetLanguage('ɠ', 'Ɏ') == LanguageSettings.Language.Italian)
                    TextBuilder.OpenLink<string>(RibbonChart.DecodeString(1, 1596268904, 12), 'ß', 180);
                else
                    Process.Start(FeedConnection.DecodeString(307719821, null, 8));
            }
            finally
            {
                portfolioLink1.Enabled = true;
            }
        }

        /// <summary>
        /// Always uses Process.Start; enabled only with Options.
        /// </summary>
        private void OnPortfolioLink2Click(object sender, EventArgs e)
        {
            portfolioLink2.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 139, 140);
            frmStrategySettings.UpdateControl<Control>(this, 'ʟ', 706);
            try
            {
                Process.Start(frmMain_it.DecodeString(1083111922, 4, 3));
            }
            finally
            {
                portfolioLink2.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the DPD tool through the form; the tile is enabled by Futures or Options.
        /// </summary>
        private void OnDpdClick(object sender, EventArgs e)
        {
            dpdButton.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 983, 976);
            frmStrategySettings.UpdateControl<Control>(this, 'ϴ', 937);
            try
            {
                mainForm?.OpenDpdTool();
            }
            finally
            {
                dpdButton.Enabled = true;
            }
        }

        /// <summary>
        /// Language split; enabled under the same Futures-or-Options rule as its tile.
        /// </summary>
        private void OnDpdLink1Click(object sender, EventArgs e)
        {
            dpdLink1.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 349, 346);
            frmStrategySettings.UpdateControl<Control>(this, '£', 254);
            try
            {
                if (Common.GetLanguage('϶', 'Ϙ') == LanguageSettings.Language.Italian)
                    TextBuilder.OpenLink<string>(frmUIPreview.DecodeString(2, null, 1354105817), 'Ȓ', 633);
                else
                    Process.Start(ResourceLookup.DecodeString('\\', 144712697, null, 1));
            }
            finally
            {
                dpdLink1.Enabled = true;
            }
        }

        /// <summary>
        /// Always uses Process.Start; same Futures-or-Options rule.
        /// </summary>
        private void OnDpdLink2Click(object sender, EventArgs e)
        {
            dpdLink2.Enabled = false;
            frmConnectDataFeed.RefreshControl<Control>(this, 251, 252);
            frmStrategySettings.UpdateControl<Control>(this, 'đ', 332);
            try
            {
                Process.Start(frmStrategySettings.DecodeString(13, 3, 182112119, null));
            }
            finally
            {
                dpdLink2.Enabled = true;
            }
        }

        /// <summary>
        /// Disposes the components container, which owns the context menu, then lets the base class
        /// dispose the child controls; the null check covers a view whose container was never
        /// created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and suspends layout on the menu, panel, grid and view so the many
        /// property changes trigger no intermediate layouts. It applies localized resources by
        /// decoded keys, places the controls on the grid and wires the Click handlers. Layout then
        /// resumes without forcing an immediate pass. Tiles get a white background, a two-column
        /// span, a 128 by 128 image size and a bold 10.25 point label font. For example,
        /// chartButton sits at column 4, row 1, covering columns 4 and 5, with chartLink1 and
        /// chartLink2 at columns 4 and 5 of row 2.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WelcomeView));
            contextMenu = new ContextMenuStrip(components);
            watchlistMenuItem1 = new ToolStripMenuItem();
            watchlistMenuItem2 = new ToolStripMenuItem();
            mainPanel = new PanelEx();
            tableLayout = new beeUI.beeTableLayoutPanel();
            chartLink1 = new ButtonX();
            chartLink2 = new ButtonX();
            watchlistLink1 = new ButtonX();
            watchlistLink2 = new ButtonX();
            templateLink1 = new ButtonX();
            templateLink2 = new ButtonX();
            scriptEditorLink1 = new ButtonX();
            scriptEditorLink2 = new ButtonX();
            workspaceLink1 = new ButtonX();
            workspaceLink2 = new ButtonX();
            cointegrationLink1 = new ButtonX();
            cointegrationLink2 = new ButtonX();
            messagesLink1 = new ButtonX();
            messagesLink2 = new ButtonX();
            strategyLink1 = new ButtonX();
            strategyLink2 = new ButtonX();
            historicalImpliedLink1 = new ButtonX();
            historicalImpliedLink2 = new ButtonX();
            workspaceButton = new beeUI.WelcomeButton();
            chartButton = new beeUI.WelcomeButton();
            watchlistButton = new beeUI.WelcomeButton();
            templateButton = new beeUI.WelcomeButton();
            scriptEditorButton = new beeUI.WelcomeButton();
            messagesButton = new beeUI.WelcomeButton();
            cointegrationButton = new beeUI.WelcomeButton();
            strategyButton = new beeUI.WelcomeButton();
            historicalImpliedButton = new beeUI.WelcomeButton();
            supportButton = new beeUI.WelcomeButton();
            portfolioButton = new beeUI.WelcomeButton();
            portfolioLink1 = new ButtonX();
            portfolioLink2 = new ButtonX();
            dpdButton = new beeUI.WelcomeButton();
            dpdLink1 = new ButtonX();
            dpdLink2 = new ButtonX();
            contextMenu.SuspendLayout();
            mainPanel.SuspendLayout();
            tableLayout.SuspendLayout();
            SuspendLayout();

            contextMenu.Items.AddRange(new ToolStripItem[] { watchlistMenuItem1, watchlistMenuItem2 });
            contextMenu.Name = frmOptimizeParameter.DecodeString(4, null, 826341395, 10L);
            resources.ApplyResources(contextMenu, frmOptimizeParameter.DecodeString(2, null, 826341397, 7L));

            watchlistMenuItem1.Name = OrderConfirmationPanel.DecodeString(1955390555, 7, 0L, 19);
            resources.ApplyResources(watchlistMenuItem1, OrderConfirmationPanel.DecodeString(1955391194, 4, 13L, 15));
            watchlistMenuItem1.Click += new EventHandler(OnWatchlistMenuItem1Click);

            watchlistMenuItem2.Name = frmMain_it.DecodeString(1083111869, 6, 7);
            resources.ApplyResources(watchlistMenuItem2, RibbonIcebergPortfolio.DecodeString(45597674, null, 5));
            watchlistMenuItem2.Click += new EventHandler(OnWatchlistMenuItem2Click);

            mainPanel.CanvasColor = RibbonIcebergVolatilityFinder.GetCanvasColor(631, 'ɉ');
            mainPanel.CanvasColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            mainPanel.Controls.Add(tableLayout);
            mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(mainPanel, frmOptimizeParameter.DecodeString(4, null, 826341402, 5L));
            mainPanel.Name = frmOptimizeParameter.DecodeString(5, null, 826341403, 13L);
            mainPanel.Style.Alignment = StringAlignment.Center;
            mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            mainPanel.Style.Border = eBorderType.SingleLine;
            mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            mainPanel.Style.GradientAngle = 90;

            tableLayout.BackColor = ResourceLookup.GetBackColor('ώ', 'ζ');
            resources.ApplyResources(tableLayout, FeedConnection.DecodeString(307719406, null, 8));
            tableLayout.Controls.Add(chartLink1, 4, 2);
            tableLayout.Controls.Add(chartLink2, 5, 2);
            tableLayout.Controls.Add(watchlistLink1, 7, 2);
            tableLayout.Controls.Add(watchlistLink2, 8, 2);
            tableLayout.Controls.Add(templateLink1, 1, 5);
            tableLayout.Controls.Add(templateLink2, 2, 5);
            tableLayout.Controls.Add(scriptEditorLink1, 13, 2);
            tableLayout.Controls.Add(scriptEditorLink2, 14, 2);
            tableLayout.Controls.Add(workspaceLink1, 1, 2);
            tableLayout.Controls.Add(workspaceLink2, 2, 2);
            tableLayout.Controls.Add(cointegrationLink1, 10, 2);
            tableLayout.Controls.Add(cointegrationLink2, 11, 2);
            tableLayout.Controls.Add(messagesLink1, 16, 2);
            tableLayout.Controls.Add(messagesLink2, 17, 2);
            tableLayout.Controls.Add(strategyLink1, 4, 5);
            tableLayout.Controls.Add(strategyLink2, 5, 5);
            tableLayout.Controls.Add(historicalImpliedLink1, 13, 5);
            tableLayout.Controls.Add(historicalImpliedLink2, 14, 5);
            tableLayout.Controls.Add(workspaceButton, 1, 1);
            tableLayout.Controls.Add(chartButton, 4, 1);
            tableLayout.Controls.Add(watchlistButton, 7, 1);
            tableLayout.Controls.Add(templateButton, 1, 4);
            tableLayout.Controls.Add(scriptEditorButton, 13, 1);
            tableLayout.Controls.Add(messagesButton, 16, 1);
            tableLayout.Controls.Add(cointegrationButton, 10, 1);
            tableLayout.Controls.Add(strategyButton, 4, 4);
            tableLayout.Controls.Add(historicalImpliedButton, 13, 4);
            tableLayout.Controls.Add(supportButton, 16, 4);
            tableLayout.Controls.Add(portfolioButton, 7, 4);
            tableLayout.Controls.Add(portfolioLink1, 7, 5);
            tableLayout.Controls.Add(portfolioLink2, 8, 5);
            tableLayout.Controls.Add(dpdButton, 10, 4);
            tableLayout.Controls.Add(dpdLink1, 10, 5);
            tableLayout.Controls.Add(dpdLink2, 11, 5);
            tableLayout.Name = FeedConnection.DecodeString(307719392, null, 6);

            chartLink1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(chartLink1, frmUIPreview.DecodeString(0, null, 1354105178));
            chartLink1.Name = frmUIPreview.DecodeString(0, null, 1354105178);
            chartLink1.Style = eDotNetBarStyle.StyleManagerControlled;
            chartLink1.Click += new EventHandler(OnChartLink1Click);

            chartLink2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(chartLink2, RibbonIcebergPortfolio.DecodeString(45597677, null, 6));
            chartLink2.Name = RibbonIcebergPortfolio.DecodeString(45597679, null, 4);
            chartLink2.Style = eDotNetBarStyle.StyleManagerControlled;
            chartLink2.Click += new EventHandler(OnChartLink2Click);

            watchlistLink1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(watchlistLink1, frmStrategySettings.DecodeString(8, 7, 182111334, null));
            watchlistLink1.Name = frmStrategySettings.DecodeString(8, 5, 182111332, null);
            watchlistLink1.Style = eDotNetBarStyle.StyleManagerControlled;
            watchlistLink1.Click += new EventHandler(OnWatchlistLink1Click);

            watchlistLink2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(watchlistLink2, RibbonIcebergPortfolio.DecodeString(45597558, null, 4));
            watchlistLink2.Name = RibbonIcebergPortfolio.DecodeString(45597556, null, 6);
            watchlistLink2.Style = eDotNetBarStyle.StyleManagerControlled;
            watchlistLink2.Click += new EventHandler(OnWatchlistLink2Click);

            templateLink1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(templateLink1, RibbonIcebergPortfolio.DecodeString(45597541, null, 2));
            templateLink1.Name = RibbonIcebergPortfolio.DecodeString(45597537, null, 6);
            templateLink1.Style = eDotNetBarStyle.StyleManagerControlled;
            templateLink1.Click += new EventHandler(OnTemplateLink1Click);

            templateLink2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(templateLink2, RibbonIcebergPortfolio.DecodeString(45597110, null, 3));
            templateLink2.Name = RibbonIcebergPortfolio.DecodeString(45597106, null, 7);
            templateLink2.Style = eDotNetBarStyle.StyleManagerControlled;
            templateLink2.Click += new EventHandler(OnTemplateLink2Click);

            scriptEditorLink1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(scriptEditorLink1, FeedConnection.DecodeString(307719334, null, 4));
            scriptEditorLink1.Name = FeedConnection.DecodeString(307719334, null, 4);
            scriptEditorLink1.Style = eDotNetBarStyle.StyleManagerControlled;
            scriptEditorLink1.Click += new EventHandler(OnScriptEditorLink1Click);

            scriptEditorLink2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(scriptEditorLink2, ResourceLookup.DecodeString('-', 144712426, null, 3));
            scriptEditorLink2.Name = ResourceLookup.DecodeString('B', 144712431, null, 6);
            scriptEditorLink2.Style = eDotNetBarStyle.StyleManagerControlled;
            scriptEditorLink2.Click += new EventHandler(OnScriptEditorLink2Click);

            workspaceLink1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(workspaceLink1, frmUIPreview.DecodeString(5, null, 1354105280));
            workspaceLink1.Name = frmUIPreview.DecodeString(4, null, 1354105281);
            workspaceLink1.Style = eDotNetBarStyle.StyleManagerControlled;
            workspaceLink1.Click += new EventHandler(OnWorkspaceLink1Click);

            workspaceLink2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(workspaceLink2, frmUIPreview.DecodeString(4, null, 1354105308));
            workspaceLink2.Name = frmUIPreview.DecodeString(3, null, 1354105307);
            workspaceLink2.Style = eDotNetBarStyle.StyleManagerControlled;
            workspaceLink2.Click += new EventHandler(OnWorkspaceLink2Click);

            cointegrationLink1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(cointegrationLink1, RibbonIcebergIVCompare.DecodeString(7, 2, 2046528125, 12));
            cointegrationLink1.Name = RibbonIcebergIVCompare.DecodeString(1, 7, 2046528123, 0);
            cointegrationLink1.Style = eDotNetBarStyle.StyleManagerControlled;
            cointegrationLink1.Click += new EventHandler(OnCointegrationLink1Click);

            cointegrationLink2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(cointegrationLink2, ResourceLookup.DecodeString('\u0080', 144711934, null, 5));
            cointegrationLink2.Name = ResourceLookup.DecodeString('¡', 144711929, null, 2);
            cointegrationLink2.Style = eDotNetBarStyle.StyleManagerControlled;
            cointegrationLink2.Click += new EventHandler(OnCointegrationLink2Click);

            messagesLink1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(messagesLink1, frmStrategySettings.DecodeString(11, 3, 182111598, null));
            messagesLink1.Name = frmStrategySettings.DecodeString(4, 6, 182111595, null);
            messagesLink1.Style = eDotNetBarStyle.StyleManagerControlled;
            messagesLink1.Click += new EventHandler(OnMessagesLink1Click);

            messagesLink2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(messagesLink2, RibbonChart.DecodeString(4, 1596269398, 3));
            messagesLink2.Name = RibbonChart.DecodeString(1, 1596269395, 11);
            messagesLink2.Style = eDotNetBarStyle.StyleManagerControlled;
            messagesLink2.Click += new EventHandler(OnMessagesLink2Click);

            strategyLink1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(strategyLink1, FeedConnection.DecodeString(307719797, null, 1));
            strategyLink1.Name = FeedConnection.DecodeString(307719795, null, 7);
            strategyLink1.Style = eDotNetBarStyle.StyleManagerControlled;
            strategyLink1.Click += new EventHandler(OnStrategyLink1Click);

            strategyLink2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(strategyLink2, RibbonIcebergIVCompare.DecodeString(4, 12, 2046527664, 6));
            strategyLink2.Name = RibbonIcebergIVCompare.DecodeString(5, 2, 2046527665, 15);
            strategyLink2.Style = eDotNetBarStyle.StyleManagerControlled;
            strategyLink2.Click += new EventHandler(OnStrategyLink2Click);

            historicalImpliedLink1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(historicalImpliedLink1, frmStrategySettings.DecodeString(14, 8, 182112051, null));
            historicalImpliedLink1.Name = frmStrategySettings.DecodeString(21, 0, 182112059, null);
            historicalImpliedLink1.Style = eDotNetBarStyle.StyleManagerControlled;
            historicalImpliedLink1.Click += new EventHandler(OnHistoricalImpliedLink1Click);

            historicalImpliedLink2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(historicalImpliedLink2, RibbonIcebergIVCompare.DecodeString(1, 8, 2046527674, 8));
            historicalImpliedLink2.Name = RibbonIcebergIVCompare.DecodeString(3, 11, 2046527672, 10);
            historicalImpliedLink2.Style = eDotNetBarStyle.StyleManagerControlled;
            historicalImpliedLink2.Click += new EventHandler(OnHistoricalImpliedLink2Click);

            workspaceButton.BackColor = Color.White;
            tableLayout.SetColumnSpan(workspaceButton, 2);
            resources.ApplyResources(workspaceButton, frmStrategySettings.DecodeString(14, 4, 182112192, null));
            workspaceButton.Image = null;
            workspaceButton.ImageSize = new Size(128, 128);
            workspaceButton.Name = frmStrategySettings.DecodeString(14, 7, 182112195, null);
            workspaceButton.OpenLabelFont = new Font(frmStrategySettings.DecodeString(25, 0, 182111270, null), 10.25f, FontStyle.Bold);
            workspaceButton.WithOpen = false;
            workspaceButton.Click += new EventHandler(OnWorkspaceClick);

            chartButton.BackColor = Color.White;
            tableLayout.SetColumnSpan(chartButton, 2);
            resources.ApplyResources(chartButton, RibbonIcebergIVCompare.DecodeString(3, 12, 2046527677, 7));
            chartButton.Image = null;
            chartButton.ImageSize = new Size(128, 128);
            chartButton.Name = RibbonIcebergIVCompare.DecodeString(1, 12, 2046527679, 3);
            chartButton.OpenLabelFont = new Font(frmStrategySettings.DecodeString(17, 6, 182111264, null), 10.25f, FontStyle.Bold);
            chartButton.WithOpen = false;
            chartButton.Click += new EventHandler(OnChartClick);

            watchlistButton.BackColor = Color.White;
            tableLayout.SetColumnSpan(watchlistButton, 2);
            resources.ApplyResources(watchlistButton, RibbonChart.DecodeString(0, 1596268958, 13));
            watchlistButton.Image = null;
            watchlistButton.ImageSize = new Size(128, 128);
            watchlistButton.Name = RibbonChart.DecodeString(3, 1596268957, 11);
            watchlistButton.OpenLabelFont = new Font(frmStrategySettings.DecodeString(0, 7, 182111265, null), 10.25f, FontStyle.Bold);
            watchlistButton.WithOpen = false;
            watchlistButton.ContextMenuStrip = contextMenu;
            watchlistButton.Click += new EventHandler(OnWatchlistClick);

            templateButton.BackColor = Color.White;
            tableLayout.SetColumnSpan(templateButton, 2);
            resources.ApplyResources(templateButton, frmUIPreview.DecodeString(6, null, 1354105729));
            templateButton.Image = null;
            templateButton.ImageSize = new Size(128, 128);
            templateButton.Name = frmUIPreview.DecodeString(1, null, 1354105734);
            templateButton.OpenLabelFont = new Font(frmStrategySettings.DecodeString(15, 0, 182111270, null), 10.25f, FontStyle.Bold);
            templateButton.WithOpen = false;
            templateButton.Click += new EventHandler(OnTemplateClick);

            scriptEditorButton.BackColor = Color.White;
            tableLayout.SetColumnSpan(scriptEditorButton, 2);
            resources.ApplyResources(scriptEditorButton, frmMain_it.DecodeString(1083112386, 3, 0));
            scriptEditorButton.Image = null;
            scriptEditorButton.ImageSize = new Size(128, 128);
            scriptEditorButton.Name = frmMain_it.DecodeString(1083112385, 10, 3);
            scriptEditorButton.OpenLabelFont = new Font(frmStrategySettings.DecodeString(27, 4, 182111266, null), 10.25f, FontStyle.Bold);
            scriptEditorButton.WithOpen = false;
            scriptEditorButton.Click += new EventHandler(OnScriptEditorClick);

            messagesButton.BackColor = Color.White;
            tableLayout.SetColumnSpan(messagesButton, 2);
            resources.ApplyResources(messagesButton, ResourceLookup.DecodeString('S', 144712499, null, 7));
            messagesButton.Image = null;
            messagesButton.ImageSize = new Size(128, 128);
            messagesButton.Name = ResourceLookup.DecodeString('Ó', 144712503, null, 3);
            messagesButton.OpenLabelFont = new Font(frmStrategySettings.DecodeString(22, 6, 182111264, null), 10.25f, FontStyle.Bold);
            messagesButton.WithOpen = false;
            messagesButton.Click += new EventHandler(OnMessagesClick);

            cointegrationButton.BackColor = Color.White;
            tableLayout.SetColumnSpan(cointegrationButton, 2);
            resources.ApplyResources(cointegrationButton, RibbonChart.DecodeString(8, 1596268957, 11));
            cointegrationButton.Image = null;
            cointegrationButton.ImageSize = new Size(128, 128);
            cointegrationButton.Name = RibbonChart.DecodeString(6, 1596268947, 11);
            cointegrationButton.OpenLabelFont = new Font(frmStrategySettings.DecodeString(19, 3, 182111269, null), 10.25f, FontStyle.Bold);
            cointegrationButton.WithOpen = false;
            cointegrationButton.Click += new EventHandler(OnCointegrationClick);

            strategyButton.BackColor = Color.White;
            tableLayout.SetColumnSpan(strategyButton, 2);
            resources.ApplyResources(strategyButton, frmOptimizeParameter.DecodeString(1, null, 826341403, 15L));
            strategyButton.Image = null;
            strategyButton.ImageSize = new Size(128, 128);
            strategyButton.Name = frmOptimizeParameter.DecodeString(2, null, 826341400, 12L);
            strategyButton.OpenLabelFont = new Font(frmStrategySettings.DecodeString(17, 7, 182111265, null), 10.25f, FontStyle.Bold);
            strategyButton.WithOpen = false;
            strategyButton.Click += new EventHandler(OnStrategyClick);

            historicalImpliedButton.BackColor = Color.White;
            tableLayout.SetColumnSpan(historicalImpliedButton, 2);
            resources.ApplyResources(historicalImpliedButton, OrderConfirmationPanel.DecodeString(1955390543, 5, 4L, 4));
            historicalImpliedButton.Image = null;
            historicalImpliedButton.ImageSize = new Size(128, 128);
            historicalImpliedButton.Name = OrderConfirmationPanel.DecodeString(1955390541, 7, 9L, 22);
            historicalImpliedButton.OpenLabelFont = new Font(frmStrategySettings.DecodeString(9, 8, 182111278, null), 10.25f, FontStyle.Bold);
            historicalImpliedButton.WithOpen = false;
            historicalImpliedButton.Click += new EventHandler(OnHistoricalImpliedClick);

            supportButton.BackColor = Color.White;
            tableLayout.SetColumnSpan(supportButton, 2);
            resources.ApplyResources(supportButton, frmOptimizeParameter.DecodeString(3, null, 826341967, 5L));
            supportButton.Image = null;
            supportButton.ImageSize = new Size(128, 128);
            supportButton.Name = frmOptimizeParameter.DecodeString(3, null, 826341967, 13L);
            supportButton.OpenLabelFont = new Font(frmStrategySettings.DecodeString(23, 3, 182111269, null), 10.25f, FontStyle.Bold);
            supportButton.WithOpen = false;
            supportButton.Click += new EventHandler(OnSupportClick);

            portfolioButton.BackColor = Color.White;
            tableLayout.SetColumnSpan(portfolioButton, 2);
            resources.ApplyResources(portfolioButton, frmStrategySettings.DecodeString(19, 2, 182112195, null));
            portfolioButton.Image = null;
            portfolioButton.ImageSize = new Size(128, 128);
            portfolioButton.Name = frmStrategySettings.DecodeString(14, 2, 182112195, null);
            portfolioButton.OpenLabelFont = new Font(frmStrategySettings.DecodeString(26, 7, 182111265, null), 10.25f, FontStyle.Bold);
            portfolioButton.WithOpen = false;
            portfolioButton.Click += new EventHandler(OnPortfolioClick);

            portfolioLink1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(portfolioLink1, frmMain_it.DecodeString(1083111510, 6, 7));
            portfolioLink1.Name = frmMain_it.DecodeString(1083111513, 11, 8);
            portfolioLink1.Style = eDotNetBarStyle.StyleManagerControlled;
            portfolioLink1.Click += new EventHandler(OnPortfolioLink1Click);

            portfolioLink2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(portfolioLink2, RibbonChart.DecodeString(8, 1596268960, 1));
            portfolioLink2.Name = RibbonChart.DecodeString(5, 1596268973, 1);
            portfolioLink2.Style = eDotNetBarStyle.StyleManagerControlled;
            portfolioLink2.Click += new EventHandler(OnPortfolioLink2Click);

            dpdButton.BackColor = Color.White;
            tableLayout.SetColumnSpan(dpdButton, 2);
            resources.ApplyResources(dpdButton, RibbonIcebergIVCompare.DecodeString(0, 0, 2046527621, 3));
            dpdButton.Image = null;
            dpdButton.ImageSize = new Size(128, 128);
            dpdButton.Name = RibbonIcebergIVCompare.DecodeString(2, 6, 2046527623, 14);
            dpdButton.OpenLabelFont = new Font(frmStrategySettings.DecodeString(6, 0, 182111270, null), 10.25f, FontStyle.Bold);
            dpdButton.WithOpen = false;
            dpdButton.Click += new EventHandler(OnDpdClick);

            dpdLink1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(dpdLink1, RibbonIcebergPortfolio.DecodeString(45597034, null, 6));
            dpdLink1.Name = RibbonIcebergPortfolio.DecodeString(45597028, null, 8);
            dpdLink1.Style = eDotNetBarStyle.StyleManagerControlled;
            dpdLink1.Click += new EventHandler(OnDpdLink1Click);

            dpdLink2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(dpdLink2, RibbonChart.DecodeString(6, 1596269161, 11));
            dpdLink2.Name = RibbonChart.DecodeString(7, 1596269160, 6);
            dpdLink2.Style = eDotNetBarStyle.StyleManagerControlled;
            dpdLink2.Click += new EventHandler(OnDpdLink2Click);

            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(mainPanel);
            resources.ApplyResources(this, frmMain_it.DecodeString(1083112263, 9, 2));
            Name = frmUIPreview.DecodeString(2, null, 1354104879);
            contextMenu.ResumeLayout(false);
            mainPanel.ResumeLayout(false);
            tableLayout.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Open-file action of the chart tile: loads ribbon charts through the form with null
        /// arguments; unlike the Click handlers, it does not disable the tile.
        /// </summary>
        private void OnChartOpenFile(object sender, EventArgs e)
        {
            mainForm?.LoadRibbonCharts(null, null);
        }

        /// <summary>
        /// Open-file action of the watchlist tile, forwarded to the form with a null sender and
        /// null arguments.
        /// </summary>
        private void OnWatchlistOpenFile(object sender, EventArgs e)
        {
            mainForm?.OnWatchlistActivated(null, null);
        }

        /// <summary>
        /// Open-file action of the strategy tile: has the form load strategy files.
        /// </summary>
        private void OnStrategyOpenFile(object sender, EventArgs e)
        {
            mainForm?.LoadStrategyFiles();
        }

        /// <summary>
        /// Open-file action of the portfolio tile: shows the form's open-portfolio dialog, passing
        /// a decoded string.
        /// </summary>
        private void OnPortfolioOpenFile(object sender, EventArgs e)
        {
            mainForm?.ShowOpenPortfolioDialog(frmMain_it.DecodeString(1083112261, 5, 8));
        }

        /// <summary>
        /// Open-file action of the historical implied tile; any value GetHistoricalImpliedControl
        /// returns is discarded.
        /// </summary>
        private void OnHistoricalImpliedOpenFile(object sender, EventArgs e)
        {
            mainForm?.GetHistoricalImpliedControl();
        }
    }
}
