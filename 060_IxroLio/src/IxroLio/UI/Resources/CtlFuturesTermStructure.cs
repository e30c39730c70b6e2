namespace IxroLio.UI.Resources
{
    // Not in the source: the string decoders the controls call (their table is not in the source either, so
    // they return no text).
    internal static partial class CtlFuturesTermStructure
    {
        internal static string ResolveText(object key1, int id, int key2)
        {
            return "";
        }

        internal static string Ⴓ(object key1, int id, int key2)
        {
            return "";
        }

        internal static string DecodeString(object key1, int id, int key2)
        {
            return "";
        }

        internal static string DecodeText(object key1, int id, int key2)
        {
            return "";
        }

        internal static void ClearGridContainer(DevComponents.DotNetBar.SuperGrid.GridContainer container, char key1, int key2)
        {
            container.Rows.Clear();
        }
    }
}
