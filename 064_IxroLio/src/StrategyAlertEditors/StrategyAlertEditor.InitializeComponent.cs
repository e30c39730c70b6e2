namespace StrategyAlertEditors
{
	internal sealed partial class StrategyAlertEditor : System.Windows.Forms.UserControl
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.alertState.Components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyAlertEditor));
			this.alertState.MainLayout = new beeUI.beeTableLayoutPanel();
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.cancelButton = new DevComponents.DotNetBar.ButtonX();
			this.applyButton = new DevComponents.DotNetBar.ButtonX();
			this.alertGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.alertState.AlertLayout = new beeUI.beeTableLayoutPanel();
			this.alertState.AlertHintLabel = new System.Windows.Forms.Label();
			this.alertState.ValueTypeComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.OperatorComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.alertState.FirstSourceComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.alertState.FirstSourceCaption = new System.Windows.Forms.Label();
			this.alertState.OperatorCaption = new System.Windows.Forms.Label();
			this.alertState.ValueTypeCaption = new System.Windows.Forms.Label();
			this.operatorLabel = new System.Windows.Forms.Label();
			this.alertState.ValueGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.valueLayout = new beeUI.beeTableLayoutPanel();
			this.ConditionComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.alertState.ConditionCaption = new System.Windows.Forms.Label();
			this.settingsGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.LayoutPanel = new beeUI.beeTableLayoutPanel();
			this.TitleLabel = new System.Windows.Forms.Label();
			this.alertState.ActionValueComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.alertState.ActionTargetComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.ActionComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.sourceLabel = new System.Windows.Forms.Label();
			this.alertState.ActionTargetCaption = new System.Windows.Forms.Label();
			this.alertState.ActionValueCaption = new System.Windows.Forms.Label();
			this.valueLabel = new System.Windows.Forms.Label();
			this.alertState.ExpressionGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.alertState.ExpressionTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.alertState.ValidityGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.alertLabel = new System.Windows.Forms.Label();
			this.ThresholdInput = new beeUI.beeDoubleInput();
			this.LimitInput = new beeUI.beeDoubleInput();
			this.refreshTimer = new System.Windows.Forms.Timer(this.alertState.Components);
			this.mainPanel = new DevComponents.DotNetBar.PanelEx();
			this.alertState.MainLayout.SuspendLayout();
			this.layoutPanel.SuspendLayout();
			this.alertGroup.SuspendLayout();
			this.alertState.AlertLayout.SuspendLayout();
			this.alertState.ValueGroup.SuspendLayout();
			this.valueLayout.SuspendLayout();
			this.settingsGroup.SuspendLayout();
			this.LayoutPanel.SuspendLayout();
			this.alertState.ExpressionGroup.SuspendLayout();
			this.alertState.ValidityGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ThresholdInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LimitInput)).BeginInit();
			this.mainPanel.SuspendLayout();
			this.SuspendLayout();
			// mainLayout
			resources.ApplyResources(this.alertState.MainLayout, "tableLayoutPanel1");
			this.alertState.MainLayout.Controls.Add(this.layoutPanel, 1, 10);
			this.alertState.MainLayout.Controls.Add(this.alertGroup, 1, 1);
			this.alertState.MainLayout.Controls.Add(this.alertState.ValueGroup, 1, 3);
			this.alertState.MainLayout.Controls.Add(this.settingsGroup, 1, 5);
			this.alertState.MainLayout.Controls.Add(this.alertState.ExpressionGroup, 1, 7);
			this.alertState.MainLayout.Controls.Add(this.alertState.ValidityGroup, 1, 9);
			this.alertState.MainLayout.Name = "tableLayoutPanel1";
			// layoutPanel
			resources.ApplyResources(this.layoutPanel, "tableLayoutPanel2");
			this.layoutPanel.Controls.Add(this.cancelButton, 3, 2);
			this.layoutPanel.Controls.Add(this.applyButton, 2, 2);
			this.layoutPanel.Name = "tableLayoutPanel2";
			// cancelButton
			this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.cancelButton, "buttonX2");
			this.cancelButton.Name = "buttonX2";
			this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cancelButton.Click += new System.EventHandler(this.OnAlertEditRequested);
			// applyButton
			this.applyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.applyButton, "buttonX1");
			this.applyButton.Name = "buttonX1";
			this.applyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.applyButton.Click += new System.EventHandler(this.OnAlertEditCancelled);
			// alertGroup
			this.alertGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.alertGroup.Controls.Add(this.alertState.AlertLayout);
			resources.ApplyResources(this.alertGroup, "groupPanel6");
			this.alertGroup.Name = "groupPanel6";
			this.alertGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.alertGroup.Style.BackColorGradientAngle = 90;
			this.alertGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.alertGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertGroup.Style.BorderBottomWidth = 1;
			this.alertGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.alertGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertGroup.Style.BorderLeftWidth = 1;
			this.alertGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertGroup.Style.BorderRightWidth = 1;
			this.alertGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertGroup.Style.BorderTopWidth = 1;
			this.alertGroup.Style.CornerDiameter = 4;
			this.alertGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.alertGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.alertGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.alertGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.alertGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.alertGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// alertLayout
			resources.ApplyResources(this.alertState.AlertLayout, "tableLayoutPanel5");
			this.alertState.AlertLayout.Controls.Add(this.alertState.AlertHintLabel, 1, 4);
			this.alertState.AlertLayout.Controls.Add(this.alertState.ValueTypeComboBox, 1, 3);
			this.alertState.AlertLayout.Controls.Add(this.OperatorComboBox, 1, 2);
			this.alertState.AlertLayout.Controls.Add(this.alertState.FirstSourceComboBox, 1, 1);
			this.alertState.AlertLayout.Controls.Add(this.alertState.FirstSourceCaption, 0, 1);
			this.alertState.AlertLayout.Controls.Add(this.alertState.OperatorCaption, 0, 2);
			this.alertState.AlertLayout.Controls.Add(this.alertState.ValueTypeCaption, 0, 3);
			this.alertState.AlertLayout.Controls.Add(this.operatorLabel, 0, 4);
			this.alertState.AlertLayout.Name = "tableLayoutPanel5";
			// alertHintLabel
			resources.ApplyResources(this.alertState.AlertHintLabel, "label18");
			this.alertState.AlertHintLabel.Name = "label18";
			// valueTypeComboBox
			this.alertState.ValueTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.alertState.ValueTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.alertState.ValueTypeComboBox.DisplayMember = "Text";
			resources.ApplyResources(this.alertState.ValueTypeComboBox, "dxTriggerAlertValueType");
			this.alertState.ValueTypeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.alertState.ValueTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.alertState.ValueTypeComboBox.FormattingEnabled = true;
			this.alertState.ValueTypeComboBox.Name = "dxTriggerAlertValueType";
			this.alertState.ValueTypeComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.alertState.ValueTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.Editor_ValueChanged);
			this.alertState.ValueTypeComboBox.DropDownClosed += new System.EventHandler(this.ResetAlert_Click);
			// OperatorComboBox
			this.OperatorComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.OperatorComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.OperatorComboBox.DisplayMember = "Text";
			resources.ApplyResources(this.OperatorComboBox, "cmbTriggerAlertTweezerTimeframe");
			this.OperatorComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.OperatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.OperatorComboBox.FormattingEnabled = true;
			this.OperatorComboBox.Name = "cmbTriggerAlertTweezerTimeframe";
			this.OperatorComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.OperatorComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOperatorChanged);
			this.OperatorComboBox.DropDownClosed += new System.EventHandler(this.EnableAlert_Click);
			// firstSourceComboBox
			this.alertState.FirstSourceComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.alertState.FirstSourceComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.alertState.FirstSourceComboBox.DisplayMember = "Text";
			resources.ApplyResources(this.alertState.FirstSourceComboBox, "dxTriggerAlertValue");
			this.alertState.FirstSourceComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.alertState.FirstSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.alertState.FirstSourceComboBox.FormattingEnabled = true;
			this.alertState.FirstSourceComboBox.Name = "dxTriggerAlertValue";
			this.alertState.FirstSourceComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.alertState.FirstSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.OnFirstSourceChanged);
			this.alertState.FirstSourceComboBox.DropDownClosed += new System.EventHandler(this.CloseAlert_Click);
			// firstSourceCaption
			resources.ApplyResources(this.alertState.FirstSourceCaption, "label7");
			this.alertState.FirstSourceCaption.Name = "label7";
			// operatorCaption
			resources.ApplyResources(this.alertState.OperatorCaption, "label19");
			this.alertState.OperatorCaption.Name = "label19";
			// valueTypeCaption
			resources.ApplyResources(this.alertState.ValueTypeCaption, "label20");
			this.alertState.ValueTypeCaption.Name = "label20";
			// operatorLabel
			resources.ApplyResources(this.operatorLabel, "labelX5");
			this.operatorLabel.Name = "labelX5";
			// valueGroup
			this.alertState.ValueGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.alertState.ValueGroup.Controls.Add(this.valueLayout);
			resources.ApplyResources(this.alertState.ValueGroup, "groupPanel8");
			this.alertState.ValueGroup.Name = "groupPanel8";
			this.alertState.ValueGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.alertState.ValueGroup.Style.BackColorGradientAngle = 90;
			this.alertState.ValueGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.alertState.ValueGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertState.ValueGroup.Style.BorderBottomWidth = 1;
			this.alertState.ValueGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.alertState.ValueGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertState.ValueGroup.Style.BorderLeftWidth = 1;
			this.alertState.ValueGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertState.ValueGroup.Style.BorderRightWidth = 1;
			this.alertState.ValueGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertState.ValueGroup.Style.BorderTopWidth = 1;
			this.alertState.ValueGroup.Style.CornerDiameter = 4;
			this.alertState.ValueGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.alertState.ValueGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.alertState.ValueGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.alertState.ValueGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.alertState.ValueGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.alertState.ValueGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// valueLayout
			resources.ApplyResources(this.valueLayout, "tableLayoutPanel8");
			this.valueLayout.Controls.Add(this.ConditionComboBox, 1, 1);
			this.valueLayout.Controls.Add(this.alertState.ConditionCaption, 0, 1);
			this.valueLayout.Name = "tableLayoutPanel8";
			// ConditionComboBox
			this.ConditionComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ConditionComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.ConditionComboBox.DisplayMember = "Text";
			resources.ApplyResources(this.ConditionComboBox, "cmbValueType");
			this.ConditionComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.ConditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ConditionComboBox.FormattingEnabled = true;
			this.ConditionComboBox.Name = "cmbValueType";
			this.ConditionComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ConditionComboBox.SelectedIndexChanged += new System.EventHandler(this.Editor_ValueChanged);
			this.ConditionComboBox.DropDownClosed += new System.EventHandler(this.RemoveAllAlerts_Click);
			// conditionCaption
			resources.ApplyResources(this.alertState.ConditionCaption, "labelX3");
			this.alertState.ConditionCaption.Name = "labelX3";
			// settingsGroup
			this.settingsGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.settingsGroup.Controls.Add(this.LayoutPanel);
			resources.ApplyResources(this.settingsGroup, "groupPanel7");
			this.settingsGroup.Name = "groupPanel7";
			this.settingsGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.settingsGroup.Style.BackColorGradientAngle = 90;
			this.settingsGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.settingsGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.settingsGroup.Style.BorderBottomWidth = 1;
			this.settingsGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.settingsGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.settingsGroup.Style.BorderLeftWidth = 1;
			this.settingsGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.settingsGroup.Style.BorderRightWidth = 1;
			this.settingsGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.settingsGroup.Style.BorderTopWidth = 1;
			this.settingsGroup.Style.CornerDiameter = 4;
			this.settingsGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.settingsGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.settingsGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.settingsGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.settingsGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.settingsGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// LayoutPanel
			resources.ApplyResources(this.LayoutPanel, "tableLayoutPanel6");
			this.LayoutPanel.Controls.Add(this.TitleLabel, 1, 4);
			this.LayoutPanel.Controls.Add(this.alertState.ActionValueComboBox, 1, 3);
			this.LayoutPanel.Controls.Add(this.alertState.ActionTargetComboBox, 1, 2);
			this.LayoutPanel.Controls.Add(this.ActionComboBox, 1, 1);
			this.LayoutPanel.Controls.Add(this.sourceLabel, 0, 1);
			this.LayoutPanel.Controls.Add(this.alertState.ActionTargetCaption, 0, 2);
			this.LayoutPanel.Controls.Add(this.alertState.ActionValueCaption, 0, 3);
			this.LayoutPanel.Controls.Add(this.valueLabel, 0, 4);
			this.LayoutPanel.Name = "tableLayoutPanel6";
			// TitleLabel
			resources.ApplyResources(this.TitleLabel, "labelX12");
			this.TitleLabel.Name = "labelX12";
			// actionValueComboBox
			this.alertState.ActionValueComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.alertState.ActionValueComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.alertState.ActionValueComboBox.DisplayMember = "Text";
			resources.ApplyResources(this.alertState.ActionValueComboBox, "cmbFeeds");
			this.alertState.ActionValueComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.alertState.ActionValueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.alertState.ActionValueComboBox.FormattingEnabled = true;
			this.alertState.ActionValueComboBox.Name = "cmbFeeds";
			this.alertState.ActionValueComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.alertState.ActionValueComboBox.SelectedIndexChanged += new System.EventHandler(this.Editor_ValueChanged);
			this.alertState.ActionValueComboBox.DropDownClosed += new System.EventHandler(this.ImmediateAlert_Click);
			// actionTargetComboBox
			this.alertState.ActionTargetComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.alertState.ActionTargetComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.alertState.ActionTargetComboBox.DisplayMember = "Text";
			resources.ApplyResources(this.alertState.ActionTargetComboBox, "dxInputValue");
			this.alertState.ActionTargetComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.alertState.ActionTargetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.alertState.ActionTargetComboBox.FormattingEnabled = true;
			this.alertState.ActionTargetComboBox.Name = "dxInputValue";
			this.alertState.ActionTargetComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.alertState.ActionTargetComboBox.SelectedIndexChanged += new System.EventHandler(this.OnActionTargetChanged);
			this.alertState.ActionTargetComboBox.DropDownClosed += new System.EventHandler(this.DisableAlert_Click);
			// ActionComboBox
			this.ActionComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.ActionComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.ActionComboBox.DisplayMember = "Text";
			resources.ApplyResources(this.ActionComboBox, "cmbFeedAttribute");
			this.ActionComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.ActionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ActionComboBox.FormattingEnabled = true;
			this.ActionComboBox.Name = "cmbFeedAttribute";
			this.ActionComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ActionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSecondSourceChanged);
			this.ActionComboBox.DropDownClosed += new System.EventHandler(this.RemoveAlert_Click);
			// sourceLabel
			resources.ApplyResources(this.sourceLabel, "labelX17");
			this.sourceLabel.Name = "labelX17";
			// actionTargetCaption
			resources.ApplyResources(this.alertState.ActionTargetCaption, "labelX31");
			this.alertState.ActionTargetCaption.Name = "labelX31";
			// actionValueCaption
			resources.ApplyResources(this.alertState.ActionValueCaption, "labelX11");
			this.alertState.ActionValueCaption.Name = "labelX11";
			// valueLabel
			resources.ApplyResources(this.valueLabel, IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020606, 7));
			this.valueLabel.Name = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020605, 4);
			// expressionGroup
			this.alertState.ExpressionGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.alertState.ExpressionGroup.Controls.Add(this.alertState.ExpressionTextBox);
			resources.ApplyResources(this.alertState.ExpressionGroup, "groupPanel9");
			this.alertState.ExpressionGroup.Name = "groupPanel9";
			this.alertState.ExpressionGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.alertState.ExpressionGroup.Style.BackColorGradientAngle = 90;
			this.alertState.ExpressionGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.alertState.ExpressionGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertState.ExpressionGroup.Style.BorderBottomWidth = 1;
			this.alertState.ExpressionGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.alertState.ExpressionGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertState.ExpressionGroup.Style.BorderLeftWidth = 1;
			this.alertState.ExpressionGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertState.ExpressionGroup.Style.BorderRightWidth = 1;
			this.alertState.ExpressionGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertState.ExpressionGroup.Style.BorderTopWidth = 1;
			this.alertState.ExpressionGroup.Style.CornerDiameter = 4;
			this.alertState.ExpressionGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.alertState.ExpressionGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.alertState.ExpressionGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.alertState.ExpressionGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.alertState.ExpressionGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.alertState.ExpressionGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// expressionTextBox
			this.alertState.ExpressionTextBox.Border.Class = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020781, 3);
			this.alertState.ExpressionTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.alertState.ExpressionTextBox, "richConditionExpression");
			this.alertState.ExpressionTextBox.Name = "richConditionExpression";
			this.alertState.ExpressionTextBox.PreventEnterBeep = true;
			this.alertState.ExpressionTextBox.TextChanged += new System.EventHandler(this.Editor_ValueChanged);
			// validityGroup
			this.alertState.ValidityGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.alertState.ValidityGroup.Controls.Add(this.alertLabel);
			resources.ApplyResources(this.alertState.ValidityGroup, "groupPanel5");
			this.alertState.ValidityGroup.Name = "groupPanel5";
			this.alertState.ValidityGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.alertState.ValidityGroup.Style.BackColorGradientAngle = 90;
			this.alertState.ValidityGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.alertState.ValidityGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertState.ValidityGroup.Style.BorderBottomWidth = 1;
			this.alertState.ValidityGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.alertState.ValidityGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertState.ValidityGroup.Style.BorderLeftWidth = 1;
			this.alertState.ValidityGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertState.ValidityGroup.Style.BorderRightWidth = 1;
			this.alertState.ValidityGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.alertState.ValidityGroup.Style.BorderTopWidth = 1;
			this.alertState.ValidityGroup.Style.CornerDiameter = 4;
			this.alertState.ValidityGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.alertState.ValidityGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.alertState.ValidityGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.alertState.ValidityGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.alertState.ValidityGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.alertState.ValidityGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// alertLabel
			resources.ApplyResources(this.alertLabel, "labelX29");
			this.alertLabel.Name = "labelX29";
			// ThresholdInput
			this.ThresholdInput.AutoSetDisplayFormat = true;
			this.ThresholdInput.AutoSetIncrement = false;
			this.ThresholdInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.ThresholdInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ThresholdInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.ThresholdInput.DisplayFormat = "D2";
			this.ThresholdInput.Increment = 1D;
			resources.ApplyResources(this.ThresholdInput, "tb_valid_minutes");
			this.ThresholdInput.Name = "tb_valid_minutes";
			this.ThresholdInput.ShowUpDown = true;
			this.ThresholdInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.MouseWheel;
			this.ThresholdInput.ValueChanged += new System.EventHandler(this.Editor_ValueChanged);
			// LimitInput
			this.LimitInput.AutoSetDisplayFormat = true;
			this.LimitInput.AutoSetIncrement = false;
			this.LimitInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.LimitInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.LimitInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.LimitInput.DisplayFormat = "D2";
			this.LimitInput.Increment = 1D;
			resources.ApplyResources(this.LimitInput, "ctl_valid_seconds");
			this.LimitInput.Name = "ctl_valid_seconds";
			this.LimitInput.ShowUpDown = true;
			this.LimitInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.MouseWheel;
			this.LimitInput.ValueChanged += new System.EventHandler(this.Editor_ValueChanged);
			// refreshTimer
			this.refreshTimer.Enabled = true;
			this.refreshTimer.Interval = 500;
			this.refreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
			// mainPanel
			resources.ApplyResources(this.mainPanel, "panelEx1");
			this.mainPanel.CanvasColor = System.Drawing.Color.Empty;
			this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.mainPanel.Controls.Add(this.alertState.MainLayout);
			this.mainPanel.Controls.Add(this.LimitInput);
			this.mainPanel.Controls.Add(this.ThresholdInput);
			this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
			this.mainPanel.Name = "panelEx1";
			this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.mainPanel.Style.GradientAngle = 90;
			// StrategyAlertEditor
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.mainPanel);
			this.DoubleBuffered = true;
			resources.ApplyResources(this, "$this");
			this.Name = "ctlStrategyQuickAlerts";
			this.alertState.MainLayout.ResumeLayout(false);
			this.layoutPanel.ResumeLayout(false);
			this.alertGroup.ResumeLayout(false);
			this.alertState.AlertLayout.ResumeLayout(false);
			this.alertState.AlertLayout.PerformLayout();
			this.alertState.ValueGroup.ResumeLayout(false);
			this.valueLayout.ResumeLayout(false);
			this.valueLayout.PerformLayout();
			this.settingsGroup.ResumeLayout(false);
			this.LayoutPanel.ResumeLayout(false);
			this.LayoutPanel.PerformLayout();
			this.alertState.ExpressionGroup.ResumeLayout(false);
			this.alertState.ValidityGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ThresholdInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LimitInput)).EndInit();
			this.mainPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
