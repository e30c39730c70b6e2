using System.ComponentModel;
using DevComponents.Editors;
using beeUI;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using System.Drawing;
using System;
using System.Windows.Forms;

namespace DataImport
{
	internal sealed partial class OrderEntryPanel : UserControl
	{
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OrderEntryPanel));
			controls.ButtonPanel = new PanelEx();
			controls.MainLayout = new beeTableLayoutPanel();
			controls.TitleLabel = new Label();
			ActionButton = new ButtonX();
			controls.ApplyButton = new ButtonX();
			controls.FromLabel = new Label();
			controls.ToLabel = new Label();
			TitleLabel = new Label();
			controls.UnitLabel = new Label();
			NotesBox = new TextBoxX();
			controls.MinValueInput = new beeDoubleInput();
			controls.MaxValueInput = new beeDoubleInput();
			controls.FirstComboBox = new ComboBoxEx();
			controls.SecondComboBox = new ComboBoxEx();
			controls.ButtonPanel.SuspendLayout();
			controls.MainLayout.SuspendLayout();
			((ISupportInitialize)controls.MinValueInput).BeginInit();
			((ISupportInitialize)controls.MaxValueInput).BeginInit();
			SuspendLayout();
			controls.ButtonPanel.CanvasColor = SystemColors.Control;
			controls.ButtonPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			controls.ButtonPanel.Controls.Add(controls.MainLayout);
			controls.ButtonPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(controls.ButtonPanel, "panel1");
			controls.ButtonPanel.Name = "panel1";
			controls.ButtonPanel.Style.Alignment = StringAlignment.Center;
			controls.ButtonPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			controls.ButtonPanel.Style.Border = eBorderType.SingleLine;
			controls.ButtonPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			controls.ButtonPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			controls.ButtonPanel.Style.GradientAngle = 90;
			controls.MainLayout.BackColor = Color.Transparent;
			resources.ApplyResources(controls.MainLayout, "TableLayoutPanel1");
			controls.MainLayout.Controls.Add(controls.TitleLabel, 0, 1);
			controls.MainLayout.Controls.Add(ActionButton, 2, 7);
			controls.MainLayout.Controls.Add(controls.ApplyButton, 3, 7);
			controls.MainLayout.Controls.Add(controls.FromLabel, 0, 4);
			controls.MainLayout.Controls.Add(controls.ToLabel, 0, 3);
			controls.MainLayout.Controls.Add(TitleLabel, 0, 2);
			controls.MainLayout.Controls.Add(controls.UnitLabel, 0, 5);
			controls.MainLayout.Controls.Add(NotesBox, 1, 1);
			controls.MainLayout.Controls.Add(controls.MinValueInput, 1, 2);
			controls.MainLayout.Controls.Add(controls.MaxValueInput, 1, 3);
			controls.MainLayout.Controls.Add(controls.FirstComboBox, 1, 4);
			controls.MainLayout.Controls.Add(controls.SecondComboBox, 1, 5);
			controls.MainLayout.Name = "TableLayoutPanel1";
			resources.ApplyResources(controls.TitleLabel, "lblSymbol");
			controls.TitleLabel.Name = "lblSymbol";
			ActionButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(ActionButton, "btnOrder");
			ActionButton.Name = "btnOrder";
			ActionButton.Style = eDotNetBarStyle.StyleManagerControlled;
			controls.ApplyButton.AccessibleRole = AccessibleRole.PushButton;
			controls.ApplyButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(controls.ApplyButton, "lblBrokerConfiguration");
			controls.ApplyButton.Name = "lblBrokerConfiguration";
			controls.ApplyButton.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(controls.FromLabel, "lblBroker");
			controls.FromLabel.Name = "lblBroker";
			resources.ApplyResources(controls.ToLabel, "lblCurrency");
			controls.ToLabel.Name = "lblCurrency";
			resources.ApplyResources(TitleLabel, "TitleLabel");
			TitleLabel.Name = "TitleLabel";
			resources.ApplyResources(controls.UnitLabel, "UnitLabel");
			controls.UnitLabel.Name = "UnitLabel";
			NotesBox.Border.Class = "TextBoxBorder";
			NotesBox.Border.CornerType = eCornerType.Square;
			controls.MainLayout.SetColumnSpan(NotesBox, 3);
			resources.ApplyResources(NotesBox, "txtNotes");
			NotesBox.Name = "txtNotes";
			NotesBox.PreventEnterBeep = true;
			controls.MinValueInput.AutoSetIncrement = false;
			controls.MinValueInput.BackgroundStyle.Class = "DataGridViewCheckBoxX";
			controls.MinValueInput.BackgroundStyle.CornerType = eCornerType.Square;
			controls.MinValueInput.ButtonFreeText.Shortcut = eShortcut.F2;
			controls.MainLayout.SetColumnSpan(controls.MinValueInput, 3);
			controls.MinValueInput.DisplayFormat = "{0:n5}";
			resources.ApplyResources(controls.MinValueInput, "dblCommand");
			controls.MinValueInput.Increment = 1.0;
			controls.MinValueInput.Name = "dblCommand";
			controls.MinValueInput.ShowUpDown = true;
			controls.MinValueInput.ValueChangedTrigger = eTriggerType.KeyUpTimer;
			controls.MaxValueInput.AutoSetIncrement = false;
			controls.MaxValueInput.BackgroundStyle.Class = "DataGridViewCheckBoxX";
			controls.MaxValueInput.BackgroundStyle.CornerType = eCornerType.Square;
			controls.MaxValueInput.ButtonFreeText.Shortcut = eShortcut.F2;
			controls.MainLayout.SetColumnSpan(controls.MaxValueInput, 3);
			controls.MaxValueInput.DisplayFormat = "{0:n5}";
			resources.ApplyResources(controls.MaxValueInput, "SuperTabControl1");
			controls.MaxValueInput.Increment = 1.0;
			controls.MaxValueInput.Name = "SuperTabControl1";
			controls.MaxValueInput.ShowUpDown = true;
			controls.MaxValueInput.ValueChangedTrigger = eTriggerType.KeyUpTimer;
			controls.MainLayout.SetColumnSpan(controls.FirstComboBox, 3);
			controls.FirstComboBox.DisplayMember = "Name";
			resources.ApplyResources(controls.FirstComboBox, "cbBrokers");
			controls.FirstComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			controls.FirstComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			controls.FirstComboBox.FormattingEnabled = true;
			controls.FirstComboBox.Name = "cbBrokers";
			controls.FirstComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			controls.MainLayout.SetColumnSpan(controls.SecondComboBox, 3);
			controls.SecondComboBox.DisplayMember = "Name";
			resources.ApplyResources(controls.SecondComboBox, "cbConfig");
			controls.SecondComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			controls.SecondComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			controls.SecondComboBox.FormattingEnabled = true;
			controls.SecondComboBox.Name = "cbConfig";
			controls.SecondComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(controls.ButtonPanel);
			DoubleBuffered = true;
			base.Name = "ctlOrderBook";
			controls.ButtonPanel.ResumeLayout(false);
			controls.MainLayout.ResumeLayout(false);
			controls.MainLayout.PerformLayout();
			((ISupportInitialize)controls.MinValueInput).EndInit();
			((ISupportInitialize)controls.MaxValueInput).EndInit();
			ResumeLayout(false);
		}

		private void RaiseChanged(object sender, EventArgs e)
		{
			if (Changed == null)
				return;
			Changed(sender, e);
		}

		private void RefreshComboItemsOnUiThread()
		{
			RefreshComboItems();
		}
	}
}
