// Written (not in the source): the string decoder the search classes call on this class. Its string table is not in
// the source, so it returns no text.
namespace IxroLio.Search.Engine
{
    internal static partial class PlanningRunner
    {
        internal static string Ⴀ(int key, int length, int check) => string.Empty;
    }
}
