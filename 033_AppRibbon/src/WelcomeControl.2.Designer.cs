using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace App.Ribbon
{
    internal sealed partial class WelcomeControl : UserControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeControl));
            this.brokerButtons.OptionsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.brokerButtons.TradeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.FirstButton = new DevComponents.DotNetBar.ButtonX();
            this.SecondButton = new DevComponents.DotNetBar.ButtonX();
            this.brokerButtons.TradeLinkButton = new DevComponents.DotNetBar.ButtonX();
            this.brokerButtons.ExportButton = new DevComponents.DotNetBar.ButtonX();
            this.brokerButtons.ChartHelpButton = new DevComponents.DotNetBar.ButtonX();
            this.brokerButtons.HelpMenuButton = new DevComponents.DotNetBar.ButtonX();
            this.brokerButtons.GridSetupButton = new DevComponents.DotNetBar.ButtonX();
            this.forumButton = new DevComponents.DotNetBar.ButtonX();
            this.overSpreadButtonB = new DevComponents.DotNetBar.ButtonX();
            this.brokerButtons.HistoryButton = new DevComponents.DotNetBar.ButtonX();
            this.brokerButtons.ImportButton = new DevComponents.DotNetBar.ButtonX();
            this.overSpreadButtonC = new DevComponents.DotNetBar.ButtonX();
            this.chartButton = new DevComponents.DotNetBar.ButtonX();
            this.tradeButtonA = new DevComponents.DotNetBar.ButtonX();
            this.tradeButtonB = new DevComponents.DotNetBar.ButtonX();
            this.brokerButtons.TriggersButton = new DevComponents.DotNetBar.ButtonX();
            this.brokerButtons.StrategyLinkButton = new DevComponents.DotNetBar.ButtonX();
            this.brokerButtons.SupportButton = new DevComponents.DotNetBar.ButtonX();
            this.welcomeOpenButtonA = new beeUI.WelcomeButton();
            this.welcomeOpenButtonB = new beeUI.WelcomeButton();
            this.welcomeOpenButtonC = new beeUI.WelcomeButton();
            this.welcomeOpenButtonD = new beeUI.WelcomeButton();
            this.brokerButtons.ResetLayoutButton = new beeUI.WelcomeButton();
            this.saveButton = new beeUI.WelcomeButton();
            this.refreshButton = new beeUI.WelcomeButton();
            this.lockButton = new beeUI.WelcomeButton();
            this.brokerButtons.SupportOpenButton = new beeUI.WelcomeButton();
            this.welcomeOpenButtonH = new beeUI.WelcomeButton();
            this.brokerButtons.SettingsOpenButton = new beeUI.WelcomeButton();
            this.feedbackButton = new DevComponents.DotNetBar.ButtonX();
            this.brokerButtons.ReleaseNotesButton = new DevComponents.DotNetBar.ButtonX();
            this.brokerButtons.LicenseOpenButton = new beeUI.WelcomeButton();
            this.brokerButtons.WelcomeLinkButton = new DevComponents.DotNetBar.ButtonX();
            this.aboutButton = new DevComponents.DotNetBar.ButtonX();
            this.brokerButtons.OptionsMenu.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // OptionsMenu
            // 
            this.brokerButtons.OptionsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem,
            this.brokerButtons.TradeMenuItem});
            this.brokerButtons.OptionsMenu.Name = RibbonWatchlist.Ⴗ(1162288631, 0, null);
            resources.ApplyResources(this.brokerButtons.OptionsMenu, RibbonWatchlist.Ⴗ(1162288639, 8, null));
            // 
            // contextMenuItem
            // 
            this.contextMenuItem.Name = brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(3, null, 352863712, null);
            resources.ApplyResources(this.contextMenuItem, RibbonOpen.Ⴐ(5, 1269779099, null));
            this.contextMenuItem.Click += new System.EventHandler(this.OnMenuSettingsClick);
            // 
            // TradeMenuItem
            // 
            this.brokerButtons.TradeMenuItem.Name = brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775827054, 5L, 1);
            resources.ApplyResources(this.brokerButtons.TradeMenuItem, WatchlistSettingsPanel.GetCachedString(7, null, typeof(MainRibbonForm.HoverPanel), 1626914506));
            this.brokerButtons.TradeMenuItem.Click += new System.EventHandler(this.OnMenuTradeClick);
            // 
            // buttonPanel
            // 
            this.buttonPanel.CanvasColor = OrderConfirmationPanel.GetPanelColor(460, 425);
            this.buttonPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonPanel.Controls.Add(this.layoutPanel);
            this.buttonPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.buttonPanel, RibbonIcebergStrategyWhatIf.Ⴅ(6, 9L, 1538807559, 3));
            this.buttonPanel.Name = RibbonIcebergStrategyWhatIf.Ⴅ(0, 8L, 1538807553, 14);
            this.buttonPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.buttonPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.buttonPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.buttonPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.buttonPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.buttonPanel.Style.GradientAngle = 90;
            // 
            // layoutPanel
            // 
            this.layoutPanel.BackColor = brameDor.Resources.UserControls.DataManager.Ⴗ('Â', '\u0095');
            resources.ApplyResources(this.layoutPanel, RibbonChart.Ⴃ(1, 2076729844, null));
            this.layoutPanel.Controls.Add(this.FirstButton, 4, 2);
            this.layoutPanel.Controls.Add(this.SecondButton, 5, 2);
            this.layoutPanel.Controls.Add(this.brokerButtons.TradeLinkButton, 7, 2);
            this.layoutPanel.Controls.Add(this.brokerButtons.ExportButton, 8, 2);
            this.layoutPanel.Controls.Add(this.brokerButtons.ChartHelpButton, 1, 5);
            this.layoutPanel.Controls.Add(this.brokerButtons.HelpMenuButton, 2, 5);
            this.layoutPanel.Controls.Add(this.brokerButtons.GridSetupButton, 13, 2);
            this.layoutPanel.Controls.Add(this.forumButton, 14, 2);
            this.layoutPanel.Controls.Add(this.overSpreadButtonB, 1, 2);
            this.layoutPanel.Controls.Add(this.brokerButtons.HistoryButton, 2, 2);
            this.layoutPanel.Controls.Add(this.brokerButtons.ImportButton, 10, 2);
            this.layoutPanel.Controls.Add(this.overSpreadButtonC, 11, 2);
            this.layoutPanel.Controls.Add(this.chartButton, 16, 2);
            this.layoutPanel.Controls.Add(this.tradeButtonA, 17, 2);
            this.layoutPanel.Controls.Add(this.tradeButtonB, 4, 5);
            this.layoutPanel.Controls.Add(this.brokerButtons.TriggersButton, 5, 5);
            this.layoutPanel.Controls.Add(this.brokerButtons.StrategyLinkButton, 13, 5);
            this.layoutPanel.Controls.Add(this.brokerButtons.SupportButton, 14, 5);
            this.layoutPanel.Controls.Add(this.welcomeOpenButtonA, 1, 1);
            this.layoutPanel.Controls.Add(this.welcomeOpenButtonB, 4, 1);
            this.layoutPanel.Controls.Add(this.welcomeOpenButtonC, 7, 1);
            this.layoutPanel.Controls.Add(this.welcomeOpenButtonD, 1, 4);
            this.layoutPanel.Controls.Add(this.brokerButtons.ResetLayoutButton, 13, 1);
            this.layoutPanel.Controls.Add(this.saveButton, 16, 1);
            this.layoutPanel.Controls.Add(this.refreshButton, 10, 1);
            this.layoutPanel.Controls.Add(this.lockButton, 4, 4);
            this.layoutPanel.Controls.Add(this.brokerButtons.SupportOpenButton, 13, 4);
            this.layoutPanel.Controls.Add(this.welcomeOpenButtonH, 16, 4);
            this.layoutPanel.Controls.Add(this.brokerButtons.SettingsOpenButton, 7, 4);
            this.layoutPanel.Controls.Add(this.feedbackButton, 7, 5);
            this.layoutPanel.Controls.Add(this.brokerButtons.ReleaseNotesButton, 8, 5);
            this.layoutPanel.Controls.Add(this.brokerButtons.LicenseOpenButton, 10, 4);
            this.layoutPanel.Controls.Add(this.brokerButtons.WelcomeLinkButton, 10, 5);
            this.layoutPanel.Controls.Add(this.aboutButton, 11, 5);
            this.layoutPanel.Name = RibbonChart.Ⴃ(5, 2076729840, null);
            // 
            // FirstButton
            // 
            this.FirstButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.FirstButton, RibbonChartImages.Ⴈ(2, 'u', 306867679));
            this.FirstButton.Name = RibbonChartImages.Ⴈ(5, '\u0082', 306867672);
            this.FirstButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.FirstButton.Click += new System.EventHandler(this.OpenHelpOnClick);
            // 
            // SecondButton
            // 
            this.SecondButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.SecondButton, RibbonIcebergStrategyWhatIf.Ⴅ(0, 10L, 1538807557, 19));
            this.SecondButton.Name = RibbonIcebergStrategyWhatIf.Ⴅ(5, 5L, 1538807552, 31);
            this.SecondButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SecondButton.Click += new System.EventHandler(this.OnReportsClick);
            // 
            // TradeLinkButton
            // 
            this.brokerButtons.TradeLinkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.brokerButtons.TradeLinkButton, RibbonWatchlist.Ⴗ(1162288552, 6, null));
            this.brokerButtons.TradeLinkButton.Name = RibbonWatchlist.Ⴗ(1162288557, 3, null);
            this.brokerButtons.TradeLinkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.brokerButtons.TradeLinkButton.Click += new System.EventHandler(this.OpenTradeLinkOnClick);
            // 
            // ExportButton
            // 
            this.brokerButtons.ExportButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.brokerButtons.ExportButton, brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775827038, 5L, 4));
            this.brokerButtons.ExportButton.Name = brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775827038, 5L, 4);
            this.brokerButtons.ExportButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.brokerButtons.ExportButton.Click += new System.EventHandler(this.OnExportClick);
            // 
            // ChartHelpButton
            // 
            this.brokerButtons.ChartHelpButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.brokerButtons.ChartHelpButton, RibbonOpen.Ⴐ(4, 1269778914, null));
            this.brokerButtons.ChartHelpButton.Name = RibbonOpen.Ⴐ(8, 1269778926, null);
            this.brokerButtons.ChartHelpButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.brokerButtons.ChartHelpButton.Click += new System.EventHandler(this.OpenChartHelpOnClick);
            // 
            // HelpMenuButton
            // 
            this.brokerButtons.HelpMenuButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.brokerButtons.HelpMenuButton, WatchlistSettingsPanel.GetCachedString(4, null, typeof(MainRibbonForm.DockItemState), 1626914244));
            this.brokerButtons.HelpMenuButton.Name = WatchlistSettingsPanel.GetCachedString(6, null, typeof(RibbonIcebergStrategyVegaInOut), 1626914246);
            this.brokerButtons.HelpMenuButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.brokerButtons.HelpMenuButton.Click += new System.EventHandler(this.OnHelpMenuClick);
            // 
            // GridSetupButton
            // 
            this.brokerButtons.GridSetupButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.brokerButtons.GridSetupButton, SoundSettingsPanel.DecodeString(1, 683073768, 11L, '\u0017'));
            this.brokerButtons.GridSetupButton.Name = SoundSettingsPanel.DecodeString(1, 683073768, 10L, ')');
            this.brokerButtons.GridSetupButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.brokerButtons.GridSetupButton.Click += new System.EventHandler(this.OnGridSetupClick);
            // 
            // forumButton
            // 
            this.forumButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.forumButton, RibbonWatchlist.Ⴗ(1162288949, 2, null));
            this.forumButton.Name = RibbonWatchlist.Ⴗ(1162288950, 1, null);
            this.forumButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.forumButton.Click += new System.EventHandler(this.OnForumClick);
            // 
            // overSpreadButtonB
            // 
            this.overSpreadButtonB.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.overSpreadButtonB, brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(5, null, 352863688, null));
            this.overSpreadButtonB.Name = brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(8, null, 352863685, null);
            this.overSpreadButtonB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.overSpreadButtonB.Click += new System.EventHandler(this.ShowSettingsOnClick);
            // 
            // HistoryButton
            // 
            this.brokerButtons.HistoryButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.brokerButtons.HistoryButton, RibbonWatchlist.Ⴗ(1162288952, 4, null));
            this.brokerButtons.HistoryButton.Name = RibbonWatchlist.Ⴗ(1162288948, 8, null);
            this.brokerButtons.HistoryButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.brokerButtons.HistoryButton.Click += new System.EventHandler(this.OnHistoryClick);
            // 
            // ImportButton
            // 
            this.brokerButtons.ImportButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.brokerButtons.ImportButton, brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(7, null, 352863695, null));
            this.brokerButtons.ImportButton.Name = brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(6, null, 352863694, null);
            this.brokerButtons.ImportButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.brokerButtons.ImportButton.Click += new System.EventHandler(this.OnImportClick);
            // 
            // overSpreadButtonC
            // 
            this.overSpreadButtonC.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.overSpreadButtonC, brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775827008, 13L, 5));
            this.overSpreadButtonC.Name = brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775827010, 6L, 7);
            this.overSpreadButtonC.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.overSpreadButtonC.Click += new System.EventHandler(this.OnPrintClick);
            // 
            // chartButton
            // 
            this.chartButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.chartButton, RibbonOpen.Ⴐ(2, 1269778915, null));
            this.chartButton.Name = RibbonOpen.Ⴐ(7, 1269778918, null);
            this.chartButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chartButton.Click += new System.EventHandler(this.OnChartClick);
            // 
            // tradeButtonA
            // 
            this.tradeButtonA.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.tradeButtonA, RibbonIcebergStrategyVolatilityCone.Ⴍ(2, 655006483, null, null));
            this.tradeButtonA.Name = RibbonIcebergStrategyVolatilityCone.Ⴍ(1, 655006480, null, null);
            this.tradeButtonA.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tradeButtonA.Click += new System.EventHandler(this.OnTutorialClick);
            // 
            // tradeButtonB
            // 
            this.tradeButtonB.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.tradeButtonB, RibbonOpen.Ⴐ(5, 1269779105, null));
            this.tradeButtonB.Name = RibbonOpen.Ⴐ(4, 1269779104, null);
            this.tradeButtonB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tradeButtonB.Click += new System.EventHandler(this.OnSpeechClick);
            // 
            // TriggersButton
            // 
            this.brokerButtons.TriggersButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.brokerButtons.TriggersButton, RibbonIcebergStrategyWhatIf.Ⴅ(8, 6L, 1538807625, 4));
            this.brokerButtons.TriggersButton.Name = RibbonIcebergStrategyWhatIf.Ⴅ(7, 9L, 1538807622, 19);
            this.brokerButtons.TriggersButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.brokerButtons.TriggersButton.Click += new System.EventHandler(this.OnTriggersClick);
            // 
            // StrategyLinkButton
            // 
            this.brokerButtons.StrategyLinkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.brokerButtons.StrategyLinkButton, SoundSettingsPanel.DecodeString(8, 683073764, 0L, 'á'));
            this.brokerButtons.StrategyLinkButton.Name = SoundSettingsPanel.DecodeString(3, 683073775, 4L, 'ð');
            this.brokerButtons.StrategyLinkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.brokerButtons.StrategyLinkButton.Click += new System.EventHandler(this.OnStrategyLinkClick);
            // 
            // SupportButton
            // 
            this.brokerButtons.SupportButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.brokerButtons.SupportButton, RibbonIcebergStrategyWhatIf.Ⴅ(3, 14L, 1538807623, 1));
            this.brokerButtons.SupportButton.Name = RibbonIcebergStrategyWhatIf.Ⴅ(4, 5L, 1538807616, 5);
            this.brokerButtons.SupportButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.brokerButtons.SupportButton.Click += new System.EventHandler(this.OnSupportClick2);
            // 
            // welcomeOpenButtonA
            // 
            this.welcomeOpenButtonA.BackColor = brameDor.Resources.UserControls.DataManager.Ⴗ('ϼ', 'Τ');
            this.layoutPanel.SetColumnSpan(this.welcomeOpenButtonA, 2);
            resources.ApplyResources(this.welcomeOpenButtonA, WatchlistSettingsPanel.GetCachedString(3, null, typeof(brameDor.Resources.Forms.frmMain), 1626914448));
            this.welcomeOpenButtonA.Image = null;
            this.welcomeOpenButtonA.ImageSize = new System.Drawing.Size(128, 128);
            this.welcomeOpenButtonA.Name = WatchlistSettingsPanel.GetCachedString(7, null, typeof(MainRibbonForm.ScannerNotifier), 1626914452);
            this.welcomeOpenButtonA.OpenLabelFont = new System.Drawing.Font(RibbonWatchlist.Ⴗ(1162288564, 4, null), 10.25F, System.Drawing.FontStyle.Bold);
            this.welcomeOpenButtonA.WithOpen = false;
            this.welcomeOpenButtonA.Click += new System.EventHandler(this.LoadWorkspaceOnClick);
            // 
            // welcomeOpenButtonB
            // 
            this.welcomeOpenButtonB.BackColor = brameDor.Resources.UserControls.DataManager.Ⴗ(';', 'c');
            this.layoutPanel.SetColumnSpan(this.welcomeOpenButtonB, 2);
            resources.ApplyResources(this.welcomeOpenButtonB, RibbonOpen.Ⴐ(7, 1269779112, null));
            this.welcomeOpenButtonB.Image = null;
            this.welcomeOpenButtonB.ImageSize = new System.Drawing.Size(128, 128);
            this.welcomeOpenButtonB.Name = RibbonOpen.Ⴐ(6, 1269779113, null);
            this.welcomeOpenButtonB.OpenLabelFont = new System.Drawing.Font(RibbonWatchlist.Ⴗ(1162288565, 5, null), 10.25F, System.Drawing.FontStyle.Bold);
            this.welcomeOpenButtonB.WithOpen = false;
            this.welcomeOpenButtonB.Click += new System.EventHandler(this.CloseFormOnClick);
            // 
            // welcomeOpenButtonC
            // 
            this.welcomeOpenButtonC.BackColor = brameDor.Resources.UserControls.DataManager.Ⴗ('%', '}');
            this.layoutPanel.SetColumnSpan(this.welcomeOpenButtonC, 2);
            resources.ApplyResources(this.welcomeOpenButtonC, RibbonOpen.Ⴐ(0, 1269779129, null));
            this.welcomeOpenButtonC.Image = null;
            this.welcomeOpenButtonC.ImageSize = new System.Drawing.Size(128, 128);
            this.welcomeOpenButtonC.Name = RibbonOpen.Ⴐ(0, 1269779129, null);
            this.welcomeOpenButtonC.OpenLabelFont = new System.Drawing.Font(RibbonWatchlist.Ⴗ(1162288567, 7, null), 10.25F, System.Drawing.FontStyle.Bold);
            this.welcomeOpenButtonC.WithOpen = false;
            this.welcomeOpenButtonC.Click += new System.EventHandler(this.ResetStateOnClick);
            // 
            // welcomeOpenButtonD
            // 
            this.welcomeOpenButtonD.BackColor = brameDor.Resources.UserControls.DataManager.Ⴗ('\u0006', '^');
            this.layoutPanel.SetColumnSpan(this.welcomeOpenButtonD, 2);
            resources.ApplyResources(this.welcomeOpenButtonD, brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(8, null, 352864238, null));
            this.welcomeOpenButtonD.Image = null;
            this.welcomeOpenButtonD.ImageSize = new System.Drawing.Size(128, 128);
            this.welcomeOpenButtonD.Name = brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(4, null, 352864226, null);
            this.welcomeOpenButtonD.OpenLabelFont = new System.Drawing.Font(RibbonWatchlist.Ⴗ(1162288560, 0, null), 10.25F, System.Drawing.FontStyle.Bold);
            this.welcomeOpenButtonD.WithOpen = false;
            this.welcomeOpenButtonD.Click += new System.EventHandler(this.RefreshViewOnClick);
            // 
            // ResetLayoutButton
            // 
            this.brokerButtons.ResetLayoutButton.BackColor = brameDor.Resources.UserControls.DataManager.Ⴗ('Ǘ', 'Ə');
            this.layoutPanel.SetColumnSpan(this.brokerButtons.ResetLayoutButton, 2);
            resources.ApplyResources(this.brokerButtons.ResetLayoutButton, brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826574, 9L, 0));
            this.brokerButtons.ResetLayoutButton.Image = null;
            this.brokerButtons.ResetLayoutButton.ImageSize = new System.Drawing.Size(128, 128);
            this.brokerButtons.ResetLayoutButton.Name = brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826572, 3L, 2);
            this.brokerButtons.ResetLayoutButton.OpenLabelFont = new System.Drawing.Font(RibbonWatchlist.Ⴗ(1162288560, 0, null), 10.25F, System.Drawing.FontStyle.Bold);
            this.brokerButtons.ResetLayoutButton.WithOpen = false;
            this.brokerButtons.ResetLayoutButton.Click += new System.EventHandler(this.ResetLayoutOnClick);
            // 
            // saveButton
            // 
            this.saveButton.BackColor = System.Drawing.Color.White;
            this.layoutPanel.SetColumnSpan(this.saveButton, 2);
            resources.ApplyResources(this.saveButton, RibbonIcebergStrategyVolatilityCone.Ⴍ(4, 655006475, null, null));
            this.saveButton.Image = null;
            this.saveButton.ImageSize = new System.Drawing.Size(128, 128);
            this.saveButton.Name = RibbonIcebergStrategyVolatilityCone.Ⴍ(4, 655006475, null, null);
            this.saveButton.OpenLabelFont = new System.Drawing.Font(RibbonWatchlist.Ⴗ(1162288560, 0, null), 10.25F, System.Drawing.FontStyle.Bold);
            this.saveButton.WithOpen = false;
            this.saveButton.Click += new System.EventHandler(this.OnSaveClick);
            // 
            // refreshButton
            // 
            this.refreshButton.BackColor = System.Drawing.Color.White;
            this.layoutPanel.SetColumnSpan(this.refreshButton, 2);
            resources.ApplyResources(this.refreshButton, RibbonWatchlist.Ⴗ(1162288389, 8, null));
            this.refreshButton.Image = null;
            this.refreshButton.ImageSize = new System.Drawing.Size(128, 128);
            this.refreshButton.Name = RibbonWatchlist.Ⴗ(1162288393, 4, null);
            this.refreshButton.OpenLabelFont = new System.Drawing.Font(RibbonWatchlist.Ⴗ(1162288560, 0, null), 10.25F, System.Drawing.FontStyle.Bold);
            this.refreshButton.WithOpen = false;
            this.refreshButton.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // lockButton
            // 
            this.lockButton.BackColor = System.Drawing.Color.White;
            this.layoutPanel.SetColumnSpan(this.lockButton, 2);
            resources.ApplyResources(this.lockButton, brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(3, null, 352864232, null));
            this.lockButton.Image = null;
            this.lockButton.ImageSize = new System.Drawing.Size(128, 128);
            this.lockButton.Name = brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(3, null, 352864232, null);
            this.lockButton.OpenLabelFont = new System.Drawing.Font(RibbonWatchlist.Ⴗ(1162288566, 6, null), 10.25F, System.Drawing.FontStyle.Bold);
            this.lockButton.WithOpen = false;
            this.lockButton.Click += new System.EventHandler(this.OnLockClick);
            // 
            // SupportOpenButton
            // 
            this.brokerButtons.SupportOpenButton.BackColor = System.Drawing.Color.White;
            this.layoutPanel.SetColumnSpan(this.brokerButtons.SupportOpenButton, 2);
            resources.ApplyResources(this.brokerButtons.SupportOpenButton, RibbonIcebergStrategyVolatilityCone.Ⴍ(3, 655006467, null, null));
            this.brokerButtons.SupportOpenButton.Image = null;
            this.brokerButtons.SupportOpenButton.ImageSize = new System.Drawing.Size(128, 128);
            this.brokerButtons.SupportOpenButton.Name = RibbonIcebergStrategyVolatilityCone.Ⴍ(8, 655006472, null, null);
            this.brokerButtons.SupportOpenButton.OpenLabelFont = new System.Drawing.Font(RibbonWatchlist.Ⴗ(1162288563, 3, null), 10.25F, System.Drawing.FontStyle.Bold);
            this.brokerButtons.SupportOpenButton.WithOpen = false;
            this.brokerButtons.SupportOpenButton.Click += new System.EventHandler(this.OnSupportClick);
            // 
            // welcomeOpenButtonH
            // 
            this.welcomeOpenButtonH.BackColor = System.Drawing.Color.White;
            this.layoutPanel.SetColumnSpan(this.welcomeOpenButtonH, 2);
            resources.ApplyResources(this.welcomeOpenButtonH, brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826583, 7L, 7));
            this.welcomeOpenButtonH.Image = null;
            this.welcomeOpenButtonH.ImageSize = new System.Drawing.Size(128, 128);
            this.welcomeOpenButtonH.Name = brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826577, 12L, 1);
            this.welcomeOpenButtonH.OpenLabelFont = new System.Drawing.Font(RibbonWatchlist.Ⴗ(1162288567, 7, null), 10.25F, System.Drawing.FontStyle.Bold);
            this.welcomeOpenButtonH.WithOpen = false;
            this.welcomeOpenButtonH.Click += new System.EventHandler(this.OpenResourceLinkOnClick);
            // 
            // SettingsOpenButton
            // 
            this.brokerButtons.SettingsOpenButton.BackColor = System.Drawing.Color.White;
            this.layoutPanel.SetColumnSpan(this.brokerButtons.SettingsOpenButton, 2);
            resources.ApplyResources(this.brokerButtons.SettingsOpenButton, brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826576, 6L, 5));
            this.brokerButtons.SettingsOpenButton.Image = null;
            this.brokerButtons.SettingsOpenButton.ImageSize = new System.Drawing.Size(128, 128);
            this.brokerButtons.SettingsOpenButton.Name = brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826578, 5L, 7);
            this.brokerButtons.SettingsOpenButton.OpenLabelFont = new System.Drawing.Font(RibbonWatchlist.Ⴗ(1162288560, 0, null), 10.25F, System.Drawing.FontStyle.Bold);
            this.brokerButtons.SettingsOpenButton.WithOpen = false;
            this.brokerButtons.SettingsOpenButton.Click += new System.EventHandler(this.OnSettingsClick);
            // 
            // feedbackButton
            // 
            this.feedbackButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.feedbackButton, RibbonIcebergStrategyVolatilityCone.Ⴍ(8, 655006466, null, null));
            this.feedbackButton.Name = RibbonIcebergStrategyVolatilityCone.Ⴍ(4, 655006478, null, null);
            this.feedbackButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.feedbackButton.Click += new System.EventHandler(this.OnFeedbackClick);
            // 
            // ReleaseNotesButton
            // 
            this.brokerButtons.ReleaseNotesButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.brokerButtons.ReleaseNotesButton, RibbonOpen.Ⴐ(8, 1269779126, null));
            this.brokerButtons.ReleaseNotesButton.Name = RibbonOpen.Ⴐ(1, 1269779135, null);
            this.brokerButtons.ReleaseNotesButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.brokerButtons.ReleaseNotesButton.Click += new System.EventHandler(this.OnReleaseNotesClick);
            // 
            // LicenseOpenButton
            // 
            this.brokerButtons.LicenseOpenButton.BackColor = System.Drawing.Color.White;
            this.layoutPanel.SetColumnSpan(this.brokerButtons.LicenseOpenButton, 2);
            resources.ApplyResources(this.brokerButtons.LicenseOpenButton, RibbonWatchlist.Ⴗ(1162288442, 8, null));
            this.brokerButtons.LicenseOpenButton.Image = null;
            this.brokerButtons.LicenseOpenButton.ImageSize = new System.Drawing.Size(128, 128);
            this.brokerButtons.LicenseOpenButton.Name = RibbonWatchlist.Ⴗ(1162288437, 7, null);
            this.brokerButtons.LicenseOpenButton.OpenLabelFont = new System.Drawing.Font(RibbonWatchlist.Ⴗ(1162288562, 2, null), 10.25F, System.Drawing.FontStyle.Bold);
            this.brokerButtons.LicenseOpenButton.WithOpen = false;
            this.brokerButtons.LicenseOpenButton.Click += new System.EventHandler(this.OnLicenseClick);
            // 
            // WelcomeLinkButton
            // 
            this.brokerButtons.WelcomeLinkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.brokerButtons.WelcomeLinkButton, RibbonChartImages.Ⴈ(7, 'Ñ', 306867586));
            this.brokerButtons.WelcomeLinkButton.Name = RibbonChartImages.Ⴈ(5, 'Ï', 306867584);
            this.brokerButtons.WelcomeLinkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.brokerButtons.WelcomeLinkButton.Click += new System.EventHandler(this.OnWelcomeClick);
            // 
            // aboutButton
            // 
            this.aboutButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.aboutButton, SoundSettingsPanel.DecodeString(3, 683074513, 13L, '\u009F'));
            this.aboutButton.Name = SoundSettingsPanel.DecodeString(3, 683074513, 13L, '`');
            this.aboutButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.aboutButton.Click += new System.EventHandler(this.OnAboutClick);
            // 
            // WelcomeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.buttonPanel);
            resources.ApplyResources(this, RibbonWatchlist.Ⴗ(1162288573, 4, null));
            this.Name = RibbonIcebergStrategyVolatilityCone.Ⴍ(1, 655005775, null, null);
            this.brokerButtons.OptionsMenu.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
