using System.IO;
using calneVo;

namespace fenviLin.TradingObjects
{
    /// <summary>
    /// Represents the Consecutive Winning Series Data of the winning strategy.
    /// </summary>
    public class ConsecutiveWinningSeriesData
    {
        #region Declarations
        /// <summary>
        /// Header value written first and checked on load, so data of another type is rejected
        /// instead of misread.
        /// </summary>
        private const int MAGIC_NUMBER = 812283722;
        /// <summary>
        /// Written after the magic number. The loader reads it but does not branch on it yet.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        private double _ConsecutiveWinners;
        private double _NumOfSeries;
        private double _PercNumOfSeries;
        private double _AverageGainSeries;
        private double _AveragoLossNextTrade;
        #endregion

        /// <summary>
        /// Initalizes a new instance of the <see cref="ConsecutiveWinningSeriesData" /> /class.
        /// </summary>
        public ConsecutiveWinningSeriesData()
        {

        }

        /// <summary>
        /// Initalizes a new instance of the <see cref="ConsecutiveWinningSeriesData" /> /class.
        /// </summary>
        /// <param name="averagoLossNextTrade">The averago loss next trade.</param>
        /// <param name="averageGainSeries">The average gain series.</param>
        /// <param name="numOfSeries">The number of series.</param>
        /// <param name="consecutiveWinners">The consecutive winners.</param>
        public ConsecutiveWinningSeriesData(double averagoLossNextTrade, double averageGainSeries, double numOfSeries, double consecutiveWinners)
        {
            _AveragoLossNextTrade = averagoLossNextTrade;
            _AverageGainSeries = averageGainSeries;
            _NumOfSeries = numOfSeries;
            _ConsecutiveWinners = consecutiveWinners;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the averago loss next trade.
        /// </summary>
        /// <value>
        /// The averago loss next trade.
        /// </value>
        public double AveragoLossNextTrade
        {
            get { return _AveragoLossNextTrade; }
            set { _AveragoLossNextTrade = value; }
        }

        /// <summary>
        /// Gets or sets the average gain series.
        /// </summary>
        /// <value>
        /// The average gain series.
        /// </value>
        public double AverageGainSeries
        {
            get { return _AverageGainSeries; }
            set { _AverageGainSeries = value; }
        }

        /// <summary>
        /// Gets or sets the percentage of number of series.
        /// </summary>
        /// <value>
        /// The percentage number of series.
        /// </value>
        public double PercNumOfSeries
        {
            get { return _PercNumOfSeries; }
            set { _PercNumOfSeries = value; }
        }

        /// <summary>
        /// Gets or sets the number of series.
        /// </summary>
        /// <value>
        /// The number of series.
        /// </value>
        public double NumOfSeries
        {
            get { return _NumOfSeries; }
            set { _NumOfSeries = value; }
        }

        /// <summary>
        /// Gets or sets the consecutive winners.
        /// </summary>
        /// <value>
        /// The consecutive winners.
        /// </value>
        public double ConsecutiveWinners
        {
            get { return _ConsecutiveWinners; }
            set { _ConsecutiveWinners = value; }
        }
        #endregion

        #region Methods


        /// <summary>
        /// Saves the binary writer.
        /// </summary>
        /// <param name="bw">The binary writer.</param>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer writes nothing, and no error is raised.
            if (bw != null)
            {
                // The record is built in a separate buffer first and then passed to LoadSave.Write
                // together with the outer writer.
                using (MemoryStream m = new MemoryStream())
                {
                    using (BinaryWriter w = new BinaryWriter(m))
                    {
                        w.Write(MAGIC_NUMBER);
                        w.Write(BINARYWRITER_VERSION);
                        // Field order here is the format. ReadBinaryReader reads the same five
                        // doubles in this exact order, so both methods must change together.
                        w.Write(_ConsecutiveWinners);
                        w.Write(_NumOfSeries);
                        w.Write(_PercNumOfSeries);
                        w.Write(_AverageGainSeries);
                        w.Write(_AveragoLossNextTrade);
                        // Runs inside the using block, before the inner writer is disposed, so the
                        // buffer is still open when it is handed over.
                        calneVo.LoadSave.Write(bw, m);
                    }
                }
            }
        }


        /// <summary>
        /// Reads the binary reader.
        /// </summary>
        /// <param name="br">The br.</param>
        /// <returns></returns>
        internal static ConsecutiveWinningSeriesData ReadBinaryReader(BinaryReader br)
        {
            // Returns null for a null reader or a magic-number mismatch. Callers must handle both.
            ConsecutiveWinningSeriesData Risultato;


            if (br == null)
            {
                Risultato = null;
            }
            else
            {
                using (var m = new MemoryStream())
                {
                    // Fills m from br. The position is then moved back to the start, because
                    // reading begins at the current position.
                    calneVo.LoadSave.Read(br, m);
                    m.Seek(0, SeekOrigin.Begin);

                    using (var r = new BinaryReader(m))
                    {
                        // A mismatch stops here, and nothing beyond the header is read from the
                        // buffer.
                        if (r.ReadInt32() != MAGIC_NUMBER)
                        {
                            Risultato = null;

                            return Risultato;
                        }

                        // Reads the version only to move past it. Any future change to the layout
                        // would need a check here.
                        r.ReadInt32();

                        // The doubles are read in the order SaveBinaryWriter wrote them. If that
                        // order differs, the values load into the wrong fields without any error.
                        Risultato = new ConsecutiveWinningSeriesData()
                                            {
                                                _ConsecutiveWinners = r.ReadDouble(),
                                                _NumOfSeries = r.ReadDouble(),
                                                _PercNumOfSeries = r.ReadDouble(),
                                                _AverageGainSeries = r.ReadDouble(),
                                                _AveragoLossNextTrade = r.ReadDouble()
                                            };
                    }
                }
            }

            return Risultato;
        }

        #endregion
    }

}
