/*
 * Builds the form's sample controls in code, placing them into the settings layout by column and
 * row and adding a three-row read-only grid to the panel.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Metro;

namespace Forms.Styling
{
	internal sealed partial class MainForm : MetroForm
	{
        private void InitializeComponent()
		{
            System.Windows.Forms.Label label1 = new Label();
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Text = "Control Text Color:";
            label1.Size = new System.Drawing.Size(188, 26);
            label1.TabIndex = 0;
            label1.Name = "label1";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            settings.Layout.Controls.Add(label1, 0, 0);
            System.Windows.Forms.Label label2 = new Label();
            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new System.Drawing.Point(3, 26);
            label2.Text = "Control Background Color:";
            label2.Size = new System.Drawing.Size(188, 26);
            label2.TabIndex = 1;
            label2.Name = "Label2";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ambientStyleManager.SetEnableAmbientSettings(label2, eAmbientSettings.None);
            label2.ForeColor = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127
                ? ControlStyleHelpers.ControlStyleSetters.ControlStyler.GetDefaultColor(745, 'ʒ')
                : System.Drawing.Color.FromArgb(255, 255, 192);
            settings.Layout.Controls.Add(label2, 0, 1);
            ButtonX buttonX = new ButtonX
            {
                AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton,
                Dock = DockStyle.Fill,
                Location = new System.Drawing.Point(3, 55),
                Name = "ButtonX",
                Size = new System.Drawing.Size(188, 22),
                Style = eDotNetBarStyle.StyleManagerControlled,
                TabIndex = 2,
                Text = "ButtonX"
            };
            settings.Layout.Controls.Add(buttonX, 0, 2);
            comboBox.SelectedIndex = 0;
            beeDoubleInput angleInput = new beeDoubleInput
            {
                AnimateValueOnMouseChange = true,
                AutoSize = false,
                DisplayFormat = ControlStyleHelpers.ControlStyleSetters.ControlStyler.DecodeString(3, 12, 1299249032, 'D'),
                Dock = DockStyle.Fill,
                Increment = 1.0,
                Location = new System.Drawing.Point(3, 135),
                Name = "AngleInput",
                ShowUpDown = true,
                Size = new System.Drawing.Size(188, 22),
                TabIndex = 5
            };
            angleInput.BackgroundStyle.Class = ControlStyleHelpers.ControlStyleSetters.ControlStyler.DecodeString(3, 31, 1299249071, 'L');
            angleInput.BackgroundStyle.CornerType = eCornerType.Square;
            angleInput.ButtonFreeText.Shortcut = eShortcut.F2;
            settings.Layout.Controls.Add(angleInput, 0, 5);
            ListViewItem listItem1 = new ListViewItem("ListItem1");
            ListViewItem listItem2 = new ListViewItem("ListItem2");
            ListViewItem listItem3 = new ListViewItem("ListItem3");
            beeCheckBoxList checkBoxList = new beeCheckBoxList();
            checkBoxList.Border.Class = ControlStyleHelpers.ControlStyleSetters.ControlStyler.DecodeString(2, 16, 1299248981, 'ä');
            checkBoxList.Border.CornerType = eCornerType.Square;
            checkBoxList.CheckBoxes = true;
            checkBoxList.Dock = DockStyle.Fill;
            checkBoxList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listItem1.StateImageIndex = 0;
            listItem2.StateImageIndex = 0;
            listItem3.StateImageIndex = 0;
            checkBoxList.Items.AddRange(new ListViewItem[]
            {
                listItem1,
                listItem2,
                listItem3
            });
            checkBoxList.Location = new System.Drawing.Point(3, 187);
            checkBoxList.MultiSelect = false;
            checkBoxList.Name = "CheckBoxListSample";
            checkBoxList.Size = new System.Drawing.Size(188, 247);
            checkBoxList.TabIndex = 7;
            checkBoxList.UseCompatibleStateImageBehavior = false;
            checkBoxList.View = System.Windows.Forms.View.Details;
            settings.Layout.Controls.Add(checkBoxList, 0, 7);
            var superGrid = new beeSuperGrid
            {
                Dock = DockStyle.Fill,
                Location = new System.Drawing.Point(206, 0),
                Name = "SuperGrid",
                Size = new System.Drawing.Size(434, 460),
                TabIndex = 2,
                Text = "Super Grid:"
            };
            ControlStyleHelpers.ControlStyleSetters.ႷႥ<SuperGridControl>(superGrid, ExpandButtonType.NotSet, 'J', 86);
            ControlStyleHelpers.ControlStyleSetters.ႷႠ<string, SuperGridControl>(superGrid, ControlStyleHelpers.ControlStyleSetters.ControlStyler.DecodeString(2, 28, 1299249009, 'q'), 'ƻ', 'ǰ');
            ControlStyleHelpers.ControlStyleSetters.ႷႨ<GridPanel>(superGrid.PrimaryGrid, false, 290, 320);
            ControlStyleHelpers.ControlStyleSetters.ႷႨ<GridPanel>(superGrid.PrimaryGrid, true, 404, 503);
            ControlStyleHelpers.ControlStyleSetters.ႷႨ<GridPanel>(superGrid.PrimaryGrid, true, 902, 994);
            superGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            superGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            var column1 = new GridColumn();
            column1.HeaderText = "Column 1";
            column1.Name = "GridTextBoxXColumn1";
            var column2 = new GridColumn();
            column2.HeaderText = "Column 2";
            column2.Name = "GridTextBoxXColumn2";
            var column3 = new GridColumn();
            column3.HeaderText = "Column 3";
            column3.Name = "GridColumn3";
            superGrid.PrimaryGrid.Columns.Add(column1);
            superGrid.PrimaryGrid.Columns.Add(column2);
            superGrid.PrimaryGrid.Columns.Add(column3);
            superGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            superGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
            superGrid.PrimaryGrid.GroupByRow.WatermarkText = "Group By Area";
            superGrid.PrimaryGrid.MultiSelect = false;
            superGrid.PrimaryGrid.ReadOnly = true;
            superGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            superGrid.PrimaryGrid.RowHeaderWidth = 40;
            superGrid.PrimaryGrid.ShowCheckBox = false;
            superGrid.PrimaryGrid.ShowDropShadow = false;
            superGrid.PrimaryGrid.ShowRowGridIndex = true;
            superGrid.PrimaryGrid.ShowTreeButton = false;
            panel.Controls.Add(superGrid);
            panel.Controls.SetChildIndex(superGrid, 0);
            beeUI.GridStyle.SetSuperGridStyle(superGrid, this.Font);
            for (int value = 0, rowIndex = 0;;)
            {
                GridRow gridRow = new GridRow(new object[]
				{
					"GridRow" + rowIndex,
					value++,
					value++
				});
                superGrid.PrimaryGrid.Rows.Add(gridRow);
                rowIndex++;
                if (rowIndex >= 3)
                {
                    break;
                }
            }
            Text = "Control Styles:";
            groupPanel.BackColor = System.Drawing.Color.Transparent;
            settings.Layout.BackColor = System.Drawing.Color.Transparent;
            settings.Tabs.TabStripColor.Background.Colors = new System.Drawing.Color[]
            {
                DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor
            };
            settings.Tabs.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;
            settings.Tabs.SelectedTabIndex = 0;
        }

        protected override void Dispose(bool disposing)
		{
            // Components are released only on explicit disposal, not when called from the
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
			base.Dispose(disposing);
		}
	}
}
