/*
 * A small dialog for choosing between two modes, Quantities or Objectives, from a drop-down list,
 * confirmed with an OK button or dismissed with Cancel. The constructor builds the controls, loads
 * the window icon if its file exists, forces the window handle, then fills the list and preselects
 * its first entry. Callers read the choice afterwards through GetSelectedMode.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using beeUI;

namespace PortfolioCharts
{
    internal sealed class HedgeSettingsForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        public HedgeSettingsForm()
        {
            InitializeComponent();

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Strings.format2, Strings.format3);
            if (File.Exists(iconPath))
                Icon = new Icon(iconPath);

            Applicazione.Handle(this); if (!IsHandleCreated) CreateHandle();
            _ = Handle;

            ComboBox.Items.Add(new beeUI.ComboItem(Strings.exposure_sorting0, SelectedMode.Quantities));
            ComboBox.Items.Add(new beeUI.ComboItem(Strings.exposure_sorting1, SelectedMode.Objectives));
            // Preselecting index 0 means GetSelectedMode returns Quantities unless the user
            // changes it.
            ComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Releases the designer container only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)){components.Dispose();}
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HedgeSettingsForm));
            Content = new DevComponents.DotNetBar.PanelEx();
            PanelQuestion = new beeUI.beeTableLayoutPanel();
            LabelX = new System.Windows.Forms.Label();
            ComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            ButtonX1 = new DevComponents.DotNetBar.ButtonX();
            Disattiva = new DevComponents.DotNetBar.ButtonX();
            Content.SuspendLayout();
            PanelQuestion.SuspendLayout();
            SuspendLayout();
            // 
            // PanelEx
            // 
            Content.CanvasColor = System.Drawing.Color.Empty;
            Content.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            Content.Controls.Add(PanelQuestion);
            Content.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(Content, "Content");
            Content.Name = "Content";
            Content.Style.Alignment = System.Drawing.StringAlignment.Center;
            Content.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            Content.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            Content.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            Content.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            Content.Style.GradientAngle = 90;
            // 
            // PanelQuestion
            // 
            resources.ApplyResources(PanelQuestion, "PanelQuestion");
            PanelQuestion.Controls.Add(LabelX, 1, 1);
            PanelQuestion.Controls.Add(ComboBox, 2, 1);
            PanelQuestion.Controls.Add(ButtonX1, 2, 3);
            PanelQuestion.Controls.Add(Disattiva, 3, 3);
            PanelQuestion.Name = "PanelQuestion";
            // 
            // LabelX
            // 
            resources.ApplyResources(LabelX, "LabelX");
            LabelX.Name = "LabelX";
            // 
            // comboBoxEx
            // 
            PanelQuestion.SetColumnSpan(ComboBox, 2);
            ComboBox.DisplayMember = "Text";
            resources.ApplyResources(ComboBox, "ComboBox");
            ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ComboBox.FormattingEnabled = true;
            ComboBox.Name = "ComboBox";
            ComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ButtonX1
            // 
            ButtonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            ButtonX1.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(ButtonX1, "ButtonX1");
            ButtonX1.Name = "ButtonX1";
            ButtonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // disattiva
            // 
            Disattiva.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            Disattiva.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(Disattiva, "disattiva");
            Disattiva.Name = "disattiva";
            Disattiva.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            // 
            // HedgeSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(Content);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmSortByPcolor";
            Content.ResumeLayout(false);
            PanelQuestion.ResumeLayout(false);
            PanelQuestion.PerformLayout();
            ResumeLayout(false);

        }

       private DevComponents.DotNetBar.PanelEx Content;
        private beeUI.beeTableLayoutPanel PanelQuestion;
        private System.Windows.Forms.Label LabelX;
        private DevComponents.DotNetBar.Controls.ComboBoxEx ComboBox;
        private DevComponents.DotNetBar.ButtonX ButtonX1;
        private DevComponents.DotNetBar.ButtonX Disattiva;
        private System.ComponentModel.IContainer components;

        public SelectedMode GetSelectedMode()
        {
            beeUI.ComboItem item = ComboBox.SelectedItem as beeUI.ComboItem;
            // With nothing selected, or an item of another type, the result falls back to
            // Objectives.
            if (item == null)
                return SelectedMode.Objectives;
            SelectedMode x;
            try
            {
                // An item whose Value cannot be cast to SelectedMode also falls back to
                // Objectives.
                x = (SelectedMode)item.Value;
            }
            catch
            {
                x = SelectedMode.Objectives;
            }
            return x;
        }
    }
}
