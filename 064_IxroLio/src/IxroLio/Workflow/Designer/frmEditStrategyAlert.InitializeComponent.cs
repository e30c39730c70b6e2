/*
 * Builds the alert editor's controls inside nested layout panels, applies resources, wires change
 * handlers, and starts a 500 ms recalculation timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using AlertStrings = IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert;
using QuickAlertStrings = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts;

namespace IxroLio.Workflow.Designer
{
    public partial class frmEditStrategyAlert : MetroForm
    {
        /// <summary>
        /// Layout is suspended before setup and resumed at the end, so new controls belong between
        /// those calls.
        /// </summary>
        private void InitializeComponent()
        {
            this.alertOptions.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditStrategyAlert));
            this.alertOptions.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.alertOptions.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.alertOptions.saveButton = new DevComponents.DotNetBar.ButtonX();
            this.alertOptions.sourceGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.alertOptions.sourceLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.alertOptions.thresholdValueLabel = new System.Windows.Forms.Label();
            this.PrimaryMarketCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.SecurityCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.SourceCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.sourceLabel = new System.Windows.Forms.Label();
            this.operatorLabel = new System.Windows.Forms.Label();
            this.firstValueLabel = new System.Windows.Forms.Label();
            this.thresholdLabel = new System.Windows.Forms.Label();
            this.alertOptions.unitGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.alertOptions.unitLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.alertOptions.unitCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.rightUnitLabel = new System.Windows.Forms.Label();
            this.alertGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.alertOptions.alertLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.secondValueLabel = new System.Windows.Forms.Label();
            this.ExpiryCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.OptionCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.SourceTypeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.rightSourceLabel = new System.Windows.Forms.Label();
            this.rightKindLabel = new System.Windows.Forms.Label();
            this.rightOperandLabel = new System.Windows.Forms.Label();
            this.alertOptions.rightValueLabel = new System.Windows.Forms.Label();
            this.rightGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.mainLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.SendEmailCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.repeatCountInput = new DevComponents.Editors.IntegerInput();
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            this.browseButton = new DevComponents.DotNetBar.ButtonX();
            this.NameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.firstCaptionLabel = new System.Windows.Forms.Label();
            this.alertOptions.titleLabel = new System.Windows.Forms.Label();
            this.alertOptions.titleTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.alertOptions.popupCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.alertOptions.browseSoundButton = new DevComponents.DotNetBar.ButtonX();
            this.alertOptions.firstValueInput = new beeUI.beeDoubleInput();
            this.alertOptions.secondValueInput = new beeUI.beeDoubleInput();
            this.alertOptions.refreshTimer = new System.Windows.Forms.Timer(this.alertOptions.components);
            this.contentPanel = new DevComponents.DotNetBar.PanelEx();
            this.alertOptions.openSoundDialog = new System.Windows.Forms.OpenFileDialog();
            this.alertOptions.layoutPanel.SuspendLayout();
            this.alertOptions.sourceGroupPanel.SuspendLayout();
            this.alertOptions.sourceLayoutPanel.SuspendLayout();
            this.alertOptions.unitGroupPanel.SuspendLayout();
            this.alertOptions.unitLayoutPanel.SuspendLayout();
            this.alertGroupPanel.SuspendLayout();
            this.alertOptions.alertLayoutPanel.SuspendLayout();
            this.rightGroupPanel.SuspendLayout();
            this.mainLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repeatCountInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alertOptions.firstValueInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alertOptions.secondValueInput)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutPanel
            // 
            this.alertOptions.layoutPanel.BackColor = GetStatusColor(390, 503);
            resources.ApplyResources(this.alertOptions.layoutPanel, QuickAlertStrings.DecodeString(null, 465019363, 3));
            this.alertOptions.layoutPanel.Controls.Add(this.alertOptions.cancelButton, 4, 9);
            this.alertOptions.layoutPanel.Controls.Add(this.alertOptions.saveButton, 3, 9);
            this.alertOptions.layoutPanel.Controls.Add(this.alertOptions.sourceGroupPanel, 1, 1);
            this.alertOptions.layoutPanel.Controls.Add(this.alertOptions.unitGroupPanel, 1, 3);
            this.alertOptions.layoutPanel.Controls.Add(this.alertGroupPanel, 1, 5);
            this.alertOptions.layoutPanel.Controls.Add(this.rightGroupPanel, 1, 7);
            this.alertOptions.layoutPanel.Name = QuickAlertStrings.DecodeString(null, 465019362, 2);
            // 
            // cancelButton
            // 
            this.alertOptions.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.alertOptions.cancelButton, AlertStrings.DecodeString(null, 2, 1340963599));
            this.alertOptions.cancelButton.Name = AlertStrings.DecodeString(null, 8, 1340963589);
            this.alertOptions.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.alertOptions.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // saveButton
            // 
            this.alertOptions.saveButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.alertOptions.saveButton, QuickAlertStrings.DecodeString(null, 465020729, 0));
            this.alertOptions.saveButton.Name = QuickAlertStrings.DecodeString(null, 465020728, 1);
            this.alertOptions.saveButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.alertOptions.saveButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // sourceGroupPanel
            // 
            this.alertOptions.sourceGroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.alertOptions.layoutPanel.SetColumnSpan(this.alertOptions.sourceGroupPanel, 4);
            this.alertOptions.sourceGroupPanel.Controls.Add(this.alertOptions.sourceLayoutPanel);
            resources.ApplyResources(this.alertOptions.sourceGroupPanel, AlertStrings.DecodeString(null, 2, 1340963442));
            this.alertOptions.sourceGroupPanel.Name = AlertStrings.DecodeString(null, 1, 1340963441);
            // 
            // 
            // 
            this.alertOptions.sourceGroupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.alertOptions.sourceGroupPanel.Style.BackColorGradientAngle = 90;
            this.alertOptions.sourceGroupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.alertOptions.sourceGroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.alertOptions.sourceGroupPanel.Style.BorderBottomWidth = 1;
            this.alertOptions.sourceGroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.alertOptions.sourceGroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.alertOptions.sourceGroupPanel.Style.BorderLeftWidth = 1;
            this.alertOptions.sourceGroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.alertOptions.sourceGroupPanel.Style.BorderRightWidth = 1;
            this.alertOptions.sourceGroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.alertOptions.sourceGroupPanel.Style.BorderTopWidth = 1;
            this.alertOptions.sourceGroupPanel.Style.CornerDiameter = 4;
            this.alertOptions.sourceGroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.alertOptions.sourceGroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.alertOptions.sourceGroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.alertOptions.sourceGroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.alertOptions.sourceGroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.alertOptions.sourceGroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // sourceLayoutPanel
            // 
            resources.ApplyResources(this.alertOptions.sourceLayoutPanel, AlertStrings.DecodeString(null, 3, 1340963595));
            this.alertOptions.sourceLayoutPanel.Controls.Add(this.alertOptions.thresholdValueLabel, 1, 3);
            this.alertOptions.sourceLayoutPanel.Controls.Add(this.PrimaryMarketCombo, 1, 2);
            this.alertOptions.sourceLayoutPanel.Controls.Add(this.SecurityCombo, 1, 1);
            this.alertOptions.sourceLayoutPanel.Controls.Add(this.SourceCombo, 1, 0);
            this.alertOptions.sourceLayoutPanel.Controls.Add(this.sourceLabel, 0, 0);
            this.alertOptions.sourceLayoutPanel.Controls.Add(this.operatorLabel, 0, 1);
            this.alertOptions.sourceLayoutPanel.Controls.Add(this.firstValueLabel, 0, 2);
            this.alertOptions.sourceLayoutPanel.Controls.Add(this.thresholdLabel, 0, 3);
            this.alertOptions.sourceLayoutPanel.Name = AlertStrings.DecodeString(null, 2, 1340963594);
            // 
            // thresholdValueLabel
            // 
            resources.ApplyResources(this.alertOptions.thresholdValueLabel, AlertStrings.DecodeString(null, 8, 1340963375));
            this.alertOptions.thresholdValueLabel.Name = AlertStrings.DecodeString(null, 8, 1340963375);
            // 
            // PrimaryMarketCombo
            // 
            this.PrimaryMarketCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.PrimaryMarketCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.PrimaryMarketCombo.DisplayMember = AlertStrings.DecodeString(null, 6, 1340963005);
            resources.ApplyResources(this.PrimaryMarketCombo, QuickAlertStrings.DecodeString(null, 465020750, 5));
            this.PrimaryMarketCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.PrimaryMarketCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PrimaryMarketCombo.FormattingEnabled = true;
            this.PrimaryMarketCombo.Name = QuickAlertStrings.DecodeString(null, 465020744, 3);
            this.PrimaryMarketCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PrimaryMarketCombo.SelectedIndexChanged += new System.EventHandler(this.MarkChanged);
            this.PrimaryMarketCombo.SelectedIndexChanged += new System.EventHandler(this.OnQuantityChanged);
            // 
            // SecurityCombo
            // 
            this.SecurityCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.SecurityCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.SecurityCombo.DisplayMember = AlertStrings.DecodeString(null, 3, 1340963000);
            resources.ApplyResources(this.SecurityCombo, AlertStrings.DecodeString(null, 0, 1340963639));
            this.SecurityCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SecurityCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SecurityCombo.FormattingEnabled = true;
            this.SecurityCombo.Name = AlertStrings.DecodeString(null, 3, 1340963636);
            this.SecurityCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SecurityCombo.SelectedIndexChanged += new System.EventHandler(this.OnUnderlyingChanged);
            this.SecurityCombo.SelectedIndexChanged += new System.EventHandler(this.ValidateOptionCombo);
            // 
            // SourceCombo
            // 
            this.SourceCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.SourceCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.SourceCombo.DisplayMember = AlertStrings.DecodeString(null, 4, 1340963007);
            resources.ApplyResources(this.SourceCombo, QuickAlertStrings.DecodeString(null, 465020666, 0));
            this.SourceCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SourceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SourceCombo.FormattingEnabled = true;
            this.SourceCombo.Name = QuickAlertStrings.DecodeString(null, 465020668, 6);
            this.SourceCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SourceCombo.SelectedIndexChanged += new System.EventHandler(this.OnFirstSourceChanged);
            this.SourceCombo.SelectedIndexChanged += new System.EventHandler(this.FocusFirstOperand);
            // 
            // sourceLabel
            // 
            resources.ApplyResources(this.sourceLabel, QuickAlertStrings.DecodeString(null, 465020585, 4));
            this.sourceLabel.Name = QuickAlertStrings.DecodeString(null, 465020591, 2);
            // 
            // operatorLabel
            // 
            resources.ApplyResources(this.operatorLabel, QuickAlertStrings.DecodeString(null, 465020618, 1));
            this.operatorLabel.Name = QuickAlertStrings.DecodeString(null, 465020619, 0);
            // 
            // firstValueLabel
            // 
            resources.ApplyResources(this.firstValueLabel, QuickAlertStrings.DecodeString(null, 465020582, 5));
            this.firstValueLabel.Name = QuickAlertStrings.DecodeString(null, 465020578, 1);
            // 
            // thresholdLabel
            // 
            resources.ApplyResources(this.thresholdLabel, QuickAlertStrings.DecodeString(null, 465020613, 3));
            this.thresholdLabel.Name = QuickAlertStrings.DecodeString(null, 465020611, 5);
            // 
            // unitGroupPanel
            // 
            this.alertOptions.unitGroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.alertOptions.layoutPanel.SetColumnSpan(this.alertOptions.unitGroupPanel, 4);
            this.alertOptions.unitGroupPanel.Controls.Add(this.alertOptions.unitLayoutPanel);
            resources.ApplyResources(this.alertOptions.unitGroupPanel, QuickAlertStrings.DecodeString(null, 465020756, 8));
            this.alertOptions.unitGroupPanel.Name = QuickAlertStrings.DecodeString(null, 465020764, 0);
            // 
            // 
            // 
            this.alertOptions.unitGroupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.alertOptions.unitGroupPanel.Style.BackColorGradientAngle = 90;
            this.alertOptions.unitGroupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.alertOptions.unitGroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.alertOptions.unitGroupPanel.Style.BorderBottomWidth = 1;
            this.alertOptions.unitGroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.alertOptions.unitGroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.alertOptions.unitGroupPanel.Style.BorderLeftWidth = 1;
            this.alertOptions.unitGroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.alertOptions.unitGroupPanel.Style.BorderRightWidth = 1;
            this.alertOptions.unitGroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.alertOptions.unitGroupPanel.Style.BorderTopWidth = 1;
            this.alertOptions.unitGroupPanel.Style.CornerDiameter = 4;
            this.alertOptions.unitGroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.alertOptions.unitGroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.alertOptions.unitGroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.alertOptions.unitGroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.alertOptions.unitGroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.alertOptions.unitGroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // unitLayoutPanel
            // 
            resources.ApplyResources(this.alertOptions.unitLayoutPanel, QuickAlertStrings.DecodeString(null, 465020658, 7));
            this.alertOptions.unitLayoutPanel.Controls.Add(this.alertOptions.unitCombo, 1, 0);
            this.alertOptions.unitLayoutPanel.Controls.Add(this.rightUnitLabel, 0, 0);
            this.alertOptions.unitLayoutPanel.Name = QuickAlertStrings.DecodeString(null, 465020658, 7);
            // 
            // unitCombo
            // 
            this.alertOptions.unitCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.alertOptions.unitCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.alertOptions.unitCombo.DisplayMember = AlertStrings.DecodeString(null, 4, 1340963007);
            resources.ApplyResources(this.alertOptions.unitCombo, QuickAlertStrings.DecodeString(null, 465020571, 6));
            this.alertOptions.unitCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.alertOptions.unitCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.alertOptions.unitCombo.FormattingEnabled = true;
            this.alertOptions.unitCombo.Name = QuickAlertStrings.DecodeString(null, 465020572, 1);
            this.alertOptions.unitCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.alertOptions.unitCombo.SelectedIndexChanged += new System.EventHandler(this.MarkChanged);
            this.alertOptions.unitCombo.SelectedIndexChanged += new System.EventHandler(this.OnExpiryChanged);
            // 
            // rightUnitLabel
            // 
            resources.ApplyResources(this.rightUnitLabel, QuickAlertStrings.DecodeString(null, 465020596, 0));
            this.rightUnitLabel.Name = QuickAlertStrings.DecodeString(null, 465020595, 7);
            // 
            // alertGroupPanel
            // 
            this.alertGroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.alertOptions.layoutPanel.SetColumnSpan(this.alertGroupPanel, 4);
            this.alertGroupPanel.Controls.Add(this.alertOptions.alertLayoutPanel);
            resources.ApplyResources(this.alertGroupPanel, AlertStrings.DecodeString(null, 6, 1340963449));
            this.alertGroupPanel.Name = AlertStrings.DecodeString(null, 5, 1340963450);
            // 
            // 
            // 
            this.alertGroupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.alertGroupPanel.Style.BackColorGradientAngle = 90;
            this.alertGroupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.alertGroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.alertGroupPanel.Style.BorderBottomWidth = 1;
            this.alertGroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.alertGroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.alertGroupPanel.Style.BorderLeftWidth = 1;
            this.alertGroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.alertGroupPanel.Style.BorderRightWidth = 1;
            this.alertGroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.alertGroupPanel.Style.BorderTopWidth = 1;
            this.alertGroupPanel.Style.CornerDiameter = 4;
            this.alertGroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.alertGroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.alertGroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.alertGroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.alertGroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.alertGroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // alertLayoutPanel
            // 
            resources.ApplyResources(this.alertOptions.alertLayoutPanel, AlertStrings.DecodeString(null, 8, 1340963433));
            this.alertOptions.alertLayoutPanel.Controls.Add(this.secondValueLabel, 1, 3);
            this.alertOptions.alertLayoutPanel.Controls.Add(this.ExpiryCombo, 1, 2);
            this.alertOptions.alertLayoutPanel.Controls.Add(this.OptionCombo, 1, 1);
            this.alertOptions.alertLayoutPanel.Controls.Add(this.SourceTypeCombo, 1, 0);
            this.alertOptions.alertLayoutPanel.Controls.Add(this.rightSourceLabel, 0, 0);
            this.alertOptions.alertLayoutPanel.Controls.Add(this.rightKindLabel, 0, 1);
            this.alertOptions.alertLayoutPanel.Controls.Add(this.rightOperandLabel, 0, 2);
            this.alertOptions.alertLayoutPanel.Controls.Add(this.alertOptions.rightValueLabel, 0, 3);
            this.alertOptions.alertLayoutPanel.Name = AlertStrings.DecodeString(null, 0, 1340963425);
            // 
            // secondValueLabel
            // 
            resources.ApplyResources(this.secondValueLabel, AlertStrings.DecodeString(null, 7, 1340963436));
            this.secondValueLabel.Name = AlertStrings.DecodeString(null, 1, 1340963434);
            // 
            // ExpiryCombo
            // 
            this.ExpiryCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.ExpiryCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ExpiryCombo.DisplayMember = AlertStrings.DecodeString(null, 4, 1340963007);
            resources.ApplyResources(this.ExpiryCombo, QuickAlertStrings.DecodeString(null, 465020661, 5));
            this.ExpiryCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ExpiryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ExpiryCombo.FormattingEnabled = true;
            this.ExpiryCombo.Name = QuickAlertStrings.DecodeString(null, 465020659, 3);
            this.ExpiryCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ExpiryCombo.SelectedIndexChanged += new System.EventHandler(this.MarkChanged);
            this.ExpiryCombo.SelectedIndexChanged += new System.EventHandler(this.OnStrategyChanged);
            // 
            // OptionCombo
            // 
            this.OptionCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.OptionCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.OptionCombo.DisplayMember = AlertStrings.DecodeString(null, 6, 1340963005);
            resources.ApplyResources(this.OptionCombo, QuickAlertStrings.DecodeString(null, 465020589, 5));
            this.OptionCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.OptionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OptionCombo.FormattingEnabled = true;
            this.OptionCombo.Name = QuickAlertStrings.DecodeString(null, 465020587, 3);
            this.OptionCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.OptionCombo.SelectedIndexChanged += new System.EventHandler(this.OnSecuritySelected);
            this.OptionCombo.SelectedIndexChanged += new System.EventHandler(this.ValidateStrategyCombo);
            // 
            // SourceTypeCombo
            // 
            this.SourceTypeCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.SourceTypeCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.SourceTypeCombo.DisplayMember = AlertStrings.DecodeString(null, 1, 1340963002);
            resources.ApplyResources(this.SourceTypeCombo, QuickAlertStrings.DecodeString(null, 465020666, 5));
            this.SourceTypeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SourceTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SourceTypeCombo.FormattingEnabled = true;
            this.SourceTypeCombo.Name = QuickAlertStrings.DecodeString(null, 465020667, 4);
            this.SourceTypeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SourceTypeCombo.SelectedIndexChanged += new System.EventHandler(this.OnSecondSourceChanged);
            this.SourceTypeCombo.SelectedIndexChanged += new System.EventHandler(this.ValidateExpiryCombo);
            // 
            // rightSourceLabel
            // 
            resources.ApplyResources(this.rightSourceLabel, QuickAlertStrings.DecodeString(null, 465019379, 8));
            this.rightSourceLabel.Name = QuickAlertStrings.DecodeString(null, 465019390, 5);
            // 
            // rightKindLabel
            // 
            resources.ApplyResources(this.rightKindLabel, QuickAlertStrings.DecodeString(null, 465019377, 7));
            this.rightKindLabel.Name = QuickAlertStrings.DecodeString(null, 465019382, 0);
            // 
            // rightOperandLabel
            // 
            resources.ApplyResources(this.rightOperandLabel, QuickAlertStrings.DecodeString(null, 465020636, 0));
            this.rightOperandLabel.Name = QuickAlertStrings.DecodeString(null, 465020635, 7);
            // 
            // rightValueLabel
            // 
            resources.ApplyResources(this.alertOptions.rightValueLabel, AlertStrings.DecodeString(null, 4, 1340963718));
            this.alertOptions.rightValueLabel.Name = AlertStrings.DecodeString(null, 0, 1340963714);
            // 
            // rightGroupPanel
            // 
            this.rightGroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.alertOptions.layoutPanel.SetColumnSpan(this.rightGroupPanel, 4);
            this.rightGroupPanel.Controls.Add(this.mainLayoutPanel);
            resources.ApplyResources(this.rightGroupPanel, QuickAlertStrings.DecodeString(null, 465020757, 7));
            this.rightGroupPanel.Name = QuickAlertStrings.DecodeString(null, 465020758, 4);
            // 
            // 
            // 
            this.rightGroupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rightGroupPanel.Style.BackColorGradientAngle = 90;
            this.rightGroupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rightGroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rightGroupPanel.Style.BorderBottomWidth = 1;
            this.rightGroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rightGroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rightGroupPanel.Style.BorderLeftWidth = 1;
            this.rightGroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rightGroupPanel.Style.BorderRightWidth = 1;
            this.rightGroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rightGroupPanel.Style.BorderTopWidth = 1;
            this.rightGroupPanel.Style.CornerDiameter = 4;
            this.rightGroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rightGroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rightGroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rightGroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.rightGroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.rightGroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // mainLayoutPanel
            // 
            resources.ApplyResources(this.mainLayoutPanel, QuickAlertStrings.DecodeString(null, 465020630, 4));
            this.mainLayoutPanel.Controls.Add(this.SendEmailCheckBox, 1, 4);
            this.mainLayoutPanel.Controls.Add(this.StatusLabel, 0, 3);
            this.mainLayoutPanel.Controls.Add(this.repeatCountInput, 1, 3);
            this.mainLayoutPanel.Controls.Add(this.okButton, 4, 1);
            this.mainLayoutPanel.Controls.Add(this.browseButton, 3, 1);
            this.mainLayoutPanel.Controls.Add(this.NameTextBox, 1, 1);
            this.mainLayoutPanel.Controls.Add(this.firstCaptionLabel, 0, 1);
            this.mainLayoutPanel.Controls.Add(this.alertOptions.titleLabel, 0, 0);
            this.mainLayoutPanel.Controls.Add(this.alertOptions.titleTextBox, 1, 0);
            this.mainLayoutPanel.Controls.Add(this.alertOptions.popupCheckBox, 1, 2);
            this.mainLayoutPanel.Controls.Add(this.alertOptions.browseSoundButton, 2, 1);
            this.mainLayoutPanel.Name = QuickAlertStrings.DecodeString(null, 465020624, 2);
            // 
            // SendEmailCheckBox
            // 
            // 
            // 
            // 
            this.SendEmailCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainLayoutPanel.SetColumnSpan(this.SendEmailCheckBox, 4);
            resources.ApplyResources(this.SendEmailCheckBox, AlertStrings.DecodeString(null, 0, 1340963270));
            this.SendEmailCheckBox.Name = AlertStrings.DecodeString(null, 0, 1340963270);
            this.SendEmailCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SendEmailCheckBox.CheckedChanged += new System.EventHandler(this.EnableCheckChanged);
            // 
            // StatusLabel
            // 
            resources.ApplyResources(this.StatusLabel, AlertStrings.DecodeString(null, 2, 1340963236));
            this.StatusLabel.Name = AlertStrings.DecodeString(null, 8, 1340963246);
            // 
            // repeatCountInput
            // 
            // 
            // 
            // 
            this.repeatCountInput.BackgroundStyle.Class = AlertStrings.DecodeString(null, 1, 1340963553);
            this.repeatCountInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.repeatCountInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.mainLayoutPanel.SetColumnSpan(this.repeatCountInput, 4);
            resources.ApplyResources(this.repeatCountInput, AlertStrings.DecodeString(null, 3, 1340963200));
            this.repeatCountInput.MinValue = 1;
            this.repeatCountInput.Name = AlertStrings.DecodeString(null, 2, 1340963201);
            this.repeatCountInput.ShowUpDown = true;
            this.repeatCountInput.Value = 1;
            this.repeatCountInput.ValueChanged += new System.EventHandler(this.MarkChanged);
            // 
            // okButton
            // 
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.okButton, QuickAlertStrings.DecodeString(null, 465019383, 6));
            this.okButton.Image = ((System.Drawing.Image)(resources.GetObject(AlertStrings.DecodeString(null, 8, 1340963642))));
            this.okButton.Name = QuickAlertStrings.DecodeString(null, 465019377, 0);
            this.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.okButton.Click += new System.EventHandler(this.PlaySoundPreview);
            // 
            // browseButton
            // 
            this.browseButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.browseButton, QuickAlertStrings.DecodeString(null, 465019338, 6));
            this.browseButton.Image = ((System.Drawing.Image)(resources.GetObject(AlertStrings.DecodeString(null, 6, 1340963617))));
            this.browseButton.Name = QuickAlertStrings.DecodeString(null, 465019341, 1);
            this.browseButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.browseButton.Click += new System.EventHandler(this.OnNameChanged);
            // 
            // NameTextBox
            // 
            // 
            // 
            // 
            this.NameTextBox.Border.Class = QuickAlertStrings.DecodeString(null, 465020776, 6);
            this.NameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.NameTextBox, QuickAlertStrings.DecodeString(null, 465020059, 3));
            this.NameTextBox.Name = QuickAlertStrings.DecodeString(null, 465020058, 2);
            this.NameTextBox.PreventEnterBeep = true;
            this.NameTextBox.TextChanged += new System.EventHandler(this.MarkChanged);
            // 
            // firstCaptionLabel
            // 
            resources.ApplyResources(this.firstCaptionLabel, QuickAlertStrings.DecodeString(null, 465019994, 4));
            this.firstCaptionLabel.Name = QuickAlertStrings.DecodeString(null, 465019992, 6);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.alertOptions.titleLabel, QuickAlertStrings.DecodeString(null, 465020074, 2));
            this.alertOptions.titleLabel.Name = QuickAlertStrings.DecodeString(null, 465020079, 7);
            // 
            // titleTextBox
            // 
            // 
            // 
            // 
            this.alertOptions.titleTextBox.Border.Class = QuickAlertStrings.DecodeString(null, 465020781, 3);
            this.alertOptions.titleTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainLayoutPanel.SetColumnSpan(this.alertOptions.titleTextBox, 4);
            resources.ApplyResources(this.alertOptions.titleTextBox, AlertStrings.DecodeString(null, 3, 1340963256));
            this.alertOptions.titleTextBox.Name = AlertStrings.DecodeString(null, 7, 1340963260);
            this.alertOptions.titleTextBox.PreventEnterBeep = true;
            this.alertOptions.titleTextBox.TextChanged += new System.EventHandler(this.MarkChanged);
            // 
            // popupCheckBox
            // 
            // 
            // 
            // 
            this.alertOptions.popupCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainLayoutPanel.SetColumnSpan(this.alertOptions.popupCheckBox, 4);
            resources.ApplyResources(this.alertOptions.popupCheckBox, QuickAlertStrings.DecodeString(null, 465020752, 7));
            this.alertOptions.popupCheckBox.Name = QuickAlertStrings.DecodeString(null, 465020752, 7);
            this.alertOptions.popupCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // browseSoundButton
            // 
            this.alertOptions.browseSoundButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.alertOptions.browseSoundButton, QuickAlertStrings.DecodeString(null, 465020706, 1));
            this.alertOptions.browseSoundButton.Name = QuickAlertStrings.DecodeString(null, 465020715, 8);
            this.alertOptions.browseSoundButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.alertOptions.browseSoundButton.Click += new System.EventHandler(this.BrowseSoundFile);
            // 
            // firstValueInput
            // 
            this.alertOptions.firstValueInput.AutoSetDisplayFormat = true;
            this.alertOptions.firstValueInput.AutoSetIncrement = false;
            // 
            // 
            // 
            this.alertOptions.firstValueInput.BackgroundStyle.Class = AlertStrings.DecodeString(null, 8, 1340963560);
            this.alertOptions.firstValueInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.alertOptions.firstValueInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.alertOptions.firstValueInput.DisplayFormat = QuickAlertStrings.DecodeString(null, 465020555, 1);
            this.alertOptions.firstValueInput.Increment = 1D;
            resources.ApplyResources(this.alertOptions.firstValueInput, AlertStrings.DecodeString(null, 5, 1340963201));
            this.alertOptions.firstValueInput.Name = AlertStrings.DecodeString(null, 0, 1340963204);
            this.alertOptions.firstValueInput.ShowUpDown = true;
            this.alertOptions.firstValueInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.MouseUp;
            this.alertOptions.firstValueInput.ValueChanged += new System.EventHandler(this.MarkChanged);
            // 
            // secondValueInput
            // 
            this.alertOptions.secondValueInput.AutoSetDisplayFormat = true;
            this.alertOptions.secondValueInput.AutoSetIncrement = false;
            // 
            // 
            // 
            this.alertOptions.secondValueInput.BackgroundStyle.Class = AlertStrings.DecodeString(null, 4, 1340963556);
            this.alertOptions.secondValueInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.alertOptions.secondValueInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.alertOptions.secondValueInput.DisplayFormat = QuickAlertStrings.DecodeString(null, 465020553, 3);
            this.alertOptions.secondValueInput.Increment = 1D;
            resources.ApplyResources(this.alertOptions.secondValueInput, AlertStrings.DecodeString(null, 7, 1340963292));
            this.alertOptions.secondValueInput.Name = AlertStrings.DecodeString(null, 4, 1340963295);
            this.alertOptions.secondValueInput.ShowUpDown = true;
            this.alertOptions.secondValueInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.MouseUp;
            this.alertOptions.secondValueInput.ValueChanged += new System.EventHandler(this.MarkChanged);
            // 
            // refreshTimer
            // 
            this.alertOptions.refreshTimer.Enabled = true;
            this.alertOptions.refreshTimer.Interval = 500;
            this.alertOptions.refreshTimer.Tick += new System.EventHandler(this.RecalculateValues);
            // 
            // contentPanel
            // 
            this.contentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contentPanel.Controls.Add(this.alertOptions.layoutPanel);
            this.contentPanel.Controls.Add(this.alertOptions.firstValueInput);
            this.contentPanel.Controls.Add(this.alertOptions.secondValueInput);
            this.contentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.contentPanel, AlertStrings.DecodeString(null, 5, 1340963359));
            this.contentPanel.Name = AlertStrings.DecodeString(null, 0, 1340963354);
            // 
            // 
            // 
            this.contentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.contentPanel.Style.GradientAngle = 90;
            // 
            // openSoundDialog
            // 
            this.alertOptions.openSoundDialog.DefaultExt = QuickAlertStrings.DecodeString(null, 465019329, 6);
            resources.ApplyResources(this.alertOptions.openSoundDialog, QuickAlertStrings.DecodeString(null, 465020716, 4));
            // 
            // frmEditStrategyAlert
            // 
            resources.ApplyResources(this, QuickAlertStrings.DecodeString(null, 465020873, 0));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contentPanel);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = QuickAlertStrings.DecodeString(null, 465019352, 7);
            this.alertOptions.layoutPanel.ResumeLayout(false);
            this.alertOptions.sourceGroupPanel.ResumeLayout(false);
            this.alertOptions.sourceLayoutPanel.ResumeLayout(false);
            this.alertOptions.sourceLayoutPanel.PerformLayout();
            this.alertOptions.unitGroupPanel.ResumeLayout(false);
            this.alertOptions.unitLayoutPanel.ResumeLayout(false);
            this.alertOptions.unitLayoutPanel.PerformLayout();
            this.alertGroupPanel.ResumeLayout(false);
            this.alertOptions.alertLayoutPanel.ResumeLayout(false);
            this.alertOptions.alertLayoutPanel.PerformLayout();
            this.rightGroupPanel.ResumeLayout(false);
            this.mainLayoutPanel.ResumeLayout(false);
            this.mainLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repeatCountInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alertOptions.firstValueInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alertOptions.secondValueInput)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
