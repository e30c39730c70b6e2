namespace IxroLio.UI
{
    // String decoder: the table it reads is not in the source, so it returns no text.
    public static partial class SerializationSupport
    {
        internal static string Ⴄ(object key1, int id, int key2, int key3)
        {
            return "";
        }

        internal static void SetValueChangedTrigger<T0>(T0 input, DevComponents.Editors.eTriggerType trigger, int key1, int key2) where T0 : DevComponents.Editors.NumericInputBase
        {
            input.ValueChangedTrigger = trigger;
        }
    }
}
