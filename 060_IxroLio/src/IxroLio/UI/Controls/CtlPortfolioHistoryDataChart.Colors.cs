using System.Drawing;
using calneVo;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataChart
    {
        internal static Color PickSeriesColor(char first, int second)
        {
            // Only first XOR second in 15..17 yields a color; anything else returns
            // default(Color), which is empty rather than black.
            switch ((first ^ second) - 15)
            {
                case 0:
                    return Color.DarkGoldenrod;
                case 1:
                    return Color.Cyan;
                case 2:
                    return Color.Navy;
                default:
                    return default(Color);
            }
        }

        public partial class ChartStatus
        {
            /// <summary>
            /// keyA and keyB do not affect the result; the same folder is always returned.
            /// </summary>
            internal static string GetAppDataPath(short keyA, short keyB)
            {
                return UserFolders.AppData;
            }
        }
    }
}
