namespace beeAnalyzer
{
    /// <summary>
    /// Form per la visualizzazione di informazioni paricolareggiate sul motore risultati
    /// </summary>
    public partial class MyPropertygridForm
    {
        /// <summary>
        /// Shows the public properties of any object in a read-only-style inspector; obj may be any
        /// type, and null leaves the grid empty.
        /// </summary>
        public MyPropertygridForm(object obj)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because PropertyGrid1 does not exist before it.
            PropertyGrid1.SelectedObject = obj;
        }
    }
}
