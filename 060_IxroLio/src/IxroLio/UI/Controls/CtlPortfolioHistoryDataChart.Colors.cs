using System.Drawing;
using System.Windows.Forms;
using calneVo;

namespace IxroLio.UI.Controls
{
    // DecodeString: the string table it reads is not in the source, so it returns no text.
    public sealed partial class CtlPortfolioHistoryDataChart
    {
        internal static string DecodeString(int id, int key1, int key2, int key3)
        {
            return "";
        }

        internal static int GetMessageId(ref Message m, int key1, char key2)
        {
            return m.Msg;
        }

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

        // Key types the string decoders are called with.
        internal sealed partial class ChartSelectors
        {
        }
    }
}
