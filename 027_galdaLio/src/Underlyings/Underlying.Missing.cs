// In no file: SyntheticGexData (048) builds its synthetic history from SerieFirst_A5, one value per bar, and the
// history panel labels those values with the bars of HistoricalData by the same index: it is the underlying's bar series.
using DataFeed;

namespace galdaLio.Underlyings
{
    public partial class Underlying
    {
        public BarSerie SerieFirst_A5 => HistoricalData;
    }
}
