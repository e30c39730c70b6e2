/*
 * Shows a modal dialog for editing a parameter's start, end and step values for optimization.
 * ReadParamValues creates the form, fills the title and three text boxes from the Param, shows the
 * dialog and, on OK, writes back each value that parses. OkButtonClick accepts the input only when
 * start is below end and step is positive; otherwise it shows an error and keeps the dialog open.
 * The constructor empties the boxes, so ReadParamValues must fill them after construction and
 * before ShowDialog.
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

namespace App.Optimization
{
	internal sealed class OptimizeParameterForm : RibbonForm
	{
        /// <summary>
        /// Returns false for a null parameter or a dialog not closed with OK, and true otherwise.
        /// It also returns true when a box fails to parse, and that property then keeps its old
        /// value.
        /// </summary>
        public static bool ReadParamValues(Param c)
		{
			double startValue;
			bool result;
			if (c == null)
			{
				return false;
			}
			// The form is disposed on leaving this block, so every text box must be read inside
			// it.
			using (OptimizeParameterForm form = new OptimizeParameterForm())
			{
				form.titleLabel.Text = beeChart.ctlStrategySettingsBrokerCosts.Format<object, string>(beeChart.Resources.frmOptimizeParameter.ႣႳ(), KeyLookup.ႭႭ<Param>(c, 362, 330), 522, 561);
				// Formatting here and parsing below both use the invariant culture, so 0.5
				// round-trips as "0.5" whatever the user's locale.
				form.startTextBox.Text = c.StartValue.ToString(CultureInfo.InvariantCulture);
				form.handles.Ⴀ.Text = c.EndValue.ToString(CultureInfo.InvariantCulture);
                form.stepTextBox.Text = c.ParamStep.ToString(CultureInfo.InvariantCulture);
				if (form.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				// startValue serves as scratch output for all three parses.
				if (double.TryParse(form.startTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out startValue))
				{
					c.StartValue = startValue;
				}
                if (double.TryParse(form.handles.Ⴀ.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out startValue))
                {
                    c.EndValue = startValue;
                }
                if (double.TryParse(form.stepTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out startValue))
                {
                    c.ParamStep = startValue;
                }
                result = true;
			}
			return result;
		}

        public OptimizeParameterForm()
		{
            this.InitializeComponent();
            string path = KeyLookup.Combine<string, string, string>(beeChart.Resources.frmObjectProperties.GetBaseDirectory<AppDomain>(ItemStyleApplier.GetCurrentDomain('Z', 89), 231, '\u00A0'), KeyLookup.Ⴀ(7, 1875831096, null, null), OcoPairDialog.DecodeString(10, null, 8, 1562257232), 'Ȳ', 522) as string;
            // The icon is replaced only when the built path exists; otherwise the form keeps its
            // default icon.
            if (File.Exists(path))
			{
				base.Icon = new Icon(path);
			}
            this.startTextBox.Text = string.Empty;
            this.handles.Ⴀ.Text = string.Empty;
            this.stepTextBox.Text = string.Empty;
        }

        /// <summary>
        /// A box that fails to parse yields 0. For example, start 5 with an empty end box gives 5
        /// &gt;= 0 and is rejected, while start 1, end 10, step 0.5 passes.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
		{
			double num = 0.0;
			double num2 = 0.0;
			double num3 = 0.0;
            double.TryParse(this.startTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out num);
            double.TryParse(this.handles.Ⴀ.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out num2);
            double.TryParse(this.stepTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out num3);
			// Equal bounds such as 3 and 3 are rejected, as is a step of zero or below.
			if (num >= num2 || num3 <= 0.0)
			{
                beeDialogs.ShowTaskError(beeChart.Resources.frmOptimizeParameter.ႳႼ(), beeChart.Resources.frmOptimizeParameter.ႣႰ(), true, null);
                // Leaving DialogResult unset keeps the modal dialog open so the user can correct
                // the input.
                return;
			}
			base.DialogResult = DialogResult.OK;
        }

        private void FormShown(object sender, EventArgs e)
		{
            // Applies a fixed 400 by 230 size each time the form is shown.
            ContainerHelper.SetSize<Form>(this, new Size(400, 230), 361, 299);
        }

        protected override void Dispose(bool disposing)
		{
			if (disposing && this.handles.Ⴈ != null)
			{
				this.handles.Ⴈ.Dispose();
			}
			// The base disposal runs in every case, after any extra cleanup.
			base.Dispose(disposing);
        }

		/// <summary>
		/// Places the title in row 0, the start, end and step labels and boxes in rows 2 to 4, and
		/// OK and Cancel in row 6, with layout suspended until the end. Cancel closes the dialog
		/// through its DialogResult without running OkButtonClick.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(OptimizeParameterForm));
			this.titleLabel = new Label();
			this.startLabel = new Label();
			this.endLabel = new Label();
			this.stepLabel = new Label();
			this.okButton = new ButtonX();
			this.handles.Ⴅ = new ButtonX();
			this.handles.Ⴃ = new beeTableLayoutPanel();
			this.startTextBox = new TextBoxX();
			this.handles.Ⴀ = new TextBoxX();
			this.stepTextBox = new TextBoxX();
			this.ribbonControl = new RibbonControl();
			this.handles.Ⴗ = new QatCustomizeItem();
			this.mainPanel = new PanelEx();
			this.handles.Ⴃ.SuspendLayout();
			this.mainPanel.SuspendLayout();
			base.SuspendLayout();
			this.handles.Ⴃ.SetColumnSpan(this.titleLabel, 5);
			componentResourceManager.ApplyResources(this.titleLabel, beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 0, 2, 1494713921));
            this.titleLabel.Name = beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 8, 8, 1494713929);
            componentResourceManager.ApplyResources(this.startLabel, beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304653, 0, 17));
            this.handles.Ⴃ.SetColumnSpan(this.startLabel, 2);
            this.startLabel.Name = beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304653, 0, 5);
            componentResourceManager.ApplyResources(this.endLabel, OcoPairDialog.DecodeString(24, null, 1, 1562257220));
            this.handles.Ⴃ.SetColumnSpan(this.endLabel, 2);
            this.endLabel.Name = OcoPairDialog.DecodeString(15, null, 2, 1562257223);
            componentResourceManager.ApplyResources(this.stepLabel, OcoPairDialog.DecodeString(19, null, 6, 1562257223));
            this.handles.Ⴃ.SetColumnSpan(this.stepLabel, 2);
            this.stepLabel.Name = OcoPairDialog.DecodeString(6, null, 8, 1562257225);
            this.okButton.AccessibleRole = AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(this.okButton, beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 2, 15, 1494713998));
            this.okButton.Name = beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 4, 2, 1494713992);
            this.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            this.handles.Ⴅ.AccessibleRole = AccessibleRole.PushButton;
            this.handles.Ⴅ.DialogResult = DialogResult.Cancel;
            componentResourceManager.ApplyResources(this.handles.Ⴅ, beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975965, 7, typeof(ResultsForm.StaticHolder)));
            this.handles.Ⴅ.Name = beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975967, 5, typeof(beeChart.beeAnalyzerDialogManager));
            this.handles.Ⴅ.Style = eDotNetBarStyle.StyleManagerControlled;
            this.handles.Ⴃ.BackColor = beeChart.Resources.frmSelectChartGroup.Ⴗ(525, 533);
            componentResourceManager.ApplyResources(this.handles.Ⴃ, BarDataEditor.DecodeString(0, 477952087, null, null));
            this.handles.Ⴃ.Controls.Add(this.handles.Ⴅ, 4, 6);
            this.handles.Ⴃ.Controls.Add(this.okButton, 2, 6);
            this.handles.Ⴃ.Controls.Add(this.stepLabel, 1, 4);
            this.handles.Ⴃ.Controls.Add(this.endLabel, 1, 3);
            this.handles.Ⴃ.Controls.Add(this.startLabel, 1, 2);
            this.handles.Ⴃ.Controls.Add(this.titleLabel, 1, 0);
            this.handles.Ⴃ.Controls.Add(this.startTextBox, 4, 2);
            this.handles.Ⴃ.Controls.Add(this.handles.Ⴀ, 4, 3);
            this.handles.Ⴃ.Controls.Add(this.stepTextBox, 4, 4);
            this.handles.Ⴃ.Name = BarDataEditor.DecodeString(2, 477952085, null, null);
            this.startTextBox.Border.Class = BarDataEditor.DecodeString(4, 477952465, null, null);
            this.startTextBox.Border.CornerType = eCornerType.Square;
            this.handles.Ⴃ.SetColumnSpan(this.startTextBox, 2);
            componentResourceManager.ApplyResources(this.startTextBox, beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975784, 8, typeof(ႳႥႤ)));
            this.startTextBox.Name = beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975776, 0, typeof(ExpertSummary));
            this.startTextBox.PreventEnterBeep = true;
            this.handles.Ⴀ.Border.Class = BarDataEditor.DecodeString(4, 477952465, null, null);
            this.handles.Ⴀ.Border.CornerType = eCornerType.Square;
            this.handles.Ⴃ.SetColumnSpan(this.handles.Ⴀ, 2);
            componentResourceManager.ApplyResources(this.handles.Ⴀ, BarDataEditor.DecodeString(3, 477952022, null, null));
            this.handles.Ⴀ.Name = BarDataEditor.DecodeString(0, 477952021, null, null);
            this.handles.Ⴀ.PreventEnterBeep = true;
            this.stepTextBox.Border.Class = BarDataEditor.DecodeString(6, 477952467, null, null);
            this.stepTextBox.Border.CornerType = eCornerType.Square;
            this.handles.Ⴃ.SetColumnSpan(this.stepTextBox, 2);
            componentResourceManager.ApplyResources(this.stepTextBox, beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 1, 5, 1494713949));
            this.stepTextBox.Name = beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 3, 11, 1494713951);
            this.stepTextBox.PreventEnterBeep = true;
            this.ribbonControl.BackgroundStyle.CornerType = eCornerType.Square;
            this.ribbonControl.CaptionVisible = true;
            componentResourceManager.ApplyResources(this.ribbonControl, KeyLookup.Ⴀ(4, 1875831091, null, null));
            this.ribbonControl.KeyTipsFont = new Font(BarDataEditor.DecodeString(5, 477952136, null, null), 7f);
            this.ribbonControl.Name = KeyLookup.Ⴀ(5, 1875831090, null, null);
            this.ribbonControl.QuickToolbarItems.AddRange(new BaseItem[] { this.handles.Ⴗ });
            this.ribbonControl.Style = eDotNetBarStyle.StyleManagerControlled;
            this.ribbonControl.SystemText.MaximizeRibbonText = componentResourceManager.GetString(beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 8, 5, 1494714246));
            this.ribbonControl.SystemText.MinimizeRibbonText = componentResourceManager.GetString(BarDataEditor.DecodeString(5, 477952481, null, null));
            this.ribbonControl.SystemText.QatAddItemText = componentResourceManager.GetString(beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975654, 5, typeof(beeChart.Resources.chartSignal)));
            this.ribbonControl.SystemText.QatCustomizeMenuLabel = componentResourceManager.GetString(KeyLookup.Ⴀ(3, 1875831243, null, null));
            this.ribbonControl.SystemText.QatCustomizeText = componentResourceManager.GetString(OcoPairDialog.DecodeString(15, null, 1, 1562257295));
            this.ribbonControl.SystemText.QatDialogAddButton = componentResourceManager.GetString(beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304878, 0, 3));
            this.ribbonControl.SystemText.QatDialogCancelButton = componentResourceManager.GetString(ParameterDialog.LookupString(815284981, 3, 11L));
            this.ribbonControl.SystemText.QatDialogCaption = componentResourceManager.GetString(beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 5, 2, 1494714293));
            this.ribbonControl.SystemText.QatDialogCategoriesLabel = componentResourceManager.GetString(BarDataEditor.DecodeString(4, 477952258, null, null));
            this.ribbonControl.SystemText.QatDialogOkButton = componentResourceManager.GetString(beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975669, 8, typeof(ContainerHelper.EditorPanelType)));
            this.ribbonControl.SystemText.QatDialogPlacementCheckbox = componentResourceManager.GetString(KeyLookup.Ⴀ(6, 1875830821, null, null));
            this.ribbonControl.SystemText.QatDialogRemoveButton = componentResourceManager.GetString(OcoPairDialog.DecodeString(3, null, 0, 1562257326));
            this.ribbonControl.SystemText.QatPlaceAboveRibbonText = componentResourceManager.GetString(beeChart.Resources.frmOptimizeParameter.Ⴃ(1097305034, 2, 1));
            this.ribbonControl.SystemText.QatPlaceBelowRibbonText = componentResourceManager.GetString(ParameterDialog.LookupString(815284958, 3, 11L));
            this.ribbonControl.SystemText.QatRemoveItemText = componentResourceManager.GetString(beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 1, 11, 1494714193));
            this.ribbonControl.TabGroupHeight = 14;
            this.handles.Ⴗ.Name = beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 7, 12, 1494714228);
            this.mainPanel.CanvasColor = SystemColors.Control;
            this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.handles.Ⴃ);
            this.mainPanel.DisabledBackColor = Color.Empty;
            componentResourceManager.ApplyResources(this.mainPanel, BarDataEditor.DecodeString(7, 477952225, null, null));
            this.mainPanel.Name = BarDataEditor.DecodeString(7, 477952225, null, null);
            this.mainPanel.Style.Alignment = StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.mainPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.mainPanel.Style.Border = eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            this.AutoScaleMode = AutoScaleMode.None;
            componentResourceManager.ApplyResources(this, BarDataEditor.DecodeString(1, 477952232, null, null));
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.ribbonControl);
            this.EnableGlass = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 0, 9, 1494714119);
            this.Shown += new EventHandler(this.FormShown);
            this.handles.Ⴃ.ResumeLayout(false);
            this.handles.Ⴃ.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

		private Label titleLabel;

		private Label startLabel;

		private Label endLabel;

		private Label stepLabel;

		private ButtonX okButton;

		private RibbonControl ribbonControl;

		private PanelEx mainPanel;

		private TextBoxX startTextBox;

		private TextBoxX stepTextBox;

		/// <summary>
		/// Holds further controls created in InitializeComponent, including the table layout, the
		/// cancel button and the end-value box.
		/// </summary>
		private AnalysisTabsControl.ControlHandles handles;

        /// <summary>
        /// Plain field group with a status label, five buttons, four table layouts, three group
        /// panels, a grid panel and two grid columns.
        /// </summary>
        internal sealed class FormControls
        {
            internal Label statusLabel;

            internal ButtonX firstButton;

            internal ButtonX secondButton;

            internal ButtonX thirdButton;

            internal ButtonX fourthButton;

            internal beeTableLayoutPanel firstLayout;

            internal beeTableLayoutPanel secondLayout;

            internal beeTableLayoutPanel thirdLayout;

            internal GroupPanel firstGroup;

            internal GroupPanel secondGroup;

            internal GroupPanel thirdGroup;

            internal PanelEx gridPanel;

            internal DevComponents.DotNetBar.SuperGrid.GridColumn firstColumn;

            internal DevComponents.DotNetBar.SuperGrid.GridColumn secondColumn;

            internal beeTableLayoutPanel fourthLayout;

            internal ButtonX fifthButton;
        }

        /// <summary>
        /// Plain field group pairing a click handler and a row index with a caption label, a table
        /// layout and a panel.
        /// </summary>
        internal sealed class DialogControls
        {
            internal EventHandler clickHandler;

            internal int rowIndex;

            internal Label captionLabel;

            internal beeTableLayoutPanel tableLayout;

            internal PanelEx panel;
        }
    }
}
