using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using ViewHelpers = IxroLio.GammaScalping.Views.CtlGammaScalpingView.ViewHelpers;

namespace 
    GammaScalping.Views
{
    internal sealed partial class FuturesPartControl :
        IxroLio.UI.AbstractPartControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FuturesPartControl));
            viewState.layoutPanel = new beeUI.beeTableLayoutPanel();
            titleLabel = new System.Windows.Forms.Label();
            titleLabel2 = new System.Windows.Forms.Label();
            intervalLabel2 = new System.Windows.Forms.Label();
            intervalInput = new DevComponents.Editors.IntegerInput();
            intervalLabel = new System.Windows.Forms.Label();
            multiplierLabel = new System.Windows.Forms.Label();
            limitLabel = new System.Windows.Forms.Label();
            viewState.infoLabel1 = new System.Windows.Forms.Label();
            viewState.infoLabel2 = new System.Windows.Forms.Label();
            notesLabel = new System.Windows.Forms.Label();
            viewState.infoLabel3 = new System.Windows.Forms.Label();
            gridLabel = new System.Windows.Forms.Label();
            statusLabel = new System.Windows.Forms.Label();
            viewState.infoLabel4 = new System.Windows.Forms.Label();
            symbolLabel = new System.Windows.Forms.Label();
            applyButton2 = new DevComponents.DotNetBar.ButtonX();
            viewState.selectionComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            detailLabel = new System.Windows.Forms.Label();
            viewState.infoLabel5 = new System.Windows.Forms.Label();
            viewState.infoLabel6 = new System.Windows.Forms.Label();
            levelComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            expiryLabel = new System.Windows.Forms.Label();
            strikeLabel = new System.Windows.Forms.Label();
            viewState.infoLabel7 = new System.Windows.Forms.Label();
            viewState.infoLabel8 = new System.Windows.Forms.Label();
            viewState.infoLabel9 = new System.Windows.Forms.Label();
            underlyingLabel = new System.Windows.Forms.Label();
            viewState.infoLabel10 = new System.Windows.Forms.Label();
            deltaLabel = new System.Windows.Forms.Label();
            viewState.infoLabel11 = new System.Windows.Forms.Label();
            viewState.headerLabel1 = new System.Windows.Forms.Label();
            viewState.infoLabel12 = new System.Windows.Forms.Label();
            gammaLabel = new System.Windows.Forms.Label();
            thetaLabel = new System.Windows.Forms.Label();
            viewState.headerLabel2 = new System.Windows.Forms.Label();
            viewState.grid = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            vegaLabel = new System.Windows.Forms.Label();
            hedgeLabel = new System.Windows.Forms.Label();
            alertSoundLabel = new System.Windows.Forms.Label();
            viewState.infoLabel13 = new System.Windows.Forms.Label();
            balanceLabel = new System.Windows.Forms.Label();
            viewState.buttonLayout = new beeUI.beeTableLayoutPanel();
            viewState.inputTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            resetButton = new DevComponents.DotNetBar.ButtonX();
            closeButton = new DevComponents.DotNetBar.ButtonX();
            applyButton = new DevComponents.DotNetBar.ButtonX();
            feeLabel = new System.Windows.Forms.Label();
            viewState.infoLabel14 = new System.Windows.Forms.Label();
            viewState.optionCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            marginLabel = new System.Windows.Forms.Label();
            alertSoundTextLabel = new System.Windows.Forms.Label();
            viewState.headerLabel3 = new System.Windows.Forms.Label();
            viewState.infoLabel15 = new System.Windows.Forms.Label();
            viewState.headerLabel4 = new System.Windows.Forms.Label();
            footerLabel = new System.Windows.Forms.Label();
            summaryLabel = new System.Windows.Forms.Label();
            viewState.styleManager = new DevComponents.DotNetBar.StyleManagerAmbient(components);
            toolTip = new System.Windows.Forms.ToolTip(components);
            refreshTimer = new System.Windows.Forms.Timer(components);
            viewState.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(intervalInput)).BeginInit();
            viewState.buttonLayout.SuspendLayout();
            SuspendLayout();
            // 
            // layoutPanel
            // 
            resources.ApplyResources(viewState.layoutPanel, ViewHelpers.Ⴄ(8, 12, null, 979671757));
            viewState.layoutPanel.Controls.Add(titleLabel, 0, 0);
            viewState.layoutPanel.Controls.Add(titleLabel2, 0, 1);
            viewState.layoutPanel.Controls.Add(intervalLabel2, 2, 1);
            viewState.layoutPanel.Controls.Add(intervalInput, 1, 1);
            viewState.layoutPanel.Controls.Add(intervalLabel, 0, 7);
            viewState.layoutPanel.Controls.Add(multiplierLabel, 0, 8);
            viewState.layoutPanel.Controls.Add(limitLabel, 0, 9);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel1, 0, 13);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel2, 0, 14);
            viewState.layoutPanel.Controls.Add(notesLabel, 2, 8);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel3, 2, 9);
            viewState.layoutPanel.Controls.Add(gridLabel, 2, 13);
            viewState.layoutPanel.Controls.Add(statusLabel, 3, 13);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel4, 2, 14);
            viewState.layoutPanel.Controls.Add(symbolLabel, 3, 14);
            viewState.layoutPanel.Controls.Add(applyButton2, 1, 5);
            viewState.layoutPanel.Controls.Add(viewState.selectionComboBox, 3, 1);
            viewState.layoutPanel.Controls.Add(detailLabel, 0, 10);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel5, 2, 10);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel6, 0, 2);
            viewState.layoutPanel.Controls.Add(levelComboBox, 1, 2);
            viewState.layoutPanel.Controls.Add(expiryLabel, 0, 15);
            viewState.layoutPanel.Controls.Add(strikeLabel, 2, 15);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel7, 3, 15);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel8, 2, 12);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel9, 3, 12);
            viewState.layoutPanel.Controls.Add(underlyingLabel, 0, 22);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel10, 0, 23);
            viewState.layoutPanel.Controls.Add(deltaLabel, 2, 21);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel11, 3, 21);
            viewState.layoutPanel.Controls.Add(viewState.headerLabel1, 0, 18);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel12, 0, 16);
            viewState.layoutPanel.Controls.Add(gammaLabel, 2, 16);
            viewState.layoutPanel.Controls.Add(thetaLabel, 3, 16);
            viewState.layoutPanel.Controls.Add(viewState.headerLabel2, 0, 25);
            viewState.layoutPanel.Controls.Add(viewState.grid, 0, 26);
            viewState.layoutPanel.Controls.Add(vegaLabel, 2, 22);
            viewState.layoutPanel.Controls.Add(hedgeLabel, 2, 23);
            viewState.layoutPanel.Controls.Add(alertSoundLabel, 3, 22);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel13, 3, 23);
            viewState.layoutPanel.Controls.Add(balanceLabel, 0, 3);
            viewState.layoutPanel.Controls.Add(viewState.buttonLayout, 1, 3);
            viewState.layoutPanel.Controls.Add(feeLabel, 1, 25);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel14, 0, 4);
            viewState.layoutPanel.Controls.Add(viewState.optionCheckBox, 1, 4);
            viewState.layoutPanel.Controls.Add(marginLabel, 0, 11);
            viewState.layoutPanel.Controls.Add(alertSoundTextLabel, 2, 11);
            viewState.layoutPanel.Controls.Add(viewState.headerLabel3, 0, 19);
            viewState.layoutPanel.Controls.Add(viewState.infoLabel15, 0, 20);
            viewState.layoutPanel.Controls.Add(viewState.headerLabel4, 2, 20);
            viewState.layoutPanel.Controls.Add(footerLabel, 0, 27);
            viewState.styleManager.SetEnableAmbientSettings(viewState.layoutPanel, DevComponents.DotNetBar.eAmbientSettings.All);
            viewState.layoutPanel.Name = ViewHelpers.Ⴄ(8, 3, null, 979671757);
            // 
            // titleLabel
            // 
            resources.ApplyResources(titleLabel, ViewHelpers.Ⴄ(8, 13, null, 979671754));
            viewState.layoutPanel.SetColumnSpan(titleLabel, 4);
            viewState.styleManager.SetEnableAmbientSettings(titleLabel, DevComponents.DotNetBar.eAmbientSettings.All);
            titleLabel.Name = ViewHelpers.Ⴄ(3, 14, null, 979671745);
            // 
            // titleLabel2
            // 
            resources.ApplyResources(titleLabel2, ViewHelpers.Ⴄ(8, 2, null, 979671751));
            titleLabel2.Name = ViewHelpers.Ⴄ(3, 10, null, 979671756);
            toolTip.SetToolTip(titleLabel2, resources.GetString(ViewHelpers.Ⴄ(4, 5, null, 979671760)));
            // 
            // intervalLabel2
            // 
            resources.ApplyResources(intervalLabel2, ViewHelpers.Ⴄ(8, 6, null, 979671761));
            intervalLabel2.Name = ViewHelpers.Ⴄ(2, 14, null, 979671771);
            toolTip.SetToolTip(intervalLabel2, resources.GetString(ViewHelpers.Ⴄ(4, 1, null, 979671586)));
            // 
            // intervalInput
            // 
            intervalInput.AllowEmptyState = false;
            intervalInput.BackgroundStyle.Class = ViewHelpers.Ⴄ(2, 15, null, 979671593);
            intervalInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            intervalInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(intervalInput, ViewHelpers.Ⴄ(7, 3, null, 979671562));
            intervalInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            intervalInput.MaxValue = 20;
            intervalInput.MinValue = 1;
            intervalInput.Name = ViewHelpers.Ⴄ(3, 1, null, 979671566);
            intervalInput.ShowUpDown = true;
            toolTip.SetToolTip(intervalInput, resources.GetString(ViewHelpers.Ⴄ(4, 0, null, 979671566)));
            intervalInput.Value = 1;
            // 
            // intervalLabel
            // 
            resources.ApplyResources(intervalLabel, ViewHelpers.Ⴄ(1, 9, null, 979671582));
            viewState.layoutPanel.SetColumnSpan(intervalLabel, 4);
            viewState.styleManager.SetEnableAmbientSettings(intervalLabel, DevComponents.DotNetBar.eAmbientSettings.All);
            intervalLabel.Name = ViewHelpers.Ⴄ(5, 1, null, 979671578);
            // 
            // multiplierLabel
            // 
            resources.ApplyResources(multiplierLabel, ViewHelpers.Ⴄ(8, 1, null, 979671660));
            viewState.layoutPanel.SetColumnSpan(multiplierLabel, 2);
            multiplierLabel.Name = ViewHelpers.Ⴄ(1, 11, null, 979671653);
            toolTip.SetToolTip(multiplierLabel, resources.GetString(ViewHelpers.Ⴄ(3, 7, null, 979671650)));
            // 
            // limitLabel
            // 
            resources.ApplyResources(limitLabel, ViewHelpers.Ⴄ(4, 0, null, 979671666));
            viewState.layoutPanel.SetColumnSpan(limitLabel, 2);
            limitLabel.Name = ViewHelpers.Ⴄ(1, 5, null, 979671671);
            toolTip.SetToolTip(limitLabel, resources.GetString(ViewHelpers.Ⴄ(0, 5, null, 979671667)));
            // 
            // infoLabel1
            // 
            resources.ApplyResources(viewState.infoLabel1, ViewHelpers.Ⴄ(6, 9, null, 979671622));
            viewState.layoutPanel.SetColumnSpan(viewState.infoLabel1, 2);
            viewState.infoLabel1.Name = ViewHelpers.Ⴄ(2, 11, null, 979671618);
            toolTip.SetToolTip(viewState.infoLabel1, resources.GetString(ViewHelpers.Ⴄ(0, 0, null, 979671629)));
            // 
            // infoLabel2
            // 
            resources.ApplyResources(viewState.infoLabel2, ViewHelpers.Ⴄ(4, 1, null, 979671638));
            viewState.layoutPanel.SetColumnSpan(viewState.infoLabel2, 2);
            viewState.infoLabel2.Name = ViewHelpers.Ⴄ(0, 13, null, 979671634);
            toolTip.SetToolTip(viewState.infoLabel2, resources.GetString(ViewHelpers.Ⴄ(8, 15, null, 979671639)));
            // 
            // notesLabel
            // 
            resources.ApplyResources(notesLabel, ViewHelpers.Ⴄ(8, 11, null, 979671972));
            viewState.layoutPanel.SetColumnSpan(notesLabel, 2);
            notesLabel.Name = ViewHelpers.Ⴄ(7, 12, null, 979671979);
            toolTip.SetToolTip(notesLabel, resources.GetString(ViewHelpers.Ⴄ(3, 5, null, 979671978)));
            // 
            // infoLabel3
            // 
            resources.ApplyResources(viewState.infoLabel3, ViewHelpers.Ⴄ(6, 4, null, 979671992));
            viewState.layoutPanel.SetColumnSpan(viewState.infoLabel3, 2);
            viewState.infoLabel3.Name = ViewHelpers.Ⴄ(5, 5, null, 979671995);
            toolTip.SetToolTip(viewState.infoLabel3, resources.GetString(ViewHelpers.Ⴄ(5, 5, null, 979671998)));
            // 
            // gridLabel
            // 
            resources.ApplyResources(gridLabel, ViewHelpers.Ⴄ(1, 2, null, 979671945));
            gridLabel.Name = ViewHelpers.Ⴄ(0, 11, null, 979671944);
            toolTip.SetToolTip(gridLabel, resources.GetString(ViewHelpers.Ⴄ(3, 7, null, 979671958)));
            // 
            // statusLabel
            // 
            resources.ApplyResources(statusLabel, ViewHelpers.Ⴄ(8, 14, null, 979671954));
            statusLabel.Name = ViewHelpers.Ⴄ(8, 8, null, 979671954);
            toolTip.SetToolTip(statusLabel, resources.GetString(ViewHelpers.Ⴄ(4, 13, null, 979672035)));
            // 
            // infoLabel4
            // 
            resources.ApplyResources(viewState.infoLabel4, ViewHelpers.Ⴄ(7, 11, null, 979672051));
            viewState.infoLabel4.Name = ViewHelpers.Ⴄ(8, 3, null, 979672060);
            toolTip.SetToolTip(viewState.infoLabel4, resources.GetString(ViewHelpers.Ⴄ(0, 7, null, 979672049)));
            // 
            // symbolLabel
            // 
            resources.ApplyResources(symbolLabel, ViewHelpers.Ⴄ(0, 2, null, 979672006));
            symbolLabel.Name = ViewHelpers.Ⴄ(1, 3, null, 979672007);
            toolTip.SetToolTip(symbolLabel, resources.GetString(ViewHelpers.Ⴄ(7, 10, null, 979672004)));
            // 
            // applyButton2
            // 
            applyButton2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            viewState.layoutPanel.SetColumnSpan(applyButton2, 2);
            resources.ApplyResources(applyButton2, ViewHelpers.Ⴄ(6, 10, null, 979672022));
            applyButton2.Name = ViewHelpers.Ⴄ(6, 13, null, 979672022);
            applyButton2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // selectionComboBox
            // 
            viewState.selectionComboBox.DisplayMember = ViewHelpers.Ⴄ(5, 12, null, 979672024);
            resources.ApplyResources(viewState.selectionComboBox, ViewHelpers.Ⴄ(7, 5, null, 979671843));
            viewState.selectionComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            viewState.selectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            viewState.selectionComboBox.FormattingEnabled = true;
            viewState.selectionComboBox.Name = ViewHelpers.Ⴄ(8, 14, null, 979671852);
            viewState.selectionComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            toolTip.SetToolTip(viewState.selectionComboBox, resources.GetString(ViewHelpers.Ⴄ(4, 14, null, 979671845)));
            // 
            // detailLabel
            // 
            resources.ApplyResources(detailLabel, ViewHelpers.Ⴄ(8, 12, null, 979671870));
            viewState.layoutPanel.SetColumnSpan(detailLabel, 2);
            detailLabel.Name = ViewHelpers.Ⴄ(6, 9, null, 979671856);
            toolTip.SetToolTip(detailLabel, resources.GetString(ViewHelpers.Ⴄ(7, 15, null, 979671860)));
            // 
            // infoLabel5
            // 
            resources.ApplyResources(viewState.infoLabel5, ViewHelpers.Ⴄ(0, 6, null, 979671808));
            viewState.layoutPanel.SetColumnSpan(viewState.infoLabel5, 2);
            viewState.infoLabel5.Name = ViewHelpers.Ⴄ(1, 15, null, 979671809);
            toolTip.SetToolTip(viewState.infoLabel5, resources.GetString(ViewHelpers.Ⴄ(8, 10, null, 979671813)));
            // 
            // infoLabel6
            // 
            resources.ApplyResources(viewState.infoLabel6, ViewHelpers.Ⴄ(3, 7, null, 979671825));
            viewState.infoLabel6.Name = ViewHelpers.Ⴄ(2, 1, null, 979671824);
            toolTip.SetToolTip(viewState.infoLabel6, resources.GetString(ViewHelpers.Ⴄ(2, 7, null, 979671837)));
            // 
            // levelComboBox
            // 
            viewState.layoutPanel.SetColumnSpan(levelComboBox, 3);
            levelComboBox.DisplayMember = ViewHelpers.Ⴄ(1, 15, null, 979672028);
            resources.ApplyResources(levelComboBox, ViewHelpers.Ⴄ(3, 5, null, 979671919));
            levelComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            levelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            levelComboBox.FormattingEnabled = true;
            levelComboBox.Name = ViewHelpers.Ⴄ(0, 11, null, 979671916);
            levelComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            toolTip.SetToolTip(levelComboBox, resources.GetString(ViewHelpers.Ⴄ(7, 1, null, 979671918)));
            // 
            // expiryLabel
            // 
            resources.ApplyResources(expiryLabel, ViewHelpers.Ⴄ(2, 2, null, 979671932));
            viewState.layoutPanel.SetColumnSpan(expiryLabel, 2);
            expiryLabel.Name = ViewHelpers.Ⴄ(6, 2, null, 979671928);
            toolTip.SetToolTip(expiryLabel, resources.GetString(ViewHelpers.Ⴄ(8, 15, null, 979671923)));
            // 
            // strikeLabel
            // 
            resources.ApplyResources(strikeLabel, ViewHelpers.Ⴄ(1, 0, null, 979671881));
            strikeLabel.Name = ViewHelpers.Ⴄ(2, 3, null, 979671882);
            toolTip.SetToolTip(strikeLabel, resources.GetString(ViewHelpers.Ⴄ(6, 8, null, 979671891)));
            // 
            // infoLabel7
            // 
            resources.ApplyResources(viewState.infoLabel7, ViewHelpers.Ⴄ(2, 3, null, 979671896));
            viewState.infoLabel7.Name = ViewHelpers.Ⴄ(1, 6, null, 979671899);
            toolTip.SetToolTip(viewState.infoLabel7, resources.GetString(ViewHelpers.Ⴄ(4, 11, null, 979671203)));
            // 
            // infoLabel8
            // 
            resources.ApplyResources(viewState.infoLabel8, ViewHelpers.Ⴄ(6, 0, null, 979671218));
            viewState.infoLabel8.Name = ViewHelpers.Ⴄ(4, 2, null, 979671216);
            // 
            // infoLabel9
            // 
            resources.ApplyResources(viewState.infoLabel9, ViewHelpers.Ⴄ(4, 10, null, 979671221));
            viewState.infoLabel9.Name = ViewHelpers.Ⴄ(0, 6, null, 979671217);
            // 
            // underlyingLabel
            // 
            resources.ApplyResources(underlyingLabel, ViewHelpers.Ⴄ(6, 9, null, 979671224));
            viewState.layoutPanel.SetColumnSpan(underlyingLabel, 2);
            underlyingLabel.Name = ViewHelpers.Ⴄ(4, 9, null, 979671226);
            toolTip.SetToolTip(underlyingLabel, resources.GetString(ViewHelpers.Ⴄ(6, 15, null, 979671229)));
            // 
            // infoLabel10
            // 
            resources.ApplyResources(viewState.infoLabel10, ViewHelpers.Ⴄ(7, 11, null, 979671183));
            viewState.layoutPanel.SetColumnSpan(viewState.infoLabel10, 2);
            viewState.infoLabel10.Name = ViewHelpers.Ⴄ(6, 14, null, 979671182);
            toolTip.SetToolTip(viewState.infoLabel10, resources.GetString(ViewHelpers.Ⴄ(6, 15, null, 979671187)));
            // 
            // deltaLabel
            // 
            resources.ApplyResources(deltaLabel, ViewHelpers.Ⴄ(0, 0, null, 979671194));
            deltaLabel.Name = ViewHelpers.Ⴄ(4, 5, null, 979671198);
            // 
            // infoLabel11
            // 
            resources.ApplyResources(viewState.infoLabel11, ViewHelpers.Ⴄ(2, 0, null, 979671269));
            viewState.infoLabel11.Name = ViewHelpers.Ⴄ(3, 12, null, 979671268);
            // 
            // headerLabel1
            // 
            resources.ApplyResources(viewState.headerLabel1, ViewHelpers.Ⴄ(1, 14, null, 979671277));
            viewState.layoutPanel.SetColumnSpan(viewState.headerLabel1, 4);
            viewState.styleManager.SetEnableAmbientSettings(viewState.headerLabel1, DevComponents.DotNetBar.eAmbientSettings.All);
            viewState.headerLabel1.Name = ViewHelpers.Ⴄ(6, 15, null, 979671274);
            // 
            // infoLabel12
            // 
            resources.ApplyResources(viewState.infoLabel12, ViewHelpers.Ⴄ(7, 5, null, 979671278));
            viewState.layoutPanel.SetColumnSpan(viewState.infoLabel12, 2);
            viewState.infoLabel12.Name = ViewHelpers.Ⴄ(0, 12, null, 979671273);
            toolTip.SetToolTip(viewState.infoLabel12, resources.GetString(ViewHelpers.Ⴄ(6, 2, null, 979671280)));
            // 
            // gammaLabel
            // 
            resources.ApplyResources(gammaLabel, ViewHelpers.Ⴄ(5, 0, null, 979671294));
            gammaLabel.Name = ViewHelpers.Ⴄ(0, 7, null, 979671291);
            toolTip.SetToolTip(gammaLabel, resources.GetString(ViewHelpers.Ⴄ(1, 9, null, 979671233)));
            // 
            // thetaLabel
            // 
            resources.ApplyResources(thetaLabel, ViewHelpers.Ⴄ(4, 10, null, 979671249));
            thetaLabel.Name = ViewHelpers.Ⴄ(4, 11, null, 979671249);
            toolTip.SetToolTip(thetaLabel, resources.GetString(ViewHelpers.Ⴄ(6, 8, null, 979671252)));
            // 
            // headerLabel2
            // 
            resources.ApplyResources(viewState.headerLabel2, ViewHelpers.Ⴄ(4, 4, null, 979671075));
            viewState.styleManager.SetEnableAmbientSettings(viewState.headerLabel2, DevComponents.DotNetBar.eAmbientSettings.All);
            viewState.headerLabel2.Name = ViewHelpers.Ⴄ(6, 8, null, 979671073);
            // 
            // grid
            // 
            viewState.layoutPanel.SetColumnSpan(viewState.grid, 4);
            resources.ApplyResources(viewState.grid, ViewHelpers.Ⴄ(6, 10, null, 979671082));
            viewState.grid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            viewState.grid.Name = ViewHelpers.Ⴄ(5, 1, null, 979671081);
            // 
            // vegaLabel
            // 
            resources.ApplyResources(vegaLabel, ViewHelpers.Ⴄ(8, 8, null, 979671073));
            vegaLabel.Name = ViewHelpers.Ⴄ(2, 5, null, 979671083);
            toolTip.SetToolTip(vegaLabel, resources.GetString(ViewHelpers.Ⴄ(2, 13, null, 979671092)));
            // 
            // hedgeLabel
            // 
            resources.ApplyResources(hedgeLabel, ViewHelpers.Ⴄ(7, 9, null, 979671100));
            hedgeLabel.Name = ViewHelpers.Ⴄ(6, 7, null, 979671101);
            toolTip.SetToolTip(hedgeLabel, resources.GetString(ViewHelpers.Ⴄ(8, 0, null, 979671048)));
            // 
            // alertSoundLabel
            // 
            resources.ApplyResources(alertSoundLabel, ViewHelpers.Ⴄ(0, 8, null, 979671061));
            alertSoundLabel.Name = ViewHelpers.Ⴄ(2, 10, null, 979671063);
            toolTip.SetToolTip(alertSoundLabel, resources.GetString(ViewHelpers.Ⴄ(8, 8, null, 979671066)));
            // 
            // infoLabel13
            // 
            resources.ApplyResources(viewState.infoLabel13, ViewHelpers.Ⴄ(7, 14, null, 979671136));
            viewState.infoLabel13.Name = ViewHelpers.Ⴄ(7, 9, null, 979671136);
            toolTip.SetToolTip(viewState.infoLabel13, resources.GetString(ViewHelpers.Ⴄ(4, 10, null, 979671144)));
            // 
            // balanceLabel
            // 
            resources.ApplyResources(balanceLabel, ViewHelpers.Ⴄ(0, 10, null, 979671153));
            balanceLabel.Name = ViewHelpers.Ⴄ(3, 7, null, 979671154);
            toolTip.SetToolTip(balanceLabel, resources.GetString(ViewHelpers.Ⴄ(2, 4, null, 979671164)));
            // 
            // buttonLayout
            // 
            resources.ApplyResources(viewState.buttonLayout, ViewHelpers.Ⴄ(5, 5, null, 979671110));
            viewState.layoutPanel.SetColumnSpan(viewState.buttonLayout, 3);
            viewState.buttonLayout.Controls.Add(viewState.inputTextBox, 0, 0);
            viewState.buttonLayout.Controls.Add(resetButton, 1, 0);
            viewState.buttonLayout.Controls.Add(closeButton, 3, 0);
            viewState.buttonLayout.Controls.Add(applyButton, 2, 0);
            viewState.buttonLayout.Name = ViewHelpers.Ⴄ(1, 9, null, 979671106);
            // 
            // inputTextBox
            // 
            viewState.inputTextBox.Border.Class = ViewHelpers.Ⴄ(2, 1, null, 979671114);
            viewState.inputTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(viewState.inputTextBox, ViewHelpers.Ⴄ(6, 11, null, 979671134));
            viewState.inputTextBox.Name = ViewHelpers.Ⴄ(2, 5, null, 979671130);
            viewState.inputTextBox.PreventEnterBeep = true;
            toolTip.SetToolTip(viewState.inputTextBox, resources.GetString(ViewHelpers.Ⴄ(6, 15, null, 979671459)));
            // 
            // resetButton
            // 
            resetButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(resetButton, ViewHelpers.Ⴄ(7, 0, null, 979671469));
            resetButton.Name = ViewHelpers.Ⴄ(6, 10, null, 979671468);
            resetButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            toolTip.SetToolTip(resetButton, resources.GetString(ViewHelpers.Ⴄ(4, 0, null, 979671475)));
            // 
            // closeButton
            // 
            closeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(closeButton, ViewHelpers.Ⴄ(8, 1, null, 979671436));
            closeButton.Image = (System.Drawing.Image)resources.GetObject(ViewHelpers.Ⴄ(5, 2, null, 979671428));
            closeButton.Name = ViewHelpers.Ⴄ(7, 11, null, 979671427);
            closeButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            toolTip.SetToolTip(closeButton, resources.GetString(ViewHelpers.Ⴄ(2, 5, null, 979671446)));
            // 
            // applyButton
            // 
            applyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(applyButton, ViewHelpers.Ⴄ(8, 10, null, 979671441));
            applyButton.Image = (System.Drawing.Image)resources.GetObject(ViewHelpers.Ⴄ(2, 9, null, 979671524));
            applyButton.Name = ViewHelpers.Ⴄ(4, 5, null, 979671453);
            applyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            toolTip.SetToolTip(applyButton, resources.GetString(ViewHelpers.Ⴄ(2, 7, null, 979671531)));
            // 
            // feeLabel
            // 
            resources.ApplyResources(feeLabel, ViewHelpers.Ⴄ(7, 9, null, 979671545));
            viewState.layoutPanel.SetColumnSpan(feeLabel, 3);
            viewState.styleManager.SetEnableAmbientSettings(feeLabel, DevComponents.DotNetBar.eAmbientSettings.All);
            feeLabel.Name = ViewHelpers.Ⴄ(7, 7, null, 979671545);
            // 
            // infoLabel14
            // 
            resources.ApplyResources(viewState.infoLabel14, ViewHelpers.Ⴄ(2, 3, null, 979671545));
            viewState.infoLabel14.Name = ViewHelpers.Ⴄ(8, 2, null, 979671539);
            toolTip.SetToolTip(viewState.infoLabel14, resources.GetString(ViewHelpers.Ⴄ(2, 7, null, 979671490)));
            // 
            // optionCheckBox
            // 
            viewState.optionCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(viewState.optionCheckBox, ViewHelpers.Ⴄ(1, 13, null, 979671508));
            viewState.optionCheckBox.Name = ViewHelpers.Ⴄ(6, 7, null, 979671507);
            viewState.optionCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            toolTip.SetToolTip(viewState.optionCheckBox, resources.GetString(ViewHelpers.Ⴄ(7, 6, null, 979671509)));
            // 
            // marginLabel
            // 
            resources.ApplyResources(marginLabel, ViewHelpers.Ⴄ(1, 5, null, 979671334));
            viewState.layoutPanel.SetColumnSpan(marginLabel, 2);
            marginLabel.Name = ViewHelpers.Ⴄ(4, 2, null, 979671331);
            toolTip.SetToolTip(marginLabel, resources.GetString(ViewHelpers.Ⴄ(6, 6, null, 979671338)));
            // 
            // alertSoundTextLabel
            // 
            resources.ApplyResources(alertSoundTextLabel, ViewHelpers.Ⴄ(4, 7, null, 979671349));
            viewState.layoutPanel.SetColumnSpan(alertSoundTextLabel, 2);
            alertSoundTextLabel.Name = ViewHelpers.Ⴄ(2, 14, null, 979671347);
            toolTip.SetToolTip(alertSoundTextLabel, resources.GetString(ViewHelpers.Ⴄ(1, 1, null, 979671359)));
            // 
            // headerLabel3
            // 
            resources.ApplyResources(viewState.headerLabel3, ViewHelpers.Ⴄ(4, 10, null, 979671303));
            viewState.layoutPanel.SetColumnSpan(viewState.headerLabel3, 4);
            viewState.styleManager.SetEnableAmbientSettings(viewState.headerLabel3, DevComponents.DotNetBar.eAmbientSettings.All);
            viewState.headerLabel3.Name = ViewHelpers.Ⴄ(7, 6, null, 979671300);
            toolTip.SetToolTip(viewState.headerLabel3, resources.GetString(ViewHelpers.Ⴄ(5, 6, null, 979671309)));
            // 
            // infoLabel15
            // 
            resources.ApplyResources(viewState.infoLabel15, ViewHelpers.Ⴄ(1, 2, null, 979671324));
            viewState.layoutPanel.SetColumnSpan(viewState.infoLabel15, 2);
            viewState.infoLabel15.Name = ViewHelpers.Ⴄ(7, 15, null, 979671322);
            toolTip.SetToolTip(viewState.infoLabel15, resources.GetString(ViewHelpers.Ⴄ(6, 12, null, 979671324)));
            // 
            // headerLabel4
            // 
            viewState.layoutPanel.SetColumnSpan(viewState.headerLabel4, 2);
            resources.ApplyResources(viewState.headerLabel4, ViewHelpers.Ⴄ(1, 6, null, 979671406));
            viewState.styleManager.SetEnableAmbientSettings(viewState.headerLabel4, DevComponents.DotNetBar.eAmbientSettings.All);
            viewState.headerLabel4.Name = ViewHelpers.Ⴄ(8, 6, null, 979671399);
            toolTip.SetToolTip(viewState.headerLabel4, resources.GetString(ViewHelpers.Ⴄ(5, 6, null, 979671409)));
            // 
            // footerLabel
            // 
            resources.ApplyResources(footerLabel, ViewHelpers.Ⴄ(5, 7, null, 979671420));
            viewState.layoutPanel.SetColumnSpan(footerLabel, 4);
            viewState.styleManager.SetEnableAmbientSettings(footerLabel, DevComponents.DotNetBar.eAmbientSettings.All);
            footerLabel.Name = ViewHelpers.Ⴄ(7, 14, null, 979671422);
            // 
            // summaryLabel
            // 
            resources.ApplyResources(summaryLabel, ViewHelpers.Ⴄ(4, 2, null, 979671362));
            summaryLabel.Name = ViewHelpers.Ⴄ(7, 2, null, 979671361);
            // 
            // refreshTimer
            // 
            refreshTimer.Enabled = true;
            refreshTimer.Interval = 500;
            // 
            // FuturesPartControl
            // 
            resources.ApplyResources(this, ViewHelpers.Ⴄ(7, 6, null, 979671364));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(viewState.layoutPanel);
            Controls.Add(summaryLabel);
            Name = ViewHelpers.Ⴄ(1, 5, null, 979671370);
            viewState.layoutPanel.ResumeLayout(false);
            viewState.layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(intervalInput)).EndInit();
            viewState.buttonLayout.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
