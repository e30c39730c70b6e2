// StrategySettingsPanel3.SetButtonImage, the colour button's Image
// StrategySettingsPanel2.InitializeComponent sets, as the plain twin line of the panel's other colour button (((ButtonX)AccentColorButton).Image).
// The trailing keys are obfuscation and are ignored.
namespace StrategyPanels
{
    partial class StrategySettingsPanel3
    {
        internal static void SetButtonImage<T0, T1>(T0 button, T1 image, char key1, char key2) where T0 : DevComponents.DotNetBar.ButtonX where T1 : System.Drawing.Image
        {
            button.Image = image;
        }
    }
}
