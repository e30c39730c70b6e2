using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace App.Ribbon
{
    internal sealed class WatchlistSettingsPanel : UserControl
    {
        private IContainer components;
        private beeUI.beeTableLayoutPanel mainLayout;
        private GroupPanel limitGroup;
        private beeUI.beeTableLayoutPanel limitLayout;
        private Label limitLabel;
        private Label settingsLabel;
        internal ComboBoxEx settingsCombo;
        internal IntegerInput limitInput;
        private GroupPanel highlightGroup;
        private beeUI.beeTableLayoutPanel highlightLayout;
        private Label highlightLabel;
        private CheckBoxX highlightCheck;
        private Label disableHighlightLabel;
        private CheckBoxX disableHighlightCheck;
        private Label highlightWarningLabel;
        private StyleManagerAmbient styleManagerAmbient;

        public WatchlistSettingsPanel()
        {
            InitializeComponent();
            brameDor.Resources.Forms.Common.Ⴄ<PanelControl>(limitGroup, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴃ(772, 811), 622, 'ɜ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴍ<Control>(limitGroup, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴃ(584, 615), 836, 889);
            brameDor.Resources.Forms.Common.Ⴄ<PanelControl>(highlightGroup, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴃ(320, 367), 180, '\u0086');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴍ<Control>(highlightGroup, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴃ(579, 620), 803, 798);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴍ<Control>(limitLayout, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴃ(482, 461), 281, 292);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴍ<Control>(highlightLayout, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴃ(813, 770), 333, 368);
            brameDor.Resources.Forms.Ribbon.RibbonStockScanner.Ⴗ<ComboBoxEx>(settingsCombo, 112, '2').Add(brameDor.Resources.Forms.FrmSettings.ႥႤႠ());
            brameDor.Resources.Forms.Ribbon.RibbonStockScanner.Ⴗ<ComboBoxEx>(settingsCombo, 518, 'Ʉ').Add(brameDor.Resources.Forms.FrmSettings.ႷႨ());
            brameDor.Forms.Subviews.CtlSettingsMessages.Ⴍ<ListControl>(settingsCombo, brameDor.Resources.UserControls.Sidebar.chartBacktest.Ⴐ('ω', 928), 'ƥ', 397);
            OnSettingsComboChanged(null, null);
            brameDor.Resources.Forms.Ribbon.RibbonTools.Ⴃ<IntegerInput>(limitInput, brameDor.Resources.UserControls.ctlWelcome.ႷႠ(298, 283), 844, '̆');
            brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴓ<CheckBoxX>(highlightCheck, brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႥ('ą', 326), 234, '÷');
            disableHighlightCheck.Checked = beeSettings.Watchlist.DisableHighlight;
            int luminance = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor);
            highlightWarningLabel.ForeColor = luminance > 127 ? Color.MidnightBlue : Color.Yellow;
            highlightWarningLabel.Visible = !disableHighlightCheck.Checked;
            settingsCombo.SelectedIndexChanged += OnSettingsComboChanged;
            disableHighlightCheck.CheckedChanged += OnDisableHighlightChanged;
            disableHighlightLabel.Visible = false;
            disableHighlightCheck.Visible = false;
            highlightWarningLabel.Visible = false;
        }

        private void OnSettingsComboChanged(object sender, EventArgs e)
        {
            if (brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴗ<ListControl>(settingsCombo, 'Ƈ', 492) < 0)
            {
                return;
            }
            if (brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴗ<ListControl>(settingsCombo, 'Ȗ', 637) != 0)
            {
                limitInput.Value = 100000;
            }
            else
            {
                brameDor.Resources.Forms.Ribbon.RibbonTools.Ⴃ<IntegerInput>(limitInput, 1, 148, 'Þ');
            }
            limitLabel.Text = settingsCombo.SelectedItem.ToString();
        }

        private void OnDisableHighlightChanged(object sender, EventArgs e)
        {
            highlightWarningLabel.Visible = !brameDor.Resources.Forms.frmDataLogin.Ⴄ<CheckBoxX>(disableHighlightCheck, 1017, 899);
        }

        public void SaveHighlightSetting()
        {
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴐ(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴗ<ListControl>(settingsCombo, '\u0383', 1000), '̮', 787);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴅ(brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.Ⴓ<IntegerInput>(limitInput, 630, 619), '9', '\r');
            brameDor.Forms.FrmNotifyFeatureTriggerLevels.ႤႳ(brameDor.Resources.Forms.frmDataLogin.Ⴄ<CheckBoxX>(highlightCheck, 466, 424), 368, 'Ş');
            beeSettings.Watchlist.DisableHighlight = disableHighlightCheck.Checked;
            dalmeRel.ctlWatchlist.SetHighlightSetting(!disableHighlightCheck.Checked);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WatchlistSettingsPanel));
            mainLayout = new beeUI.beeTableLayoutPanel();
            limitGroup = new GroupPanel();
            limitLayout = new beeUI.beeTableLayoutPanel();
            limitLabel = new Label();
            settingsLabel = new Label();
            settingsCombo = new ComboBoxEx();
            limitInput = new IntegerInput();
            highlightGroup = new GroupPanel();
            highlightLayout = new beeUI.beeTableLayoutPanel();
            highlightLabel = new Label();
            highlightCheck = new CheckBoxX();
            disableHighlightLabel = new Label();
            disableHighlightCheck = new CheckBoxX();
            highlightWarningLabel = new Label();
            styleManagerAmbient = new StyleManagerAmbient(components);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴈ<Control>(mainLayout, 9, 17);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴈ<Control>(limitGroup, 568, 544);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴈ<Control>(limitLayout, 475, 451);
            ((ISupportInitialize)limitInput).BeginInit();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴈ<Control>(highlightGroup, 612, 636);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴈ<Control>(highlightLayout, 118, 110);
            brameDor.Resources.UserControls.Sidebar.chartBacktest.Ⴀ<Control>(this, '̬', 853);
            // 
            // mainLayout
            // 
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴍ<Control>(mainLayout, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴃ(343, 376), 354, 351);
            brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴐ<ComponentResourceManager, string, object>(resources, mainLayout, brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison), 2043845896, 3), 'ƚ', 448);
            brameDor.frmConnectDataFeed.ႥႠ<Control, TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴄ<TableLayoutPanel>(mainLayout, 'ώ', 'ϡ'), limitGroup, 1, 1, 795, 816);
            brameDor.frmConnectDataFeed.ႥႠ<Control, TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴄ<TableLayoutPanel>(mainLayout, '\u0095', 'º'), highlightGroup, 1, 3, 918, 957);
            brameDor.Resources.Forms.Common.Ⴅ<Control, string>(mainLayout, brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(brameDor.frmAccountsDetails), 2043845901, 6), 349, 282);
            // 
            // limitGroup
            // 
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴍ<Control>(limitGroup, brameDor.MainWindowWorkspace.Ⴓ(990, 'Ο'), 300, 273);
            brameDor.Resources.Forms.Common.Ⴄ<PanelControl>(limitGroup, brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴗ(429, 468), 408, 'ƪ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.Ⴈ<PanelControl>(limitGroup, eDotNetBarStyle.StyleManagerControlled, 30, '\u0007');
            ResourceLookup.ႥႳ<Control>(limitGroup, 88, 113).Add(limitLayout);
            brameDor.Resources.UserControls.Sidebar.chartStrategy.Ⴀ<GroupPanel>(limitGroup, Color.Empty, 135, 245);
            brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴐ<ComponentResourceManager, string, object>(resources, limitGroup, brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014575, null, 1, 11), '̬', 886);
            brameDor.Resources.Forms.Common.Ⴅ<Control, string>(limitGroup, brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014575, null, 1, 3), 714, 653);
            brameDor.DataManagerExt.Ⴗ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, '\u0086', '\u0094'), eColorSchemePart.PanelBackground2, 'Ǜ', 405);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴃ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, '\u0016', '\u0004'), 90, 813, 782);
            brameDor.MainWindowWorkspace.Ⴄ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, 'ĉ', 'ě'), eColorSchemePart.PanelBackground, 'q', 107);
            ResourceLookup.ႥႤ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, 'ͭ', 'Ϳ'), eStyleBorderType.Solid, 417, 404);
            brameDor.Resources.Forms.Ribbon.RibbonTPOImages.Ⴅ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, '\u0002', '\u0010'), 1, 'Ƞ', 540);
            StreamExtensions.SetBorderColorScheme<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, 'ȭ', 'ȿ'), eColorSchemePart.PanelBorder, 890, 804);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, '>', ',').BorderLeft = eStyleBorderType.Solid;
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴃ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, '$', '6'), 1, 276, 304);
            brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴄ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, 'ú', 'è'), eStyleBorderType.Solid, 917, 900);
            brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴀ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, 'ʢ', 'ʰ'), 1, 366, 292);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, 'ϑ', 'σ').BorderTop = eStyleBorderType.Solid;
            brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.Ⴗ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, 'î', 'ü'), 1, 20, '\n');
            brameDor.Resources.Forms.Ribbon.RibbonTPOImages.Ⴅ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, 'Ȃ', 'Ȑ'), 4, 'ƫ', 406);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.Ⴐ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, 'j', 'x'), eCornerType.Rounded, 840, '̢');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.Ⴃ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, '\u001E', '\u000C'), eStyleTextAlignment.Center, 'ˢ', 715);
            brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴀ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, 'ƅ', 'Ɨ'), eColorSchemePart.PanelText, 115, 104);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴃ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(limitGroup, 'Ý', 'Ï'), eStyleTextAlignment.Near, 878, '̱');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.Ⴐ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonChart_it.Ⴓ<PanelControl>(limitGroup, 329, 340), eCornerType.Square, 227, '\u0089');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.Ⴐ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonStockScanner.Ⴈ<PanelControl>(limitGroup, 82, '`'), eCornerType.Square, 44, 'F');
            // 
            // limitLayout
            // 
            brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴐ<ComponentResourceManager, string, object>(resources, limitLayout, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493963793, 5, '\u008B'), 'M', 23);
            brameDor.frmConnectDataFeed.ႥႠ<Control, TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴄ<TableLayoutPanel>(limitLayout, 'Á', 'î'), limitLabel, 0, 2, 518, 557);
            brameDor.frmConnectDataFeed.ႥႠ<Control, TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴄ<TableLayoutPanel>(limitLayout, 'Ȑ', 'ȿ'), settingsLabel, 0, 1, 773, 814);
            brameDor.frmConnectDataFeed.ႥႠ<Control, TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴄ<TableLayoutPanel>(limitLayout, 'ʲ', 'ʝ'), settingsCombo, 1, 1, 420, 399);
            brameDor.frmConnectDataFeed.ႥႠ<Control, TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴄ<TableLayoutPanel>(limitLayout, 'ȗ', 'ȸ'), limitInput, 1, 2, 948, 927);
            brameDor.Resources.Forms.Common.Ⴅ<Control, string>(limitLayout, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493963796, 0, 'R'), 1003, 940);
            // 
            // limitLabel
            // 
            brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴐ<ComponentResourceManager, string, object>(resources, limitLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(26, 0, 1871525314), 'ƈ', 466);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴍ<Control>(limitLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴃ(121, 86), 793, 804);
            brameDor.Resources.Forms.Common.Ⴅ<Control, string>(limitLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(28, 8, 1871525322), 195, 132);
            // 
            // settingsLabel
            // 
            brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴐ<ComponentResourceManager, string, object>(resources, settingsLabel, brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(brameDor.Resources.UserControls.Sidebar.chartSignal), 2043845916, 5), 'ɓ', 521);
            brameDor.Resources.Forms.Common.Ⴅ<Control, string>(settingsLabel, brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(brameDor.frmAbout), 2043845919, 6), 520, 591);
            // 
            // settingsCombo
            // 
            brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.Ⴀ<string, ListControl>(settingsCombo, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(3, 0, 1871525371), 'ʩ', '˸');
            brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴐ<ComponentResourceManager, string, object>(resources, settingsCombo, PowerSavingsPanel.DecodeString(25442857, 5, 10, 3), 'Ω', 1011);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴃ<ComboBox>(settingsCombo, DrawMode.OwnerDrawFixed, 'ð', 236);
            brameDor.Resources.Forms.Ribbon.RibbonTPO.Ⴗ<ComboBox>(settingsCombo, ComboBoxStyle.DropDownList, 1, 62);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴐ<ListControl>(settingsCombo, true, 352, 'Č');
            brameDor.Resources.Forms.Common.Ⴅ<Control, string>(settingsCombo, PowerSavingsPanel.DecodeString(25442858, 5, 8, 0), 883, 820);
            TitledNotifier.ApplyStyle<ComboBoxEx>(settingsCombo, eDotNetBarStyle.StyleManagerControlled, '\u0006', 'z');
            // 
            // limitInput
            // 
            brameDor.Resources.Forms.Ribbon.RibbonBroker.Ⴐ<string, ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴀ<VisualControlBase>(limitInput, '\u0011', 75), PowerSavingsPanel.DecodeString(25442856, 8, 14, 6), 'ǿ', 'ƃ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.Ⴐ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴀ<VisualControlBase>(limitInput, 'ŭ', 311), eCornerType.Square, 252, '\u0096');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.Ⴃ<InputButtonSettings>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႳႳ<NumericInputBase>(limitInput, 392, 401), eShortcut.F2, 581, 533);
            brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴐ<ComponentResourceManager, string, object>(resources, limitInput, brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014565, null, 6, 10), '˔', 654);
            brameDor.Resources.Forms.Ribbon.RibbonFile.Ⴄ<IntegerInput>(limitInput, 1, 'ɴ', 519);
            brameDor.Resources.Forms.Common.Ⴅ<Control, string>(limitInput, brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014567, null, 4, 1), 970, 909);
            brameDor.Resources.Forms.Ribbon.RibbonNew.Ⴄ<NumericInputBase>(limitInput, true, 506, 505);
            brameDor.Resources.Forms.Ribbon.RibbonTools.Ⴃ<IntegerInput>(limitInput, 1, 667, 'ˑ');
            // 
            // highlightGroup
            // 
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴍ<Control>(highlightGroup, brameDor.MainWindowWorkspace.Ⴓ(380, 'Ľ'), 383, 322);
            brameDor.Resources.Forms.Common.Ⴄ<PanelControl>(highlightGroup, brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴗ(380, 261), 954, 'Έ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.Ⴈ<PanelControl>(highlightGroup, eDotNetBarStyle.StyleManagerControlled, 689, 'ʨ');
            ResourceLookup.ႥႳ<Control>(highlightGroup, 478, 503).Add(highlightLayout);
            brameDor.Resources.UserControls.Sidebar.chartStrategy.Ⴀ<GroupPanel>(highlightGroup, Color.Empty, 509, 399);
            brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴐ<ComponentResourceManager, string, object>(resources, highlightGroup, brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(MainRibbonForm.BrokerRef), 2043845908, 3), 'ϔ', 910);
            brameDor.Resources.Forms.Common.Ⴅ<Control, string>(highlightGroup, brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(MainRibbonForm.IntervalItemState), 2043845905, 6), 943, 1000);
            brameDor.DataManagerExt.Ⴗ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(highlightGroup, 'Ͳ', '͠'), eColorSchemePart.PanelBackground2, 'Y', 23);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴃ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(highlightGroup, 'Ȧ', 'ȴ'), 90, 989, 1022);
            brameDor.MainWindowWorkspace.Ⴄ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(highlightGroup, 'q', 'c'), eColorSchemePart.PanelBackground, 'Ź', 355);
            ResourceLookup.ႥႤ<ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴄ<PanelControl>(highlightGroup, 'ɭ', 'ɿ'), eStyleBorderType.Solid, 204, 249);
            highlightGroup.Style.BorderBottomWidth = 1;
            highlightGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            highlightGroup.Style.BorderLeft = eStyleBorderType.Solid;
            highlightGroup.Style.BorderLeftWidth = 1;
            highlightGroup.Style.BorderRight = eStyleBorderType.Solid;
            highlightGroup.Style.BorderRightWidth = 1;
            highlightGroup.Style.BorderTop = eStyleBorderType.Solid;
            highlightGroup.Style.BorderTopWidth = 1;
            highlightGroup.Style.CornerDiameter = 4;
            highlightGroup.Style.CornerType = eCornerType.Rounded;
            highlightGroup.Style.TextAlignment = eStyleTextAlignment.Center;
            highlightGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            highlightGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
            highlightGroup.StyleMouseDown.CornerType = eCornerType.Square;
            highlightGroup.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // highlightLayout
            // 
            highlightLayout.BackColor = Color.Transparent;
            resources.ApplyResources(highlightLayout, brameDor.Resources.Forms.frmMain.Ⴍ('v', 869900041, 5));
            highlightLayout.Controls.Add(highlightLabel, 0, 1);
            highlightLayout.Controls.Add(highlightCheck, 1, 1);
            highlightLayout.Controls.Add(disableHighlightLabel, 0, 2);
            highlightLayout.Controls.Add(disableHighlightCheck, 1, 2);
            highlightLayout.Controls.Add(highlightWarningLabel, 2, 2);
            highlightLayout.Name = brameDor.Resources.Forms.frmMain.Ⴍ('§', 869900046, 2);
            // 
            // highlightLabel
            // 
            resources.ApplyResources(highlightLabel, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265561915, null, 1));
            highlightLabel.Name = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265561918, null, 4);
            // 
            // highlightCheck
            // 
            highlightCheck.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(highlightCheck, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(30, 2, 1871525217));
            highlightCheck.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(1, 7, 1871525220);
            highlightCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // disableHighlightLabel
            // 
            resources.ApplyResources(disableHighlightLabel, brameDor.Resources.Forms.frmMainImages.Ⴍ(4, 11, 323201185, 24));
            disableHighlightLabel.Name = brameDor.Resources.Forms.frmMainImages.Ⴍ(8, 1, 323201197, 30);
            // 
            // disableHighlightCheck
            // 
            disableHighlightCheck.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(disableHighlightCheck, brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014509, null, 2, 6));
            disableHighlightCheck.Name = brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014508, null, 3, 6);
            disableHighlightCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // highlightWarningLabel
            // 
            resources.ApplyResources(highlightWarningLabel, brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014505, null, 1, 5));
            styleManagerAmbient.SetEnableAmbientSettings(highlightWarningLabel, eAmbientSettings.BackgroundColor | eAmbientSettings.TextColor);
            highlightWarningLabel.Name = brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014509, null, 5, 8);
            // 
            // WatchlistSettingsPanel
            // 
            resources.ApplyResources(this, brameDor.Resources.Forms.frmMain.Ⴍ('\u00A0', 869900086, 0));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainLayout);
            Name = ResourceLookup.Ⴐ(10, typeof(MainRibbonForm.FirstRibbonState), 3, 1178898434);
            mainLayout.ResumeLayout(false);
            limitGroup.ResumeLayout(false);
            limitLayout.ResumeLayout(false);
            limitLayout.PerformLayout();
            ((ISupportInitialize)limitInput).EndInit();
            highlightGroup.ResumeLayout(false);
            highlightLayout.ResumeLayout(false);
            highlightLayout.PerformLayout();
            ResumeLayout(false);
        }

        internal sealed class TimerState
        {
            internal System.Runtime.InteropServices.HandleRef Handle;
            internal calneVo.ThreadSafeBool IsRunning;
            internal calneVo.ThreadSafeBool IsEnabled;
            internal int Interval;
            internal bool IsActive;
            internal int counter;
            internal int retries;
            internal System.Threading.Timer refreshTimer;
            internal System.Threading.Timer retryTimer;
            internal System.Threading.Timer heartbeatTimer;
            internal IContainer components;
        }
    }
}
