// Stand-in for AxSTOCKCHARTXLib.AxStockChartX (see AxStockChartX.cs): two members of the control's interface
// (044's _DStockChartX) that 008's ctlChart2 and its pieces call, on the same object store.
using STOCKCHARTXLib;

namespace AxSTOCKCHARTXLib
{
    public partial class AxStockChartX
    {
        // An order line: kept as an object under its key (RemoveOrder takes it away again).
        public bool AddOrder(string Key, string Header, double Price, double Quantity, OrderSide Side)
        {
            objects[Key] = new ChartObject { Text = Header, StartValue = Price };
            return true;
        }

        // Starts the user's drawing of a line study under the key (as AddUserTrendLine does for a trend line).
        public void DrawLineStudy(StudyType Type, string Key)
        {
            objects[Key] = new ChartObject();
        }
    }
}
