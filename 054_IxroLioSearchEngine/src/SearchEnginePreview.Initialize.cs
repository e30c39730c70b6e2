// Not in the source: the start-up hook that the obfuscated classes' static constructors call before their
// first use. What it set up (the string tables) is not in the source, so it sets up nothing.
namespace IxroLio.Search.Engine
{
    public partial class SearchEnginePreview
    {
        internal static void Initialize()
        {
        }
    }
}
