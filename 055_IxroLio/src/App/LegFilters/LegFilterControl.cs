/*
 * Shows and edits one search leg's three expiry filters: a days-to-expiry filter and two
 * reference-leg expiry filters. Assigning Leg copies the leg's filters into the check boxes and
 * value labels while eventsEnabled is false, so this sync creates no new filters. Checking a box
 * by hand puts an empty filter on the leg, marks it as new and opens its editor as a popup over
 * the matching button inside panel. While a popup is open the inputs are disabled. ClosePopup
 * re-enables them, resets editingExistingFilter and removes and disposes the popup later through
 * BeginInvoke.
 */
using IxroLio.Search.Engine;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.LegFilters
{
	sealed partial class LegFilterControl : UserControl
	{
		/// <summary>
		/// Null until Leg is set; every handler returns early while it is null.
		/// </summary>
		SearchLeg leg;

		/// <summary>
		/// When false, checking a box only updates its button and neither creates a filter nor
		/// opens an editor; unchecking still clears the leg's filter.
		/// </summary>
		bool eventsEnabled;

		/// <summary>
		/// False only from the moment a check box creates a fresh filter until the popup closes;
		/// the discard handlers use it to drop that fresh filter and uncheck its box.
		/// </summary>
		bool editingExistingFilter;

		/// <summary>
		/// Leg whose filters are shown and edited
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchLeg Leg
		{
			get { return leg; }
			set
			{
				leg = value;
				// Setting a null leg leaves the controls showing whatever they showed before.
				UpdateControls();
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public LegFilterControl()
		{
			eventsEnabled = true;
			editingExistingFilter = true;

			InitializeComponent();
		}

		public void Touch()
		{
		}

		void UpdateControls()
		{
			if (leg == null) return;

			// Setting Checked below raises the CheckedChanged handlers; the finally block restores
			// the flag even if a filter's ToString throws.
			eventsEnabled = false;
			try
			{
				daysCheckBox.Checked = leg.OptionExpiryFilter != null;
				daysButton.Enabled = daysCheckBox.Checked;
				firstExpiryButton.Enabled = firstExpiryCheckBox.Checked;
				secondExpiryButton.Enabled = secondExpiryCheckBox.Checked;

				daysValueLabel.Text = leg.OptionExpiryFilter != null ? leg.OptionExpiryFilter.ToString() : string.Empty;
				firstExpiryValueLabel.Text = leg.ExpiryFilter1 != null ? leg.ExpiryFilter1.ToString() : string.Empty;
				secondExpiryValueLabel.Text = leg.ExpiryFilter2 != null ? leg.ExpiryFilter2.ToString() : string.Empty;
				// The title comes from a looked-up format string, with the leg letter as its
				// argument.
				titleLabel.Text = string.Format(SortOrderForm.LookupString(958081719, null, 7, 29), leg.LegIndex);

				// The first leg has no earlier leg to refer to, so both reference-leg filters are
				// unchecked and ExpiryFilter1 and ExpiryFilter2 are set to null on the leg.
				if (leg.LegIndex == 'A')
				{
					firstExpiryCheckBox.Enabled = false;
					secondExpiryCheckBox.Enabled = false;
					firstExpiryCheckBox.Checked = false;
					secondExpiryCheckBox.Checked = false;
					leg.ExpiryFilter1 = null;
					leg.ExpiryFilter2 = null;
					firstExpiryValueLabel.Text = string.Empty;
					secondExpiryValueLabel.Text = string.Empty;
					firstExpiryCaptionLabel.Enabled = false;
					secondExpiryCaptionLabel.Enabled = false;
				}
				else
				{
					firstExpiryCheckBox.Enabled = true;
					secondExpiryCheckBox.Enabled = true;
					firstExpiryCaptionLabel.Enabled = true;
					secondExpiryCaptionLabel.Enabled = true;
					// Checking these boxes here creates no filter, because eventsEnabled is false;
					// their handlers still enable the matching buttons.
					firstExpiryCheckBox.Checked = leg.ExpiryFilter1 != null;
					secondExpiryCheckBox.Checked = leg.ExpiryFilter2 != null;
				}
			}
			finally
			{
				eventsEnabled = true;
			}
		}

		void OnDaysCheckedChanged(object sender, EventArgs e)
		{
			if (leg == null) return;

			daysButton.Enabled = daysCheckBox.Checked;
			if (daysCheckBox.Checked)
			{
				// The button is enabled before this check, so a programmatic sync still leaves it
				// usable.
				if (!eventsEnabled) return;

				leg.OptionExpiryFilter = new SearchOptionDaysToExpiry();
				editingExistingFilter = false;
				OnDaysButtonClick(this, EventArgs.Empty);
			}
			else
			{
				leg.OptionExpiryFilter = null;
				daysValueLabel.Text = string.Empty;
			}
		}

		void OnFirstExpiryCheckedChanged(object sender, EventArgs e)
		{
			if (leg == null) return;

			firstExpiryButton.Enabled = firstExpiryCheckBox.Checked;
			if (firstExpiryCheckBox.Checked)
			{
				if (!eventsEnabled) return;

				leg.ExpiryFilter1 = new SearchReferenceLegExpiries();
				editingExistingFilter = false;
				OnFirstExpiryButtonClick(this, EventArgs.Empty);
			}
			else
			{
				leg.ExpiryFilter1 = null;
				firstExpiryValueLabel.Text = string.Empty;
			}
		}

		void OnSecondExpiryCheckedChanged(object sender, EventArgs e)
		{
			if (leg == null) return;

			secondExpiryButton.Enabled = secondExpiryCheckBox.Checked;
			if (secondExpiryCheckBox.Checked)
			{
				if (!eventsEnabled) return;

				leg.ExpiryFilter2 = new SearchReferenceLegExpiries();
				editingExistingFilter = false;
				OnSecondExpiryButtonClick(this, EventArgs.Empty);
			}
			else
			{
				leg.ExpiryFilter2 = null;
				secondExpiryValueLabel.Text = string.Empty;
			}
		}

		void SetInputsEnabled(bool enabled)
		{
			daysCheckBox.Enabled = enabled;
			// For leg A the reference-leg boxes stay disabled even when inputs are re-enabled.
			firstExpiryCheckBox.Enabled = enabled && leg.LegIndex != 'A';
			secondExpiryCheckBox.Enabled = enabled && leg.LegIndex != 'A';
			daysButton.Enabled = enabled;
			firstExpiryButton.Enabled = enabled;
			secondExpiryButton.Enabled = enabled;

			// When re-enabling, each button follows its box instead of staying enabled, and the
			// labels are reread because the popup may have changed the filters.
			if (!enabled) return;

			daysButton.Enabled = daysCheckBox.Checked;
			firstExpiryButton.Enabled = firstExpiryCheckBox.Checked;
			secondExpiryButton.Enabled = secondExpiryCheckBox.Checked;

			daysValueLabel.Text = leg.OptionExpiryFilter != null ? leg.OptionExpiryFilter.ToString() : string.Empty;
			firstExpiryValueLabel.Text = leg.ExpiryFilter1 != null ? leg.ExpiryFilter1.ToString() : string.Empty;
			secondExpiryValueLabel.Text = leg.ExpiryFilter2 != null ? leg.ExpiryFilter2.ToString() : string.Empty;
		}

		void ClosePopup(UserControl popup)
		{
			try
			{
				// The popup is removed later through BeginInvoke, so it is not disposed inside the
				// event handler that called ClosePopup; the inputs are re-enabled at once in the
				// finally block.
				BeginInvoke(new MethodInvoker(() =>
				{
					if (popup == null) return;

					panel.Controls.Remove(popup);
					popup.Dispose();
					popup = null;
				}));
			}
			finally
			{
				SetInputsEnabled(true);
				editingExistingFilter = true;
			}
		}

		void ShowPopup(UserControl popup, Control anchor)
		{
			// The anchor's top-left corner goes to screen coordinates and then to panel
			// coordinates; a button at panel point (40, 12) puts the popup at (40, 12), over the
			// button.
			popup.Location = panel.PointToClient(anchor.PointToScreen(new Point(0, 0)));
			panel.Controls.Add(popup);
			popup.Show();
			popup.BringToFront();
			popup.Focus();
			SetInputsEnabled(false);
		}

		void OnDaysButtonClick(object sender, EventArgs e)
		{
			if (leg == null) return;

			// The editor receives the leg's current filter, which is the freshly created one when
			// the check box opened it.
			DaysToExpiryControl editor = new DaysToExpiryControl { DaysToExpiryOption = leg.OptionExpiryFilter };

			EventHandler discard = (s, args) =>
			{
				if (!editingExistingFilter)
				{
					leg.OptionExpiryFilter = null;
					eventsEnabled = false;
					daysCheckBox.Checked = false;
					eventsEnabled = true;
				}
				ClosePopup(editor);
			};

			editor.AddCancelled((s, args) =>
			{
				ClosePopup(editor);
				daysValueLabel.Text = leg.OptionExpiryFilter != null ? leg.OptionExpiryFilter.ToString() : string.Empty;
			});
			editor.AddAccepted(discard);
			// Leave fires when focus moves out of the popup, so clicking elsewhere also closes it.
			editor.Leave += discard;

			ShowPopup(editor, daysButton);
		}

		void OnFirstExpiryButtonClick(object sender, EventArgs e)
		{
			if (leg == null) return;

			ReferenceLegEditor editor = new ReferenceLegEditor();
			editor.PopulateLetters(leg.LegIndex);
			editor.ReferenceLeg = leg.ExpiryFilter1;

			// A filter that the check box created is cleared and its box unchecked; a filter that
			// existed before the editor opened stays on the leg.
			EventHandler discard = (s, args) =>
			{
				if (!editingExistingFilter)
				{
					leg.ExpiryFilter1 = null;
					eventsEnabled = false;
					firstExpiryCheckBox.Checked = false;
					eventsEnabled = true;
				}
				ClosePopup(editor);
			};

			editor.AddPreviewHandler((s, args) =>
			{
				ClosePopup(editor);
				firstExpiryValueLabel.Text = leg.ExpiryFilter1 != null ? leg.ExpiryFilter1.ToString() : string.Empty;
			});
			editor.AddChanged(discard);
			editor.Leave += discard;

			ShowPopup(editor, firstExpiryButton);
		}

		void OnSecondExpiryButtonClick(object sender, EventArgs e)
		{
			if (leg == null) return;

			// Built like the first-expiry editor, but bound to ExpiryFilter2 and the second set of
			// controls.
			ReferenceLegEditor editor = new ReferenceLegEditor();
			editor.PopulateLetters(leg.LegIndex);
			editor.ReferenceLeg = leg.ExpiryFilter2;

			EventHandler discard = (s, args) =>
			{
				if (!editingExistingFilter)
				{
					leg.ExpiryFilter2 = null;
					eventsEnabled = false;
					secondExpiryCheckBox.Checked = false;
					eventsEnabled = true;
				}
				ClosePopup(editor);
			};

			editor.AddPreviewHandler((s, args) =>
			{
				ClosePopup(editor);
				secondExpiryValueLabel.Text = leg.ExpiryFilter2 != null ? leg.ExpiryFilter2.ToString() : string.Empty;
			});
			editor.AddChanged(discard);
			editor.Leave += discard;

			ShowPopup(editor, secondExpiryButton);
		}
	}
}
