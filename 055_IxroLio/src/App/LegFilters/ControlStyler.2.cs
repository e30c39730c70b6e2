/*
 * Builds the control's visual tree: a table layout inside a styled panel holding three labels, a
 * drop-down list, two percentage inputs and two buttons. Every child is created first. Then layout
 * is suspended and both inputs enter initialization. Next each child's properties and resource
 * values are applied. Finally initialization and layout are ended in reverse order. Handlers
 * defined elsewhere in the class are attached here, so a combo box selection change reaches
 * UpdateEnabledState, the first button's click reaches ApplyInputValues, and the second button's
 * click reaches RaiseChanged.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.LegFilters
{
	internal sealed partial class ControlStyler : UserControl
	{
		private void BuildLayout()
		{
			// Keyed on the ControlStyler type, this manager supplies the resource values that each
			// ApplyResources call below applies by key.
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ControlStyler));
			layoutPanel = new beeTableLayoutPanel();
			ControlStyler obj = this;
			Label obj2 = new Label();
			// This label is held on controlSet rather than on a field of its own, as are the
			// second label, both inputs and both buttons created below.
			obj.controlSet.Ⴅ = obj2;
			captionLabel = new Label();
			ControlStyler obj3 = this;
			obj2 = new Label();
			obj3.controlSet.Ⴗ = obj2;
			comboBox = new ComboBoxEx();
			ControlStyler obj4 = this;
			beeDoubleInput doubleInput = new beeDoubleInput();
			obj4.controlSet.Ⴐ = doubleInput;
			ControlStyler obj5 = this;
			object obj6 = new beeDoubleInput();
			obj5.controlSet.Ⴓ = obj6 as beeDoubleInput;
			ControlStyler obj7 = this;
			object obj8 = new ButtonX();
			obj7.controlSet.Ⴄ = obj8 as ButtonX;
			ControlStyler obj9 = this;
			object obj10 = new ButtonX();
			obj9.controlSet.Ⴃ = obj10 as ButtonX;
			contentPanel = new PanelEx();
			// Suspending layout before the property changes lets all of them settle in one layout
			// pass at the end instead of relayouting after each change.
			layoutPanel.SuspendLayout();
			((ISupportInitialize)controlSet.Ⴐ).BeginInit();
			((ISupportInitialize)controlSet.Ⴓ).BeginInit();
			contentPanel.SuspendLayout();
			SuspendLayout();
			layoutPanel.BackColor = Color.Transparent;
			componentResourceManager.ApplyResources(layoutPanel, "TableLayoutPanel1");
			// Cells are given as column, then row, so the labels fill column 0 and the editors
			// fill column 1 in rows 0 to 2, while the buttons sit in row 4.
			layoutPanel.Controls.Add(controlSet.Ⴅ, 0, 0);
			layoutPanel.Controls.Add(captionLabel, 0, 1);
			layoutPanel.Controls.Add(controlSet.Ⴗ, 0, 2);
			layoutPanel.Controls.Add(comboBox, 1, 0);
			layoutPanel.Controls.Add(controlSet.Ⴐ, 1, 1);
			layoutPanel.Controls.Add(controlSet.Ⴓ, 1, 2);
			layoutPanel.Controls.Add(controlSet.Ⴄ, 0, 4);
			layoutPanel.Controls.Add(controlSet.Ⴃ, 1, 4);
			layoutPanel.Name = "TableLayoutPanel1";
			componentResourceManager.ApplyResources(controlSet.Ⴅ, "Label1");
			controlSet.Ⴅ.Name = "Label3";
			componentResourceManager.ApplyResources(captionLabel, "Label4");
			captionLabel.Name = "Label2";
			componentResourceManager.ApplyResources(controlSet.Ⴗ, "Label2");
			controlSet.Ⴗ.Name = "Label4";
			comboBox.DisplayMember = "Text";
			componentResourceManager.ApplyResources(comboBox, "ComboBoxEx1");
			comboBox.DrawMode = DrawMode.OwnerDrawFixed;
			// DropDownList lets the user pick only from existing items, never type free text.
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.FormattingEnabled = true;
			comboBox.Name = "ComboBoxEx1";
			comboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			// Each change of selection calls UpdateEnabledState.
			comboBox.SelectedIndexChanged += UpdateEnabledState;
			controlSet.Ⴐ.AllowEmptyState = false;
			controlSet.Ⴐ.CausesValidation = false;
			controlSet.Ⴐ.BackgroundStyle.Class = "DateTimeInputBackground";
			controlSet.Ⴐ.BackgroundStyle.CornerType = eCornerType.Square;
			controlSet.Ⴐ.ButtonFreeText.Shortcut = eShortcut.F2;
			// P2 shows the value as a percentage with two decimals, so 0.125 displays as about
			// 12.50 %. With an Increment of 1.0, one up/down step therefore moves the display by
			// 100 percentage points.
			controlSet.Ⴐ.DisplayFormat = "P2";
			componentResourceManager.ApplyResources(controlSet.Ⴐ, "beeDoubleInput1");
			controlSet.Ⴐ.Increment = 1.0;
			controlSet.Ⴐ.Name = "beeDoubleInput1";
			controlSet.Ⴐ.ShowUpDown = true;
			// Value updates only when focus leaves the input, not on each keystroke.
			controlSet.Ⴐ.ValueChangeTrigger = eTriggerType.LostFocus;
			controlSet.Ⴓ.AllowEmptyState = false;
			controlSet.Ⴓ.CausesValidation = false;
			controlSet.Ⴓ.BackgroundStyle.Class = "DateTimeInputBackground";
			controlSet.Ⴓ.BackgroundStyle.CornerType = eCornerType.Square;
			controlSet.Ⴓ.ButtonFreeText.Shortcut = eShortcut.F2;
			controlSet.Ⴓ.DisplayFormat = "P2";
			componentResourceManager.ApplyResources(controlSet.Ⴓ, "beeDoubleInput2");
			controlSet.Ⴓ.Increment = 1.0;
			controlSet.Ⴓ.Name = "beeDoubleInput2";
			controlSet.Ⴓ.ShowUpDown = true;
			controlSet.Ⴓ.ValueChangeTrigger = eTriggerType.LostFocus;
			controlSet.Ⴄ.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(controlSet.Ⴄ, "btnSave");
			controlSet.Ⴄ.Name = "btnSave";
			controlSet.Ⴄ.Style = eDotNetBarStyle.StyleManagerControlled;
			// Clicking the first button runs ApplyInputValues.
			controlSet.Ⴄ.Click += ApplyInputValues;
			controlSet.Ⴃ.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(controlSet.Ⴃ, "btnCancel");
			controlSet.Ⴃ.Name = "btnCancel";
			controlSet.Ⴃ.Style = eDotNetBarStyle.StyleManagerControlled;
			// Clicking the second button runs RaiseChanged.
			controlSet.Ⴃ.Click += RaiseChanged;
			contentPanel.CanvasColor = Color.Empty;
			contentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			contentPanel.Controls.Add(layoutPanel);
			contentPanel.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(contentPanel, "pnlCalculationParametersSetting");
			contentPanel.Name = "pnlCalculationParametersSetting";
			contentPanel.Style.Alignment = StringAlignment.Center;
			contentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			contentPanel.Style.Border = eBorderType.SingleLine;
			contentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			contentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			contentPanel.Style.GradientAngle = 90;
			// Resources for the control itself are applied after its children are configured.
			componentResourceManager.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(contentPanel);
			DoubleBuffered = true;
			Name = "\ue102";
			// ResumeLayout(false) skips an immediate layout, and the following PerformLayout runs
			// a single layout now that every cell is filled.
			layoutPanel.ResumeLayout(false);
			layoutPanel.PerformLayout();
			((ISupportInitialize)controlSet.Ⴐ).EndInit();
			((ISupportInitialize)controlSet.Ⴓ).EndInit();
			contentPanel.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
