namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        void InitializeRibbon2()
        {
            string app = System.AppDomain.CurrentDomain.BaseDirectory;

            // Tab
            DevComponents.DotNetBar.RibbonTabItem Common = new DevComponents.DotNetBar.RibbonTabItem();
            Common.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႰႰ();
            Common.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;

            DevComponents.DotNetBar.RibbonPanel CommonPanel = new DevComponents.DotNetBar.RibbonPanel();
            CommonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            Common.Panel = CommonPanel;

            CommandBar.ConnectionTab = Common;

            // Tools
            DevComponents.DotNetBar.RibbonBar Tools = new DevComponents.DotNetBar.RibbonBar();
            Tools.LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(31, 8, 182111310, null);
            Tools.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႰႰ();
            Tools.ItemSpacing = 4;

            // Quick calculator
            DevComponents.DotNetBar.ItemContainer Calculators = new DevComponents.DotNetBar.ItemContainer();
            Calculators.ItemSpacing = 4;

            DevComponents.DotNetBar.ButtonItem QuickCalculator = new DevComponents.DotNetBar.ButtonItem();
            QuickCalculator.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႭႰ();
            QuickCalculator.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            QuickCalculator.Click += new System.EventHandler(DelegateCache.Instance.OnQuickCalculatorClick);
            Calculators.SubItems.Add(QuickCalculator);
            Tools.Items.Add(Calculators);

            QuickCalculator.Image = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826341456, 8L),
                brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597940, null, 4)), true);
            QuickCalculator.HoverImage = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 5L),
                brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(2, 1596269667, 0)), true);

            // Startup sequence and help
            DevComponents.DotNetBar.ItemContainer HelpGroup = new DevComponents.DotNetBar.ItemContainer();
            HelpGroup.ItemSpacing = 4;

            DevComponents.DotNetBar.ButtonItem StartupSequence = new DevComponents.DotNetBar.ButtonItem();
            StartupSequence.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႼႠ();
            StartupSequence.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            DevComponents.DotNetBar.ButtonItem Help = new DevComponents.DotNetBar.ButtonItem();
            Help.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႼႰ();
            Help.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            StartupSequence.Click += new System.EventHandler(OnStartupSequenceClick);
            Help.Click += new System.EventHandler(DelegateCache.Instance.OnOpenHelpLinkClick);
            HelpGroup.SubItems.Add(StartupSequence);
            HelpGroup.SubItems.Add(Help);
            Tools.Items.Add(HelpGroup);

            StartupSequence.Image = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826341456, 4L),
                brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(31, 1, 182111156, null)), true);
            StartupSequence.HoverImage = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826341456, 3L),
                brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597894, null, 2)), true);
            Help.Image = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341461, 6L),
                brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(2, 1596269682, 6)), true);
            Help.HoverImage = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 4L),
                OrderConfirmationPanel.DecodeString(1955389840, 3, 5L, 4)), true);

            // Restore defaults and scanner setup
            DevComponents.DotNetBar.ItemContainer SetupGroup = new DevComponents.DotNetBar.ItemContainer();
            SetupGroup.ItemSpacing = 4;

            DevComponents.DotNetBar.ButtonItem RestoreDefaults = new DevComponents.DotNetBar.ButtonItem();
            RestoreDefaults.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႭႷ();
            RestoreDefaults.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            DevComponents.DotNetBar.ButtonItem ScannerSetup = new DevComponents.DotNetBar.ButtonItem();
            ScannerSetup.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႼႼ();
            ScannerSetup.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            RestoreDefaults.Click += new System.EventHandler(DelegateCache.Instance.OnRestoreDefaultsClick);
            ScannerSetup.Click += new System.EventHandler(OnScannerSetupClick);

            brameDor.Resources.UserControls.DataManager.ႠႳ<DevComponents.DotNetBar.BaseItem>(RestoreDefaults, false, 5, '>');
            brameDor.Resources.UserControls.DataManager.ႠႳ<DevComponents.DotNetBar.BaseItem>(ScannerSetup, false, 113, 'J');

            SetupGroup.SubItems.Add(RestoreDefaults);
            SetupGroup.SubItems.Add(ScannerSetup);
            Tools.Items.Add(SetupGroup);

            RestoreDefaults.Image = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826341456, 5L),
                brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(4, 1596269702, 10)), true);
            RestoreDefaults.HoverImage = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826341458, 5L),
                OrderConfirmationPanel.DecodeString(1955389829, 7, 2L, 23)), true);
            ScannerSetup.Image = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826341458, 0L),
                brameDor.Resources.Forms.frmMain_it.DecodeString(1083112888, 1, 6)), true);
            ScannerSetup.HoverImage = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 12L),
                brameDor.Resources.Forms.frmUIPreview.Ⴍ(0, null, 1354106469)), true);

            // Volatility calculator
            DevComponents.DotNetBar.ItemContainer VolatilityGroup = new DevComponents.DotNetBar.ItemContainer();
            VolatilityGroup.ItemSpacing = 4;

            DevComponents.DotNetBar.ButtonItem VolatilityCalculator = new DevComponents.DotNetBar.ButtonItem();
            VolatilityCalculator.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႼႤ();
            VolatilityCalculator.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            brameDor.Resources.Forms.frmUIPreview.ႭႳ<DevComponents.DotNetBar.BaseItem>(VolatilityCalculator,
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.Ⴓ((calneVo.UserPermissions)67, '®', 'Ç'), 123, 'e');

            VolatilityGroup.SubItems.Add(VolatilityCalculator);
            Tools.Items.Add(VolatilityGroup);

            VolatilityCalculator.Image = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 13L),
                brameDor.Resources.Forms.frmMain_it.DecodeString(1083112535, 15, 0)), true);
            VolatilityCalculator.HoverImage = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341461, 2L),
                brameDor.Resources.Forms.frmUIPreview.Ⴍ(5, null, 1354106406)), true);
            VolatilityCalculator.Click += new System.EventHandler(DelegateCache.Instance.OnVolatilityCalculatorClick2);

            // Expert generator, common dialog, filters and extensions
            DevComponents.DotNetBar.ItemContainer ExtensionsGroup = new DevComponents.DotNetBar.ItemContainer();
            ExtensionsGroup.ItemSpacing = 4;

            DevComponents.DotNetBar.ButtonItem ExpertGenerator = new DevComponents.DotNetBar.ButtonItem();
            ExpertGenerator.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႭႥ();
            ExpertGenerator.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            DevComponents.DotNetBar.ButtonItem CommonDialog = new DevComponents.DotNetBar.ButtonItem();
            CommonDialog.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႭႼ();
            CommonDialog.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            DevComponents.DotNetBar.ButtonItem SaveAllFilters = new DevComponents.DotNetBar.ButtonItem();
            SaveAllFilters.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႭႳ();
            SaveAllFilters.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            brameDor.Resources.UserControls.DataManager.ႠႳ<DevComponents.DotNetBar.BaseItem>(ExpertGenerator,
                brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴀ(914, 898), 136, '³');
            brameDor.Resources.UserControls.DataManager.ႠႳ<DevComponents.DotNetBar.BaseItem>(CommonDialog,
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.Ⴓ((calneVo.UserPermissions)82, 'ť', 'Č'), 668, 'ʧ');
            brameDor.Resources.UserControls.DataManager.ႠႳ<DevComponents.DotNetBar.BaseItem>(SaveAllFilters,
                VersionChecker.IsRevisionOdd() || brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.Ⴓ((calneVo.UserPermissions)82, 'ǌ', 'ƥ'), 690, 'ʉ');

            ExpertGenerator.Click += new System.EventHandler(DelegateCache.Instance.OnExpertGeneratorClick);
            CommonDialog.Click += new System.EventHandler(DelegateCache.Instance.OnShowCommonDialogClick);
            SaveAllFilters.Click += new System.EventHandler(DelegateCache.Instance.OnSaveAllFiltersClick);
            Tools.Items.Add(ExtensionsGroup);

            ExpertGenerator.Image = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 2L),
                brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597910, null, 7)), true);
            ExpertGenerator.HoverImage = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 1L),
                brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(5, 1596269715, 1)), true);
            CommonDialog.Image = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341461, 10L),
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826342291, 6L)), true);
            CommonDialog.HoverImage = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826341458, 3L),
                ResourceLookup.ႷႥ('¦', 144713136, null, 7)), true);
            SaveAllFilters.Image = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 1L),
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826342824, 15L)), true);
            SaveAllFilters.HoverImage = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 2L),
                ResourceLookup.ႷႥ('\u00A0', 144713861, null, 1)), true);

            ExtensionsGroup.SubItems.Add(ExpertGenerator);
            ExtensionsGroup.SubItems.Add(CommonDialog);

            DevComponents.DotNetBar.ButtonItem RunExtension = new DevComponents.DotNetBar.ButtonItem();
            RunExtension.Text = brameDor.Resources.Forms.frmMain_it.DecodeString(1083112680, 8, 5);
            RunExtension.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

            brameDor.Resources.UserControls.DataManager.ႠႳ<DevComponents.DotNetBar.BaseItem>(RunExtension,
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.Ⴓ((calneVo.UserPermissions)87, '%', 'L'), 790, '̭');

            RunExtension.Click += new System.EventHandler(DelegateCache.Instance.OnRunExtensionClick);
            RunExtension.Image = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 5L),
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826342292, 7L)), true);
            RunExtension.HoverImage = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 6L),
                ResourceLookup.ႷႥ('4', 144713140, null, 3)), true);

            ExtensionsGroup.SubItems.Add(RunExtension);
            ExtensionsGroup.SubItems.Add(SaveAllFilters);

            Common.Panel.Controls.Add(Tools);

            // Connection
            DevComponents.DotNetBar.RibbonBar Connection = new DevComponents.DotNetBar.RibbonBar();
            Connection.LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(13, 6, 182111296, null);
            Connection.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႭႤ();
            Connection.ItemSpacing = 4;

            CommandBar.ConnectionBar = Connection;
            Connection.Visible = calneVo.UserInfo.HasPermission((calneVo.UserPermissions)67) && calneVo.UserInfo.HasPermission((calneVo.UserPermissions)75);

            DevComponents.DotNetBar.ItemContainer ConnectionItems = new DevComponents.DotNetBar.ItemContainer();
            ConnectionItems.ItemSpacing = 4;
            Connection.Items.Add(ConnectionItems);

            CommandBar.ConnectionContainer = ConnectionItems;
            Common.Panel.Controls.Add(Connection);

            // Brokers
            DevComponents.DotNetBar.RibbonBar Brokers = new DevComponents.DotNetBar.RibbonBar();
            Brokers.LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(8, 4, 182111298, null);
            Brokers.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႣႼ();
            Brokers.ItemSpacing = 4;
            Brokers.Visible = calneVo.UserInfo.Admin;

            DevComponents.DotNetBar.ItemContainer BrokerItems = new DevComponents.DotNetBar.ItemContainer();
            BrokerItems.ItemSpacing = 4;
            Brokers.Items.Add(BrokerItems);

            DevComponents.DotNetBar.ButtonItem ConnectInteractiveBrokers = new DevComponents.DotNetBar.ButtonItem();
            ConnectInteractiveBrokers.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႭႭ();
            ConnectInteractiveBrokers.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            ConnectInteractiveBrokers.Enabled = false;
            BrokerItems.SubItems.Add(ConnectInteractiveBrokers);
            CommandBar.ConnectButton = ConnectInteractiveBrokers;

            ConnectInteractiveBrokers.Click += new System.EventHandler(DelegateCache.Instance.OnConnectInteractiveBrokersClick);
            ConnectInteractiveBrokers.Image = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 12L),
                brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(5, 9, 2046529152, 7)), true);
            ConnectInteractiveBrokers.HoverImage = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826341456, 10L),
                brameDor.Resources.Forms.frmMain_it.DecodeString(1083113427, 11, 5)), true);

            DevComponents.DotNetBar.ButtonItem ConnectSaxoBank = new DevComponents.DotNetBar.ButtonItem();
            ConnectSaxoBank.Text = OrderConfirmationPanel.DecodeString(1955389814, 5, 2L, 29);
            ConnectSaxoBank.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            ConnectSaxoBank.Enabled = false;
            BrokerItems.SubItems.Add(ConnectSaxoBank);
            CommandBar.DisconnectButton = ConnectSaxoBank;

            ConnectSaxoBank.Click += new System.EventHandler(DelegateCache.Instance.OnConnectSaxoBankClick);
            ConnectSaxoBank.Image = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 15L),
                brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(24, 4, 182110798, null)), true);
            ConnectSaxoBank.HoverImage = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 8L),
                brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45598571, null, 7)), true);

            Common.Panel.Controls.Add(Brokers);

            // Admin tools
            DevComponents.DotNetBar.RibbonBar AdminTools = new DevComponents.DotNetBar.RibbonBar();
            AdminTools.LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(7, 4, 182111298, null);
            AdminTools.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(4, 1596269752, 9);
            AdminTools.ItemSpacing = 4;
            AdminTools.Visible = calneVo.UserInfo.Admin;

            DevComponents.DotNetBar.ItemContainer AdminItems = new DevComponents.DotNetBar.ItemContainer();
            AdminItems.ItemSpacing = 4;
            AdminTools.Items.Add(AdminItems);

            DevComponents.DotNetBar.ButtonItem Charts = new DevComponents.DotNetBar.ButtonItem();
            Charts.Text = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(7, 2, 182109253, null);
            Charts.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            Charts.AutoExpandOnClick = true;
            AdminItems.SubItems.Add(Charts);

            DevComponents.DotNetBar.ButtonItem SingleAssetChart = new DevComponents.DotNetBar.ButtonItem();
            SingleAssetChart.Text = ResourceLookup.ႷႥ('b', 144714175, null, 2);
            SingleAssetChart.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;

            DevComponents.DotNetBar.ButtonItem MultiAssetChart = new DevComponents.DotNetBar.ButtonItem();
            MultiAssetChart.Text = FeedConnection.DecodeString(307719055, null, 5);
            MultiAssetChart.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;

            DevComponents.DotNetBar.ButtonItem DeferredStartup = new DevComponents.DotNetBar.ButtonItem();
            DeferredStartup.Text = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826342919, 15L);
            DeferredStartup.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            DeferredStartup.BeginGroup = true;

            Charts.SubItems.Add(SingleAssetChart);
            Charts.SubItems.Add(MultiAssetChart);
            Charts.SubItems.Add(DeferredStartup);

            SingleAssetChart.Click += new System.EventHandler(OnSingleAssetChartClick);
            MultiAssetChart.Click += new System.EventHandler(OnMultiAssetChartClick);
            DeferredStartup.Click += new System.EventHandler(OnDeferredStartupClick);

            DevComponents.DotNetBar.ButtonItem DeferredSetup = new DevComponents.DotNetBar.ButtonItem();
            DeferredSetup.Text = OrderConfirmationPanel.DecodeString(1955389790, 4, 7L, 4);
            DeferredSetup.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            AdminItems.SubItems.Add(DeferredSetup);

            DeferredSetup.Image = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 13L),
                brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(5, 6, 2046525968, 9)), true);
            DeferredSetup.HoverImage = global::System.Drawing.Image.FromFile(System.IO.Path.Combine(app,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 13L),
                brameDor.Resources.Forms.frmMain_it.DecodeString(1083112661, 15, 8)), true);
            DeferredSetup.Click += new System.EventHandler(OnDeferredSetupClick);

            if (calneVo.UserInfo.Admin)
            {
                DevComponents.DotNetBar.ItemContainer WorkspaceItems = new DevComponents.DotNetBar.ItemContainer();
                WorkspaceItems.ItemSpacing = 4;
                AdminTools.Items.Add(WorkspaceItems);

                DevComponents.DotNetBar.ButtonItem Workspace = new DevComponents.DotNetBar.ButtonItem();
                Workspace.Text = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826342975, 14L);
                Workspace.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

                WorkspaceItems.SubItems.Add(Workspace);
                Workspace.Click += new System.EventHandler(DelegateCache.Instance.OnLoadOrSaveWorkspaceClick);
            }

            Common.Panel.Controls.Add(AdminTools);
            ribbonControl.ႷႥ.Controls.Add(Common.Panel);
            ribbonControl.ႷႥ.Items.Add(Common);
        }
    }
}
