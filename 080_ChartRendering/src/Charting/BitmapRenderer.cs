/*
 * Wraps a Direct2D bitmap graphics object with its size and owns the graphics until disposal. The
 * constructor stores both, and Dispose releases the graphics once, then marks the instance
 * disposed.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using unvell.D2DLib;

namespace Charting
{
    internal sealed class BitmapRenderer : IDisposable
    {
        /// <summary>
        /// Passes the format through as a string to string.Format, so a format that is not a string
        /// becomes null and string.Format throws ArgumentNullException.
        /// </summary>
        internal static string FormatText<T0, T1>(T0 format, T1 arg, int key, char salt) where T0 : class => string.Format(format as string, arg);

        private D2DBitmapGraphics _graphics;
        private bool _disposed;
        /// <summary>
        /// The size lives in this holder's Size member, written by the constructor and read by
        /// GetSize.
        /// </summary>
        private StockChartDX.OnHLineMovedEventArgs.LineMoveState _size = new StockChartDX.OnHLineMovedEventArgs.LineMoveState();

        public BitmapRenderer(D2DBitmapGraphics graphics, D2DSize size)
        {
            SetGraphics(graphics);
            _size.Size = size;
        }

        public D2DBitmapGraphics GetBitmapGraphics()
        {
            return _graphics;
        }

        private void SetGraphics(D2DBitmapGraphics value)
        {
            _graphics = value;
        }

        public D2DSize GetSize()
        {
            return _size.Size;
        }

        public bool GetIsDisposed()
        {
            return _disposed;
        }

        private void SetDisposed(bool value)
        {
            _disposed = value;
        }

        protected void ReleaseResources(bool disposing)
        {
            // This guard turns repeated Dispose calls into no-ops, so the graphics is disposed at
            // most once.
            if (GetIsDisposed()) return;
            // When disposing is false, the graphics is left untouched and only the disposed flag
            // is set.
            if (disposing)
            {
                if (GetBitmapGraphics() != null)
                {
                    GetBitmapGraphics().Dispose();
                }
                // After disposal, GetBitmapGraphics returns null instead of a disposed object.
                SetGraphics(null);
            }
            SetDisposed(true);
        }

        public void Dispose()
        {
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct StrokeStyle
        {
            internal unvell.D2DLib.D2DColor Color;
            internal unvell.D2DLib.D2DDashStyle DashStyle;
        }

        internal sealed class FrameState
        {
            internal bool isHovered;
            internal bool isLocked;
            internal float thickness;

            internal FrameState()
            {
            }
        }
    }
}
