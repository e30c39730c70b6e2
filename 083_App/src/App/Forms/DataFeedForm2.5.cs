/*
 * Builds a fixed-size dialog with a panel holding a grid of labels, text boxes, drop-down lists
 * and three buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Forms
{
    internal sealed partial class DataFeedForm2 : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// The sync button's Click event runs OnSyncRequested.
        /// </summary>
        private void InitializeComponent()
        {
            #region

            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataFeedForm2));

            this.contentPanel = new PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.controls.titleLabel = new Label();
            this.captionLabel2 = new Label();
            this.controls.nameLabel = new Label();
            this.controls.saveButton = new ButtonX();
            this.controls.cancelButton = new ButtonX();
            this.controls.categoryComboBox = new ComboBoxEx();
            this.captionLabel = new Label();
            this.contractLabel = new Label();
            this.marketComboBox = new ComboBoxEx();
            this.controls.nameTextBox = new TextBoxX();
            this.codeTextBox = new TextBoxX();
            this.controls.syncButton = new ButtonX();

            FuturesSymbolForm.ApplyLayoutState<Control>(this.contentPanel, 191, 248);
            FuturesSymbolForm.ApplyLayoutState<Control>(this.layoutPanel, 79, 8);
            SymbolMappingForm.ShowControl<Control>(this, 'Ǻ', 413);

            SymbolGridForm.SetPanelCanvasColor<PanelEx>(this.contentPanel, Color.Empty, 214, 220);
            SymbolManager2.Resources.Forms.FormIBContractID.SetColorSchemeStyle<PanelEx>(this.contentPanel, eDotNetBarStyle.StyleManagerControlled, 70, 47);
            SymbolManager2.Resources.Forms.Common.GetControlCollection<Control>(this.contentPanel, 664, 'ʗ').Add(this.layoutPanel);
            LayoutBinder.SetDisabledBackColor<PanelEx>(this.contentPanel, Color.Empty, 'ŕ', 'Ň');
            SymbolOptionsForm.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, this.contentPanel, StringLookup.Resolve(961374079, null, 1, 8L), 'Ā', 'ŕ');
            ControlHelper.SetControlName<string, Control>(this.contentPanel, StringLookup.Resolve(961374078, null, 0, 8L), 'ƨ', 429);
            SymbolManager2.Resources.Forms.FormCategories.SetAlignment<ItemStyle>(SymbolGridForm.GetPanelItemStyle<PanelEx>(this.contentPanel, 21, ' '), StringAlignment.Center, 979, 1003);
            SymbolManager2.Resources.Forms.FormMarkets.SetColorSchemePart<ColorEx>(SymbolManager2.Resources.Forms.FormIBContractID.GetStyleColor<ItemStyle>(SymbolGridForm.GetPanelItemStyle<PanelEx>(this.contentPanel, 595, 'ɦ'), 723, 728), eColorSchemePart.PanelBackground, 599, 607);
            StringLookup.SetBorderType<ItemStyle>(SymbolGridForm.GetPanelItemStyle<PanelEx>(this.contentPanel, 31, '*'), eBorderType.SingleLine, 'ǒ', 454);
            SymbolManager2.Resources.Forms.FormMarkets.SetColorSchemePart<ColorEx>(SymbolManager2.Editors.FormIBContractID.GetBorderColor<ItemStyle>(SymbolGridForm.GetPanelItemStyle<PanelEx>(this.contentPanel, 624, 'Ʌ'), 993, 'χ'), eColorSchemePart.PanelBorder, 484, 492);
            SymbolManager2.Resources.Forms.FormMarkets.SetColorSchemePart<ColorEx>(SymbolManager2.Resources.Forms.FormIBContractID.GetStyleColor<ItemStyle>(SymbolGridForm.GetPanelItemStyle<PanelEx>(this.contentPanel, 545, 'Ȕ'), 772, 776), eColorSchemePart.PanelText, 983, 991);
            ControlStyler.SetGradientAngle<ItemStyle>(SymbolGridForm.GetPanelItemStyle<PanelEx>(this.contentPanel, 752, '˅'), 90, '˹', 'ʛ');

            SymbolOptionsForm.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, this.layoutPanel, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(12L, 224313675, null, 0), '\\', '\t');
            SymbolManager2.Resources.Forms.FuturesPanel.AddControl<TableLayoutControlCollection, Control>(DataGridForm.GetControls<TableLayoutPanel>(this.layoutPanel, 327, 'ž'), this.controls.titleLabel, 1, 1, '¤', 162);
            SymbolManager2.Resources.Forms.FuturesPanel.AddControl<TableLayoutControlCollection, Control>(DataGridForm.GetControls<TableLayoutPanel>(this.layoutPanel, 913, 'Ψ'), this.captionLabel2, 1, 2, 'ĩ', 303);
            SymbolManager2.Resources.Forms.FuturesPanel.AddControl<TableLayoutControlCollection, Control>(DataGridForm.GetControls<TableLayoutPanel>(this.layoutPanel, 67, 'z'), this.controls.nameLabel, 1, 3, '\u0010', 22);
            SymbolManager2.Resources.Forms.FuturesPanel.AddControl<TableLayoutControlCollection, Control>(DataGridForm.GetControls<TableLayoutPanel>(this.layoutPanel, 571, 'Ȃ'), this.controls.saveButton, 3, 7, 'ʌ', 650);
            SymbolManager2.Resources.Forms.FuturesPanel.AddControl<TableLayoutControlCollection, Control>(DataGridForm.GetControls<TableLayoutPanel>(this.layoutPanel, 396, 'Ƶ'), this.controls.cancelButton, 4, 7, 'C', 69);
            SymbolManager2.Resources.Forms.FuturesPanel.AddControl<TableLayoutControlCollection, Control>(DataGridForm.GetControls<TableLayoutPanel>(this.layoutPanel, 511, 'ǆ'), this.controls.categoryComboBox, 3, 2, 'Č', 266);
            SymbolManager2.Resources.Forms.FuturesPanel.AddControl<TableLayoutControlCollection, Control>(DataGridForm.GetControls<TableLayoutPanel>(this.layoutPanel, 526, 'ȷ'), this.captionLabel, 1, 4, 'ǽ', 507);
            SymbolManager2.Resources.Forms.FuturesPanel.AddControl<TableLayoutControlCollection, Control>(DataGridForm.GetControls<TableLayoutPanel>(this.layoutPanel, 918, 'ί'), this.contractLabel, 1, 5, 'Ļ', 317);
            SymbolManager2.Resources.Forms.FuturesPanel.AddControl<TableLayoutControlCollection, Control>(DataGridForm.GetControls<TableLayoutPanel>(this.layoutPanel, 962, 'ϻ'), this.marketComboBox, 3, 5, 'Ϧ', 992);
            SymbolManager2.Resources.Forms.FuturesPanel.AddControl<TableLayoutControlCollection, Control>(DataGridForm.GetControls<TableLayoutPanel>(this.layoutPanel, 497, 'ǈ'), this.controls.nameTextBox, 3, 3, 'ϝ', 987);
            SymbolManager2.Resources.Forms.FuturesPanel.AddControl<TableLayoutControlCollection, Control>(DataGridForm.GetControls<TableLayoutPanel>(this.layoutPanel, 445, 'Ƅ'), this.codeTextBox, 3, 4, '˓', 725);
            SymbolManager2.Resources.Forms.FuturesPanel.AddControl<TableLayoutControlCollection, Control>(DataGridForm.GetControls<TableLayoutPanel>(this.layoutPanel, 605, 'ɤ'), this.controls.syncButton, 1, 7, 'ϭ', 1003);
            ControlHelper.SetControlName<string, Control>(this.layoutPanel, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(6L, 224313678, null, 5), 'ϕ', 976);

            SymbolOptionsForm.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, this.controls.titleLabel, StringLookup.Resolve(961374066, null, 8, 7L), 'ɋ', 'Ȟ');
            LayoutBinder.SetColumnSpan<Control, TableLayoutPanel>(this.layoutPanel, this.controls.titleLabel, 4, 262, 'Ń');
            ControlHelper.SetControlName<string, Control>(this.controls.titleLabel, StringLookup.Resolve(961374074, null, 0, 4L), 'ˀ', 709);

            SymbolOptionsForm.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, this.captionLabel2, DecodeText(5, 1071695872, 7), 'ʠ', '˵');
            LayoutBinder.SetColumnSpan<Control, TableLayoutPanel>(this.layoutPanel, this.captionLabel2, 2, 224, '¥');
            ControlHelper.SetControlName<string, Control>(this.captionLabel2, DecodeText(18, 1071695874, 5), 'ĥ', 288);

            SymbolOptionsForm.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, this.controls.nameLabel, SymbolComboHelper.DecryptString(1814564123, 8, 12L, '\u0092'), 'ō', 'Ę');
            LayoutBinder.SetColumnSpan<Control, TableLayoutPanel>(this.layoutPanel, this.controls.nameLabel, 2, 676, 'ˡ');
            ControlHelper.SetControlName<string, Control>(this.controls.nameLabel, SymbolComboHelper.DecryptString(1814564113, 2, 0L, '\u009C'), 'Ö', 211);

            DataFeedForm.SetAccessibleRole<Control>(this.controls.saveButton, AccessibleRole.PushButton, 766, 'ʱ');
            SymbolOptionsForm.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, this.controls.saveButton, SymbolComboHelper.DecryptString(1814563179, 5, 3L, '½'), 'Ʀ', 'ǳ');
            ControlHelper.SetControlName<string, Control>(this.controls.saveButton, SymbolComboHelper.DecryptString(1814563176, 6, 2L, 'è'), 'ƨ', 429);
            SymbolManager2.Resources.Forms.OptionsPanel.SetButtonStyle<PopupItemControl>(this.controls.saveButton, eDotNetBarStyle.StyleManagerControlled, 44, '\u0010');
            DirectoryCleanupForm.AddClickHandler<Control, EventHandler>(this.controls.saveButton, new EventHandler(this.SaveTransaction), 306, 278);

            DataFeedForm.SetAccessibleRole<Control>(this.controls.cancelButton, AccessibleRole.PushButton, 74, '\u0005');
            BrokerSelectionForm.SetButtonResult<ButtonX>(this.controls.cancelButton, DialogResult.Cancel, 488, 421);
            SymbolOptionsForm.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, this.controls.cancelButton, DataFeedForm.LookupText(1L, 5, 851695058), 'Γ', 'φ');
            ControlHelper.SetControlName<string, Control>(this.controls.cancelButton, DataFeedForm.LookupText(7L, 3, 851695060), 'ħ', 290);
            SymbolManager2.Resources.Forms.OptionsPanel.SetButtonStyle<PopupItemControl>(this.controls.cancelButton, eDotNetBarStyle.StyleManagerControlled, 531, 'ȯ');

            LayoutBinder.SetColumnSpan<Control, TableLayoutPanel>(this.layoutPanel, this.controls.categoryComboBox, 2, 601, 'Ȝ');
            SymbolManager2.Resources.NewSecurities.Common.SetDisplayMember<ListControl, string>(this.controls.categoryComboBox, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(1L, 224314383, null, 0), 235, 198);
            SymbolOptionsForm.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, this.controls.categoryComboBox, SymbolComboHelper.DecryptString(1814563746, 5, 14L, '¦'), 'l', '9');
            ProgressForm.SetDrawMode<ComboBox>(this.controls.categoryComboBox, DrawMode.OwnerDrawFixed, 448, 'ǉ');
            SymbolMappingForm.SetDropDownStyle<ComboBox>(this.controls.categoryComboBox, ComboBoxStyle.DropDownList, 'ȵ', 550);
            SymbolManager2.Resources.NewSecurities.Common.SetFormattingEnabled<ListControl>(this.controls.categoryComboBox, true, 'È', 'å');
            ControlHelper.SetControlName<string, Control>(this.controls.categoryComboBox, SymbolComboHelper.DecryptString(1814563759, 8, 14L, '('), '\u0309', 780);
            BrokerSelectionForm.SetComboStyle<ComboBoxEx>(this.controls.categoryComboBox, eDotNetBarStyle.StyleManagerControlled, 'ν', 1008);

            SymbolOptionsForm.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, this.captionLabel, StringLookup.Resolve(961372250, null, 6, 5L), 'Ž', 'Ĩ');
            LayoutBinder.SetColumnSpan<Control, TableLayoutPanel>(this.layoutPanel, this.captionLabel, 2, 795, '\u035E');
            ControlHelper.SetControlName<string, Control>(this.captionLabel, StringLookup.Resolve(961372248, null, 4, 9L), 'ʁ', 644);

            SymbolOptionsForm.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, this.contractLabel, DataFeedForm.LookupText(5L, 4, 851695060), '˿', 'ʪ');
            LayoutBinder.SetColumnSpan<Control, TableLayoutPanel>(this.layoutPanel, this.contractLabel, 2, 575, 'ɺ');
            this.contractLabel.Name = DataFeedForm.LookupText(11L, 0, 851695056);

            this.layoutPanel.SetColumnSpan(this.marketComboBox, 2);
            this.marketComboBox.DisplayMember = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(9L, 224314378, null, 5);
            resources.ApplyResources(this.marketComboBox, StringDecoder.Decode('¾', 15, 1455498191, 3));
            this.marketComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.marketComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.marketComboBox.FormattingEnabled = true;
            this.marketComboBox.Name = StringDecoder.Decode('0', 9, 1455498191, 3);
            this.marketComboBox.Style = eDotNetBarStyle.StyleManagerControlled;

            this.controls.nameTextBox.Border.Class = DecodeText(27, 1071696317, 8);
            this.controls.nameTextBox.Border.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.controls.nameTextBox, 2);
            resources.ApplyResources(this.controls.nameTextBox, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(5L, 224316723, null, 7));
            this.controls.nameTextBox.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(11L, 224316721, null, 5);
            this.controls.nameTextBox.PreventEnterBeep = true;

            this.codeTextBox.Border.Class = DecodeText(28, 1071696307, 6);
            this.codeTextBox.Border.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.codeTextBox, 2);
            resources.ApplyResources(this.codeTextBox, SymbolComboHelper.DecryptString(1814563179, 0, 9L, '7'));
            this.codeTextBox.Name = SymbolComboHelper.DecryptString(1814563181, 6, 9L, '»');
            this.codeTextBox.PreventEnterBeep = true;

            this.controls.syncButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.controls.syncButton, DataFeedForm.LookupText(0L, 8, 851695045));
            this.controls.syncButton.Name = DataFeedForm.LookupText(6L, 8, 851695045);
            this.controls.syncButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.controls.syncButton.Click += new EventHandler(this.OnSyncRequested);

            resources.ApplyResources(this, StringLookup.Resolve(961374067, null, 5, 10L));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.contentPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringDecoder.Decode('õ', 12, 1455500624, 0);
            this.contentPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);

            #endregion
        }
    }
}
