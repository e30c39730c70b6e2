// Pieces of MetastockImporter_ that its other files call and the tree does not hold: the closure
// classes of SetSupportMultiple and Initialize.
namespace MetaStockDataFeed
{
    public partial class MetastockImporter_
    {
        private sealed class ReloadContext
        {
            public MetastockImporter_ Owner;
            public bool isChecked;

            public void ReloadTree()
            {
                Owner.ReloadDirectory(Owner.periodicity, isChecked);
            }
        }

        private sealed class InitializeContext
        {
            public MetastockImporter_ Importer;
            public global::DataFeed.SymbolSelection Selection;

            public void ApplySelection()
            {
                Importer.InitializeSelection(Selection);
            }
        }
    }
}
