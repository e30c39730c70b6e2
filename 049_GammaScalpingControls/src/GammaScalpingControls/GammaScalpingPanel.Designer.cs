#pragma warning disable 1591

namespace GammaScalpingControls
{
    internal sealed partial class GammaScalpingPanel : global::IxroLio.UI.AbstractPartControl
    {
        #region Ui構築
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources =
                new global::System.ComponentModel.ComponentResourceManager(typeof(GammaScalpingPanel));
            this.settingsLayout = new global::beeUI.beeTableLayoutPanel();
            this.titleLabel = new global::System.Windows.Forms.Label();
            this.refreshLabel = new global::System.Windows.Forms.Label();
            this.gridLabel = new global::System.Windows.Forms.Label();
            this.levelsInput = new global::DevComponents.Editors.IntegerInput();
            this.gridState.TitleLabel = new global::System.Windows.Forms.Label();
            this.gridState.SubtitleLabel = new global::System.Windows.Forms.Label();
            this.levelsLabel = new global::System.Windows.Forms.Label();
            this.priceLabel = new global::System.Windows.Forms.Label();
            this.gridState.ValueLabel = new global::System.Windows.Forms.Label();
            this.expiryLabel = new global::System.Windows.Forms.Label();
            this.gridState.StatusLabel = new global::System.Windows.Forms.Label();
            this.gridState.NoteLabel = new global::System.Windows.Forms.Label();
            this.optionsLabel = new global::System.Windows.Forms.Label();
            this.gridState.DetailLabel = new global::System.Windows.Forms.Label();
            this.gridState.BidLabel = new global::System.Windows.Forms.Label();
            this.applyButton = new global::DevComponents.DotNetBar.ButtonX();
            this.gridState.SymbolComboBox = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.volatilityLabel = new global::System.Windows.Forms.Label();
            this.hintLabel2 = new global::System.Windows.Forms.Label();
            this.gridState.EntryLabel = new global::System.Windows.Forms.Label();
            this.multiplierCombo = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.gridState.ExitLabel = new global::System.Windows.Forms.Label();
            this.multiplierLabel = new global::System.Windows.Forms.Label();
            this.gridState.StrikeLabel = new global::System.Windows.Forms.Label();
            this.dividendLabel = new global::System.Windows.Forms.Label();
            this.unitLabel = new global::System.Windows.Forms.Label();
            this.gridState.ExpiryLabel = new global::System.Windows.Forms.Label();
            this.gridState.PremiumLabel = new global::System.Windows.Forms.Label();
            this.deltaLabel = new global::System.Windows.Forms.Label();
            this.gridState.DeltaLabel = new global::System.Windows.Forms.Label();
            this.strikeLabel = new global::System.Windows.Forms.Label();
            this.gridState.GammaLabel = new global::System.Windows.Forms.Label();
            this.thetaLabel = new global::System.Windows.Forms.Label();
            this.gridState.ThetaLabel = new global::System.Windows.Forms.Label();
            this.gridState.VegaLabel = new global::System.Windows.Forms.Label();
            this.gridState.SuggestionGrid = new global::DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.vegaLabel = new global::System.Windows.Forms.Label();
            this.gridState.ChainLabel = new global::System.Windows.Forms.Label();
            this.captionLabel = new global::System.Windows.Forms.Label();
            this.gridState.SpotLabel = new global::System.Windows.Forms.Label();
            this.gridState.VolumeLabel = new global::System.Windows.Forms.Label();
            this.detailsLayout = new global::beeUI.beeTableLayoutPanel();
            this.alertSoundTextBox = new global::DevComponents.DotNetBar.Controls.TextBoxX();
            this.gridState.ApplyButton = new global::DevComponents.DotNetBar.ButtonX();
            this.gridState.ResetButton = new global::DevComponents.DotNetBar.ButtonX();
            this.gridState.CloseButton = new global::DevComponents.DotNetBar.ButtonX();
            this.filterLabel = new global::System.Windows.Forms.Label();
            this.checkLabel = new global::System.Windows.Forms.Label();
            this.emailCheckBox = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gridState.ErrorLabel = new global::System.Windows.Forms.Label();
            this.gridState.MessageLabel = new global::System.Windows.Forms.Label();
            this.gammaLabel = new global::System.Windows.Forms.Label();
            this.lblCount = new global::System.Windows.Forms.Label();
            this.ivLabel = new global::System.Windows.Forms.Label();
            this.footerLabel = new global::System.Windows.Forms.Label();
            this.hintLabel = new global::System.Windows.Forms.Label();
            this.styleManager = new global::DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.toolTip = new global::System.Windows.Forms.ToolTip(this.components);
            this.refreshTimer = new global::System.Windows.Forms.Timer(this.components);
            this.settingsLayout.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.levelsInput)).BeginInit();
            this.detailsLayout.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.settingsLayout, "settingsLayout");
            this.settingsLayout.Controls.Add(this.titleLabel, 0, 0);
            this.settingsLayout.Controls.Add(this.refreshLabel, 0, 1);
            this.settingsLayout.Controls.Add(this.gridLabel, 2, 1);
            this.settingsLayout.Controls.Add(this.levelsInput, 1, 1);
            this.settingsLayout.Controls.Add(this.gridState.TitleLabel, 0, 7);
            this.settingsLayout.Controls.Add(this.gridState.SubtitleLabel, 0, 8);
            this.settingsLayout.Controls.Add(this.levelsLabel, 0, 9);
            this.settingsLayout.Controls.Add(this.priceLabel, 0, 13);
            this.settingsLayout.Controls.Add(this.gridState.ValueLabel, 0, 14);
            this.settingsLayout.Controls.Add(this.expiryLabel, 2, 8);
            this.settingsLayout.Controls.Add(this.gridState.StatusLabel, 2, 9);
            this.settingsLayout.Controls.Add(this.gridState.NoteLabel, 2, 13);
            this.settingsLayout.Controls.Add(this.optionsLabel, 3, 13);
            this.settingsLayout.Controls.Add(this.gridState.DetailLabel, 2, 14);
            this.settingsLayout.Controls.Add(this.gridState.BidLabel, 3, 14);
            this.settingsLayout.Controls.Add(this.applyButton, 1, 5);
            this.settingsLayout.Controls.Add(this.gridState.SymbolComboBox, 3, 1);
            this.settingsLayout.Controls.Add(this.volatilityLabel, 0, 10);
            this.settingsLayout.Controls.Add(this.hintLabel2, 2, 10);
            this.settingsLayout.Controls.Add(this.gridState.EntryLabel, 0, 2);
            this.settingsLayout.Controls.Add(this.multiplierCombo, 1, 2);
            this.settingsLayout.Controls.Add(this.gridState.ExitLabel, 0, 15);
            this.settingsLayout.Controls.Add(this.multiplierLabel, 2, 15);
            this.settingsLayout.Controls.Add(this.gridState.StrikeLabel, 3, 15);
            this.settingsLayout.Controls.Add(this.dividendLabel, 2, 12);
            this.settingsLayout.Controls.Add(this.unitLabel, 3, 12);
            this.settingsLayout.Controls.Add(this.gridState.ExpiryLabel, 0, 22);
            this.settingsLayout.Controls.Add(this.gridState.PremiumLabel, 0, 23);
            this.settingsLayout.Controls.Add(this.deltaLabel, 2, 21);
            this.settingsLayout.Controls.Add(this.gridState.DeltaLabel, 3, 21);
            this.settingsLayout.Controls.Add(this.strikeLabel, 0, 18);
            this.settingsLayout.Controls.Add(this.gridState.GammaLabel, 0, 16);
            this.settingsLayout.Controls.Add(this.thetaLabel, 2, 16);
            this.settingsLayout.Controls.Add(this.gridState.ThetaLabel, 3, 16);
            this.settingsLayout.Controls.Add(this.gridState.VegaLabel, 0, 25);
            this.settingsLayout.Controls.Add(this.gridState.SuggestionGrid, 0, 26);
            this.settingsLayout.Controls.Add(this.vegaLabel, 2, 22);
            this.settingsLayout.Controls.Add(this.gridState.ChainLabel, 2, 23);
            this.settingsLayout.Controls.Add(this.captionLabel, 3, 22);
            this.settingsLayout.Controls.Add(this.gridState.SpotLabel, 3, 23);
            this.settingsLayout.Controls.Add(this.gridState.VolumeLabel, 0, 3);
            this.settingsLayout.Controls.Add(this.detailsLayout, 1, 3);
            this.settingsLayout.Controls.Add(this.filterLabel, 1, 25);
            this.settingsLayout.Controls.Add(this.checkLabel, 0, 4);
            this.settingsLayout.Controls.Add(this.emailCheckBox, 1, 4);
            this.settingsLayout.Controls.Add(this.gridState.ErrorLabel, 0, 11);
            this.settingsLayout.Controls.Add(this.gridState.MessageLabel, 2, 11);
            this.settingsLayout.Controls.Add(this.gammaLabel, 0, 19);
            this.settingsLayout.Controls.Add(this.lblCount, 0, 20);
            this.settingsLayout.Controls.Add(this.ivLabel, 2, 20);
            this.settingsLayout.Controls.Add(this.footerLabel, 0, 27);
            this.styleManager.SetEnableAmbientSettings(this.settingsLayout, global::DevComponents.DotNetBar.eAmbientSettings.All);
            this.settingsLayout.Name = "settingsLayout";

            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.settingsLayout.SetColumnSpan(this.titleLabel, 4);
            this.styleManager.SetEnableAmbientSettings(this.titleLabel, global::DevComponents.DotNetBar.eAmbientSettings.All);
            this.titleLabel.Name = "titleLabel";

            resources.ApplyResources(this.refreshLabel, "refreshLabel");
            this.refreshLabel.Name = "refreshLabel";
            this.toolTip.SetToolTip(this.refreshLabel, resources.GetString("refreshLabel.ToolTip"));

            resources.ApplyResources(this.gridLabel, "gridLabel");
            this.gridLabel.Name = "gridLabel";
            this.toolTip.SetToolTip(this.gridLabel, resources.GetString("gridLabel.ToolTip"));

            this.levelsInput.AllowEmptyState = false;
            this.levelsInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.levelsInput.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.levelsInput.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.levelsInput, "levelsInput");
            this.levelsInput.InputHorizontalAlignment = global::DevComponents.Editors.eHorizontalAlignment.Left;
            this.levelsInput.MaxValue = 20;
            this.levelsInput.MinValue = 1;
            this.levelsInput.Name = "levelsInput";
            this.levelsInput.ShowUpDown = true;
            this.toolTip.SetToolTip(this.levelsInput, resources.GetString("levelsInput.ToolTip"));
            this.levelsInput.Value = 1;

            resources.ApplyResources(this.gridState.TitleLabel, "TitleLabel");
            this.settingsLayout.SetColumnSpan(this.gridState.TitleLabel, 4);
            this.styleManager.SetEnableAmbientSettings(this.gridState.TitleLabel, global::DevComponents.DotNetBar.eAmbientSettings.All);
            this.gridState.TitleLabel.Name = "TitleLabel";

            resources.ApplyResources(this.gridState.SubtitleLabel, "SubtitleLabel");
            this.settingsLayout.SetColumnSpan(this.gridState.SubtitleLabel, 2);
            this.gridState.SubtitleLabel.Name = "SubtitleLabel";
            this.toolTip.SetToolTip(this.gridState.SubtitleLabel, resources.GetString("SubtitleLabel.ToolTip"));

            resources.ApplyResources(this.levelsLabel, "levelsLabel");
            this.settingsLayout.SetColumnSpan(this.levelsLabel, 2);
            this.levelsLabel.Name = "levelsLabel";
            this.toolTip.SetToolTip(this.levelsLabel, resources.GetString("levelsLabel.ToolTip"));

            resources.ApplyResources(this.priceLabel, "priceLabel");
            this.settingsLayout.SetColumnSpan(this.priceLabel, 2);
            this.priceLabel.Name = "priceLabel";
            this.toolTip.SetToolTip(this.priceLabel, resources.GetString("priceLabel.ToolTip"));

            resources.ApplyResources(this.gridState.ValueLabel, "ValueLabel");
            this.settingsLayout.SetColumnSpan(this.gridState.ValueLabel, 2);
            this.gridState.ValueLabel.Name = "ValueLabel";
            this.toolTip.SetToolTip(this.gridState.ValueLabel, resources.GetString("ValueLabel.ToolTip"));

            resources.ApplyResources(this.expiryLabel, "expiryLabel");
            this.settingsLayout.SetColumnSpan(this.expiryLabel, 2);
            this.expiryLabel.Name = "expiryLabel";
            this.toolTip.SetToolTip(this.expiryLabel, resources.GetString("expiryLabel.ToolTip"));

            resources.ApplyResources(this.gridState.StatusLabel, "StatusLabel");
            this.settingsLayout.SetColumnSpan(this.gridState.StatusLabel, 2);
            this.gridState.StatusLabel.Name = "StatusLabel";
            this.toolTip.SetToolTip(this.gridState.StatusLabel, resources.GetString("StatusLabel.ToolTip"));

            resources.ApplyResources(this.gridState.NoteLabel, "NoteLabel");
            this.gridState.NoteLabel.Name = "NoteLabel";
            this.toolTip.SetToolTip(this.gridState.NoteLabel, resources.GetString("NoteLabel.ToolTip"));

            resources.ApplyResources(this.optionsLabel, "optionsLabel");
            this.optionsLabel.Name = "optionsLabel";
            this.toolTip.SetToolTip(this.optionsLabel, resources.GetString("optionsLabel.ToolTip"));

            resources.ApplyResources(this.gridState.DetailLabel, "DetailLabel");
            this.gridState.DetailLabel.Name = "DetailLabel";
            this.toolTip.SetToolTip(this.gridState.DetailLabel, resources.GetString("DetailLabel.ToolTip"));

            resources.ApplyResources(this.gridState.BidLabel, "BidLabel");
            this.gridState.BidLabel.Name = "BidLabel";
            this.toolTip.SetToolTip(this.gridState.BidLabel, resources.GetString("BidLabel.ToolTip"));

            this.applyButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            this.settingsLayout.SetColumnSpan(this.applyButton, 2);
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.gridState.SymbolComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.gridState.SymbolComboBox, "SymbolComboBox");
            this.gridState.SymbolComboBox.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.gridState.SymbolComboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gridState.SymbolComboBox.FormattingEnabled = true;
            this.gridState.SymbolComboBox.Name = "SymbolComboBox";
            this.gridState.SymbolComboBox.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.gridState.SymbolComboBox, resources.GetString("SymbolComboBox.ToolTip"));

            resources.ApplyResources(this.volatilityLabel, "volatilityLabel");
            this.settingsLayout.SetColumnSpan(this.volatilityLabel, 2);
            this.volatilityLabel.Name = "volatilityLabel";
            this.toolTip.SetToolTip(this.volatilityLabel, resources.GetString("volatilityLabel.ToolTip"));

            resources.ApplyResources(this.hintLabel2, "hintLabel2");
            this.settingsLayout.SetColumnSpan(this.hintLabel2, 2);
            this.hintLabel2.Name = "hintLabel2";
            this.toolTip.SetToolTip(this.hintLabel2, resources.GetString("hintLabel2.ToolTip"));

            resources.ApplyResources(this.gridState.EntryLabel, "EntryLabel");
            this.gridState.EntryLabel.Name = "EntryLabel";
            this.toolTip.SetToolTip(this.gridState.EntryLabel, resources.GetString("EntryLabel.ToolTip"));

            this.settingsLayout.SetColumnSpan(this.multiplierCombo, 3);
            this.multiplierCombo.DisplayMember = "Text";
            resources.ApplyResources(this.multiplierCombo, "multiplierCombo");
            this.multiplierCombo.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.multiplierCombo.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.multiplierCombo.FormattingEnabled = true;
            this.multiplierCombo.Name = "multiplierCombo";
            this.multiplierCombo.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.multiplierCombo, resources.GetString("multiplierCombo.ToolTip"));

            resources.ApplyResources(this.gridState.ExitLabel, "ExitLabel");
            this.settingsLayout.SetColumnSpan(this.gridState.ExitLabel, 2);
            this.gridState.ExitLabel.Name = "ExitLabel";
            this.toolTip.SetToolTip(this.gridState.ExitLabel, resources.GetString("ExitLabel.ToolTip"));

            resources.ApplyResources(this.multiplierLabel, "multiplierLabel");
            this.multiplierLabel.Name = "multiplierLabel";
            this.toolTip.SetToolTip(this.multiplierLabel, resources.GetString("multiplierLabel.ToolTip"));

            resources.ApplyResources(this.gridState.StrikeLabel, "StrikeLabel");
            this.gridState.StrikeLabel.Name = "StrikeLabel";
            this.toolTip.SetToolTip(this.gridState.StrikeLabel, resources.GetString("StrikeLabel.ToolTip"));

            resources.ApplyResources(this.dividendLabel, "dividendLabel");
            this.dividendLabel.Name = "dividendLabel";

            resources.ApplyResources(this.unitLabel, "unitLabel");
            this.unitLabel.Name = "unitLabel";

            resources.ApplyResources(this.gridState.ExpiryLabel, "ExpiryLabel");
            this.settingsLayout.SetColumnSpan(this.gridState.ExpiryLabel, 2);
            this.gridState.ExpiryLabel.Name = "ExpiryLabel";
            this.toolTip.SetToolTip(this.gridState.ExpiryLabel, resources.GetString("ExpiryLabel.ToolTip"));

            resources.ApplyResources(this.gridState.PremiumLabel, "PremiumLabel");
            this.settingsLayout.SetColumnSpan(this.gridState.PremiumLabel, 2);
            this.gridState.PremiumLabel.Name = "PremiumLabel";
            this.toolTip.SetToolTip(this.gridState.PremiumLabel, resources.GetString("PremiumLabel.ToolTip"));

            resources.ApplyResources(this.deltaLabel, "deltaLabel");
            this.deltaLabel.Name = "deltaLabel";

            resources.ApplyResources(this.gridState.DeltaLabel, "DeltaLabel");
            this.gridState.DeltaLabel.Name = "DeltaLabel";

            resources.ApplyResources(this.strikeLabel, "strikeLabel");
            this.settingsLayout.SetColumnSpan(this.strikeLabel, 4);
            this.styleManager.SetEnableAmbientSettings(this.strikeLabel, global::DevComponents.DotNetBar.eAmbientSettings.All);
            this.strikeLabel.Name = "strikeLabel";

            resources.ApplyResources(this.gridState.GammaLabel, "GammaLabel");
            this.settingsLayout.SetColumnSpan(this.gridState.GammaLabel, 2);
            this.gridState.GammaLabel.Name = "GammaLabel";
            this.toolTip.SetToolTip(this.gridState.GammaLabel, resources.GetString("GammaLabel.ToolTip"));

            resources.ApplyResources(this.thetaLabel, "thetaLabel");
            this.thetaLabel.Name = "thetaLabel";
            this.toolTip.SetToolTip(this.thetaLabel, resources.GetString("thetaLabel.ToolTip"));

            resources.ApplyResources(this.gridState.ThetaLabel, "ThetaLabel");
            this.gridState.ThetaLabel.Name = "ThetaLabel";
            this.toolTip.SetToolTip(this.gridState.ThetaLabel, resources.GetString("ThetaLabel.ToolTip"));

            resources.ApplyResources(this.gridState.VegaLabel, "VegaLabel");
            this.styleManager.SetEnableAmbientSettings(this.gridState.VegaLabel, global::DevComponents.DotNetBar.eAmbientSettings.All);
            this.gridState.VegaLabel.Name = "VegaLabel";

            this.settingsLayout.SetColumnSpan(this.gridState.SuggestionGrid, 4);
            resources.ApplyResources(this.gridState.SuggestionGrid, "SuggestionGrid");
            this.gridState.SuggestionGrid.FilterExpressionColors.SysFunction = global::System.Drawing.Color.DarkRed;
            this.gridState.SuggestionGrid.Name = "SuggestionGrid";

            resources.ApplyResources(this.vegaLabel, "vegaLabel");
            this.vegaLabel.Name = "vegaLabel";
            this.toolTip.SetToolTip(this.vegaLabel, resources.GetString("vegaLabel.ToolTip"));

            resources.ApplyResources(this.gridState.ChainLabel, "ChainLabel");
            this.gridState.ChainLabel.Name = "ChainLabel";
            this.toolTip.SetToolTip(this.gridState.ChainLabel, resources.GetString("ChainLabel.ToolTip"));

            resources.ApplyResources(this.captionLabel, "captionLabel");
            this.captionLabel.Name = "captionLabel";
            this.toolTip.SetToolTip(this.captionLabel, resources.GetString("captionLabel.ToolTip"));

            resources.ApplyResources(this.gridState.SpotLabel, "SpotLabel");
            this.gridState.SpotLabel.Name = "SpotLabel";
            this.toolTip.SetToolTip(this.gridState.SpotLabel, resources.GetString("SpotLabel.ToolTip"));

            resources.ApplyResources(this.gridState.VolumeLabel, "VolumeLabel");
            this.gridState.VolumeLabel.Name = "VolumeLabel";
            this.toolTip.SetToolTip(this.gridState.VolumeLabel, resources.GetString("VolumeLabel.ToolTip"));

            resources.ApplyResources(this.detailsLayout, "detailsLayout");
            this.settingsLayout.SetColumnSpan(this.detailsLayout, 3);
            this.detailsLayout.Controls.Add(this.alertSoundTextBox, 0, 0);
            this.detailsLayout.Controls.Add(this.gridState.ApplyButton, 1, 0);
            this.detailsLayout.Controls.Add(this.gridState.ResetButton, 3, 0);
            this.detailsLayout.Controls.Add(this.gridState.CloseButton, 2, 0);
            this.detailsLayout.Name = "detailsLayout";

            this.alertSoundTextBox.Border.Class = "TextBoxBorder";
            this.alertSoundTextBox.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.alertSoundTextBox, "alertSoundTextBox");
            this.alertSoundTextBox.Name = "alertSoundTextBox";
            this.alertSoundTextBox.PreventEnterBeep = true;
            this.toolTip.SetToolTip(this.alertSoundTextBox, resources.GetString("alertSoundTextBox.ToolTip"));

            this.gridState.ApplyButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.gridState.ApplyButton, "ApplyButton");
            this.gridState.ApplyButton.Name = "ApplyButton";
            this.gridState.ApplyButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.gridState.ApplyButton, resources.GetString("ApplyButton.ToolTip"));

            this.gridState.ResetButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.gridState.ResetButton, "ResetButton");
            this.gridState.ResetButton.Image = (global::System.Drawing.Image)resources.GetObject("ResetButton.Image");
            this.gridState.ResetButton.Name = "ResetButton";
            this.gridState.ResetButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.gridState.ResetButton, resources.GetString("ResetButton.ToolTip"));

            this.gridState.CloseButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.gridState.CloseButton, "CloseButton");
            this.gridState.CloseButton.Image = (global::System.Drawing.Image)resources.GetObject("CloseButton.Image");
            this.gridState.CloseButton.Name = "CloseButton";
            this.gridState.CloseButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.gridState.CloseButton, resources.GetString("CloseButton.ToolTip"));

            resources.ApplyResources(this.filterLabel, "filterLabel");
            this.settingsLayout.SetColumnSpan(this.filterLabel, 3);
            this.styleManager.SetEnableAmbientSettings(this.filterLabel, global::DevComponents.DotNetBar.eAmbientSettings.All);
            this.filterLabel.Name = "filterLabel";

            resources.ApplyResources(this.checkLabel, "checkLabel");
            this.checkLabel.Name = "checkLabel";
            this.toolTip.SetToolTip(this.checkLabel, resources.GetString("checkLabel.ToolTip"));

            this.emailCheckBox.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.emailCheckBox, "emailCheckBox");
            this.emailCheckBox.Name = "emailCheckBox";
            this.emailCheckBox.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.emailCheckBox, resources.GetString("emailCheckBox.ToolTip"));

            resources.ApplyResources(this.gridState.ErrorLabel, "ErrorLabel");
            this.settingsLayout.SetColumnSpan(this.gridState.ErrorLabel, 2);
            this.gridState.ErrorLabel.Name = "ErrorLabel";
            this.toolTip.SetToolTip(this.gridState.ErrorLabel, resources.GetString("ErrorLabel.ToolTip"));

            resources.ApplyResources(this.gridState.MessageLabel, "MessageLabel");
            this.settingsLayout.SetColumnSpan(this.gridState.MessageLabel, 2);
            this.gridState.MessageLabel.Name = "MessageLabel";
            this.toolTip.SetToolTip(this.gridState.MessageLabel, resources.GetString("MessageLabel.ToolTip"));

            resources.ApplyResources(this.gammaLabel, "gammaLabel");
            this.settingsLayout.SetColumnSpan(this.gammaLabel, 4);
            this.styleManager.SetEnableAmbientSettings(this.gammaLabel, global::DevComponents.DotNetBar.eAmbientSettings.All);
            this.gammaLabel.Name = "gammaLabel";
            this.toolTip.SetToolTip(this.gammaLabel, resources.GetString("gammaLabel.ToolTip"));

            resources.ApplyResources(this.lblCount, "lblCount");
            this.settingsLayout.SetColumnSpan(this.lblCount, 2);
            this.lblCount.Name = "lblCount";
            this.toolTip.SetToolTip(this.lblCount, resources.GetString("lblCount.ToolTip"));

            this.settingsLayout.SetColumnSpan(this.ivLabel, 2);
            resources.ApplyResources(this.ivLabel, "ivLabel");
            this.styleManager.SetEnableAmbientSettings(this.ivLabel, global::DevComponents.DotNetBar.eAmbientSettings.All);
            this.ivLabel.Name = "ivLabel";
            this.toolTip.SetToolTip(this.ivLabel, resources.GetString("ivLabel.ToolTip"));

            resources.ApplyResources(this.footerLabel, "footerLabel");
            this.settingsLayout.SetColumnSpan(this.footerLabel, 4);
            this.styleManager.SetEnableAmbientSettings(this.footerLabel, global::DevComponents.DotNetBar.eAmbientSettings.All);
            this.footerLabel.Name = "footerLabel";

            resources.ApplyResources(this.hintLabel, "hintLabel");
            this.hintLabel.Name = "hintLabel";

            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 500;

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.settingsLayout);
            this.Controls.Add(this.hintLabel);
            this.Name = "GammaScalpingPanel";
            this.settingsLayout.ResumeLayout(false);
            this.settingsLayout.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.levelsInput)).EndInit();
            this.detailsLayout.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
#pragma warning restore 1591
