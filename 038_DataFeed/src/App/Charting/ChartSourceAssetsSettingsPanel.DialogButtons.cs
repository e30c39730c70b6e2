/*
 * Handles the panel's cancel and continue button clicks by forwarding them to FireOnCancel and
 * FireOnContinue. The other static helpers each wrap a single property read or write, or one call,
 * on a grid, combo box, form, element style or bar series. Each one acts only when the XOR of its
 * two numeric arguments equals a fixed constant; otherwise it returns a fixed fallback or does
 * nothing. None of them keeps any state.
 */
using DataFeed;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;

namespace App.Charting
{
    internal sealed partial class ChartSourceAssetsSettingsPanel : IChartSourceAssetsSettingsControl
    {
        /// <summary>
        /// Ignores sender and event arguments.
        /// </summary>
        private void OnCancelClicked(object sender, EventArgs e)
        {
            FireOnCancel();
        }

        private void OnContinueClicked(object sender, EventArgs e)
        {
            FireOnContinue();
        }

        /// <summary>
        /// The colour depends on the XOR minus 109: 0 gives Coral, 1 Transparent, 2 Red, and
        /// anything else the empty default Color. For example, first 100 and second 9 XOR to 109,
        /// which selects Coral.
        /// </summary>
        internal static Color ResolveStatusColor(short first, char second)
        {
            switch ((first ^ second) - 109)
            {
                case 0:
                    return Color.Coral;
                case 1:
                    return Color.Transparent;
                case 2:
                    return Color.Red;
                default:
                    return default(Color);
            }
        }

        /// <summary>
        /// Stays null unless the XOR is 49; the as cast also gives null when PrimaryGrid is not a
        /// GridPanel.
        /// </summary>
        internal static GridPanel GetPrimaryGridPanel<T>(T grid, int first, int second) where T : SuperGridControl
        {
            GridContainer container = null;
            if (((second ^ first) - 49) == 0)
            {
                container = grid.PrimaryGrid;
            }
            return container as GridPanel;
        }

        /// <summary>
        /// Any other pair leaves DrawMode unchanged.
        /// </summary>
        internal static void SetComboBoxDrawMode<T>(T comboBox, DrawMode drawMode, char first, int second) where T : ComboBox
        {
            if (((second ^ first) - 105) == 0)
            {
                comboBox.DrawMode = drawMode;
            }
        }

        /// <summary>
        /// Any pair whose XOR is not 102 returns true without consulting UserInfo.Admin.
        /// </summary>
        internal static bool HasAdminAccess(int first, int second)
        {
            if (((first ^ second) - 102) == 0)
            {
                return UserInfo.Admin;
            }
            return true;
        }

        /// <summary>
        /// Any pair whose XOR is not 92 returns true instead of the real TopMost value.
        /// </summary>
        internal static bool GetFormTopMost<T>(T form, short first, short second) where T : Form
        {
            if (((first ^ second) - 92) == 0)
            {
                return form.TopMost;
            }
            return true;
        }

        internal static void SetElementBorderLeft<T>(T style, DevComponents.DotNetBar.eStyleBorderType borderType, short first, int second) where T : DevComponents.DotNetBar.ElementStyle
        {
            if (((second ^ first) - 61) == 0)
            {
                style.BorderLeft = borderType;
            }
        }

        /// <summary>
        /// Any pair whose XOR is not 97 returns a fixed constant instead of the bar's High.
        /// </summary>
        internal static double GetBarHigh<T>(T bar, int first, int second) where T : BarInterface
        {
            if (((first ^ second) - 97) == 0)
            {
                return bar.High;
            }
            return 0.6614670637501793;
        }

        /// <summary>
        /// Any pair whose XOR is not 63 returns the second argument itself as the index.
        /// </summary>
        internal static int FindBarIndexByDate<T>(T series, DateTime date, char first, int second) where T : BarSerieInterface
        {
            if (((second ^ first) - 63) == 0)
            {
                return series.FindIndexByExactDate(date);
            }
            return second;
        }

        /// <summary>
        /// Any pair whose XOR is not 21 leaves AllowSelection unchanged.
        /// </summary>
        internal static void SetGridElementSelection<T>(T element, bool allowSelection, short first, short second) where T : GridElement
        {
            if (((second ^ first) - 21) == 0)
            {
                element.AllowSelection = allowSelection;
            }
        }
    }
}
