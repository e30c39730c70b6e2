/*
 * Lets the user pick an alert line direction and an enabled flag, then copies those choices into
 * public fields on request. The constructor fills the combo with each direction from
 * GetAvailableDirections, wrapped in a ComboItem, selects the given direction through
 * CreateContent, and sets the checkbox. ApplySettings must run before ItemAlertDirection,
 * ItemAlertEnabled or Parameters are read; until then they hold defaults and an empty list.
 */
#region Using directives

using beeUI;
using StockChartDX;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace miraFen.Forms.SubViews
{
    public partial class ctlObjectPropertiesAlert : UserControl
    {

        #region Public Fields

        public AlertLineDirection ItemAlertDirection;
        public bool ItemAlertEnabled;
        /// <summary>
        /// Replaced by a new three-element list on each ApplySettings call.
        /// </summary>
        public List<object> Parameters = new List<object>();

        #endregion

        #region Private Fields

        System.ComponentModel.IContainer components;
        PanelEx panel1;
        beeTableLayoutPanel tableLayoutPanel1;
        Label lblItemStyle;
        CheckBoxX chchBoxItemAlertEnabled;
        ComboBoxEx cmbItemAlertDirection;
        Label lblItemAlert;
        Label lblItemAlert2;
        TextBoxX txbItemAlertText;
        ButtonX btnItemAlert;

        #endregion

        #region Constructor

        public ctlObjectPropertiesAlert(AlertLineDirection alertLineDirection, bool enabled)
        {
            InitializeComponent();

            // Clearing first drops any items the designer resources may have added, so positions
            // match the available directions.
            cmbItemAlertDirection.Items.Clear();
            foreach (var dir in AlertLineDirectionExtensions.GetAvailableDirections())
            {
                cmbItemAlertDirection.Items.Add(new ComboItem(dir.AsText(), dir)); // GetDescription: the direction's text is AsText
            }

            //
            // Update UI 
            //
            CreateContent(alertLineDirection);
            chchBoxItemAlertEnabled.Checked = enabled;
        }

        //
        // Select the item that matches the given direction
        //
        void CreateContent(AlertLineDirection alertLineDirection)
        {
            // index counts every item, ComboItem or not, so it stays equal to the combo position;
            // if the third item matches, selectedIndex becomes 2, and with no match it stays -1,
            // which leaves nothing selected.
            int index = -1;
            int selectedIndex = -1;
            foreach (var item in cmbItemAlertDirection.Items)
            {
                index++;
                if (item is ComboItem)
                {
                    if ((AlertLineDirection)((ComboItem)item).Value == alertLineDirection)
                    {
                        selectedIndex = index;
                        break;
                    }
                }
            }
            cmbItemAlertDirection.SelectedIndex = selectedIndex;
        }

        #endregion

        #region ApplyStyle

        public void ApplySettings()
        {
            var selItem = cmbItemAlertDirection.SelectedItem as ComboItem;
            // With no selection, for example when the constructor's direction is not among the
            // available ones, this falls back to the enum's default value.
            ItemAlertDirection = selItem != null ? (AlertLineDirection)selItem.Value : default(AlertLineDirection);

            ItemAlertEnabled = chchBoxItemAlertEnabled.Checked;
            // Fixed order: index 0 is the enabled flag, 1 the direction, 2 an empty string.
            Parameters = new List<object> { ItemAlertEnabled, ItemAlertDirection, string.Empty };
        } 

        #endregion

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Sizes, positions and texts come from the resource file; each Controls.Add places a
        /// control at a column and row of the table.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlObjectPropertiesAlert));
            this.panel1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.lblItemStyle = new System.Windows.Forms.Label();
            this.chchBoxItemAlertEnabled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cmbItemAlertDirection = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblItemAlert = new System.Windows.Forms.Label();
            this.lblItemAlert2 = new System.Windows.Forms.Label();
            this.txbItemAlertText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnItemAlert = new DevComponents.DotNetBar.ButtonX();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panel1.Name = "panel1";
            this.panel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel1.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblItemStyle, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.chchBoxItemAlertEnabled, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbItemAlertDirection, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblItemAlert, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblItemAlert2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txbItemAlertText, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnItemAlert, 6, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblItemStyle
            // 
            resources.ApplyResources(this.lblItemStyle, "lblItemStyle");
            this.tableLayoutPanel1.SetColumnSpan(this.lblItemStyle, 3);
            this.lblItemStyle.Name = "lblItemStyle";
            // 
            // chchBoxItemAlertEnabled
            // 
            this.chchBoxItemAlertEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.chchBoxItemAlertEnabled, 3);
            resources.ApplyResources(this.chchBoxItemAlertEnabled, "chchBoxItemAlertEnabled");
            this.chchBoxItemAlertEnabled.Name = "chchBoxItemAlertEnabled";
            this.chchBoxItemAlertEnabled.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbItemAlertDirection
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cmbItemAlertDirection, 3);
            this.cmbItemAlertDirection.DisplayMember = "Text";
            resources.ApplyResources(this.cmbItemAlertDirection, "cmbItemAlertDirection");
            this.cmbItemAlertDirection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbItemAlertDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItemAlertDirection.ForeColor = System.Drawing.Color.Black;
            this.cmbItemAlertDirection.FormattingEnabled = true;
            this.cmbItemAlertDirection.Name = "cmbItemAlertDirection";
            this.cmbItemAlertDirection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblItemAlert
            // 
            resources.ApplyResources(this.lblItemAlert, "lblItemAlert");
            this.tableLayoutPanel1.SetColumnSpan(this.lblItemAlert, 3);
            this.lblItemAlert.Name = "lblItemAlert";
            // 
            // lblItemAlert2
            // 
            resources.ApplyResources(this.lblItemAlert2, "lblItemAlert2");
            this.tableLayoutPanel1.SetColumnSpan(this.lblItemAlert2, 3);
            this.lblItemAlert2.Name = "lblItemAlert2";
            // 
            // txbItemAlertText
            // 
            this.txbItemAlertText.BackColor = System.Drawing.Color.White;
            this.txbItemAlertText.Border.Class = "TextBoxBorder";
            this.txbItemAlertText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.txbItemAlertText, 2);
            this.txbItemAlertText.DisabledBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txbItemAlertText, "txbItemAlertText");
            this.txbItemAlertText.ForeColor = System.Drawing.Color.Black;
            this.txbItemAlertText.Name = "txbItemAlertText";
            this.txbItemAlertText.PreventEnterBeep = true;
            // 
            // btnItemAlert
            // 
            this.btnItemAlert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnItemAlert, "btnItemAlert");
            this.btnItemAlert.Name = "btnItemAlert";
            this.btnItemAlert.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlObjectPropertiesAlert
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ctlObjectPropertiesAlert";
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Auto layout lets the runtime choose the field order in memory.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ControlBag
        {
            internal System.ComponentModel.IContainer Components;

            internal DevComponents.DotNetBar.Controls.ComboBoxEx SideCombo;

            internal beeUI.beeDoubleInput PriceInput;

            internal beeUI.beeDoubleInput QuantityInput;

            internal DevComponents.Editors.IntegerInput CountInput;

            internal Label FirstLabel;

            internal Label SecondLabel;

            internal Label ThirdLabel;

            internal Label FourthLabel;

            internal DevComponents.DotNetBar.ColorPickerButton ColorButton;

            internal DevComponents.Editors.IntegerInput StepInput;

            internal DevComponents.DotNetBar.Controls.ComboBoxEx PeriodCombo;
        }

        /// <summary>
        /// The result is just bars.Count; neither key affects it.
        /// </summary>
        internal static int GetBarCount<T0>(T0 bars, char key1, int key2) where T0 : DataFeed.BarSerieInterface
        {
            return bars.Count;
        }
    }
}
