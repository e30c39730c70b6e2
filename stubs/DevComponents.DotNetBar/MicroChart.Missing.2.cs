// Stand-in for DevComponents DotNetBar's MicroChart (see DotNetBar.cs): its anti-alias setting, held (022's area cells set it).
namespace DevComponents.DotNetBar
{
    public partial class MicroChart
    {
        public bool AntiAlias { get; set; }
    }
}
