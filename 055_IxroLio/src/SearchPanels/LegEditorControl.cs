/*
 * Edits the optional filters of one search leg. For each of five filters there is a checkbox
 * saying whether the filter exists, a button that opens a pop-up editor and a label showing the
 * filter's text. Assigning Leg copies the leg's state into the controls with ReloadLeg cleared, so
 * the checkbox handlers only sync state and open nothing. Checking a box by hand creates an empty
 * filter and opens its editor, and unchecking removes the filter. An open editor sits over its
 * button inside TP_Panel and disables the rows until it commits or cancels; cancelling a
 * just-created filter removes it and unchecks its box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Search.Engine;


namespace SearchPanels
{
	internal sealed partial class LegEditorControl : UserControl
	{
        /// <summary>
        /// When false, checkbox handlers still sync button state and clear the filter on uncheck,
        /// but never create a filter or open an editor.
        /// </summary>
        bool ReloadLeg;
        /// <summary>
        /// True when the open editor works on a filter that already existed; false when a checkbox
        /// just created the filter, so cancelling must remove it. CloseEditor sets it back to true.
        /// </summary>
        bool editExisting;
        /// <summary>
        /// The leg being edited; every handler returns early while it is null.
        /// </summary>
        SearchLeg theleg;

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label legIndexLabel;
        private System.Windows.Forms.Label L_Moneyness;
        private System.Windows.Forms.Label L_MoneynessRange;
        private System.Windows.Forms.Label L_Linked2LegQ1;
        private System.Windows.Forms.Label L_LinkedLeg;
        private System.Windows.Forms.Label L_Delta;
        private System.Windows.Forms.Label V_Moneyness;
        private System.Windows.Forms.Label V_MoneynessRange;
        private System.Windows.Forms.Label V_Linked2LegQ1;
        private System.Windows.Forms.Label V_LinkedLeg;
        private System.Windows.Forms.Label V_Delta;
        private CheckBoxX TB_Moneyness;
        private CheckBoxX TB_MoneynessRange;
        private CheckBoxX TB_Linked2LegQ1;
        private CheckBoxX TB_LinkedLeg;
        private CheckBoxX TB_Delta;
        private ButtonX LK_Moneyness;
        private ButtonX LK_MoneynessRange;
        private ButtonX LK_Linked2LegQ1;
        private ButtonX LK_LinkedLeg;
        private ButtonX LK_Delta;
        private beeUI.beeTableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Hosts the table of rows and also the pop-up editors, whose positions are in this panel's
        /// client coordinates.
        /// </summary>
        private PanelEx TP_Panel;



		public LegEditorControl()
		{
            // Button clicks count as editing an existing filter until a checkbox handler says
            // otherwise.
            editExisting = true;
            ReloadLeg = true;
            InitializeComponent();
        }




		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchLeg Leg
		{
			get { return theleg; }
			set
			{
				// Setting null keeps the controls showing the previous leg, because OnLegChange
				// returns at once.
				this.theleg = value;
				 OnLegChange();
			}
		}


        public void ResetState()
        {
        }




        private void OnLegChange()
        {
            if (this.theleg == null)
                return;

            // Setting Checked below fires the handlers; with this flag false a newly checked box
            // only enables its button and does not replace the loaded filter or open an editor.
            ReloadLeg = false; 
			
			// The finally block restores the flag even if a filter's ToString throws.
			try
			{
                TB_Moneyness.Checked = this.theleg.OptionMoneynessFilter != null;
                TB_MoneynessRange.Checked = this.theleg.OptionMoneynessRangeFilter != null;
                TB_Linked2LegQ1.Checked = this.theleg.StrikeFilter1 != null;
				TB_LinkedLeg.Checked = this.theleg.StrikeFilter2 != null;
                TB_Delta.Checked = this.theleg.OptionDelta != null;

                // Set directly, because no CheckedChanged event fires when a box already has the
                // loaded value.
                LK_Moneyness.Enabled = TB_Moneyness.Checked;
                LK_MoneynessRange.Enabled = TB_MoneynessRange.Checked;
                LK_Linked2LegQ1.Enabled = TB_Linked2LegQ1.Checked;
                LK_LinkedLeg.Enabled = TB_LinkedLeg.Checked;
                LK_Delta.Enabled = TB_Delta.Checked;

                UpdateValueLabels();
                // For example, LegIndex 2 gives "Leg 2".
                legIndexLabel.Text = string.Format("Leg {0}", this.theleg.LegIndex);
			}
			finally
			{
				ReloadLeg = true;
			}
        }


        /// <summary>
        /// Each label shows the filter's ToString, or is empty when the filter is null.
        /// </summary>
        private void UpdateValueLabels()
        {
            V_Moneyness.Text = this.theleg.OptionMoneynessFilter != null ? this.theleg.OptionMoneynessFilter.ToString() : string.Empty;
            V_MoneynessRange.Text = this.theleg.OptionMoneynessRangeFilter != null ? this.theleg.OptionMoneynessRangeFilter.ToString() : string.Empty;
            V_Linked2LegQ1.Text = this.theleg.StrikeFilter1 != null ? this.theleg.StrikeFilter1.ToString() : string.Empty;
            V_LinkedLeg.Text = this.theleg.StrikeFilter2 != null ? this.theleg.StrikeFilter2.ToString() : string.Empty;
            V_Delta.Text = this.theleg.OptionDelta != null ? this.theleg.OptionDelta.ToString() : string.Empty;
        }


        /// <summary>
        /// Checking by hand replaces OptionMoneynessFilter with a new empty filter and opens its
        /// editor as a new edit. Unchecking drops the filter and clears the label, whatever
        /// ReloadLeg is.
        /// </summary>
        void TB_MoneynessCheckedChanged(object sender, EventArgs e)
        {
            if (this.theleg == null)
                return;

            LK_Moneyness.Enabled = TB_Moneyness.Checked;

            if (TB_Moneyness.Checked == false)
            {
                this.theleg.OptionMoneynessFilter = null;
                V_Moneyness.Text = string.Empty;
                return;
            }

            if (ReloadLeg == false)
                return;

            this.theleg.OptionMoneynessFilter = new SearchOptionMoneynessCompare();
            // Marks the edit as new, so cancelling the editor removes this filter and unchecks the
            // box again.
            editExisting = false;
            LK_Moneyness_ButtonClick(this, EventArgs.Empty);
        }


        /// <summary>
        /// Same flow as the moneyness box, for OptionMoneynessRangeFilter and its range editor.
        /// </summary>
        void TB_MoneynessRangeCheckedChanged(object sender, EventArgs e)
        {
            if (this.theleg == null)
                return;

            LK_MoneynessRange.Enabled = TB_MoneynessRange.Checked;

            if (TB_MoneynessRange.Checked == false)
            {
                this.theleg.OptionMoneynessRangeFilter = null;
                V_MoneynessRange.Text = string.Empty;
                return;
            }

            if (ReloadLeg == false)
                return;

            this.theleg.OptionMoneynessRangeFilter = new SearchOptionMoneynessRange();
            editExisting = false;
            LK_MoneynessRange_ButtonClick(this, EventArgs.Empty);
        }
		
		
		/// <summary>
		/// TB_LinkedLeg drives StrikeFilter2 (not StrikeFilter1), with the same check, uncheck and
		/// open flow as the other boxes.
		/// </summary>
		void LinkedLegCheckBoxControlCheckedChanged(object sender, EventArgs e)
		{
			if (this.theleg == null)
				return;

            LK_LinkedLeg.Enabled = TB_LinkedLeg.Checked;
			
			if (TB_LinkedLeg.Checked == false)
			{
				this.theleg.StrikeFilter2 = null;
				V_LinkedLeg.Text = string.Empty;
                return;
			}

            if (ReloadLeg == false)
                return;

            this.theleg.StrikeFilter2 = new SearchReferenceLegStrikes();
            editExisting = false;
            LK_LinkedLeg_ButtonClick(this, EventArgs.Empty);
		}
		
		
		/// <summary>
		/// TB_Linked2LegQ1 drives StrikeFilter1, with the same check, uncheck and open flow as the
		/// other boxes.
		/// </summary>
		void UnderlyingSameStrikeLegLinkLookUp1CheckBoxControlCheckedChanged(object sender, EventArgs e)
		{
			if (this.theleg == null)
				return;

            LK_Linked2LegQ1.Enabled = TB_Linked2LegQ1.Checked;
			
			if (TB_Linked2LegQ1.Checked == false)
			{
				this.theleg.StrikeFilter1 = null;
				V_Linked2LegQ1.Text = string.Empty;
                return;
			}

            if (ReloadLeg == false)
                return;

            this.theleg.StrikeFilter1 = new SearchReferenceLegStrikes();
            editExisting = false;
            LK_Linked2LegQ1_ButtonClick(this, EventArgs.Empty);
		}


        /// <summary>
        /// Same flow for OptionDelta, whose editor is a SearchResultsPanel.
        /// </summary>
        void TB_DeltaCheckedChanged(object sender, EventArgs e)
        {
            if (this.theleg == null)
                return;

            LK_Delta.Enabled = TB_Delta.Checked;

            if (TB_Delta.Checked == false)
            {
                this.theleg.OptionDelta = null;
                V_Delta.Text = string.Empty;
                return;
            }

            if (ReloadLeg == false)
                return;

            this.theleg.OptionDelta = new SearchOptionDelta();
            editExisting = false;
            LK_Delta_ButtonClick(this, EventArgs.Empty);
        }


        /// <summary>
        /// Disabling turns off every box and button while an editor is open, so no second editor
        /// can open and no filter can be toggled underneath it.
        /// </summary>
        private void SetControlsEnabled(bool enabled)
        {
            TB_Moneyness.Enabled = enabled;
            TB_MoneynessRange.Enabled = enabled;
            TB_Linked2LegQ1.Enabled = enabled;
            TB_LinkedLeg.Enabled = enabled;
            TB_Delta.Enabled = enabled;
            LK_Moneyness.Enabled = enabled;
            LK_MoneynessRange.Enabled = enabled;
            LK_Linked2LegQ1.Enabled = enabled;
            LK_LinkedLeg.Enabled = enabled;
            LK_Delta.Enabled = enabled;

            if (enabled == false)
                return;

            // On re-enable a button follows its checkbox instead of staying enabled, and the
            // labels are refreshed from the leg.
            LK_Moneyness.Enabled = TB_Moneyness.Checked;
            LK_MoneynessRange.Enabled = TB_MoneynessRange.Checked;
            LK_Linked2LegQ1.Enabled = TB_Linked2LegQ1.Checked;
            LK_LinkedLeg.Enabled = TB_LinkedLeg.Checked;
            LK_Delta.Enabled = TB_Delta.Checked;

            UpdateValueLabels();
        }


        /// <summary>
        /// Removal and disposal are queued with BeginInvoke so they run after the editor's own
        /// event handler has returned, not while it is still executing. The rows are re-enabled and
        /// editExisting reset at once.
        /// </summary>
        private void CloseEditor(UserControl editor)
        {
            try
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    if (editor == null)
                        return;

                    this.TP_Panel.Controls.Remove(editor);
                    editor.Dispose();
                    // Clears only the captured local.
                    editor = null;
                }));
            }
            finally
            {
                SetControlsEnabled(true);
                editExisting = true;
            }
        }


        /// <summary>
        /// For a new edit, the passed action clears the filter and the box is unchecked, and the
        /// box's handler then also empties the value label. For an existing edit the filter is left
        /// as is and the editor just closes.
        /// </summary>
        private void CancelEditor(UserControl editor, CheckBoxX checkBox, Action clearFilter)
        {
            if (editExisting == false)
            {
                clearFilter();
                ReloadLeg = false;
                checkBox.Checked = false;
                ReloadLeg = true;
            }

            CloseEditor(editor);
        }


        /// <summary>
        /// Converts the button's top-left corner to panel coordinates so the editor covers the
        /// button. For example, a button at screen (300,200) and a panel whose client origin is at
        /// screen (250,150) give (50,50).
        /// </summary>
        private void ShowEditor(UserControl editor, Control button)
        {
            editor.Location = this.TP_Panel.PointToClient(button.PointToScreen(new Point(0, 0)));
            this.TP_Panel.Controls.Add(editor);
            editor.Show();
            // Brought to front so it draws over the table, which is also a child of TP_Panel.
            editor.BringToFront();
            editor.Focus();
            SetControlsEnabled(false);
        }


        /// <summary>
        /// The editor gets the leg's current filter object. Its first subscribed event commits,
        /// closing the editor and refreshing the label. Its second event and losing focus both go
        /// through CancelEditor, which removes the filter only for a new edit.
        /// </summary>
        void LK_Moneyness_ButtonClick(object sender, EventArgs e)
        {
            if (this.theleg == null)
                return;

            MoneynessSearchPanel editor = new MoneynessSearchPanel() { Moneyness = this.theleg.OptionMoneynessFilter };
            editor.AddChanged((s, a) =>
            {
                CloseEditor(editor);
                V_Moneyness.Text = this.theleg.OptionMoneynessFilter != null ? this.theleg.OptionMoneynessFilter.ToString() : string.Empty;
            });
            editor.AddPreviewChanged((s, a) => CancelEditor(editor, TB_Moneyness, () => this.theleg.OptionMoneynessFilter = null));
            editor.Leave += (s, a) => CancelEditor(editor, TB_Moneyness, () => this.theleg.OptionMoneynessFilter = null);
            ShowEditor(editor, LK_Moneyness);
        }


        /// <summary>
        /// Same pattern for the range filter, loaded through SetMoneynessRange; the value-changed
        /// event commits, and the search-requested event or Leave cancels.
        /// </summary>
        void LK_MoneynessRange_ButtonClick(object sender, EventArgs e)
        {
            if (this.theleg == null)
                return;

            MoneynessRangePanel editor = new MoneynessRangePanel();
            editor.SetMoneynessRange(this.theleg.OptionMoneynessRangeFilter);
            editor.AddValueChanged((s, a) =>
            {
                CloseEditor(editor);
                V_MoneynessRange.Text = this.theleg.OptionMoneynessRangeFilter != null ? this.theleg.OptionMoneynessRangeFilter.ToString() : string.Empty;
            });
            editor.AddSearchRequested((s, a) => CancelEditor(editor, TB_MoneynessRange, () => this.theleg.OptionMoneynessRangeFilter = null));
            editor.Leave += (s, a) => CancelEditor(editor, TB_MoneynessRange, () => this.theleg.OptionMoneynessRangeFilter = null);
            ShowEditor(editor, LK_MoneynessRange);
        }


        /// <summary>
        /// The strikes editor is given this leg's index before the filter is assigned. Its
        /// committed event closes and refreshes V_Linked2LegQ1, and its changed event or Leave
        /// cancels for StrikeFilter1.
        /// </summary>
        void LK_Linked2LegQ1_ButtonClick(object sender, EventArgs e)
        {
            if (this.theleg == null)
                return;

            LegStrikesEditor editor = new LegStrikesEditor();
            editor.LoadReferenceLegs(this.theleg.LegIndex);
            editor.SearchLeg = this.theleg.StrikeFilter1;
            editor.AddCommittedHandler((s, a) =>
            {
                CloseEditor(editor);
                V_Linked2LegQ1.Text = this.theleg.StrikeFilter1 != null ? this.theleg.StrikeFilter1.ToString() : string.Empty;
            });
            editor.AddChangedHandler((s, a) => CancelEditor(editor, TB_Linked2LegQ1, () => this.theleg.StrikeFilter1 = null));
            editor.Leave += (s, a) => CancelEditor(editor, TB_Linked2LegQ1, () => this.theleg.StrikeFilter1 = null);
            ShowEditor(editor, LK_Linked2LegQ1);
        }




        /// <summary>
        /// Same as the other strikes editor, but bound to StrikeFilter2 and its row's controls.
        /// </summary>
        void LK_LinkedLeg_ButtonClick(object sender, EventArgs e)
        {
            if (this.theleg == null)
                return;

            LegStrikesEditor editor = new LegStrikesEditor();
            editor.LoadReferenceLegs(this.theleg.LegIndex);
            editor.SearchLeg = this.theleg.StrikeFilter2;
            editor.AddCommittedHandler((s, a) =>
            {
                CloseEditor(editor);
                V_LinkedLeg.Text = this.theleg.StrikeFilter2 != null ? this.theleg.StrikeFilter2.ToString() : string.Empty;
            });
            editor.AddChangedHandler((s, a) => CancelEditor(editor, TB_LinkedLeg, () => this.theleg.StrikeFilter2 = null));
            editor.Leave += (s, a) => CancelEditor(editor, TB_LinkedLeg, () => this.theleg.StrikeFilter2 = null);
            ShowEditor(editor, LK_LinkedLeg);
        }


        /// <summary>
        /// Finishing the search commits and refreshes V_Delta, and a selection change or Leave
        /// cancels the delta filter.
        /// </summary>
        void LK_Delta_ButtonClick(object sender, EventArgs e)
        {
            if (this.theleg == null)
                return;

            SearchResultsPanel editor = new SearchResultsPanel() { SearchOptions = this.theleg.OptionDelta };
            editor.AddSearchFinishedHandler((s, a) =>
            {
                CloseEditor(editor);
                V_Delta.Text = this.theleg.OptionDelta != null ? this.theleg.OptionDelta.ToString() : string.Empty;
            });
            editor.AddSelectionChangedHandler((s, a) => CancelEditor(editor, TB_Delta, () => this.theleg.OptionDelta = null));
            editor.Leave += (s, a) => CancelEditor(editor, TB_Delta, () => this.theleg.OptionDelta = null);
            ShowEditor(editor, LK_Delta);
        }


        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing and one exists; child controls
            // are disposed by the base class.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }




        /// <summary>
        /// Designer layout: row 1 holds the leg label across five columns, and rows 3 to 7 hold one
        /// filter each, with its name in column 1, checkbox in 3, button in 4 and value in 5. Every
        /// checkbox and button handler is wired here.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegEditorControl));
            this.tableLayoutPanel2 = new beeUI.beeTableLayoutPanel();
            this.legIndexLabel = new System.Windows.Forms.Label();
            this.L_Moneyness = new System.Windows.Forms.Label();
            this.L_Linked2LegQ1 = new System.Windows.Forms.Label();
            this.L_LinkedLeg = new System.Windows.Forms.Label();
            this.V_Moneyness = new System.Windows.Forms.Label();
            this.V_Linked2LegQ1 = new System.Windows.Forms.Label();
            this.V_LinkedLeg = new System.Windows.Forms.Label();
            this.L_MoneynessRange = new System.Windows.Forms.Label();
            this.V_MoneynessRange = new System.Windows.Forms.Label();
            this.L_Delta = new System.Windows.Forms.Label();
            this.V_Delta = new System.Windows.Forms.Label();
            this.TB_Moneyness = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.LK_Moneyness = new DevComponents.DotNetBar.ButtonX();
            this.TB_MoneynessRange = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.LK_MoneynessRange = new DevComponents.DotNetBar.ButtonX();
            this.TB_Linked2LegQ1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.LK_Linked2LegQ1 = new DevComponents.DotNetBar.ButtonX();
            this.TB_LinkedLeg = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.LK_LinkedLeg = new DevComponents.DotNetBar.ButtonX();
            this.TB_Delta = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.LK_Delta = new DevComponents.DotNetBar.ButtonX();
            this.TP_Panel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel2.SuspendLayout();
            this.TP_Panel.SuspendLayout();
            this.SuspendLayout();


            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.legIndexLabel, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.L_Moneyness, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.L_Linked2LegQ1, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.L_LinkedLeg, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.V_Moneyness, 5, 3);
            this.tableLayoutPanel2.Controls.Add(this.V_Linked2LegQ1, 5, 5);
            this.tableLayoutPanel2.Controls.Add(this.V_LinkedLeg, 5, 6);
            this.tableLayoutPanel2.Controls.Add(this.L_MoneynessRange, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.V_MoneynessRange, 5, 4);
            this.tableLayoutPanel2.Controls.Add(this.L_Delta, 1, 7);
            this.tableLayoutPanel2.Controls.Add(this.V_Delta, 5, 7);
            this.tableLayoutPanel2.Controls.Add(this.TB_Moneyness, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.LK_Moneyness, 4, 3);
            this.tableLayoutPanel2.Controls.Add(this.TB_MoneynessRange, 3, 4);
            this.tableLayoutPanel2.Controls.Add(this.LK_MoneynessRange, 4, 4);
            this.tableLayoutPanel2.Controls.Add(this.TB_Linked2LegQ1, 3, 5);
            this.tableLayoutPanel2.Controls.Add(this.LK_Linked2LegQ1, 4, 5);
            this.tableLayoutPanel2.Controls.Add(this.TB_LinkedLeg, 3, 6);
            this.tableLayoutPanel2.Controls.Add(this.LK_LinkedLeg, 4, 6);
            this.tableLayoutPanel2.Controls.Add(this.TB_Delta, 3, 7);
            this.tableLayoutPanel2.Controls.Add(this.LK_Delta, 4, 7);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";


            resources.ApplyResources(this.legIndexLabel, "legIndexLabel");
            this.tableLayoutPanel2.SetColumnSpan(this.legIndexLabel, 5);
            this.legIndexLabel.Name = "legIndexLabel";


            resources.ApplyResources(this.L_Moneyness, "L_Moneyness");
            this.tableLayoutPanel2.SetColumnSpan(this.L_Moneyness, 2);
            this.L_Moneyness.Name = "L_Moneyness";


            resources.ApplyResources(this.L_Linked2LegQ1, "L_Linked2LegQ1");
            this.tableLayoutPanel2.SetColumnSpan(this.L_Linked2LegQ1, 2);
            this.L_Linked2LegQ1.Name = "L_Linked2LegQ1";


            resources.ApplyResources(this.L_LinkedLeg, "L_LinkedLeg");
            this.tableLayoutPanel2.SetColumnSpan(this.L_LinkedLeg, 2);
            this.L_LinkedLeg.Name = "L_LinkedLeg";


            resources.ApplyResources(this.V_Moneyness, "V_Moneyness");
            this.V_Moneyness.Name = "V_Moneyness";


            resources.ApplyResources(this.V_Linked2LegQ1, "V_Linked2LegQ1");
            this.V_Linked2LegQ1.Name = "V_Linked2LegQ1";


            resources.ApplyResources(this.V_LinkedLeg, "V_LinkedLeg");
            this.V_LinkedLeg.Name = "V_LinkedLeg";


            resources.ApplyResources(this.L_MoneynessRange, "L_MoneynessRange");
            this.tableLayoutPanel2.SetColumnSpan(this.L_MoneynessRange, 2);
            this.L_MoneynessRange.Name = "L_MoneynessRange";


            resources.ApplyResources(this.V_MoneynessRange, "V_MoneynessRange");
            this.V_MoneynessRange.Name = "V_MoneynessRange";


            resources.ApplyResources(this.L_Delta, "L_Delta");
            this.tableLayoutPanel2.SetColumnSpan(this.L_Delta, 2);
            this.L_Delta.Name = "L_Delta";


            resources.ApplyResources(this.V_Delta, "V_Delta");
            this.V_Delta.Name = "V_Delta";


            this.TB_Moneyness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.TB_Moneyness, "TB_Moneyness");
            this.TB_Moneyness.Name = "TB_Moneyness";
            this.TB_Moneyness.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.TB_Moneyness.CheckedChanged += new System.EventHandler(this.TB_MoneynessCheckedChanged);


            this.LK_Moneyness.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.LK_Moneyness, "LK_Moneyness");
            this.LK_Moneyness.Name = "LK_Moneyness";
            this.LK_Moneyness.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.LK_Moneyness.Click += new System.EventHandler(this.LK_Moneyness_ButtonClick);


            this.TB_MoneynessRange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.TB_MoneynessRange, "TB_MoneynessRange");
            this.TB_MoneynessRange.Name = "TB_MoneynessRange";
            this.TB_MoneynessRange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.TB_MoneynessRange.CheckedChanged += new System.EventHandler(this.TB_MoneynessRangeCheckedChanged);


            this.LK_MoneynessRange.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.LK_MoneynessRange, "LK_MoneynessRange");
            this.LK_MoneynessRange.Name = "LK_MoneynessRange";
            this.LK_MoneynessRange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.LK_MoneynessRange.Click += new System.EventHandler(this.LK_MoneynessRange_ButtonClick);


            this.TB_Linked2LegQ1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.TB_Linked2LegQ1, "TB_Linked2LegQ1");
			this.TB_Linked2LegQ1.Name = "TB_Linked2LegQ1";
            this.TB_Linked2LegQ1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.TB_Linked2LegQ1.CheckedChanged += new System.EventHandler(this.UnderlyingSameStrikeLegLinkLookUp1CheckBoxControlCheckedChanged);


            this.LK_Linked2LegQ1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.LK_Linked2LegQ1, "LK_Linked2LegQ1");
			this.LK_Linked2LegQ1.Name = "LK_Linked2LegQ1";
			this.LK_Linked2LegQ1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.LK_Linked2LegQ1.Click += new System.EventHandler(this.LK_Linked2LegQ1_ButtonClick);
            

            this.TB_LinkedLeg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.TB_LinkedLeg, "TB_LinkedLeg");
			this.TB_LinkedLeg.Name = "TB_LinkedLeg";
            this.TB_LinkedLeg.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.TB_LinkedLeg.CheckedChanged += new System.EventHandler(this.LinkedLegCheckBoxControlCheckedChanged);

            
            this.LK_LinkedLeg.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.LK_LinkedLeg, "LK_LinkedLeg");
			this.LK_LinkedLeg.Name = "LK_LinkedLeg";
			this.LK_LinkedLeg.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.LK_LinkedLeg.Click += new System.EventHandler(this.LK_LinkedLeg_ButtonClick);


            this.TB_Delta.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.TB_Delta, "TB_Delta");
            this.TB_Delta.Name = "TB_Delta";
            this.TB_Delta.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.TB_Delta.CheckedChanged += new System.EventHandler(this.TB_DeltaCheckedChanged);


            this.LK_Delta.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.LK_Delta, "LK_Delta");
            this.LK_Delta.Name = "LK_Delta";
            this.LK_Delta.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.LK_Delta.Click += new System.EventHandler(this.LK_Delta_ButtonClick);

            
            this.TP_Panel.CanvasColor = System.Drawing.Color.Empty;
            this.TP_Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.TP_Panel.Controls.Add(this.tableLayoutPanel2);
            this.TP_Panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.TP_Panel, "TP_Panel");
            this.TP_Panel.Name = "TP_Panel";
			this.TP_Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.TP_Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.TP_Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.TP_Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.TP_Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.TP_Panel.Style.GradientAngle = 90;


            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TP_Panel);
            this.DoubleBuffered = true;
            this.Name = "LegEditorControl";
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.TP_Panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
