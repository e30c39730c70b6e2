/*
 * Implements a rectangular diagram shape that fills its bounds with a vertical two-colour gradient
 * or a solid colour and then draws a border over the fill. To save, it builds a block in memory: a
 * magic number, then the base-class fields, a version int and two ARGB colour ints. That block is
 * handed to LoadSave.Write. Reading goes the other way: the leading magic number decides whether
 * this class or another shape type parses the rest. The controller object is created on first
 * request and disposed along with the element.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using IxroLio.Workflow.Diagram;
using App.Labels;
using calneVo;

namespace IxroLio.Workflow.Diagram;

/// <summary>
/// Rappresenta una forma rettangolare.
/// </summary>
[Serializable]
public class RectangleElement : BaseElement, IControllable
{
	/// <summary>
	/// Excluded from [Serializable] serialization; GetElement recreates it on demand.
	/// </summary>
	[NonSerialized]
	private ResourceText controller;

	/// <summary>
	/// Written first in every saved block and compared on read to choose which shape type parses
	/// the rest.
	/// </summary>
	internal const int MAGIC_NUMBER = 288416371;

	private const int BINARYWRITER_VERSION = 1;

	/// <summary>
	/// Every constructor chains to the four-int one, whose setDefaultProperties call replaces this
	/// initial value.
	/// </summary>
	protected Color fillColor1 = Color.FromArgb(122, 209, 236);

	protected Color fillColor2 = Color.FromArgb(58, 193, 230);

	public override Point Location
	{
		get
		{
			return base.Location;
		}
		set
		{
			base.Location = value;
		}
	}

	public override Size Size
	{
		get
		{
			return base.Size;
		}
		set
		{
			base.Size = value;
		}
	}

	public virtual Color FillColor1
	{
		get
		{
			return fillColor1;
		}
		set
		{
			fillColor1 = value;
			OnAppearanceChanged(EventArgs.Empty);
		}
	}

	public virtual Color FillColor2
	{
		get
		{
			return fillColor2;
		}
		set
		{
			fillColor2 = value;
			OnAppearanceChanged(EventArgs.Empty);
		}
	}

	/// <summary>
	/// Converts the colour to and from a 32-bit ARGB int for binary storage; unlike FillColor1, the
	/// setter raises no appearance event.
	/// </summary>
	private int Proto_fillColor1
	{
		get
		{
			return fillColor1.ToArgb();
		}
		set
		{
			fillColor1 = Color.FromArgb(value);
		}
	}

	private int Proto_fillColor2
	{
		get
		{
			return fillColor2.ToArgb();
		}
		set
		{
			fillColor2 = Color.FromArgb(value);
		}
	}

	/// <summary>
	/// Caches one ResourceText per element; the same instance is returned until Dispose clears it.
	/// </summary>
	ConnectorLink IControllable.GetElement()
	{
		if (controller == null)
		{
			controller = new ResourceText(this);
		}
		return controller;
	}

	public RectangleElement()
		: this(0, 0, 100, 100)
	{
	}

	public RectangleElement(Rectangle rec)
		: this(rec.Location, rec.Size)
	{
	}

	public RectangleElement(Point l, Size s)
		: this(l.X, l.Y, s.Width, s.Height)
	{
	}

	public RectangleElement(int top, int left, int width, int height)
	{
		// Arguments map in order to X, Y, Width and Height.
		location = new Point(top, left);
		size = new Size(width, height);
		setDefaultProperties();
	}

	/// <summary>
	/// Rilascia le risorse non gestite eventualmente in uso fuori del programma e, se consentito, le risorse gestite.
	/// </summary>
	/// <param name="disposing">true per rilasciare sia le risorse gestite sia quelle non gestite; false per rilasciare solo le risorse non gestite</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.controller != null)
		{
			this.controller.Dispose();
			this.controller = null;
		}
		base.Dispose(disposing);
	}

	protected virtual Brush GetBrush(Rectangle r)
	{
		Color color2;
		Color color;
		// Opacity is a percentage mapped to alpha; for example, 50 gives (int)(255 * 0.5) = 127.
		if (opacity == 100)
		{
			color2 = fillColor2;
			color = fillColor1;
		}
		else
		{
			color2 = Color.FromArgb((int)(255f * (opacity / 100f)), fillColor2);
			color = Color.FromArgb((int)(255f * (opacity / 100f)), fillColor1);
		}
		// A gradient is used only when fillColor2 is not Empty and differs from fillColor1;
		// otherwise a solid brush of the alpha-adjusted fillColor1 is returned.
		if (fillColor2 != Color.Empty)
		{
			if (!object.Equals(fillColor2, fillColor1))
			{
				// The gradient rectangle is one pixel wider and taller than r.
				return new LinearGradientBrush(new Rectangle(r.X, r.Y, r.Width + 1, r.Height + 1), color, color2, LinearGradientMode.Vertical);
			}
			return new SolidBrush(color);
		}
		return new SolidBrush(color);
	}

	protected virtual void DrawBorder(Graphics g, Rectangle r)
	{
		Pen pen = new Pen(borderColor, borderWidth);
		try
		{
			g.DrawRectangle(pen, r);
		}
		finally
		{
			((IDisposable)pen)?.Dispose();
		}
	}

	internal override void Draw(Graphics g)
	{
		// Fills first so the border is painted on top; the brush is disposed even if drawing
		// throws.
		IsInvalidated = false;
		Rectangle unsignedRectangle = GetUnsignedRectangle();
		Brush brush = GetBrush(unsignedRectangle);
		try
		{
			g.FillRectangle(brush, unsignedRectangle);
			DrawBorder(g, unsignedRectangle);
		}
		finally
		{
			((IDisposable)brush)?.Dispose();
		}
	}

	private void setDefaultProperties()
	{
		fillColor1 = Color.LightSkyBlue;
		fillColor2 = Color.FromArgb(32, 58, 113);
		borderColor = Color.DodgerBlue;
		borderWidth = 3;
	}

	internal override void SaveBinaryWriter(BinaryWriter bw)
	{
		// A null writer writes nothing at all.
		if (bw == null)
		{
			return;
		}
		using MemoryStream memoryStream = new MemoryStream();
		using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
		{
			binaryWriter.Write(MAGIC_NUMBER);
			// Appends base fields, version and colours after the magic number in the memory
			// buffer.
			INT_SaveBinaryWriter(binaryWriter);
			LoadSave.Write(bw, memoryStream);
		}
	}

	internal override void INT_SaveBinaryWriter(BinaryWriter b)
	{
		if (b != null)
		{
			base.INT_SaveBinaryWriter(b);
			// Format version 1; INT_ReadBinaryReader reads it back without checking it.
			b.Write(1);
			b.Write(Proto_fillColor1);
			b.Write(Proto_fillColor2);
		}
	}

	internal override void INT_ReadBinaryReader(BinaryReader b)
	{
		if (b != null)
		{
			base.INT_ReadBinaryReader(b);
			// Reads must follow the exact write order: base fields, version, then the two colours.
			b.ReadInt32();
			Proto_fillColor1 = b.ReadInt32();
			Proto_fillColor2 = b.ReadInt32();
		}
	}

	internal static RectangleElement ReadBinaryReader(BinaryReader br)
	{
		if (br == null)
		{
			return null;
		}
		using MemoryStream ms = new MemoryStream();
		// LoadSave.Read fills ms from br, leaving its position past the data.
		LoadSave.Read(br, ms);
		return ReadBinaryReader(ms);
	}

	internal static RectangleElement ReadBinaryReader(MemoryStream ms)
	{
		if (ms == null)
		{
			return null;
		}
		// Rewinds so the magic number is read from the start of the block.
		ms.Seek(0L, SeekOrigin.Begin);
		using (BinaryReader binaryReader = new BinaryReader(ms))
		{
			int num = binaryReader.ReadInt32();
			if (num == MAGIC_NUMBER)
			{
				RectangleElement rectangleElement = new RectangleElement();
				rectangleElement.INT_ReadBinaryReader(binaryReader);
				return rectangleElement;
			}
			// Other known magic numbers hand the same stream to the matching shape reader; an
			// unrecognised number yields null.
			if (num == 102793289)
			{
				return RhomboidElement.ReadBinaryReader(ms);
			}
			if (num == 627113525)
			{
				return EllipseElement.ReadBinaryReader(ms);
			}
			if (num == 327103015)
			{
				return PillElement.ReadBinaryReader(ms);
			}
			if (num == 282632093)
			{
				return ConnectorElement.ReadBinaryReader(ms);
			}
			if (num == 785227562)
			{
				return CommentBoxElement.ReadBinaryReader(ms);
			}
		}
		return null;
	}
}
