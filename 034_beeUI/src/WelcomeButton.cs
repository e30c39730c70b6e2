/*
 * A tile control that shows an image over a title and subtitle, highlights itself while the
 * pointer is over it, and turns a click into either the Click event or, when WithOpen is set and
 * the pointer is in the top-right zone, OnOpenFile. OnTrackMouse records the pointer in
 * mousePosition, and both OnItemClick and OnPaint read it with the same zone test. OnHoverLeave
 * resets mousePosition and restores the idle colors. AdjustLayout resizes the image row and column
 * to fit the control's height, and FitTitleFont shrinks the title font until the text fits.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace beeUI
{
	public partial class WelcomeButton : UserControl
	{
		private String labelText;

		private String subTitleText;

		/// <summary>
		/// A value of (-1, -1) means no tracked pointer; the Y &gt;= 0 test in OnItemClick and
		/// OnPaint then fails, so the open zone is inactive.
		/// </summary>
		private Point mousePosition;

		/// <summary>
		/// AdjustLayout is the only reader; changing this does not resize the picture by itself.
		/// </summary>
		private Size imageSize;

		private IContainer components;

		private PictureBox pictureBox;

		private beeTableLayoutPanel tableLayoutPanel;

		private Label labelTitle;

		private Label labelSubTitle;

		private HandleRef handleRef;

		private Font openLabelFont;

		private Boolean withOpen;

		private Boolean newFeature;

		[Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
		[Localizable(true)]
		[Browsable(true)]
		public String LabelText
		{
			get
			{
				return labelText;
			}
			set
			{
				labelText = value;
				if (labelTitle != null)
				{
					labelTitle.Text = value;
				}
			}
		}

		[Localizable(true)]
		[Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
		[Browsable(true)]
		public String SubTitleText
		{
			get
			{
				return subTitleText;
			}
			set
			{
				subTitleText = value;
				if (labelSubTitle != null)
				{
					labelSubTitle.Text = value;
				}
			}
		}

		public Image Image
		{
			get
			{
				if (pictureBox == null)
				{
					return null;
				}
				return pictureBox.Image;
			}
			set
			{
				if (pictureBox != null)
				{
					pictureBox.Image = value;
				}
			}
		}

		[Browsable(true)]
		public Size ImageSize
		{
			get
			{
				return imageSize;
			}
			set
			{
				imageSize = value;
			}
		}

		[Browsable(true)]
		public Boolean WithOpen
		{
			get
			{
				return withOpen;
			}
			set
			{
				withOpen = value;
			}
		}

		[Browsable(true)]
		public Boolean NewFeature
		{
			get
			{
				return newFeature;
			}
			set
			{
				newFeature = value;
			}
		}

		/// <summary>
		/// The control takes ownership of the assigned font: the setter disposes the previous font
		/// and Dispose disposes the current one.
		/// </summary>
		[Browsable(true)]
		public Font OpenLabelFont
		{
			get
			{
				return openLabelFont;
			}
			set
			{
				if (openLabelFont != null)
				{
					openLabelFont.Dispose();
				}
				openLabelFont = value;
			}
		}

		/// <summary>
		/// This hides Control.Click, so code that holds the tile as a Control subscribes to the
		/// base event and does not get the clicks raised by OnItemClick.
		/// </summary>
		public new event EventHandler Click;

		public event EventHandler OnOpenFile;

		public WelcomeButton()
		{
			subTitleText = String.Empty;
			mousePosition = new Point(-1, -1);
			imageSize = new Size(128, 128);
			InitializeComponent();
			DoubleBuffered = true;
			DailyVolumeCell.Invalidate<Control>(this, 921, 'φ');
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			// The handle is created just above so that Handle is valid here and the message below
			// has a window to go to.
			HandleRef hWnd = new HandleRef(this, Handle);
			handleRef = hWnd;
			WithOpen = false;
			openLabelFont = new Font(beeTableLayoutPanel.Ⴓ(null, 2, 127650591, null), 10.25f, FontStyle.Bold);
			// WndProc answers message 1025 by running OnHoverLeave, so the idle colors are applied
			// when this message is handled.
			UIExtensions.PostMessage(handleRef, 1025u, IntPtr.Zero, IntPtr.Zero);
			ႥႥ<Control, EventHandler>(this, new EventHandler(AdjustLayout), 754, 689);
			if (labelTitle != null)
			{
				ctlWeb.Ⴃ<Control, EventHandler>(labelTitle, new EventHandler(FitTitleFont), 'Ŗ', 333);
			}
			// tableLayoutPanel fills the control from (0, 0), so the recorded coordinates also
			// serve as control coordinates in the zone tests.
			tableLayoutPanel.MouseMove += OnTrackMouse;
		}

		protected override void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				if (openLabelFont != null)
				{
					openLabelFont.Dispose();
					openLabelFont = null;
				}
				if (components != null)
				{
					components.Dispose();
				}
				components = null;
			}
			base.Dispose(disposing);
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == 1025)
			{
				OnHoverLeave(this, EventArgs.Empty);
			}
			else
			{
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// With the default 128x128 ImageSize and a picture margin of 3 on each side, the needed
		/// size is 134x134. At height 245: spare = 245 - 6 - 6 - 134 - 60 = 39, so the row and
		/// column become 134 and the image is centered. At height 200, spare is -6, so the row
		/// shrinks to 128 and the column keeps the aspect ratio. Zoom then scales the image down.
		/// </summary>
		private void AdjustLayout(Object sender, EventArgs e)
		{
			try
			{
				Int32 width = ImageSize.Width;
				Int32 height = ImageSize.Height;
				width = width + (pictureBox.Margin.Left + pictureBox.Margin.Right);
				height = height + (pictureBox.Margin.Top + pictureBox.Margin.Bottom);
				// RowStyles[2] is the 60-point title row, and row 1 and column 1 hold the picture;
				// reordering the styles in InitializeComponent would break these indices.
				Int32 spare = Size.Height - tableLayoutPanel.Margin.Top - tableLayoutPanel.Margin.Bottom - height - (Int32)Math.Round(tableLayoutPanel.RowStyles[2].Height);
				if (spare >= 0)
				{
					tableLayoutPanel.RowStyles[1].Height = height;
					tableLayoutPanel.ColumnStyles[1].Width = width;
					if (pictureBox != null)
					{
						pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
					}
					return;
				}
				Single rowHeight = height + spare;
				if (rowHeight < 0f)
				{
					rowHeight = 0f;
				}
				Single ratio;
				// When the margins and image size sum to zero or less, a ratio of 1 avoids
				// dividing by zero.
				if (height > 0)
				{
					ratio = (Single)width / height;
				}
				else
				{
					ratio = 1f;
				}
				tableLayoutPanel.RowStyles[1].Height = rowHeight;
				tableLayoutPanel.ColumnStyles[1].Width = rowHeight * ratio;
				if (pictureBox != null)
				{
					pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(calneVo.Extensions.ExtendedMessage(ex, -1));
			}
		}

		/// <summary>
		/// Tries bold sizes from 18 downward in steps of 1 and keeps the first one whose measured
		/// text fits strictly inside the label. If size 6 still fails, the font is set to 5 without
		/// measuring it again.
		/// </summary>
		private void FitTitleFont(Object sender, EventArgs e)
		{
			try
			{
				if (labelTitle == null)
				{
					return;
				}
				Single size = 18f;
				using (Graphics graphics = labelTitle.CreateGraphics())
				{
					while (true)
					{
						using (Font font = new Font(labelTitle.Font.FontFamily, size, FontStyle.Bold))
						{
							SizeF textSize = graphics.MeasureString(labelText, font);
							if (textSize.Width < labelTitle.Size.Width && textSize.Height < labelTitle.Size.Height)
							{
								labelTitle.Font = new Font(labelTitle.Font.FontFamily, size, FontStyle.Bold);
								return;
							}
						}
						size -= 1f;
						if (size <= 5f)
						{
							labelTitle.Font = new Font(labelTitle.Font.FontFamily, 5f, FontStyle.Bold);
							return;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(calneVo.Extensions.ExtendedMessage(ex, -1));
			}
		}

		private void OnHoverEnter(Object sender, EventArgs e)
		{
			try
			{
				if (!Enabled)
				{
					return;
				}
				// Example: a canvas of (240,240,240) and a base of (40,80,120) average to
				// (140,160,180). A luminance above 127 selects black text, and otherwise white.
				DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
				Color canvasColor = parameters.CanvasColor;
				Color baseColor = parameters.BaseColor;
				Int32 red = (Int32)Math.Round((canvasColor.R + baseColor.R) / 2d);
				Int32 green = (Int32)Math.Round((canvasColor.G + baseColor.G) / 2d);
				Int32 blue = (Int32)Math.Round((canvasColor.B + baseColor.B) / 2d);
				BackColor = Color.FromArgb(red, green, blue);
				if (labelTitle != null)
				{
					labelTitle.ForeColor = calneVo.Extensions.Luminance(BackColor) > 127 ? Color.Black : Color.White;
				}
				if (labelSubTitle != null)
				{
					labelSubTitle.ForeColor = calneVo.Extensions.Luminance(BackColor) > 127 ? Color.Black : Color.White;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(calneVo.Extensions.ExtendedMessage(ex, -1));
			}
		}

		private void OnHoverLeave(Object sender, EventArgs e)
		{
			try
			{
				BackColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
				if (labelTitle != null)
				{
					labelTitle.ForeColor = calneVo.Extensions.Luminance(BackColor) > 127 ? Color.Black : Color.White;
				}
				if (labelSubTitle != null)
				{
					labelSubTitle.ForeColor = calneVo.Extensions.Luminance(BackColor) > 127 ? Color.Black : Color.White;
				}
				mousePosition.X = -1;
				mousePosition.Y = -1;
			}
			catch (Exception ex)
			{
				Console.WriteLine(calneVo.Extensions.ExtendedMessage(ex, -1));
			}
		}

		/// <summary>
		/// The zone test needs WithOpen, X &gt; Round(Width*0.5) and 0 &lt;= Y &lt;
		/// Round(Height*0.2). At 389x245 that is X &gt; 194 (Math.Round rounds 194.5 to even) and Y
		/// &lt; 49. A click anywhere else raises Click.
		/// </summary>
		private void OnItemClick(Object sender, EventArgs e)
		{
			if (!Enabled)
			{
				return;
			}
			if (WithOpen
				&& mousePosition.X > (Int32)Math.Round(Width * 0.5)
				&& mousePosition.Y < (Int32)Math.Round(Height * 0.2)
				&& mousePosition.Y >= 0)
			{
				OnOpenFile?.Invoke(this, e);
				return;
			}
			Click?.Invoke(this, e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			try
			{
				if (e == null || e.Graphics == null)
				{
					return;
				}
				// Nothing is painted for an empty or transparent BackColor.
				if (BackColor == Color.Empty || BackColor == Color.Transparent)
				{
					return;
				}
				using (Brush brush = new SolidBrush(BackColor))
				{
					e.Graphics.FillRectangle(brush, e.ClipRectangle);
					Color borderColor = calneVo.Extensions.Luminance(BackColor) > 127 ? Color.Black : Color.White;
					using (Pen pen = new Pen(borderColor, 1f))
					{
						Rectangle clipRectangle = e.ClipRectangle;
						// Width and height are reduced by 1 so that the right and bottom edges of
						// the border fall inside the clip rectangle.
						Rectangle rect = new Rectangle(clipRectangle.X, clipRectangle.Y, clipRectangle.Width - 1, clipRectangle.Height - 1);
						e.Graphics.DrawRectangle(pen, rect);
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(calneVo.Extensions.ExtendedMessage(ex, -1));
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				base.OnPaint(e);
				if (WithOpen
					&& openLabelFont != null
					&& mousePosition.X > (Int32)Math.Round(Width * 0.5)
					&& mousePosition.Y < (Int32)Math.Round(Height * 0.2)
					&& mousePosition.Y >= 0)
				{
					Size textSize = TextRenderer.MeasureText(global::beeUI.Resources.beeUI.ႣႥႼ(), openLabelFont);
					using (Brush brush = new SolidBrush(labelTitle.ForeColor))
					{
						// The label sits 6 pixels from the top-right corner. It is skipped when it
						// is wider than the space left of that margin.
						PointF location = new PointF(Width - 6 - textSize.Width, 6f);
						if (location.X >= 0f)
						{
							e.Graphics.DrawString(global::beeUI.Resources.beeUI.ႣႥႼ(), openLabelFont, brush, location);
						}
					}
				}
				// Draws a red band across the top-left corner between the diagonals at distances
				// inner and outer. At side 245, inner = 37 and outer = 98. center =
				// Round(Round(67.5) * 0.5) = Round(68 * 0.5) = 34, so the text is rotated -45
				// degrees around (34, 34).
				if (NewFeature)
				{
					e.Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
					Int32 side = Math.Min(Width, Height);
					Int32 inner = (Int32)Math.Round(side * 0.15);
					Int32 outer = (Int32)Math.Round(side * 0.4);
					Int32 center = (Int32)Math.Round((Int32)Math.Round((inner + outer) * 0.5) * 0.5);
					Point[] array = new Point[4]
					{
						new Point(1, inner),
						new Point(inner, 1),
						new Point(outer, 1),
						new Point(1, outer)
					};
					using (Brush brush = new SolidBrush(Color.Red))
					{
						e.Graphics.FillPolygon(brush, array);
						using (Font font = new Font(Font.Name, 18f, FontStyle.Bold))
						using (Brush textBrush = new SolidBrush(Color.White))
						{
							DrawRotatedText(e.Graphics, center, center, -45f, GenericColumnTag.Ⴀ(12, 1664856855, 4), font, textBrush);
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The transform is cleared and then rotated about (x, y) before measuring, so the text is
		/// centered on that point. Restore puts back the caller's graphics state.
		/// </summary>
		private void DrawRotatedText(Graphics graphics, Int32 x, Int32 y, Single angle, String text, Font font, Brush brush)
		{
			GraphicsState state = graphics.Save();
			graphics.ResetTransform();
			graphics.TranslateTransform(x, y);
			graphics.RotateTransform(angle);
			graphics.TranslateTransform(-x, -y);
			SizeF textSize = graphics.MeasureString(text, font);
			graphics.DrawString(text, font, brush, new PointF(x - textSize.Width / 2f, y - textSize.Height / 2f));
			graphics.ResetTransform();
			graphics.Restore(state);
		}

		private void OnTrackMouse(Object sender, MouseEventArgs e)
		{
			if (WithOpen)
			{
				mousePosition.X = e.X;
				mousePosition.Y = e.Y;
				// Update repaints immediately after Invalidate, so the open label follows the
				// pointer in and out of the zone.
				Invalidate();
				Update();
			}
		}

		/// <summary>
		/// Builds a 3x4 grid with the picture in the center cell (1,1), the title in row 2 and the
		/// subtitle in row 3, each label spanning all three columns. The 50% rows and columns on
		/// either side keep the picture centered. OnItemClick is wired to the panel, picture and
		/// title, but not to the subtitle.
		/// </summary>
		private void InitializeComponent()
		{
			tableLayoutPanel = new beeTableLayoutPanel();
			pictureBox = new PictureBox();
			labelTitle = new Label();
			labelSubTitle = new Label();
			tableLayoutPanel.SuspendLayout();
			((ISupportInitialize)pictureBox).BeginInit();
			SuspendLayout();
			tableLayoutPanel.BackColor = Color.Transparent;
			tableLayoutPanel.ColumnCount = 3;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 134f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			tableLayoutPanel.Controls.Add(pictureBox, 1, 1);
			tableLayoutPanel.Controls.Add(labelTitle, 0, 2);
			tableLayoutPanel.Controls.Add(labelSubTitle, 0, 3);
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.Location = new Point(0, 0);
			tableLayoutPanel.Margin = new Padding(7, 6, 7, 6);
			tableLayoutPanel.Name = ComboItem.Ⴀ(8, typeof(frmProgress.ႰႭႤႥ), 1560824292);
			tableLayoutPanel.RowCount = 4;
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 134f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 60f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
			tableLayoutPanel.Size = new Size(389, 245);
			tableLayoutPanel.TabIndex = 0;
			tableLayoutPanel.Click += OnItemClick;
			ႥႥ<Control, EventHandler>(tableLayoutPanel, new EventHandler(OnHoverEnter), 477, 409);
			tableLayoutPanel.MouseLeave += OnHoverLeave;
			pictureBox.Dock = DockStyle.Fill;
			pictureBox.Location = new Point(130, 28);
			pictureBox.Name = AppControl.Ⴈ(15, 5, 'à', 88498585);
			pictureBox.Size = new Size(128, 128);
			pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
			pictureBox.TabIndex = 0;
			pictureBox.TabStop = false;
			pictureBox.Click += OnItemClick;
			ႥႥ<Control, EventHandler>(pictureBox, new EventHandler(OnHoverEnter), 425, 493);
			pictureBox.MouseLeave += OnHoverLeave;
			labelTitle.AutoSize = true;
			tableLayoutPanel.SetColumnSpan(labelTitle, 3);
			labelTitle.Dock = DockStyle.Fill;
			labelTitle.Font = new Font(beeTableLayoutPanel.Ⴓ(null, 7, 127650586, null), 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			labelTitle.Location = new Point(3, 159);
			labelTitle.Name = beeTableLayoutPanel.Ⴓ(null, 8, 127650595, null);
			labelTitle.Size = new Size(383, 60);
			labelTitle.TabIndex = 1;
			labelTitle.Text = beeTableLayoutPanel.Ⴓ(null, 6, 127650600, null);
			labelTitle.TextAlign = ContentAlignment.MiddleCenter;
			labelTitle.Click += OnItemClick;
			labelTitle.MouseEnter += OnHoverEnter;
			labelTitle.MouseLeave += OnHoverLeave;
			labelSubTitle.AutoSize = true;
			tableLayoutPanel.SetColumnSpan(labelSubTitle, 3);
			labelSubTitle.Dock = DockStyle.Fill;
			labelSubTitle.Font = new Font(beeTableLayoutPanel.Ⴓ(null, 4, 127650585, null), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			labelSubTitle.Location = new Point(3, 219);
			labelSubTitle.Name = beeTableLayoutPanel.Ⴓ(null, 8, 127650641, null);
			labelSubTitle.Size = new Size(383, 26);
			labelSubTitle.TabIndex = 2;
			labelSubTitle.TextAlign = ContentAlignment.MiddleCenter;
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(tableLayoutPanel);
			Font = new Font(beeTableLayoutPanel.Ⴓ(null, 5, 127650584, null), 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			Margin = new Padding(7, 6, 7, 6);
			Name = beeTableLayoutPanel.Ⴓ(null, 5, 127650649, null);
			Size = new Size(389, 245);
			MouseEnter += OnHoverEnter;
			MouseLeave += OnHoverLeave;
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			((ISupportInitialize)pictureBox).EndInit();
			ResumeLayout(false);
		}
	}
}
