// Which the scanner, the pair monitor and the spread view open and
// which names these members on other classes that no file holds: its control holder (the layout panel and button its designer
// creates, the components it disposes), and the decoders and theme images of its icon path and picture. The decoders' table
// and the images' resource set are not in the source, so the decoders return no text and the images null; the trailing key
// arguments are ignored.
using System;
using System.Drawing;

namespace lorriTix.Resources.Classes
{
    internal sealed partial class CointegrationPair_it
    {
        internal sealed class ControlSet
        {
            internal beeUI.beeTableLayoutPanel Ⴐ;
            internal DevComponents.DotNetBar.ButtonX Ⴃ;
            internal System.ComponentModel.IContainer Ⴈ;
        }
    }

    internal sealed partial class CointegrationPair
    {
        internal static string Ⴐ(int key1, Type key2, int key3)
        {
            return string.Empty;
        }
    }
}

namespace lorriTix.Resources.Forms
{
    internal sealed partial class frmNotifyOutOfMemory
    {
        internal static Bitmap ႼႤ()
        {
            return null;
        }

        internal static Bitmap ႼႣ()
        {
            return null;
        }
    }
}

namespace App.Grids
{
    internal sealed partial class RealMarketSettingsForm
    {
        internal static string DecodeCachedString(char key1, int key2, int key3)
        {
            return string.Empty;
        }
    }
}
