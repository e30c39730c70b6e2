/*
 * Holds a Direct2D bitmap graphics object with its size and disposes the graphics once through
 * Dispose, after which IsDirty stays true.
 */
using System;
using unvell.D2DLib;

namespace App.Charting
{
  internal sealed class ChartSurface : IDisposable
  {
    private readonly D2DSize size;

    private D2DBitmapGraphics graphics;

    private bool isDirty;

    public ChartSurface(D2DBitmapGraphics graphics, D2DSize size)
    {
      Graphics = graphics;
      this.size = size;
    }

    public D2DBitmapGraphics Graphics
    {
      get { return graphics; }
      private set { graphics = value; }
    }

    public D2DSize Size
    {
      get { return size; }
    }

    public bool IsDirty
    {
      get { return isDirty; }
      private set { isDirty = value; }
    }

    protected void ReleaseResources(bool disposing)
    {
      // IsDirty is set by the first release, so any later call returns here and Graphics is never
      // disposed twice.
      if (IsDirty)
        return;

      if (disposing && Graphics != null)
      {
        Graphics.Dispose();
        Graphics = null;
      }

      IsDirty = true;
    }

    public void Dispose()
    {
      ReleaseResources(true);
      GC.SuppressFinalize(this);
    }
  }
}
