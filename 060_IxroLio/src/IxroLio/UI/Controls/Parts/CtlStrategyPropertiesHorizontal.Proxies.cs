namespace IxroLio.UI.Controls.Parts
{
    // Proxy wrappers of this part that no file of the tree declares (the class itself is not in the source).
    internal sealed partial class CtlStrategyPropertiesHorizontal
    {
        internal static double GetSecurityValue(galdaLio.Security security, int key1 = 0, char key2 = '\0')
        {
            return security.Last;
        }
    }
}
