/*
 * Edits the expiry filters of one search leg, using a check box for each filter and a small popup
 * editor for each filter. Assigning Leg stores the leg in the shared editorControls, and
 * RefreshLeg copies its three filters into check boxes and labels. Checking a box by hand creates
 * a fresh filter and opens the matching popup; unchecking a box clears that filter. Each popup
 * ends in CloseEditor, which removes the popup and re-enables the inputs that
 * SetControlsEnabled(false) turned off when it opened. The IsActive flag and editingExistingFilter
 * together decide whether a check change may open a popup and whether a cancel must undo a newly
 * created filter.
 */
using IxroLio.Search.Engine;
using IxroLio.Search.UI.AutoBrief2;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SearchPanels
{
	internal sealed partial class LegEditorControl2 : UserControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// True while a popup edits a filter that already existed. It is set false just before a
		/// popup opens for a filter created by checking its box, so the cancel handler knows to
		/// remove that filter and uncheck the box; CloseEditor sets it back to true.
		/// </summary>
		bool editingExistingFilter;

		private beeUI.beeTableLayoutPanel layoutPanel;

		/// <summary>
		/// Shared state: the selected leg, the IsActive flag that stops popups during programmatic
		/// check changes, and the check box, buttons, labels and options panel this control drives.
		/// </summary>
		private CtlCollectionEditor.EditorControls editorControls = new CtlCollectionEditor.EditorControls ();

		public LegEditorControl2 ()
		{
			// Starts in existing-filter mode with IsActive true, so check changes made by the user
			// can open popups.
			editingExistingFilter = true;
			editorControls.IsActive = true;

			InitializeComponent ();
		}

		private System.Windows.Forms.Label captionLabel;
		private DevComponents.DotNetBar.Controls.CheckBoxX expiryFilter2CheckBox;
		private DevComponents.DotNetBar.Controls.CheckBoxX expiryFilter1CheckBox;
		private System.Windows.Forms.Label referenceCaptionLabel1;
		private System.Windows.Forms.Label referenceCaptionLabel2;
		private System.Windows.Forms.Label optionExpiryLabel;
		private System.Windows.Forms.Label expiryFilter1Label;
		private DevComponents.DotNetBar.ButtonX editOptionExpiryButton;

		[System.ComponentModel.Browsable (false)]
		[System.ComponentModel.DesignerSerializationVisibility (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public SearchLeg Leg
		{
			get { return editorControls.SelectedLeg; }
			set
			{
				// Setting the leg redraws every box and label at once; a null leg leaves the
				// display unchanged, because RefreshLeg returns early.
				editorControls.SelectedLeg = value;
				RefreshLeg ();
			}
		}

		public void ClearLayout ()
		{

		}

		private void RefreshLeg ()
		{
			if (editorControls.SelectedLeg == null)
				return;

			// While boxes are set from the leg, IsActive is false, so the CheckedChanged handlers
			// only toggle buttons or clear filters and never open a popup; the finally block
			// restores it even if a ToString call throws.
			editorControls.IsActive = false;

			try
			{
				editorControls.EnabledCheckBox.Checked = editorControls.SelectedLeg.OptionExpiryFilter != null;
				editOptionExpiryButton.Enabled = editorControls.EnabledCheckBox.Checked;
				editorControls.AddButton.Enabled = expiryFilter1CheckBox.Checked;
				editorControls.RemoveButton.Enabled = expiryFilter2CheckBox.Checked;
				optionExpiryLabel.Text = (editorControls.SelectedLeg.OptionExpiryFilter != null ? editorControls.SelectedLeg.OptionExpiryFilter.ToString () : string.Empty);
				expiryFilter1Label.Text = (editorControls.SelectedLeg.ExpiryFilter1 != null ? editorControls.SelectedLeg.ExpiryFilter1.ToString () : string.Empty);
				editorControls.DescriptionLabel.Text = (editorControls.SelectedLeg.ExpiryFilter2 != null ? editorControls.SelectedLeg.ExpiryFilter2.ToString () : string.Empty);
				// The title is a looked-up format string filled with the leg's index character.
				editorControls.TitleLabel.Text = string.Format (StrategyPanel.LookupDecodedString (620196322, 4, 2), editorControls.SelectedLeg.LegIndex);

				// Leg 'A' cannot carry the two reference expiry filters: both are cleared and
				// their boxes and captions disabled, while the option expiry filter is kept. For
				// any other leg, such as 'B', the boxes are enabled and checked only where the leg
				// already has that filter.
				if (editorControls.SelectedLeg.LegIndex == 'A')
				{
					expiryFilter1CheckBox.Enabled = false;
					expiryFilter2CheckBox.Enabled = false;
					expiryFilter1CheckBox.Checked = false;
					expiryFilter2CheckBox.Checked = false;
					editorControls.SelectedLeg.ExpiryFilter1 = null;
					editorControls.SelectedLeg.ExpiryFilter2 = null;
					expiryFilter1Label.Text = string.Empty;
					editorControls.DescriptionLabel.Text = string.Empty;
					referenceCaptionLabel1.Enabled = false;
					referenceCaptionLabel2.Enabled = false;
					return;
				}

				expiryFilter1CheckBox.Enabled = true;
				expiryFilter2CheckBox.Enabled = true;
				referenceCaptionLabel1.Enabled = true;
				referenceCaptionLabel2.Enabled = true;
				expiryFilter1CheckBox.Checked = editorControls.SelectedLeg.ExpiryFilter1 != null;

				expiryFilter2CheckBox.Checked = editorControls.SelectedLeg.ExpiryFilter2 != null;
			}
			finally
			{
				editorControls.IsActive = true;
			}
		}

		private void OnOptionExpiryCheckedChanged (object sender, EventArgs e)
		{
			if (editorControls.SelectedLeg == null)
				return;

			editOptionExpiryButton.Enabled = editorControls.EnabledCheckBox.Checked;

			if (!editorControls.EnabledCheckBox.Checked)
			{
				editorControls.SelectedLeg.OptionExpiryFilter = null;
				optionExpiryLabel.Text = string.Empty;
			}
			else
			{
				// A check set programmatically, with IsActive false, stops here, so refreshing or
				// reverting never creates a filter or opens a popup.
				if (!editorControls.IsActive)
					return;

				// A box checked by hand starts a new default filter and marks it as new, so
				// cancelling the popup removes it again.
				editorControls.SelectedLeg.OptionExpiryFilter = new SearchOptionDaysToExpiry ();

				editingExistingFilter = false;

				OnEditOptionExpiry (this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Same pattern as the option expiry box, applied to ExpiryFilter1, whose state also
		/// enables AddButton.
		/// </summary>
		private void OnExpiryFilter1CheckedChanged (object sender, EventArgs e)
		{
			if (editorControls.SelectedLeg == null)
				return;

			editorControls.AddButton.Enabled = expiryFilter1CheckBox.Checked;

			if (!expiryFilter1CheckBox.Checked)
			{
				editorControls.SelectedLeg.ExpiryFilter1 = null;
				expiryFilter1Label.Text = string.Empty;
			}
			else
			{
				if (!editorControls.IsActive)
					return;

				editorControls.SelectedLeg.ExpiryFilter1 = new SearchReferenceLegExpiries ();
				editingExistingFilter = false;

				OnEditExpiryFilter1 (this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Same pattern for ExpiryFilter2, which enables RemoveButton and is shown in
		/// DescriptionLabel.
		/// </summary>
		private void OnExpiryFilter2CheckedChanged (object sender, EventArgs e)
		{
			if (editorControls.SelectedLeg == null)
				return;

			editorControls.RemoveButton.Enabled = expiryFilter2CheckBox.Checked;

			if (!expiryFilter2CheckBox.Checked)
			{
				editorControls.SelectedLeg.ExpiryFilter2 = null;
				editorControls.DescriptionLabel.Text = string.Empty;
			}
			else
			{
				if (!editorControls.IsActive)
					return;

				editorControls.SelectedLeg.ExpiryFilter2 = new SearchReferenceLegExpiries ();
				editingExistingFilter = false;

				OnEditExpiryFilter2 (this, EventArgs.Empty);
			}
		}
		#region Dispose

		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose ();
			}

			base.Dispose (disposing);
		}

		/// <summary>
		/// While a popup is open, every box and button is disabled. On re-enabling, each button
		/// follows its check box and the three labels are redrawn from the leg. The reference boxes
		/// stay disabled for leg 'A' in both cases.
		/// </summary>
		private void SetControlsEnabled (bool enabled)
		{
			editorControls.EnabledCheckBox.Enabled = enabled;
			expiryFilter1CheckBox.Enabled = enabled && editorControls.SelectedLeg.LegIndex != 'A';
			expiryFilter2CheckBox.Enabled = enabled && editorControls.SelectedLeg.LegIndex != 'A';
			editOptionExpiryButton.Enabled = enabled;
			editorControls.AddButton.Enabled = enabled;
			editorControls.RemoveButton.Enabled = enabled;

			if (!enabled)
				return;

			editOptionExpiryButton.Enabled = editorControls.EnabledCheckBox.Checked;
			editorControls.AddButton.Enabled = expiryFilter1CheckBox.Checked;
			editorControls.RemoveButton.Enabled = expiryFilter2CheckBox.Checked;

			optionExpiryLabel.Text = editorControls.SelectedLeg.OptionExpiryFilter != null ? editorControls.SelectedLeg.OptionExpiryFilter.ToString () : string.Empty;
			expiryFilter1Label.Text = editorControls.SelectedLeg.ExpiryFilter1 != null ? editorControls.SelectedLeg.ExpiryFilter1.ToString () : string.Empty;
			editorControls.DescriptionLabel.Text = editorControls.SelectedLeg.ExpiryFilter2 != null ? editorControls.SelectedLeg.ExpiryFilter2.ToString () : string.Empty;
		}

		private void CloseEditor (System.Windows.Forms.UserControl editor)
		{
			try
			{
				// The popup is removed and disposed through BeginInvoke. This runs after the event
				// that triggered the close has returned, not while the popup is still raising that
				// event.
				BeginInvoke (new System.Windows.Forms.MethodInvoker (() =>
				{
					if (editor == null)
						return;

					editorControls.OptionsPanel.Controls.Remove (editor);
					editor.Dispose ();
				}));
			}
			finally
			{
				// Runs even if BeginInvoke throws, so the panel is not left disabled or in
				// new-filter mode.
				SetControlsEnabled (true);
				editingExistingFilter = true;
			}
		}

		#endregion

		private void OnEditOptionExpiry (object sender, EventArgs e)
		{
			if (editorControls.SelectedLeg == null)
				return;

			ExpiryOptionsPanel editor = new ExpiryOptionsPanel ()
			{
				DaysToExpiry = editorControls.SelectedLeg.OptionExpiryFilter
			};

			// The cancel path is hooked to both the setting-changed event and Leave. For a filter
			// just created by checking the box, it removes the filter and unchecks the box with
			// IsActive off, so the handler does not reopen a popup. An existing filter is left
			// unchanged.
			EventHandler cancel = (s, a) =>
			{
				if (!editingExistingFilter)
				{
					editorControls.SelectedLeg.OptionExpiryFilter = null;
					editorControls.IsActive = false;
					editorControls.EnabledCheckBox.Checked = false;
					editorControls.IsActive = true;
				}

				CloseEditor (editor);
			};

			// Commit closes the popup and shows the filter's new text in its label.
			editor.AddCommitted ((s, a) =>
			{
				CloseEditor (editor);
				optionExpiryLabel.Text = editorControls.SelectedLeg.OptionExpiryFilter != null ? editorControls.SelectedLeg.OptionExpiryFilter.ToString () : string.Empty;
			});
			editor.AddSettingChanged (cancel);
			editor.Leave += cancel;

			// The popup's origin is the edit button's top-left corner, converted from screen
			// coordinates to the options panel's client coordinates. For example, a button at
			// screen (300, 200) over a panel whose client origin is at screen (100, 50) gives
			// location (200, 150).
			editor.Location = editorControls.OptionsPanel.PointToClient (editOptionExpiryButton.PointToScreen (new Point (0, 0)));
			editorControls.OptionsPanel.Controls.Add (editor);
			editor.Show ();
			editor.BringToFront ();
			editor.Focus ();

			// Inputs stay disabled until CloseEditor re-enables them.
			SetControlsEnabled (false);
		}

		/// <summary>
		/// Opens a ReferenceLegEditor for ExpiryFilter1, whose leg items are built from the
		/// selected leg's index. It is placed over AddButton and follows the same commit and cancel
		/// rules as the option expiry popup.
		/// </summary>
		private void OnEditExpiryFilter1 (object sender, EventArgs e)
		{
			if (editorControls.SelectedLeg == null)
				return;

			ReferenceLegEditor editor = new ReferenceLegEditor ();
			editor.RebuildLegItems (editorControls.SelectedLeg.LegIndex);
			editor.ReferenceLeg = editorControls.SelectedLeg.ExpiryFilter1;

			EventHandler cancel = (s, a) =>
			{
				if (!editingExistingFilter)
				{
					editorControls.SelectedLeg.ExpiryFilter1 = null;
					editorControls.IsActive = false;
					expiryFilter1CheckBox.Checked = false;
					editorControls.IsActive = true;
				}

				CloseEditor (editor);
			};

			editor.AddComponentChanged ((s, a) =>
			{
				CloseEditor (editor);
				expiryFilter1Label.Text = editorControls.SelectedLeg.ExpiryFilter1 != null ? editorControls.SelectedLeg.ExpiryFilter1.ToString () : string.Empty;
			});
			editor.AddValueChanged (cancel);
			editor.Leave += cancel;

			editor.Location = editorControls.OptionsPanel.PointToClient (editorControls.AddButton.PointToScreen (new Point (0, 0)));
			editorControls.OptionsPanel.Controls.Add (editor);
			editor.Show ();
			editor.BringToFront ();
			editor.Focus ();

			SetControlsEnabled (false);
		}

		/// <summary>
		/// Same as the ExpiryFilter1 popup, but for ExpiryFilter2: it is placed over RemoveButton,
		/// and committed text goes to DescriptionLabel.
		/// </summary>
		private void OnEditExpiryFilter2 (object sender, EventArgs e)
		{
			if (editorControls.SelectedLeg == null)
				return;

			ReferenceLegEditor editor = new ReferenceLegEditor ();
			editor.RebuildLegItems (editorControls.SelectedLeg.LegIndex);
			editor.ReferenceLeg = editorControls.SelectedLeg.ExpiryFilter2;

			EventHandler cancel = (s, a) =>
			{
				if (!editingExistingFilter)
				{
					editorControls.SelectedLeg.ExpiryFilter2 = null;
					editorControls.IsActive = false;
					expiryFilter2CheckBox.Checked = false;
					editorControls.IsActive = true;
				}

				CloseEditor (editor);
			};

			editor.AddComponentChanged ((s, a) =>
			{
				CloseEditor (editor);
				editorControls.DescriptionLabel.Text = editorControls.SelectedLeg.ExpiryFilter2 != null ? editorControls.SelectedLeg.ExpiryFilter2.ToString () : string.Empty;
			});
			editor.AddValueChanged (cancel);
			editor.Leave += cancel;

			editor.Location = editorControls.OptionsPanel.PointToClient (editorControls.RemoveButton.PointToScreen (new Point (0, 0)));
			editorControls.OptionsPanel.Controls.Add (editor);
			editor.Show ();
			editor.BringToFront ();
			editor.Focus ();

			SetControlsEnabled (false);
		}

		/// <summary>
		/// Holds fields for a chart series, a line color, index and width, a component container, a
		/// table layout, four labels and a bottom panel, with no behaviour of its own.
		/// </summary>
		internal sealed class ControlBag
		{
			internal System.Windows.Forms.DataVisualization.Charting.Series chartSeries;
			internal System.Drawing.Color lineColor;
			internal int lineIndex;
			internal double lineWidth;
			internal System.ComponentModel.IContainer containerParts;
			internal beeUI.beeTableLayoutPanel tableLayout;
			internal System.Windows.Forms.Label captionPartLabel;
			internal System.Windows.Forms.Label nameLabel;
			internal System.Windows.Forms.Label valueLabel;
			internal System.Windows.Forms.Label hintPartLabel;
			internal DevComponents.DotNetBar.PanelEx bottomPanel;
		}
	}
}
