// Not in the source: the string decoder the search classes call on this class. Its string table is not in
// the source, so it returns no text. Public: 033's start and shutdown name this class for Initialize and Terminate.
namespace IxroLio.Search.Engine
{
    public static partial class PlanningRunner
    {
        internal static string Ⴀ(int key, int length, int check) => string.Empty;

        /// <summary>
        /// Called by the start after beeExpertGenerator.PlanningRunner.Initialize. This class holds no timer, thread or
        /// planning set (the stored search plannings, SearchPlanning read by SerializationSupport.15.cs, are in no
        /// file), so there is nothing to load or arm.
        /// </summary>
        public static void Initialize()
        {
        }

        /// <summary>Called at shutdown; there is no timer or thread here to stop.</summary>
        public static void Terminate()
        {
        }
    }
}
