/*
 * Opens a form filled by a property grid, optionally showing a given object's properties.
 */
namespace MetaStockDataFeed
{
    public partial class griglia
    {
        public griglia()
        {
            InitializeComponent();
        }

        public griglia(object obj)
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates and stores the grid this line uses.
            PropertyGrid1.SelectedObject = obj;
        }
    }
}
