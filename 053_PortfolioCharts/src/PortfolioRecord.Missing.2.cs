using System.IO;

namespace PortfolioCharts
{
    // The record copy StrategyPartControl.WorkflowMenus reads before parsing, which no
    // file holds (as its twin GridPartControl.Commands copies it with calneVo.LoadSave.Read).
    internal sealed partial class PortfolioRecord
    {
        internal static void ReadRecord<T0, T1>(T1 reader, T0 buffer, char key1, int key2) where T0 : MemoryStream where T1 : BinaryReader => calneVo.LoadSave.Read(reader, buffer);
    }
}
