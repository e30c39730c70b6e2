using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmShortPutExercise
    {
        internal static MetroColorGeneratorParameters GetMetroColorParameters(int key1, char key2)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }
    }
}
