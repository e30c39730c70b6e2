// Not in the source: the auto-brief setting AutoBrief2Collection reads when it is first used. Off unless
// set: the collection then keeps no working folder and loads no briefs (its twin AutoBriefCollection takes the same
// branch while its runner is not running).
namespace IxroLio.Search.Engine.AutoBrief2
{
    public static class AutoBriefSettings
    {
        public static bool IsEnabled { get; set; }
    }
}
