/*
 * Declares the abstract contract for writing a SymbolSelection to a BinaryWriter and reading one
 * back from a MemoryStream, with concrete subclasses supplying both directions.
 */
namespace DataFeed
{
    using calneVo;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using DevComponents.Editors;
    using System.Windows.Forms;

    public abstract class SymbolSelectionSerializer
    {
        protected SymbolSelectionSerializer()
        {
        }

        public abstract void SaveBinaryWriter(System.IO.BinaryWriter bw, SymbolSelection s);
        public abstract SymbolSelection ReadBinaryReader(System.IO.MemoryStream ms);
    }
}
