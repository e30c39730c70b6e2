// Stand-in for DevComponents DotNetBar (see DotNetBar.cs): members 033's main window sets or wires at its start: the bar's tab closing
// event (MainRibbonForm.Constructor.cs and MainRibbonForm.Closing.cs attach and detach their handlers), the manager's customize menu switch
// (MainRibbonForm.g.cs), a dock tab's selected state (MainRibbonForm.WorkspaceClearing.cs), a gallery group's name and order and a label's
// image-to-text spacing (the designer wrappers). They hold their values; the stand-in bar closes no tab, so it raises no closing.
namespace DevComponents.DotNetBar
{
    public partial class Bar
    {
        public event DockTabClosingEventHandler DockTabClosing;
    }

    public partial class DotNetBarManager
    {
        public bool ShowCustomizeContextMenu { get; set; } = true;
    }

    public partial class DockContainerItem
    {
        public bool Selected { get; set; }
    }

    public partial class GalleryGroup
    {
        public string Name { get; set; }

        public int DisplayOrder { get; set; }
    }

    public partial class LabelItem
    {
        public int ImageTextSpacing { get; set; }
    }
}
