/*
 * Shows a modal dialog for editing a parameter's start, end and step values. TryReadRange writes
 * the current values into three text boxes, runs the dialog, and on OK copies each value that
 * parses back onto the Param. OnOkClick checks the range and step before it lets the dialog close
 * with OK, so a bad range keeps the dialog open. A holder object owns some of the controls and
 * must exist before InitializeComponent runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using beeScripts;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using StockChartDX;
using SelectChartGroupForm = App.Charting.SelectChartGroupForm;

namespace App.ChartSettings
{
    internal sealed partial class OptimizeParameterForm : RibbonForm
    {
        public OptimizeParameterForm()
        {
            // InitializeComponent assigns into this holder's fields, so creating it afterwards
            // would throw a NullReferenceException.
            this.controls = new SelectChartGroupForm.ControlHolder();
            this.InitializeComponent();
            string text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IconFile", "Text");
            if (File.Exists(text))
            {
                this.Icon = new Icon(text);
            }
            this.startTextBox.Text = string.Empty;
            this.endTextBox.Text = string.Empty;
            this.stepTextBox.Text = string.Empty;
        }

        /// <summary>
        /// Returns false for a null param or a dialog that is not closed with OK, and in both cases
        /// leaves the param unchanged. Otherwise it returns true.
        /// </summary>
        public static bool TryReadRange(Param param)
        {
            if (param == null)
            {
                return false;
            }
            double value2;
            using (OptimizeParameterForm form = new OptimizeParameterForm())
            {
                form.titleLabel.Text = string.Format(miraFen.Resources.frmOptimizeParameter.GetCaptionFormat(), param.Name); // DeclarationName: a parameter's declared name is its Name
                // Values are shown and parsed with the invariant culture, so a step of 0.5 always
                // appears as "0.5", whatever the user's locale.
                form.startTextBox.Text = param.StartValue.ToString(CultureInfo.InvariantCulture);
                form.endTextBox.Text = param.EndValue.ToString(CultureInfo.InvariantCulture);
                form.stepTextBox.Text = param.ParamStep.ToString(CultureInfo.InvariantCulture);
                // Only OnOkClick sets OK, so reaching the parsing below means the start text was
                // readable and the range passed its check.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                // A box whose text does not parse leaves its property at the old value instead of
                // setting it to 0.
                if (double.TryParse(form.startTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out value2))
                {
                    param.StartValue = value2;
                }
                if (double.TryParse(form.endTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out value2))
                {
                    param.EndValue = value2;
                }
                if (double.TryParse(form.stepTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out value2))
                {
                    param.ParamStep = value2;
                }
            }
            return true;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            double num;
            double num2;
            double num3;
            // An unreadable start shows the error and keeps the dialog open. A failed end or step
            // parse leaves the value at 0, so an unreadable step fails the step check.
            if (!double.TryParse(this.startTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out num))
            {
                beeDialogs.ShowTaskError(miraFen.Resources.frmOptimizeParameter.GetErrorTitle(), miraFen.Resources.frmOptimizeParameter.GetErrorText(), true, null);
                return;
            }
            double.TryParse(this.endTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out num2);
            double.TryParse(this.stepTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out num3);
            // For example, a start of 10 with an end of 10 is rejected, as is any step of 0 or
            // below. A start of 1 with an end of 20 and a step of 0.5 passes.
            if (num >= num2 || num3 <= 0.0)
            {
                beeDialogs.ShowTaskError(miraFen.Resources.frmOptimizeParameter.GetErrorTitle(), miraFen.Resources.frmOptimizeParameter.GetErrorText(), true, null);
                return;
            }
            // Setting DialogResult closes the modal dialog and makes ShowDialog return OK. The OK
            // button has no DialogResult of its own, so invalid input never closes the dialog.
            base.DialogResult = DialogResult.OK;
        }

        private void OnShown(object sender, EventArgs e)
        {
            // Runs after the resource-applied layout, so this fixed size replaces whatever size
            // the resources set.
            base.Size = new Size(400, 230);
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
        /// The cancel button closes the dialog through its DialogResult of Cancel. The OK button
        /// closes it only through OnOkClick. The start, end and step boxes sit in column 4, rows 2
        /// to 4, beside their labels.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptimizeParameterForm));
            this.titleLabel = new Label();
            this.startLabel = new Label();
            this.controls.symbolLabel = new Label();
            this.controls.labelCaption = new Label();
            this.controls.okButton = new ButtonX();
            this.cancelButton = new ButtonX();
            this.controls.tablePanel = new beeTableLayoutPanel();
            this.startTextBox = new TextBoxX();
            this.endTextBox = new TextBoxX();
            this.stepTextBox = new TextBoxX();
            this.controls.ribbon = new RibbonControl();
            this.qatCustomizeItem = new QatCustomizeItem();
            this.mainPanel = new PanelEx();
            this.controls.tablePanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            base.SuspendLayout();
            this.controls.tablePanel.SetColumnSpan(this.titleLabel, 5);
            resources.ApplyResources(this.titleLabel, "label3");
            this.titleLabel.Name = "label3";
            resources.ApplyResources(this.startLabel, "label2");
            this.controls.tablePanel.SetColumnSpan(this.startLabel, 2);
            this.startLabel.Name = "label2";
            resources.ApplyResources(this.controls.symbolLabel, "label1");
            this.controls.tablePanel.SetColumnSpan(this.controls.symbolLabel, 2);
            this.controls.symbolLabel.Name = "label1";
            resources.ApplyResources(this.controls.labelCaption, "label4");
            this.controls.tablePanel.SetColumnSpan(this.controls.labelCaption, 2);
            this.controls.labelCaption.Name = "label4";
            this.controls.okButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.controls.okButton, "ckRefresh");
            this.controls.okButton.Name = "ckRefresh";
            this.controls.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.controls.okButton.Click += this.OnOkClick;
            this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "butCancel");
            this.cancelButton.Name = "butCancel";
            this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.controls.tablePanel.BackColor = SystemColors.Control;
            resources.ApplyResources(this.controls.tablePanel, "tableLayoutParams");
            this.controls.tablePanel.Controls.Add(this.cancelButton, 4, 6);
            this.controls.tablePanel.Controls.Add(this.controls.okButton, 2, 6);
            this.controls.tablePanel.Controls.Add(this.controls.labelCaption, 1, 4);
            this.controls.tablePanel.Controls.Add(this.controls.symbolLabel, 1, 3);
            this.controls.tablePanel.Controls.Add(this.startLabel, 1, 2);
            this.controls.tablePanel.Controls.Add(this.titleLabel, 1, 0);
            this.controls.tablePanel.Controls.Add(this.startTextBox, 4, 2);
            this.controls.tablePanel.Controls.Add(this.endTextBox, 4, 3);
            this.controls.tablePanel.Controls.Add(this.stepTextBox, 4, 4);
            this.controls.tablePanel.Name = "tableLayoutParams";
            this.startTextBox.Border.Class = "TextBoxBorder";
            this.startTextBox.Border.CornerType = eCornerType.Square;
            this.controls.tablePanel.SetColumnSpan(this.startTextBox, 2);
            resources.ApplyResources(this.startTextBox, "textBox7");
            this.startTextBox.Name = "textBox7";
            this.startTextBox.PreventEnterBeep = true;
            this.endTextBox.Border.Class = "TextBoxBorder";
            this.endTextBox.Border.CornerType = eCornerType.Square;
            this.controls.tablePanel.SetColumnSpan(this.endTextBox, 2);
            resources.ApplyResources(this.endTextBox, "textBox9");
            this.endTextBox.Name = "textBox9";
            this.endTextBox.PreventEnterBeep = true;
            this.stepTextBox.Border.Class = "TextBoxBorder";
            this.stepTextBox.Border.CornerType = eCornerType.Square;
            this.controls.tablePanel.SetColumnSpan(this.stepTextBox, 2);
            resources.ApplyResources(this.stepTextBox, "textBox10");
            this.stepTextBox.Name = "textBox10";
            this.stepTextBox.PreventEnterBeep = true;
            this.controls.ribbon.BackgroundStyle.CornerType = eCornerType.Square;
            this.controls.ribbon.CaptionVisible = true;
            resources.ApplyResources(this.controls.ribbon, "ribbonControl1");
            this.controls.ribbon.KeyTipsFont = new Font("KeyTipsFont", 7f);
            this.controls.ribbon.Name = "ribbonControl1";
            this.controls.ribbon.QuickToolbarItems.AddRange(new BaseItem[] { this.qatCustomizeItem });
            this.controls.ribbon.Style = eDotNetBarStyle.StyleManagerControlled;
            this.controls.ribbon.SystemText.MaximizeRibbonText = resources.GetString("ribbonControl1.LocalizationProperties.MaximizeRibbonText");
            this.controls.ribbon.SystemText.MinimizeRibbonText = resources.GetString("ribbonControl1.LocalizationProperties.MinimizeRibbonText");
            this.controls.ribbon.SystemText.QatAddItemText = resources.GetString("ribbonControl1.LocalizationProperties.QatAddItemText");
            this.controls.ribbon.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbonControl1.LocalizationProperties.QatCustomizeMenuLabel");
            this.controls.ribbon.SystemText.QatCustomizeText = resources.GetString("ribbonControl1.LocalizationProperties.QatCustomizeText");
            this.controls.ribbon.SystemText.QatDialogAddButton = resources.GetString("ribbonControl1.LocalizationProperties.QatDialogAddButton");
            this.controls.ribbon.SystemText.QatDialogCancelButton = resources.GetString("ribbonControl1.LocalizationProperties.QatDialogCancelButton");
            this.controls.ribbon.SystemText.QatDialogCaption = resources.GetString("ribbonControl1.LocalizationProperties.QatDialogCaption");
            this.controls.ribbon.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbonControl1.LocalizationProperties.QatDialogCategoriesLabel");
            this.controls.ribbon.SystemText.QatDialogOkButton = resources.GetString("ribbonControl1.LocalizationProperties.QatDialogOkButton");
            this.controls.ribbon.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbonControl1.LocalizationProperties.QatDialogPlacementCheckbox");
            this.controls.ribbon.SystemText.QatDialogRemoveButton = resources.GetString("ribbonControl1.LocalizationProperties.QatDialogRemoveButton");
            this.controls.ribbon.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbonControl1.LocalizationProperties.QatPlaceAboveRibbonText");
            this.controls.ribbon.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbonControl1.LocalizationProperties.QatPlaceBelowRibbonText");
            this.controls.ribbon.SystemText.QatRemoveItemText = resources.GetString("ribbonControl1.LocalizationProperties.QatRemoveItemText");
            this.controls.ribbon.TabGroupHeight = 14;
            this.qatCustomizeItem.Name = "qatCustomizeItem1";
            this.mainPanel.CanvasColor = SystemColors.Control;
            this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.controls.tablePanel);
            this.mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.mainPanel, "panelEx1");
            this.mainPanel.Name = "panelEx1";
            this.mainPanel.Style.Alignment = StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.mainPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.mainPanel.Style.Border = eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            base.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.mainPanel);
            base.Controls.Add(this.controls.ribbon);
            this.EnableGlass = false;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmOptimizeSet";
            base.Shown += this.OnShown;
            this.controls.tablePanel.ResumeLayout(false);
            this.controls.tablePanel.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private IContainer components;

        private Label titleLabel;

        private Label startLabel;

        private ButtonX cancelButton;

        private QatCustomizeItem qatCustomizeItem;

        private PanelEx mainPanel;

        private TextBoxX startTextBox;

        private TextBoxX endTextBox;

        private TextBoxX stepTextBox;

        private SelectChartGroupForm.ControlHolder controls;

        /// <summary>
        /// Holds references only; its constructor sets nothing, so every field starts null until it
        /// is assigned.
        /// </summary>
        internal sealed class ColorControlsHolder
        {
            internal ColorControlsHolder()
            {
            }

            internal IntrabarsVolumeParameters intrabarsParameters;

            internal Label colorLabel;

            internal ColorPickerButton upColorPicker;

            internal ColorPickerButton downColorPicker;
        }

        internal sealed class VolumeOverlayHolder
        {
            internal VolumeOverlayHolder()
            {
            }

            internal VolumeOverlay overlay;
        }
    }
}
