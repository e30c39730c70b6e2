namespace lorriTix
{
    /// <summary>
    /// Result of one z-score band backtest of a pair (AngleMath.RunZScoreBacktest): the entry
    /// levels, the profit and loss and the trade statistics. The copy constructor copies every field.
    /// </summary>
    public partial class ZScoreBacktestResult
    {
        public double upLevel;
        public double downLevel;
        public double profitLoss;
        public double drawDown;
        public int numTrades;
        public int numWinning;
        public int numLosing;
        public double avgWinning;
        public double avgLosing;
        public int barsInPosition;
        public int finalPosition;
        public int barsFromFinalEntry;
        public double plStdDev;
        public ZScoreBacktestResult()
        { }
        public ZScoreBacktestResult(ZScoreBacktestResult rhs)
        {
            // A null source leaves every field at its default, the same as the empty constructor.
            if (rhs == null)
                return;
            upLevel = rhs.upLevel;
            downLevel = rhs.downLevel;
            profitLoss = rhs.profitLoss;
            drawDown = rhs.drawDown;
            numTrades = rhs.numTrades;
            numWinning = rhs.numWinning;
            numLosing = rhs.numLosing;
            avgWinning = rhs.avgWinning;
            avgLosing = rhs.avgLosing;
            barsInPosition = rhs.barsInPosition;
            finalPosition = rhs.finalPosition;
            barsFromFinalEntry = rhs.barsFromFinalEntry;
            plStdDev = rhs.plStdDev;
        }
    }

}
