/*
 * Edits one numeric search filter by choosing a property, a comparison operator and a value. The
 * constructor fills the property combo from StrategyContext.NumericProperties and the operator
 * combo with six fixed operators. It then assigns Filter, whose setter calls FillEvaluatorColumns
 * to copy the filter's current property, operator and value into the controls. OkClick writes the
 * selections back into that same filter object, raises Completed and closes; Cancel closes without
 * touching the filter. The order in which operator items are added must match the index switch in
 * FillEvaluatorColumns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beeUI;
using IxroLio.Search.Engine;
using galdaLio.Strategies;

namespace SearchPanels
{
    internal sealed class SearchFilterDialog : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Backing delegate for Completed; OkClick invokes it only after every field has been
        /// written into the filter.
        /// </summary>
        private EventHandler m_OnChange;
        #region Private variables

        private Label lblColumn1;
        private Label lblColumn2;
        private DevComponents.DotNetBar.Controls.ComboBoxEx beeComboColumn1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx beeComboColumn2;
        private DevComponents.DotNetBar.PanelEx pnlBack;
        private IxroLio.Search.UI.DesignControls.CtlDesigner.FormControlSet CtlDesigner;

        #endregion
        public SearchFilterDialog(SearchResultFilter filter)
        {
            InitializeComponent();

            // The icon is loaded only when the file exists, so a missing file keeps the form's
            // default icon.
            object iconObj = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Advanced.ico");
            if (File.Exists(iconObj as String))
            {
                this.Icon = new Icon((string)iconObj);
            }

            try
            {
                beeComboColumn1.BeginUpdate();
                beeComboColumn1.Items.Clear();

                foreach (StrategyContext.Properties item in StrategyContext.NumericProperties)
                {
                    string strNum;

                    // A property with no header entry falls back to its enum name, and a warning
                    // is logged.
                    if (!StrategyContext.PropertiesHeaders.TryGetValue(item, out strNum))
                    {
                        strNum = item.ToString();
                        zalneBex.Logger.Iceberg.Warn(IxroLio.Search.UI.Resources.SearchUI.CMX + " " + strNum);
                    }

                    // Display text is the header followed by the enum member in parentheses;
                    // header "H" for member X gives "H (X)".
                    strNum = strNum + " (" + item + ")";

                    beeComboColumn1.Items.Add(new ComboItem(strNum, item));
                }

                //If List isn't empty, then set the default value to the first item from the list
                if (beeComboColumn1.Items.Count > 0)
                {
                    // Sorted is set on this combo in InitializeComponent, so index 0 is the first
                    // item by display text, not the first member of NumericProperties.
                    beeComboColumn1.SelectedIndex = 0;
                }

                beeComboColumn1.EndUpdate();

                beeComboColumn2.BeginUpdate();
                beeComboColumn2.Items.Clear();

                beeComboColumn2.Items.Add(new ComboItem("Less Than", SearchOperator.LessThan));
                beeComboColumn2.Items.Add(new ComboItem("Less or Equal to", SearchOperator.LessThanOrEqual));
                beeComboColumn2.Items.Add(new ComboItem("Greater Than", SearchOperator.GreaterThan));
                beeComboColumn2.Items.Add(new ComboItem("Greater or Equal to", SearchOperator.GreaterThanOrEqual));
                beeComboColumn2.Items.Add(new ComboItem("Equal to", SearchOperator.Equals));
                beeComboColumn2.Items.Add(new ComboItem("Not Equal to", SearchOperator.NotEqual));

                // Index 2 is "Greater Than" and acts as the default when the filter does not
                // override it.
                beeComboColumn2.SelectedIndex = 2;


                beeComboColumn2.EndUpdate();


                // Assigned last so FillEvaluatorColumns can match against combos that are already
                // filled. Any exception in this block is logged and not rethrown, so the dialog
                // still opens.
                this.Filter = filter;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }


        }


        #region private functions

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchResultFilter Filter
        {
            get { return CtlDesigner.Filter; }
            set { this.CtlDesigner.Filter = value; FillEvaluatorColumns(); }
        }
        /// <summary>
        /// Add and remove use a lock-free retry loop: read the current delegate, build the new
        /// combination, and publish it only if no other thread changed the field in between;
        /// otherwise retry.
        /// </summary>
        public event EventHandler Completed
        {
            add
            {
                do
                {
                    EventHandler ev1 = m_OnChange;
                    EventHandler ev2 = (EventHandler)System.Delegate.Combine(ev1, value);
                    if (System.Threading.Interlocked.CompareExchange(ref m_OnChange, ev2, ev1) == ev1)
                        break;
                } while (true);
            }
            remove
            {
                do
                {
                    EventHandler ev1 = m_OnChange;
                    EventHandler ev2 = (EventHandler)System.Delegate.Remove(ev1, value);
                    if (System.Threading.Interlocked.CompareExchange(ref m_OnChange, ev2, ev1) == ev1)
                        break;
                } while (true);
            }
        }
        /// <summary>
        /// A null filter leaves the constructor defaults in place. If no property item matches, the
        /// property selection is also left unchanged.
        /// </summary>
        private void FillEvaluatorColumns()
        {
            if (CtlDesigner.Filter == null)
            {
                return;
            }

            foreach (ComboItem item in beeComboColumn1.Items)
            {
                if ((StrategyContext.Properties)item.Value == this.CtlDesigner.Filter.Property)
                {
                    this.beeComboColumn1.SelectedItem = item;
                    break;
                }
            }

            // The indices mirror the add order in the constructor. None clears the selection, and
            // any other value leaves the previous selection as it was.
            switch (this.CtlDesigner.Filter.Operator)
            {
                case SearchOperator.LessThan:
                    this.beeComboColumn2.SelectedIndex = 0;
                    break;
                case SearchOperator.LessThanOrEqual:
                    this.beeComboColumn2.SelectedIndex = 1;
                    break;
                case SearchOperator.GreaterThan:
                    this.beeComboColumn2.SelectedIndex = 2;
                    break;
                case SearchOperator.GreaterThanOrEqual:
                    this.beeComboColumn2.SelectedIndex = 3;
                    break;
                case SearchOperator.Equals:
                    this.beeComboColumn2.SelectedIndex = 4;
                    break;
                case SearchOperator.NotEqual:
                    this.beeComboColumn2.SelectedIndex = 5;
                    break;
                case SearchOperator.None:
                    this.beeComboColumn2.SelectedItem = null;
                    break;
            }

            this.CtlDesigner.NumericInput.Value = CtlDesigner.Filter.Value;
        }
        #endregion //private functions

        #region Events

        void CancelClick(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// A null filter closes the dialog without raising Completed. A missing selection focuses
        /// the combo concerned and keeps the dialog open. Because fields are written one at a time,
        /// a later rejection can leave Property already updated on the filter.
        /// </summary>
        void OkClick(object sender, EventArgs e)
        {
            if (CtlDesigner.Filter == null)
            {
                this.Close();
                return;
            }

            ComboItem lvColumn1 = beeComboColumn1.SelectedItem as ComboItem;
            if (null != lvColumn1)
            {
                CtlDesigner.Filter.Property = (StrategyContext.Properties)lvColumn1.Value;
            }
            else
            {
                beeComboColumn1.Focus();
                return;
            }

            ComboItem lvColumn2 = beeComboColumn2.SelectedItem as ComboItem;
            if (null != lvColumn2)
            {
                CtlDesigner.Filter.Operator = (SearchOperator)lvColumn2.Value;
            }
            else
            {
                beeComboColumn2.Focus();
                return;
            }

            // An operator of None is rejected even when it comes from a selected item.
            if (CtlDesigner.Filter.Operator == SearchOperator.None)
            {
                beeComboColumn2.Focus();
                return;
            }

            CtlDesigner.Filter.Value = CtlDesigner.NumericInput.Value;

            // Copied to a local so that a concurrent remove cannot null the field between the
            // check and the call.
            EventHandler ev1 = m_OnChange;
            if (ev1 != null)
            {
                ev1(this, EventArgs.Empty);
            }

            this.Close();

        }
        /// <summary>
        /// When disposing, the components held by CtlDesigner are disposed before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (CtlDesigner.Components != null)
                {
                    CtlDesigner.Components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Code
        /// <summary>
        /// Builds a grid of 7 rows and 4 columns. Rows 1 to 3 hold label and input pairs, with
        /// labels spanning columns 0 and 1 and inputs spanning columns 2 and 3. Row 4 fills the
        /// spare height, and row 5 places OK and Cancel in the two 100-pixel middle columns,
        /// centered between the 50% side columns.
        /// </summary>
        void InitializeComponent()
        {
            this.CtlDesigner.Layout = new beeUI.beeTableLayoutPanel();
            this.CtlDesigner.Caption = new System.Windows.Forms.Label();
            lblColumn1 = new Label();
            lblColumn2 = new Label();
            beeComboColumn1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            beeComboColumn2 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.CtlDesigner.NumericInput = new beeUI.beeDoubleInput();
            this.CtlDesigner.OkButton = new DevComponents.DotNetBar.ButtonX();
            this.CtlDesigner.CancelButton = new DevComponents.DotNetBar.ButtonX();
            pnlBack = new DevComponents.DotNetBar.PanelEx();

            this.CtlDesigner.Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CtlDesigner.NumericInput)).BeginInit();
            pnlBack.SuspendLayout();
            this.SuspendLayout();
//
// tableLayoutPanel1
//
            CtlDesigner.Layout.BackColor = System.Drawing.Color.Transparent;
            CtlDesigner.Layout.ColumnCount = 4;
            CtlDesigner.Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            CtlDesigner.Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            CtlDesigner.Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            CtlDesigner.Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            CtlDesigner.Layout.Controls.Add(CtlDesigner.Caption, 0, 1);
            CtlDesigner.Layout.Controls.Add(lblColumn1, 0, 2);
            CtlDesigner.Layout.Controls.Add(lblColumn2, 0, 3);
            CtlDesigner.Layout.Controls.Add(beeComboColumn1, 2, 1);
            CtlDesigner.Layout.Controls.Add(beeComboColumn2, 2, 2);
            CtlDesigner.Layout.Controls.Add(CtlDesigner.NumericInput, 2, 3);
            CtlDesigner.Layout.Controls.Add(CtlDesigner.OkButton, 1, 5);
            CtlDesigner.Layout.Controls.Add(CtlDesigner.CancelButton, 2, 5);
            CtlDesigner.Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            CtlDesigner.Layout.Location = new System.Drawing.Point(0, 0);
            CtlDesigner.Layout.Name = "tableLayoutPanel1";
            CtlDesigner.Layout.RowCount = 7;
            CtlDesigner.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            CtlDesigner.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            CtlDesigner.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            CtlDesigner.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            CtlDesigner.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CtlDesigner.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            CtlDesigner.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            CtlDesigner.Layout.Size = new System.Drawing.Size(500, 142);
            CtlDesigner.Layout.TabIndex = 0;
//
// lblCaption
//
            CtlDesigner.Caption.AutoSize = true;
            CtlDesigner.Layout.SetColumnSpan(CtlDesigner.Caption, 2);
            CtlDesigner.Caption.Dock = System.Windows.Forms.DockStyle.Fill;
            CtlDesigner.Caption.Location = new System.Drawing.Point(3, 8);
            CtlDesigner.Caption.Name = "lblCaption";
            CtlDesigner.Caption.Size = new System.Drawing.Size(244, 28);
            CtlDesigner.Caption.TabIndex = 0;
            CtlDesigner.Caption.Text = "Property";
            CtlDesigner.Caption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
//
// lblColumn1
//
            lblColumn1.AutoSize = true;
            CtlDesigner.Layout.SetColumnSpan(lblColumn1, 2);
            lblColumn1.Dock = System.Windows.Forms.DockStyle.Fill;
            lblColumn1.Location = new System.Drawing.Point(3, 36);
            lblColumn1.Name = "lblColumn1";
            lblColumn1.Size = new System.Drawing.Size(244, 28);
            lblColumn1.TabIndex = 1;
            lblColumn1.Text = IxroLio.Search.UI.Resources.SearchUI.CMRD;
            lblColumn1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
//
// lblColumn2
//
            lblColumn2.AutoSize = true;
            CtlDesigner.Layout.SetColumnSpan(lblColumn2, 2);
            lblColumn2.Dock = System.Windows.Forms.DockStyle.Fill;
            lblColumn2.Location = new System.Drawing.Point(3, 64);
            lblColumn2.Name = "lblColumn2";
            lblColumn2.Size = new System.Drawing.Size(244, 28);
            lblColumn2.TabIndex = 2;
            lblColumn2.Text = "Rule Evaluation";
            lblColumn2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
//
// beeComboColumn1
//
            CtlDesigner.Layout.SetColumnSpan(beeComboColumn1, 2);
            beeComboColumn1.DisplayMember = "Text";
            beeComboColumn1.Dock = System.Windows.Forms.DockStyle.Fill;
            beeComboColumn1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            beeComboColumn1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            beeComboColumn1.FormattingEnabled = true;
            beeComboColumn1.ItemHeight = 17;
            beeComboColumn1.Location = new System.Drawing.Point(253, 11);
            beeComboColumn1.Name = "beeComboColumn1";
            beeComboColumn1.Size = new System.Drawing.Size(244, 23);
            beeComboColumn1.Sorted = true;
            beeComboColumn1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            beeComboColumn1.TabIndex = 8;
//
// beeComboColumn2
//
            CtlDesigner.Layout.SetColumnSpan(beeComboColumn2, 2);
            beeComboColumn2.DisplayMember = "Text";
            beeComboColumn2.Dock = System.Windows.Forms.DockStyle.Fill;
            beeComboColumn2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            beeComboColumn2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            beeComboColumn2.FormattingEnabled = true;
            beeComboColumn2.ItemHeight = 17;
            beeComboColumn2.Location = new System.Drawing.Point(253, 39);
            beeComboColumn2.Name = "beeComboColumn2";
            beeComboColumn2.Size = new System.Drawing.Size(244, 23);
            beeComboColumn2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            beeComboColumn2.TabIndex = 9;
//
// ctlBeeDoubleInput1
//
            CtlDesigner.NumericInput.AutoDisplayFormat = true;
            CtlDesigner.NumericInput.AutoIncrement = false;
            CtlDesigner.NumericInput.BackgroundStyle.Class = "DateTimeInputBackground";
            CtlDesigner.NumericInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            CtlDesigner.NumericInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            CtlDesigner.Layout.SetColumnSpan(CtlDesigner.NumericInput, 2);
            CtlDesigner.NumericInput.DisplayFormat = "0.00";
            CtlDesigner.NumericInput.Dock = System.Windows.Forms.DockStyle.Fill;
            CtlDesigner.NumericInput.Increment = 1;
            CtlDesigner.NumericInput.Location = new System.Drawing.Point(253, 67);
            CtlDesigner.NumericInput.Name = "ctlBeeDoubleInput1";
            CtlDesigner.NumericInput.ShowUpDown = true;
            CtlDesigner.NumericInput.Size = new System.Drawing.Size(244, 22);
            CtlDesigner.NumericInput.TabIndex = 10;
            CtlDesigner.NumericInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
//
// ctlButton1
//
            CtlDesigner.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            CtlDesigner.OkButton.Dock = System.Windows.Forms.DockStyle.Fill;
            CtlDesigner.OkButton.Location = new System.Drawing.Point(153, 109);
            CtlDesigner.OkButton.Name = "ctlOKBut";
            CtlDesigner.OkButton.Size = new System.Drawing.Size(94, 22);
            CtlDesigner.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            CtlDesigner.OkButton.TabIndex = 11;
            CtlDesigner.OkButton.Text = IxroLio.Search.UI.Resources.SearchUI.BTOK;
            CtlDesigner.OkButton.Click += new System.EventHandler(this.OkClick);
//
// ctlButton2
//
            CtlDesigner.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            CtlDesigner.CancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            CtlDesigner.CancelButton.Location = new System.Drawing.Point(253, 109);
            CtlDesigner.CancelButton.Name = "ctlCancelBut";
            CtlDesigner.CancelButton.Size = new System.Drawing.Size(94, 22);
            CtlDesigner.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            CtlDesigner.CancelButton.TabIndex = 12;
            CtlDesigner.CancelButton.Text = IxroLio.Search.UI.Resources.SearchUI.BTCancel;
            CtlDesigner.CancelButton.Click += new System.EventHandler(this.CancelClick);
//
// pnlBack
//
            pnlBack.CanvasColor = System.Drawing.Color.Empty;
            pnlBack.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            pnlBack.Controls.Add(CtlDesigner.Layout);
            pnlBack.DisabledBackColor = System.Drawing.Color.Empty;
            pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlBack.Location = new System.Drawing.Point(0, 0);
            pnlBack.Name = "pnlBack";
            pnlBack.Size = new System.Drawing.Size(500, 142);
            pnlBack.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlBack.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlBack.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlBack.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlBack.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlBack.Style.GradientAngle = 90;
            pnlBack.TabIndex = 8;
            // 
            // FiltersEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 142);
            this.Controls.Add(pnlBack);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);

            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FiltersEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = IxroLio.Search.UI.Resources.SearchUI.filtersCol;
            CtlDesigner.Layout.ResumeLayout(false);
            CtlDesigner.Layout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(CtlDesigner.NumericInput)).EndInit();

            pnlBack.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
