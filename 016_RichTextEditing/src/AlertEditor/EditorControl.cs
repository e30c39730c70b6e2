/*
 * Builds a rich text editing control: a tool strip of font, style, alignment, color, indent,
 * bullet and insert commands above a rich text box kept in the shared controls object. The
 * constructor fills the font family, style and size lists, then gives indent and insert menu items
 * integer tags that their click handlers read back. When the selection moves,
 * OnEditorSelectionChanged copies the selection's font and alignment onto the tool strip, holding
 * the IsDirty flag so the combo box handlers do not write those values back. Toolbar handlers
 * build a new Font or set a selection property on the rich text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AlertEditor
{
	internal sealed partial class EditorControl : UserControl
	{
		/// <summary>
		/// Disposed in Dispose when it is not null.
		/// </summary>
		private IContainer components;
		private ToolStripComboBox fontFamilyComboBox;
		private ToolStripComboBox fontStyleComboBox;
		private ToolStripButton italicButton;
		private ToolStripButton strikeoutButton;
		private ToolStripSeparator alignmentSeparator;
		private OpenFileDialog openFileDialog;
		private ToolStripButton alignLeftButton;
		private ToolStripButton alignCenterButton;
		private ToolStripButton alignRightButton;
		private ToolStripButton textColorButton;
		private ToolStripButton backColorButton;
		private ColorDialog colorDialog;
		private ToolStripSeparator colorSeparator;
		private ToolStripDropDownButton indentDropDownButton;
		private ToolStripMenuItem indent10MenuItem;
		private ToolStripButton bulletButton;
		private ToolStripDropDownButton insertDropDownButton;
		private ToolStripMenuItem insertMenuItem4;
		private ToolStripMenuItem insertMenuItem5;
		/// <summary>
		/// Holds the tool strip, several of its items and the rich text box (Dialogs) that every
		/// handler edits; its IsDirty flag guards the combo box handlers while the toolbar is being
		/// synced.
		/// </summary>
		private PlanningPanel.ToolbarControls controls;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string RichText
		{
			get
			{
				return ExpertSerializationExtensions.GetRichTextContent<RichTextBox>(controls.Dialogs, 36, 'k');
			}
			set
			{
				ConditionTreeForm.SetRichText<string, RichTextBox>(controls.Dialogs, value, 'ʋ', 707);
			}
		}

		/// <summary>
		/// Reads and writes the rich text box's Text, so setting it replaces the whole content with
		/// plain text.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DisplayName
		{
			get
			{
				return controls.Dialogs.Text;
			}
			set
			{
				controls.Dialogs.Text = value;
			}
		}

		/// <summary>
		/// Maps to the rich text box's ZoomFactor rather than a point size, so 1.0 means no zoom.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public float FontSize
		{
			get
			{
				return controls.Dialogs.ZoomFactor;
			}
			set
			{
				controls.Dialogs.ZoomFactor = value;
			}
		}

		/// <summary>
		/// Runs once, before the first instance is constructed.
		/// </summary>
		static EditorControl()
		{
			ConditionTreeForm.HookResourceResolve();
		}

		public EditorControl()
		{
			// Must be created before InitializeComponent, which assigns the tool strip items and
			// the rich text box into this object's fields.
			controls = new PlanningPanel.ToolbarControls();
			InitializeComponent();

			fontFamilyComboBox.BeginUpdate();
			fontFamilyComboBox.Items.Clear();
			FontFamily[] families = new InstalledFontCollection().Families;

			for (int i = 0; i < families.Length; i++)
			{
				FontFamily family = families[i];
				// Each entry pairs the family name for display with the FontFamily itself, which
				// the selection and family-change handlers read back from Value.
				fontFamilyComboBox.Items.Add(new beeUI.ComboItem(family.Name, family));
			}

			fontFamilyComboBox.EndUpdate();
			fontStyleComboBox.BeginUpdate();

			fontStyleComboBox.Items.Clear();
			// The order Regular, Bold, Italic, Bold|Italic must match the indexes 0 to 3 chosen in
			// OnEditorSelectionChanged.
			fontStyleComboBox.Items.Add(FontStyle.Regular);
			fontStyleComboBox.Items.Add(FontStyle.Bold);
			fontStyleComboBox.Items.Add(FontStyle.Italic);
			fontStyleComboBox.Items.Add(FontStyle.Bold | FontStyle.Italic);
			fontStyleComboBox.EndUpdate();

			controls.PlanComboBox.BeginUpdate();
			controls.PlanComboBox.Items.Clear();
			// Sizes are added as boxed floats, so OnFontSizeChanged's float check and IndexOf on a
			// font size both rely on this type.
			controls.PlanComboBox.Items.Add(8f);
			controls.PlanComboBox.Items.Add(9f);
			controls.PlanComboBox.Items.Add(10f);
			controls.PlanComboBox.Items.Add(11f);
			controls.PlanComboBox.Items.Add(12f);
			controls.PlanComboBox.Items.Add(14f);
			controls.PlanComboBox.Items.Add(16f);
			controls.PlanComboBox.Items.Add(18f);
			controls.PlanComboBox.Items.Add(20f);
			controls.PlanComboBox.Items.Add(22f);
			controls.PlanComboBox.Items.Add(24f);
			controls.PlanComboBox.Items.Add(26f);
			controls.PlanComboBox.Items.Add(28f);
			controls.PlanComboBox.Items.Add(36f);
			controls.PlanComboBox.Items.Add(48f);
			controls.PlanComboBox.Items.Add(72f);
			controls.PlanComboBox.EndUpdate();

			// These tags become the indent in pixels for OnIndentClick: 0, 5, 10, 15 and 20.
			controls.FileMenuItem.Tag = 0;
			controls.ViewMenuItem.Tag = 5;
			indent10MenuItem.Tag = 10;
			controls.ToolsMenuItem.Tag = 15;
			controls.HelpMenuItem.Tag = 20;

			// These tags, 1 to 5, are the index that OnInsertItemClick combines into the inserted
			// RTF.
			controls.ExportMenuItem.Tag = 1;
			controls.PrintMenuItem.Tag = 2;
			controls.CloseMenuItem.Tag = 3;
			insertMenuItem4.Tag = 4;
			insertMenuItem5.Tag = 5;
		}

		/// <summary>
		/// Check the current font properties
		/// </summary>
		/// <param name="sender">class object</param>
		/// <param name="e">event arguments class object</param>
		private void OnEditorSelectionChanged(object sender, EventArgs e)
		{
			// The rich text box returns null here when the selection mixes fonts, and then the
			// toolbar is left as it was.
			Font font = controls.Dialogs.SelectionFont;
			if (font == null)
			{
				return;
			}

			// While this flag is set, the family, style and size handlers return at once, so
			// selecting list entries below does not reapply a font to the text.
			controls.IsDirty = true;

			try
			{
				foreach (object item in fontFamilyComboBox.Items)
				{
					beeUI.ComboItem comboItem = item as beeUI.ComboItem;
					if (comboItem == null || comboItem.Value == null)
					{
						continue;
					}

					FontFamily family = comboItem.Value as FontFamily;
					if (family == null)
					{
						continue;
					}

					if (family.Name == font.FontFamily.Name)
					{
						fontFamilyComboBox.SelectedItem = comboItem;
						break;
					}
				}

				// Only bold and italic choose the list index; for example Bold|Underline gives
				// index 1, while the underline button is checked separately below.
				int styleIndex = 0;

				if ((font.Style & FontStyle.Bold) != 0 && (font.Style & FontStyle.Italic) != 0)
				{
					styleIndex = 3;
				}
				else if ((font.Style & FontStyle.Bold) != 0)
				{
					styleIndex = 1;
				}
				else if ((font.Style & FontStyle.Italic) != 0)
				{
					styleIndex = 2;
				}

				fontStyleComboBox.SelectedIndex = styleIndex;

				controls.NewButton.Checked = (font.Style & FontStyle.Bold) != 0;
				italicButton.Checked = (font.Style & FontStyle.Italic) != 0;
				controls.DeleteButton.Checked = (font.Style & FontStyle.Underline) != 0;
				strikeoutButton.Checked = (font.Style & FontStyle.Strikeout) != 0;
				alignLeftButton.Checked = controls.Dialogs.SelectionAlignment == HorizontalAlignment.Left;
				alignCenterButton.Checked = controls.Dialogs.SelectionAlignment == HorizontalAlignment.Center;
				alignRightButton.Checked = controls.Dialogs.SelectionAlignment == HorizontalAlignment.Right;

				// IndexOf compares the boxed float exactly, so a size not in the list, such as
				// 10.5, leaves the size box's selection unchanged.
				int sizeIndex = controls.PlanComboBox.Items.IndexOf(font.Size);

				if (sizeIndex >= 0)
				{
					controls.PlanComboBox.SelectedIndex = sizeIndex;
				}
			}
			finally
			{
				// Cleared in finally so an exception above cannot leave the combo handlers
				// disabled.
				controls.IsDirty = false;
			}
		}

		private void OnFontFamilyChanged(object sender, EventArgs e)
		{
			if (controls.IsDirty)
			{
				return;
			}

			if (fontFamilyComboBox.SelectedItem == null)
			{
				return;
			}

			beeUI.ComboItem item = fontFamilyComboBox.SelectedItem as beeUI.ComboItem;
			if (item == null)
			{
				return;
			}

			FontFamily family = item.Value as FontFamily;
			if (family == null)
			{
				return;
			}

			Font font = controls.Dialogs.SelectionFont;
			if (font == null)
			{
				return;
			}

			// Keeps the current size and style and swaps only the family.
			controls.Dialogs.SelectionFont = new Font(family, font.Size, font.Style);
		}

		private void OnFontStyleChanged(object sender, EventArgs e)
		{
			if (controls.IsDirty)
			{
				return;
			}

			if (fontStyleComboBox.SelectedItem == null)
			{
				return;
			}

			object selected = fontStyleComboBox.SelectedItem;
			if (!(selected is FontStyle))
			{
				return;
			}

			FontStyle style = (FontStyle)selected;
			Font font = controls.Dialogs.SelectionFont;
			if (font == null)
			{
				return;
			}

			// The new style replaces the whole style, and no list entry carries Underline or
			// Strikeout, so picking one removes both from the selection and the lines below
			// uncheck their buttons.
			controls.Dialogs.SelectionFont = new Font(font.FontFamily, font.Size, style);

			controls.NewButton.Checked = (style & FontStyle.Bold) != 0;
			italicButton.Checked = (style & FontStyle.Italic) != 0;
			controls.DeleteButton.Checked = (style & FontStyle.Underline) != 0;
			strikeoutButton.Checked = (style & FontStyle.Strikeout) != 0;
		}

		private void OnFontSizeChanged(object sender, EventArgs e)
		{
			if (controls.IsDirty)
			{
				return;
			}

			if (controls.PlanComboBox.SelectedItem == null)
			{
				return;
			}

			object selected = controls.PlanComboBox.SelectedItem;
			if (!(selected is float))
			{
				return;
			}

			float size = (float)selected;
			Font font = controls.Dialogs.SelectionFont;
			if (font == null)
			{
				return;
			}

			controls.Dialogs.SelectionFont = new Font(font.FontFamily, size, font.Style);
		}

		private void OnOpenClick(object sender, EventArgs e)
		{
			openFileDialog.DefaultExt = ChartSelectionGrid.DecodeString(1960196163, null, 1, 7);
			openFileDialog.Filter = ConditionTabsControl.DecodeString(8, 1139955122, 9L);
			openFileDialog.FileName = string.Empty;
			openFileDialog.Title = ConditionTabsControl.DecodeString(2, 1139955073, 4L);

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Loads the chosen file as RTF, replacing the whole document.
				controls.Dialogs.LoadFile(openFileDialog.FileName, RichTextBoxStreamType.RichText);
			}
		}

		private void OnBoldClick(object sender, EventArgs e)
		{
			// The button is toggled first and its new state decides the style, so the button flips
			// even when the mixed-font selection has no single font to change; the italic,
			// underline and strikeout handlers work the same way.
			controls.NewButton.Checked = !controls.NewButton.Checked;

			Font font = controls.Dialogs.SelectionFont;
			if (font == null)
			{
				return;
			}

			FontStyle style;

			if (controls.NewButton.Checked)
			{
				style = font.Style | FontStyle.Bold;
			}
			else
			{
				// Clears only the bold bit; for example Bold|Italic becomes Italic.
				style = font.Style & ~FontStyle.Bold;
			}

			controls.Dialogs.SelectionFont = new Font(font.FontFamily, font.Size, style);
		}

		private void OnItalicClick(object sender, EventArgs e)
		{
			italicButton.Checked = !italicButton.Checked;

			Font font = controls.Dialogs.SelectionFont;
			if (font == null)
			{
				return;
			}

			FontStyle style;

			if (italicButton.Checked)
			{
				style = font.Style | FontStyle.Italic;
			}
			else
			{
				style = font.Style & ~FontStyle.Italic;
			}

			controls.Dialogs.SelectionFont = new Font(font.FontFamily, font.Size, style);
		}

		private void OnUnderlineClick(object sender, EventArgs e)
		{
			controls.DeleteButton.Checked = !controls.DeleteButton.Checked;

			Font font = controls.Dialogs.SelectionFont;
			if (font == null)
			{
				return;
			}

			FontStyle style;

			if (controls.DeleteButton.Checked)
			{
				style = font.Style | FontStyle.Underline;
			}
			else
			{
				style = font.Style & ~FontStyle.Underline;
			}

			controls.Dialogs.SelectionFont = new Font(font.FontFamily, font.Size, style);
		}

		private void OnStrikeoutClick(object sender, EventArgs e)
		{
			strikeoutButton.Checked = !strikeoutButton.Checked;

			Font font = controls.Dialogs.SelectionFont;
			if (font == null)
			{
				return;
			}

			FontStyle style;

			if (strikeoutButton.Checked)
			{
				style = font.Style | FontStyle.Strikeout;
			}
			else
			{
				style = font.Style & ~FontStyle.Strikeout;
			}

			controls.Dialogs.SelectionFont = new Font(font.FontFamily, font.Size, style);
		}

		private void OnAlignLeftClick(object sender, EventArgs e)
		{
			// The three alignment buttons are set so exactly one is checked, matching the
			// alignment applied.
			alignLeftButton.Checked = true;
			alignCenterButton.Checked = false;
			alignRightButton.Checked = false;
			controls.Dialogs.SelectionAlignment = HorizontalAlignment.Left;
		}

		private void OnAlignCenterClick(object sender, EventArgs e)
		{
			alignLeftButton.Checked = false;
			alignCenterButton.Checked = true;
			alignRightButton.Checked = false;
			controls.Dialogs.SelectionAlignment = HorizontalAlignment.Center;
		}

		private void OnAlignRightClick(object sender, EventArgs e)
		{
			alignLeftButton.Checked = false;
			alignCenterButton.Checked = false;
			alignRightButton.Checked = true;
			controls.Dialogs.SelectionAlignment = HorizontalAlignment.Right;
		}

		private void OnIndentClick(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;

			if (item == null)
			{
				return;
			}

			if (item.Tag == null)
			{
				return;
			}

			int indent = -1;

			try
			{
				// A tag that is not a boxed int makes the cast throw, which is caught and turned
				// into -1 so the click does nothing.
				indent = (int)item.Tag;
			}
			catch
			{
				indent = -1;
			}

			if (indent < 0)
			{
				return;
			}

			controls.Dialogs.SelectionIndent = indent;
		}

		private void OnBulletClick(object sender, EventArgs e)
		{
			bulletButton.Checked = !bulletButton.Checked;
			// Sets the bullet indent to 10 pixels on every click before turning bullets on or off.
			controls.Dialogs.BulletIndent = 10;
			controls.Dialogs.SelectionBullet = bulletButton.Checked;
		}

		private void OnTextColorClick(object sender, EventArgs e)
		{
			// The dialog opens on the selection's current color, and a cancel leaves the text
			// unchanged.
			colorDialog.Color = controls.Dialogs.SelectionColor;

			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				controls.Dialogs.SelectionColor = colorDialog.Color;
			}
		}

		private void OnBackColorClick(object sender, EventArgs e)
		{
			colorDialog.Color = controls.Dialogs.SelectionBackColor;

			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				controls.Dialogs.SelectionBackColor = colorDialog.Color;
			}
		}

		private void OnInsertImageClick(object sender, EventArgs e)
		{
			openFileDialog.DefaultExt = ChartSelectionGrid.DecodeString(1960196169, null, 12, 3);
			openFileDialog.Filter = ConditionTabsControl.DecodeString(2, 1139955174, 10L);
			openFileDialog.FileName = string.Empty;
			openFileDialog.Title = ConditionTabsControl.DecodeString(6, 1139954748, 12L);

			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			if (!File.Exists(openFileDialog.FileName))
			{
				return;
			}

			// The result is cast with as, so anything that is not an Image becomes null.
			Image image = ChartSelectionGrid.LoadImage<string>(openFileDialog.FileName, '\u008E', 185) as Image;

			try
			{
				// Taken before the clipboard is overwritten, so the user's clipboard contents can
				// be put back after the paste.
				ClipboardSnapshot snapshot = new ClipboardSnapshot();

				try
				{
					Clipboard.SetDataObject(image);

					// The image is pasted through the Bitmap format only if the rich text box
					// accepts it; otherwise nothing is inserted.
					DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);

					if (controls.Dialogs.CanPaste(format))
					{
						controls.Dialogs.Paste(format);
					}

					Clipboard.Clear();
				}
				finally
				{
					// Runs even when the paste throws, so the saved clipboard data is always
					// offered back.
					snapshot.RestoreFormats();
				}
			}
			catch
			{
			}
			finally
			{
				if (image != null)
				{
					// The image is disposed after the paste, when the rich text box no longer
					// needs it; any exception above is swallowed by the empty catch.
					image.Dispose();
				}
			}
		}

		private void OnInsertTableClick(object sender, EventArgs e)
		{
			RichTextEditing.CountInputForm dialog = new RichTextEditing.CountInputForm();

			try
			{
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				// The width 9025 is split across the column count; for example 3 columns pass
				// 3008.33 into RoundValue, and each cell boundary is then a multiple of the
				// result.
				int cellWidth = (int)ExpertSerializationExtensions.RoundValue(9025d / dialog.Columns, 148, 225);
				StringBuilder rtf = new StringBuilder();

				rtf.Append(ChartSelectionGrid.DecodeString(1960196179, null, 4, 3));

				// One row is appended for each of Rows, and each row gets one cell boundary for
				// each of Columns. A value of 0 or less for either count gives a table with no
				// rows or no cells.
				for (int row = 0; row < dialog.Rows; row++)
				{
					rtf.Append(ConditionTabsControl.DecodeString(0, 1139954696, 7L));

					for (int column = 0; column < dialog.Columns; column++)
					{
						// Boundaries are cumulative from the left edge: with a width of 3008,
						// columns 0, 1 and 2 get 3008, 6016 and 9024.
						int position = (column + 1) * cellWidth;

						rtf.Append(PlanningPanel.CombinePath<string, string>(ConditionTabsControl.DecodeString(4, 1139954693, 13L), position.ToString(), 901, 970));
					}

					rtf.Append(ChartSelectionGrid.DecodeString(1960196188, null, 15, 7));
				}

				rtf.Append(ConditionTabsControl.DecodeString(3, 1139954709, 5L))
					.Append(ConditionTabsControl.DecodeString(4, 1139954794, 15L));

				// Assigning SelectedRtf replaces the current selection with the generated table,
				// or inserts it at the caret when nothing is selected.
				controls.Dialogs.SelectedRtf = rtf.ToString();
			}
			finally
			{
				dialog.Dispose();
			}
		}

		private void OnInsertItemClick(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if (item == null)
			{
				return;
			}

			if (item.Tag == null)
			{
				return;
			}

			int index = -1;

			try
			{
				// Tags that are not boxed ints are caught and mapped to -1, which ends the
				// handler.
				index = (int)item.Tag;
			}
			catch
			{
				index = -1;
			}

			if (index < 0)
			{
				return;
			}

			object rtf = PlanningPanel.CombinePath<string, string>(ChartSelectionGrid.DecodeString(1960196201, null, 5, 6), index.ToString(), 138, 197);
			// The built RTF replaces the current selection.
			controls.Dialogs.SelectedRtf = rtf as string;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Always called, so the base control releases its own resources whether or not
			// disposing is true.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates every tool strip item, the rich text box and both dialogs, adds the items to the
		/// strip in display order, and attaches each handler; layout is suspended throughout and
		/// resumed once at the end. The editor is added to Controls before the tool strip, so the
		/// strip docks first along the top and the Fill-docked editor takes the rest. Setting a
		/// property in the constructor after this call overrides the value set here.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EditorControl));

			controls.MainToolStrip = new ToolStrip();
			controls.OpenButton = new ToolStripButton();
			controls.FirstSeparator = new ToolStripSeparator();
			fontFamilyComboBox = new ToolStripComboBox();
			fontStyleComboBox = new ToolStripComboBox();
			controls.PlanComboBox = new ToolStripComboBox();
			controls.SecondSeparator = new ToolStripSeparator();
			controls.NewButton = new ToolStripButton();
			italicButton = new ToolStripButton();
			controls.DeleteButton = new ToolStripButton();
			strikeoutButton = new ToolStripButton();
			alignmentSeparator = new ToolStripSeparator();
			alignLeftButton = new ToolStripButton();
			alignCenterButton = new ToolStripButton();
			alignRightButton = new ToolStripButton();
			controls.ThirdSeparator = new ToolStripSeparator();
			textColorButton = new ToolStripButton();
			backColorButton = new ToolStripButton();
			colorSeparator = new ToolStripSeparator();
			indentDropDownButton = new ToolStripDropDownButton();
			controls.FileMenuItem = new ToolStripMenuItem();
			controls.ViewMenuItem = new ToolStripMenuItem();
			indent10MenuItem = new ToolStripMenuItem();
			controls.ToolsMenuItem = new ToolStripMenuItem();
			controls.HelpMenuItem = new ToolStripMenuItem();
			bulletButton = new ToolStripButton();
			controls.FourthSeparator = new ToolStripSeparator();
			controls.RunButton = new ToolStripButton();
			controls.ExportButton = new ToolStripButton();
			insertDropDownButton = new ToolStripDropDownButton();
			controls.ExportMenuItem = new ToolStripMenuItem();
			controls.PrintMenuItem = new ToolStripMenuItem();
			controls.CloseMenuItem = new ToolStripMenuItem();
			insertMenuItem4 = new ToolStripMenuItem();
			insertMenuItem5 = new ToolStripMenuItem();
			controls.Dialogs = new RichTextBoxHost();
			openFileDialog = new OpenFileDialog();
			colorDialog = new ColorDialog();
			controls.MainToolStrip.SuspendLayout();
			SuspendLayout();

			controls.MainToolStrip.Items.AddRange(new ToolStripItem[]
			{
				controls.OpenButton,
				controls.FirstSeparator,
				fontFamilyComboBox,
				fontStyleComboBox,
				controls.PlanComboBox,
				controls.SecondSeparator,
				controls.NewButton,
				italicButton,
				controls.DeleteButton,
				strikeoutButton,
				alignmentSeparator,
				alignLeftButton,
				alignCenterButton,
				alignRightButton,
				controls.ThirdSeparator,
				textColorButton,
				backColorButton,
				colorSeparator,
				indentDropDownButton,
				bulletButton,
				controls.FourthSeparator,
				controls.RunButton,
				controls.ExportButton,
				insertDropDownButton
			});
			controls.MainToolStrip.Location = new Point(0, 0);
			controls.MainToolStrip.Name = ChartSelectionGrid.DecodeString(1960196485, null, 9, 5);
			controls.MainToolStrip.Size = new Size(1062, 25);
			controls.MainToolStrip.TabIndex = 0;
			controls.MainToolStrip.Text = ConditionTabsControl.DecodeString(5, 1139954799, 7L);

			controls.OpenButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			controls.OpenButton.Image = (Image)resources.GetObject(ConditionTabsControl.DecodeString(8, 1139954807, 14L));
			controls.OpenButton.ImageTransparentColor = Color.Magenta;
			controls.OpenButton.Name = ConditionTabsControl.DecodeString(5, 1139954800, 3L);
			controls.OpenButton.Size = new Size(23, 22);
			controls.OpenButton.Text = ConditionTabsControl.DecodeString(8, 1139954755, 7L);
			AttachClickHandler<ToolStripItem, EventHandler>(controls.OpenButton, new EventHandler(OnOpenClick), 'R', 'y');

			controls.FirstSeparator.Name = ConditionTabsControl.DecodeString(6, 1139954756, 4L);
			controls.FirstSeparator.Size = new Size(6, 25);

			fontFamilyComboBox.Font = new Font(ChartSelectionGrid.DecodeString(1960196154, null, 1, 7), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			fontFamilyComboBox.Name = ConditionTabsControl.DecodeString(4, 1139954856, 11L);
			fontFamilyComboBox.Size = new Size(200, 25);
			AttachComboHandler<ToolStripComboBox, EventHandler>(fontFamilyComboBox, new EventHandler(OnFontFamilyChanged), '̇', 849);

			fontStyleComboBox.Font = new Font(ChartSelectionGrid.DecodeString(1960196149, null, 5, 8), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			fontStyleComboBox.Name = ChartSelectionGrid.DecodeString(1960196486, null, 5, 2);
			fontStyleComboBox.Size = new Size(100, 25);
			AttachComboHandler<ToolStripComboBox, EventHandler>(fontStyleComboBox, new EventHandler(OnFontStyleChanged), '\u000B', 93);

			controls.PlanComboBox.Font = new Font(ChartSelectionGrid.DecodeString(1960196155, null, 9, 6), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			controls.PlanComboBox.Name = ConditionTabsControl.DecodeString(2, 1139954878, 11L);
			controls.PlanComboBox.Size = new Size(75, 25);
			AttachComboHandler<ToolStripComboBox, EventHandler>(controls.PlanComboBox, new EventHandler(OnFontSizeChanged), 'ʍ', 731);

			controls.SecondSeparator.Name = ChartSelectionGrid.DecodeString(1960196509, null, 0, 8);
			controls.SecondSeparator.Size = new Size(6, 25);

			controls.NewButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			controls.NewButton.Image = (Image)resources.GetObject(ConditionTabsControl.DecodeString(0, 1139954830, 11L));
			controls.NewButton.ImageTransparentColor = Color.Magenta;
			controls.NewButton.Name = ConditionTabsControl.DecodeString(2, 1139954823, 9L);
			controls.NewButton.Size = new Size(23, 22);
			controls.NewButton.Text = ConditionTabsControl.DecodeString(5, 1139954846, 15L);
			AttachClickHandler<ToolStripItem, EventHandler>(controls.NewButton, new EventHandler(OnBoldClick), '˗', '˼');

			italicButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			italicButton.Image = (Image)resources.GetObject(ChartSelectionGrid.DecodeString(1960196524, null, 15, 7));
			italicButton.ImageTransparentColor = Color.Magenta;
			italicButton.Name = ChartSelectionGrid.DecodeString(1960196529, null, 12, 5);
			italicButton.Size = new Size(23, 22);
			italicButton.Text = ChartSelectionGrid.DecodeString(1960196545, null, 12, 1);
			AttachClickHandler<ToolStripItem, EventHandler>(italicButton, new EventHandler(OnItalicClick), 'Ȁ', 'ȫ');

			controls.DeleteButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			controls.DeleteButton.Image = (Image)resources.GetObject(ConditionTabsControl.DecodeString(6, 1139954836, 12L));
			controls.DeleteButton.ImageTransparentColor = Color.Magenta;
			controls.DeleteButton.Name = ConditionTabsControl.DecodeString(1, 1139954920, 3L);
			controls.DeleteButton.Size = new Size(23, 22);
			controls.DeleteButton.Text = ConditionTabsControl.DecodeString(3, 1139954939, 9L);
			AttachClickHandler<ToolStripItem, EventHandler>(controls.DeleteButton, new EventHandler(OnUnderlineClick), 'ŷ', 'Ŝ');

			strikeoutButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			strikeoutButton.Image = (Image)resources.GetObject(ChartSelectionGrid.DecodeString(1960196556, null, 3, 7));
			strikeoutButton.ImageTransparentColor = Color.Magenta;
			strikeoutButton.Name = ChartSelectionGrid.DecodeString(1960196572, null, 13, 8);
			strikeoutButton.Size = new Size(23, 22);
			strikeoutButton.Text = ChartSelectionGrid.DecodeString(1960196577, null, 10, 4);
			AttachClickHandler<ToolStripItem, EventHandler>(strikeoutButton, new EventHandler(OnStrikeoutClick), 'ʝ', 'ʶ');

			alignmentSeparator.Name = ChartSelectionGrid.DecodeString(1960196594, null, 2, 3);
			alignmentSeparator.Size = new Size(6, 25);

			alignLeftButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			alignLeftButton.Image = (Image)resources.GetObject(ConditionTabsControl.DecodeString(5, 1139954889, 6L));
			alignLeftButton.ImageTransparentColor = Color.Magenta;
			alignLeftButton.Name = ConditionTabsControl.DecodeString(5, 1139954886, 0L);
			alignLeftButton.Size = new Size(23, 22);
			alignLeftButton.Text = ConditionTabsControl.DecodeString(3, 1139954897, 15L);
			AttachClickHandler<ToolStripItem, EventHandler>(alignLeftButton, new EventHandler(OnAlignLeftClick), 'ʤ', 'ʏ');

			alignCenterButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			alignCenterButton.Image = (Image)resources.GetObject(ChartSelectionGrid.DecodeString(1960196354, null, 14, 5));
			alignCenterButton.ImageTransparentColor = Color.Magenta;
			alignCenterButton.Name = ChartSelectionGrid.DecodeString(1960196376, null, 13, 8);
			alignCenterButton.Size = new Size(23, 22);
			alignCenterButton.Text = ChartSelectionGrid.DecodeString(1960196395, null, 5, 8);
			AttachClickHandler<ToolStripItem, EventHandler>(alignCenterButton, new EventHandler(OnAlignCenterClick), '̩', '̂');

			alignRightButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			alignRightButton.Image = (Image)resources.GetObject(ConditionTabsControl.DecodeString(7, 1139955498, 12L));
			alignRightButton.ImageTransparentColor = Color.Magenta;
			alignRightButton.Name = ConditionTabsControl.DecodeString(3, 1139955491, 14L);
			alignRightButton.Size = new Size(23, 22);
			alignRightButton.Text = ConditionTabsControl.DecodeString(3, 1139955507, 10L);
			AttachClickHandler<ToolStripItem, EventHandler>(alignRightButton, new EventHandler(OnAlignRightClick), 'ǵ', 'Ǟ');

			controls.ThirdSeparator.Name = ConditionTabsControl.DecodeString(5, 1139955469, 2L);
			controls.ThirdSeparator.Size = new Size(6, 25);

			textColorButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			textColorButton.Image = (Image)resources.GetObject(ChartSelectionGrid.DecodeString(1960196399, null, 8, 5));
			textColorButton.ImageTransparentColor = Color.Magenta;
			textColorButton.Name = ChartSelectionGrid.DecodeString(1960196406, null, 7, 1);
			textColorButton.Size = new Size(23, 22);
			textColorButton.Text = ChartSelectionGrid.DecodeString(1960196422, null, 10, 2);
			AttachClickHandler<ToolStripItem, EventHandler>(textColorButton, new EventHandler(OnTextColorClick), '˛', '˰');

			backColorButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			backColorButton.Image = (Image)resources.GetObject(ConditionTabsControl.DecodeString(8, 1139955482, 10L));
			backColorButton.ImageTransparentColor = Color.Magenta;
			backColorButton.Name = ConditionTabsControl.DecodeString(0, 1139955561, 3L);
			backColorButton.Size = new Size(23, 22);
			backColorButton.Text = ConditionTabsControl.DecodeString(1, 1139955571, 10L);
			AttachClickHandler<ToolStripItem, EventHandler>(backColorButton, new EventHandler(OnBackColorClick), 'ȏ', 'Ȥ');

			colorSeparator.Name = ConditionTabsControl.DecodeString(1, 1139955520, 7L);
			colorSeparator.Size = new Size(6, 25);

			indentDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			indentDropDownButton.DropDownItems.AddRange(new ToolStripItem[]
			{
				controls.FileMenuItem,
				controls.ViewMenuItem,
				indent10MenuItem,
				controls.ToolsMenuItem,
				controls.HelpMenuItem
			});
			indentDropDownButton.Image = (Image)resources.GetObject(ConditionTabsControl.DecodeString(2, 1139955625, 8L));
			indentDropDownButton.ImageTransparentColor = Color.Magenta;
			indentDropDownButton.Name = ConditionTabsControl.DecodeString(2, 1139955644, 9L);
			indentDropDownButton.Size = new Size(29, 22);
			indentDropDownButton.Text = ConditionTabsControl.DecodeString(4, 1139955638, 2L);

			controls.FileMenuItem.Name = ChartSelectionGrid.DecodeString(1960196434, null, 12, 1);
			controls.FileMenuItem.Size = new Size(103, 22);
			controls.FileMenuItem.Text = ChartSelectionGrid.DecodeString(1960196452, null, 5, 7);
			AttachClickHandler<ToolStripItem, EventHandler>(controls.FileMenuItem, new EventHandler(OnIndentClick), 'Ǚ', 'ǲ');

			controls.ViewMenuItem.Name = ChartSelectionGrid.DecodeString(1960196458, null, 0, 2);
			controls.ViewMenuItem.Size = new Size(103, 22);
			controls.ViewMenuItem.Text = ChartSelectionGrid.DecodeString(1960196465, null, 0, 6);
			AttachClickHandler<ToolStripItem, EventHandler>(controls.ViewMenuItem, new EventHandler(OnIndentClick), 'Ϙ', 'ϳ');

			indent10MenuItem.Name = ChartSelectionGrid.DecodeString(1960196475, null, 1, 7);
			indent10MenuItem.Size = new Size(103, 22);
			indent10MenuItem.Text = ChartSelectionGrid.DecodeString(1960196745, null, 14, 3);
			AttachClickHandler<ToolStripItem, EventHandler>(indent10MenuItem, new EventHandler(OnIndentClick), 'ǡ', 'Ǌ');

			controls.ToolsMenuItem.Name = ChartSelectionGrid.DecodeString(1960196754, null, 3, 0);
			controls.ToolsMenuItem.Size = new Size(103, 22);
			controls.ToolsMenuItem.Text = ChartSelectionGrid.DecodeString(1960196772, null, 1, 4);
			AttachClickHandler<ToolStripItem, EventHandler>(controls.ToolsMenuItem, new EventHandler(OnIndentClick), '̗', '̼');

			controls.HelpMenuItem.Name = ChartSelectionGrid.DecodeString(1960196778, null, 2, 2);
			controls.HelpMenuItem.Size = new Size(103, 22);
			controls.HelpMenuItem.Text = ChartSelectionGrid.DecodeString(1960196785, null, 10, 7);
			AttachClickHandler<ToolStripItem, EventHandler>(controls.HelpMenuItem, new EventHandler(OnIndentClick), 'Ś', 'ű');

			bulletButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			bulletButton.Image = (Image)resources.GetObject(ConditionTabsControl.DecodeString(0, 1139955595, 14L));
			bulletButton.ImageTransparentColor = Color.Magenta;
			bulletButton.Name = ConditionTabsControl.DecodeString(7, 1139955609, 11L);
			bulletButton.Size = new Size(23, 22);
			bulletButton.Text = ConditionTabsControl.DecodeString(5, 1139955606, 4L);
			AttachClickHandler<ToolStripItem, EventHandler>(bulletButton, new EventHandler(OnBulletClick), 'υ', 'Ϯ');

			controls.FourthSeparator.Name = ConditionTabsControl.DecodeString(1, 1139955688, 5L);
			controls.FourthSeparator.Size = new Size(6, 25);

			controls.RunButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			controls.RunButton.Image = (Image)resources.GetObject(ChartSelectionGrid.DecodeString(1960196794, null, 13, 4));
			controls.RunButton.ImageTransparentColor = Color.Magenta;
			controls.RunButton.Name = ChartSelectionGrid.DecodeString(1960196814, null, 13, 5);
			controls.RunButton.Size = new Size(23, 22);
			controls.RunButton.Text = ChartSelectionGrid.DecodeString(1960196827, null, 6, 1);
			controls.RunButton.Click += new EventHandler(OnInsertImageClick);

			controls.ExportButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			controls.ExportButton.Image = (Image)resources.GetObject(ConditionTabsControl.DecodeString(8, 1139955707, 14L));
			controls.ExportButton.ImageTransparentColor = Color.Magenta;
			controls.ExportButton.Name = ConditionTabsControl.DecodeString(6, 1139955648, 12L);
			controls.ExportButton.Size = new Size(23, 22);
			controls.ExportButton.Text = ConditionTabsControl.DecodeString(1, 1139955676, 3L);
			controls.ExportButton.Click += new EventHandler(OnInsertTableClick);

			insertDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			insertDropDownButton.Image = (Image)resources.GetObject(ChartSelectionGrid.DecodeString(1960196846, null, 14, 8));
			insertDropDownButton.ImageTransparentColor = Color.Magenta;
			insertDropDownButton.Name = ChartSelectionGrid.DecodeString(1960196852, null, 15, 7);
			insertDropDownButton.Size = new Size(29, 22);
			insertDropDownButton.Text = ChartSelectionGrid.DecodeString(1960196613, null, 5, 7);
			insertDropDownButton.Visible = false;

			controls.ExportMenuItem.Name = ChartSelectionGrid.DecodeString(1960196631, null, 15, 4);
			controls.ExportMenuItem.Size = new Size(152, 22);
			controls.ExportMenuItem.Text = ChartSelectionGrid.DecodeString(1960196650, null, 3, 8);
			controls.ExportMenuItem.Click += new EventHandler(OnInsertItemClick);

			controls.PrintMenuItem.Name = ChartSelectionGrid.DecodeString(1960196653, null, 2, 2);
			controls.PrintMenuItem.Size = new Size(152, 22);
			controls.PrintMenuItem.Text = ChartSelectionGrid.DecodeString(1960196678, null, 12, 7);
			controls.PrintMenuItem.Click += new EventHandler(OnInsertItemClick);

			controls.CloseMenuItem.Name = ChartSelectionGrid.DecodeString(1960196684, null, 4, 1);
			controls.CloseMenuItem.Size = new Size(152, 22);
			controls.CloseMenuItem.Text = ChartSelectionGrid.DecodeString(1960196695, null, 2, 8);
			controls.CloseMenuItem.Click += new EventHandler(OnInsertItemClick);

			insertMenuItem4.Name = ChartSelectionGrid.DecodeString(1960196717, null, 15, 6);
			insertMenuItem4.Size = new Size(152, 22);
			insertMenuItem4.Text = ChartSelectionGrid.DecodeString(1960196730, null, 5, 7);
			insertMenuItem4.Click += new EventHandler(OnInsertItemClick);

			insertMenuItem5.Name = ChartSelectionGrid.DecodeString(1960197004, null, 15, 5);
			insertMenuItem5.Size = new Size(152, 22);
			insertMenuItem5.Text = ChartSelectionGrid.DecodeString(1960197023, null, 8, 4);
			insertMenuItem5.Click += new EventHandler(OnInsertItemClick);

			controls.Dialogs.AcceptsTab = true;
			controls.Dialogs.AutoWordSelection = true;
			controls.Dialogs.Dock = DockStyle.Fill;
			controls.Dialogs.Font = new Font(ChartSelectionGrid.DecodeString(1960196155, null, 11, 6), 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			controls.Dialogs.HideSelection = false;
			controls.Dialogs.Location = new Point(0, 25);
			controls.Dialogs.Name = ConditionTabsControl.DecodeString(2, 1139955246, 9L);
			controls.Dialogs.Size = new Size(1062, 517);
			controls.Dialogs.TabIndex = 1;
			controls.Dialogs.Text = ChartSelectionGrid.DecodeString(1960197028, null, 7, 3);
			controls.Dialogs.SelectionChanged += new EventHandler(OnEditorSelectionChanged);

			openFileDialog.DefaultExt = ChartSelectionGrid.DecodeString(1960196172, null, 8, 8);
			openFileDialog.Filter = ConditionTabsControl.DecodeString(6, 1139955132, 2L);
			openFileDialog.ShowReadOnly = true;
			openFileDialog.SupportMultiDottedExtensions = true;
			openFileDialog.Title = ConditionTabsControl.DecodeString(0, 1139955075, 14L);

			colorDialog.AnyColor = true;
			colorDialog.FullOpen = true;

			AutoScaleDimensions = new SizeF(7F, 14F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(controls.Dialogs);
			Controls.Add(controls.MainToolStrip);
			DoubleBuffered = true;
			Font = new Font(ChartSelectionGrid.DecodeString(1960196149, null, 5, 8), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			Name = ConditionTabsControl.DecodeString(6, 1139955246, 3L);
			Size = new Size(1062, 542);
			controls.MainToolStrip.ResumeLayout(false);
			controls.MainToolStrip.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		internal static bool CompareHandles(IntPtr first, IntPtr second, short key1, int key2)
		{
			// Returns true when the two handles differ, for example 0x10 against 0x20.
			return first != second;
		}

		internal static void SetTag<T0, T1>(T1 element, T0 value, short key1, char key2) where T1 : DevComponents.DotNetBar.SuperGrid.GridElement
		{
			// Stores the value in the grid element's Tag.
			element.Tag = value;
		}

		internal static void SetSize<T0>(T0 item, Size size, short key1, short key2) where T0 : ToolStripItem
		{
			// Sets the tool strip item's size.
			item.Size = size;
		}

		internal static void SetClipboardData<T0>(T0 data, int key1, char key2)
		{
			// Puts the given object on the clipboard.
			Clipboard.SetDataObject(data);
		}

		internal static FontFamily[] GetFontFamilies<T0>(T0 collection, char key1, char key2) where T0 : FontCollection
		{
			// Returns the families in the given font collection.
			return collection.Families;
		}

		internal static object GetTag<T0>(T0 item, short key1, short key2) where T0 : ToolStripItem
		{
			// Returns the item's Tag unchanged, which may be null.
			return item.Tag;
		}

		internal static void SetBulletIndent<T0>(T0 textBox, int indent, char key1, char key2) where T0 : RichTextBox
		{
			// Sets the rich text box's bullet indent in pixels.
			textBox.BulletIndent = indent;
		}

		internal static ComboBox.ObjectCollection GetItems<T0>(T0 comboBox, short key1, int key2) where T0 : DevComponents.DotNetBar.Controls.ComboBoxEx
		{
			// Returns the combo box's live item collection, so changes to it change the list.
			return comboBox.Items;
		}

		internal static DevComponents.DotNetBar.SubItemsCollection GetSubItems<T0>(T0 button, int key1, short key2) where T0 : DevComponents.DotNetBar.ButtonX
		{
			// Returns the button's live sub-item collection.
			return button.SubItems;
		}

		internal static string GetIndicatorTitle<T0>(T0 indicator, bool withParameters, int key1, char key2) where T0 : brameDor.ScriptedIndicator
		{
			// Passes withParameters through to the indicator's own title method.
			return indicator.GetIndicatorTitle(withParameters);
		}

		internal static object GetSelectedItem<T0>(T0 comboBox, char key1, char key2) where T0 : ComboBox
		{
			// Returns the combo box's selected item, or null when nothing is selected.
			return comboBox.SelectedItem;
		}

		internal static object GetItemTag<T0>(T0 item, int key1, char key2) where T0 : ListViewItem
		{
			// Returns the list view item's Tag.
			return item.Tag;
		}

		internal static void SetTextAlign<T0>(T0 label, ContentAlignment alignment, short key1, char key2) where T0 : Label
		{
			// Sets how the label's text is aligned.
			label.TextAlign = alignment;
		}

		internal static void SetStyle<T0>(T0 control, DevComponents.DotNetBar.eDotNetBarStyle style, short key1, int key2) where T0 : DevComponents.DotNetBar.BaseItemControl
		{
			// Applies the given style to the control.
			control.Style = style;
		}

		internal static void SetComboStyle<T0>(T0 comboBox, DevComponents.DotNetBar.eDotNetBarStyle style, short key1, short key2) where T0 : DevComponents.DotNetBar.Controls.ComboBoxEx
		{
			// Applies the given style to the combo box.
			comboBox.Style = style;
		}

		internal static DevComponents.DotNetBar.SuperTabControlPanel GetSelectedPanel<T0>(T0 tabControl, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperTabControl
		{
			// Returns null when the selected panel is not a SuperTabControlPanel.
			return tabControl.SelectedPanel as DevComponents.DotNetBar.SuperTabControlPanel;
		}

		internal static void SetControlTag<T0, T1>(T0 control, T1 value, short key1, int key2) where T0 : Control
		{
			// Stores the value in the control's Tag.
			control.Tag = value;
		}

		internal static char GetCharAt<T0>(T0 text, int index, char key1, short key2) where T0 : class
		{
			// The text must be a string and index must lie inside it; otherwise the lookup below
			// throws.
			string value = text as string;
			return value[index];
		}

		internal static void SetLineNumberColor<T0>(T0 textBox, Color color, int key1, int key2) where T0 : FastColoredTextBoxNS.FastColoredTextBox
		{
			// Sets the color used for the line numbers.
			textBox.LineNumberColor = color;
		}

		internal static void SetPanelSize<T0>(T0 panel, Size size, short key1, char key2) where T0 : DevComponents.DotNetBar.RibbonPanel
		{
			// Sets the ribbon panel's size.
			panel.Size = size;
		}

		internal static void SetTitleText<T0, T1>(T0 container, T1 text, short key1, char key2) where T0 : DevComponents.DotNetBar.ItemContainer where T1 : class
		{
			// A text that is not a string sets a null title.
			container.TitleText = text as string;
		}

		internal static Nevron.UI.WinForm.Controls.NTreeNode[] GetSelectedNodes<T0>(T0 treeView, short key1, int key2) where T0 : Nevron.UI.WinForm.Controls.NTreeViewEx
		{
			object nodes = treeView.SelectedNodes;
			// Returns null when the selection is not an NTreeNode array.
			return nodes as Nevron.UI.WinForm.Controls.NTreeNode[];
		}

		internal static int NextRandom<T0>(T0 random, int maxValue, short key1, char key2) where T0 : Random
		{
			// Returns a value from 0 up to but not including maxValue; for example 10 gives 0
			// through 9.
			return random.Next(maxValue);
		}

		internal static RTF.RTFBuilderbase ApplyBackColor<T0>(T0 builder, Color color, char key1, int key2) where T0 : RTF.RTFBuilderbase
		{
			object result = builder.BackColor(color);
			// The cast throws if the builder returns something that is not an RTFBuilderbase.
			return (RTF.RTFBuilderbase)result;
		}

		internal static byte[] GuidToBytes(ref Guid guid, int key1, short key2)
		{
			// Returns the guid's 16 bytes.
			return guid.ToByteArray();
		}

		internal static DataFeed.ChartSelection ReadSelection<T0>(T0 reader, char key1, char key2) where T0 : BinaryReader
		{
			// Reads one chart selection from the reader's current position, advancing it.
			return DataFeed.SerializationSupport.ReadChartSelection(reader);
		}

		internal static calneVo.PlanningSettings ReadSettings<T0>(T0 reader, char key1, short key2) where T0 : BinaryReader
		{
			// Reads one planning settings object from the reader's current position.
			return calneVo.PlanningSerializationSupport.ReadPlanningSettings(reader);
		}

		internal static brameDor.ScriptedIndicator ReadIndicator<T0>(T0 reader, int key1, char key2) where T0 : BinaryReader
		{
			// Reads one scripted indicator from the reader's current position.
			return brameDor.SerializationSupport.ReadScriptedIndicator(reader);
		}

		/// <summary>
		/// Saves every format on the clipboard and can put them back after the clipboard has been
		/// used for another transfer.
		/// </summary>
		private sealed class ClipboardSnapshot
		{
			private readonly string[] formats;
			/// <summary>
			/// Keeps the clipboard's data object together with a copy of each format's data, keyed
			/// by format name.
			/// </summary>
			private ConditionTreeForm.DragPayload payload;

			public ClipboardSnapshot()
			{
				payload = new ConditionTreeForm.DragPayload();
				payload.Data = new Dictionary<string, object>();
				payload.Transfer = Clipboard.GetDataObject();

				if (payload.Transfer != null)
				{
					// When the clipboard has no data object, formats stays null and RestoreFormats
					// returns without restoring anything.
					formats = payload.Transfer.GetFormats();

					for (int i = 0; i < formats.Length; i++)
					{
						string format = formats[i];
						// Add throws if a format name repeats, since the dictionary keys must be
						// unique.
						payload.Data.Add(format, payload.Transfer.GetData(format));
					}
				}
			}

			public void RestoreFormats()
			{
				if (payload.Transfer == null)
				{
					return;
				}

				if (formats == null)
				{
					return;
				}

				for (int i = 0; i < formats.Length; i++)
				{
					// Writes each saved format back into the original data object before it is
					// returned to the clipboard.
					payload.Transfer.SetData(formats[i], payload.Data[formats[i]]);
				}

				Clipboard.SetDataObject(payload.Transfer);
			}
		}

		/// <summary>
		/// Groups a container, a grid, a menu item and a panel as plain fields with no behavior of
		/// their own.
		/// </summary>
		internal struct ControlSet
		{
			internal IContainer Container;
			internal beeUI.beeSuperGrid Grid;
			internal ToolStripMenuItem MenuItem;
			internal DevComponents.DotNetBar.PanelEx Panel;
		}
	}
}
