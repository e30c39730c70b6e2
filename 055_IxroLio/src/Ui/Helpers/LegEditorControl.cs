/*
 * Edits the expiry filters of one SearchLeg: an option days-to-expiry filter and two reference-leg
 * expiry filters. Assigning Leg copies the leg's filters onto check boxes and value labels.
 * Checking a box puts a fresh filter object on the leg and opens an editor popup at once, and
 * unchecking sets that filter to null. Each popup is placed over its button inside panelExpiries,
 * disables the other inputs while open, and is removed and disposed through ClosePopup when it
 * ends. The handleCheckedChanges flag lets code set Checked without creating filters or opening
 * popups, and editingExistingFilter decides whether ending a popup through a Discard method
 * removes the filter again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using IxroLio.Search.Engine;

namespace Ui.Helpers
{
    internal sealed class LegEditorControl : System.Windows.Forms.UserControl
    {
        #region Persisted Fields ...

        private System.ComponentModel.IContainer components = null;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label labelLeg;
        private System.Windows.Forms.Label labelDaysToExpiryCaption;
        private System.Windows.Forms.Label labelExpiry1Caption;
        private System.Windows.Forms.Label labelExpiry2Caption;
        private System.Windows.Forms.Label labelDaysToExpiry;
        private System.Windows.Forms.Label labelExpiry1;
        private System.Windows.Forms.Label labelExpiry2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDaysToExpiry;
        private DevComponents.DotNetBar.ButtonX buttonXDaysToExpiry;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXExpiry1;
        private DevComponents.DotNetBar.ButtonX buttonXExpiry1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXExpiry2;
        private DevComponents.DotNetBar.ButtonX buttonXExpiry2;
        private DevComponents.DotNetBar.PanelEx panelExpiries;

        /// <summary>
        /// The leg being edited. Filters are assigned straight onto this object, so there is no
        /// separate save step. The CheckedChanged and click handlers return early while it is null,
        /// but SetInputsEnabled and the Discard methods read it without a check.
        /// </summary>
        private SearchLeg _searchSpecLeg;
        /// <summary>
        /// When false, checking a box only updates its button's enabled state, without creating a
        /// filter or opening a popup. Unchecking still clears the filter. MapObjectToScreen and the
        /// Discard methods turn it off around Checked changes they make themselves.
        /// </summary>
        private bool handleCheckedChanges;
        /// <summary>
        /// True while a popup edits a filter the leg already had. A check-box handler sets it false
        /// before opening a popup for a filter it just created, so a Discard method removes that
        /// filter. ClosePopup sets it back to true.
        /// </summary>
        private bool editingExistingFilter;

        #endregion

        #region Constructor/Destructor ...

        public LegEditorControl()
        {
            // Both flags start true, so user clicks on a check box act normally and a popup opened
            // from a button edits the existing filter.
            this.editingExistingFilter = true;
            this.handleCheckedChanges = true;
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Public Properties ...

        /// <summary>Gets or sets the search leg to which this control applies.</summary>
        /// <value>The search leg to which this control applies.</value>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        public SearchLeg Leg
        {
            get { return this._searchSpecLeg; }
            set
            {
                // Assigning a leg refreshes every control from it at once. Assigning null leaves
                // the controls showing the previous leg, because MapObjectToScreen returns early
                // on null.
                this._searchSpecLeg = value;
                this.MapObjectToScreen();
            }
        }

        #endregion

        #region Public Methods ...

        public void NotifyChanged()
        {
        }

        #endregion

        #region Private Methods ...

        /// <summary>
        /// Copies the values of the search leg to their corresponding controls.
        /// </summary>
        private void MapObjectToScreen()
        {
            if (this._searchSpecLeg == null) { return; }

            // Setting Checked below raises CheckedChanged. With the flag off, a checked box only
            // toggles its button instead of replacing the leg's filter with a new empty one and
            // opening a popup. The finally block restores the flag even if a ToString call throws.
            this.handleCheckedChanges = false;
            try
            {
                this.checkBoxXDaysToExpiry.Checked = this._searchSpecLeg.OptionExpiryFilter != null;
                this.buttonXDaysToExpiry.Enabled = this.checkBoxXDaysToExpiry.Checked;
                this.buttonXExpiry1.Enabled = this.checkBoxXExpiry1.Checked;
                this.buttonXExpiry2.Enabled = this.checkBoxXExpiry2.Checked;

                this.labelDaysToExpiry.Text = this._searchSpecLeg.OptionExpiryFilter != null ? this._searchSpecLeg.OptionExpiryFilter.ToString() : string.Empty;
                this.labelExpiry1.Text = this._searchSpecLeg.ExpiryFilter1 != null ? this._searchSpecLeg.ExpiryFilter1.ToString() : string.Empty;
                this.labelExpiry2.Text = this._searchSpecLeg.ExpiryFilter2 != null ? this._searchSpecLeg.ExpiryFilter2.ToString() : string.Empty;
                // The caption format comes from LegEditorPanel.DecodeString, and the leg id is
                // passed as its single format argument.
                this.labelLeg.Text = string.Format(LegEditorPanel.DecodeString('H', 7, 2134740987), this._searchSpecLeg.LegId);

                // Leg 'A' gets no reference-leg expiry filters. The boxes are unchecked here and
                // ExpiryFilter1 and ExpiryFilter2 are set to null on the leg.
                if (this._searchSpecLeg.LegId == 'A')
                {
                    this.checkBoxXExpiry1.Enabled = false;
                    this.checkBoxXExpiry2.Enabled = false;
                    this.checkBoxXExpiry1.Checked = false;
                    this.checkBoxXExpiry2.Checked = false;
                    this._searchSpecLeg.ExpiryFilter1 = null;
                    this._searchSpecLeg.ExpiryFilter2 = null;
                    this.labelExpiry1.Text = string.Empty;
                    this.labelExpiry2.Text = string.Empty;
                    this.labelExpiry1Caption.Enabled = false;
                    this.labelExpiry2Caption.Enabled = false;
                }
                else
                {
                    // Re-enables the reference-leg boxes and captions, which an earlier leg 'A'
                    // may have disabled.
                    this.checkBoxXExpiry1.Enabled = true;
                    this.checkBoxXExpiry2.Enabled = true;
                    this.labelExpiry1Caption.Enabled = true;
                    this.labelExpiry2Caption.Enabled = true;
                    this.checkBoxXExpiry1.Checked = this._searchSpecLeg.ExpiryFilter1 != null;
                    this.checkBoxXExpiry2.Checked = this._searchSpecLeg.ExpiryFilter2 != null;
                }
            }
            finally
            {
                this.handleCheckedChanges = true;
            }
        }

        private void CheckBoxXDaysToExpiry_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this._searchSpecLeg == null) { return; }

            this.buttonXDaysToExpiry.Enabled = this.checkBoxXDaysToExpiry.Checked;
            if (this.checkBoxXDaysToExpiry.Checked)
            {
                // For a box checked by code, the button update above is all that happens.
                if (!this.handleCheckedChanges) { return; }

                // A new empty filter replaces any current one before the popup opens, so the popup
                // starts from that object. Clearing editingExistingFilter means that if the popup
                // ends through DiscardDaysToExpiry, the filter is removed and the box is
                // unchecked.
                this._searchSpecLeg.OptionExpiryFilter = new SearchOptionDaysToExpiry();
                this.editingExistingFilter = false;
                this.ButtonXDaysToExpiry_Click(this, System.EventArgs.Empty);
            }
            else
            {
                // This branch runs even when handleCheckedChanges is off, so any uncheck,
                // including one made by code, clears the filter and its label.
                this._searchSpecLeg.OptionExpiryFilter = null;
                this.labelDaysToExpiry.Text = string.Empty;
            }
        }

        /// <summary>
        /// Same flow as the days-to-expiry handler, applied to ExpiryFilter1 with a new
        /// SearchReferenceLegExpiries and the first reference popup.
        /// </summary>
        private void CheckBoxX1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this._searchSpecLeg == null) { return; }

            this.buttonXExpiry1.Enabled = this.checkBoxXExpiry1.Checked;
            if (this.checkBoxXExpiry1.Checked)
            {
                if (!this.handleCheckedChanges) { return; }

                this._searchSpecLeg.ExpiryFilter1 = new SearchReferenceLegExpiries();
                this.editingExistingFilter = false;
                this.ButtonXExpiry1_Click(this, System.EventArgs.Empty);
            }
            else
            {
                this._searchSpecLeg.ExpiryFilter1 = null;
                this.labelExpiry1.Text = string.Empty;
            }
        }

        /// <summary>
        /// Same flow as the days-to-expiry handler, applied to ExpiryFilter2 with a new
        /// SearchReferenceLegExpiries and the second reference popup.
        /// </summary>
        private void CheckBoxX2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this._searchSpecLeg == null) { return; }

            this.buttonXExpiry2.Enabled = this.checkBoxXExpiry2.Checked;
            if (this.checkBoxXExpiry2.Checked)
            {
                if (!this.handleCheckedChanges) { return; }

                this._searchSpecLeg.ExpiryFilter2 = new SearchReferenceLegExpiries();
                this.editingExistingFilter = false;
                this.ButtonXExpiry2_Click(this, System.EventArgs.Empty);
            }
            else
            {
                this._searchSpecLeg.ExpiryFilter2 = null;
                this.labelExpiry2.Text = string.Empty;
            }
        }

        /// <summary>
        /// Passing false disables every box and button while a popup is open, and passing true
        /// restores them. The expiry boxes stay disabled for leg 'A' in both cases. When enabling,
        /// each button follows its box and the labels are read again from the leg, which shows any
        /// value a popup has just stored.
        /// </summary>
        private void SetInputsEnabled(bool enabled)
        {
            this.checkBoxXDaysToExpiry.Enabled = enabled;
            this.checkBoxXExpiry1.Enabled = enabled && this._searchSpecLeg.LegId != 'A';
            this.checkBoxXExpiry2.Enabled = enabled && this._searchSpecLeg.LegId != 'A';
            this.buttonXDaysToExpiry.Enabled = enabled;
            this.buttonXExpiry1.Enabled = enabled;
            this.buttonXExpiry2.Enabled = enabled;

            if (!enabled) { return; }

            this.buttonXDaysToExpiry.Enabled = this.checkBoxXDaysToExpiry.Checked;
            this.buttonXExpiry1.Enabled = this.checkBoxXExpiry1.Checked;
            this.buttonXExpiry2.Enabled = this.checkBoxXExpiry2.Checked;

            this.labelDaysToExpiry.Text = this._searchSpecLeg.OptionExpiryFilter != null ? this._searchSpecLeg.OptionExpiryFilter.ToString() : string.Empty;
            this.labelExpiry1.Text = this._searchSpecLeg.ExpiryFilter1 != null ? this._searchSpecLeg.ExpiryFilter1.ToString() : string.Empty;
            this.labelExpiry2.Text = this._searchSpecLeg.ExpiryFilter2 != null ? this._searchSpecLeg.ExpiryFilter2.ToString() : string.Empty;
        }

        /// <summary>
        /// BeginInvoke posts the removal and disposal to the message queue, so they run after the
        /// popup's current event handler returns rather than while the popup is still raising it.
        /// Re-enabling the inputs and resetting editingExistingFilter happen at once, in the
        /// finally block.
        /// </summary>
        private void ClosePopup(UserControl uc)
        {
            try
            {
                this.BeginInvoke(new MethodInvoker(delegate ()
                {
                    if (uc == null) { return; }

                    this.panelExpiries.Controls.Remove(uc);
                    uc.Dispose();
                    uc = null;
                }));
            }
            finally
            {
                this.SetInputsEnabled(true);
                this.editingExistingFilter = true;
            }
        }

        private void DiscardDaysToExpiry(UserControl popup)
        {
            // Only a filter that was just created by checking the box is removed, and its box is
            // unchecked with the flag off. An existing filter keeps whatever state it has on the
            // leg.
            if (!this.editingExistingFilter)
            {
                this._searchSpecLeg.OptionExpiryFilter = null;
                this.handleCheckedChanges = false;
                this.checkBoxXDaysToExpiry.Checked = false;
                this.handleCheckedChanges = true;
            }
            this.ClosePopup(popup);
        }

        private void DiscardExpiry1(UserControl popup)
        {
            if (!this.editingExistingFilter)
            {
                this._searchSpecLeg.ExpiryFilter1 = null;
                this.handleCheckedChanges = false;
                this.checkBoxXExpiry1.Checked = false;
                this.handleCheckedChanges = true;
            }
            this.ClosePopup(popup);
        }

        private void DiscardExpiry2(UserControl popup)
        {
            if (!this.editingExistingFilter)
            {
                this._searchSpecLeg.ExpiryFilter2 = null;
                this.handleCheckedChanges = false;
                this.checkBoxXExpiry2.Checked = false;
                this.handleCheckedChanges = true;
            }
            this.ClosePopup(popup);
        }

        /// <summary>
        /// The popup starts from the leg's current OptionExpiryFilter. Its inner-changed event
        /// closes the popup and refreshes the label from the leg. Its changed event and Leave go
        /// through DiscardDaysToExpiry.
        /// </summary>
        private void ButtonXDaysToExpiry_Click(object sender, System.EventArgs e)
        {
            if (this._searchSpecLeg == null) { return; }

            DaysToExpiryEditor popup = new DaysToExpiryEditor() { SelectedOption = this._searchSpecLeg.OptionExpiryFilter };

            popup.AddInnerChanged(delegate (object s1, System.EventArgs e1)
            {
                this.ClosePopup(popup);
                this.labelDaysToExpiry.Text = this._searchSpecLeg.OptionExpiryFilter != null ? this._searchSpecLeg.OptionExpiryFilter.ToString() : string.Empty;
            });
            popup.AddChanged(delegate (object s1, System.EventArgs e1)
            {
                this.DiscardDaysToExpiry(popup);
            });
            popup.Leave += delegate (object s1, System.EventArgs e1)
            {
                this.DiscardDaysToExpiry(popup);
            };

            // The button's top-left corner is converted from screen coordinates to panelExpiries
            // coordinates, so the popup covers the button even though the button sits inside the
            // table panel. For example, ignoring borders, a button at (120, 40) in a table placed
            // at (5, 5) in the panel puts the popup at (125, 45).
            popup.Location = this.panelExpiries.PointToClient(this.buttonXDaysToExpiry.PointToScreen(new Point(0, 0)));
            this.panelExpiries.Controls.Add(popup);
            popup.Show();
            popup.BringToFront();
            // The popup takes focus before the inputs are disabled, so moving focus away from it
            // later raises Leave and discards the popup.
            popup.Focus();
            this.SetInputsEnabled(false);
        }

        /// <summary>
        /// The popup is given the leg's own id through PopulateLetters and starts from
        /// ExpiryFilter1. Its value-changed event closes it and refreshes labelExpiry1, and its
        /// changed event and Leave go through DiscardExpiry1.
        /// </summary>
        private void ButtonXExpiry1_Click(object sender, System.EventArgs e)
        {
            if (this._searchSpecLeg == null) { return; }

            LegEditorPanel popup = new LegEditorPanel();
            popup.PopulateLetters(this._searchSpecLeg.LegId);
            popup.Expiries = this._searchSpecLeg.ExpiryFilter1;

            popup.AddValueChanged(delegate (object s1, System.EventArgs e1)
            {
                this.ClosePopup(popup);
                this.labelExpiry1.Text = this._searchSpecLeg.ExpiryFilter1 != null ? this._searchSpecLeg.ExpiryFilter1.ToString() : string.Empty;
            });
            popup.AddChanged(delegate (object s1, System.EventArgs e1)
            {
                this.DiscardExpiry1(popup);
            });
            popup.Leave += delegate (object s1, System.EventArgs e1)
            {
                this.DiscardExpiry1(popup);
            };

            popup.Location = this.panelExpiries.PointToClient(this.buttonXExpiry1.PointToScreen(new Point(0, 0)));
            this.panelExpiries.Controls.Add(popup);
            popup.Show();
            popup.BringToFront();
            popup.Focus();
            this.SetInputsEnabled(false);
        }

        /// <summary>
        /// Mirror of the first reference popup, bound to ExpiryFilter2, labelExpiry2,
        /// buttonXExpiry2 and DiscardExpiry2.
        /// </summary>
        private void ButtonXExpiry2_Click(object sender, System.EventArgs e)
        {
            if (this._searchSpecLeg == null) { return; }

            LegEditorPanel popup = new LegEditorPanel();
            popup.PopulateLetters(this._searchSpecLeg.LegId);
            popup.Expiries = this._searchSpecLeg.ExpiryFilter2;

            popup.AddValueChanged(delegate (object s1, System.EventArgs e1)
            {
                this.ClosePopup(popup);
                this.labelExpiry2.Text = this._searchSpecLeg.ExpiryFilter2 != null ? this._searchSpecLeg.ExpiryFilter2.ToString() : string.Empty;
            });
            popup.AddChanged(delegate (object s1, System.EventArgs e1)
            {
                this.DiscardExpiry2(popup);
            });
            popup.Leave += delegate (object s1, System.EventArgs e1)
            {
                this.DiscardExpiry2(popup);
            };

            popup.Location = this.panelExpiries.PointToClient(this.buttonXExpiry2.PointToScreen(new Point(0, 0)));
            this.panelExpiries.Controls.Add(popup);
            popup.Show();
            popup.BringToFront();
            popup.Focus();
            this.SetInputsEnabled(false);
        }

        #endregion

        #region Generated Code ...

        /// <summary>
        /// Builds the layout. panelExpiries holds the table panel, which places the leg caption in
        /// row 1 and one row per filter in rows 3 to 5. Each filter row has its caption in column
        /// 1, its check box in column 3, its edit button in column 4 and its value label in column
        /// 5. Texts and sizes come from the resource file, and the check-box and button handlers
        /// are wired here. Popups are later added to panelExpiries on top of the table.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegEditorControl));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.labelLeg = new System.Windows.Forms.Label();
            this.labelDaysToExpiryCaption = new System.Windows.Forms.Label();
            this.labelExpiry1Caption = new System.Windows.Forms.Label();
            this.labelExpiry2Caption = new System.Windows.Forms.Label();
            this.labelDaysToExpiry = new System.Windows.Forms.Label();
            this.labelExpiry1 = new System.Windows.Forms.Label();
            this.labelExpiry2 = new System.Windows.Forms.Label();
            this.checkBoxXDaysToExpiry = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonXDaysToExpiry = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxXExpiry1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonXExpiry1 = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxXExpiry2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonXExpiry2 = new DevComponents.DotNetBar.ButtonX();
            this.panelExpiries = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel.SuspendLayout();
            this.panelExpiries.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = SearchSettingsControl.ComputeStateColor(704, 697);
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.labelLeg, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.labelDaysToExpiryCaption, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.labelExpiry1Caption, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.labelExpiry2Caption, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.labelDaysToExpiry, 5, 3);
            this.tableLayoutPanel.Controls.Add(this.labelExpiry1, 5, 4);
            this.tableLayoutPanel.Controls.Add(this.labelExpiry2, 5, 5);
            this.tableLayoutPanel.Controls.Add(this.checkBoxXDaysToExpiry, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.buttonXDaysToExpiry, 4, 3);
            this.tableLayoutPanel.Controls.Add(this.checkBoxXExpiry1, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.buttonXExpiry1, 4, 4);
            this.tableLayoutPanel.Controls.Add(this.checkBoxXExpiry2, 3, 5);
            this.tableLayoutPanel.Controls.Add(this.buttonXExpiry2, 4, 5);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // labelLeg
            // 
            resources.ApplyResources(this.labelLeg, "labelLeg");
            this.tableLayoutPanel.SetColumnSpan(this.labelLeg, 5);
            this.labelLeg.Name = "labelLeg";
            // 
            // labelDaysToExpiryCaption
            // 
            resources.ApplyResources(this.labelDaysToExpiryCaption, "labelDaysToExpiryCaption");
            this.tableLayoutPanel.SetColumnSpan(this.labelDaysToExpiryCaption, 2);
            this.labelDaysToExpiryCaption.Name = "labelDaysToExpiryCaption";
            // 
            // labelExpiry1Caption
            // 
            resources.ApplyResources(this.labelExpiry1Caption, "labelExpiry1Caption");
            this.tableLayoutPanel.SetColumnSpan(this.labelExpiry1Caption, 2);
            this.labelExpiry1Caption.Name = "labelExpiry1Caption";
            // 
            // labelExpiry2Caption
            // 
            resources.ApplyResources(this.labelExpiry2Caption, "labelExpiry2Caption");
            this.tableLayoutPanel.SetColumnSpan(this.labelExpiry2Caption, 2);
            this.labelExpiry2Caption.Name = "labelExpiry2Caption";
            // 
            // labelDaysToExpiry
            // 
            resources.ApplyResources(this.labelDaysToExpiry, "labelDaysToExpiry");
            this.labelDaysToExpiry.Name = "labelDaysToExpiry";
            // 
            // labelExpiry1
            // 
            resources.ApplyResources(this.labelExpiry1, "labelExpiry1");
            this.labelExpiry1.Name = "labelExpiry1";
            // 
            // labelExpiry2
            // 
            resources.ApplyResources(this.labelExpiry2, "labelExpiry2");
            this.labelExpiry2.Name = "labelExpiry2";
            // 
            // checkBoxXDaysToExpiry
            // 
            this.checkBoxXDaysToExpiry.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxXDaysToExpiry, "checkBoxXDaysToExpiry");
            this.checkBoxXDaysToExpiry.Name = "checkBoxXDaysToExpiry";
            this.checkBoxXDaysToExpiry.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXDaysToExpiry.CheckedChanged += new System.EventHandler(this.CheckBoxXDaysToExpiry_CheckedChanged);
            // 
            // buttonXDaysToExpiry
            // 
            this.buttonXDaysToExpiry.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonXDaysToExpiry, "buttonXDaysToExpiry");
            this.buttonXDaysToExpiry.Name = "buttonXDaysToExpiry";
            this.buttonXDaysToExpiry.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXDaysToExpiry.Click += new System.EventHandler(this.ButtonXDaysToExpiry_Click);
            // 
            // checkBoxXExpiry1
            // 
            this.checkBoxXExpiry1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxXExpiry1, "checkBoxX1");
            this.checkBoxXExpiry1.Name = "checkBoxXExpiry1";
            this.checkBoxXExpiry1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXExpiry1.CheckedChanged += new System.EventHandler(this.CheckBoxX1_CheckedChanged);
            // 
            // buttonXExpiry1
            // 
            this.buttonXExpiry1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonXExpiry1, "buttonXExpiry1");
            this.buttonXExpiry1.Name = "buttonXExpiry1";
            this.buttonXExpiry1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXExpiry1.Click += new System.EventHandler(this.ButtonXExpiry1_Click);
            // 
            // checkBoxXExpiry2
            // 
            this.checkBoxXExpiry2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxXExpiry2, "checkBoxXExpiry2");
            this.checkBoxXExpiry2.Name = "checkBoxXExpiry2";
            this.checkBoxXExpiry2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXExpiry2.CheckedChanged += new System.EventHandler(this.CheckBoxX2_CheckedChanged);
            // 
            // buttonXExpiry2
            // 
            this.buttonXExpiry2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonXExpiry2, "buttonXExpiry2");
            this.buttonXExpiry2.Name = "buttonXExpiry2";
            this.buttonXExpiry2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXExpiry2.Click += new System.EventHandler(this.ButtonXExpiry2_Click);
            // 
            // panelEx1
            // 
            this.panelExpiries.CanvasColor = System.Drawing.Color.Empty;
            this.panelExpiries.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExpiries.Controls.Add(this.tableLayoutPanel);
            this.panelExpiries.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelExpiries, "panelEx1");
            this.panelExpiries.Name = "panelEx1";
            this.panelExpiries.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExpiries.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExpiries.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExpiries.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExpiries.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExpiries.Style.GradientAngle = 90;
            // 
            // LegEditorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelExpiries);
            this.DoubleBuffered = true;
            this.Name = "LegEditorControl";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panelExpiries.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
