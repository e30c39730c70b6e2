/*
 * A text editor panel lets the user edit a string together with its font family, size, bold and
 * italic style. The text constructor copies the caller's font into the text box, fills the family
 * and size lists, and then wires the handlers. Every list change, validated size entry and style
 * checkbox builds a new font for the text box and disposes the old one, so the text box font is
 * the one working value. Confirming copies that font and the text into the result properties
 * before raising submit. Dragging inside the text box asks the host to move or resize the whole
 * control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using System.Linq;
using StockChartDX;

namespace Charting
{
	internal sealed partial class FontSelectionControl : StockChartDX.ITextEditorControl
	{
		#region StockChartDX.ITextEditorControl implemented

		/// <summary>
		/// Public static factory that the host can replace; by default it builds this control from
		/// the given text and font.
		/// </summary>
		public static Func<string, Font, StockChartDX.ITextEditorControl> ControlCreator = (text, font) => new FontSelectionControl(text, font);

		/// <summary>
		/// The result properties are hidden from the designer grid and from serialization, and only
		/// this class sets them, when a button is clicked. FontName is stored in _controls.Title,
		/// which the constructors start at _Strings.FontName.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override string FontName { get { return this._controls.Title; } protected set { this._controls.Title = value; } }

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override float FontSize { get { return this.scaleFactor; } protected set { this.scaleFactor = value; } }

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override FontStyle FontStyle { get { return this.selectedFontStyle; } protected set { this.selectedFontStyle = value; } }

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string ResultText { get { return this.fontFamily; } protected set { this.fontFamily = value; } }

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Windows.Forms.DialogResult Result { get { return this._controls.Outcome; } protected set { this._controls.Outcome = value; } }

		#endregion
		
		public FontSelectionControl() : base()
		{
			this._controls = new StockChartDX.ITextEditorControl.DialogControls();
			// A Position and _lastMouseY of -1 mark that no mouse press is in progress; MouseUp
			// and MouseLeave restore them.
			this._controls.Position = -1;
			this._lastMouseY = -1;
			this._controls.Title = _Strings.FontName;
			this.scaleFactor = 9f;
			this.fontFamily = string.Empty;
		}

		/// <summary>Редактор текста</summary>
		/// <param name="text">Отображаемый текст</param>
		/// <param name="font">Шрифт</param>
		public FontSelectionControl(string text, Font font) : base(text, font)
		{
			this._controls = new StockChartDX.ITextEditorControl.DialogControls();
			this._controls.Position = -1;
			this._lastMouseY = -1;
			this._controls.Title = _Strings.FontName;
			this.scaleFactor = 9f;
			this.fontFamily = string.Empty;

			this.InitializeComponent();

			// Reading Handle after CreateControl makes sure the window exists before the font is
			// swapped and the lists are filled.
			this.CreateControl();
			if ( !this.IsHandleCreated )
				this.CreateHandle();
			IntPtr handle = this.Handle;

			// The text box font is replaced by a copy of the caller's font, and the previous font is
			// disposed after the swap. A null font keeps the designer font.
			if ( font != null )
			{
				Font f = this.inputTextBox.Font;
				this.inputTextBox.Font = (Font)font.Clone();
				if ( f != null ) f.Dispose();
			}

			this.inputTextBox.Text = text;

			this._InitializeEditor();

			this.ActiveControl = this.inputTextBox;
		}

		private void _InitializeEditor()
		{
			// The family list is filled and its initial index set before SelectedIndexChanged is
			// attached, so the first selection does not rebuild the text box font.
			this._FillFonts();
			this._controls.Selector.SelectedIndexChanged += this._FontBox_SelectedIndexChanged;
			this._controls.Selector.DrawItem += this._FontBox_DrawItem;

			this._FillFontSize();
			this.comboBox.SelectedIndexChanged += this._FontSizeListBox_SelectedIndexChanged;
			this.comboBox.KeyPress += this._FontSizeListBox_KeyPress;
			this.comboBox.Validating += this._FontSizeListBox_Validating;

			// The checkboxes take their state from the text box font before their CheckedChanged
			// handlers are attached, so setting them here changes no font.
			Font font = this.inputTextBox.Font;
			if ( font != null )
			{
				this._controls.EnableCheckBox.Checked = font.Bold;
				this._controls.ShowCheckBox.Checked = font.Italic;
			}

			this._controls.EnableCheckBox.CheckedChanged += this._BoldCheckBox_CheckedChanged;
			this._controls.ShowCheckBox.CheckedChanged += this._ItalicCheckBox_CheckedChanged;

			this.confirmButton.Click += this._ResultButton_Click;
			// OkButton is wired to the cancel handler.
			this._controls.OkButton.Click += this._CancelButton_Click;

			this.inputTextBox.MouseDown += this._Control_MouseDown;
			this.inputTextBox.MouseUp += this._Control_MouseUp;
			this.inputTextBox.MouseMove += this._Control_MouseMove;
			this.inputTextBox.MouseLeave += this._Control_MouseLeave;
			this.inputTextBox.KeyDown += this._Control_KeyDown;
		}

		private void _FillFonts()
		{
			int index = -1;

			// BeginUpdate and EndUpdate stop the list from repainting while every installed family
			// is added.
			this._controls.Selector.BeginUpdate();
			this._controls.Selector.Items.Clear();

			using ( System.Drawing.Text.InstalledFontCollection installedFontCollection = new System.Drawing.Text.InstalledFontCollection() )
			{
				var fonts = (FontFamily[])installedFontCollection.Families;
				if ( fonts != null )
				{
					foreach ( FontFamily baseFont in fonts )
					{
						if ( baseFont == null ) continue; // Оставил, вдруг будет null, даже не знаю, в каком случае

						this._controls.Selector.Items.Add( baseFont );
						// If several families share the text box font's name, the last match wins.
						// With no match the first family is chosen, and an empty list is left with
						// no selection.
						if ( baseFont.Name == this.inputTextBox.Font.Name )
							index = this._controls.Selector.Items.Count - 1;
					}
				}
			}

			if ( index >= 0 )
			{
				this._controls.Selector.SelectedIndex = index;
			}
			else
			{
				if ( this._controls.Selector.Items.Count > 0 )
				{
					this._controls.Selector.SelectedIndex = 0;
				}
			}

			this._controls.Selector.EndUpdate();
		}

		private void _FillFontSize()
		{
			int index = -1;

			this.comboBox.BeginUpdate();
			this.comboBox.Items.Clear();

			foreach ( float size in FontSelectionControl.BasicFontSizes )
			{
				this.comboBox.Items.Add( size );
				// Comparing against float.Epsilon amounts to an exact match, so a font size of 9.5
				// matches only a list entry of exactly 9.5.
				if ( Math.Abs( size - this.inputTextBox.Font.Size ) < float.Epsilon )
					index = this.comboBox.Items.Count - 1;
			}

			if ( index < 0 )
				index = 3;

			this.comboBox.SelectedIndex = index;

			this.comboBox.EndUpdate();
		}

		private void _FontBox_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( this._controls.Selector.SelectedIndex < 0 )
				return;

			FontFamily family = this._controls.Selector.Items[this._controls.Selector.SelectedIndex] as FontFamily;
			if ( family == null )
				return;

			Font tFont = this.inputTextBox.Font;
			float fontSize = tFont != null ? tFont.Size : 9f;
			FontStyle fontStyle = tFont != null ? tFont.Style : FontStyle.Regular;

			// _AvailableStyle makes sure the new family can be created with a style it supports.
			// The old font's size and style are read first, the new font is assigned, and only
			// then is the old one disposed, so the text box never holds a disposed font.
			this.inputTextBox.Font = new Font( family, fontSize, FontSelectionControl._AvailableStyle( family, fontStyle ) );

			if ( tFont != null ) tFont.Dispose();
		}

		private void _FontSizeListBox_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( this.comboBox.SelectedIndex < 0 )
				return;

			float fontSize = (float)this.comboBox.Items[this.comboBox.SelectedIndex];
			// Sizes outside 1 to 10000 are ignored and the current font is kept.
			if ( fontSize < 1f || fontSize > 10000f )
				return;

			Font tFont = this.inputTextBox.Font;
			string fontName = tFont != null ? tFont.FontFamily.Name : _Strings.FontName;
			FontStyle fontStyle = tFont != null ? tFont.Style : FontStyle.Regular;

			this.inputTextBox.Font = new Font( fontName, fontSize, fontStyle );

			if ( tFont != null ) tFont.Dispose();
		}

		private void _FontSizeListBox_KeyPress( object sender, KeyPressEventArgs e )
		{
			// Typing either ',' or '.' inserts the first character of the current culture's
			// decimal separator, so the text parses with CurrentCulture during validation.
			if ( e.KeyChar == ',' || e.KeyChar == '.' )
				e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
		}

		private void _FontSizeListBox_Validating( object sender, CancelEventArgs e )
		{
			// Validation is cancelled by default, so any text that does not parse, or that falls
			// outside 1 to 10000, keeps focus in the size box. Only an accepted value lets focus
			// leave and applies the new size.
			e.Cancel = true;

			float fontSize;
			if ( !float.TryParse( this.comboBox.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out fontSize ) )
				return;

			if ( fontSize < 1f || fontSize > 10000f )
				return;

			e.Cancel = false;

			Font tFont = this.inputTextBox.Font;
			string fontName = tFont != null ? tFont.FontFamily.Name : _Strings.FontName;
			FontStyle fontStyle = tFont != null ? tFont.Style : FontStyle.Regular;

			this.inputTextBox.Font = new Font( fontName, fontSize, fontStyle );

			if ( tFont != null ) tFont.Dispose();
		}

		private void _FontBox_DrawItem( object sender, DrawItemEventArgs e )
		{
			if ( e == null || e.Graphics == null )
				return;

			if ( e.Index < 0 || e.Index >= this._controls.Selector.Items.Count )
				return;

			FontFamily fontFamilyObject = this._controls.Selector.Items[e.Index] as FontFamily;
			if ( fontFamilyObject == null )
				return;

			// Each family name is drawn in its own family at 9 points, in a style that family
			// supports, vertically centred and unwrapped, in the control's ForeColor.
			using ( Font fontFamily = new Font( fontFamilyObject, 9f, FontSelectionControl._AvailableStyle( fontFamilyObject, FontStyle.Regular ) ) )
			using ( Brush brush = new SolidBrush( this.ForeColor ) )
			{
				RectangleF rect = new RectangleF( e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height );
				using ( StringFormat strF = new StringFormat() { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap } )
				{
					e.Graphics.DrawString( fontFamilyObject.Name, fontFamily, brush, rect, strF );
				}
			}
		}

		/// <summary>
		/// This returns the requested style if the family has it. Otherwise it returns the first
		/// available style in the order Regular, Bold, Italic, Bold|Italic. For a family that has
		/// only Bold, a request for Italic returns Bold. If none of them is available, the
		/// requested style is returned unchanged.
		/// </summary>
		private static FontStyle _AvailableStyle( FontFamily family, FontStyle style )
		{
			if ( family.IsStyleAvailable( style ) )
				return style;
			foreach ( FontStyle s in new[] { FontStyle.Regular, FontStyle.Bold, FontStyle.Italic, FontStyle.Bold | FontStyle.Italic } )
			{
				if ( family.IsStyleAvailable( s ) )
					return s;
			}
			return style;
		}

		private void _BoldCheckBox_CheckedChanged( object sender, EventArgs e )
		{
			var font = this.inputTextBox.Font;
			string fontName = font != null ? font.FontFamily.Name : _Strings.FontName;
			float fontSize = font != null ? font.Size : 9f;
			FontStyle fontStyle = ( font != null ? font.Style : FontStyle.Regular );
			// Only the Bold flag is toggled, so any Italic, Underline or other flags of the
			// current font are kept.
			if ( this._controls.EnableCheckBox.Checked )
				fontStyle |= FontStyle.Bold;
			else
				fontStyle &= ~FontStyle.Bold;

			this.inputTextBox.Font = new Font( fontName, fontSize, fontStyle );

			if ( font != null ) font.Dispose();
		}

		private void _ItalicCheckBox_CheckedChanged( object sender, EventArgs e )
		{
			var font = this.inputTextBox.Font;
			string fontName = font != null ? font.FontFamily.Name : _Strings.FontName;
			float fontSize = font != null ? font.Size : 9f;
			FontStyle fontStyle = ( font != null ? font.Style : FontStyle.Regular );
			// Only the Italic flag is toggled, so Bold and the other flags stay as they are.
			if ( this._controls.ShowCheckBox.Checked )
				fontStyle |= FontStyle.Italic;
			else
				fontStyle &= ~FontStyle.Italic;

			this.inputTextBox.Font = new Font( fontName, fontSize, fontStyle );

			if ( font != null ) font.Dispose();
		}

		private void _ResultButton_Click( object sender, EventArgs e )
		{
			Font font = this.inputTextBox.Font;
			// The result values are set before FireOnSubmit, so submit handlers can read FontName,
			// FontSize, FontStyle, ResultText and Result. They fall back to _Strings.FontName, 9
			// and Regular when the text box has no font.
			this.FontName = font != null ? font.FontFamily.Name : _Strings.FontName;
			this.FontSize = font != null ? font.Size : 9f;
			this.FontStyle = font != null ? font.Style : FontStyle.Regular;
			this.ResultText = this.inputTextBox.Text;

			this.Result = DialogResult.OK;
			this.FireOnSubmit();
		}

		private void _CancelButton_Click( object sender, EventArgs e )
		{
			// Result is set to Cancel before the cancel event is raised.
			this.Result = DialogResult.Cancel;
			this.FireOnCancel();
		}

		/// <summary>
		/// The resize zone is the 8-pixel square inside the text box's lower-right corner. For
		/// example, with Width 435 and Height 156, a press counts when X is 428 to 434 and Y is
		/// 149 to 155 in text box coordinates.
		/// </summary>
		private void _Control_MouseDown( object sender, MouseEventArgs e )
		{
			this._controls.Position = e.X;
			this._lastMouseY = e.Y;
			// IsChecked serves as the pressed flag that MouseMove checks.
			this._controls.IsChecked = true;
			// Mouse coordinates are relative to the text box, so the zone is tested against its
			// Width and Height.
			this._isResizeArea = e.X > this.inputTextBox.Width - 8 && e.X < this.inputTextBox.Width
				&& e.Y > this.inputTextBox.Height - 8 && e.Y < this.inputTextBox.Height;
		}

		private void _Control_MouseUp( object sender, MouseEventArgs e )
		{
			this._isResizeArea = false;
			this._controls.IsChecked = false;
			this._lastMouseY = -1;
			this._controls.Position = -1;
		}

		private void _Control_MouseLeave( object sender, EventArgs e )
		{
			this._isResizeArea = false;
			this._controls.IsChecked = false;
			this._lastMouseY = -1;
			this._controls.Position = -1;
		}

		private void _Control_MouseMove( object sender, MouseEventArgs e )
		{
			if ( !this._controls.IsChecked )
				return;

			// For a resize the deltas are measured from the last processed point. For a move the
			// reference stays at the press point, because coordinates are relative to the moving control.
			this._deltaX = e.X - this._controls.Position;
			// The vertical delta is kept in _controls.SelectedIndex. For example, after a press at
			// X=100 in the resize zone, a move to X=104 gives a delta of 4 and a requested width
			// of Width+4. The reference then becomes 104, so a move to 106 adds 2.
			this._controls.SelectedIndex = e.Y - this._lastMouseY;

			if ( this._deltaX == 0 && this._controls.SelectedIndex == 0 )
				return;

			if ( this._isResizeArea )
			{
				var size = new Size( this.Width + this._deltaX, this.Height + this._controls.SelectedIndex );
				this.FireOnSizeControl( size );
			}
			else
			{
				var t = new Point( this.Left + this._deltaX, this.Top + this._controls.SelectedIndex );
				this.FireOnMoveControl( t );
			}

			// The reference point is updated only after a nonzero resize step, so tiny jitters are
			// not lost.
			if ( this._isResizeArea )
			{
				this._controls.Position = e.X;
				this._lastMouseY = e.Y;
			}
		}

		private void _Control_KeyDown( object sender, KeyEventArgs e )
		{
			// Escape raises the cancel event directly and leaves Result unchanged, while F2 runs
			// the confirm handler, so the results are captured the same way as a button click.
			if ( e.KeyCode == Keys.Escape )
			{
				this.FireOnCancel();
			}
			else if ( e.KeyCode == Keys.F2 )
			{
				this._ResultButton_Click( sender, EventArgs.Empty );
			}
		}

		protected override void SetBackcolor( Color color )
		{
			// The base colour is applied first, and then each child control is given the same back
			// colour.
			base.SetBackcolor( color );
			this._controls.Selector.BackColor = color;
			this.comboBox.BackColor = color;
			this._controls.EnableCheckBox.BackColor = color;
			this._controls.ShowCheckBox.BackColor = color;

			this.confirmButton.BackColor = color;
			this._controls.OkButton.BackColor = color;
			this.inputTextBox.BackColor = color;
		}

		protected override void SetForecolor( Color color )
		{
			// The base colour is applied first, and then each child control is given the same fore
			// colour. _FontBox_DrawItem also uses the ForeColor set here.
			base.SetForecolor( color );
			this._controls.Selector.ForeColor = color;
			this.comboBox.ForeColor = color;
			this._controls.EnableCheckBox.ForeColor = color;
			this._controls.ShowCheckBox.ForeColor = color;

			this.confirmButton.ForeColor = color;
			this._controls.OkButton.ForeColor = color;
			this.inputTextBox.ForeColor = color;
		}
		
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Only the designer's component container is disposed here; the base call handles
				// the rest.
				if ( this.components != null )
					this.components.Dispose();
			}

			base.Dispose( disposing );
		}
	}
}
