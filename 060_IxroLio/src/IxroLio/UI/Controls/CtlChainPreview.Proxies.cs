using System.ComponentModel;
using DevComponents.DotNetBar;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlChainPreview
    {
        internal static void ApplyLocalizedResources<T0, T1, T2>(T1 resources, T2 target, T0 name, char key1, int key2) where T1 : ComponentResourceManager
        {
            resources.ApplyResources(target, name as string);
        }

        internal static void ႷႠ<T0>(T0 control, eDotNetBarStyle style, int key1, int key2) where T0 : BaseItemControl
        {
            control.Style = style;
        }
    }
}
