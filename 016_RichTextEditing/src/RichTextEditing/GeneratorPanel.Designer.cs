using beeExpertGenerator;
using beeUI.Planning;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RichTextEditing
{
	internal sealed partial class GeneratorPanel : UserControl
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			chartImage = new ChartSelectionGridControl();
			controlPlanner = new CtlPlanner();
			dlgOpen = new OpenFileDialog();
			dlgSave = new SaveFileDialog();
			panelStatus = new PanelEx();
			splitterStatus = new ExpandableSplitter();
			splitterCondition = new ExpandableSplitter();
			theSettings.Panel = new PanelEx();
			panelStatus.SuspendLayout();
			SuspendLayout();
			// 
			// chartImage
			// 
			chartImage.Dock = DockStyle.Left;
			chartImage.Font = new Font(ExpertDialog.ResolveString(1776585802, 8, 22), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			chartImage.Location = new Point(0, 0);
			chartImage.Name = GeneratorData.ResolveText(737002855, typeof(AlertScriptEditor), typeof(NewsletterJob), 3);
			chartImage.Size = new Size(352, 393);
			chartImage.TabIndex = 1;
			// 
			// controlPlanner
			// 
			controlPlanner.Dock = DockStyle.Bottom;
			controlPlanner.Font = new Font(ExpertDialog.ResolveString(1776585795, 1, 3), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			controlPlanner.Location = new Point(0, 399);
			controlPlanner.Name = ExpertDialog.ResolveString(1776584820, 8, 22);
			controlPlanner.Size = new Size(1106, 142);
			controlPlanner.TabIndex = 0;
			// 
			// dlgOpen
			// 
			dlgOpen.DefaultExt = GeneratorData.ResolveText(737002863, typeof(EmbeddedAssemblyLoader.ExplicitSizeMarker), typeof(ExpertType), 6);
			dlgOpen.Filter = ExpertDialog.ResolveString(1776584824, 1, 27);
			dlgOpen.Title = GeneratorData.ResolveText(737002777, typeof(ConditionTabsControl.TabColors), typeof(ConditionTabsControl.TabColors), 5);
			// 
			// dlgSave
			// 
			dlgSave.DefaultExt = GeneratorData.ResolveText(737002856, typeof(ChartSelectionGridControl), typeof(GeneratorData.PendingSelectionHolder), 1);
			dlgSave.Filter = ExpertDialog.ResolveString(1776584830, 7, 0);
			dlgSave.Title = ExpertDialog.ResolveString(1776584792, 8, 20);
			// 
			// panelStatus
			// 
			panelStatus.CanvasColor = Color.Empty;
			panelStatus.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelStatus.Controls.Add(theSettings.Panel);
			panelStatus.Controls.Add(splitterCondition);
			panelStatus.Controls.Add(chartImage);
			panelStatus.Controls.Add(splitterStatus);
			panelStatus.Controls.Add(controlPlanner);
			panelStatus.DisabledBackColor = Color.Empty;
			panelStatus.Dock = DockStyle.Fill;
			panelStatus.Location = new Point(0, 0);
			panelStatus.Name = ExpertDialog.ResolveString(1776584765, 5, 21);
			panelStatus.Size = new Size(1106, 541);
			panelStatus.Style.Alignment = StringAlignment.Center;
			panelStatus.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelStatus.Style.Border = eBorderType.SingleLine;
			panelStatus.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelStatus.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelStatus.Style.GradientAngle = 90;
			panelStatus.TabIndex = 0;
			// 
			// splitterStatus
			// 
			splitterStatus.BackColor = Color.FromArgb(242, 242, 242);
			splitterStatus.BackColor2 = Color.FromArgb(170, 170, 170);
			splitterStatus.BackColor2SchemePart = eColorSchemePart.PanelBorder;
			splitterStatus.BackColorSchemePart = eColorSchemePart.PanelBackground;
			splitterStatus.Dock = DockStyle.Bottom;
			splitterStatus.ExpandFillColor = Color.FromArgb(170, 170, 170);
			splitterStatus.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
			splitterStatus.ExpandLineColor = Color.Black;
			splitterStatus.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
			splitterStatus.ForeColor = Color.Black;
			splitterStatus.GripDarkColor = Color.Black;
			splitterStatus.GripDarkColorSchemePart = eColorSchemePart.ItemText;
			splitterStatus.GripLightColor = Color.White;
			splitterStatus.GripLightColorSchemePart = eColorSchemePart.BarBackground;
			splitterStatus.HotBackColor = Color.FromArgb(170, 170, 170);
			splitterStatus.HotBackColor2 = Color.Empty;
			splitterStatus.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
			splitterStatus.HotBackColorSchemePart = eColorSchemePart.ItemPressedBackground;
			splitterStatus.HotExpandFillColor = Color.FromArgb(170, 170, 170);
			splitterStatus.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
			splitterStatus.HotExpandLineColor = Color.Black;
			splitterStatus.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
			splitterStatus.HotGripDarkColor = Color.FromArgb(170, 170, 170);
			splitterStatus.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
			splitterStatus.HotGripLightColor = Color.White;
			splitterStatus.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
			splitterStatus.Location = new Point(0, 393);
			splitterStatus.Name = GeneratorData.ResolveText(737002800, typeof(ConditionTabsControl.TabColors), typeof(CountInputForm), 4);
			splitterStatus.Size = new Size(1106, 6);
			splitterStatus.Style = eSplitterStyle.Mozilla;
			splitterStatus.TabIndex = 1;
			splitterStatus.TabStop = false;
			// 
			// splitterCondition
			// 
			splitterCondition.BackColor = Color.FromArgb(242, 242, 242);
			splitterCondition.BackColor2 = Color.FromArgb(170, 170, 170);
			splitterCondition.BackColor2SchemePart = eColorSchemePart.PanelBorder;
			splitterCondition.BackColorSchemePart = eColorSchemePart.PanelBackground;
			splitterCondition.ExpandFillColor = Color.FromArgb(170, 170, 170);
			splitterCondition.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
			splitterCondition.ExpandLineColor = Color.Black;
			splitterCondition.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
			splitterCondition.ForeColor = Color.Black;
			splitterCondition.GripDarkColor = Color.Black;
			splitterCondition.GripDarkColorSchemePart = eColorSchemePart.ItemText;
			splitterCondition.GripLightColor = Color.White;
			splitterCondition.GripLightColorSchemePart = eColorSchemePart.BarBackground;
			splitterCondition.HotBackColor = Color.FromArgb(170, 170, 170);
			splitterCondition.HotBackColor2 = Color.Empty;
			splitterCondition.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
			splitterCondition.HotBackColorSchemePart = eColorSchemePart.ItemPressedBackground;
			splitterCondition.HotExpandFillColor = Color.FromArgb(170, 170, 170);
			splitterCondition.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
			splitterCondition.HotExpandLineColor = Color.Black;
			splitterCondition.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
			splitterCondition.HotGripDarkColor = Color.FromArgb(170, 170, 170);
			splitterCondition.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
			splitterCondition.HotGripLightColor = Color.White;
			splitterCondition.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
			splitterCondition.Location = new Point(352, 0);
			splitterCondition.Name = ExpertDialog.ResolveString(1776584752, 5, 15);
			splitterCondition.Size = new Size(6, 393);
			splitterCondition.Style = eSplitterStyle.Mozilla;
			splitterCondition.TabIndex = 2;
			splitterCondition.TabStop = false;
			// 
			// panelChart
			// 
			theSettings.Panel.CanvasColor = Color.Empty;
			theSettings.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			theSettings.Panel.DisabledBackColor = Color.Empty;
			theSettings.Panel.Dock = DockStyle.Fill;
			theSettings.Panel.Location = new Point(358, 0);
			theSettings.Panel.Name = ExpertDialog.ResolveString(1776584750, 0, 6);
			theSettings.Panel.Size = new Size(748, 393);
			theSettings.Panel.Style.Alignment = StringAlignment.Center;
			theSettings.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			theSettings.Panel.Style.Border = eBorderType.SingleLine;
			theSettings.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			theSettings.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			theSettings.Panel.Style.GradientAngle = 90;
			theSettings.Panel.TabIndex = 3;
			// 
			// GeneratorPanel
			// 
			AutoScaleDimensions = new SizeF(7f, 14f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelStatus);
			DoubleBuffered = true;
			Font = new Font(ExpertDialog.ResolveString(1776585793, 3, 13), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			Name = GeneratorData.ResolveText(737002812, typeof(ChartSelectionGridControl), typeof(TextGenerator.DelegateCache), 5);
			Size = new Size(1106, 541);
			panelStatus.ResumeLayout(false);
			ResumeLayout(false);
		}

		[System.Security.SecuritySafeCritical]
		internal static bool AssembliesDiffer<T0, T1>(T0 first, T1 second, char key1, short key2) where T0 : Assembly where T1 : Assembly
		{
			if ((key1 ^ key2) - 109 != 0)
			{
				return false;
			}
			return (Assembly)first != (Assembly)second;
		}

		[System.Security.SecuritySafeCritical]
		internal static object GetGridTag<T0>(T0 element, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
		{
			if ((key1 ^ key2) - 108 != 0)
			{
				return null;
			}
			return element.Tag;
		}

		[System.Security.SecuritySafeCritical]
		internal static DialogResult ShowFormDialog<T0>(T0 form, int key1, short key2) where T0 : Form
		{
			if ((key1 ^ key2) - 57 != 0)
			{
				return DialogResult.None;
			}
			return form.ShowDialog();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetControlSize<T0>(T0 control, Size size, char key1, short key2) where T0 : Control
		{
			if ((key1 ^ key2) - 76 == 0)
			{
				control.Size = size;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void EndComboUpdate<T0>(T0 comboBox, char key1, short key2) where T0 : ComboBox
		{
			if ((key2 ^ key1) - 56 == 0)
			{
				comboBox.EndUpdate();
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSelectedIndex<T0>(T0 list, int index, int key1, char key2) where T0 : ListControl
		{
			if ((key2 ^ key1) - 79 == 0)
			{
				list.SelectedIndex = index;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void BeginListUpdate<T0>(T0 listView, short key1, int key2) where T0 : ListView
		{
			if ((key1 ^ key2) - 75 == 0)
			{
				listView.BeginUpdate();
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static ListView.ListViewItemCollection GetListItems<T0>(T0 listView, int key1, char key2) where T0 : ListView
		{
			if ((key1 ^ key2) - 25 != 0)
			{
				return null;
			}
			return listView.Items;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetItemTag<T0, T1>(T1 item, T0 tag, short key1, char key2) where T1 : ListViewItem
		{
			if ((key1 ^ key2) - 24 == 0)
			{
				item.Tag = tag;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTableCounts<T0>(T0 table, int count, char key1, int key2) where T0 : TableLayoutPanel
		{
			switch ((key2 ^ key1) - 13)
			{
			case 0:
				table.ColumnCount = count;
				break;
			case 1:
				table.RowCount = count;
				break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetPanelColors<T0>(T0 panel, Color color, short key1, int key2) where T0 : PanelEx
		{
			switch ((key2 ^ key1) - 89)
			{
			case 0:
				panel.CanvasColor = color;
				break;
			case 1:
				panel.DisabledBackColor = color;
				break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetFormattingEnabled<T0>(T0 list, bool enabled, int key1, char key2) where T0 : ListControl
		{
			if ((key1 ^ key2) - 31 == 0)
			{
				list.FormattingEnabled = enabled;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetSelectedIndicator<T0>(T0 form, char key1, short key2) where T0 : brameDor.frmIndicatorSearch
		{
			if ((key1 ^ key2) - 63 != 0)
			{
				return null;
			}
			return (object)form.SelectedIndicator as string;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetPlannerData<T0>(T0 planner, char key1, char key2) where T0 : CtlPlanner
		{
			if ((key2 ^ key1) - 23 == 0)
			{
				planner.SetData();
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSelectedTab<T0, T1>(T0 tabControl, T1 tab, char key1, char key2) where T0 : SuperTabControl where T1 : SuperTabItem
		{
			if ((key2 ^ key1) - 116 == 0)
			{
				tabControl.SelectedTab = tab;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetChangedLineColor<T0>(T0 editor, Color color, char key1, int key2) where T0 : FastColoredTextBoxNS.FastColoredTextBox
		{
			if ((key2 ^ key1) - 47 == 0)
			{
				editor.ChangedLineColor = color;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetEditorZoom<T0>(T0 editor, int value, int key1, char key2) where T0 : FastColoredTextBoxNS.FastColoredTextBox
		{
			switch ((key2 ^ key1) - 43)
			{
			case 0:
				editor.CharHeight = value;
				break;
			case 1:
				editor.Zoom = value;
				break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetEditorColors<T0>(T0 editor, Color color, short key1, char key2) where T0 : FastColoredTextBoxNS.FastColoredTextBox
		{
			switch ((key2 ^ key1) - 90)
			{
			case 0:
				editor.DisabledColor = color;
				break;
			case 1:
				editor.IndentBackColor = color;
				break;
			case 2:
				editor.LineNumberColor = color;
				break;
			case 3:
				editor.SelectionColor = color;
				break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static ElementStyle GetTextBoxBorder<T0>(T0 textBox, int key1, char key2) where T0 : DevComponents.DotNetBar.Controls.TextBoxX
		{
			if ((key1 ^ key2) - 112 != 0)
			{
				return null;
			}
			return textBox.Border as ElementStyle;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetControlPadding<T0>(T0 control, Padding padding, char key1, short key2) where T0 : Control
		{
			if ((key1 ^ key2) - 97 == 0)
			{
				control.Padding = padding;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetItemText<T0, T1>(T0 item, T1 text, char key1, short key2) where T0 : Nevron.UI.WinForm.Controls.NLightUIItem where T1 : class
		{
			if ((key1 ^ key2) - 57 == 0)
			{
				item.Text = (string)(object)text;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsAltPressed<T0>(T0 args, int key1, int key2) where T0 : KeyEventArgs
		{
			if ((key2 ^ key1) - 95 != 0)
			{
				return true;
			}
			return args.Alt;
		}
	}
}
