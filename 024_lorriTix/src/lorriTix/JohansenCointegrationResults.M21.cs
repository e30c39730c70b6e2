// The resolver set-up that the static constructor of App.Grids.ChartSettingsForm (ChartSettingsForm.2.cs) calls on this class and
// that no file holds (M21): the same set-up the resource classes' static constructors make under another name
// (Resources.Controls.ctlCointegrationMonitor.InitializeResolver).
namespace lorriTix
{
    public partial class JohansenCointegrationResults
    {
        internal static void Ⴓ()
        {
            Resources.Controls.ctlCointegrationMonitor.InitializeResolver();
        }
    }
}
