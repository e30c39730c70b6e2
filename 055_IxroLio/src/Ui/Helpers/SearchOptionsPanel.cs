/*
 * A WinForms panel that shows and edits the optional filters of one SearchLeg, with each filter
 * tied to a check box, a button and a label. Assigning SelectedLeg copies the leg's filters into
 * the controls. The click handlers then write changes back: checking a box puts a fresh filter
 * object on the leg and calls a load method, and unchecking sets the filter to null and clears its
 * label. The shared updating flag is false only while LoadLegValues runs, so handlers that fire
 * then keep the leg's existing filters. RefreshControls and RunOnUiThread re-enable the controls
 * and set controlSet.Initialized back to true.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Search.Engine;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ui.Helpers
{
	internal sealed partial class SearchOptionsPanel : UserControl
	{
		/// <summary>
		/// Both flags start true, so from the first user click a checked box replaces the matching
		/// filter on the leg.
		/// </summary>
		public SearchOptionsPanel()
		{
			this.controlSet = new SortSettingsForm.FormControls();
			this.controlSet.Initialized = true;
			this.updating = true;
			this.InitializeComponent();
		}

		/// <summary>
		/// Kept out of designer serialization and the property grid, so the designer never stores a
		/// leg in generated code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public SearchLeg SelectedLeg
		{
			get
			{
				return this.searchLeg;
			}
			// Assigning null keeps the current leg and leaves the controls as they are, because
			// LoadLegValues returns at once.
			set
			{
				this.searchLeg = value;
				this.LoadLegValues();
			}
		}

		public void Reserved()
		{
		}

		/// <summary>
		/// Each filter maps to one check box, button and label: OptionMoneynessFilter to
		/// UseDefaultsCheck, applyButton and FilterLabel; OptionMoneynessRangeFilter to
		/// enableCheckBox, moneynessRangeClearButton and countLabel; StrikeFilter1 to
		/// ReverseOrderCheck, searchButton and strikeFilter1Label; StrikeFilter2 to
		/// EnableFilterCheck, ResetButton and NoteLabel; OptionDelta to AutoSortCheck, HelpButton
		/// and hintLabel.
		/// </summary>
		private void LoadLegValues()
		{
			if (this.searchLeg == null)
			{
				return;
			}
			// While this is false, a handler that sees its box checked returns before replacing
			// the filter that is being displayed.
			this.updating = false;
			try
			{
				this.controlSet.UseDefaultsCheck.Checked = (this.searchLeg.OptionMoneynessFilter != null);
				this.enableCheckBox.Checked = (this.searchLeg.OptionMoneynessRangeFilter != null);
				this.controlSet.ReverseOrderCheck.Checked = (this.searchLeg.StrikeFilter1 != null);
				this.controlSet.EnableFilterCheck.Checked = (this.searchLeg.StrikeFilter2 != null);
				this.controlSet.AutoSortCheck.Checked = (this.searchLeg.OptionDelta != null);
				this.applyButton.Enabled = this.controlSet.UseDefaultsCheck.Checked;
				this.moneynessRangeClearButton.Enabled = this.enableCheckBox.Checked;
				this.searchButton.Enabled = this.controlSet.ReverseOrderCheck.Checked;
				this.controlSet.ResetButton.Enabled = this.controlSet.EnableFilterCheck.Checked;
				this.controlSet.HelpButton.Enabled = this.controlSet.AutoSortCheck.Checked;
				// Labels show the filter's ToString text, or are empty when that filter is null.
				this.controlSet.FilterLabel.Text = ((this.searchLeg.OptionMoneynessFilter != null) ? this.searchLeg.OptionMoneynessFilter.ToString() : string.Empty);
				this.countLabel.Text = ((this.searchLeg.OptionMoneynessRangeFilter != null) ? this.searchLeg.OptionMoneynessRangeFilter.ToString() : string.Empty);
				this.strikeFilter1Label.Text = ((this.searchLeg.StrikeFilter1 != null) ? this.searchLeg.StrikeFilter1.ToString() : string.Empty);
				this.controlSet.NoteLabel.Text = ((this.searchLeg.StrikeFilter2 != null) ? this.searchLeg.StrikeFilter2.ToString() : string.Empty);
				this.hintLabel.Text = ((this.searchLeg.OptionDelta != null) ? this.searchLeg.OptionDelta.ToString() : string.Empty);
				// For example, a LegIndex of 3 is shown as "#3".
				this.LegIndexLabel.Text = string.Format("#{0}", this.searchLeg.LegIndex);
			}
			finally
			{
				// Restored in finally, so an exception during loading still leaves later user
				// clicks able to edit the leg.
				this.updating = true;
			}
		}

		/// <summary>
		/// The same pattern repeats in the four handlers below: the button's Enabled state follows
		/// the box, a checked box creates a new filter only while updating is true, and an
		/// unchecked box removes the filter.
		/// </summary>
		private void OnMoneynessClicked(object @object, EventArgs eventArgs)
		{
			if (this.searchLeg == null)
			{
				return;
			}
			this.applyButton.Enabled = this.controlSet.UseDefaultsCheck.Checked;
			if (this.controlSet.UseDefaultsCheck.Checked)
			{
				if (!this.updating)
				{
					return;
				}
				this.searchLeg.OptionMoneynessFilter = new SearchOptionMoneynessCompare();
				// Initialized is cleared before the load call, and RunOnUiThread sets it back to
				// true.
				this.controlSet.Initialized = false;
				this.OnProgressViewLoad(this, EventArgs.Empty);
				return;
			}
			this.searchLeg.OptionMoneynessFilter = null;
			this.controlSet.FilterLabel.Text = string.Empty;
		}

		private void OnMoneynessRangeClicked(object @object, EventArgs eventArgs)
		{
			if (this.searchLeg == null)
			{
				return;
			}
			this.moneynessRangeClearButton.Enabled = this.enableCheckBox.Checked;
			if (this.enableCheckBox.Checked)
			{
				if (!this.updating)
				{
					return;
				}
				this.searchLeg.OptionMoneynessRangeFilter = new SearchOptionMoneynessRange();
				this.controlSet.Initialized = false;
				this.OnResultsListLoad(this, EventArgs.Empty);
				return;
			}
			this.searchLeg.OptionMoneynessRangeFilter = null;
			this.countLabel.Text = string.Empty;
		}

		private void OnStrikeFilter1Clicked(object @object, EventArgs eventArgs)
		{
			if (this.searchLeg == null)
			{
				return;
			}
			this.searchButton.Enabled = this.controlSet.ReverseOrderCheck.Checked;
			if (this.controlSet.ReverseOrderCheck.Checked)
			{
				if (!this.updating)
				{
					return;
				}
				this.searchLeg.StrikeFilter1 = new SearchReferenceLegStrikes();
				this.controlSet.Initialized = false;
				this.OnStatusViewLoad(this, EventArgs.Empty);
				return;
			}
			this.searchLeg.StrikeFilter1 = null;
			this.strikeFilter1Label.Text = string.Empty;
		}

		private void OnStrikeFilter2Clicked(object @object, EventArgs eventArgs)
		{
			if (this.searchLeg == null)
			{
				return;
			}
			this.controlSet.ResetButton.Enabled = this.controlSet.EnableFilterCheck.Checked;
			if (this.controlSet.EnableFilterCheck.Checked)
			{
				if (!this.updating)
				{
					return;
				}
				this.searchLeg.StrikeFilter2 = new SearchReferenceLegStrikes();
				this.controlSet.Initialized = false;
				this.OnResultsViewLoad(this, EventArgs.Empty);
				return;
			}
			this.searchLeg.StrikeFilter2 = null;
			this.controlSet.NoteLabel.Text = string.Empty;
		}

		private void OnOptionDeltaClicked(object @object, EventArgs eventArgs)
		{
			if (this.searchLeg == null)
			{
				return;
			}
			this.controlSet.HelpButton.Enabled = this.controlSet.AutoSortCheck.Checked;
			if (this.controlSet.AutoSortCheck.Checked)
			{
				if (!this.updating)
				{
					return;
				}
				this.searchLeg.OptionDelta = new SearchOptionDelta();
				this.controlSet.Initialized = false;
				this.OnStatusListLoad(this, EventArgs.Empty);
				return;
			}
			this.searchLeg.OptionDelta = null;
			this.hintLabel.Text = string.Empty;
		}

		/// <summary>
		/// Passing false disables all ten inputs. Passing true re-enables the check boxes and then
		/// enables each button only when its box is checked.
		/// </summary>
		private void RefreshControls(bool bool_0)
		{
			this.controlSet.UseDefaultsCheck.Enabled = bool_0;
			this.enableCheckBox.Enabled = bool_0;
			this.controlSet.ReverseOrderCheck.Enabled = bool_0;
			this.controlSet.EnableFilterCheck.Enabled = bool_0;
			this.controlSet.AutoSortCheck.Enabled = bool_0;
			this.applyButton.Enabled = bool_0;
			this.moneynessRangeClearButton.Enabled = bool_0;
			this.searchButton.Enabled = bool_0;
			this.controlSet.ResetButton.Enabled = bool_0;
			this.controlSet.HelpButton.Enabled = bool_0;
			if (!bool_0)
			{
				return;
			}
			// This part reads searchLeg with no null check, so it needs a leg to be set whenever
			// the argument is true.
			this.applyButton.Enabled = this.controlSet.UseDefaultsCheck.Checked;
			this.moneynessRangeClearButton.Enabled = this.enableCheckBox.Checked;
			this.searchButton.Enabled = this.controlSet.ReverseOrderCheck.Checked;
			this.controlSet.ResetButton.Enabled = this.controlSet.EnableFilterCheck.Checked;
			this.controlSet.HelpButton.Enabled = this.controlSet.AutoSortCheck.Checked;
			this.controlSet.FilterLabel.Text = ((this.searchLeg.OptionMoneynessFilter != null) ? this.searchLeg.OptionMoneynessFilter.ToString() : string.Empty);
			this.countLabel.Text = ((this.searchLeg.OptionMoneynessRangeFilter != null) ? this.searchLeg.OptionMoneynessRangeFilter.ToString() : string.Empty);
			this.strikeFilter1Label.Text = ((this.searchLeg.StrikeFilter1 != null) ? this.searchLeg.StrikeFilter1.ToString() : string.Empty);
			this.controlSet.NoteLabel.Text = ((this.searchLeg.StrikeFilter2 != null) ? this.searchLeg.StrikeFilter2.ToString() : string.Empty);
			this.hintLabel.Text = ((this.searchLeg.OptionDelta != null) ? this.searchLeg.OptionDelta.ToString() : string.Empty);
		}

		/// <summary>
		/// BeginInvoke only queues DetachFromOwner on the control's thread and returns, so the
		/// finally block usually runs before the detach does.
		/// </summary>
		private void RunOnUiThread(UserControl userControl)
		{
			SearchOptionsPanel.ControlDetacher detacher = new SearchOptionsPanel.ControlDetacher();
			detacher.Host = userControl;
			detacher.Owner = this;
			try
			{
				base.BeginInvoke(new MethodInvoker(detacher.DetachFromOwner));
			}
			finally
			{
				// The finally block restores the controls even when BeginInvoke throws, for
				// example when the control's window handle does not exist yet.
				this.RefreshControls(true);
				this.controlSet.Initialized = true;
			}
		}

		/// <summary>
		/// False only during LoadLegValues; it tells the handlers whether a checked box may replace
		/// the leg's filter.
		/// </summary>
		private bool updating;

		private SearchLeg searchLeg;

		private beeTableLayoutPanel layoutPanel;

		internal Label LegIndexLabel;

		private Label strikeFilter1Label;

		private Label pageLabel;

		private Label countLabel;

		private Label reserveLabel;

		private Label hintLabel;

		private PanelEx buttonPanel;

		private ButtonX applyButton;

		private CheckBoxX enableCheckBox;

		private ButtonX moneynessRangeClearButton;

		private ButtonX searchButton;

		/// <summary>
		/// Holds the check boxes, buttons and labels used with this panel's own fields, plus the
		/// Initialized flag.
		/// </summary>
		private SortSettingsForm.FormControls controlSet;
	}
}
