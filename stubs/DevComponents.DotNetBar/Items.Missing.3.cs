// Stand-in for DotNetBar: an item's visual style and a progress bar item's colour table (the main window's ribbon
// items set them; both hold their values).
namespace DevComponents.DotNetBar
{
    public partial class BaseItem
    {
        public eDotNetBarStyle Style { get; set; }
    }

    public partial class ProgressBarItem
    {
        public eProgressBarItemColor ColorTable { get; set; }
    }
}
