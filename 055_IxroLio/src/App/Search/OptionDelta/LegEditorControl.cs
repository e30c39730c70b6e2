/*
 * A user control that edits the five optional filters of one search leg: option moneyness,
 * moneyness range, two strike filters and delta. Each filter gets a row with a checkbox showing
 * whether it is set, a button that opens an inline popup editor placed over that button inside
 * panelEx1, and a label showing the filter's ToString text. Assigning CurrentLeg copies the leg's
 * state into the controls. Checking a box creates a fresh filter and opens its editor at once, and
 * unchecking clears the filter. While a popup is open every checkbox and button is disabled, and
 * ClosePopup disposes the popup and re-enables them; the two bool fields coordinate this flow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.Search.Engine;

namespace App.Search.OptionDelta
{
	internal sealed class LegEditorControl : UserControl
	{
		/// <summary>
		/// Leg being edited; while it is null, every handler and button click returns without doing
		/// anything.
		/// </summary>
		private SearchLeg _Leg;
		/// <summary>
		/// True while the open popup edits a filter that already existed. A checkbox handler sets
		/// it to false just before opening the editor for a filter it has just created, so a cancel
		/// removes that filter again. ClosePopup resets it to true.
		/// </summary>
		private bool _EditingExistingFilter;
		/// <summary>
		/// When false, checking a box only updates its button and does not create a filter or open
		/// an editor. It is cleared while RefreshData and the cancel handlers set Checked from
		/// code.
		/// </summary>
		private bool _HandleCheckChanges;
		#region Component Designer generated code
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Label LegIndexLabel;
		private System.Windows.Forms.Label lblOptionMoneyness;
		private System.Windows.Forms.Label lblOptionMoneynessRange;
		private System.Windows.Forms.Label lblStrike1;
		private System.Windows.Forms.Label lblStrike2;
		private System.Windows.Forms.Label lblDelta;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbOptionMoneyness;
		private DevComponents.DotNetBar.ButtonX btnAdvancedOptionMoneyness;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbOptionMoneynessRange;
		private DevComponents.DotNetBar.ButtonX btnAdvancedOptionMoneynessRange;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbStrike1;
		private DevComponents.DotNetBar.ButtonX btnAdvanceStrike1;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbStrike2;
		private DevComponents.DotNetBar.ButtonX btnAdvancedStrike2;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbDelta;
		private DevComponents.DotNetBar.ButtonX btnAdvancedDelta;
		private beeUI.beeTableLayoutPanel mainLayoutPanel;
		private DevComponents.DotNetBar.PanelEx panelEx1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sizes, positions and texts come from the type's resources through ApplyResources. Rows 3
		/// to 7 each hold a caption in column 1 spanning two columns, a checkbox in column 3, a
		/// button in column 4 and a value label in column 5. The leg index label sits in row 1 and
		/// spans five columns.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegEditorControl));
			this.mainLayoutPanel = new beeUI.beeTableLayoutPanel();
			this.LegIndexLabel = new System.Windows.Forms.Label();
			this.lblOptionMoneyness = new System.Windows.Forms.Label();
			this.lblStrike1 = new System.Windows.Forms.Label();
			this.lblStrike2 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblOptionMoneynessRange = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.lblDelta = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cbOptionMoneyness = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnAdvancedOptionMoneyness = new DevComponents.DotNetBar.ButtonX();
			this.cbOptionMoneynessRange = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnAdvancedOptionMoneynessRange = new DevComponents.DotNetBar.ButtonX();
			this.cbStrike1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnAdvanceStrike1 = new DevComponents.DotNetBar.ButtonX();
			this.cbStrike2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnAdvancedStrike2 = new DevComponents.DotNetBar.ButtonX();
			this.cbDelta = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnAdvancedDelta = new DevComponents.DotNetBar.ButtonX();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.mainLayoutPanel.SuspendLayout();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainLayoutPanel
			// 
			this.mainLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.mainLayoutPanel, "mainLayoutPanel");
			this.mainLayoutPanel.Controls.Add(this.LegIndexLabel, 1, 1);
			this.mainLayoutPanel.Controls.Add(this.lblOptionMoneyness, 1, 3);
			this.mainLayoutPanel.Controls.Add(this.lblStrike1, 1, 5);
			this.mainLayoutPanel.Controls.Add(this.lblStrike2, 1, 6);
			this.mainLayoutPanel.Controls.Add(this.label14, 5, 3);
			this.mainLayoutPanel.Controls.Add(this.label4, 5, 5);
			this.mainLayoutPanel.Controls.Add(this.label2, 5, 6);
			this.mainLayoutPanel.Controls.Add(this.lblOptionMoneynessRange, 1, 4);
			this.mainLayoutPanel.Controls.Add(this.label15, 5, 4);
			this.mainLayoutPanel.Controls.Add(this.lblDelta, 1, 7);
			this.mainLayoutPanel.Controls.Add(this.label1, 5, 7);
			this.mainLayoutPanel.Controls.Add(this.cbOptionMoneyness, 3, 3);
			this.mainLayoutPanel.Controls.Add(this.btnAdvancedOptionMoneyness, 4, 3);
			this.mainLayoutPanel.Controls.Add(this.cbOptionMoneynessRange, 3, 4);
			this.mainLayoutPanel.Controls.Add(this.btnAdvancedOptionMoneynessRange, 4, 4);
			this.mainLayoutPanel.Controls.Add(this.cbStrike1, 3, 5);
			this.mainLayoutPanel.Controls.Add(this.btnAdvanceStrike1, 4, 5);
			this.mainLayoutPanel.Controls.Add(this.cbStrike2, 3, 6);
			this.mainLayoutPanel.Controls.Add(this.btnAdvancedStrike2, 4, 6);
			this.mainLayoutPanel.Controls.Add(this.cbDelta, 3, 7);
			this.mainLayoutPanel.Controls.Add(this.btnAdvancedDelta, 4, 7);
			this.mainLayoutPanel.Name = "mainLayoutPanel";
			// 
			// LegIndexLabel
			// 
			resources.ApplyResources(this.LegIndexLabel, "lblName");
			this.mainLayoutPanel.SetColumnSpan(this.LegIndexLabel, 5);
			this.LegIndexLabel.Name = "lblName";
			// 
			// lblOptionMoneyness
			// 
			resources.ApplyResources(this.lblOptionMoneyness, "lblOptionMoneyness");
			this.mainLayoutPanel.SetColumnSpan(this.lblOptionMoneyness, 2);
			this.lblOptionMoneyness.Name = "lblOptionMoneyness";
			// 
			// lblStrike1
			// 
			resources.ApplyResources(this.lblStrike1, "lblStrike1");
			this.mainLayoutPanel.SetColumnSpan(this.lblStrike1, 2);
			this.lblStrike1.Name = "lblStrike1";
			// 
			// lblStrike2
			// 
			resources.ApplyResources(this.lblStrike2, "lblStrike2");
			this.mainLayoutPanel.SetColumnSpan(this.lblStrike2, 2);
			this.lblStrike2.Name = "lblStrike2";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// lblOptionMoneynessRange
			// 
			resources.ApplyResources(this.lblOptionMoneynessRange, "lblOptionMoneynessRange");
			this.mainLayoutPanel.SetColumnSpan(this.lblOptionMoneynessRange, 2);
			this.lblOptionMoneynessRange.Name = "lblOptionMoneynessRange";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// lblDelta
			// 
			resources.ApplyResources(this.lblDelta, "lblDelta");
			this.mainLayoutPanel.SetColumnSpan(this.lblDelta, 2);
			this.lblDelta.Name = "lblDelta";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// cbOptionMoneyness
			// 
			this.cbOptionMoneyness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbOptionMoneyness, "cbOptionMoneyness");
			this.cbOptionMoneyness.Name = "cbOptionMoneyness";
			this.cbOptionMoneyness.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbOptionMoneyness.CheckedChanged += new System.EventHandler(this.cbOptionMoneyness_CheckedChanged);
			// 
			// btnAdvancedOptionMoneyness
			// 
			this.btnAdvancedOptionMoneyness.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnAdvancedOptionMoneyness, "btnAdvancedOptionMoneyness");
			this.btnAdvancedOptionMoneyness.Name = "btnAdvancedOptionMoneyness";
			this.btnAdvancedOptionMoneyness.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnAdvancedOptionMoneyness.Click += new System.EventHandler(this.btnAdvancedOptionMoneyness_Click);
			// 
			// cbOptionMoneynessRange
			// 
			this.cbOptionMoneynessRange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbOptionMoneynessRange, "cbOptionMoneynessRange");
			this.cbOptionMoneynessRange.Name = "cbOptionMoneynessRange";
			this.cbOptionMoneynessRange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbOptionMoneynessRange.CheckedChanged += new System.EventHandler(this.cbOptionMoneynessRange_CheckedChanged);
			// 
			// btnAdvancedOptionMoneynessRange
			// 
			this.btnAdvancedOptionMoneynessRange.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnAdvancedOptionMoneynessRange, "btnAdvancedOptionMoneynessRange");
			this.btnAdvancedOptionMoneynessRange.Name = "btnAdvancedOptionMoneynessRange";
			this.btnAdvancedOptionMoneynessRange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnAdvancedOptionMoneynessRange.Click += new System.EventHandler(this.btnAdvancedOptionMoneynessRange_Click);
			// 
			// cbStrike1
			// 
			this.cbStrike1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbStrike1, "cbStrike1");
			this.cbStrike1.Name = "cbStrike1";
			this.cbStrike1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbStrike1.CheckedChanged += new System.EventHandler(this.cbStrike1_CheckedChanged);
			// 
			// btnAdvanceStrike1
			// 
			this.btnAdvanceStrike1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnAdvanceStrike1, "btnAdvanceStrike1");
			this.btnAdvanceStrike1.Name = "btnAdvanceStrike1";
			this.btnAdvanceStrike1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnAdvanceStrike1.Click += new System.EventHandler(this.btnAdvanceStrike1_Click);
			// 
			// cbStrike2
			// 
			this.cbStrike2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbStrike2, "cbStrike2");
			this.cbStrike2.Name = "cbStrike2";
			this.cbStrike2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbStrike2.CheckedChanged += new System.EventHandler(this.cbStrike2_CheckedChanged);
			// 
			// btnAdvancedStrike2
			// 
			this.btnAdvancedStrike2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnAdvancedStrike2, "btnAdvancedStrike2");
			this.btnAdvancedStrike2.Name = "btnAdvancedStrike2";
			this.btnAdvancedStrike2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnAdvancedStrike2.Click += new System.EventHandler(this.btnAdvancedStrike2_Click);
			// 
			// cbDelta
			// 
			this.cbDelta.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbDelta, "cbDelta");
			this.cbDelta.Name = "cbDelta";
			this.cbDelta.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbDelta.CheckedChanged += new System.EventHandler(this.cbDelta_CheckedChanged);
			// 
			// btnAdvancedDelta
			// 
			this.btnAdvancedDelta.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnAdvancedDelta, "btnAdvancedDelta");
			this.btnAdvancedDelta.Name = "btnAdvancedDelta";
			this.btnAdvancedDelta.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnAdvancedDelta.Click += new System.EventHandler(this.btnAdvancedDelta_Click);
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.mainLayoutPanel);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// LegEditorControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
			this.Name = "CtlDesigner";
			this.mainLayoutPanel.ResumeLayout(false);
			this.mainLayoutPanel.PerformLayout();
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Public Interface

		/// <summary>
		/// Hidden from the property grid and from designer serialization, so the leg is only ever
		/// set from code.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchLeg CurrentLeg
		{
			get
			{
				return _Leg;
			}
			set
			{
				// Assigning null still stores null, but RefreshData then returns early, so the
				// controls keep showing the previous leg.
				_Leg = value;
				RefreshData();
			}
		}
		#endregion


		/// <summary>
		/// Starts true, so a popup opened from a button edits the current filter and cancelling it
		/// keeps that filter.
		/// </summary>
		public LegEditorControl()
		{
			_HandleCheckChanges = true;
			_EditingExistingFilter = true;
			InitializeComponent();
		}
		public void ResetView()
		{
		}
		private void RefreshData()
		{
			if (_Leg == null) 
				return;
			// Setting Checked raises CheckedChanged; with the flag off, the checked branch neither
			// replaces the leg's filter nor opens an editor. The finally block restores the flag
			// even if a ToString call throws. For example, a leg with only StrikeFilter1 set ends
			// with only cbStrike1 checked, only btnAdvanceStrike1 enabled and only label4 filled.
			_HandleCheckChanges = false;
			try
			{
				cbOptionMoneyness.Checked = _Leg.OptionMoneynessFilter != null;
				cbOptionMoneynessRange.Checked = _Leg.OptionMoneynessRangeFilter != null;
				cbStrike1.Checked = _Leg.StrikeFilter1 != null;
				cbStrike2.Checked = _Leg.StrikeFilter2 != null;
				cbDelta.Checked = _Leg.OptionDelta != null;
				btnAdvancedOptionMoneyness.Enabled = cbOptionMoneyness.Checked;
				btnAdvancedOptionMoneynessRange.Enabled = cbOptionMoneynessRange.Checked;
				btnAdvanceStrike1.Enabled = cbStrike1.Checked;
				btnAdvancedStrike2.Enabled = cbStrike2.Checked;
				btnAdvancedDelta.Enabled = cbDelta.Checked;
				label14.Text = _Leg.OptionMoneynessFilter != null ? _Leg.OptionMoneynessFilter.ToString() : string.Empty;
				label15.Text = _Leg.OptionMoneynessRangeFilter != null ? _Leg.OptionMoneynessRangeFilter.ToString() : string.Empty;
				label4.Text = _Leg.StrikeFilter1 != null ? _Leg.StrikeFilter1.ToString() : string.Empty;
				label2.Text = _Leg.StrikeFilter2 != null ? _Leg.StrikeFilter2.ToString() :string.Empty;
				label1.Text = _Leg.OptionDelta != null ? _Leg.OptionDelta.ToString() : string.Empty;
				LegIndexLabel.Text = string.Format(@"{0}",_Leg.LegIndex);
			}
			finally
			{
				_HandleCheckChanges = true;
			}
		}
		/// <summary>
		/// Unchecking always clears the filter and its label, whatever _HandleCheckChanges is. A
		/// check made by the user installs a new empty SearchOptionMoneynessCompare, marks it as
		/// new and opens its editor directly.
		/// </summary>
		private void cbOptionMoneyness_CheckedChanged(object sender, EventArgs e)
		{
			if (_Leg == null) return;
			btnAdvancedOptionMoneyness.Enabled = cbOptionMoneyness.Checked;
			if (cbOptionMoneyness.Checked == false )
			{
				_Leg.OptionMoneynessFilter = null;
				label14.Text = string.Empty;
			}
			else if (_HandleCheckChanges)
			{
				_Leg.OptionMoneynessFilter = new SearchOptionMoneynessCompare();
				// Marks the filter as new, so the popup's cancel path removes it and unchecks the
				// box again.
				_EditingExistingFilter = false;
				btnAdvancedOptionMoneyness_Click(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Same pattern as the moneyness row, using a new SearchOptionMoneynessRange and label15.
		/// </summary>
		private void cbOptionMoneynessRange_CheckedChanged(object sender, EventArgs e)
		{
			if (_Leg == null) return;
			btnAdvancedOptionMoneynessRange.Enabled = cbOptionMoneynessRange.Checked;
			if (cbOptionMoneynessRange.Checked == false )
			{
				_Leg.OptionMoneynessRangeFilter = null;
				label15.Text = string.Empty;
			}
			else if (_HandleCheckChanges)
			{
				_Leg.OptionMoneynessRangeFilter = new SearchOptionMoneynessRange();
				_EditingExistingFilter = false;
				btnAdvancedOptionMoneynessRange_Click(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Same pattern for the first strike filter, using a new SearchReferenceLegStrikes and
		/// label4.
		/// </summary>
		private void cbStrike1_CheckedChanged(object sender, EventArgs e)
		{
			if (_Leg == null) 
				return;
			btnAdvanceStrike1.Enabled = cbStrike1.Checked;
			if (cbStrike1.Checked == false )
			{
				_Leg.StrikeFilter1 = null;
				label4.Text = string.Empty;
			}
			else if (_HandleCheckChanges)
			{
				_Leg.StrikeFilter1 = new SearchReferenceLegStrikes();
				_EditingExistingFilter = false;
				btnAdvanceStrike1_Click(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Same pattern for the second strike filter, using a new SearchReferenceLegStrikes and
		/// label2.
		/// </summary>
		private void cbStrike2_CheckedChanged(object sender, EventArgs e)
		{
			if (_Leg == null) 
				return;
			btnAdvancedStrike2.Enabled = cbStrike2.Checked;
			if (cbStrike2.Checked == false )
			{
			    _Leg.StrikeFilter2 = null;
				label2.Text = string.Empty;
			}
			else if (_HandleCheckChanges)
			{
				_Leg.StrikeFilter2 = new SearchReferenceLegStrikes();
				_EditingExistingFilter = false;
				btnAdvancedStrike2_Click(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Same pattern for the delta filter, using a new SearchOptionDelta and label1.
		/// </summary>
		private void cbDelta_CheckedChanged(object sender, EventArgs e)
		{
			if (_Leg == null) 
				return;
			btnAdvancedDelta.Enabled = cbDelta.Checked;
			if (cbDelta.Checked == false )
			{
				_Leg.OptionDelta = null;
				label1.Text = string.Empty;
			}
			else if (_HandleCheckChanges)
			{
				_Leg.OptionDelta = new SearchOptionDelta();
				_EditingExistingFilter = false;
				btnAdvancedDelta_Click(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Disabling turns off all ten inputs and leaves the labels alone. Enabling turns them all
		/// on, then ties each button to its checkbox and reloads every label from _Leg.
		/// </summary>
		private void EnableEditing(bool enabled)
		{
			cbOptionMoneyness.Enabled = enabled;
			cbOptionMoneynessRange.Enabled = enabled;
			cbStrike1.Enabled = enabled;
			cbStrike2.Enabled = enabled;
			cbDelta.Enabled = enabled;
			btnAdvancedOptionMoneyness.Enabled = enabled;
			btnAdvancedOptionMoneynessRange.Enabled = enabled;
			btnAdvanceStrike1.Enabled = enabled;
			btnAdvancedStrike2.Enabled = enabled;
			btnAdvancedDelta.Enabled = enabled;
			if (!enabled)
				return;
			btnAdvancedOptionMoneyness.Enabled = cbOptionMoneyness.Checked;
			btnAdvancedOptionMoneynessRange.Enabled = cbOptionMoneynessRange.Checked;
			btnAdvanceStrike1.Enabled = cbStrike1.Checked;
			btnAdvancedStrike2.Enabled = cbStrike2.Checked;
			btnAdvancedDelta.Enabled = cbDelta.Checked;

			label14.Text = _Leg.OptionMoneynessFilter != null ? _Leg.OptionMoneynessFilter.ToString() : string.Empty;
			label15.Text = _Leg.OptionMoneynessRangeFilter != null ? _Leg.OptionMoneynessRangeFilter.ToString() : string.Empty;
			label4.Text = _Leg.StrikeFilter1 != null ? _Leg.StrikeFilter1.ToString() : string.Empty;
			label2.Text = _Leg.StrikeFilter2 != null ? _Leg.StrikeFilter2.ToString() : string.Empty;
			label1.Text = _Leg.OptionDelta != null ? _Leg.OptionDelta.ToString() : string.Empty;
		}
		/// <summary>
		/// Removal and disposal are queued with BeginInvoke, so the editor is not disposed while
		/// the event that led here is still running on it. Re-enabling the inputs and resetting
		/// _EditingExistingFilter happen at once, before the queued removal runs.
		/// </summary>
		private void ClosePopup(UserControl editor)
		{
			try
			{
				BeginInvoke(new MethodInvoker(() =>
				{
					if (editor == null)
						return;
					panelEx1.Controls.Remove(editor);
					editor.Dispose();
				}));
			}
			finally
			{
				EnableEditing(true);
				_EditingExistingFilter = true;
			}
		}
		/// <summary>
		/// Opens the moneyness popup on the current filter. Applying closes the popup and re-reads
		/// label14 from _Leg; it writes nothing back itself. The selection-changed event and losing
		/// focus both count as cancel.
		/// </summary>
		private void btnAdvancedOptionMoneyness_Click(object sender, EventArgs e)
		{
			if (_Leg == null) 
				return;
			MoneynessOptionsControl editor = new MoneynessOptionsControl { Moneyness = _Leg.OptionMoneynessFilter };
			EventHandler cancel = (s, args) =>
			{
				// Only a filter created by the checkbox handler is rolled back. Unchecking the box
				// also runs the unchecked branch, which clears label14.
				if (!_EditingExistingFilter)
				{
					_Leg.OptionMoneynessFilter = null;
					_HandleCheckChanges = false;
					cbOptionMoneyness.Checked = false;
					_HandleCheckChanges = true;
				}
				ClosePopup(editor);
			};
			editor.AddValueChanged((s, args) =>
			{
				ClosePopup(editor);
				label14.Text = _Leg.OptionMoneynessFilter != null ? _Leg.OptionMoneynessFilter.ToString() : string.Empty;
			});
			editor.AddSelectionChanged(cancel);
			editor.Leave += cancel;
			// The button's top-left corner is converted to screen coordinates and then into
			// panelEx1's coordinates, so the popup opens over the button.
			editor.Location = panelEx1.PointToClient(btnAdvancedOptionMoneyness.PointToScreen(new Point(0, 0)));
			panelEx1.Controls.Add(editor);
			editor.Show();
			editor.BringToFront();
			editor.Focus();
			// Runs after the popup has focus, so no second editor can be opened and no checkbox
			// toggled until ClosePopup runs.
			EnableEditing(false);
		}
		/// <summary>
		/// Same popup flow for the moneyness range. The editor is loaded through SetRange, and its
		/// cancelled event is treated as cancel.
		/// </summary>
		private void btnAdvancedOptionMoneynessRange_Click(object sender, EventArgs e)
		{
			if (_Leg == null) 
				return;
			MoneynessRangeEditor editor = new MoneynessRangeEditor();
			editor.SetRange(_Leg.OptionMoneynessRangeFilter);
			EventHandler cancel = (s, args) =>
			{
				if (!_EditingExistingFilter)
				{
					_Leg.OptionMoneynessRangeFilter = null;
					_HandleCheckChanges = false;
					cbOptionMoneynessRange.Checked = false;
					_HandleCheckChanges = true;
				}
				ClosePopup(editor);
			};
			editor.AddAppliedHandler((s, args) =>
			{
				ClosePopup(editor);
				label15.Text = _Leg.OptionMoneynessRangeFilter != null ? _Leg.OptionMoneynessRangeFilter.ToString() : string.Empty;
			});
			editor.AddCancelledHandler(cancel);
			editor.Leave += cancel;
			editor.Location = panelEx1.PointToClient(btnAdvancedOptionMoneynessRange.PointToScreen(new Point(0, 0)));
			panelEx1.Controls.Add(editor);
			editor.Show();
			editor.BringToFront();
			editor.Focus();
			EnableEditing(false);
		}
		/// <summary>
		/// Same popup flow for the first strike filter. The editor gets this leg's index through
		/// FillLetterCombo before the current filter is assigned.
		/// </summary>
		private void btnAdvanceStrike1_Click(object sender, EventArgs e)
		{
			if (_Leg == null) 
				return;
			ReferenceLegEditor editor = new ReferenceLegEditor();
			editor.FillLetterCombo(_Leg.LegIndex);
			editor.LegStrikes = _Leg.StrikeFilter1;
			EventHandler cancel = (s, args) =>
			{
				if (!_EditingExistingFilter)
				{
					_Leg.StrikeFilter1 = null;
					_HandleCheckChanges = false;
					cbStrike1.Checked = false;
					_HandleCheckChanges = true;
				}
				ClosePopup(editor);
			};
			editor.AddAppliedHandler((s, args) =>
			{
				ClosePopup(editor);
				label4.Text = _Leg.StrikeFilter1 != null ? _Leg.StrikeFilter1.ToString() : string.Empty;
			});
			// This editor's changed event is wired to the cancel path, not to apply.
			editor.AddChangedHandler(cancel);
			editor.Leave += cancel;
			editor.Location = panelEx1.PointToClient(btnAdvanceStrike1.PointToScreen(new Point(0, 0)));
			panelEx1.Controls.Add(editor);
			editor.Show();
			editor.BringToFront();
			editor.Focus();
			EnableEditing(false);
		}
		/// <summary>
		/// Same as the first strike popup, but it reads and rolls back StrikeFilter2 and cbStrike2
		/// and updates label2.
		/// </summary>
		private void btnAdvancedStrike2_Click(object sender, EventArgs e)
		{
			if (_Leg == null) 
				return;
			ReferenceLegEditor editor = new ReferenceLegEditor();
			editor.FillLetterCombo(_Leg.LegIndex);
			editor.LegStrikes = _Leg.StrikeFilter2;
			EventHandler cancel = (s, args) =>
			{
				if (!_EditingExistingFilter)
				{
					_Leg.StrikeFilter2 = null;
					_HandleCheckChanges = false;
					cbStrike2.Checked = false;
					_HandleCheckChanges = true;
				}
				ClosePopup(editor);
			};
			editor.AddAppliedHandler((s, args) =>
			{
				ClosePopup(editor);
				label2.Text = _Leg.StrikeFilter2 != null ? _Leg.StrikeFilter2.ToString() : string.Empty;
			});
			editor.AddChangedHandler(cancel);
			editor.Leave += cancel;
			editor.Location = panelEx1.PointToClient(btnAdvancedStrike2.PointToScreen(new Point(0, 0)));
			panelEx1.Controls.Add(editor);
			editor.Show();
			editor.BringToFront();
			editor.Focus();
			EnableEditing(false);
		}
		/// <summary>
		/// Same popup flow for the delta filter. Apply comes through AddApplyHandler, and the
		/// value-changed event is wired to cancel.
		/// </summary>
		private void btnAdvancedDelta_Click(object sender, EventArgs e)
		{
			if (_Leg == null) 
				return;
			SearchOptionDeltaPanel editor = new SearchOptionDeltaPanel { OptionDelta = _Leg.OptionDelta };
			EventHandler cancel = (s, args) =>
			{
				if (!_EditingExistingFilter)
				{
					_Leg.OptionDelta = null;
					_HandleCheckChanges = false;
					cbDelta.Checked = false;
					_HandleCheckChanges = true;
				}
				ClosePopup(editor);
			};
			editor.AddApplyHandler((s, args) =>
			{
				ClosePopup(editor);
				label1.Text = _Leg.OptionDelta != null ? _Leg.OptionDelta.ToString() : string.Empty;
			});
			editor.AddValueChangedHandler(cancel);
			editor.Leave += cancel;
			editor.Location = panelEx1.PointToClient(btnAdvancedDelta.PointToScreen(new Point(0, 0)));
			panelEx1.Controls.Add(editor);
			editor.Show();
			editor.BringToFront();
			editor.Focus();
			EnableEditing(false);
		}
	}
}
