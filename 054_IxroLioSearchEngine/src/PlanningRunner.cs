// Written (not in the source): the string decoder the search classes call on this class. Its string table is not in
// the source, so it returns no text. Public: 033's start and shutdown name this class for Initialize and Terminate,
// which no file holds (see README).
namespace IxroLio.Search.Engine
{
    public static partial class PlanningRunner
    {
        internal static string Ⴀ(int key, int length, int check) => string.Empty;
    }
}
