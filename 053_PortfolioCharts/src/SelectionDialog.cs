/*
 * Shows a dialog that offers two simulation modes, Bull and Bear, in a drop-down list, with OK and
 * Cancel buttons that set the dialog result. The constructor builds the controls, takes the
 * executable's icon and fills the list, selecting its first entry. After the dialog closes,
 * callers read ReadSelectedMode, which falls back to Bear when nothing usable is selected.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using IxroLio.Portfolio.Resources;
using IxroLio.Strategy;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    /// <summary> Dialog for choosing a simulation mode </summary>
    internal sealed class SelectionDialog : MetroForm
    {
        private IContainer components;
        private DevComponents.DotNetBar.Controls.ComboBoxEx mComboType;
        private ButtonX btnOK;
        private ButtonX btnCancel;
        /// <summary>
        /// Holds the panel, table layout and title label that InitializeComponent creates and
        /// arranges.
        /// </summary>
        private readonly PayoffChartForm.PanelControls panelControls = new PayoffChartForm.PanelControls();

        /// <summary> Gets the selected simulation mode </summary>
        public SimulationMode ReadSelectedMode
        {
            get
            {
                beeUI.ComboItem item = mComboType.SelectedItem as beeUI.ComboItem;
                if (item != null)
                {
                    try
                    {
                        // Unboxing throws unless Value holds a SimulationMode, so the catch turns
                        // any other value into Bear.
                        return (SimulationMode)item.Value;
                    }
                    catch
                    {
                        return SimulationMode.Bear;
                    }
                }

                return SimulationMode.Bear;
            }
        }

        /// <summary> Initializes a new instance of the <see cref="SelectionDialog" /> class. </summary>
        public SelectionDialog()
        {
            InitializeComponent();

            string fileName = Application.ExecutablePath;
            System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(fileName);
            if (icon != null) Icon = icon;

            if (!IsHandleCreated) CreateHandle();
            IntPtr handle = Handle;

            mComboType.Items.Add(new beeUI.ComboItem("Bull", SimulationMode.Bull));
            mComboType.Items.Add(new beeUI.ComboItem("Bear", SimulationMode.Bear));
            // Index 0 is Bull, so the dialog opens on Bull even though the read fallback is Bear.
            mComboType.SelectedIndex = 0;
        }

        /// <summary> Clean up any resources being used. </summary>
        /// <param name="disposing"> true if managed resources should be disposed; otherwise, false. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the title in column 1 and the combo in column 2, spanning two columns, on row 1,
        /// with OK and Cancel on row 3; text and sizes come from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectionDialog));
            panelControls.Panel = new DevComponents.DotNetBar.PanelEx();
            panelControls.TableLayout = new beeUI.beeTableLayoutPanel();
            panelControls.Title = new System.Windows.Forms.Label();
            mComboType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            btnOK = new DevComponents.DotNetBar.ButtonX();
            btnCancel = new DevComponents.DotNetBar.ButtonX();
            panelControls.Panel.SuspendLayout();
            panelControls.TableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mPanel
            // 
            panelControls.Panel.CanvasColor = System.Drawing.Color.Empty;
            panelControls.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelControls.Panel.Controls.Add(panelControls.TableLayout);
            panelControls.Panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(panelControls.Panel, "mPanel");
            panelControls.Panel.Name = "mPanel";
            panelControls.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelControls.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelControls.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelControls.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelControls.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelControls.Panel.Style.GradientAngle = 90;
            // 
            // mTableLayoutContainer
            // 
            resources.ApplyResources(panelControls.TableLayout, "mTableLayoutContainer");
            panelControls.TableLayout.Controls.Add(panelControls.Title, 1, 1);
            panelControls.TableLayout.Controls.Add(mComboType, 2, 1);
            panelControls.TableLayout.Controls.Add(btnOK, 2, 3);
            panelControls.TableLayout.Controls.Add(btnCancel, 3, 3);
            panelControls.TableLayout.Name = "mTableLayoutContainer";
            // 
            // mLabel
            // 
            resources.ApplyResources(panelControls.Title, "mLabel");
            panelControls.Title.Name = "mLabel";
            // 
            // mComboType
            // 
            panelControls.TableLayout.SetColumnSpan(mComboType, 2);
            resources.ApplyResources(mComboType, "mComboType");
            mComboType.DisplayMember = "Text";
            mComboType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            mComboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            mComboType.FormattingEnabled = true;
            mComboType.Name = "mComboType";
            mComboType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnOK
            // 
            btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnCancel
            // 
            btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SelectionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(panelControls.Panel);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddStrategy";
            panelControls.Panel.ResumeLayout(false);
            panelControls.TableLayout.ResumeLayout(false);
            panelControls.TableLayout.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
