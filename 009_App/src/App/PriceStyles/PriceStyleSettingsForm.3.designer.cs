namespace App.PriceStyles {

    sealed partial class PriceStyleSettingsForm {

        void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(
                    typeof(PriceStyleSettingsForm)
                );
            
            Components.attachPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            Components.PriceSourceLabel = new System.Windows.Forms.Label();
            Components.PriceSource = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            Components.BoxSizeModeLabel = new System.Windows.Forms.Label();
            this._TickSizeBaseCalc = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.Text1 = new System.Windows.Forms.Label();
            this.Text2 = new System.Windows.Forms.Label();
            this.profileLabel = new System.Windows.Forms.Label();
            this.Text3 = new System.Windows.Forms.Label();
            this._TickSize = new beeUI.beeDoubleInput();
            this.profileRatioInput = new beeUI.beeDoubleInput();
            Components._Box = new DevComponents.Editors.IntegerInput();
            Components.UseLastPriceLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.Text5 = new System.Windows.Forms.Label();
            Components._ReversalUnits = new DevComponents.Editors.IntegerInput();
            Components.UpColorLabel = new System.Windows.Forms.Label();
            Components.DownColorLabel = new System.Windows.Forms.Label();
            this.Text6 = new System.Windows.Forms.Label();
            Components.LineWidthLabel = new System.Windows.Forms.Label();
            Components.LineStyleLabel = new System.Windows.Forms.Label();
            Components._UpColor = new DevComponents.DotNetBar.ColorPickerButton();
            this._DownColor = new DevComponents.DotNetBar.ColorPickerButton();
            this._LastPriceLineColor = new DevComponents.DotNetBar.ColorPickerButton();
            this._LastPriceLineWidth = new DevComponents.Editors.IntegerInput();
            this._LastPriceLineStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            Components.attachPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._TickSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.profileRatioInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Components._Box)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Components._ReversalUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._LastPriceLineWidth)).BeginInit();
            this.SuspendLayout();
            //
            // attachPanel
            //
            Components.attachPanel.CanvasColor = System.Drawing.Color.Empty;
            Components.attachPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            Components.attachPanel.Controls.Add(this.layoutPanel);
            Components.attachPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(Components.attachPanel, "attachPanel");
            Components.attachPanel.Name = "attachPanel";
            Components.attachPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            Components.attachPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            Components.attachPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            Components.attachPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            Components.attachPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            Components.attachPanel.Style.GradientAngle = 90;
            // 
            // layoutPanel
            // 
            resources.ApplyResources(this.layoutPanel, "layoutPanel");
            this.layoutPanel.Controls.Add(Components.PriceSourceLabel, 0, 0);
            this.layoutPanel.Controls.Add(Components.PriceSource, 2, 0);
            this.layoutPanel.Controls.Add(Components.BoxSizeModeLabel, 0, 1);
            this.layoutPanel.Controls.Add(this._TickSizeBaseCalc, 2, 1);
            this.layoutPanel.Controls.Add(this.Text1, 0, 2);
            this.layoutPanel.Controls.Add(this.Text2, 0, 3);
            this.layoutPanel.Controls.Add(this.profileLabel, 0, 4);
            this.layoutPanel.Controls.Add(this.Text3, 0, 9);
            this.layoutPanel.Controls.Add(this._TickSize, 2, 2);
            this.layoutPanel.Controls.Add(this.profileRatioInput, 2, 3);
            this.layoutPanel.Controls.Add(Components._Box, 2, 4);
            this.layoutPanel.Controls.Add(Components.UseLastPriceLine, 2, 9);
            this.layoutPanel.Controls.Add(this.Text5, 0, 5);
            this.layoutPanel.Controls.Add(Components._ReversalUnits, 2, 5);
            this.layoutPanel.Controls.Add(Components.UpColorLabel, 0, 6);
            this.layoutPanel.Controls.Add(Components.DownColorLabel, 0, 7);
            this.layoutPanel.Controls.Add(this.Text6, 0, 10);
            this.layoutPanel.Controls.Add(Components.LineWidthLabel, 0, 11);
            this.layoutPanel.Controls.Add(Components.LineStyleLabel, 0, 12);
            this.layoutPanel.Controls.Add(Components._UpColor, 2, 6);
            this.layoutPanel.Controls.Add(this._DownColor, 2, 7);
            this.layoutPanel.Controls.Add(this._LastPriceLineColor, 2, 10);
            this.layoutPanel.Controls.Add(this._LastPriceLineWidth, 2, 11);
            this.layoutPanel.Controls.Add(this._LastPriceLineStyle, 2, 12);
            this.layoutPanel.Name = "layoutPanel";
            // 
            // PriceSourceLabel
            // 
            resources.ApplyResources(Components.PriceSourceLabel, "PriceSourceLabel");
            this.layoutPanel.SetColumnSpan(Components.PriceSourceLabel, 2);
            Components.PriceSourceLabel.Name = "PriceSourceLabel";
            // 
            // PriceSource
            // 
            this.layoutPanel.SetColumnSpan(Components.PriceSource, 2);
            Components.PriceSource.DisplayMember = "text";
            resources.ApplyResources(Components.PriceSource, "PriceSource");
            Components.PriceSource.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            Components.PriceSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Components.PriceSource.FormattingEnabled = true;
            Components.PriceSource.Name = "PriceSource";
            Components.PriceSource.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // BoxSizeModeLabel
            // 
            resources.ApplyResources(Components.BoxSizeModeLabel, "BoxSizeModeLabel");
            this.layoutPanel.SetColumnSpan(Components.BoxSizeModeLabel, 2);
            Components.BoxSizeModeLabel.Name = "BoxSizeModeLabel";
            // 
            // _TickSizeBaseCalc
            // 
            this.layoutPanel.SetColumnSpan(this._TickSizeBaseCalc, 2);
            this._TickSizeBaseCalc.DisplayMember = "text";
            resources.ApplyResources(this._TickSizeBaseCalc, "_TickSizeBaseCalc");
            this._TickSizeBaseCalc.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._TickSizeBaseCalc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._TickSizeBaseCalc.FormattingEnabled = true;
            this._TickSizeBaseCalc.Name = "_TickSizeBaseCalc";
            this._TickSizeBaseCalc.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Text1
            // 
            resources.ApplyResources(this.Text1, "Text1");
            this.layoutPanel.SetColumnSpan(this.Text1, 2);
            this.Text1.Name = "Text1";
            // 
            // Text2
            // 
            resources.ApplyResources(this.Text2, "Text2");
            this.layoutPanel.SetColumnSpan(this.Text2, 2);
            this.Text2.Name = "Text2";
            // 
            // profileLabel
            // 
            resources.ApplyResources(this.profileLabel, "profileLabel");
            this.layoutPanel.SetColumnSpan(this.profileLabel, 2);
            this.profileLabel.Name = "profileLabel";
            // 
            // Text3
            // 
            resources.ApplyResources(this.Text3, "Text3");
            this.layoutPanel.SetColumnSpan(this.Text3, 2);
            this.Text3.Name = "Text3";
            // 
            // _TickSize
            // 
            this._TickSize.AllowEmptyState = false;
            this._TickSize.AutoDisplayFormat = true;
            this._TickSize.AutoSetIncrement = false;
            this._TickSize.BackgroundStyle.Class = "DateTimeInputBackground";
            this._TickSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._TickSize.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this._TickSize, 2);
            this._TickSize.DisplayFormat = "0.########";
            resources.ApplyResources(this._TickSize, "_TickSize");
            this._TickSize.Increment = 1D;
            this._TickSize.Name = "_TickSize";
            this._TickSize.ShowUpDown = true;
            // 
            // profileRatioInput
            // 
            this.profileRatioInput.AllowEmptyState = false;
            this.profileRatioInput.AutoDisplayFormat = true;
            this.profileRatioInput.AutoSetIncrement = false;
            this.profileRatioInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.profileRatioInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.profileRatioInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.profileRatioInput, 2);
            this.profileRatioInput.DisplayFormat = "0.########";
            resources.ApplyResources(this.profileRatioInput, "profileRatioInput");
            this.profileRatioInput.Increment = 1D;
            this.profileRatioInput.Name = "profileRatioInput";
            this.profileRatioInput.ShowUpDown = true;
            // 
            // _Box
            // 
            Components._Box.AllowEmptyState = false;
            Components._Box.BackgroundStyle.Class = "DateTimeInputBackground";
            Components._Box.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            Components._Box.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(Components._Box, 2);
            resources.ApplyResources(Components._Box, "_Box");
            Components._Box.MinValue = 2;
            Components._Box.Name = "_Box";
            Components._Box.ShowUpDown = true;
            Components._Box.Value = 2;
            // 
            // UseLastPriceLine
            // 
            Components.UseLastPriceLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(Components.UseLastPriceLine, 2);
            resources.ApplyResources(Components.UseLastPriceLine, "UseLastPriceLine");
            Components.UseLastPriceLine.Name = "UseLastPriceLine";
            Components.UseLastPriceLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Text5
            // 
            resources.ApplyResources(this.Text5, "Text5");
            this.layoutPanel.SetColumnSpan(this.Text5, 2);
            this.Text5.Name = "Text5";
            // 
            // _ReversalUnits
            // 
            Components._ReversalUnits.AllowEmptyState = false;
            Components._ReversalUnits.BackgroundStyle.Class = "DateTimeInputBackground";
            Components._ReversalUnits.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            Components._ReversalUnits.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(Components._ReversalUnits, 2);
            resources.ApplyResources(Components._ReversalUnits, "_ReversalUnits");
            Components._ReversalUnits.MinValue = 1;
            Components._ReversalUnits.Name = "_ReversalUnits";
            Components._ReversalUnits.ShowUpDown = true;
            Components._ReversalUnits.Value = 3;
            // 
            // UpColorLabel
            // 
            resources.ApplyResources(Components.UpColorLabel, "UpColorLabel");
            this.layoutPanel.SetColumnSpan(Components.UpColorLabel, 2);
            Components.UpColorLabel.Name = "UpColorLabel";
            // 
            // DownColorLabel
            // 
            resources.ApplyResources(Components.DownColorLabel, "DownColorLabel");
            this.layoutPanel.SetColumnSpan(Components.DownColorLabel, 2);
            Components.DownColorLabel.Name = "DownColorLabel";
            // 
            // Text6
            // 
            resources.ApplyResources(this.Text6, "Text6");
            this.layoutPanel.SetColumnSpan(this.Text6, 2);
            this.Text6.Name = "Text6";
            // 
            // LineWidthLabel
            // 
            resources.ApplyResources(Components.LineWidthLabel, "LineWidthLabel");
            this.layoutPanel.SetColumnSpan(Components.LineWidthLabel, 2);
            Components.LineWidthLabel.Name = "LineWidthLabel";
            // 
            // LineStyleLabel
            // 
            resources.ApplyResources(Components.LineStyleLabel, "LineStyleLabel");
            this.layoutPanel.SetColumnSpan(Components.LineStyleLabel, 2);
            Components.LineStyleLabel.Name = "LineStyleLabel";
            // 
            // _UpColor
            // 
            Components._UpColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            Components._UpColor.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(Components._UpColor, "_UpColor");
            Components._UpColor.Image = ((System.Drawing.Image)(resources.GetObject("_UpColor.Image")));
            Components._UpColor.Name = "_UpColor";
            Components._UpColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            Components._UpColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _DownColor
            // 
            this._DownColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._DownColor.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this._DownColor, "_DownColor");
            this._DownColor.Image = ((System.Drawing.Image)(resources.GetObject("_DownColor.Image")));
            this._DownColor.Name = "_DownColor";
            this._DownColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this._DownColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _LastPriceLineColor
            // 
            this._LastPriceLineColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._LastPriceLineColor.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this._LastPriceLineColor, "_LastPriceLineColor");
            this._LastPriceLineColor.Image = ((System.Drawing.Image)(resources.GetObject("_LastPriceLineColor.Image")));
            this._LastPriceLineColor.Name = "_LastPriceLineColor";
            this._LastPriceLineColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this._LastPriceLineColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _LastPriceLineWidth
            // 
            this._LastPriceLineWidth.AllowEmptyState = false;
            this._LastPriceLineWidth.BackgroundStyle.Class = "DateTimeInputBackground";
            this._LastPriceLineWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LastPriceLineWidth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this._LastPriceLineWidth, 2);
            resources.ApplyResources(this._LastPriceLineWidth, "_LastPriceLineWidth");
            this._LastPriceLineWidth.MinValue = 1;
            this._LastPriceLineWidth.Name = "_LastPriceLineWidth";
            this._LastPriceLineWidth.ShowUpDown = true;
            this._LastPriceLineWidth.Value = 1;
            // 
            // _LastPriceLineStyle
            // 
            this.layoutPanel.SetColumnSpan(this._LastPriceLineStyle, 2);
            this._LastPriceLineStyle.DisplayMember = "text";
            resources.ApplyResources(this._LastPriceLineStyle, "_LastPriceLineStyle");
            this._LastPriceLineStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._LastPriceLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._LastPriceLineStyle.FormattingEnabled = true;
            this._LastPriceLineStyle.Name = "_LastPriceLineStyle";
            this._LastPriceLineStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // PriceStyleSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(Components.attachPanel);
            this.DoubleBuffered = true;
            this.Name = "PriceStyleSettingsForm";
            Components.attachPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._TickSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.profileRatioInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Components._Box)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Components._ReversalUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._LastPriceLineWidth)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
