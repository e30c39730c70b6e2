using System.Windows.Forms;
using System.Text;
using torraNix;
using renlaVel;
using zalneBex;
using beeUI;
using MySql.Data.MySqlClient;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.DataVisualization;
using System.Drawing;// Color
using System.Drawing.Drawing2D;
using System.Reflection.Emit;

namespace MetaStockDataFeed
{
    public partial class MetastockDataPreview : DevComponents.DotNetBar.Metro.MetroForm
    {
        internal static TitleCollection GetChartTitles(Chart chart, short key1, short key2)
        {
            return chart.Titles;
        }

        internal static void SetTitleText(Title title, string text, short key1, int key2)
        {
            title.Text = text;
        }

        public partial class TagPerPoints
        {
            public TagPerPoints(string Testo)
            {
                textStore.Value = Testo;
            }

            public string Testo
            {
                get
                {
                    return textStore.Value;
                }
                set
                {
                    this.textStore.Value = value;
                }
            }

            private images.TextHolder textStore = new images.TextHolder();

            internal static Color PickColor(int value, char key)
            {
                switch ((key ^ value) - 97)
                {
                    case 0:
                        return SystemColors.Control;
                    case 1:
                        return Color.Green;
                    case 2:
                        return Color.Red;
                    case 3:
                        return Color.Transparent;
                    case 4:
                        return Color.Yellow;
                    case 5:
                        return Color.White;
                    case 6:
                        return Color.LimeGreen;
                    case 7:
                        return Color.DarkRed;
                    default:
                        return default(Color);
                }
            }

            internal static void SetStyleClass(DevComponents.DotNetBar.ElementStyle style, string className, short key1, char key2)
            {
                style.Class = className;
            }

            internal static DevComponents.Editors.InputButtonSettings GetDropDownButton(DevComponents.Editors.DateTimeAdv.DateTimeInput input, char key1, char key2)
            {
                return input.ButtonDropDown;
            }

            internal static void SetButtonVisible(DevComponents.Editors.InputButtonSettings button, bool visible, char key1, char key2)
            {
                button.Visible = visible;
            }

            internal static DevComponents.Editors.DateTimeAdv.MonthCalendarItem GetMonthCalendarItem(DevComponents.Editors.DateTimeAdv.DateTimeInput input, short key1, int key2)
            {
                return input.MonthCalendar;
            }

            internal static void SetDisplayFormat(DevComponents.Editors.NumericInputBase input, string format, char key1, int key2)
            {
                input.DisplayFormat = format;
            }

            internal static void AddFormClosedHandler(Form form, FormClosedEventHandler handler, short key1, int key2)
            {
                form.FormClosed += handler;
            }

            internal static string ReadString(MySqlDataReader reader, int column, char key1, short key2)
            {
                return reader.GetString(column);
            }

            internal static string GetPortfolioPath(Portfolio portfolio, short key1, char key2)
            {
                return portfolio.Path as string;
            }

            internal static void ClearCollection(System.Collections.CollectionBase collection, short key1, short key2)
            {
                collection.Clear();
            }

            internal static int GetColumnDisplayIndex(DevComponents.AdvTree.ColumnHeader column, short key1, char key2)
            {
                return column.DisplayIndex;
            }

            internal static bool IsNodeSelected(DevComponents.AdvTree.Node node, char key1, short key2)
            {
                return node.IsSelected;
            }

            internal static Form ShowTaskErrorDialog(string caption, string text, bool flag, IWin32Window owner, char key1, int key2)
            {
                return (Form)beeDialogs.ShowTaskError(caption, text, flag, owner);
            }

            internal static bool IsAdminUser(short key1, char key2)
            {
                return calneVo.UserInfo.Admin;
            }

            internal static void SetLegendBackColor(Legend legend, Color color, char key1, short key2)
            {
                legend.BackColor = color;
            }
        }
    }
}
