/*
 * Shows a help picture with a two-choice combo box and saves, on close, whether the help should
 * appear again. The constructor builds the controls, sets an optional icon, picks the picture by
 * language and canvas brightness, fills the combo box and hooks the button to close the form. The
 * FormClosed handler then stores the chosen option.
 */
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed class ChartSelectionForm : MetroForm
    {
        private IContainer components;

        private PanelEx panelEx1;

        private OpenInterestByStrike.ChartControlSet chartSelection1;

        public ChartSelectionForm()
        {
            this.InitializeComponent();
            string value = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "$this.Icon", "{0C71B9FC-1683-469C-9BFF-7E72E0F08A31}");
            // The icon is replaced only when that file exists; otherwise the form keeps the icon
            // set by InitializeComponent.
            if (File.Exists(value))
            {
                base.Icon = new Icon(value);
            }
            Image image = null;
            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            int luminance = OrderTicketControl.GetColorLuminance(parameters.CanvasColor, 86, 53);
            // A luminance above 127 counts as a light canvas and picks the normal image, so 200
            // gives the light image and 100 the Dark one.
            switch (LanguageSettings.CurrentLanguage)
            {
                case LanguageSettings.Language.Persian:
                    {
                        image = ((luminance > 127) ? Resources.Images.ImgInfoOpFutureBlockFa153 : Resources.Images.ImgInfoOpFutureBlockFa153Dark);
                        break;
                    }
                default:
                    {
                        image = ((luminance > 127) ? Resources.Images.ImgInfoOpFutureBlockEng153 : Resources.Images.ImgInfoOpFutureBlockEng153Dark);
                        break;
                    }
            }
            ComboBoxEx comboBox = this.chartSelection1.ComboBox;

            this.chartSelection1.PictureBox.Image = (Bitmap)image;
            comboBox.Items.Clear();
            comboBox.Items.Add(Resources.DataFeed.ShowHelpNextTime());
            comboBox.Items.Add(Resources.DataFeed.DoNotShowHelpAgain());
            // Index 0 is the "show next time" entry, which the close handler saves as true.
            comboBox.SelectedIndex = 0;
            // The button also has DialogResult.OK, and closing through it raises FormClosed, which
            // saves the choice.
            this.chartSelection1.Button.Click += this.btnDone_Click;
        }

        private void ChartSelectionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Index 0 saves true; index 1 or no selection (-1) saves false.
            beeSettings.DataFeed.ShowSelectionHelp = this.chartSelection1.ComboBox.SelectedIndex == 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the picture across four columns of row 0, and the combo box and button in columns
        /// 0 and 3 of row 1.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ChartSelectionForm));
            this.panelEx1 = new PanelEx();
            this.chartSelection1.LayoutPanel = new beeTableLayoutPanel();
            this.chartSelection1.PictureBox = new PictureBox();
            this.chartSelection1.ComboBox = new ComboBoxEx();
            this.chartSelection1.Button = new ButtonX();
            this.panelEx1.SuspendLayout();
            this.chartSelection1.LayoutPanel.SuspendLayout();
            ((ISupportInitialize)this.chartSelection1.PictureBox).BeginInit();
            base.SuspendLayout();
            this.panelEx1.CanvasColor = Color.Empty;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.chartSelection1.LayoutPanel);
            this.panelEx1.DisabledBackColor = Color.Empty;
            componentResourceManager.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            componentResourceManager.ApplyResources(this.chartSelection1.LayoutPanel, "beeLayoutPanel");
            this.chartSelection1.LayoutPanel.Controls.Add(this.chartSelection1.PictureBox, 0, 0);
            this.chartSelection1.LayoutPanel.Controls.Add(this.chartSelection1.ComboBox, 0, 1);
            this.chartSelection1.LayoutPanel.Controls.Add(this.chartSelection1.Button, 3, 1);
            this.chartSelection1.LayoutPanel.Name = "beeLayoutPanel";
            this.chartSelection1.LayoutPanel.SetColumnSpan(this.chartSelection1.PictureBox, 4);
            componentResourceManager.ApplyResources(this.chartSelection1.PictureBox, "picOpenInterestState");
            this.chartSelection1.PictureBox.Name = "picOpenInterestState";
            this.chartSelection1.PictureBox.TabStop = false;
            this.chartSelection1.ComboBox.DisplayMember = "Text";
            componentResourceManager.ApplyResources(this.chartSelection1.ComboBox, "cboItemsStyle");
            this.chartSelection1.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.chartSelection1.ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.chartSelection1.ComboBox.FormattingEnabled = true;
            this.chartSelection1.ComboBox.Name = "cboItemsStyle";
            this.chartSelection1.ComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chartSelection1.Button.AccessibleRole = AccessibleRole.PushButton;
            this.chartSelection1.Button.DialogResult = DialogResult.OK;
            componentResourceManager.ApplyResources(this.chartSelection1.Button, "btnDone");
            this.chartSelection1.Button.Name = "btnDone";
            this.chartSelection1.Button.Style = eDotNetBarStyle.StyleManagerControlled;
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panelEx1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ChartSelectionForm";
            base.FormClosed += this.ChartSelectionForm_FormClosed;
            this.panelEx1.ResumeLayout(false);
            this.chartSelection1.LayoutPanel.ResumeLayout(false);
            ((ISupportInitialize)this.chartSelection1.PictureBox).EndInit();
            base.ResumeLayout(false);
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// The constructor sets neither field, so both start at their default values.
        /// </summary>
        internal sealed class FormState
        {
            internal ChartSelection selection;

            internal ChartTrailingStop trailingStop;

            internal FormState()
            {
            }
        }
    }
}
