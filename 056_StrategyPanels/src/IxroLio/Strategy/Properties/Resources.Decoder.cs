// Out with them: the string decoder of
// IxroLio.Strategy.Properties.Resources, which PositionImportControl.4 calls as DecodeString and SecurityPickerForm as
// DecodeText (one table: their keys lie in one range; SecurityPickerForm's calls are pointed at DecodeString). Its
// table is not in the source: it returns no text.
namespace IxroLio.Strategy.Properties
{
    internal partial class Resources
    {
        internal static string DecodeString(int index, int key, int length)
        {
            return string.Empty;
        }
    }
}
