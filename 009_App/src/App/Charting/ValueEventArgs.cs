namespace App.Charting
{
    /// <summary>
    /// The string decoder the chart files call under this name (the class was not in the source);
    /// its string table is not in the source, so it returns no text.
    /// </summary>
    internal partial class ValueEventArgs : System.EventArgs
    {
        internal static string DecodeString(int index, int key, object owner, int length)
        {
            return string.Empty;
        }

        internal static DevComponents.DotNetBar.ElementStyle GetBackgroundElementStyle<T0>(T0 control, int keyA, int keyB) where T0 : DevComponents.Editors.VisualControlBase
        {
            return control.BackgroundStyle;
        }

        internal static void SetValueChangedTrigger<T0>(T0 input, DevComponents.Editors.eTriggerType trigger, int keyA, int keyB) where T0 : DevComponents.Editors.NumericInputBase
        {
            input.ValueChangedTrigger = trigger;
        }
    }
}
