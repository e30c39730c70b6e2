/*
 * Draws a right-angle link labelled "no" and saves or loads it as a binary record headed by a
 * marker number. The label colour follows the canvas brightness, and drawing places the label near
 * the first connector according to its direction. Saving buffers the marker and the inherited
 * fields in a separate stream. Loading reads that stream back from the start and returns null when
 * the marker differs.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace IxroLio.Workflow.Diagram
{
  [Serializable()]
	public class NoLinkElement : RightAngleLinkElement
	{
    internal const int MAGIC_NUMBER = 0x2D1289A4;
    private const int BINARYWRITER_VERSION = 0x01;

		public NoLinkElement(ConnectorElement conn1, ConnectorElement conn2) : base(conn1, conn2)
		{
      // Only the canvas red channel is tested: above the midpoint 127 (a lighter canvas, e.g.
      // R=200) picks DarkRed, otherwise plain Red.
      MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
      if (metroParameters.CanvasColor.R > 127)
        borderColor = Color.DarkRed;
      else
        borderColor = Color.Red;
		}

    /// <summary>
    /// Used by ReadBinaryReader to build an empty link before its fields are filled from the
    /// stream.
    /// </summary>
    protected NoLinkElement() : base()
    {
      MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
      if (metroParameters.CanvasColor.R > 127)
        borderColor = Color.DarkRed;
      else
        borderColor = Color.Red;
    }

    internal override void Draw(Graphics g)
	{
		base.Draw(g);

		using(var f = new Font("Arial", 10))
		{
			PointF loc = location;
			// The gap is at least 4 px; with borderWidth 2 it is 4, so the label sits 8 px from
			// the connector.
			int offset = Math.Max(borderWidth, 4);
			switch(conn1Dir)
			{
				// For North and West the measured text size is subtracted, so the label's
				// bottom-right corner ends 2*offset up and left of the connector, keeping it clear
				// of the line.
				case CardinalDirection.North:
				case CardinalDirection.West:
					SizeF textSize = g.MeasureString("no", f);
					loc = new PointF(connector1.Location.X - 2 * offset - textSize.Width,
					                 connector1.Location.Y - 2 * offset - textSize.Height);
					break;
				case CardinalDirection.East:
				case CardinalDirection.South:
					loc = new PointF(connector1.Location.X + 2 * offset,
					                 connector1.Location.Y + 2 * offset);
					break;
			}

			// Any other direction leaves loc at the element's location.
			using(var b = new SolidBrush(borderColor))
			    g.DrawString("no", f, b, loc);
		}
	}
    
    internal override void SaveBinaryWriter(BinaryWriter bw)
    {
      if (bw == null)
        return;

      // The marker and inherited fields go into a separate memory stream first, so they reach the
      // outer writer as one block.
      using (MemoryStream ms = new MemoryStream())
      using (BinaryWriter bwChild = new BinaryWriter(ms))
      {
        bwChild.Write(MAGIC_NUMBER);
        this.INT_SaveBinaryWriter(bwChild);

        bw.Write(ms);
      }
    }

    static internal NoLinkElement ReadBinaryReader(BinaryReader br)
    {

      if (br == null)
        return null;


      using (MemoryStream ms = new MemoryStream())
      {
        br.Read(ms);
        return ReadBinaryReader(ms);
      }
    }

    static internal NoLinkElement ReadBinaryReader(MemoryStream ms)
    {
      if (ms == null)
        return null;

      // Rewinds because the stream was just filled and its position sits at the end; the first
      // Int32 must be the marker.
      ms.Seek(0, SeekOrigin.Begin);
      using (BinaryReader br = new BinaryReader(ms))
      {
        if (br.ReadInt32() != MAGIC_NUMBER)
          return null;

        var r = new NoLinkElement();
        r.INT_ReadBinaryReader(br);
        return r;
      }
    }
  }    
}
