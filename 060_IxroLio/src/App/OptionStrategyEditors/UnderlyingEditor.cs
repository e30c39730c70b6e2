namespace App.OptionStrategyEditors
{
    // Not in the source: the string decoder the editors call (its table is not in the source either, so it
    // returns no text).
    internal static partial class UnderlyingEditor
    {
        internal static string LookupText(object key1, int id, int key2, object key3)
        {
            return "";
        }

        internal static object GetElementValue(galdaLio.Strategies.SnapshotPropertyElement element, char key1, int key2)
        {
            return element.ElementValue;
        }
    }
}
