using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Xml.Serialization;
namespace beeUI
{
    public partial class HighlightGridCell : PriceGridCell
    {

    }
}
