/*
 * Lets the user pick a strategy moneyness mode with four radio-style check boxes and shows the
 * detail panel for that mode in tableLayoutPanel2. Setting Context passes the context to the three
 * detail panels, then shows the mode stored in its settings, or ATM when context or settings are
 * null. ShowMode syncs the check boxes under isUpdating and swaps in the panel for the mode. The
 * probability density function mode shows no panel. RefreshLayout writes the chosen mode back to
 * the settings and tells the matching panel to apply its values.
 */
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace StrategyPanels
{
	internal sealed partial class StrategySettingsPanel3 : UserControl
	{
		/// <summary>
		/// True while ShowMode sets Checked itself, so CheckBox_CheckedChanged ignores those events
		/// instead of calling ShowMode again.
		/// </summary>
		private bool isUpdating;
		private StrategySettingsPanel settingsPanel;
		private List<CheckBoxX> checkBoxes;
		private StrategyContext context;
		private StrategyPanel strategyPanel;
		private beeTableLayoutPanel tableLayoutPanel1;
		private CheckBoxX checkBoxX1;
		private CheckBoxX checkBoxX4;
		private beeTableLayoutPanel tableLayoutPanel2;
		private TradesPanel.ControlBag controls;

		public StrategySettingsPanel3()
		{
			// Must exist before InitializeComponent, which stores the label, two of the check
			// boxes and the outer panel in this bag.
			this.controls = new TradesPanel.ControlBag();
			UnderlyingSelector selector = new UnderlyingSelector();
			selector.Margin = new Padding(0);
			selector.Dock = DockStyle.Fill;
			this.controls.Host = selector;
			StrategySettingsPanel panel = new StrategySettingsPanel();
			panel.Margin = new Padding(0);
			panel.Dock = DockStyle.Fill;
			this.settingsPanel = panel;
			this.checkBoxes = new List<CheckBoxX>();
			StrategyPanel strategy = new StrategyPanel();
			strategy.Margin = new Padding(0);
			strategy.Dock = DockStyle.Fill;
			this.strategyPanel = strategy;
			this.InitializeComponent();
			// Tags are set only after InitializeComponent has created the boxes; ShowMode and
			// CheckBox_CheckedChanged read the mode from these tags.
			this.checkBoxX1.Tag = StrategyMoneynessMode.DeltaMoneyness;
			this.controls.firstCheckBox.Tag = StrategyMoneynessMode.PricePointsMoneyness;
			this.controls.secondCheckBox.Tag = StrategyMoneynessMode.ATMMoneyness;
			this.checkBoxX4.Tag = StrategyMoneynessMode.ProbabilityDensityFunctionMoneyness;
			this.checkBoxes.Add(this.checkBoxX1);
			this.checkBoxes.Add(this.controls.firstCheckBox);
			this.checkBoxes.Add(this.controls.secondCheckBox);
			this.checkBoxes.Add(this.checkBoxX4);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StrategyContext Context
		{
			get
			{
				return this.context;
			}
			set
			{
				this.context = value;
				this.strategyPanel.Context = value;
				this.controls.Host.Context2 = value;
				this.settingsPanel.Strategy = value;
				// Only after all three panels have the new context is the stored mode shown.
				this.UpdateLayout();
			}
		}

		/// <summary>
		/// Only one detail panel is parented at a time, so all three are disposed here directly
		/// rather than left to the base disposal of child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.strategyPanel != null)
				{
					this.strategyPanel.Dispose();
					this.strategyPanel = null;
				}
				if (this.controls.Host != null)
				{
					this.controls.Host.Dispose();
					this.controls.Host = null;
				}
				if (this.settingsPanel != null)
				{
					this.settingsPanel.Dispose();
					this.settingsPanel = null;
				}
				if (this.controls.components != null)
				{
					this.controls.components.Dispose();
					this.controls.components = null;
				}
				this.context = null;
				if (this.checkBoxes != null)
				{
					this.checkBoxes.Clear();
				}
				this.checkBoxes = null;
			}
			base.Dispose(disposing);
		}

		private void UpdateLayout()
		{
			if (this.context == null || this.context.Settings == null)
			{
				this.ShowMode(StrategyMoneynessMode.ATMMoneyness);
				return;
			}
			this.ShowMode(this.context.Settings.MoneynessMode);
		}

		/// <summary>
		/// Hides Control.Validate; only the price-points mode has selections to check, so every
		/// other mode passes.
		/// </summary>
		public new bool Validate()
		{
			if (this.GetSelectedMode() != StrategyMoneynessMode.PricePointsMoneyness)
			{
				return true;
			}
			return this.settingsPanel.CollectSelections();
		}

		public void RefreshLayout()
		{
			if (this.context == null || this.context.Settings == null)
			{
				return;
			}
			StrategyMoneynessMode mode = this.GetSelectedMode();
			// Leaving delta mode clears MainUnderlying: with stored Delta and selected ATM, it
			// becomes null and then ATM dividends are applied.
			if (this.context.Settings.MoneynessMode == StrategyMoneynessMode.DeltaMoneyness && mode != StrategyMoneynessMode.DeltaMoneyness)
			{
				this.context.MainUnderlying = null;
			}
			this.context.Settings.MoneynessMode = mode;
			// The probability density function mode has no panel, so nothing is applied for it.
			switch (mode)
			{
			case StrategyMoneynessMode.ATMMoneyness:
				this.strategyPanel.ApplyDividends();
				break;
			case StrategyMoneynessMode.DeltaMoneyness:
				this.controls.Host.ApplySelectedUnderlying();
				break;
			case StrategyMoneynessMode.PricePointsMoneyness:
				this.settingsPanel.ApplySelectionsToUnderlying();
				break;
			}
		}

		private void ShowMode(StrategyMoneynessMode mode)
		{
			this.isUpdating = true;
			try
			{
				foreach (CheckBoxX checkBox in this.checkBoxes)
				{
					if (checkBox == null || checkBox.Tag == null)
					{
						continue;
					}
					// Unboxes the mode set as Tag in the constructor; only the box whose tag
					// equals mode ends up checked.
					bool isSelected = (StrategyMoneynessMode)checkBox.Tag == mode;
					if (checkBox.Checked != isSelected)
					{
						checkBox.Checked = isSelected;
					}
				}
			}
			finally
			{
				this.isUpdating = false;
			}
			// All three panels are removed first, so cell (0,0) never holds more than one.
			if (this.tableLayoutPanel2.Controls.Contains(this.strategyPanel))
			{
				this.tableLayoutPanel2.Controls.Remove(this.strategyPanel);
			}
			if (this.tableLayoutPanel2.Controls.Contains(this.controls.Host))
			{
				this.tableLayoutPanel2.Controls.Remove(this.controls.Host);
			}
			if (this.tableLayoutPanel2.Controls.Contains(this.settingsPanel))
			{
				this.tableLayoutPanel2.Controls.Remove(this.settingsPanel);
			}
			switch (mode)
			{
			case StrategyMoneynessMode.ATMMoneyness:
				this.tableLayoutPanel2.Controls.Add(this.strategyPanel, 0, 0);
				break;
			case StrategyMoneynessMode.DeltaMoneyness:
				this.tableLayoutPanel2.Controls.Add(this.controls.Host, 0, 0);
				break;
			case StrategyMoneynessMode.PricePointsMoneyness:
				this.tableLayoutPanel2.Controls.Add(this.settingsPanel, 0, 0);
				break;
			}
		}

		/// <summary>
		/// Boxes are checked in a fixed order and the first checked one wins; with none checked the
		/// result is ATM.
		/// </summary>
		private StrategyMoneynessMode GetSelectedMode()
		{
			if (this.checkBoxX1.Checked)
			{
				return StrategyMoneynessMode.DeltaMoneyness;
			}
			if (this.controls.firstCheckBox.Checked)
			{
				return StrategyMoneynessMode.PricePointsMoneyness;
			}
			if (this.controls.secondCheckBox.Checked)
			{
				return StrategyMoneynessMode.ATMMoneyness;
			}
			if (this.checkBoxX4.Checked)
			{
				return StrategyMoneynessMode.ProbabilityDensityFunctionMoneyness;
			}
			return StrategyMoneynessMode.ATMMoneyness;
		}

		private void CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (this.isUpdating)
			{
				return;
			}
			CheckBoxX checkBox = sender as CheckBoxX;
			// firstCheckBox is set Checked inside InitializeComponent before any tag exists, so
			// this check makes that early event do nothing.
			if (checkBox == null || checkBox.Tag == null)
			{
				return;
			}
			// Switching radio boxes also raises an event for the box being cleared; only the newly
			// checked one drives ShowMode.
			if (!checkBox.Checked)
			{
				return;
			}
			this.ShowMode((StrategyMoneynessMode)checkBox.Tag);
		}

		/// <summary>
		/// All four boxes share one CheckedChanged handler, and firstCheckBox starts checked, so
		/// price points is shown until a context says otherwise.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategySettingsPanel3));
			this.tableLayoutPanel1 = new beeTableLayoutPanel();
			this.controls.label = new Label();
			this.checkBoxX1 = new CheckBoxX();
			this.controls.firstCheckBox = new CheckBoxX();
			this.controls.secondCheckBox = new CheckBoxX();
			this.checkBoxX4 = new CheckBoxX();
			this.tableLayoutPanel2 = new beeTableLayoutPanel();
			this.controls.panel = new PanelEx();
			this.tableLayoutPanel1.SuspendLayout();
			this.controls.panel.SuspendLayout();
			base.SuspendLayout();
			this.tableLayoutPanel1.BackColor = Color.Transparent;
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.controls.label, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxX1, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.controls.firstCheckBox, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.controls.secondCheckBox, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxX4, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 6);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			resources.ApplyResources(this.controls.label, "LabelX57");
			this.controls.label.Name = "LabelX57";
			this.checkBoxX1.BackgroundStyle.CornerType = eCornerType.Square;
			this.checkBoxX1.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.checkBoxX1, "checkBoxX1");
			this.checkBoxX1.Name = "checkBoxX1";
			this.checkBoxX1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.checkBoxX1.CheckedChanged += this.CheckBox_CheckedChanged;
			this.controls.firstCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			this.controls.firstCheckBox.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.controls.firstCheckBox.Checked = true;
			this.controls.firstCheckBox.CheckState = CheckState.Checked;
			this.controls.firstCheckBox.CheckValue = "Y";
			resources.ApplyResources(this.controls.firstCheckBox, "checkBoxX2");
			this.controls.firstCheckBox.Name = "checkBoxX2";
			this.controls.firstCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.firstCheckBox.CheckedChanged += this.CheckBox_CheckedChanged;
			this.controls.secondCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			this.controls.secondCheckBox.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.controls.secondCheckBox, "checkBoxX3");
			this.controls.secondCheckBox.Name = "checkBoxX3";
			this.controls.secondCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.secondCheckBox.CheckedChanged += this.CheckBox_CheckedChanged;
			this.checkBoxX4.BackgroundStyle.CornerType = eCornerType.Square;
			this.checkBoxX4.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.checkBoxX4, "checkBoxX4");
			this.checkBoxX4.Name = "checkBoxX4";
			this.checkBoxX4.Style = eDotNetBarStyle.StyleManagerControlled;
			this.checkBoxX4.CheckedChanged += this.CheckBox_CheckedChanged;
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel2, 2);
			this.controls.panel.CanvasColor = Color.Empty;
			this.controls.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.controls.panel.Controls.Add(this.tableLayoutPanel1);
			this.controls.panel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.controls.panel, "panelEx3");
			this.controls.panel.Name = "panelEx3";
			this.controls.panel.Style.Alignment = StringAlignment.Center;
			this.controls.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.controls.panel.Style.Border = eBorderType.SingleLine;
			this.controls.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.controls.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.controls.panel.Style.GradientAngle = 90;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.controls.panel);
			this.DoubleBuffered = true;
			base.Name = "ctlStrategySettingsAdditionalPayoff";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.controls.panel.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
