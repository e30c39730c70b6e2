/*
 * Wraps a layer handle in a managed object by passing it to the D2DObject base constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace unvell.D2DLib
{
    public class D2DLayer : D2DObject
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public D2DLayer(IntPtr layerHandle)
            : base(layerHandle)
        {
        }
    }
}
