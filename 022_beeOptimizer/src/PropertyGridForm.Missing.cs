using System.Windows.Forms;

namespace beeOptimizer
{
    // The window the ResultAnalyzer's property buttons open (.ColumnsLayout, .Surface3D: new
    // PropertyGridForm(obj).Show(); .HistoryFiles: PropertyGridForm.ShowThings(this)): a property grid, filling the window, on the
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
