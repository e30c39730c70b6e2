// The designer part of the indicator parameters dialog is not in the source: the controls its two constructors and
// BuildParameterGrid use, laid out plainly (general tab: parameter grid and titles box; settings tab: the eight output
// colour rows; OK and Cancel below). DecryptString reads a string table that is not in the source and returns no text.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using lorreRia;

namespace dalmeRel
{
	public partial class frmDataManagerIndicatorParameters2 : MetroForm
	{
		public delegate void OnSubmitEvent(object sender, DataManagerScriptedIndicator indicator);

		internal static string DecryptString(int a, int b, int c)
		{
			return string.Empty;
		}

		private void InitializeComponent()
		{
			var s = this.indicatorState;
			this.Components = new System.ComponentModel.Container();
			this.tabControl = new SuperTabControl();
			this.generalTab = new SuperTabItem();
			this.settingsTab = new SuperTabItem();
			s.GeneralTabPanel = new SuperTabControlPanel();
			s.AdvancedTabPanel = new SuperTabControlPanel();
			s.ParameterGrid = new beeSuperGrid();
			s.NameColumn = new GridColumn();
			s.TypeColumn = new GridColumn();
			this.ShowTitlesCheckBox = new CheckBoxX();
			this.colorsPanel = new PanelEx();
			this.OkButton = new ButtonX();
			this.cancelButton = new ButtonX();
			this.nameLabel = new Label();
			this.valueLabel = new Label();
			s.UnitLabel = new Label();
			s.HintLabel = new Label();
			s.PeriodLabel = new Label();
			s.ValueLabel = new Label();
			s.DescriptionLabel = new Label();
			s.NameLabel = new Label();
			this.backColorPicker = new ColorPickerButton();
			this.borderColorPicker = new ColorPickerButton();
			this.textColorPicker = new ColorPickerButton();
			this.gridColorPicker = new ColorPickerButton();
			this.headerColorPicker = new ColorPickerButton();
			this.selectionColorPicker = new ColorPickerButton();
			this.hoverColorPicker = new ColorPickerButton();
			s.BorderColorButton = new ColorPickerButton();
			s.HeaderColorButton = new ColorPickerButton();
			s.AlternateColorButton = new ColorPickerButton();
			s.HighlightColorButton = new ColorPickerButton();
			s.ShadowColorButton = new ColorPickerButton();
			s.ForeColorButton = new ColorPickerButton();
			s.BackColorButton = new ColorPickerButton();
			s.GridLineColorButton = new ColorPickerButton();
			s.SelectionColorButton = new ColorPickerButton();
			this.SuspendLayout();
			s.NameColumn.Name = "Name";
			s.NameColumn.ReadOnly = true;
			s.NameColumn.Width = 150;
			s.TypeColumn.Name = "Value";
			s.TypeColumn.Width = 150;
			s.ParameterGrid.PrimaryGrid.Columns.Add(s.NameColumn);
			s.ParameterGrid.PrimaryGrid.Columns.Add(s.TypeColumn);
			s.ParameterGrid.Dock = DockStyle.Fill;
			this.ShowTitlesCheckBox.Dock = DockStyle.Bottom;
			s.GeneralTabPanel.Controls.Add(s.ParameterGrid);
			s.GeneralTabPanel.Controls.Add(this.ShowTitlesCheckBox);
			s.GeneralTabPanel.Dock = DockStyle.Fill;
			this.generalTab.AttachedControl = s.GeneralTabPanel;
			// The settings tab: one row per output, label on the left (right-aligned to x = 270 by
			// SetOutputVisible), then the back and the fore colour picker of that output.
			Label[] labels = { s.UnitLabel, s.HintLabel, s.PeriodLabel, this.nameLabel, s.ValueLabel, this.valueLabel, s.DescriptionLabel, s.NameLabel };
			ColorPickerButton[] backs = { this.backColorPicker, this.borderColorPicker, this.textColorPicker, s.BorderColorButton, s.HeaderColorButton, s.AlternateColorButton, s.HighlightColorButton, s.ShadowColorButton };
			ColorPickerButton[] fores = { s.ForeColorButton, s.BackColorButton, this.gridColorPicker, s.GridLineColorButton, s.SelectionColorButton, this.headerColorPicker, this.selectionColorPicker, this.hoverColorPicker };
			for (int i = 0; i < 8; i++)
			{
				labels[i].AutoSize = true;
				labels[i].Location = new Point(10, 12 + i * 30);
				backs[i].SetBounds(280, 8 + i * 30, 60, 23);
				fores[i].SetBounds(350, 8 + i * 30, 60, 23);
				this.colorsPanel.Controls.AddRange(new Control[] { labels[i], backs[i], fores[i] });
			}
			this.colorsPanel.Dock = DockStyle.Fill;
			s.AdvancedTabPanel.Controls.Add(this.colorsPanel);
			s.AdvancedTabPanel.Dock = DockStyle.Fill;
			this.settingsTab.AttachedControl = s.AdvancedTabPanel;
			this.tabControl.Controls.Add(s.GeneralTabPanel);
			this.tabControl.Controls.Add(s.AdvancedTabPanel);
			this.tabControl.Tabs.AddRange(new BaseItem[] { this.generalTab, this.settingsTab });
			this.tabControl.Dock = DockStyle.Fill;
			this.ContentPanel = new PanelEx();
			this.ContentPanel.Dock = DockStyle.Bottom;
			this.ContentPanel.Height = 36;
			this.OkButton.SetBounds(250, 6, 75, 24);
			this.OkButton.Click += new EventHandler(this.OnOkClick);
			this.cancelButton.SetBounds(335, 6, 75, 24);
			this.cancelButton.Click += new EventHandler(this.OnCancelClick);
			this.ContentPanel.Controls.Add(this.OkButton);
			this.ContentPanel.Controls.Add(this.cancelButton);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.ContentPanel);
			this.AcceptButton = this.OkButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(430, 330);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
