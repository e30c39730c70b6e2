/*
 * Builds a fixed-size dialog with labels, three drop-down combo boxes, a checkbox list and four
 * buttons inside a table layout, several of them held on contractState. Selection changes and
 * clicks go to handlers in the rest of the partial class, and a right-click prompt can reload
 * data.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SymbolManager2.Forms;
using beeUI;
using DevComponents.DotNetBar.Metro;

namespace App.Forms;

internal sealed partial class ContractEditorForm2 : MetroForm
{
	static ContractEditorForm2()
	{
		Bootstrapper.Ⴄ();
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractEditorForm2));
		actionPanel = new PanelEx();
		contractState.Ⴍ = new beeTableLayoutPanel();
		contractState.ႷႠ = new beeCheckBoxList();
		titleLabel = new Label();
		statusLabel = new Label();
		contractState.Ⴄ = new Label();
		feedComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
		contractState.Ⴓ = new ButtonX();
		cancelButton = new ButtonX();
		contractState.Ⴐ = new DevComponents.DotNetBar.Controls.ComboBoxEx();
		descriptionLabel = new Label();
		instructionLabel = new Label();
		hintLabel = new Label();
		contractState.Ⴈ = new DevComponents.DotNetBar.Controls.ComboBoxEx();
		contractState.Ⴜ = new ButtonX();
		browseButton = new ButtonX();
		actionPanel.SuspendLayout();
		contractState.Ⴍ.SuspendLayout();
		SuspendLayout();
		actionPanel.CanvasColor = System.Drawing.Color.Empty;
		actionPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
		actionPanel.Controls.Add(contractState.Ⴍ);
		actionPanel.DisabledBackColor = System.Drawing.Color.Empty;
		resources.ApplyResources(actionPanel, DataFeedForm2.DecodeText(31, 1071695878, 1));
		actionPanel.Name = DataFeedForm2.DecodeText(9, 1071695876, 3);
		actionPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
		actionPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		actionPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		actionPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		actionPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		actionPanel.Style.GradientAngle = 90;
		resources.ApplyResources(contractState.Ⴍ, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(2L, 224314374, null, 5));
		contractState.Ⴍ.Controls.Add(contractState.ႷႠ, 2, 4);
		contractState.Ⴍ.Controls.Add(titleLabel, 1, 1);
		contractState.Ⴍ.Controls.Add(statusLabel, 1, 2);
		contractState.Ⴍ.Controls.Add(contractState.Ⴄ, 1, 3);
		contractState.Ⴍ.Controls.Add(feedComboBox, 3, 3);
		contractState.Ⴍ.Controls.Add(contractState.Ⴓ, 3, 9);
		contractState.Ⴍ.Controls.Add(cancelButton, 4, 9);
		contractState.Ⴍ.Controls.Add(contractState.Ⴐ, 3, 2);
		contractState.Ⴍ.Controls.Add(descriptionLabel, 1, 4);
		contractState.Ⴍ.Controls.Add(instructionLabel, 1, 5);
		contractState.Ⴍ.Controls.Add(hintLabel, 1, 7);
		contractState.Ⴍ.Controls.Add(contractState.Ⴈ, 3, 7);
		contractState.Ⴍ.Controls.Add(contractState.Ⴜ, 1, 9);
		contractState.Ⴍ.Controls.Add(browseButton, 3, 6);
		contractState.Ⴍ.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224314371, null, 0);
		contractState.ႷႠ.Border.Class = DataFeedForm2.DecodeText(16, 1071694147, 3);
		contractState.ႷႠ.Border.CornerType = eCornerType.Square;
		contractState.ႷႠ.CheckBoxes = true;
		contractState.Ⴍ.SetColumnSpan(contractState.ႷႠ, 2);
		resources.ApplyResources(contractState.ႷႠ, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(7L, 224313640, null, 1));
		contractState.ႷႠ.HeaderStyle = ColumnHeaderStyle.None;
		contractState.ႷႠ.MultiSelect = false;
		contractState.ႷႠ.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(11L, 224313640, null, 1);
		contractState.Ⴍ.SetRowSpan(contractState.ႷႠ, 2);
		contractState.ႷႠ.UseCompatibleStateImageBehavior = false;
		contractState.ႷႠ.View = View.Details;
		resources.ApplyResources(titleLabel, StringLookup.ႭႠ(961374074, null, 4, 2L));
		contractState.Ⴍ.SetColumnSpan(titleLabel, 4);
		titleLabel.Name = StringLookup.ႭႠ(961374073, null, 7, 13L);
		resources.ApplyResources(statusLabel, SymbolComboHelper.DecryptString(1814564115, 0, 7L, '³'));
		contractState.Ⴍ.SetColumnSpan(statusLabel, 2);
		statusLabel.Name = SymbolComboHelper.DecryptString(1814564119, 4, 10L, 'å');
		resources.ApplyResources(contractState.Ⴄ, SymbolComboHelper.DecryptString(1814563858, 2, 3L, 'F'));
		contractState.Ⴍ.SetColumnSpan(contractState.Ⴄ, 2);
		contractState.Ⴄ.Name = SymbolComboHelper.DecryptString(1814563858, 2, 5L, '\u000E');
		contractState.Ⴍ.SetColumnSpan(feedComboBox, 2);
		feedComboBox.DisplayMember = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(6L, 224314377, null, 6);
		resources.ApplyResources(feedComboBox, SymbolComboHelper.DecryptString(1814563871, 5, 6L, '2'));
		feedComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		feedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		feedComboBox.FormattingEnabled = true;
		feedComboBox.Name = SymbolComboHelper.DecryptString(1814563865, 3, 7L, ';');
		feedComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
		feedComboBox.SelectedIndexChanged += new System.EventHandler(ResetContractState);
		contractState.Ⴓ.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		resources.ApplyResources(contractState.Ⴓ, StringLookup.ႭႠ(961373255, null, 3, 3L));
		contractState.Ⴓ.Name = StringLookup.ႭႠ(961373248, null, 4, 1L);
		contractState.Ⴓ.Style = eDotNetBarStyle.StyleManagerControlled;
		contractState.Ⴓ.Click += new System.EventHandler(OnSaveClicked);
		cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		resources.ApplyResources(cancelButton, StringDecoder.ႣႣ('@', 12, 1455498390, 5));
		cancelButton.Name = StringDecoder.ႣႣ('Ý', 15, 1455498390, 5);
		cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
		contractState.Ⴍ.SetColumnSpan(contractState.Ⴐ, 2);
		contractState.Ⴐ.DisplayMember = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(9L, 224314378, null, 5);
		resources.ApplyResources(contractState.Ⴐ, SymbolComboHelper.DecryptString(1814563865, 4, 9L, '0'));
		contractState.Ⴐ.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		contractState.Ⴐ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		contractState.Ⴐ.FormattingEnabled = true;
		contractState.Ⴐ.Name = SymbolComboHelper.DecryptString(1814563868, 1, 5L, '½');
		contractState.Ⴐ.Style = eDotNetBarStyle.StyleManagerControlled;
		contractState.Ⴐ.SelectedIndexChanged += new System.EventHandler(ApplyContractState);
		resources.ApplyResources(descriptionLabel, StringLookup.ႭႠ(961373372, null, 3, 7L));
		contractState.Ⴍ.SetColumnSpan(descriptionLabel, 2);
		descriptionLabel.Name = StringLookup.ႭႠ(961373375, null, 0, 5L);
		resources.ApplyResources(instructionLabel, StringDecoder.ႣႣ('±', 14, 1455498395, 7));
		contractState.Ⴍ.SetColumnSpan(instructionLabel, 2);
		instructionLabel.Name = StringDecoder.ႣႣ('Á', 12, 1455498398, 2);
		resources.ApplyResources(hintLabel, StringLookup.ႭႠ(961373254, null, 7, 11L));
		contractState.Ⴍ.SetColumnSpan(hintLabel, 2);
		hintLabel.Name = StringLookup.ႭႠ(961373253, null, 4, 1L);
		contractState.Ⴍ.SetColumnSpan(contractState.Ⴈ, 2);
		contractState.Ⴈ.DisplayMember = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(9L, 224314377, null, 6);
		resources.ApplyResources(contractState.Ⴈ, StringDecoder.ႣႣ('Ü', 15, 1455498386, 4));
		contractState.Ⴈ.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		contractState.Ⴈ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		contractState.Ⴈ.FormattingEnabled = true;
		contractState.Ⴈ.Name = StringDecoder.ႣႣ('ä', 6, 1455498387, 5);
		contractState.Ⴈ.Style = eDotNetBarStyle.StyleManagerControlled;
		contractState.Ⴜ.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		resources.ApplyResources(contractState.Ⴜ, StringLookup.ႭႠ(961373362, null, 0, 10L));
		contractState.Ⴜ.Name = StringLookup.ႭႠ(961373361, null, 3, 5L);
		contractState.Ⴜ.Style = eDotNetBarStyle.StyleManagerControlled;
		contractState.Ⴜ.Click += new System.EventHandler(SaveContractClick);
		browseButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		contractState.Ⴍ.SetColumnSpan(browseButton, 2);
		resources.ApplyResources(browseButton, DataFeedForm2.DecodeText(23, 1071696014, 6));
		browseButton.Name = DataFeedForm2.DecodeText(4, 1071696012, 4);
		browseButton.Style = eDotNetBarStyle.StyleManagerControlled;
		browseButton.Click += new System.EventHandler(RefreshClick);
		resources.ApplyResources(this, StringLookup.ႭႠ(961374071, null, 1, 7L));
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(actionPanel);
		DoubleBuffered = true;
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(7L, 224316616, null, 0);
		actionPanel.ResumeLayout(false);
		contractState.Ⴍ.ResumeLayout(false);
		contractState.Ⴍ.PerformLayout();
		ResumeLayout(false);
	}

	private void ShowContextMenuOnRightClick(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		// Any button other than the right one leaves the handler without showing the prompt.
		if (e.Button != System.Windows.Forms.MouseButtons.Right)
		{
			return;
		}
		if (SymbolManager2.Properties.Resources.ႠႳ<string, IWin32Window, string, string, string, string>(SymbolManager2.Resources.NewSecurities.Common.ႥႨ(), SymbolManager2.Resources.NewSecurities.Common.ႥႣ(), new string[2]
		{
			SymbolManager2.Resources.Forms.Common.ႳႳႭ(),
			SymbolManager2.Resources.Forms.Common.ႳႨႠ()
		}, null, DataFeedForm.LookupText(0L, 0, 851695589), DataFeedForm.LookupText(15L, 2, 851695591), false, DataFeedForm.LookupText(12L, 2, 851695591), 842, 880) == 100)
		{
			// The load runs only when the prompt returns 100, and it gets null for both sender and
			// event arguments.
			LoadBankFutures(null, null);
		}
	}

	internal static bool IsColumnNull<T0>(T0 reader, int ordinal, char key1, char key2) where T0 : System.Data.Common.DbDataReader
	{
		return reader.IsDBNull(ordinal);
	}
}
