/*
 * Builds the dialog's controls, places them on a table grid, applies their resources and wires
 * their selection and click handlers. Separately, a right-click shows a two-option prompt, and a
 * result of 100 reloads the broker futures.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using SymbolManager2.Resources.Forms;

namespace SecurityGrid
{
	internal sealed partial class CommissionEditorForm : MetroForm
	{
		/// <summary>
		/// Layout stays suspended while controls are configured and resumes only at the end, so the
		/// table arranges its cells once.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CommissionEditorForm));
			this.contentPanel = new PanelEx();
			this.brokerPanel.tablePanel = new beeUI.beeTableLayoutPanel();
			this.brokerPanel.checkList = new beeUI.beeCheckBoxList();
			this.brokerPanel.titleLabel = new System.Windows.Forms.Label();
			this.brokerPanel.descriptionLabel = new System.Windows.Forms.Label();
			this.titleLabel = new System.Windows.Forms.Label();
			this.brokerPanel.choiceBox = new ComboBoxEx();
			this.brokerPanel.okButton = new ButtonX();
			this.brokerPanel.cancelButton = new ButtonX();
			this.marketComboBox = new ComboBoxEx();
			this.brokerPanel.statusLabel = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.HintLabel = new System.Windows.Forms.Label();
			this.SymbolComboBox = new ComboBoxEx();
			this.brokerPanel.helpButton = new ButtonX();
			this.applyButton = new ButtonX();
			this.contentPanel.SuspendLayout();
			this.brokerPanel.tablePanel.SuspendLayout();
			this.SuspendLayout();
			// contentPanel
			this.contentPanel.CanvasColor = Color.Empty;
			this.contentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.contentPanel.Controls.Add(this.brokerPanel.tablePanel);
			this.contentPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.contentPanel, PurchaseOrderPanel.ReadTableString(2, 4, typeof(SymbolManager2.Resources.NewSecurities.Common), 1009689405));
			this.contentPanel.Name = PurchaseOrderPanel.ReadTableString(15, 2, typeof(SymbolManager2.Resources.Forms.FormWizardCommissioni), 1009689403);
			this.contentPanel.Style.Alignment = StringAlignment.Center;
			this.contentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.contentPanel.Style.Border = eBorderType.SingleLine;
			this.contentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.contentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.contentPanel.Style.GradientAngle = 90;
			// tablePanel
			resources.ApplyResources(this.brokerPanel.tablePanel, LegendForm.DecodeString(174625567, 1, null));
			this.brokerPanel.tablePanel.Controls.Add(this.brokerPanel.checkList, 3, 4);
			this.brokerPanel.tablePanel.Controls.Add(this.brokerPanel.titleLabel, 1, 1);
			this.brokerPanel.tablePanel.Controls.Add(this.brokerPanel.descriptionLabel, 1, 2);
			this.brokerPanel.tablePanel.Controls.Add(this.titleLabel, 1, 3);
			this.brokerPanel.tablePanel.Controls.Add(this.brokerPanel.choiceBox, 3, 3);
			this.brokerPanel.tablePanel.Controls.Add(this.brokerPanel.okButton, 3, 9);
			this.brokerPanel.tablePanel.Controls.Add(this.brokerPanel.cancelButton, 4, 9);
			this.brokerPanel.tablePanel.Controls.Add(this.marketComboBox, 3, 2);
			this.brokerPanel.tablePanel.Controls.Add(this.brokerPanel.statusLabel, 1, 4);
			this.brokerPanel.tablePanel.Controls.Add(this.statusLabel, 1, 5);
			this.brokerPanel.tablePanel.Controls.Add(this.HintLabel, 1, 7);
			this.brokerPanel.tablePanel.Controls.Add(this.SymbolComboBox, 3, 7);
			this.brokerPanel.tablePanel.Controls.Add(this.brokerPanel.helpButton, 1, 9);
			this.brokerPanel.tablePanel.Controls.Add(this.applyButton, 3, 6);
			this.brokerPanel.tablePanel.Name = LegendForm.DecodeString(174625562, 4, null);
			// checkList
			this.brokerPanel.checkList.Border.Class = LegendForm.DecodeString(174627477, 0, null);
			this.brokerPanel.checkList.Border.CornerType = eCornerType.Square;
			this.brokerPanel.checkList.CheckBoxes = true;
			this.brokerPanel.tablePanel.SetColumnSpan(this.brokerPanel.checkList, 2);
			resources.ApplyResources(this.brokerPanel.checkList, LegendForm.DecodeStringAlt(1L, 12, 2, 1476780322));
			this.brokerPanel.checkList.HeaderStyle = ColumnHeaderStyle.None;
			this.brokerPanel.checkList.HideSelection = false;
			this.brokerPanel.checkList.Name = LegendForm.DecodeStringAlt(9L, 29, 0, 1476780320);
			this.brokerPanel.tablePanel.SetRowSpan(this.brokerPanel.checkList, 2);
			this.brokerPanel.checkList.UseCompatibleStateImageBehavior = false;
			this.brokerPanel.checkList.View = View.Details;
			// brokerPanel.titleLabel
			resources.ApplyResources(this.brokerPanel.titleLabel, LegendForm.DecodeString(174625565, 7, null));
			this.brokerPanel.tablePanel.SetColumnSpan(this.brokerPanel.titleLabel, 4);
			this.brokerPanel.titleLabel.Name = LegendForm.DecodeString(174625567, 5, null);
			// descriptionLabel
			resources.ApplyResources(this.brokerPanel.descriptionLabel, CommissionForm.DecodeText(17, 's', 659077098, 8));
			this.brokerPanel.tablePanel.SetColumnSpan(this.brokerPanel.descriptionLabel, 2);
			this.brokerPanel.descriptionLabel.Name = CommissionForm.DecodeText(5, ',', 659077095, 5);
			// titleLabel
			resources.ApplyResources(this.titleLabel, LegendForm.DecodeString(174626507, 0, null));
			this.brokerPanel.tablePanel.SetColumnSpan(this.titleLabel, 2);
			this.titleLabel.Name = LegendForm.DecodeString(174626506, 1, null);
			// choiceBox
			this.brokerPanel.tablePanel.SetColumnSpan(this.brokerPanel.choiceBox, 2);
			this.brokerPanel.choiceBox.DisplayMember = FormSectors.DecodeName(1, null, typeof(IntTable), 1750130414);
			resources.ApplyResources(this.brokerPanel.choiceBox, CommissionForm.DecodeText(20, '\u000B', 659076674, 5));
			this.brokerPanel.choiceBox.DrawMode = DrawMode.OwnerDrawFixed;
			this.brokerPanel.choiceBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.brokerPanel.choiceBox.FormattingEnabled = true;
			this.brokerPanel.choiceBox.Name = CommissionForm.DecodeText(3, '¹', 659076678, 1);
			this.brokerPanel.choiceBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this.brokerPanel.choiceBox.SelectedIndexChanged += new EventHandler(this.OnValidateTick);
			// okButton
			this.brokerPanel.okButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.brokerPanel.okButton, BrokersForm.DecodeLookupString(7, 509995525, null));
			this.brokerPanel.okButton.Name = BrokersForm.DecodeLookupString(4, 509995526, null);
			this.brokerPanel.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.brokerPanel.okButton.Click += new EventHandler(this.SaveAndClose);
			// cancelButton
			this.brokerPanel.cancelButton.AccessibleRole = AccessibleRole.PushButton;
			this.brokerPanel.cancelButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.brokerPanel.cancelButton, LegendForm.DecodeString(174626514, 6, null));
			this.brokerPanel.cancelButton.Name = LegendForm.DecodeString(174626513, 5, null);
			this.brokerPanel.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			// marketComboBox
			this.brokerPanel.tablePanel.SetColumnSpan(this.marketComboBox, 2);
			this.marketComboBox.DisplayMember = FormSectors.DecodeName(8, null, typeof(ReaderColumnTypeC), 1750130407);
			resources.ApplyResources(this.marketComboBox, CommissionForm.DecodeText(0, 'F', 659076053, 8));
			this.marketComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this.marketComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.marketComboBox.FormattingEnabled = true;
			this.marketComboBox.Name = CommissionForm.DecodeText(27, '\u000C', 659076060, 1);
			this.marketComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this.marketComboBox.SelectedIndexChanged += new EventHandler(this.OnRefreshTick);
			// brokerPanel.statusLabel
			resources.ApplyResources(this.brokerPanel.statusLabel, LegendForm.DecodeString(174626230, 4, null));
			this.brokerPanel.tablePanel.SetColumnSpan(this.brokerPanel.statusLabel, 2);
			this.brokerPanel.statusLabel.Name = LegendForm.DecodeString(174626227, 1, null);
			// statusLabel
			resources.ApplyResources(this.statusLabel, LegendForm.DecodeStringAlt(8L, 21, 5, 1476780374));
			this.brokerPanel.tablePanel.SetColumnSpan(this.statusLabel, 2);
			this.statusLabel.Name = LegendForm.DecodeStringAlt(6L, 29, 6, 1476780373);
			// HintLabel
			resources.ApplyResources(this.HintLabel, FormSectors.DecodeName(3, null, typeof(LegendLoader.DerivedRecord), 1750128647));
			this.brokerPanel.tablePanel.SetColumnSpan(this.HintLabel, 2);
			this.HintLabel.Name = FormSectors.DecodeName(2, null, typeof(BrokerRecord), 1750128646);
			// SymbolComboBox
			this.brokerPanel.tablePanel.SetColumnSpan(this.SymbolComboBox, 2);
			this.SymbolComboBox.DisplayMember = FormSectors.DecodeName(0, null, typeof(SymbolManager2.Resources.Forms.FormLegend), 1750130415);
			resources.ApplyResources(this.SymbolComboBox, LegendForm.DecodeStringAlt(14L, 15, 7, 1476780379));
			this.SymbolComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this.SymbolComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.SymbolComboBox.FormattingEnabled = true;
			this.SymbolComboBox.Name = LegendForm.DecodeStringAlt(15L, 3, 7, 1476780379);
			this.SymbolComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			// helpButton
			this.brokerPanel.helpButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.brokerPanel.helpButton, LegendForm.DecodeString(174626231, 8, null));
			this.brokerPanel.helpButton.Name = LegendForm.DecodeString(174626234, 5, null);
			this.brokerPanel.helpButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.brokerPanel.helpButton.Click += new EventHandler(this.LoadFuturesSymbolsClick);
			// applyButton
			this.applyButton.AccessibleRole = AccessibleRole.PushButton;
			this.brokerPanel.tablePanel.SetColumnSpan(this.applyButton, 2);
			resources.ApplyResources(this.applyButton, BrokersForm.DecodeLookupString(2, 509993401, null));
			this.applyButton.Name = BrokersForm.DecodeLookupString(0, 509993403, null);
			this.applyButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.applyButton.Click += new EventHandler(this.OnTestConnectionClick);
			// CommissionEditorForm
			resources.ApplyResources(this, LegendForm.DecodeString(174625575, 1, null));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.contentPanel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = CommissionForm.DecodeText(22, 'ý', 659075575, 1);
			this.contentPanel.ResumeLayout(false);
			this.brokerPanel.tablePanel.ResumeLayout(false);
			this.brokerPanel.tablePanel.PerformLayout();
			this.ResumeLayout(false);
		}

		private void HandleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Left and middle clicks do nothing.
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			int result = ComboCellEditor.ShowTaskMessage<string, string, IWin32Window, string, string, string>(
				SymbolManager2.Resources.NewSecurities.Common.MessageCaption(),
				SymbolManager2.Resources.NewSecurities.Common.MessageText(),
				new string[]
				{
					SymbolManager2.Resources.Forms.Common.FirstOption(),
					SymbolManager2.Resources.Forms.Common.SecondOption()
				},
				null,
				LegendForm.DecodeStringAlt(6L, 12, 5, 1476781564),
				LegendForm.DecodeStringAlt(5L, 0, 8, 1476781553),
				false,
				LegendForm.DecodeStringAlt(0L, 22, 5, 1476781564),
				506,
				'Ǌ');
			if (result == 100)
			{
				this.ReloadBrokerFutures(null, null);
			}
		}

		[System.Security.SecuritySafeCritical]
		static CommissionEditorForm()
		{
			// Runs once, before the first instance is created or any static member is used.
			FormLegend.Initialize();
		}

		[System.Security.SecuritySafeCritical]
		internal static void CloseReader<TReader>(TReader reader, int key, char salt) where TReader : DbDataReader
		{
			reader.Close();
		}
	}
}
