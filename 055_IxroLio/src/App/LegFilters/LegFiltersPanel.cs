/*
 * Shows the five filters of one SearchLeg as rows, each with a check box, an edit button and a
 * value label, and edits each filter in an editor control placed over its button. Setting Leg
 * fills the rows through UpdateDisplay. Checking a box creates a default filter on the leg and
 * opens its editor, and unchecking it removes the filter. While an editor is open the filter
 * controls are disabled. The editor's completion callback keeps the filter and shows its text,
 * while its cancel path (which includes losing focus) drops a just-created filter and unchecks the
 * box. Two flags shared by all handlers separate programmatic check changes from user ones and new
 * filters from existing ones.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using IxroLio.Search.Engine;
using beeUI;

#endregion

namespace App.LegFilters
{
    /// <summary>
    /// Displays the filters of a search leg.  Each filter is switched on and
    /// off with a check box and edited in a pop-up editor.
    /// </summary>
    internal sealed class LegFiltersPanel : UserControl
    {
        /// <summary>
        /// True while check box changes should act on the leg. UpdateDisplay and the cancel paths
        /// lower it while they set Checked. While it is false, a box that becomes checked creates
        /// no filter and opens no editor.
        /// </summary>
        private bool m_DisplayPendingUpdate;

        /// <summary>
        /// False while the editor of a filter that was just added by checking its box is open.
        /// </summary>
        private bool m_EditingExistingFilter;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Backing field for the Leg property.
        /// </summary>
        private SearchLeg m_Leg;

        /// <summary>
        /// UpdateDisplay fills it with the leg index through a looked-up format string.
        /// </summary>
        internal Label LegIndexLabel;
        private Label lblMoneynessCaption;
        private Label lblMoneyRangeCaption;
        private Label lblStrike1Caption;
        private Label lblStrike2Caption;
        private Label lblDeltaCaption;
        private Label lblMoney;
        private Label lblMoneyRange;
        private Label lblRelStrike;
        private Label lblRelStrike2;
        private Label lblDelta;
        private PanelEx pnlLegs;
        private beeTableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Rows pair up as follows: chkML/btnMoneyness/lblMoney is moneyness,
        /// CHKPUTNIL/ButtonX9_button/lblMoneyRange is moneyness range,
        /// chkStrike1/ButtonX1_button/lblRelStrike is StrikeFilter1,
        /// chkStrike2/ButtonX2_button/lblRelStrike2 is StrikeFilter2, and
        /// CHKCALLNIL/ButtonX4_button/lblDelta is OptionDelta.
        /// </summary>
        private CheckBoxX chkML;
        private CheckBoxX CHKPUTNIL;
        private CheckBoxX chkStrike1;
        private CheckBoxX chkStrike2;
        private CheckBoxX CHKCALLNIL;
        private ButtonX btnMoneyness;
        private ButtonX ButtonX9_button;
        private ButtonX ButtonX1_button;
        private ButtonX ButtonX2_button;
        private ButtonX ButtonX4_button;

        /// <summary>
        /// Gets or sets a connected search leg.
        /// </summary>
        [
        Browsable(false)
        ,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public SearchLeg Leg
        {
            get { return this.m_Leg; }
            set
            {
                object v = value;
                // Because value is already a SearchLeg, the cast through object stores it
                // unchanged, null included.
                this.m_Leg = v as SearchLeg;
                // Setting null is allowed, but UpdateDisplay then returns at once, so the previous
                // leg's check states and texts stay on screen.
                this.UpdateDisplay();
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public LegFiltersPanel()
        {
            // Both flags start idle: user check changes act on the leg, and an editor opened from
            // a button counts as editing an existing filter until a check box marks a new one.
            this.m_DisplayPendingUpdate = true;
            this.m_EditingExistingFilter = true;
            this.InitializeComponent();
        }

        public void Reset()
        {
        }

        /// <summary>
        /// Called when the <see cref="Leg"/> property is set.  It shows the
        /// filters of the leg in the check boxes, buttons and labels.
        /// </summary>
        private void UpdateDisplay()
        {
            SearchLeg currentLeg = this.Leg;

            if (currentLeg == null) return;

            // Lowering the flag makes the CheckedChanged handlers fired by the assignments below
            // only sync buttons and labels. Without it, every box checked here would replace the
            // leg's filter with a new default one and open an editor.
            this.m_DisplayPendingUpdate = false;

            try
            {
                // Example: a leg holding only StrikeFilter1 ends with chkStrike1 checked,
                // ButtonX1_button enabled and lblRelStrike showing that filter's text, with every
                // other row unchecked, disabled and blank.
                this.chkML.Checked = !(currentLeg.OptionMoneynessFilter == null);
                this.CHKPUTNIL.Checked = !(currentLeg.OptionMoneynessRangeFilter == null);
                this.chkStrike1.Checked = !(currentLeg.StrikeFilter1 == null);
                this.chkStrike2.Checked = !(currentLeg.StrikeFilter2 == null);
                this.CHKCALLNIL.Checked = !(currentLeg.OptionDelta == null);
                this.btnMoneyness.Enabled = this.chkML.Checked;
                this.ButtonX9_button.Enabled = this.CHKPUTNIL.Checked;
                this.ButtonX1_button.Enabled = this.chkStrike1.Checked;
                this.ButtonX2_button.Enabled = this.chkStrike2.Checked;
                this.ButtonX4_button.Enabled = this.CHKCALLNIL.Checked;
                this.lblMoney.Text = 
                    (currentLeg.OptionMoneynessFilter != null ? currentLeg.OptionMoneynessFilter.ToString() : string.Empty);
                this.lblMoneyRange.Text = 
                    (currentLeg.OptionMoneynessRangeFilter != null ? currentLeg.OptionMoneynessRangeFilter.ToString() : string.Empty);
                this.lblRelStrike.Text = 
                    (currentLeg.StrikeFilter1 != null ? currentLeg.StrikeFilter1.ToString() : string.Empty);
                this.lblRelStrike2.Text = (currentLeg.StrikeFilter2 != null ? currentLeg.StrikeFilter2.ToString() : string.Empty);
                this.lblDelta.Text = (currentLeg.OptionDelta != null ? currentLeg.OptionDelta.ToString() : string.Empty);
                // The format string comes from SortOrderForm.LookupString, and the leg index is
                // its first argument.
                this.LegIndexLabel.Text = string.Format(SortOrderForm.LookupString(958081713, null, 1, 27), currentLeg.LegIndex);
            }
            finally
            {
                // Restored in finally so that an exception from a filter's ToString or from the
                // lookup cannot leave the check boxes ignoring the user.
                this.m_DisplayPendingUpdate = true;
            }
        }

        /// <summary>
        /// Called when the moneyness check box value change.  It adds or
        /// removes a <see cref="SearchOptionMoneynessCompare"/> filter from the leg.
        /// </summary>
        private void ButtonX2_CheckedChanged(object sender, EventArgs e)
        {
            // With no leg there is nothing to add to or remove from, so the box changes state with
            // no effect on data or on the edit button.
            if (this.Leg == null) return;

            // The edit button follows the box on every change, including changes caused by
            // UpdateDisplay and by cancel paths.
            this.btnMoneyness.Enabled = this.chkML.Checked;

            switch (this.chkML.Checked)
            {
              case true:
                // A check caused by UpdateDisplay only mirrors a filter that already exists, so
                // nothing is created.
                if (this.m_DisplayPendingUpdate == false) break;
                // A fresh default filter is stored first so the editor has an object to edit. It
                // is then marked as new so that cancelling the editor removes it again.
                this.Leg.OptionMoneynessFilter = new SearchOptionMoneynessCompare();
                this.m_EditingExistingFilter = false;
                this.ShowMoneynessEditPopup(this, EventArgs.Empty);
                break;

              case false:
                // Unchecking always drops the filter and clears its text, whether the user or a
                // cancel path unchecked the box.
                this.Leg.OptionMoneynessFilter = null;
                this.lblMoney.Text = string.Empty;
                break;
            }
        }

        /// <summary>
        /// Called when the moneyness range check box value changes.  It adds or
        /// removes a <see cref="SearchOptionMoneynessRange"/> filter from the leg.
        /// </summary>
        private void ButtonX1_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as ButtonX2_CheckedChanged, applied to the moneyness range row.
            if (this.Leg == null) return;

            this.ButtonX9_button.Enabled = this.CHKPUTNIL.Checked;

            switch (this.CHKPUTNIL.Checked)
            {
                case true:
                    if (this.m_DisplayPendingUpdate == false) break;
                    this.Leg.OptionMoneynessRangeFilter = new SearchOptionMoneynessRange();
                    this.m_EditingExistingFilter = false;
                    this.ShowMonenessRangeEditPopup(this, EventArgs.Empty);
                    break;

                case false:
                    this.Leg.OptionMoneynessRangeFilter = null;
                    this.lblMoneyRange.Text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Called when the first reference leg strikes check box value changes.
        /// It adds or removes a <see cref="SearchReferenceLegStrikes"/> filter
        /// from the leg.
        /// </summary>
        private void ButtonX3_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as ButtonX2_CheckedChanged, applied to StrikeFilter1 and its editor.
            if (this.Leg == null) return;

            this.ButtonX1_button.Enabled = this.chkStrike1.Checked;

            switch (this.chkStrike1.Checked)
            {
                case true:
                    if (this.m_DisplayPendingUpdate == false) break;
                    this.Leg.StrikeFilter1 = new SearchReferenceLegStrikes();
                    this.m_EditingExistingFilter = false;
                    this.strikeReferenceType(this, EventArgs.Empty);
                    break;

                case false:
                    this.Leg.StrikeFilter1 = null;
                    this.lblRelStrike.Text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Called when the second reference leg strikes check box value changes.
        /// It adds or removes a <see cref="SearchReferenceLegStrikes"/> filter
        /// from the leg.
        /// </summary>
        private void ButtonX6_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as ButtonX2_CheckedChanged, applied to StrikeFilter2 and its editor.
            if (this.Leg == null) return;

            this.ButtonX2_button.Enabled = this.chkStrike2.Checked;

            switch (this.chkStrike2.Checked)
            {
                case true:
                    if (this.m_DisplayPendingUpdate == false) break;
                    this.Leg.StrikeFilter2 = new SearchReferenceLegStrikes();
                    this.m_EditingExistingFilter = false;
                    this.ButtonX_couterType(this, EventArgs.Empty);
                    break;

                case false:
                    this.Leg.StrikeFilter2 = null;
                    this.lblRelStrike2.Text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Called when the option delta check box value changes.  It adds or
        /// removes a <see cref="SearchOptionDelta"/> filter from the leg.
        /// </summary>
        private void ButtonX7_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as ButtonX2_CheckedChanged, applied to the option delta row.
            if (this.Leg == null) return;

            this.ButtonX4_button.Enabled = this.CHKCALLNIL.Checked;

            switch (this.CHKCALLNIL.Checked)
            {
                case true:
                    if (this.m_DisplayPendingUpdate == false) break;
                    this.Leg.OptionDelta = new SearchOptionDelta();
                    this.m_EditingExistingFilter = false;
                    this.ShowDeltaEditPopup(this, EventArgs.Empty);
                    break;

                case false:
                    this.Leg.OptionDelta = null;
                    this.lblDelta.Text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Enables or disables the filter controls while an editor is shown.
        /// </summary>
        private void EnableFilterControls(bool enabled)
        {
            // Precondition: Leg must not be null when enabled is true, because the refresh below
            // reads it. The editor paths reach this method only after their own null check.
            this.chkML.Enabled = enabled;
            this.CHKPUTNIL.Enabled = enabled;
            this.chkStrike1.Enabled = enabled;
            this.chkStrike2.Enabled = enabled;
            this.CHKCALLNIL.Enabled = enabled;
            this.btnMoneyness.Enabled = enabled;
            this.ButtonX1_button.Enabled = enabled;
            this.ButtonX2_button.Enabled = enabled;
            this.ButtonX4_button.Enabled = enabled;

            // Disabling stops here. Enabling goes on to re-derive each edit button from its box
            // and reload every label, because the editor may have replaced or removed a filter.
            if (!enabled) return;

            this.btnMoneyness.Enabled = this.chkML.Checked;
            this.ButtonX9_button.Enabled = this.CHKPUTNIL.Checked;
            this.ButtonX1_button.Enabled = this.chkStrike1.Checked;
            this.ButtonX2_button.Enabled = this.chkStrike2.Checked;
            this.ButtonX4_button.Enabled = this.CHKCALLNIL.Checked;
            this.lblMoney.Text = (this.Leg.OptionMoneynessFilter != null ? this.Leg.OptionMoneynessFilter.ToString() : string.Empty);
            this.lblMoneyRange.Text = (this.Leg.OptionMoneynessRangeFilter != null ? this.Leg.OptionMoneynessRangeFilter.ToString() : string.Empty);
            this.lblRelStrike.Text = (this.Leg.StrikeFilter1 != null ? this.Leg.StrikeFilter1.ToString() : string.Empty);
            this.lblRelStrike2.Text = (this.Leg.StrikeFilter2 != null ? this.Leg.StrikeFilter2.ToString() : string.Empty);
            this.lblDelta.Text = (this.Leg.OptionDelta != null ? this.Leg.OptionDelta.ToString() : string.Empty);
        }

        /// <summary>
        /// Removes an editor control from the user interface and enables the filter controls again.
        /// </summary>
        private void ReleaseDesigner(UserControl designer)
        {
            try
            {
                // BeginInvoke posts the removal and disposal to the UI message loop, so they run
                // only after the current handler, often raised by the designer itself, has
                // returned.
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    if (designer == null) return;
                    this.pnlLegs.Controls.Remove(designer);
                    designer.Dispose();
                    designer = null;
                }));
            }
            finally
            {
                // The finally part runs at once, before the posted removal. This makes the
                // controls usable again and makes the next editor opened from a button count as
                // editing an existing filter.
                this.EnableFilterControls(true);
                this.m_EditingExistingFilter = true;
            }
        }

        /// <summary>
        /// Displays a <see cref="MoneynessOptionsControl"/> control allowing the
        /// user to set the moneyness filter.
        /// </summary>
        private void ShowMoneynessEditPopup(object sender, EventArgs e)
        {
            // Also reached from btnMoneyness.Click. In that case the filter already exists and
            // m_EditingExistingFilter is still true, so cancelling does not remove it.
            if (this.Leg == null) return;

            MoneynessOptionsControl designer = new MoneynessOptionsControl();
            designer.Moneyness = this.Leg.OptionMoneynessFilter;
            // Cancel path: a filter created by checking the box is set to null and the box is
            // unchecked with the flag lowered around the change. A filter that existed before is
            // not removed.
            EventHandler cancelled = delegate
            {
                if (!this.m_EditingExistingFilter)
                {
                    this.Leg.OptionMoneynessFilter = null;
                    this.m_DisplayPendingUpdate = false;
                    this.chkML.Checked = false;
                    this.m_DisplayPendingUpdate = true;
                }
                this.ReleaseDesigner(designer);
            };
            // Completion keeps whatever filter the leg now holds and shows its text.
            designer.AddCompleted(delegate
            {
                this.ReleaseDesigner(designer);
                this.lblMoney.Text = (this.Leg.OptionMoneynessFilter != null ? this.Leg.OptionMoneynessFilter.ToString() : string.Empty);
            });
            // AddChanged and Leave both lead to the cancel path, so clicking away from the editor
            // discards a newly added filter.
            designer.AddChanged(cancelled);
            designer.Leave += cancelled;
            // The button's top-left corner is converted to screen coordinates and back into
            // pnlLegs coordinates, which places the editor over the button.
            designer.Location = this.pnlLegs.PointToClient(this.btnMoneyness.PointToScreen(new Point(0, 0)));
            this.pnlLegs.Controls.Add(designer);
            designer.Show();
            designer.BringToFront();
            // Focus makes the editor the active control, so Leave is raised once focus moves
            // elsewhere.
            designer.Focus();
            // The filter controls stay disabled until ReleaseDesigner runs from a completion or
            // cancel callback.
            this.EnableFilterControls(false);
        }

        /// <summary>
        /// Displays a <see cref="ControlStyler"/> control allowing the
        /// user to set the moneyness range filter.
        /// </summary>
        private void ShowMonenessRangeEditPopup(object sender, EventArgs e)
        {
            // Same sequence as ShowMoneynessEditPopup for the moneyness range filter, with
            // RegisterChanged as completion and AddChanged plus Leave as cancel.
            if (this.Leg == null) return;

            ControlStyler designer = new ControlStyler();
            designer.SetMoneynessRange(this.Leg.OptionMoneynessRangeFilter);
            EventHandler cancelled = delegate
            {
                if (!this.m_EditingExistingFilter)
                {
                    this.Leg.OptionMoneynessRangeFilter = null;
                    this.m_DisplayPendingUpdate = false;
                    this.CHKPUTNIL.Checked = false;
                    this.m_DisplayPendingUpdate = true;
                }
                this.ReleaseDesigner(designer);
            };
            designer.RegisterChanged(delegate
            {
                this.ReleaseDesigner(designer);
                this.lblMoneyRange.Text = (this.Leg.OptionMoneynessRangeFilter != null ? this.Leg.OptionMoneynessRangeFilter.ToString() : string.Empty);
            });
            designer.AddChanged(cancelled);
            designer.Leave += cancelled;
            designer.Location = this.pnlLegs.PointToClient(this.ButtonX9_button.PointToScreen(new Point(0, 0)));
            this.pnlLegs.Controls.Add(designer);
            designer.Show();
            designer.BringToFront();
            designer.Focus();
            this.EnableFilterControls(false);
        }

        /// <summary>
        /// Displays a <see cref="SearchLegEditor"/> control allowing the
        /// user to set the first reference leg strikes filter.
        /// </summary>
        private void strikeReferenceType(object sender, EventArgs e)
        {
            // Same sequence for StrikeFilter1. PopulateLetterItems receives the leg index before
            // the filter is loaded, AddDesignHandler is the completion callback, and
            // AddValueChangedHandler plus Leave form the cancel path.
            if (this.Leg == null) return;

            SearchLegEditor designer = new SearchLegEditor();
            designer.PopulateLetterItems(this.Leg.LegIndex);
            designer.EditedLeg = this.Leg.StrikeFilter1;
            EventHandler cancelled = delegate
            {
                if (!this.m_EditingExistingFilter)
                {
                    this.Leg.StrikeFilter1 = null;
                    this.m_DisplayPendingUpdate = false;
                    this.chkStrike1.Checked = false;
                    this.m_DisplayPendingUpdate = true;
                }
                this.ReleaseDesigner(designer);
            };
            designer.AddDesignHandler(delegate
            {
                this.ReleaseDesigner(designer);
                this.lblRelStrike.Text = (this.Leg.StrikeFilter1 != null ? this.Leg.StrikeFilter1.ToString() : string.Empty);
            });
            designer.AddValueChangedHandler(cancelled);
            designer.Leave += cancelled;
            designer.Location = this.pnlLegs.PointToClient(this.ButtonX1_button.PointToScreen(new Point(0, 0)));
            this.pnlLegs.Controls.Add(designer);
            designer.Show();
            designer.BringToFront();
            designer.Focus();
            this.EnableFilterControls(false);
        }

        /// <summary>
        /// Displays a <see cref="SearchLegEditor"/> control allowing the
        /// user to set the second reference leg strikes filter.
        /// </summary>
        private void ButtonX_couterType(object sender, EventArgs e)
        {
            // Same sequence as strikeReferenceType, but for StrikeFilter2, chkStrike2 and
            // lblRelStrike2, placed over ButtonX2_button.
            if (this.Leg == null) return;

            SearchLegEditor designer = new SearchLegEditor();
            designer.PopulateLetterItems(this.Leg.LegIndex);
            designer.EditedLeg = this.Leg.StrikeFilter2;
            EventHandler cancelled = delegate
            {
                if (!this.m_EditingExistingFilter)
                {
                    this.Leg.StrikeFilter2 = null;
                    this.m_DisplayPendingUpdate = false;
                    this.chkStrike2.Checked = false;
                    this.m_DisplayPendingUpdate = true;
                }
                this.ReleaseDesigner(designer);
            };
            designer.AddDesignHandler(delegate
            {
                this.ReleaseDesigner(designer);
                this.lblRelStrike2.Text = (this.Leg.StrikeFilter2 != null ? this.Leg.StrikeFilter2.ToString() : string.Empty);
            });
            designer.AddValueChangedHandler(cancelled);
            designer.Leave += cancelled;
            designer.Location = this.pnlLegs.PointToClient(this.ButtonX2_button.PointToScreen(new Point(0, 0)));
            this.pnlLegs.Controls.Add(designer);
            designer.Show();
            designer.BringToFront();
            designer.Focus();
            this.EnableFilterControls(false);
        }

        /// <summary>
        /// Display a <see cref="SearchOptionEditor"/> control allowing the user to set the
        /// option delta filter.
        /// </summary>
        private void ShowDeltaEditPopup(object sender, EventArgs e)
        {
            // Same sequence for OptionDelta, with AddDismissed as completion and AddOptionsChanged
            // plus Leave as cancel.
            if (this.Leg == null) return;

            SearchOptionEditor designer = new SearchOptionEditor();
            designer.Options = this.Leg.OptionDelta;
            EventHandler cancelled = delegate
            {
                if (!this.m_EditingExistingFilter)
                {
                    this.Leg.OptionDelta = null;
                    this.m_DisplayPendingUpdate = false;
                    this.CHKCALLNIL.Checked = false;
                    this.m_DisplayPendingUpdate = true;
                }
                this.ReleaseDesigner(designer);
            };
            designer.AddDismissed(delegate
            {
                this.ReleaseDesigner(designer);
                this.lblDelta.Text = (this.Leg.OptionDelta != null ? this.Leg.OptionDelta.ToString() : string.Empty);
            });
            designer.AddOptionsChanged(cancelled);
            designer.Leave += cancelled;
            designer.Location = this.pnlLegs.PointToClient(this.ButtonX4_button.PointToScreen(new Point(0, 0)));
            this.pnlLegs.Controls.Add(designer);
            designer.Show();
            designer.BringToFront();
            designer.Focus();
            this.EnableFilterControls(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (this.components != null)
                    this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wiring. In tableLayoutPanel1, captions sit in column 1, check
        /// boxes in column 3, edit buttons in column 4 and value labels in column 5, with one row
        /// per filter from 3 to 7 and the leg index label spanning row 1. Each box's CheckedChanged
        /// and each button's Click are connected to the handlers above. Some Name values differ
        /// from the field names, and ApplyResources looks up resources by the string key passed to
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegFiltersPanel));
            this.tableLayoutPanel1 = new beeTableLayoutPanel();
            this.LegIndexLabel = new System.Windows.Forms.Label();
            this.lblMoneynessCaption = new System.Windows.Forms.Label();
            this.lblStrike1Caption = new System.Windows.Forms.Label();
            this.lblStrike2Caption = new System.Windows.Forms.Label();
            this.lblMoney = new System.Windows.Forms.Label();
            this.lblRelStrike = new System.Windows.Forms.Label();
            this.lblRelStrike2 = new System.Windows.Forms.Label();
            this.lblMoneyRangeCaption = new System.Windows.Forms.Label();
            this.lblMoneyRange = new System.Windows.Forms.Label();
            this.lblDeltaCaption = new System.Windows.Forms.Label();
            this.lblDelta = new System.Windows.Forms.Label();
            this.chkML = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnMoneyness = new ButtonX();
            this.CHKPUTNIL = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ButtonX9_button = new ButtonX();
            this.chkStrike1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ButtonX1_button = new ButtonX();
            this.chkStrike2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ButtonX2_button = new ButtonX();
            this.CHKCALLNIL = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ButtonX4_button = new ButtonX();
            this.pnlLegs = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlLegs.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.LegIndexLabel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMoneynessCaption, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblStrike1Caption, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblStrike2Caption, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblMoney, 5, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblRelStrike, 5, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblRelStrike2, 5, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblMoneyRangeCaption, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblMoneyRange, 5, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblDeltaCaption, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblDelta, 5, 7);
            this.tableLayoutPanel1.Controls.Add(this.chkML, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnMoneyness, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.CHKPUTNIL, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.ButtonX9_button, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkStrike1, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.ButtonX1_button, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkStrike2, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.ButtonX2_button, 4, 6);
            this.tableLayoutPanel1.Controls.Add(this.CHKCALLNIL, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.ButtonX4_button, 4, 7);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // LegIndexLabel
            // 
            resources.ApplyResources(this.LegIndexLabel, "lblLegIndex");
            this.tableLayoutPanel1.SetColumnSpan(this.LegIndexLabel, 5);
            this.LegIndexLabel.Name = "lblLegIndex";
            // 
            // lblMoneynessCaption
            // 
            resources.ApplyResources(this.lblMoneynessCaption, "lblMoneynessCaption");
            this.tableLayoutPanel1.SetColumnSpan(this.lblMoneynessCaption, 2);
            this.lblMoneynessCaption.Name = "lblMoneynessCaption";
            // 
            // lblStrike1Caption
            // 
            resources.ApplyResources(this.lblStrike1Caption, "lblStrike1Caption");
            this.tableLayoutPanel1.SetColumnSpan(this.lblStrike1Caption, 2);
            this.lblStrike1Caption.Name = "lblStrike1Caption";
            // 
            // lblStrike2Caption
            // 
            resources.ApplyResources(this.lblStrike2Caption, "lblStrike2Caption");
            this.tableLayoutPanel1.SetColumnSpan(this.lblStrike2Caption, 2);
            this.lblStrike2Caption.Name = "lblStrike2Caption";
            // 
            // lblMoney
            // 
            resources.ApplyResources(this.lblMoney, "lblMoney");
            this.lblMoney.Name = "lblMoney";
            // 
            // lblRelStrike
            // 
            resources.ApplyResources(this.lblRelStrike, "lblRelStrike");
            this.lblRelStrike.Name = "lblRelStrike";
            // 
            // lblRelStrike2
            // 
            resources.ApplyResources(this.lblRelStrike2, "lblRelStrike2");
            this.lblRelStrike2.Name = "lblRelStrike2";
            // 
            // lblMoneyRangeCaption
            // 
            resources.ApplyResources(this.lblMoneyRangeCaption, "lblMoneyRangeCaption");
            this.tableLayoutPanel1.SetColumnSpan(this.lblMoneyRangeCaption, 2);
            this.lblMoneyRangeCaption.Name = "lblMoneyRangeCaption";
            // 
            // lblMoneyRange
            // 
            resources.ApplyResources(this.lblMoneyRange, "lblMoneyRange");
            this.lblMoneyRange.Name = "lblMoneyRange";
            // 
            // lblDeltaCaption
            // 
            resources.ApplyResources(this.lblDeltaCaption, "lblDeltaCaption");
            this.tableLayoutPanel1.SetColumnSpan(this.lblDeltaCaption, 2);
            this.lblDeltaCaption.Name = "lblDeltaCaption";
            // 
            // lblDelta
            // 
            resources.ApplyResources(this.lblDelta, "lblDelta");
            this.lblDelta.Name = "lblDelta";
            // 
            // chkML
            // 
            this.chkML.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkML, "chkML");
            this.chkML.Name = "ButtonX2";
            this.chkML.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkML.CheckedChanged += new System.EventHandler(this.ButtonX2_CheckedChanged);
            // 
            // btnMoneyness
            // 
            this.btnMoneyness.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnMoneyness, "btnMoneyness");
            this.btnMoneyness.Name = "btnMoneyness";
            this.btnMoneyness.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnMoneyness.Click += new System.EventHandler(this.ShowMoneynessEditPopup);
            // 
            // CHKPUTNIL
            // 
            this.CHKPUTNIL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.CHKPUTNIL, "CHKPUTNIL");
            this.CHKPUTNIL.Name = "CheckBoxX1";
            this.CHKPUTNIL.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CHKPUTNIL.CheckedChanged += new System.EventHandler(this.ButtonX1_CheckedChanged);
            // 
            // ButtonX9_button
            // 
            this.ButtonX9_button.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ButtonX9_button, "ButtonX9");
            this.ButtonX9_button.Name = "ButtonX7";
            this.ButtonX9_button.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonX9_button.Click += new System.EventHandler(this.ShowMonenessRangeEditPopup);
            // 
            // chkStrike1
            // 
            this.chkStrike1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkStrike1, "chkStrike1");
            this.chkStrike1.Name = "chkStrike1";
            this.chkStrike1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkStrike1.CheckedChanged += new System.EventHandler(this.ButtonX3_CheckedChanged);
            // 
            // ButtonX1_button
            // 
            this.ButtonX1_button.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ButtonX1_button, "ButtonX1");
            this.ButtonX1_button.Name = "ButtonX3";
            this.ButtonX1_button.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonX1_button.Click += new System.EventHandler(this.strikeReferenceType);
            // 
            // chkStrike2
            // 
            this.chkStrike2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkStrike2, "chkStrike2");
            this.chkStrike2.Name = "chkStrike2";
            this.chkStrike2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkStrike2.CheckedChanged += new System.EventHandler(this.ButtonX6_CheckedChanged);
            // 
            // ButtonX2_button
            // 
            this.ButtonX2_button.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ButtonX2_button, "ButtonX2");
            this.ButtonX2_button.Name = "ButtonX6";
            this.ButtonX2_button.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonX2_button.Click += new System.EventHandler(this.ButtonX_couterType);
            // 
            // CHKCALLNIL
            // 
            this.CHKCALLNIL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.CHKCALLNIL, "CHKCALLNIL");
            this.CHKCALLNIL.Name = "CheckBoxX2";
            this.CHKCALLNIL.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CHKCALLNIL.CheckedChanged += new System.EventHandler(this.ButtonX7_CheckedChanged);
            // 
            // ButtonX4_button
            // 
            this.ButtonX4_button.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ButtonX4_button, "ButtonX4");
            this.ButtonX4_button.Name = "ButtonX8";
            this.ButtonX4_button.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonX4_button.Click += new System.EventHandler(this.ShowDeltaEditPopup);
            // 
            // pnlLegs
            // 
            this.pnlLegs.CanvasColor = System.Drawing.Color.Empty;
            this.pnlLegs.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlLegs.Controls.Add(this.tableLayoutPanel1);
            this.pnlLegs.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pnlLegs, "pnlLegs");
            this.pnlLegs.Name = "panelEx1";
            this.pnlLegs.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLegs.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlLegs.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlLegs.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLegs.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLegs.Style.GradientAngle = 90;
            // 
            // LegFiltersPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLegs);
            this.DoubleBuffered = true;
            this.Name = "CtlSimpleLeg";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlLegs.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
