using System.Windows.Forms;

namespace beeOptimizer
{
    // The window the ResultAnalyzer's property buttons open (.10, .13: new
    // PropertyGridForm(obj).Show(); .9: PropertyGridForm.ShowThings(this)): a property grid, filling the window, on the
    // object it is given.
    public class PropertyGridForm : Form
    {
        private readonly PropertyGrid grid = new PropertyGrid();

        public PropertyGridForm(object selected)
        {
            grid.Dock = DockStyle.Fill;
            grid.Name = "PropertyGrid";
            grid.SelectedObject = selected;
            Controls.Add(grid);
            Name = "PropertyGridForm";
        }

        public static void ShowThings(object selected)
        {
            new PropertyGridForm(selected).Show();
        }
    }
}
