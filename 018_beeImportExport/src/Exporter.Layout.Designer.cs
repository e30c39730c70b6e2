using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.VisualBasic.CompilerServices;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using beeUI;
using System.Windows.Forms;

namespace beeImportExport
{
	public partial class Exporter : DevComponents.DotNetBar.Metro.MetroForm
	{
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			NTreeListColumn column1 = new NTreeListColumn();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Exporter));
			NTreeListColumn column2 = new NTreeListColumn();
			NTreeListColumn column3 = new NTreeListColumn();
			NTreeList1 = new NTreeList();
			ImageList1 = new ImageList(components);
			TableLayoutPanel1 = new beeTableLayoutPanel();
			ButtonX1 = new ButtonX();
			ButtonX2 = new ButtonX();
			ButtonX3 = new ButtonX();
			ButtonX4 = new ButtonX();
			CheckBoxX1 = new CheckBoxX();
			ButtonX5 = new ButtonX();
			ButtonX6 = new ButtonX();
			ButtonX7 = new ButtonX();
			TextBoxX1 = new TextBoxX();
			Label1 = new Label();
			TextBoxX2 = new TextBoxX();
			LabelX1 = new LabelX();
			ButtonX8 = new ButtonX();
			SaveFileDialog1 = new SaveFileDialog();
			PanelEx1 = new PanelEx();
			TableLayoutPanel1.SuspendLayout();
			PanelEx1.SuspendLayout();
			SuspendLayout();

			column1.Editable = false;
			column1.Header.Description = resources.GetString(Importer.DecodeString(8, 74296122, ';'));
			column1.Header.SizeMode = default(TreeListHeaderSizeMode);
			column1.Header.Text = resources.GetString(Importer.DecodeString(8, 74296106, '·'));
			column1.Name = Importer.DecodeString(7, 74296085, '×');

			column2.Editable = false;
			column2.Header.Description = resources.GetString(Importer.DecodeString(0, 74296068, 'ù'));
			column2.Header.SizeMode = default(TreeListHeaderSizeMode);
			column2.Header.Text = resources.GetString(Importer.DecodeString(8, 74296315, '\u0080'));
			column2.MinWidth = 10;
			column2.Name = Importer.DecodeString(0, 74296290, 'À');
			column2.Width = 55;

			column3.Header.Description = resources.GetString(Importer.DecodeString(7, 74296302, '\u0099'));
			column3.Header.SizeMode = default(TreeListHeaderSizeMode);
			column3.Header.Text = resources.GetString(Importer.DecodeString(2, 74296282, '¢'));
			column3.Name = Importer.DecodeString(0, 74296247, '7');

			NTreeList1.Columns.AddRange(new NTreeListColumn[] { column1, column2, column3 });
			TableLayoutPanel1.SetColumnSpan(NTreeList1, 4);
			resources.ApplyResources(NTreeList1, Importer.DecodeString(7, 74296247, '9'));
			NTreeList1.ImageList = ImageList1;
			NTreeList1.Name = Importer.DecodeString(7, 74296247, 'Â');
			NTreeList1.Nodes.AddRange(new NTreeNode[] {
				(NTreeNode)resources.GetObject(Importer.DecodeString(7, 74296228, 'v')),
				(NTreeNode)resources.GetObject(Importer.DecodeString(0, 74296208, '\u008C')),
				(NTreeNode)resources.GetObject(Importer.DecodeString(6, 74296202, '\u0012'))
			});
			TableLayoutPanel1.SetRowSpan(NTreeList1, 7);

			ImageList1.ImageStream = (ImageListStreamer)resources.GetObject(Importer.DecodeString(8, 74295920, '&'));
			ImageList1.TransparentColor = Color.Transparent;
			ImageList1.Images.SetKeyName(0, Importer.DecodeString(1, 74295897, '\u0013'));
			ImageList1.Images.SetKeyName(1, Importer.DecodeString(4, 74295885, 'ä'));
			ImageList1.Images.SetKeyName(2, Importer.DecodeString(0, 74295845, 'Ü'));
			ImageList1.Images.SetKeyName(3, Importer.DecodeString(4, 74295824, 'ö'));
			ImageList1.Images.SetKeyName(4, Importer.DecodeString(7, 74295819, 'Ð'));
			ImageList1.Images.SetKeyName(5, Importer.DecodeString(2, 74296039, '°'));
			ImageList1.Images.SetKeyName(6, Importer.DecodeString(8, 74296030, '\n'));
			ImageList1.Images.SetKeyName(7, Importer.DecodeString(7, 74296005, '%'));

			resources.ApplyResources(TableLayoutPanel1, Importer.DecodeString(3, 74295976, '@'));
			TableLayoutPanel1.Controls.Add(ButtonX1, 1, 2);
			TableLayoutPanel1.Controls.Add(ButtonX2, 2, 2);
			TableLayoutPanel1.Controls.Add(ButtonX3, 4, 2);
			TableLayoutPanel1.Controls.Add(ButtonX4, 5, 2);
			TableLayoutPanel1.Controls.Add(CheckBoxX1, 5, 5);
			TableLayoutPanel1.Controls.Add(ButtonX5, 5, 7);
			TableLayoutPanel1.Controls.Add(ButtonX6, 5, 6);
			TableLayoutPanel1.Controls.Add(ButtonX7, 5, 4);
			TableLayoutPanel1.Controls.Add(TextBoxX1, 3, 2);
			TableLayoutPanel1.Controls.Add(Label1, 1, 1);
			TableLayoutPanel1.Controls.Add(NTreeList1, 1, 3);
			TableLayoutPanel1.Controls.Add(TextBoxX2, 5, 8);
			TableLayoutPanel1.Controls.Add(LabelX1, 5, 9);
			TableLayoutPanel1.Name = Importer.DecodeString(7, 74295980, 'V');

			ButtonX1.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(ButtonX1, Importer.DecodeString(4, 74295936, 'Â'));
			ButtonX1.ImageTextSpacing = 8;
			ButtonX1.Name = Importer.DecodeString(8, 74295948, '\u008B');
			ButtonX1.Style = eDotNetBarStyle.StyleManagerControlled;

			ButtonX2.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(ButtonX2, Importer.DecodeString(4, 74295674, '+'));
			ButtonX2.ImageTextSpacing = 8;
			ButtonX2.Name = Importer.DecodeString(3, 74295677, '\u0088');
			ButtonX2.Style = eDotNetBarStyle.StyleManagerControlled;

			ButtonX3.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(ButtonX3, Importer.DecodeString(5, 74295429, 'U'));
			ButtonX3.ImageTextSpacing = 8;
			ButtonX3.Name = Importer.DecodeString(1, 74295425, '\u0008');
			ButtonX3.Style = eDotNetBarStyle.StyleManagerControlled;

			ButtonX4.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(ButtonX4, Importer.DecodeString(0, 74297205, 'Ö'));
			ButtonX4.Image = (Image)resources.GetObject(Importer.DecodeString(3, 74297185, 'ó'));
			ButtonX4.ImageTextSpacing = 8;
			ButtonX4.Name = Importer.DecodeString(1, 74297204, 'ý');
			TableLayoutPanel1.SetRowSpan(ButtonX4, 2);
			ButtonX4.Style = eDotNetBarStyle.StyleManagerControlled;

			resources.ApplyResources(CheckBoxX1, Importer.DecodeString(5, 74297180, 'f'));
			CheckBoxX1.BackgroundStyle.CornerType = eCornerType.Square;
			CheckBoxX1.Name = Importer.DecodeString(1, 74297176, '\u001A');

			ButtonX5.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(ButtonX5, Importer.DecodeString(3, 74297146, 'ý'));
			ButtonX5.Image = My.Resources.Icone.LargeIcon1;
			ButtonX5.ImageFixedSize = new Size(48, 48);
			ButtonX5.ImageTextSpacing = 8;
			ButtonX5.Name = Importer.DecodeString(8, 74297137, '-');
			ButtonX5.Style = eDotNetBarStyle.StyleManagerControlled;

			ButtonX6.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(ButtonX6, Importer.DecodeString(7, 74297117, 'Ê'));
			ButtonX6.Image = My.Resources.Icone.LargeIcon2;
			ButtonX6.ImageFixedSize = new Size(48, 48);
			ButtonX6.ImageTextSpacing = 8;
			ButtonX6.Name = Importer.DecodeString(6, 74297116, 'é');
			ButtonX6.Style = eDotNetBarStyle.StyleManagerControlled;

			ButtonX7.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(ButtonX7, Importer.DecodeString(1, 74297334, 'l'));
			ButtonX7.Image = (Image)resources.GetObject(Importer.DecodeString(2, 74297301, '\u0099'));
			ButtonX7.ImageTextSpacing = 8;
			ButtonX7.Name = Importer.DecodeString(5, 74297330, '[');
			ButtonX7.Style = eDotNetBarStyle.StyleManagerControlled;

			TextBoxX1.BackColor = Color.White;
			TextBoxX1.Border.Class = Importer.DecodeString(1, 74295596, '\u0001');
			TextBoxX1.Border.CornerType = eCornerType.Square;
			TextBoxX1.DisabledBackColor = Color.White;
			resources.ApplyResources(TextBoxX1, Importer.DecodeString(3, 74295582, 'Ù'));
			TextBoxX1.ForeColor = Color.Black;
			TextBoxX1.Name = Importer.DecodeString(4, 74295577, 'ï');
			TextBoxX1.PreventEnterBeep = true;

			resources.ApplyResources(Label1, Importer.DecodeString(2, 74295807, '\u008B'));
			TableLayoutPanel1.SetColumnSpan(Label1, 5);
			Label1.Name = Importer.DecodeString(5, 74295800, '6');

			TextBoxX2.BackColor = Color.White;
			TextBoxX2.Border.Class = Importer.DecodeString(5, 74295592, '\u001F');
			TextBoxX2.Border.CornerType = eCornerType.Square;
			TextBoxX2.DisabledBackColor = Color.White;
			resources.ApplyResources(TextBoxX2, Importer.DecodeString(5, 74297268, 'Ô'));
			TextBoxX2.ForeColor = Color.Black;
			TextBoxX2.Name = Importer.DecodeString(8, 74297273, 'l');
			TextBoxX2.PreventEnterBeep = true;

			LabelX1.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(LabelX1, Importer.DecodeString(6, 74295559, 'r'));
			LabelX1.Name = Importer.DecodeString(1, 74295552, 'i');
			LabelX1.Style = eDotNetBarStyle.StyleManagerControlled;
			LabelX1.TextAlignment = StringAlignment.Center;

			ButtonX8.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(ButtonX8, Importer.DecodeString(3, 74295783, 'í'));
			ButtonX8.Name = Importer.DecodeString(5, 74295777, '_');
			ButtonX8.Style = eDotNetBarStyle.StyleManagerControlled;

			PanelEx1.CanvasColor = SystemColors.Control;
			PanelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			PanelEx1.Controls.Add(ButtonX8);
			PanelEx1.Controls.Add(TableLayoutPanel1);
			PanelEx1.DisabledBackColor = Color.Empty;
			resources.ApplyResources(PanelEx1, Importer.DecodeString(3, 74295786, '\u009C'));
			PanelEx1.Name = Importer.DecodeString(7, 74295790, '½');
			PanelEx1.Style.Alignment = StringAlignment.Center;
			PanelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			PanelEx1.Style.Border = eBorderType.SingleLine;
			PanelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			PanelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			PanelEx1.Style.GradientAngle = 90;

			AutoScaleMode = AutoScaleMode.None;
			resources.ApplyResources(this, Importer.DecodeString(1, 74295775, '¾'));
			Controls.Add(PanelEx1);
			DoubleBuffered = true;
			Name = Importer.DecodeString(7, 74297260, 'n');
			TableLayoutPanel1.ResumeLayout(false);
			TableLayoutPanel1.PerformLayout();
			PanelEx1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
