// Stand-in for the Nevron UI kit: the members the main window's designer (033 MainRibbonForm.g.cs; its twins
// MainRibbonForm.3.2.Designer.cs and frmMain_.InitializeComponent.cs name them plainly) reaches through its call
// wrappers: an element's style, an item's content alignment, a control's state tracking, a decorator's fill and stroke, a
// stroke's rounding, a fill's style, a palette host's palette, a drop-down's popup and the popup's size, a host
// command's width and text. They hold their values.
namespace Nevron.UI
{
    public partial class NThemableElement
    {
        public NUIElementStyle Style { get; set; } = new NUIElementStyle();
    }
    public partial class NImageAndTextItem
    {
        public System.Drawing.ContentAlignment ContentAlignment { get; set; }
    }
}

namespace Nevron.UI.WinForm
{
    public partial class NControl
    {
        public bool StateTracking { get; set; }
    }
}

namespace Nevron.UI.WinForm.Controls
{
    public partial class NPopup
    {
        public new Nevron.GraphicsCore.NSize Size { get; set; }
        public PopupSizeStyle SizeStyle { get; set; }
    }
    public partial class NDecorator
    {
        public NFillInfo FillInfo { get; } = new NFillInfo();
        public NStrokeInfo StrokeInfo { get; } = new NStrokeInfo();
    }
    public partial class NFillInfo
    {
        public FillStyle FillStyle { get; set; }
    }
    public partial class NStrokeInfo
    {
        public int Rounding { get; set; }
    }
    public partial class NPaletteUIElementHost
    {
        public NPalette Palette { get; } = new NPalette();
    }
    public partial class NPopupDropDownControl
    {
        public NPopup Popup { get; } = new NPopup();
    }
    public partial class NControlHostCommand
    {
        public int PreferredWidth { get; set; }
        public string ControlText { get; set; }
    }
}
