// ExposureGridControl.GetResourceObject, the designer resource
// StrategySettingsPanel2.InitializeComponent sets as its colour button's image, as the plain twin line of the panel's other colour button
// (resources.GetObject). The trailing keys are obfuscation and are ignored.
namespace StrategyPanels
{
    partial class ExposureGridControl
    {
        internal static object GetResourceObject<T0, T1>(T1 resources, T0 name, char key1, int key2) where T0 : class where T1 : System.Resources.ResourceManager
        {
            return resources.GetObject(name as string);
        }
    }
}
