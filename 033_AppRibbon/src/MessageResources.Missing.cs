// App.Ribbon.MessageResources, in no file. FrmNotifyFeatureTriggerLevels.cs reads
// its four texts and two builders name it as a decoder key (typeof). Its texts come from a decoder table that is not in
// the source, so they are empty.
namespace App.Ribbon
{
    internal static class MessageResources
    {
        internal static string LookupMessage()
        {
            return string.Empty;
        }

        internal static string LookupLabel()
        {
            return string.Empty;
        }

        internal static string LookupTitle()
        {
            return string.Empty;
        }

        internal static string LookupText()
        {
            return string.Empty;
        }
    }
}
