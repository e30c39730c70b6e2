/*
 * Provides a small panel for editing a SearchReferenceLegExpiries object in place, using an
 * operator list, a list of leg letters and an integer offset. A caller fills the leg list with
 * PopulateLetters, then assigns ReferenceLeg, whose setter copies the object's values into the
 * controls. OK checks the inputs, writes them back onto the same object and raises the preview
 * handlers. Cancel, or OK with no object set, raises the changed handlers instead. Handlers are
 * kept in private delegates reached only through the Add and Remove methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IxroLio.Search.Engine;

namespace App.LegFilters
{
    internal sealed class ReferenceLegEditor : UserControl
    {
        /// <summary>
        /// The object being edited. OK writes into it directly, so the caller sees the edits
        /// without a copy step. When it is null, UpdateUI does nothing.
        /// </summary>
        private SearchReferenceLegExpiries referenceLeg;
        /// <summary>
        /// Raised by Cancel, and by OK when no object is set.
        /// </summary>
        private EventHandler changed;
        /// <summary>
        /// Raised by OK only after all three inputs pass their checks.
        /// </summary>
        private EventHandler preview;
        private IContainer components;
        private beeTableLayoutPanel tableLayout;
        private PanelEx panelEx;
        private ComboBoxEx comboBoxExOperator;
        private ComboBoxEx comboBoxExLeg;
        private IntegerInput integerInputReferenceOffset;
        private ButtonX buttonOk;
        private ButtonX buttonCancel;
        private Label labelOperator;
        private Label labelLeg;
        private Label labelOffset;
        private ToolTip toolTip;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchReferenceLegExpiries ReferenceLeg
        {
            get { return referenceLeg; }
            // The controls are loaded at once, so the leg list must already be filled or the
            // stored leg letter finds nothing to select.
            set
            {
                referenceLeg = value;

                UpdateUI();
            }
        }

        public void AddChanged(EventHandler handler)
        {
            changed += handler;
        }

        public void RemoveChanged(EventHandler handler)
        {
            changed -= handler;
        }

        public void AddPreviewHandler(EventHandler handler)
        {
            preview += handler;
        }

        public void RemovePreviewHandler(EventHandler handler)
        {
            preview -= handler;
        }

        public ReferenceLegEditor()
        {
            InitializeComponent();

            // Adds six operator entries whose values 0 to 5 are later cast to SearchOperator.
            // Entry 2 is the starting selection.
            comboBoxExOperator.BeginUpdate();
            comboBoxExOperator.Items.Clear();
            ComboItem.AddComboItem(comboBoxExOperator, "", 0);
            ComboItem.AddComboItem(comboBoxExOperator, "", 1);
            ComboItem.AddComboItem(comboBoxExOperator, "", 2);
            ComboItem.AddComboItem(comboBoxExOperator, "", 3);
            ComboItem.AddComboItem(comboBoxExOperator, "", 4);
            ComboItem.AddComboItem(comboBoxExOperator, "", 5);
            ComboItem.SetComboItem(comboBoxExOperator, 2);
            comboBoxExOperator.EndUpdate();
        }

        /// <summary>
        /// Lists every letter before c, nearest first. For c = 'D', i runs 2, 1, 0 and adds C, B,
        /// A, with C selected. For 'A' or anything earlier the list stays empty and nothing is
        /// selected.
        /// </summary>
        public void PopulateLetters(char c)
        {
            comboBoxExLeg.BeginUpdate();
            try
            {
                comboBoxExLeg.Items.Clear();
                for (int i = c - 'A' - 1; i >= 0; i--)
                {
                    char c2 = (char)('A' + i);
                    comboBoxExLeg.Items.Add(c2);
                }
            }
            finally
            {
                // Runs in finally so that EndUpdate is reached even if adding an item throws.
                if (comboBoxExLeg.Items.Count > 0)
                {
                    comboBoxExLeg.SelectedIndex = 0;
                }
                comboBoxExLeg.EndUpdate();
            }
        }

        private void UpdateUI()
        {
            if (referenceLeg == null)
                return;

            ComboItem.SetComboItem(comboBoxExOperator, (int)referenceLeg.Operator);

            // A value of '\0' means no leg is chosen, so the selection is cleared.
            if (referenceLeg.ReferenceLeg == '\0')
            {
                comboBoxExLeg.SelectedItem = null;
            }
            else
            {
                // Matches on the first character of each item's text. If no item matches, the
                // previous selection stays.
                foreach (object item in comboBoxExLeg.Items)
                {
                    string itemText = item.ToString();
                    if (string.IsNullOrEmpty(itemText))
                        continue;
                    if (itemText[0] == referenceLeg.ReferenceLeg)
                    {
                        comboBoxExLeg.SelectedItem = item;
                        break;
                    }
                }
            }

            integerInputReferenceOffset.Value = referenceLeg.ReferenceOffset;
        }

        private void ButtonOkClick(object sender, EventArgs e)
        {
            if (referenceLeg == null)
            {
                changed?.Invoke(this, EventArgs.Empty);
                return;
            }

            // The operator is written before the checks below, so a click that is turned back for
            // Disregard or a missing leg still leaves the new operator on the object. The value -1
            // is returned when nothing is selected.
            referenceLeg.Operator = (SearchOperator)ComboItem.GetComboItem(comboBoxExOperator, -1);
            // Disregard is turned back: focus returns to the operator list and no event is raised.
            if (referenceLeg.Operator == SearchOperator.Disregard)
            {
                comboBoxExOperator.Focus();
                return;
            }

            object item = comboBoxExLeg.SelectedItem;
            if (item == null)
            {
                comboBoxExLeg.Focus();
                return;
            }

            string legText = item.ToString();
            if (string.IsNullOrEmpty(legText))
            {
                comboBoxExLeg.Focus();
                return;
            }

            // Only the first character of the item text is stored, which is the same character
            // UpdateUI matches on.
            referenceLeg.ReferenceLeg = legText[0];
            referenceLeg.ReferenceOffset = integerInputReferenceOffset.Value;
            EventHandler myUpdate = preview;
            if (myUpdate == null)
                return;
            myUpdate.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Leaves referenceLeg untouched and only notifies the changed handlers.
        /// </summary>
        private void ButtonCancelClick(object sender, EventArgs e)
        {
            EventHandler handler = changed;
            if (handler == null)
                return;
            handler.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it releases the tooltip as well.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with labels in column 0 and inputs in column 1 of rows 0 to 2, and OK
        /// and Cancel in row 4. Texts, sizes and tooltips come from the resource file. Only the two
        /// buttons get event handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReferenceLegEditor));
            this.tableLayout = new beeTableLayoutPanel();
            this.labelLeg = new Label();
            this.labelOperator = new Label();
            this.labelOffset = new Label();
            this.comboBoxExOperator = new ComboBoxEx();
            this.comboBoxExLeg = new ComboBoxEx();
            this.integerInputReferenceOffset = new IntegerInput();
            this.buttonOk = new ButtonX();
            this.buttonCancel = new ButtonX();
            this.panelEx = new PanelEx();
            this.toolTip = new ToolTip(this.components);
            this.tableLayout.SuspendLayout();
            ((ISupportInitialize)this.integerInputReferenceOffset).BeginInit();
            this.panelEx.SuspendLayout();
            this.SuspendLayout();

            this.tableLayout.BackColor = Color.Transparent;
            resources.ApplyResources(this.tableLayout, "tableLayout");
            this.tableLayout.Controls.Add(this.labelLeg, 0, 1);
            this.tableLayout.Controls.Add(this.labelOperator, 0, 0);
            this.tableLayout.Controls.Add(this.labelOffset, 0, 2);
            this.tableLayout.Controls.Add(this.comboBoxExOperator, 1, 0);
            this.tableLayout.Controls.Add(this.comboBoxExLeg, 1, 1);
            this.tableLayout.Controls.Add(this.integerInputReferenceOffset, 1, 2);
            this.tableLayout.Controls.Add(this.buttonOk, 0, 4);
            this.tableLayout.Controls.Add(this.buttonCancel, 1, 4);
            this.tableLayout.Name = "tableLayout";

            resources.ApplyResources(this.labelLeg, "labelLeg");
            this.labelLeg.Name = "labelLeg";
            this.toolTip.SetToolTip(this.labelLeg, resources.GetString("labelLeg.ToolTip"));

            resources.ApplyResources(this.labelOperator, "labelOperator");
            this.labelOperator.Name = "labelOperator";
            this.toolTip.SetToolTip(this.labelOperator, resources.GetString("labelOperator.ToolTip"));

            resources.ApplyResources(this.labelOffset, "labelOffset");
            this.labelOffset.Name = "labelOffset";
            this.toolTip.SetToolTip(this.labelOffset, resources.GetString("labelOffset.ToolTip"));

            this.comboBoxExOperator.DisplayMember = "Text";
            resources.ApplyResources(this.comboBoxExOperator, "comboBoxExOperator");
            this.comboBoxExOperator.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxExOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxExOperator.FormattingEnabled = true;
            this.comboBoxExOperator.Name = "comboBoxExOperator";
            this.comboBoxExOperator.Style = eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.comboBoxExOperator, resources.GetString("comboBoxExOperator.ToolTip"));

            this.comboBoxExLeg.DisplayMember = "Text";
            resources.ApplyResources(this.comboBoxExLeg, "comboBoxExLeg");
            this.comboBoxExLeg.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxExLeg.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxExLeg.FormattingEnabled = true;
            this.comboBoxExLeg.Name = "comboBoxExLeg";
            this.comboBoxExLeg.Style = eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.comboBoxExLeg, resources.GetString("comboBoxExLeg.ToolTip"));

            this.integerInputReferenceOffset.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputReferenceOffset.BackgroundStyle.CornerType = eCornerType.Square;
            this.integerInputReferenceOffset.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.integerInputReferenceOffset, "integerInputReferenceOffset");
            this.integerInputReferenceOffset.Name = "integerInputReferenceOffset";
            this.integerInputReferenceOffset.ShowUpDown = true;
            this.toolTip.SetToolTip(this.integerInputReferenceOffset, resources.GetString("integerInputReferenceOffset.ToolTip"));

            this.buttonOk.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonOk.Click += new EventHandler(this.ButtonOkClick);

            this.buttonCancel.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonCancel.Click += new EventHandler(this.ButtonCancelClick);

            this.panelEx.CanvasColor = Color.Empty;
            this.panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.tableLayout);
            this.panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx, "panelEx");
            this.panelEx.Name = "panelEx";
            this.panelEx.Style.Alignment = StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx.Style.Border = eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            this.Name = "ReferenceLegEditor";
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            ((ISupportInitialize)this.integerInputReferenceOffset).EndInit();
            this.panelEx.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds references to a strategy, grid, dialog, panels and other controls as plain fields,
        /// with no behavior of its own.
        /// </summary>
        internal sealed class EditorControls
        {
            internal SearchStrategy strategy;
            internal EventHandler<string> stringChanged;
            internal beeSuperGrid grid;
            internal SaveFileDialog saveDialog;
            internal beeTableLayoutPanel tableLayout;
            internal ContextMenuStrip contextMenu;
            internal IxroLio.Search.UI.DesignControls.CtlPayoffPreview payoffPreview;
            internal Label infoLabel;
            internal ItemStyleAccessors editorHost;
            internal PanelEx mainPanel;
            internal ExpandableSplitter splitter;
            internal PanelEx leftPanel;
            internal PanelEx middlePanel;
            internal PanelEx rightPanel;

            internal EditorControls()
            {
            }
        }

        /// <summary>
        /// As a value type, each copy gets its own field slots, while the referenced objects stay
        /// shared.
        /// </summary>
        internal struct AdminBundle
        {
            internal SearchStrategyAdminParameters adminParameters;
            internal IContainer components;
            internal beeCheckBoxList checkBoxList;
        }
    }
}
