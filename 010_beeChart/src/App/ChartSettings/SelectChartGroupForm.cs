/*
 * Shows a chart group's color swatch and name and lets the user toggle four flags: symbol, time
 * frame, indicators and template. The constructor that takes a group copies its values into the
 * controls and keeps a reference to it. Clicking OK writes the four checkbox states back onto that
 * same object, so the caller sees the changes directly. Cancel leaves the group untouched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using beeUI;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace App.ChartSettings
{
    /// <summary>
    /// Displays the settings of a chart group.
    /// </summary>
    internal sealed partial class SelectChartGroupForm : MetroForm
    {
        #region Constructor Methods



        /// <summary>
        /// Initializes a new instance of the SelectChartGroupForm class.
        /// </summary>
        public SelectChartGroupForm()
        {
            InitializeComponent();

            // The icon is set only when the file exists, so a missing file leaves the default icon
            // instead of throwing.
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "icon.ico");
            if (File.Exists(path))
                Icon = new Icon(path);
        }

        /// <summary>
        /// Initializes a new instance of the SelectChartGroupForm class.
        /// </summary>
        /// <param name="group">Chart group</param>
        public SelectChartGroupForm(ChartGroup group)
        {
            InitializeComponent();

            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "icon.ico");
            if (File.Exists(path))
                Icon = new Icon(path);

            // This reference is the object that btnOK_Click changes later; nothing is copied back
            // from the form afterward.
            _chartGroup = group;

            // With a null group, the controls keep their designer defaults.
            if (group != null)
            {
                panelColor.BackColor = group.GroupColor;
                txtName.Text = group.Name;
                btnSymbol.Checked = group.Symbol;
                cbTimeFrame.Checked = group.TimeFrame;
                cbIndicators.Checked = group.Indicators;
                cbTemplate.Checked = group.Template;
            }
        }
        #endregion

        #region Methods



        /// <summary>
        /// OK
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The button's DialogResult still closes the dialog with OK, but with no group nothing
            // is saved.
            if (_chartGroup == null)
                return;

            // Only the flags are written back; the name and color are shown but never edited here.
            _chartGroup.Symbol = btnSymbol.Checked;
            _chartGroup.TimeFrame = cbTimeFrame.Checked;
            _chartGroup.Indicators = cbIndicators.Checked;
            _chartGroup.Template = cbTemplate.Checked;
        }


        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        private ChartGroup _chartGroup;
        private beeTableLayoutPanel tableLayoutPanel1;
        private Label txtName;
        private Label lblSymbol;
        private Label lblTimeFrame;
        private Label lblIndicators;
        private Label lblTemplate;
        private ButtonX btnOK;
        private ButtonX btnCancel;
        private CheckBoxX btnSymbol;
        private CheckBoxX cbTimeFrame;
        private CheckBoxX cbIndicators;
        private CheckBoxX cbTemplate;
        private Panel panelColor;
        private PanelEx panelEx1;
        private StyleManagerAmbient styleManagerAmbient1;

        /// <summary>
        /// In the grid, the swatch is in column 0, the labels are in columns 1–2, the checkboxes
        /// are in column 3, and OK and Cancel are in row 6.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectChartGroupForm));
            this.tableLayoutPanel1 = new beeTableLayoutPanel();
            this.txtName = new Label();
            this.lblSymbol = new Label();
            this.lblTimeFrame = new Label();
            this.lblIndicators = new Label();
            this.lblTemplate = new Label();
            this.btnOK = new ButtonX();
            this.btnCancel = new ButtonX();
            this.btnSymbol = new CheckBoxX();
            this.cbTimeFrame = new CheckBoxX();
            this.cbIndicators = new CheckBoxX();
            this.cbTemplate = new CheckBoxX();
            this.panelColor = new Panel();
            this.panelEx1 = new PanelEx();
            this.styleManagerAmbient1 = new StyleManagerAmbient(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSymbol, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTimeFrame, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblIndicators, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblTemplate, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnSymbol, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbTimeFrame, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbIndicators, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbTemplate, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.panelColor, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.tableLayoutPanel1.SetColumnSpan(this.txtName, 3);
            this.txtName.Name = "txtName";
            // 
            // lblSymbol
            // 
            resources.ApplyResources(this.lblSymbol, "lblSymbol");
            this.tableLayoutPanel1.SetColumnSpan(this.lblSymbol, 2);
            this.lblSymbol.Name = "lblSymbol";
            // 
            // lblTimeFrame
            // 
            resources.ApplyResources(this.lblTimeFrame, "lblTimeFrame");
            this.tableLayoutPanel1.SetColumnSpan(this.lblTimeFrame, 2);
            this.lblTimeFrame.Name = "lblTimeFrame";
            // 
            // lblIndicators
            // 
            resources.ApplyResources(this.lblIndicators, "lblIndicators");
            this.tableLayoutPanel1.SetColumnSpan(this.lblIndicators, 2);
            this.lblIndicators.Name = "lblIndicators";
            // 
            // lblTemplate
            // 
            resources.ApplyResources(this.lblTemplate, "lblTemplate");
            this.tableLayoutPanel1.SetColumnSpan(this.lblTemplate, 2);
            this.lblTemplate.Name = "lblTemplate";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = AccessibleRole.PushButton;
            this.btnOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnSymbol
            // 
            this.btnSymbol.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.btnSymbol, "btnSymbol");
            this.btnSymbol.Name = "btnSymbol";
            this.btnSymbol.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbTimeFrame
            // 
            this.cbTimeFrame.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.cbTimeFrame, "cbTimeFrame");
            this.cbTimeFrame.Name = "cbTimeFrame";
            this.cbTimeFrame.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbIndicators
            // 
            this.cbIndicators.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.cbIndicators, "cbIndicators");
            this.cbIndicators.Name = "cbIndicators";
            this.cbIndicators.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbTemplate
            // 
            this.cbTemplate.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.cbTemplate, "cbTemplate");
            this.cbTemplate.Name = "cbTemplate";
            this.cbTemplate.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelColor
            // 
            this.panelColor.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.panelColor, "panelColor");
            this.styleManagerAmbient1.SetEnableAmbientSettings(this.panelColor, eAmbientSettings.ChildControls | eAmbientSettings.ForegroundColor);
            this.panelColor.Name = "panelColor";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // SelectChartGroupForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectChartGroupForm";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
