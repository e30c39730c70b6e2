using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;

namespace beeUI
{
    /// <summary>
    /// Custom cell editor that shows an image of an image list.
    /// That allows to specify the image size mode.
    /// </summary>
    public partial class ImageGridCell : GridImageEditControl
    {
        /// <summary>
        /// Size mode is applied after the base constructor runs, so it overrides whatever default
        /// that constructor set.
        /// </summary>
        public ImageGridCell(ImageList imageList, ImageSizeMode sizeMode) : base(imageList)
        {
            this.ImageSizeMode = sizeMode;
        }
    }
}
