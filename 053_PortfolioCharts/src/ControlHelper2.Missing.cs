using System.Windows.Forms;

namespace PortfolioCharts
{
    // ControlHelper2: no file holds the class. Here only the name and text setters RenameDialog's designer calls
    //; the members other left-out files call through it are not written.
    internal static partial class ControlHelper2
    {
        internal static void SetName(Control control, string name, char key1, char key2)
        {
            control.Name = name;
        }

        internal static void SetText(Control control, string text, int key1, char key2)
        {
            control.Text = text;
        }
    }
}
