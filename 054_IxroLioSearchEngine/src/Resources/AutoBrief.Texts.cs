// Not in the source: the auto-brief text that AutoBrief2Collection reads (the name of its folder). Its
// resource table (AutoBrief.resx) is not in the source, so the text is empty. The rest of the class is
// AutoBrief.Designer.cs (left out).
namespace IxroLio.Search.Engine.Resources
{
    internal sealed partial class AutoBrief
    {
        internal static string AutoBriefData => string.Empty;
    }
}
