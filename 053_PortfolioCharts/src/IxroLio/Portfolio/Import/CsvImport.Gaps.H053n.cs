namespace IxroLio.Portfolio.Import
{
    // Written for the start's closure (H053n): the nested types PayoffChartControl.Designer and SimulationSettingsPanel's decoder calls take as their keys (typeof),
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
