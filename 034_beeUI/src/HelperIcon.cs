/*
 * Builds an Icon from any image by scaling it to a square bitmap, encoding that bitmap as PNG, and
 * writing the PNG bytes after a fixed header. The header's size, length and offset bytes are
 * filled in before the Icon is read back from memory.
 */
using System.Linq;
using System.Drawing;
using System.IO;

using System.Windows.Forms;
using System.ComponentModel.DataAnnotations;


using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;


using SuperGridControl = DevComponents.DotNetBar.SuperGrid.SuperGridControl;
using Color = System.Drawing.Color;
using DataGridView = System.Windows.Forms.DataGridView;
using DataGridViewCellStyle = System.Windows.Forms.DataGridViewCellStyle;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;
using DataGridViewColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode;
using DataGridViewColumnSortMode = System.Windows.Forms.DataGridViewColumnSortMode;
using DataGridViewHeaderBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle;
using Stream = System.IO.Stream;
using DataGridViewCell = System.Windows.Forms.DataGridViewCell;

namespace beeUI
{
    public static partial class HelperIcon
    {

        /// <summary>
        /// The size is both the side in pixels of the scaled bitmap and the value written into the
        /// header; the image is stretched to a square whatever its aspect ratio.
        /// </summary>
        public static Icon PngIconFromImage(Image img, int size = 16)
        {
            byte[] PngByteArr;
            byte[] IcoHeader = { 0, 0, 1, 0, 1, 0, 0, 0, 0, 0, 1, 0, 24, 0, 0, 0, 0, 0, 0, 0, 0, 0 };

            Icon icon;

            using (var msImg = new MemoryStream())
            using (var bm = new Bitmap(img, new Size(size, size)))
            {
                bm.Save(msImg, System.Drawing.Imaging.ImageFormat.Png);
                PngByteArr = msImg.ToArray();
            }

            using (var mIcoStream = new MemoryStream())
            {
                // Values of 256 or more are stored as 0 rather than cut by the byte cast, which
                // would turn 300 into 44. The bitmap is already made, so the PNG keeps the full
                // size.
                if (size >= 256)
                    size = 0;

                IcoHeader[6] = (byte)size;
                IcoHeader[7] = (byte)size;
                // The PNG length is written low byte first: 1000 bytes (0x3E8) gives E8, 03, 00,
                // 00.
                IcoHeader[14] = (byte)(PngByteArr.Length & 0xFF);
                IcoHeader[15] = (byte)(PngByteArr.Length >> 0x8);
                IcoHeader[16] = (byte)(PngByteArr.Length >> 0x10);
                IcoHeader[17] = (byte)(PngByteArr.Length >> 0x18);
                // The header length (22) is the offset where the PNG bytes begin, since they are
                // written straight after it.
                IcoHeader[18] = (byte)IcoHeader.Length;

                mIcoStream.Write(IcoHeader, 0, IcoHeader.Length);
                mIcoStream.Write(PngByteArr, 0, PngByteArr.Length);

                // Rewind so the Icon constructor reads from the header, not from the end of the
                // stream.
                mIcoStream.Position = 0;

                icon = new Icon(mIcoStream);
            }

            return icon;
        }
    }
}
