/*
 * A WinForms user control that edits a moneyness comparison object. A combo box picks ATM, OTM or
 * ITM, and a numeric input holds a percent distance. Assigning Moneyness loads the object into
 * these controls. Apply writes the choice and the distance back into that same instance and raises
 * valueChanged; with no object assigned, it raises selectionChanged instead. The action button
 * always raises selectionChanged, and handlers are added and removed through compare-exchange
 * retry loops.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using galdaLio;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.SimpleDesign;

namespace App.Search.OptionDelta
{
	/// <summary>
	/// Edits one SearchOptionMoneynessCompare in place; callers learn of edits through valueChanged and of
	/// apply without a filter or the action button through selectionChanged.
	/// </summary>
	internal sealed class MoneynessOptionsControl : UserControl
	{
		/// <summary>
		/// The caller's instance; apply mutates it directly, so the caller sees edits without
		/// reading anything back.
		/// </summary>
		private SearchOptionMoneynessCompare moneyness;

		private EventHandler selectionChanged;

		private EventHandler valueChanged;

		private IContainer components;

		private ComboBoxEx moneynessComboBox;

		private beeUI.beeDoubleInput distanceInput;

		private ButtonX applyButton;

		private beeUI.beeTableLayoutPanel layoutPanel;

		private System.Windows.Forms.Label conditionLabel;

		private System.Windows.Forms.Label valueLabel;

		private ButtonX actionButton;

		private PanelEx hostPanel;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public SearchOptionMoneynessCompare Moneyness
		{
			get
			{
				return moneyness;
			}
			set
			{
				moneyness = value;
				// Reloads the controls at once; assigning null leaves them showing their previous
				// state.
				LoadMoneyness();
			}
		}

		public void AddSelectionChanged(EventHandler value)
		{
			EventHandler eventHandler = selectionChanged;
			EventHandler eventHandler2;
			// Retries until no other thread replaced the delegate between the read and the
			// compare-exchange, so concurrent subscriptions are not lost.
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref selectionChanged, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Same retry loop as the add methods; removing a handler that was never added leaves the
		/// list unchanged.
		/// </summary>
		public void RemoveSelectionChanged(EventHandler value)
		{
			EventHandler eventHandler = selectionChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref selectionChanged, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void AddValueChanged(EventHandler value)
		{
			EventHandler eventHandler = valueChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref valueChanged, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveValueChanged(EventHandler value)
		{
			EventHandler eventHandler = valueChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref valueChanged, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public MoneynessOptionsControl()
		{
			InitializeComponent();
			moneynessComboBox.BeginUpdate();
			moneynessComboBox.Items.Clear();
			// Item order fixes the index mapping both switches rely on (0 ATM, 1 OTM, 2 ITM), so
			// reordering here breaks load and apply.
			moneynessComboBox.Items.Add(OptionMoneyness.ATM);
			moneynessComboBox.Items.Add(OptionMoneyness.OTM);
			moneynessComboBox.Items.Add(OptionMoneyness.ITM);
			moneynessComboBox.SelectedIndex = 0;
			moneynessComboBox.EndUpdate();
			// Called directly so the distance controls start disabled to match the initial ATM
			// selection.
			MoneynessComboBox_SelectionChanged(null, EventArgs.Empty);
		}

		private void MoneynessComboBox_SelectionChanged(object sender, EventArgs e)
		{
			// Only ATM (index 0) disables the distance label and input; apply still writes the
			// input's value back for ATM.
			if (moneynessComboBox.SelectedIndex != 0)
			{
				valueLabel.Enabled = true;
				distanceInput.Enabled = true;
			}
			else
			{
				valueLabel.Enabled = false;
				distanceInput.Enabled = false;
			}
		}

		private void LoadMoneyness()
		{
			if (moneyness == null)
			{
				return;
			}
			// An unrecognised result returns early, leaving both the combo and the distance
			// untouched.
			switch (LegGridPanel.GetMoneyness(moneyness, 1, 27))
			{
			case OptionMoneyness.ITM:
				moneynessComboBox.SelectedIndex = 2;
				break;
			case OptionMoneyness.ATM:
				moneynessComboBox.SelectedIndex = 0;
				break;
			case OptionMoneyness.OTM:
				moneynessComboBox.SelectedIndex = 1;
				break;
			default:
				return;
			}
			distanceInput.Value = moneyness.MoneynessPercentDistance;
		}

		private void ActionButton_Click(object sender, EventArgs e)
		{
			// Copied to a local before the null test, so a concurrent remove cannot empty it
			// between the check and the call.
			EventHandler eventHandler = selectionChanged;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}

		private void ApplyButton_Click(object sender, EventArgs e)
		{
			EventHandler eventHandler;
			// With nothing to write into, apply behaves like the action button.
			if (moneyness == null)
			{
				eventHandler = selectionChanged;
				if (eventHandler != null)
				{
					eventHandler(this, EventArgs.Empty);
				}
				return;
			}
			// A missing selection (index -1) falls to default and returns without writing the
			// distance or raising valueChanged.
			switch (moneynessComboBox.SelectedIndex)
			{
			case 0:
				SearchOptionDeltaPanel.SetMoneyness(moneyness, OptionMoneyness.ATM, '8', 105);
				break;
			case 1:
				SearchOptionDeltaPanel.SetMoneyness(moneyness, OptionMoneyness.OTM, '˫', 698);
				break;
			case 2:
				SearchOptionDeltaPanel.SetMoneyness(moneyness, OptionMoneyness.ITM, 'ģ', 370);
				break;
			default:
				return;
			}
			moneyness.MoneynessPercentDistance = distanceInput.Value;
			// Raised only after both the moneyness kind and the distance are stored.
			eventHandler = valueChanged;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the labels in column 0, the combo and distance input in column 1, and both
		/// buttons in row 3, all inside hostPanel. It wires the two button clicks, and the distance
		/// input's BeginInit and EndInit bracket its setup.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MoneynessOptionsControl));
			layoutPanel = new beeUI.beeTableLayoutPanel();
			conditionLabel = new System.Windows.Forms.Label();
			valueLabel = new System.Windows.Forms.Label();
			moneynessComboBox = new ComboBoxEx();
			distanceInput = new beeUI.beeDoubleInput();
			applyButton = new ButtonX();
			actionButton = new ButtonX();
			hostPanel = new PanelEx();
			layoutPanel.SuspendLayout();
			((ISupportInitialize)distanceInput).BeginInit();
			hostPanel.SuspendLayout();
			SuspendLayout();
			GenericHelpers.ႭႷ<Control>(layoutPanel, Bootstrap.Ⴃ(1013, 907), '̙', 848);
			componentResourceManager.ApplyResources(layoutPanel, SearchLegEditor.DecodeText(null, null, 1448192277, 2));
			layoutPanel.Controls.Add(conditionLabel, 0, 0);
			layoutPanel.Controls.Add(valueLabel, 0, 1);
			layoutPanel.Controls.Add(moneynessComboBox, 1, 0);
			layoutPanel.Controls.Add(distanceInput, 1, 1);
			layoutPanel.Controls.Add(applyButton, 0, 3);
			layoutPanel.Controls.Add(actionButton, 1, 3);
			layoutPanel.Name = SearchLegEditor.DecodeText(null, null, 1448192276, 3);
			componentResourceManager.ApplyResources(conditionLabel, CtlSimpleResultsList.ResultsTextTable.Ⴗ(4, 4, null, 1044424026));
			conditionLabel.Name = CtlSimpleResultsList.ResultsTextTable.Ⴗ(7, 11, null, 1044424025);
			componentResourceManager.ApplyResources(valueLabel, LegGridPanel.DecodeStringEntry(typeof(LegGridPanel.ColumnId), 7, 0, 1515705852));
			valueLabel.Name = LegGridPanel.DecodeStringEntry(typeof(CtlPayoffResultPreview), 8, 13, 1515705843);
			moneynessComboBox.DisplayMember = CtlSimpleResultsList.ResultsTextTable.Ⴗ(6, 5, null, 1044424098);
			componentResourceManager.ApplyResources(moneynessComboBox, ReferenceLegEditor.LookupString(1, 1203165342, typeof(CheckBoxHelper)));
			moneynessComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			moneynessComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			moneynessComboBox.FormattingEnabled = true;
			moneynessComboBox.Name = ReferenceLegEditor.LookupString(4, 1203165339, typeof(CtlMasterStrategy.ႷႼႳႨ));
			moneynessComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			CtlTemplatePreview.Ⴓ<System.Windows.Forms.ComboBox, EventHandler>(moneynessComboBox, new EventHandler(MoneynessComboBox_SelectionChanged), 504, 447);
			Bootstrap.Ⴀ<beeUI.beeDoubleInput>(distanceInput, false, 589, 615);
			SearchFilterForm.SetAutoSetIncrement(distanceInput, false, 'ü', '§');
			distanceInput.BackgroundStyle.Class = CtlSimpleResultsList.ResultsTextTable.Ⴗ(5, 8, null, 1044423758);
			distanceInput.BackgroundStyle.CornerType = eCornerType.Square;
			distanceInput.ButtonFreeText.Shortcut = eShortcut.F2;
			distanceInput.DisplayFormat = ReferenceLegEditor.LookupString(7, 1203165577, typeof(SearchFilterForm));
			componentResourceManager.ApplyResources(distanceInput, LegGridPanel.DecodeStringEntry(typeof(CtlDesignerRename), 5, 10, 1515705518));
			distanceInput.Increment = 1.0;
			distanceInput.Name = LegGridPanel.DecodeStringEntry(typeof(CtlPayoffPreview.ႷႼႳႤ), 3, 3, 1515705512);
			distanceInput.ShowUpDown = true;
			CtlSimpleResultsList.ႥႣ<NumericInputBase>(distanceInput, eTriggerType.MouseClick, 801, 892);
			applyButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(applyButton, ႼႼ.ႤႤ(7, null, 1302346291, 1));
			applyButton.Name = ႼႼ.ႤႤ(4, null, 1302346288, 4);
			applyButton.Style = eDotNetBarStyle.StyleManagerControlled;
			applyButton.Click += ApplyButton_Click;
			actionButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(actionButton, LegGridPanel.DecodeStringEntry(typeof(CheckBoxHelper.ႷႼႨႳ), 0, 5, 1515705698));
			actionButton.Name = LegGridPanel.DecodeStringEntry(typeof(LegGridPanel.LegIndexFilter), 7, 13, 1515705701);
			actionButton.Style = eDotNetBarStyle.StyleManagerControlled;
			actionButton.Click += ActionButton_Click;
			hostPanel.CanvasColor = Color.Empty;
			hostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			hostPanel.Controls.Add(layoutPanel);
			hostPanel.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(hostPanel, ႼႼ.ႤႤ(7, null, 1302346328, 11));
			hostPanel.Name = ႼႼ.ႤႤ(6, null, 1302346329, 3);
			hostPanel.Style.Alignment = StringAlignment.Center;
			hostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			hostPanel.Style.Border = eBorderType.SingleLine;
			hostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			hostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			hostPanel.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources(this, SearchLegEditor.DecodeText(null, null, 1448192314, 7));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(hostPanel);
			DoubleBuffered = true;
			Name = LegGridPanel.DecodeStringEntry(typeof(ColumnStyleHelper.ႷႼႥႥ), 0, 5, 1515705518);
			layoutPanel.ResumeLayout(false);
			layoutPanel.PerformLayout();
			((ISupportInitialize)distanceInput).EndInit();
			hostPanel.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// The static constructor calls Bootstrap.Ⴅ once, before the first instance is created or
		/// any static member is used.
		/// </summary>
		[SecuritySafeCritical]
		static MoneynessOptionsControl()
		{
			Bootstrap.Ⴅ();
		}
	}
}
