/*
 * Shows a modal dialog for editing a parameter's start, end and step values, then writes them back
 * to a Param. ReadParameter fills the three text boxes using invariant culture and shows the form.
 * It copies parsed values back only when the dialog returns OK. The OK handler validates the input
 * and sets DialogResult only on success, while the close button returns Cancel. Several controls
 * live on the shared InputDialogLayout object, which must exist before InitializeComponent runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using miraFen.Resources;
using beeScripts;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.PriceStyles
{
    internal sealed class ParameterRangeDialog : RibbonForm
    {
        private Label label3;
        private ButtonX buttonClose;
        private RibbonControl ribbon;
        private QatCustomizeItem qat;
        private PanelEx panel;
        private TextBoxX textValue;
        private ChartSettingsForm.InputDialogLayout general;
        public ParameterRangeDialog()
        {
            // InitializeComponent assigns controls into general, so general must be created first
            // or those assignments throw.
            this.general = new ChartSettingsForm.InputDialogLayout();

            this.InitializeComponent();

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "frmProperties.ico");
            if (File.Exists(iconPath)) this.Icon = new Icon(iconPath);
            // These fields start empty here, and ReadParameter then overwrites them with the
            // parameter's current values.
            this.textValue.Text = string.Empty;
            this.general.textMaxValue.Text = string.Empty;
            this.general.textStep.Text = string.Empty;
        }

        public static bool ReadParameter(Param param)
        {

            if (param == null)
                return false;

            using (var dialogForm = new ParameterRangeDialog())
            {
                dialogForm.general.labelTitle.Text = string.Format(frmOptimizeParameter.ParameterCaption, param.Name);
                dialogForm.textValue.Text = param.StartValue.ToString(CultureInfo.InvariantCulture);
                dialogForm.general.textMaxValue.Text = param.EndValue.ToString(CultureInfo.InvariantCulture);
                dialogForm.general.textStep.Text = param.ParamStep.ToString(CultureInfo.InvariantCulture);
                // Cancel, from the close button or from closing the window, returns false and
                // leaves param untouched.
                if (dialogForm.ShowDialog() != DialogResult.OK)
                    return false;

                // Each field that fails to parse leaves its property as it was, so only some of
                // the three values may be written.
                double value;
                if (double.TryParse(dialogForm.textValue.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                    param.StartValue = value;

                if (double.TryParse(dialogForm.general.textMaxValue.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                    param.EndValue = value;

                if (double.TryParse(dialogForm.general.textStep.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                    param.ParamStep = value;

                return true;
            }
        }

        /// <summary>
        /// Leaving DialogResult unset on a failed check keeps the form open for correction. For
        /// example, start 1, end 10 and step 0.5 close with OK, while start 10 and end 10 show the
        /// error.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            double startValue;
            if (!double.TryParse(this.textValue.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out startValue))
            {
                beeDialogs.ShowTaskError(frmOptimizeParameter.ErrorCaption, frmOptimizeParameter.InvalidRange, true, null);
                return;
            }

            double endValue;
            if (!double.TryParse(this.general.textMaxValue.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out endValue))
                endValue = 0d;

            double step;
            if (!double.TryParse(this.general.textStep.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out step))
                step = 0d;

            // Start must be strictly below end and step strictly positive; end or step text that
            // fails to parse counts as zero, so an empty step field always fails here.
            if (startValue >= endValue || step <= 0d)
            {
                beeDialogs.ShowTaskError(frmOptimizeParameter.ErrorCaption, frmOptimizeParameter.InvalidRange, true, null);
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            // Only general's components container is disposed here, and the base call disposes the
            // form's controls.
            if (disposing && this.general.components != null)
                this.general.components.Dispose();

            base.Dispose(disposing);
        }

        private void FormSelectableChartParameter_Shown(object sender, EventArgs e)
        {
            // This runs on Shown, after ApplyResources in InitializeComponent has set the form's
            // size from resources.
            this.MinimumSize = new Size(400, 230);
        }

        /// <summary>
        /// Controls are placed in TableLayoutPanel1 by column and row: labels in column 1, text
        /// boxes in column 4, and OK and close in row 6.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterRangeDialog));
            this.general.labelTitle = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.general.lblMaxValue = new System.Windows.Forms.Label();
            this.general.lblStep = new System.Windows.Forms.Label();
            this.general.buttonOK = new DevComponents.DotNetBar.ButtonX();
            this.buttonClose = new DevComponents.DotNetBar.ButtonX();
            this.general.TableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.textValue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.general.textMaxValue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.general.textStep = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ribbon = new DevComponents.DotNetBar.RibbonControl();
            this.qat = new DevComponents.DotNetBar.QatCustomizeItem();
            this.panel = new DevComponents.DotNetBar.PanelEx();
            this.general.TableLayoutPanel1.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.general.TableLayoutPanel1.SetColumnSpan(this.general.labelTitle, 5);
            resources.ApplyResources(this.general.labelTitle, "labelTitle");
            this.general.labelTitle.Name = "labelTitle";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.general.TableLayoutPanel1.SetColumnSpan(this.label3, 2);
            this.label3.Name = "label3";
            // 
            // lblMaxValue
            // 
            resources.ApplyResources(this.general.lblMaxValue, "lblMaxValue");
            this.general.TableLayoutPanel1.SetColumnSpan(this.general.lblMaxValue, 2);
            this.general.lblMaxValue.Name = "lblMaxValue";
            // 
            // lblStep
            // 
            resources.ApplyResources(this.general.lblStep, "lblStep");
            this.general.TableLayoutPanel1.SetColumnSpan(this.general.lblStep, 2);
            this.general.lblStep.Name = "lblStep";
            // 
            // buttonOK
            // 
            this.general.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.general.buttonOK, "buttonOK");
            this.general.buttonOK.Name = "buttonOK";
            this.general.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.general.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // TableLayoutPanel1
            // 
            this.general.TableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.general.TableLayoutPanel1, "TableLayoutPanel1");
            this.general.TableLayoutPanel1.Controls.Add(this.buttonClose, 4, 6);
            this.general.TableLayoutPanel1.Controls.Add(this.general.buttonOK, 2, 6);
            this.general.TableLayoutPanel1.Controls.Add(this.general.lblStep, 1, 4);
            this.general.TableLayoutPanel1.Controls.Add(this.general.lblMaxValue, 1, 3);
            this.general.TableLayoutPanel1.Controls.Add(this.label3, 1, 2);
            this.general.TableLayoutPanel1.Controls.Add(this.general.labelTitle, 1, 0);
            this.general.TableLayoutPanel1.Controls.Add(this.textValue, 4, 2);
            this.general.TableLayoutPanel1.Controls.Add(this.general.textMaxValue, 4, 3);
            this.general.TableLayoutPanel1.Controls.Add(this.general.textStep, 4, 4);
            this.general.TableLayoutPanel1.Name = "TableLayoutPanel1";
            // 
            // textValue
            // 
            this.textValue.Border.Class = "TextBoxBorder";
            this.textValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.general.TableLayoutPanel1.SetColumnSpan(this.textValue, 2);
            resources.ApplyResources(this.textValue, "textValue");
            this.textValue.Name = "textValue";
            this.textValue.PreventEnterBeep = true;
            // 
            // textMaxValue
            // 
            this.general.textMaxValue.Border.Class = "TextBoxBorder";
            this.general.textMaxValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.general.TableLayoutPanel1.SetColumnSpan(this.general.textMaxValue, 2);
            resources.ApplyResources(this.general.textMaxValue, "textMaxValue");
            this.general.textMaxValue.Name = "textMaxValue";
            this.general.textMaxValue.PreventEnterBeep = true;
            // 
            // textStep
            // 
            this.general.textStep.Border.Class = "TextBoxBorder";
            this.general.textStep.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.general.TableLayoutPanel1.SetColumnSpan(this.general.textStep, 2);
            resources.ApplyResources(this.general.textStep, "textStep");
            this.general.textStep.Name = "textStep";
            this.general.textStep.PreventEnterBeep = true;
            // 
            // ribbon
            // 
            this.ribbon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbon.CaptionVisible = true;
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbon.Name = "ribbon";
            this.ribbon.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.qat});
            this.ribbon.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbon.SystemText.MaximizeRibbonText = resources.GetString("ribbon.SystemText.MaximizeRibbonText");
            this.ribbon.SystemText.MinimizeRibbonText = resources.GetString("ribbon.SystemText.MinimizeRibbonText");
            this.ribbon.SystemText.QatAddItemText = resources.GetString("ribbon.SystemText.QatAddItemText");
            this.ribbon.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbon.SystemText.QatCustomizeMenuLabel");
            this.ribbon.SystemText.QatCustomizeText = resources.GetString("ribbon.SystemText.QatCustomizeText");
            this.ribbon.SystemText.QatDialogAddButton = resources.GetString("ribbon.SystemText.QatDialogAddButton");
            this.ribbon.SystemText.QatDialogCancelButton = resources.GetString("ribbon.SystemText.QatDialogCancelButton");
            this.ribbon.SystemText.QatDialogCaption = resources.GetString("ribbon.SystemText.QatDialogCaption");
            this.ribbon.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbon.SystemText.QatDialogCategoriesLabel");
            this.ribbon.SystemText.QatDialogOkButton = resources.GetString("ribbon.SystemText.QatDialogOkButton");
            this.ribbon.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbon.SystemText.QatDialogPlacementCheckbox");
            this.ribbon.SystemText.QatDialogRemoveButton = resources.GetString("ribbon.SystemText.QatDialogRemoveButton");
            this.ribbon.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbon.SystemText.QatPlaceAboveRibbonText");
            this.ribbon.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbon.SystemText.QatPlaceBelowRibbonText");
            this.ribbon.SystemText.QatRemoveItemText = resources.GetString("ribbon.SystemText.QatRemoveItemText");
            this.ribbon.TabGroupHeight = 14;
            // 
            // qat
            // 
            this.qat.Name = "qat";
            // 
            // panel
            // 
            this.panel.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.general.TableLayoutPanel1);
            this.panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            // 
            // FormSelectableChartParameter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel);
            this.Controls.Add(this.ribbon);
            this.EnableGlass = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectableChartParameter";
            this.Shown += new System.EventHandler(this.FormSelectableChartParameter_Shown);
            this.general.TableLayoutPanel1.ResumeLayout(false);
            this.general.TableLayoutPanel1.PerformLayout();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
