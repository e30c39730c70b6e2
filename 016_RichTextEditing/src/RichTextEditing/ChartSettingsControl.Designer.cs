// Missing view of ChartSettingsControl (its designer file is not in the source), in its plainest working form.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using beeExpertGenerator;

namespace RichTextEditing
{
    internal sealed partial class ChartSettingsControl
    {
        private void InitializeComponent()
        {
            components = new Container();
            controls = new ConditionData.ConditionControls();
            controls.ChartCheckBox = new CheckBoxX();
            controls.ViewBarsInput = new IntegerInput();
            controls.HeightInput = new IntegerInput();
            controls.IndicatorList = new ListView();
            templateLabel = new Label();
            templateComboBox = new ComboBoxEx();
            indicatorsLabel = new Label();
            addButton = new ButtonX();
            editButton = new ButtonX();
            removeButton = new ButtonX();
            widthInput = new IntegerInput();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            SuspendLayout();
            controls.ChartCheckBox.Location = new Point(8, 8);
            controls.ChartCheckBox.Size = new Size(200, 20);
            controls.ChartCheckBox.Text = "Chart";
            controls.ChartCheckBox.CheckedChanged += new EventHandler(OnChartCheckedChanged);
            templateLabel.Location = new Point(8, 36);
            templateLabel.Size = new Size(90, 20);
            templateLabel.Text = "Template";
            templateComboBox.Location = new Point(100, 34);
            templateComboBox.Size = new Size(220, 22);
            templateComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            indicatorsLabel.Location = new Point(8, 64);
            indicatorsLabel.Size = new Size(90, 20);
            indicatorsLabel.Text = "Indicators";
            controls.IndicatorList.Location = new Point(100, 62);
            controls.IndicatorList.Size = new Size(220, 110);
            controls.IndicatorList.View = View.List;
            controls.IndicatorList.HideSelection = false;
            controls.IndicatorList.SelectedIndexChanged += new EventHandler(OnIndicatorSelectionChanged);
            addButton.Location = new Point(326, 62);
            addButton.Size = new Size(80, 22);
            addButton.Text = "Add";
            editButton.Location = new Point(326, 88);
            editButton.Size = new Size(80, 22);
            editButton.Text = "Edit";
            editButton.Click += new EventHandler(OnEditIndicator);
            removeButton.Location = new Point(326, 114);
            removeButton.Size = new Size(80, 22);
            removeButton.Text = "Remove";
            removeButton.Click += new EventHandler(OnRemoveIndicator);
            label3.Location = new Point(8, 182);
            label3.Size = new Size(90, 20);
            label3.Text = "Bars";
            controls.ViewBarsInput.Location = new Point(100, 180);
            controls.ViewBarsInput.Size = new Size(80, 22);
            controls.ViewBarsInput.MinValue = 1;
            controls.ViewBarsInput.MaxValue = 100000;
            controls.ViewBarsInput.Value = 100;
            label4.Location = new Point(8, 208);
            label4.Size = new Size(90, 20);
            label4.Text = "Width";
            widthInput.Location = new Point(100, 206);
            widthInput.Size = new Size(80, 22);
            widthInput.MinValue = 1;
            widthInput.MaxValue = 10000;
            widthInput.Value = 640;
            label5.Location = new Point(8, 234);
            label5.Size = new Size(90, 20);
            label5.Text = "Height";
            controls.HeightInput.Location = new Point(100, 232);
            controls.HeightInput.Size = new Size(80, 22);
            controls.HeightInput.MinValue = 1;
            controls.HeightInput.MaxValue = 10000;
            controls.HeightInput.Value = 480;
            Controls.AddRange(new Control[] { controls.ChartCheckBox, templateLabel, templateComboBox, indicatorsLabel, controls.IndicatorList, addButton, editButton, removeButton, label3, controls.ViewBarsInput, label4, widthInput, label5, controls.HeightInput });
            Size = new Size(420, 264);
            ResumeLayout(false);
        }
    }
}
