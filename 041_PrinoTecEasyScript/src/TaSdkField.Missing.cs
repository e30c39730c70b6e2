// In no file: SyntheticGexData (048) calls Vlreg(periods) on a field of highs and one of lows and compares each bar
// with the value returned for it, reading NaN as no value. It gives, at each bar, the value of the least-squares line over
// the periods bars ending there (the curve of TechnicalAnalysis.Regression); bars before the first full window hold NaN.
namespace PrinoTec.EasyScript
{
    public partial class TaSdkField
    {
        public TaSdkField Vlreg(int periods)
        {
            int length = DataLength;
            var result = new TaSdkField(length, Name, double.NaN);
            if (periods < 2 || periods > length)
                return result;
            double sumX = periods * (periods - 1) / 2.0, sumXX = (periods - 1) * periods * (2.0 * periods - 1) / 6.0;
            double divisor = periods * sumXX - sumX * sumX;
            for (int i = periods - 1; i < length; i++)
            {
                double sumY = 0, sumXY = 0;
                for (int x = 0; x < periods; x++)
                {
                    double y = Data[i - periods + 1 + x];
                    sumY += y;
                    sumXY += x * y;
                }
                double b = (periods * sumXY - sumX * sumY) / divisor;
                double a = (sumY - b * sumX) / periods;
                result.Data[i] = a + b * (periods - 1);
            }
            return result;
        }
    }
}
