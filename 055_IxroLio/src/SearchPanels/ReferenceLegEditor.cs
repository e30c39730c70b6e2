/*
 * Edits one SearchReferenceLegExpiries object through two drop-down lists, an integer input and
 * two buttons. Assigning ReferenceLeg stores the object and copies its operator, leg letter and
 * offset into the controls. Call RebuildLegItems before that assignment, because the leg letter
 * can only be selected if the list already holds it. The delete button copies the control values
 * back onto the object and raises ComponentChanged. The new button only raises ValueChanged.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Search.Engine;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SearchPanels
{
	internal sealed partial class ReferenceLegEditor : UserControl
	{

        /// <summary>
        /// The object being edited, held by reference. While it is null, RefreshValues does nothing
        /// and the delete button only raises ValueChanged.
        /// </summary>
        private SearchReferenceLegExpiries referenceLeg;

        /// <summary>
        /// Raised by the delete button after it has written the controls' values onto referenceLeg.
        /// </summary>
        private EventHandler componentChanged;
        /// <summary>
        /// Raised by the new button, and by the delete button when no object is attached.
        /// </summary>
        private EventHandler valueChanged;
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblReferenceLeg;
        private PanelEx pnlCaption;
        private ComboBoxEx ddlReferenceLeg;
        private ComboBoxEx ddlReferenceExpiry;
        private DevComponents.Editors.IntegerInput ctxReferenceOffset;
        private ButtonX btnDelete;
        private ButtonX btnNew;
        
        /// <summary>
        /// Fills the expiry list with six items keyed 0 to 5 and preselects key 2. The finally
        /// block restores drawing even if an add throws.
        /// </summary>
        public ReferenceLegEditor()
        {
            this.InitializeComponent();
            this.ddlReferenceExpiry.BeginUpdate();
            try
            {
                this.ddlReferenceExpiry.Items.Clear();
                ComboItem.AddComboItem(this.ddlReferenceExpiry, "SELECT_ANY_EXPIRY", 0);
                ComboItem.AddComboItem(this.ddlReferenceExpiry, "BACK_MONTH", 1);
                ComboItem.AddComboItem(this.ddlReferenceExpiry, "FRONT_MONTH", 2);
                ComboItem.AddComboItem(this.ddlReferenceExpiry, "EXPIRY_TODAY", 3);
                ComboItem.AddComboItem(this.ddlReferenceExpiry, "EXPIRY_TOMORROW", 4);
                ComboItem.AddComboItem(this.ddlReferenceExpiry, "SELECT EXPIRY DIRECTLY", 5);
                ComboItem.SetComboItem(this.ddlReferenceExpiry, 2);
            }
            finally
            {
                this.ddlReferenceExpiry.EndUpdate();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchReferenceLegExpiries ReferenceLeg
        {
            get
            {
                return this.referenceLeg;
            }
            set
            {
                // Setting null keeps whatever the controls last showed, because RefreshValues
                // returns early.
                this.referenceLeg = value;
                RefreshValues();   
            }
        }

        public event EventHandler ComponentChanged
        {
            add
            {
                this.componentChanged = (EventHandler)Delegate.Combine(this.componentChanged, value);
            }
            remove
            {
                this.componentChanged = (EventHandler)Delegate.Remove(this.componentChanged, value);
            }
        }

        public event EventHandler ValueChanged
        {
            add
            {
                this.valueChanged = (EventHandler)Delegate.Combine(this.valueChanged, value);
            }
            remove
            {
                this.valueChanged = (EventHandler)Delegate.Remove(this.valueChanged, value);
            }
        }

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
        /// Row 0 pairs lblReferenceLeg with the expiry list, row 1 pairs lblReferenceOffset with
        /// the leg list, row 2 pairs lblReferenceSolveOffset with the offset input, and row 4 holds
        /// both buttons. Texts and tooltips come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReferenceLegEditor));
            this.tlpMain = new beeUI.beeTableLayoutPanel();
            this.lblReferenceLeg = new System.Windows.Forms.Label();
            this.lblReferenceOffset = new System.Windows.Forms.Label();
            this.lblReferenceSolveOffset = new System.Windows.Forms.Label();
            this.ddlReferenceLeg = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ddlReferenceExpiry = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ctxReferenceOffset = new DevComponents.Editors.IntegerInput();
            this.btnDelete = new DevComponents.DotNetBar.ButtonX();
            this.btnNew = new DevComponents.DotNetBar.ButtonX();
            this.pnlCaption = new DevComponents.DotNetBar.PanelEx();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctxReferenceOffset)).BeginInit();
            this.pnlCaption.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.lblReferenceLeg, 0, 0);
            this.tlpMain.Controls.Add(this.lblReferenceOffset, 0, 1);
            this.tlpMain.Controls.Add(this.lblReferenceSolveOffset, 0, 2);
            this.tlpMain.Controls.Add(this.ddlReferenceLeg, 1, 1);
            this.tlpMain.Controls.Add(this.ddlReferenceExpiry, 1, 0);
            this.tlpMain.Controls.Add(this.ctxReferenceOffset, 1, 2);
            this.tlpMain.Controls.Add(this.btnDelete, 0, 4);
            this.tlpMain.Controls.Add(this.btnNew, 1, 4);
            this.tlpMain.Name = "tlpMain";
            // 
            // lblReferenceLeg
            // 
            resources.ApplyResources(this.lblReferenceLeg, "lblReferenceLeg");
            this.lblReferenceLeg.Name = "lblReferenceLeg";
            this.toolTip1.SetToolTip(this.lblReferenceLeg, resources.GetString("lblReferenceLeg.ToolTip"));
            // 
            // lblReferenceOffset
            // 
            resources.ApplyResources(this.lblReferenceOffset, "lblReferenceOffset");
            this.lblReferenceOffset.Name = "lblReferenceOffset";
            this.toolTip1.SetToolTip(this.lblReferenceOffset, resources.GetString("lblReferenceOffset.ToolTip"));
            // 
            // lblReferenceSolveOffset
            // 
            resources.ApplyResources(this.lblReferenceSolveOffset, "lblReferenceSolveOffset");
            this.lblReferenceSolveOffset.Name = "lblReferenceSolveOffset";
            this.toolTip1.SetToolTip(this.lblReferenceSolveOffset, resources.GetString("lblReferenceSolveOffset.ToolTip"));
            // 
            // ddlReferenceLeg
            // 
            this.ddlReferenceLeg.DisplayMember = "Text";
            this.ddlReferenceLeg.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ddlReferenceLeg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ddlReferenceLeg, "ddlReferenceLeg");
            this.ddlReferenceLeg.FormattingEnabled = true;
            this.ddlReferenceLeg.Name = "ddlReferenceLeg";
            this.ddlReferenceLeg.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.toolTip1.SetToolTip(this.ddlReferenceLeg, resources.GetString("ddlReferenceLeg.ToolTip"));
            // 
            // ddlReferenceExpiry
            // 
            this.ddlReferenceExpiry.DisplayMember = "Text";
            this.ddlReferenceExpiry.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ddlReferenceExpiry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ddlReferenceExpiry, "ddlReferenceExpiry");
            this.ddlReferenceExpiry.FormattingEnabled = true;
            this.ddlReferenceExpiry.Name = "ddlReferenceExpiry";
            this.ddlReferenceExpiry.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.toolTip1.SetToolTip(this.ddlReferenceExpiry, resources.GetString("ddlReferenceExpiry.ToolTip"));
            // 
            // ctxReferenceOffset
            // 
            // 
            // 
            // 
            this.ctxReferenceOffset.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ctxReferenceOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ctxReferenceOffset.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.ctxReferenceOffset, "ctxReferenceOffset");
            this.ctxReferenceOffset.Name = "ctxReferenceOffset";
            this.ctxReferenceOffset.ShowUpDown = true;
            this.toolTip1.SetToolTip(this.ctxReferenceOffset, resources.GetString("ctxReferenceOffset.ToolTip"));
            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnNew
            // 
            this.btnNew.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // pnlCaption
            // 
            this.pnlCaption.CanvasColor = System.Drawing.Color.Empty;
            this.pnlCaption.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.pnlCaption.Controls.Add(this.tlpMain);
            this.pnlCaption.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pnlCaption, "pnlCaption");
            this.pnlCaption.Name = "pnlCaption";
            this.pnlCaption.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCaption.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlCaption.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCaption.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCaption.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCaption.Style.GradientAngle = 90;
            // 
            // ReferenceLegEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCaption);
            this.DoubleBuffered = true;
            this.Name = "CtlIndividualSearchLeg";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctxReferenceOffset)).EndInit();
            this.pnlCaption.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.Label lblReferenceOffset;
        private System.Windows.Forms.Label lblReferenceSolveOffset;

        /// <summary>
        /// Lists the letters before currentLeg, nearest first. For 'D' the loop starts at i = 3 - 1
        /// = 2, adds C, B and A, and then selects C. For 'A' the loop does not run, so the list
        /// stays empty with nothing selected.
        /// </summary>
        public void RebuildLegItems(char currentLeg)
        {
            this.ddlReferenceLeg.BeginUpdate();
            try
            {
                this.ddlReferenceLeg.Items.Clear();
                for (int i = currentLeg - 'A' - 1; i >= 0; i--)
                {
                    this.ddlReferenceLeg.Items.Add((char)('A' + i));
                }
            }
            finally
            {
                if (this.ddlReferenceLeg.Items.Count > 0)
                {
                    this.ddlReferenceLeg.SelectedIndex = 0;
                }
                this.ddlReferenceLeg.EndUpdate();
            }
        }

        private void btnDelete_Click(object asSender, EventArgs asArgs)
        {
            if (this.referenceLeg == null)
            {
                if (this.valueChanged != null)
                {
                    this.valueChanged(this, EventArgs.Empty);
                }
                return;
            }
            // The operator is written onto the object before any check, so it stays changed even
            // when a later check returns early. -1 is the fallback passed to GetComboValue.
            this.referenceLeg.Operator = (SearchOperator)ComboItem.GetComboValue(this.ddlReferenceExpiry, -1);
            // A NO_FILTER operator means no comparison was chosen; focus moves to that list and no
            // notification is raised.
            if (this.referenceLeg.Operator == SearchOperator.NO_FILTER)
            {
                this.ddlReferenceExpiry.Focus();
                return;
            }
            if (this.ddlReferenceLeg.SelectedItem == null)
            {
                this.ddlReferenceLeg.Focus();
                return;
            }
            // Items are chars, so Convert.ToString gives a one-letter string whose first char is
            // the letter itself.
            string selectedLeg = Convert.ToString(this.ddlReferenceLeg.SelectedItem);
            if (string.IsNullOrEmpty(selectedLeg))
            {
                this.ddlReferenceLeg.Focus();
                return;
            }
            this.referenceLeg.ReferenceLeg = selectedLeg[0];
            this.referenceLeg.ReferenceOffset = this.ctxReferenceOffset.Value;
            if (this.componentChanged != null)
            {
                this.componentChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Nothing is read from the controls or written to referenceLeg here.
        /// </summary>
        private void btnNew_Click(object asSender, EventArgs asArgs)
        {
            if (this.valueChanged != null)
            {
                this.valueChanged(this, EventArgs.Empty);
            }
        }

        private System.Windows.Forms.ToolTip toolTip1;

        private void RefreshValues()
        {
            if (this.referenceLeg == null)
            {
                return;
            }
            // The operator's integer value picks the expiry item with that key, out of the keys 0
            // to 5 added in the constructor.
            ComboItem.SetComboItem(this.ddlReferenceExpiry, (int)this.referenceLeg.Operator);
            // A '\0' letter means no leg is set, so the selection is cleared.
            if (this.referenceLeg.ReferenceLeg == '\0')
            {
                this.ddlReferenceLeg.SelectedItem = null;
            }
            else
            {
                // Selects the first item whose first char equals the stored letter. If none
                // matches, for example because RebuildLegItems has not added it yet, the previous
                // selection stays.
                foreach (object item in this.ddlReferenceLeg.Items)
                {
                    string text = Convert.ToString(item);
                    if (string.IsNullOrEmpty(text))
                    {
                        continue;
                    }
                    if (text[0] == this.referenceLeg.ReferenceLeg)
                    {
                        this.ddlReferenceLeg.SelectedItem = item;
                        break;
                    }
                }
            }
            this.ctxReferenceOffset.Value = this.referenceLeg.ReferenceOffset;
        }
    }
}
