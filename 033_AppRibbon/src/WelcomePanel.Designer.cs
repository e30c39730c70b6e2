namespace App.Ribbon
{
	internal sealed partial class WelcomePanel : System.Windows.Forms.UserControl
	{
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomePanel));
            contextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            contextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            WelcomeButtonSet.speakMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            buttonPanel = new DevComponents.DotNetBar.PanelEx();
            WelcomeButtonSet.layoutTable = new beeUI.beeTableLayoutPanel();
            feedbackButton = new DevComponents.DotNetBar.ButtonX();
            WelcomeButtonSet.settingsLabel = new DevComponents.DotNetBar.ButtonX();
            WelcomeButtonSet.optimizerLabel = new DevComponents.DotNetBar.ButtonX();
            helpButton = new DevComponents.DotNetBar.ButtonX();
            backtestButton = new DevComponents.DotNetBar.ButtonX();
            strategyButton = new DevComponents.DotNetBar.ButtonX();
            WelcomeButtonSet.settingsItemLabel = new DevComponents.DotNetBar.ButtonX();
            alertsButton = new DevComponents.DotNetBar.ButtonX();
            WelcomeButtonSet.helpLinkLabel = new DevComponents.DotNetBar.ButtonX();
            WelcomeButtonSet.previewLabel = new DevComponents.DotNetBar.ButtonX();
            WelcomeButtonSet.dataFeedLabel = new DevComponents.DotNetBar.ButtonX();
            WelcomeButtonSet.supportLabel = new DevComponents.DotNetBar.ButtonX();
            WelcomeButtonSet.tradeLabel = new DevComponents.DotNetBar.ButtonX();
            releaseNotesButton = new DevComponents.DotNetBar.ButtonX();
            WelcomeButtonSet.aboutLabel = new DevComponents.DotNetBar.ButtonX();
            WelcomeButtonSet.strategyListLabel = new DevComponents.DotNetBar.ButtonX();
            docsButton = new DevComponents.DotNetBar.ButtonX();
            forumButton = new DevComponents.DotNetBar.ButtonX();
            recentButton = new beeUI.WelcomeButton();
            openSessionButton = new beeUI.WelcomeButton();
            saveLayoutButton = new beeUI.WelcomeButton();
            importButton = new beeUI.WelcomeButton();
            closeWorkspaceButton = new beeUI.WelcomeButton();
            reportButton = new beeUI.WelcomeButton();
            chartButton = new beeUI.WelcomeButton();
            WelcomeButtonSet.refreshButton = new beeUI.WelcomeButton();
            docsButton2 = new beeUI.WelcomeButton();
            runBacktestButton = new beeUI.WelcomeButton();
            WelcomeButtonSet.noticeButton = new beeUI.WelcomeButton();
            WelcomeButtonSet.setupLabel = new DevComponents.DotNetBar.ButtonX();
            downloadButton = new DevComponents.DotNetBar.ButtonX();
            WelcomeButtonSet.feedbackWelcomeButton = new beeUI.WelcomeButton();
            WelcomeButtonSet.guideLabel = new DevComponents.DotNetBar.ButtonX();
            WelcomeButtonSet.contactLabel = new DevComponents.DotNetBar.ButtonX();

            contextMenu.SuspendLayout();
            buttonPanel.SuspendLayout();
            WelcomeButtonSet.layoutTable.SuspendLayout();
            SuspendLayout();
            // 
            // contextMenu
            // 
            contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { contextMenuItem, WelcomeButtonSet.speakMenuItem });
            contextMenu.Name = "contextMenuStrip1";
            resources.ApplyResources(contextMenu, ThemeSelectorControl.ResolveText('º', 22, 387665514, 4));
            // 
            // contextMenuItem
            // 
            contextMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(contextMenuItem, brameDor.Resources.Forms.frmUIPreview.DecodeString(17, 2, 6, 1081817728));
            contextMenuItem.Click += new System.EventHandler(OnHelpMenuItemClick);
            // 
            // speakMenuItem
            // 
            WelcomeButtonSet.speakMenuItem.Name = "toolStripMenuItem1";
            resources.ApplyResources(WelcomeButtonSet.speakMenuItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040280, '\t', typeof(ThemeSelectorControl), 4));
            WelcomeButtonSet.speakMenuItem.Click += new System.EventHandler(OnTradeMenuItemClick);
            // 
            // buttonPanel
            // 
            buttonPanel.CanvasColor = System.Drawing.SystemColors.Control;
            buttonPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            buttonPanel.Controls.Add(WelcomeButtonSet.layoutTable);
            buttonPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(buttonPanel, DataFeedGridForm.DecryptString(8, 470646545, 4, '¾'));
            buttonPanel.Name = "panelEx1";
            buttonPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            buttonPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            buttonPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            buttonPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            buttonPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            buttonPanel.Style.GradientAngle = 90;
            // 
            // layoutTable
            // 
            WelcomeButtonSet.layoutTable.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(WelcomeButtonSet.layoutTable, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013197, 8, null));
            WelcomeButtonSet.layoutTable.Controls.Add(feedbackButton, 4, 2);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.settingsLabel, 5, 2);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.optimizerLabel, 7, 2);
            WelcomeButtonSet.layoutTable.Controls.Add(helpButton, 8, 2);
            WelcomeButtonSet.layoutTable.Controls.Add(backtestButton, 1, 5);
            WelcomeButtonSet.layoutTable.Controls.Add(strategyButton, 2, 5);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.settingsItemLabel, 13, 2);
            WelcomeButtonSet.layoutTable.Controls.Add(alertsButton, 14, 2);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.helpLinkLabel, 1, 2);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.previewLabel, 2, 2);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.dataFeedLabel, 10, 2);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.supportLabel, 11, 2);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.tradeLabel, 16, 2);
            WelcomeButtonSet.layoutTable.Controls.Add(releaseNotesButton, 17, 2);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.aboutLabel, 4, 5);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.strategyListLabel, 5, 5);
            WelcomeButtonSet.layoutTable.Controls.Add(docsButton, 13, 5);
            WelcomeButtonSet.layoutTable.Controls.Add(forumButton, 14, 5);
            WelcomeButtonSet.layoutTable.Controls.Add(recentButton, 1, 1);
            WelcomeButtonSet.layoutTable.Controls.Add(openSessionButton, 4, 1);
            WelcomeButtonSet.layoutTable.Controls.Add(saveLayoutButton, 7, 1);
            WelcomeButtonSet.layoutTable.Controls.Add(importButton, 1, 4);
            WelcomeButtonSet.layoutTable.Controls.Add(closeWorkspaceButton, 13, 1);
            WelcomeButtonSet.layoutTable.Controls.Add(reportButton, 16, 1);
            WelcomeButtonSet.layoutTable.Controls.Add(chartButton, 10, 1);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.refreshButton, 4, 4);
            WelcomeButtonSet.layoutTable.Controls.Add(docsButton2, 13, 4);
            WelcomeButtonSet.layoutTable.Controls.Add(runBacktestButton, 16, 4);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.noticeButton, 7, 4);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.setupLabel, 7, 5);
            WelcomeButtonSet.layoutTable.Controls.Add(downloadButton, 8, 5);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.feedbackWelcomeButton, 10, 4);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.guideLabel, 10, 5);
            WelcomeButtonSet.layoutTable.Controls.Add(WelcomeButtonSet.contactLabel, 11, 5);
            WelcomeButtonSet.layoutTable.Name = "beeTableLayoutPanel1";
            // 
            // feedbackButton
            // 
            feedbackButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(feedbackButton, "Ⴍ");
            feedbackButton.Name = "label1";
            feedbackButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            feedbackButton.Click += new System.EventHandler(OnOpenWebsiteClick);
            // 
            // settingsLabel
            // 
            WelcomeButtonSet.settingsLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(WelcomeButtonSet.settingsLabel, "Ⴀ");
            WelcomeButtonSet.settingsLabel.Name = "label10";
            WelcomeButtonSet.settingsLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            WelcomeButtonSet.settingsLabel.Click += new System.EventHandler(OnOpenSettingsButtonClick);
            // 
            // optimizerLabel
            // 
            WelcomeButtonSet.optimizerLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(WelcomeButtonSet.optimizerLabel, "//U+0002");
            WelcomeButtonSet.optimizerLabel.Name = "label3";
            WelcomeButtonSet.optimizerLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            WelcomeButtonSet.optimizerLabel.Click += new System.EventHandler(OnOpenOptimizerClick);
            // 
            // helpButton
            // 
            helpButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(helpButton, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96012566, 3, null));
            helpButton.Name = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96012564, 1, null);
            helpButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            helpButton.Click += new System.EventHandler(this.OnHelpButtonClick);
            // 
            // backtestButton
            // 
            backtestButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(backtestButton, brameDor.Resources.Forms.frmUIPreview.DecodeString(26, 0, 1, 1081817191));
            backtestButton.Name = brameDor.Resources.Forms.frmUIPreview.DecodeString(2, 1, 3, 1081817189);
            backtestButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            backtestButton.Click += new System.EventHandler(OnOpenDocsClick);
            // 
            // strategyButton
            // 
            strategyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(strategyButton, DataFeedGridForm.DecryptString(6, 470645761, 7, '6'));
            strategyButton.Name = DataFeedGridForm.DecryptString(25, 470645763, 5, 'ü');
            strategyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            strategyButton.Click += new System.EventHandler(OnTutorialButtonClick);
            // 
            // settingsItemLabel
            // 
            WelcomeButtonSet.settingsItemLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(WelcomeButtonSet.settingsItemLabel, "Ⴅ");
            WelcomeButtonSet.settingsItemLabel.Name = "label4";
            WelcomeButtonSet.settingsItemLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            WelcomeButtonSet.settingsItemLabel.Click += new System.EventHandler(OnSettingsMenuItemClick);
            // 
            // alertsButton
            // 
            alertsButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(alertsButton, brameDor.frmCalcoliRapidi.DecodeString(7, 1569610659, 28));
            alertsButton.Name = brameDor.frmCalcoliRapidi.DecodeString(3, 1569610663, 9);
            alertsButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            alertsButton.Click += new System.EventHandler(OnSupportButtonClick);
            // 
            // helpLinkLabel
            // 
            WelcomeButtonSet.helpLinkLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(WelcomeButtonSet.helpLinkLabel, "Ⴄ");
            WelcomeButtonSet.helpLinkLabel.Name = "label6";
            WelcomeButtonSet.helpLinkLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            WelcomeButtonSet.helpLinkLabel.Click += new System.EventHandler(OnOpenHelpLinkClick);
            // 
            // previewLabel
            // 
            WelcomeButtonSet.previewLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(WelcomeButtonSet.previewLabel, "Ⴍ1");
            WelcomeButtonSet.previewLabel.Name = "label7";
            WelcomeButtonSet.previewLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            WelcomeButtonSet.previewLabel.Click += new System.EventHandler(OnPreviewButtonClick);
            // 
            // dataFeedLabel
            // 
            WelcomeButtonSet.dataFeedLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(WelcomeButtonSet.dataFeedLabel, "Ⴓ1");
            WelcomeButtonSet.dataFeedLabel.Name = "label8";
            WelcomeButtonSet.dataFeedLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            WelcomeButtonSet.dataFeedLabel.Click += new System.EventHandler(OnDataFeedButtonClick);
            // 
            // supportLabel
            // 
            WelcomeButtonSet.supportLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(WelcomeButtonSet.supportLabel, "Ⴈ1");
            WelcomeButtonSet.supportLabel.Name = "label9";
            WelcomeButtonSet.supportLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            WelcomeButtonSet.supportLabel.Click += new System.EventHandler(OnSupportButtonClick2);
            // 
            // tradeLabel
            // 
            WelcomeButtonSet.tradeLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(WelcomeButtonSet.tradeLabel, "Ⴜ");
            WelcomeButtonSet.tradeLabel.Name = "label2";
            WelcomeButtonSet.tradeLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            WelcomeButtonSet.tradeLabel.Click += new System.EventHandler(OnTradeButtonClick);
            // 
            // releaseNotesButton
            // 
            releaseNotesButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(releaseNotesButton, "Ⴜ1");
            releaseNotesButton.Name = "label11";
            releaseNotesButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            releaseNotesButton.Click += new System.EventHandler(OnReleaseNotesButtonClick);
            // 
            // aboutLabel
            // 
            WelcomeButtonSet.aboutLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(WelcomeButtonSet.aboutLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040737, '\u0011', typeof(MainRibbonForm.FuturesPaletteHandler), 2));
            WelcomeButtonSet.aboutLabel.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040740, 'ß', typeof(MainRibbonForm.ChartImageMarker), 7);
            WelcomeButtonSet.aboutLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            WelcomeButtonSet.aboutLabel.Click += new System.EventHandler(OnAboutButtonClick);
            // 
            // strategyListLabel
            // 
            WelcomeButtonSet.strategyListLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(WelcomeButtonSet.strategyListLabel, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96012569, 6, null));
            WelcomeButtonSet.strategyListLabel.Name = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96012567, 8, null);
            WelcomeButtonSet.strategyListLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            WelcomeButtonSet.strategyListLabel.Click += new System.EventHandler(OnStrategyListButtonClick);
            // 
            // docsButton
            // 
            docsButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(docsButton, "Ⴅ");
            docsButton.Name = "label12";
            docsButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            docsButton.Click += new System.EventHandler(OnDocsButtonClick);
            // 
            // forumButton
            // 
            forumButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(forumButton, "Ⴄ");
            forumButton.Name = "label13";
            forumButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            forumButton.Click += new System.EventHandler(OnForumButtonClick);
            // 
            // recentButton
            // 
            recentButton.BackColor = System.Drawing.Color.White;
            WelcomeButtonSet.layoutTable.SetColumnSpan(recentButton, 2);
            resources.ApplyResources(recentButton, brameDor.Resources.Forms.frmUIPreview.DecodeString(24, 8, 1, 1081817186));
            recentButton.Image = null;
            recentButton.ImageSize = new System.Drawing.Size(128, 128);
            recentButton.Name = "bTrade";
            recentButton.OpenLabelFont = new System.Drawing.Font("Segoe UI", 10.25F, System.Drawing.FontStyle.Bold);
            recentButton.WithOpen = false;
            recentButton.Click += new System.EventHandler(this.OnRecentWorkspaceClick);
            // 
            // openSessionButton
            // 
            openSessionButton.BackColor = System.Drawing.Color.White;
            WelcomeButtonSet.layoutTable.SetColumnSpan(openSessionButton, 2);
            resources.ApplyResources(openSessionButton, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96012573, 7, null));
            openSessionButton.Image = null;
            openSessionButton.ImageSize = new System.Drawing.Size(128, 128);
            openSessionButton.Name = "bTrade";
            openSessionButton.OpenLabelFont = new System.Drawing.Font("Segoe UI", 10.25F, System.Drawing.FontStyle.Bold);
            openSessionButton.WithOpen = false;
            openSessionButton.Click += new System.EventHandler(this.OnOpenSessionClick);
            // 
            // saveLayoutButton
            // 
            saveLayoutButton.BackColor = System.Drawing.Color.White;
            WelcomeButtonSet.layoutTable.SetColumnSpan(saveLayoutButton, 2);
            resources.ApplyResources(saveLayoutButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040736, '\u0012', typeof(MainRibbonForm.AlertItemHolder), 4));
            saveLayoutButton.Image = null;
            saveLayoutButton.ImageSize = new System.Drawing.Size(128, 128);
            saveLayoutButton.Name = "bTrade";
            saveLayoutButton.OpenLabelFont = new System.Drawing.Font("Segoe UI", 10.25F, System.Drawing.FontStyle.Bold);
            saveLayoutButton.WithOpen = false;
            saveLayoutButton.Click += new System.EventHandler(this.OnSaveLayoutClick);
            // 
            // importButton
            // 
            importButton.BackColor = System.Drawing.Color.White;
            WelcomeButtonSet.layoutTable.SetColumnSpan(importButton, 2);
            resources.ApplyResources(importButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(21, 13, 1925661645, 5));
            importButton.Image = null;
            importButton.ImageSize = new System.Drawing.Size(128, 128);
            importButton.Name = "bTrade";
            importButton.OpenLabelFont = new System.Drawing.Font("Segoe UI", 10.25F, System.Drawing.FontStyle.Bold);
            importButton.WithOpen = false;
            importButton.Click += new System.EventHandler(this.OnImportClick);
            // 
            // closeWorkspaceButton
            // 
            closeWorkspaceButton.BackColor = System.Drawing.Color.White;
            WelcomeButtonSet.layoutTable.SetColumnSpan(closeWorkspaceButton, 2);
            resources.ApplyResources(closeWorkspaceButton, brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(8, null, 7, 1391151305));
            closeWorkspaceButton.Image = null;
            closeWorkspaceButton.ImageSize = new System.Drawing.Size(128, 128);
            closeWorkspaceButton.Name = "bTrade";
            closeWorkspaceButton.OpenLabelFont = new System.Drawing.Font("Segoe UI", 10.25F, System.Drawing.FontStyle.Bold);
            closeWorkspaceButton.WithOpen = false;
            closeWorkspaceButton.Click += new System.EventHandler(OnCloseWorkspaceClick);
            // 
            // reportButton
            // 
            reportButton.BackColor = System.Drawing.Color.White;
            WelcomeButtonSet.layoutTable.SetColumnSpan(reportButton, 2);
            resources.ApplyResources(reportButton, "ႥႰ");
            reportButton.Image = null;
            reportButton.ImageSize = new System.Drawing.Size(128, 128);
            reportButton.Name = "bTurtle";
            reportButton.OpenLabelFont = new System.Drawing.Font("Segoe UI", 10.25F, System.Drawing.FontStyle.Bold);
            reportButton.WithOpen = false;
            reportButton.Click += new System.EventHandler(this.OnWelcomeNewClick);
            // 
            // chartButton
            // 
            chartButton.BackColor = System.Drawing.Color.White;
            WelcomeButtonSet.layoutTable.SetColumnSpan(chartButton, 2);
            resources.ApplyResources(chartButton, "ႥႣ");
            chartButton.Image = null;
            chartButton.ImageSize = new System.Drawing.Size(128, 128);
            chartButton.Name = "bPortfolio";
            chartButton.OpenLabelFont = new System.Drawing.Font("Segoe UI", 10.25F, System.Drawing.FontStyle.Bold);
            chartButton.WithOpen = false;
            chartButton.Click += new System.EventHandler(OnWelcomeOpenClick);
            // 
            // refreshButton
            // 
            WelcomeButtonSet.refreshButton.BackColor = System.Drawing.Color.White;
            WelcomeButtonSet.layoutTable.SetColumnSpan(WelcomeButtonSet.refreshButton, 2);
            resources.ApplyResources(WelcomeButtonSet.refreshButton, "//U+000F");
            WelcomeButtonSet.refreshButton.Image = null;
            WelcomeButtonSet.refreshButton.ImageSize = new System.Drawing.Size(128, 128);
            WelcomeButtonSet.refreshButton.Name = "bWatchlist";
            WelcomeButtonSet.refreshButton.OpenLabelFont = new System.Drawing.Font("Segoe UI", 10.25F, System.Drawing.FontStyle.Bold);
            WelcomeButtonSet.refreshButton.WithOpen = false;
            WelcomeButtonSet.refreshButton.Click += new System.EventHandler(this.OnRefreshButtonClick);
            // 
            // docsButton2
            // 
            docsButton2.BackColor = System.Drawing.Color.White;
            WelcomeButtonSet.layoutTable.SetColumnSpan(docsButton2, 2);
            resources.ApplyResources(docsButton2, "//U+0010");
            docsButton2.Image = null;
            docsButton2.ImageSize = new System.Drawing.Size(128, 128);
            docsButton2.Name = "bEasywriting";
            docsButton2.OpenLabelFont = new System.Drawing.Font("Segoe UI", 10.25F, System.Drawing.FontStyle.Bold);
            docsButton2.WithOpen = false;
            docsButton2.Click += new System.EventHandler(this.OnWelcomeTutorialClick);
            // 
            // runBacktestButton
            // 
            runBacktestButton.BackColor = System.Drawing.Color.White;
            WelcomeButtonSet.layoutTable.SetColumnSpan(runBacktestButton, 2);
            resources.ApplyResources(runBacktestButton, "ႥႨ");
            runBacktestButton.Image = null;
            runBacktestButton.ImageSize = new System.Drawing.Size(128, 128);
            runBacktestButton.Name = "bSpeech";
            runBacktestButton.OpenLabelFont = new System.Drawing.Font("Segoe UI", 10.25F, System.Drawing.FontStyle.Bold);
            runBacktestButton.WithOpen = false;
            runBacktestButton.Click += new System.EventHandler(this.OnRunBacktestClick);
            // 
            // noticeButton
            // 
            WelcomeButtonSet.noticeButton.BackColor = System.Drawing.Color.White;
            WelcomeButtonSet.layoutTable.SetColumnSpan(WelcomeButtonSet.noticeButton, 2);
            resources.ApplyResources(WelcomeButtonSet.noticeButton, "//U+0015");
            WelcomeButtonSet.noticeButton.Image = null;
            WelcomeButtonSet.noticeButton.ImageSize = new System.Drawing.Size(128, 128);
            WelcomeButtonSet.noticeButton.Name = "bOptimizer";
            WelcomeButtonSet.noticeButton.OpenLabelFont = new System.Drawing.Font("Segoe UI", 10.25F, System.Drawing.FontStyle.Bold);
            WelcomeButtonSet.noticeButton.WithOpen = false;
            WelcomeButtonSet.noticeButton.Click += new System.EventHandler(this.OnNoticeButtonClick);
            // 
            // setupLabel
            // 
            WelcomeButtonSet.setupLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(WelcomeButtonSet.setupLabel, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961395, null, '\u0081', 5));
            WelcomeButtonSet.setupLabel.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961396, null, 'r', 2);
            WelcomeButtonSet.setupLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            WelcomeButtonSet.setupLabel.Click += new System.EventHandler(OnSetupButtonClick);
            // 
            // downloadButton
            // 
            downloadButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(downloadButton, "ႥႭ");
            downloadButton.Name = "label5";
            downloadButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            downloadButton.Click += new System.EventHandler(this.OnDownloadButtonClick);
            // 
            // feedbackWelcomeButton
            // 
            WelcomeButtonSet.feedbackWelcomeButton.BackColor = System.Drawing.Color.White;
            WelcomeButtonSet.layoutTable.SetColumnSpan(WelcomeButtonSet.feedbackWelcomeButton, 2);
            resources.ApplyResources(WelcomeButtonSet.feedbackWelcomeButton, "//U+0000");
            WelcomeButtonSet.feedbackWelcomeButton.Image = null;
            WelcomeButtonSet.feedbackWelcomeButton.ImageSize = new System.Drawing.Size(128, 128);
            WelcomeButtonSet.feedbackWelcomeButton.Name = "bPriceDistribution";
            WelcomeButtonSet.feedbackWelcomeButton.OpenLabelFont = new System.Drawing.Font("Segoe UI", 10.25F, System.Drawing.FontStyle.Bold);
            WelcomeButtonSet.feedbackWelcomeButton.WithOpen = false;
            WelcomeButtonSet.feedbackWelcomeButton.Click += new System.EventHandler(this.OnFeedbackButtonClick);
            // 
            // guideLabel
            // 
            WelcomeButtonSet.guideLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(WelcomeButtonSet.guideLabel, "ႣႭ");
            WelcomeButtonSet.guideLabel.Name = "label14";
            WelcomeButtonSet.guideLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            WelcomeButtonSet.guideLabel.Click += new System.EventHandler(this.OnGuideButtonClick);
            // 
            // contactLabel
            // 
            WelcomeButtonSet.contactLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(WelcomeButtonSet.contactLabel, "//U+0013");
            WelcomeButtonSet.contactLabel.Name = "bChartBacktest";
            WelcomeButtonSet.contactLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            WelcomeButtonSet.contactLabel.Click += new System.EventHandler(this.OnContactButtonClick);
            // 
            // WelcomePanel
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(buttonPanel);
            resources.ApplyResources(this, "$this");
            Name = "frmAbout";
            contextMenu.ResumeLayout(false);
            buttonPanel.ResumeLayout(false);
            WelcomeButtonSet.layoutTable.ResumeLayout(false);
            ResumeLayout(false);

        }
	}
}
