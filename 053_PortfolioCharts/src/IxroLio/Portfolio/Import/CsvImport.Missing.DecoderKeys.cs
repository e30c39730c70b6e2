namespace IxroLio.Portfolio.Import
{
    // The nested types PayoffChartControl.Designer and SimulationSettingsPanel's decoder calls take as their keys (typeof),
    // which no file holds; they carry nothing.
    public static partial class CsvImport
    {
        internal sealed class ParserState
        {
        }

        internal sealed class RowState
        {
        }
    }
}
