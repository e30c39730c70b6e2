using DevComponents.DotNetBar;

namespace IxroLio.UI.Forms.Portfolio
{
    public partial class FrmAnalysisOutputSetup
    {
        internal static ElementStyle GetBackgroundStyle<T0>(T0 control, char key1, int key2) where T0 : BaseItemControl
        {
            return control.BackgroundStyle;
        }

        // Clears the rows; the columns stay, since this version creates them once and SetColumnsLayout needs them (a guess).
        internal static void ResetGridContainer<T0>(T0 container, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            container.Rows.Clear();
        }
    }
}
