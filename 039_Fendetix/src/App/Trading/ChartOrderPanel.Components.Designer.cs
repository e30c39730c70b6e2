namespace App.Trading
{
    internal sealed partial class ChartOrderPanel : DataFeed.ChartOrderParameters
    {
        ///<summary>
        /// This method is required for Windows Form Designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        ///</summary>
        private void InitializeComponents()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartOrderPanel));
            this.BlockSizeLabel = new System.Windows.Forms.Label();
            this.ChartLabel = new System.Windows.Forms.Label();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.controls.PriceInput = new beeUI.beeDoubleInput();
            this.controls.DetailsPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.controls.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.StopLossLabel = new System.Windows.Forms.Label();
            this.TakeProfitLabel = new System.Windows.Forms.Label();
            this.controls.TitleLabel = new System.Windows.Forms.Label();
            this.BracketModeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.StopLossInput = new beeUI.beeDoubleInput();
            this.TakeProfitInput = new beeUI.beeDoubleInput();
            this.SubmitButton = new DevComponents.DotNetBar.ButtonX();
            this.controls.SubmitButton = new DevComponents.DotNetBar.ButtonX();
            this.controls.QuantityInput = new beeUI.beeDoubleInput();
            this.controls.StatusLabel = new System.Windows.Forms.Label();
            this.OrderTypeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.controls.HeaderPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.PriceInput)).BeginInit();
            this.controls.DetailsPanel.SuspendLayout();
            this.controls.LayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StopLossInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TakeProfitInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controls.QuantityInput)).BeginInit();
            this.controls.HeaderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.BlockSizeLabel, "label1");
            this.BlockSizeLabel.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.ChartLabel, "label2");
            this.ChartLabel.Name = "label2";
            // 
            // tableLayoutPanel
            // 
            this.layoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.layoutPanel, "tableLayoutPanel");
            this.layoutPanel.Controls.Add(this.ChartLabel, 0, 0);
            this.layoutPanel.Controls.Add(this.BlockSizeLabel, 0, 1);
            this.layoutPanel.Controls.Add(this.controls.PriceInput, 1, 0);
            this.layoutPanel.Controls.Add(this.controls.DetailsPanel, 0, 3);
            this.layoutPanel.Controls.Add(this.SubmitButton, 0, 4);
            this.layoutPanel.Controls.Add(this.controls.SubmitButton, 1, 4);
            this.layoutPanel.Controls.Add(this.controls.QuantityInput, 1, 1);
            this.layoutPanel.Controls.Add(this.controls.StatusLabel, 0, 2);
            this.layoutPanel.Controls.Add(this.OrderTypeCombo, 1, 2);
            this.layoutPanel.Name = "tableLayoutPanel";
            // 
            // doubleInputInterval
            // 
            this.controls.PriceInput.AutoSetDisplayFormat = true;
            this.controls.PriceInput.AutoSetIncrement = false;
            this.controls.PriceInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.controls.PriceInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.PriceInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.controls.PriceInput.DisplayFormat = "0.########";
            resources.ApplyResources(this.controls.PriceInput, "doubleInputInterval");
            this.controls.PriceInput.Increment = 1D;
            this.controls.PriceInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.controls.PriceInput.Name = "doubleInputInterval";
            this.controls.PriceInput.ShowUpDown = true;
            this.controls.PriceInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // expandablePanelPublic
            // 
            this.controls.DetailsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.controls.DetailsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.layoutPanel.SetColumnSpan(this.controls.DetailsPanel, 2);
            this.controls.DetailsPanel.Controls.Add(this.controls.LayoutPanel);
            this.controls.DetailsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.controls.DetailsPanel, "expandablePanelPublic");
            this.controls.DetailsPanel.Expanded = false;
            this.controls.DetailsPanel.ExpandedBounds = new System.Drawing.Rectangle(7, 137, 306, 192);
            this.controls.DetailsPanel.ExpandOnTitleClick = true;
            this.controls.DetailsPanel.HideControlsWhenCollapsed = true;
            this.controls.DetailsPanel.Name = "expandablePanelPublic";
            this.controls.DetailsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.controls.DetailsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controls.DetailsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.controls.DetailsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.controls.DetailsPanel.Style.GradientAngle = 90;
            this.controls.DetailsPanel.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.controls.DetailsPanel.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controls.DetailsPanel.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.controls.DetailsPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.controls.DetailsPanel.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.controls.DetailsPanel.TitleStyle.GradientAngle = 90;
            this.controls.DetailsPanel.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.OnPanelExpandedChanged);
            // 
            // expandablePanelCalculation
            // 
            this.controls.LayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.controls.LayoutPanel, "expandablePanelCalculation");
            this.controls.LayoutPanel.Controls.Add(this.StopLossLabel, 0, 0);
            this.controls.LayoutPanel.Controls.Add(this.TakeProfitLabel, 0, 1);
            this.controls.LayoutPanel.Controls.Add(this.controls.TitleLabel, 0, 2);
            this.controls.LayoutPanel.Controls.Add(this.BracketModeCombo, 1, 0);
            this.controls.LayoutPanel.Controls.Add(this.StopLossInput, 1, 1);
            this.controls.LayoutPanel.Controls.Add(this.TakeProfitInput, 1, 2);
            this.controls.LayoutPanel.Name = "expandablePanelCalculation";
            // 
            // label3
            // 
            resources.ApplyResources(this.StopLossLabel, "label3");
            this.StopLossLabel.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.TakeProfitLabel, "label4");
            this.TakeProfitLabel.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.controls.TitleLabel, "label6");
            this.controls.TitleLabel.Name = "label6";
            // 
            // comboBoxCalculationTickSizeStep
            // 
            this.BracketModeCombo.DisplayMember = "Text";
            resources.ApplyResources(this.BracketModeCombo, "comboBoxCalculationTickSizeStep");
            this.BracketModeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.BracketModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BracketModeCombo.FormattingEnabled = true;
            this.BracketModeCombo.Name = "comboBoxCalculationTickSizeStep";
            this.BracketModeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.BracketModeCombo.SelectedIndexChanged += new System.EventHandler(this.ResetFormClick);
            // 
            // doubleInputCalculationInterval
            // 
            this.StopLossInput.AutoSetDisplayFormat = true;
            this.StopLossInput.AutoSetIncrement = false;
            this.StopLossInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.StopLossInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.StopLossInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.StopLossInput.DisplayFormat = "0.########";
            resources.ApplyResources(this.StopLossInput, "doubleInputCalculationInterval");
            this.StopLossInput.Increment = 1D;
            this.StopLossInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.StopLossInput.MinValue = 0D;
            this.StopLossInput.Name = "doubleInputCalculationInterval";
            this.StopLossInput.ShowUpDown = true;
            this.StopLossInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // doubleInputCalculationAmount
            // 
            this.TakeProfitInput.AutoSetDisplayFormat = true;
            this.TakeProfitInput.AutoSetIncrement = false;
            this.TakeProfitInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.TakeProfitInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TakeProfitInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TakeProfitInput.DisplayFormat = "0.########";
            resources.ApplyResources(this.TakeProfitInput, "doubleInputCalculationAmount");
            this.TakeProfitInput.Increment = 1D;
            this.TakeProfitInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.TakeProfitInput.MinValue = 0D;
            this.TakeProfitInput.Name = "doubleInputCalculationAmount";
            this.TakeProfitInput.ShowUpDown = true;
            this.TakeProfitInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // buttonSubscribePublic
            // 
            this.SubmitButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.SubmitButton, "buttonSubscribePublic");
            this.SubmitButton.Name = "buttonSubscribePublic";
            this.SubmitButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.SubmitButton.Click += new System.EventHandler(this.SubmitOrderClick);
            // 
            // buttonSubscribePrivate
            // 
            this.controls.SubmitButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.controls.SubmitButton, "buttonSubscribePrivate");
            this.controls.SubmitButton.Name = "buttonSubscribePrivate";
            this.controls.SubmitButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.controls.SubmitButton.Click += new System.EventHandler(this.CancelOrderClick);
            // 
            // doubleInputRefreshInterval
            // 
            this.controls.QuantityInput.AllowEmptyState = false;
            this.controls.QuantityInput.AutoSetDisplayFormat = true;
            this.controls.QuantityInput.AutoSetIncrement = false;
            this.controls.QuantityInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.controls.QuantityInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.QuantityInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.controls.QuantityInput.DisplayFormat = "0.########";
            resources.ApplyResources(this.controls.QuantityInput, "doubleInputRefreshInterval");
            this.controls.QuantityInput.Increment = 1D;
            this.controls.QuantityInput.MinValue = 0D;
            this.controls.QuantityInput.Name = "doubleInputRefreshInterval";
            this.controls.QuantityInput.ShowUpDown = true;
            this.controls.QuantityInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // labelIndex
            // 
            resources.ApplyResources(this.controls.StatusLabel, "labelIndex");
            this.controls.StatusLabel.Name = "labelIndex";
            // 
            // comboBoxIndex
            // 
            this.OrderTypeCombo.DisplayMember = "Text";
            resources.ApplyResources(this.OrderTypeCombo, "comboBoxIndex");
            this.OrderTypeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.OrderTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OrderTypeCombo.FormattingEnabled = true;
            this.OrderTypeCombo.Name = "comboBoxIndex";
            this.OrderTypeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // panelEx1
            // 
            this.controls.HeaderPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.controls.HeaderPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.controls.HeaderPanel.Controls.Add(this.layoutPanel);
            this.controls.HeaderPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.controls.HeaderPanel, "panelEx1");
            this.controls.HeaderPanel.Name = "panelEx1";
            this.controls.HeaderPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.controls.HeaderPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controls.HeaderPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.controls.HeaderPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.controls.HeaderPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.controls.HeaderPanel.Style.GradientAngle = 90;
            // 
            // Panel_Ordersulator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.controls.HeaderPanel);
            resources.ApplyResources(this, "$this");
            this.Name = "Panel_Ordersulator";
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.PriceInput)).EndInit();
            this.controls.DetailsPanel.ResumeLayout(false);
            this.controls.LayoutPanel.ResumeLayout(false);
            this.controls.LayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StopLossInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TakeProfitInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controls.QuantityInput)).EndInit();
            this.controls.HeaderPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
