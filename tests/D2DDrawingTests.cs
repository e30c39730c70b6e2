using System.Collections.Generic;
using System.Drawing;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using Xunit;

namespace Tests.D2DDrawing
{
	public class D2DGeometryTests
	{
		[Fact]
		public void RectKeepsEdgesAndHitTestsInclusively()
		{
			var rect = new D2DRect(10, 20, 30, 40);
			Assert.Equal(new[] { 10f, 20f, 40f, 60f }, new[] { rect.left, rect.top, rect.right, rect.bottom });
			Assert.Equal(30f, rect.Width);
			Assert.Equal(40f, rect.Height);
			Assert.Equal(new D2DPoint(25, 40), rect.CenterPoint());

			Assert.True(rect.Contains(40, 60));
			Assert.False(rect.Contains(40.5f, 60));
			Assert.True(rect.Contains(new D2DPoint(41, 60), 1f));
			Assert.False(rect.Contains(new D2DPoint(42, 60), 1f));

			rect.X = 5;
			Assert.Equal(35f, rect.right);
			rect.Offset(1, 2);
			Assert.Equal(new D2DRect(6, 22, 30, 40), rect);

			Assert.Equal(new D2DRect(1, 2, 3, 4), (D2DRect)new RectangleF(1, 2, 3, 4));
			Assert.True(D2DRect.NaN.IsNaN());
			Assert.False(rect.IsNaN());
		}

		[Fact]
		public void PointsCompareByValueAndHitWithinTolerance()
		{
			Assert.True(new D2DPoint(1, 2) == (D2DPoint)new PointF(1, 2));
			Assert.True(new D2DPoint(1, 2) != new D2DPoint(2, 1));
			Assert.Equal(new D2DPoint(4, 6), D2DPoint.OffsetFrom(new D2DPoint(1, 2), 3, 4));
			Assert.True(new D2DPoint(10, 10).IsClicked(12, 8, 2));
			Assert.False(new D2DPoint(10, 10).IsClicked(13, 10, 2));
			Assert.True(D2DPoint.NaN.IsNaN());
		}

		[Fact]
		public void DashStyleListLeavesCustomOutUnlessAsked()
		{
			Assert.Equal(5, D2DDashStyleExtensions.GetAvailableItems().Count);
			SortedDictionary<string, D2DDashStyle> all = D2DDashStyleExtensions.GetAvailableItems(true);
			Assert.Equal(D2DDashStyle.Custom, all["Custom"]);
			Assert.Equal(6, all.Count);
		}
	}

	public class D2DColorTests
	{
		[Fact]
		public void ConvertsToAndFromGdiAndPackedArgb()
		{
			Color gdi = Color.FromArgb(10, 20, 30, 40);
			Assert.Equal(gdi.ToArgb(), D2DColor.FromGDIColor(gdi).ToGDIColor().ToArgb());
			Assert.Equal(unchecked((int)0x80FF8000), D2DColor.FromInt(unchecked((int)0x80FF8000)).ToInt());
			Assert.Equal(Color.FromArgb(64, 65, 105, 225).ToArgb(), D2DColor.RGB(64, 65, 105, 225).ToInt());
			Assert.Equal(Color.FromArgb(255, 1, 2, 3).ToArgb(), D2DColor.RGB(1, 2, 3).ToInt());

			D2DColor halfRed = new D2DColor(0.5f, D2DColor.Red);
			Assert.Equal(Color.FromArgb(128, 255, 0, 0).ToArgb(), halfRed.ToInt());
			Assert.Equal(Color.White.ToArgb(), new D2DColor(1.5f, 2f, 1f, 1f).ToInt());
		}

		[Fact]
		public void BrightnessDecidesContrastAndShading()
		{
			Assert.Equal(255, D2DColor.White.Luminance());
			Assert.Equal(0, D2DColor.Black.Luminance());
			Assert.Equal(D2DColor.Black, D2DColor.Yellow.InverseBW());
			Assert.Equal(D2DColor.White, D2DColor.FromArgb(0, 0, 128).InverseBW());
			Assert.Equal(new D2DColor(1f, 0.5f, 0.5f, 0.5f), D2DColor.White.Darker(0.5f));
			Assert.Equal(new D2DColor(1f, 0.5f, 0.5f, 0.5f), D2DColor.Black.Lighter(0.5f));
			Assert.False(D2DColor.FromArgb(10, 10, 10).ColorsAreVisibleDifferent(new D2DColor(1f, 10 / 255f, 10 / 255f, 10 / 255f)));
			Assert.True(D2DColor.Black.ColorsAreVisibleDifferent(D2DColor.FromArgb(0, 0, 1)));
		}
	}

	public class D2DControlDrawingTests
	{
		private sealed class Canvas : D2DControl
		{
			private D2DBitmapGraphics layer;

			protected override void OnRender(D2DGraphics g)
			{
				g.Antialias = false;
				g.FillRectangle(new D2DRect(0, 0, 10, 10), D2DColor.Red);
				g.DrawLine(0, 20, 40, 20, D2DColor.FromArgb(0, 0, 255), 1f);
				g.PushClip(new D2DRect(20, 0, 5, 5));
				g.FillRectangle(new D2DRect(15, 0, 20, 10), D2DColor.Lime);
				g.PopClip();
				if (layer == null)
				{
					layer = Device.CreateBitmapGraphics(10, 10);
				}
				layer.BeginRender(D2DColor.Yellow);
				layer.EndRender();
				g.DrawBitmap(layer, new D2DRect(30, 30, 10, 10), 1f, D2DBitmapInterpolationMode.NearestNeighbor);
			}
		}

		[Fact]
		public void ControlPaintsWhatOnRenderDrawsOverItsBackColor()
		{
			using (var canvas = new Canvas { Size = new Size(40, 40), BackColor = Color.White })
			using (var bmp = new Bitmap(40, 40))
			{
				canvas.CreateControl();
				canvas.DrawToBitmap(bmp, new Rectangle(0, 0, 40, 40));
				Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(5, 5).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(12, 20).ToArgb());
				Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(22, 2).ToArgb());
				Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(17, 2).ToArgb());
				Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(22, 7).ToArgb());
				Assert.Equal(Color.Yellow.ToArgb(), bmp.GetPixel(35, 35).ToArgb());
				Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(25, 30).ToArgb());
			}
		}
	}
}
