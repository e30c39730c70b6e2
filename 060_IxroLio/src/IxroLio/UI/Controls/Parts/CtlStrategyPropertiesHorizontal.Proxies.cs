namespace IxroLio.UI.Controls.Parts
{
    // Proxy wrappers of this part that no file of the tree declares (the class itself is not in the source).
    public sealed partial class CtlStrategyPropertiesHorizontal
    {
        internal static double GetSecurityValue<T0>(T0 security, int key1 = 0, char key2 = '\0') where T0 : galdaLio.Security
        {
            return security.Last;
        }

        internal static void SetShowUpDown<T0>(T0 input, bool value, char key1, int key2) where T0 : DevComponents.Editors.NumericInputBase
        {
            input.ShowUpDown = value;
        }
    }
}
