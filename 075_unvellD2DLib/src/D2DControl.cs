using System;
using System.Drawing;
using System.Windows.Forms;

namespace unvell.D2DLib.WinForm
{
	/// <summary>
	/// Control that draws itself through D2DGraphics: override OnRender. Each frame is drawn into
	/// the device's bitmap and then copied to the window.
	/// </summary>
	public partial class D2DControl : Control
	{
		private D2DDevice device;
		private D2DGraphics graphics;
		private D2DBitmap backgroundImage;

		public D2DControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.Opaque, true);
		}

		public D2DDevice Device
		{
			get
			{
				if (device == null)
				{
					device = D2DDevice.FromHwnd(Handle);
					graphics = new D2DGraphics(device);
				}
				return device;
			}
		}

		public new D2DBitmap BackgroundImage
		{
			get { return backgroundImage; }
			set
			{
				if (backgroundImage != value)
				{
					backgroundImage = value;
					Invalidate();
				}
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Device.Resize();
			graphics.BeginRender(D2DColor.FromGDIColor(BackColor));
			if (backgroundImage != null)
			{
				graphics.DrawBitmap(backgroundImage, ClientRectangle);
			}
			OnRender(graphics);
			graphics.EndRender();
			e.Graphics.DrawImageUnscaled(graphics.context.Bitmap, 0, 0);
		}

		protected virtual void OnRender(D2DGraphics g)
		{
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			if (device != null)
			{
				device.Resize();
			}
			base.OnSizeChanged(e);
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && device != null)
			{
				device.Dispose();
				device = null;
				graphics = null;
			}
			base.Dispose(disposing);
		}
	}
}
