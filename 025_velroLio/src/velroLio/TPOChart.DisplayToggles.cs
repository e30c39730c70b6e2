/*
 * Event handlers that change display options held in GroupInfo.Options and then redraw the chart
 * control through TPOBar.RefreshControl. Each handler changes one option before the refresh, so
 * the redraw sees the new value.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using System;
using System.Windows.Forms;
using static velroLio.TPOProfitGroupInfo;
using StyleManager = DevComponents.DotNetBar.StyleManager;

namespace velroLio
{
    public partial class TPOChart : UserControl
    {
        /// <summary>
        /// Steps the position through LeftAndRight, Left, Right and back to LeftAndRight; any other
        /// value is left as it is, though the chart is still refreshed.
        /// </summary>
        private void CycleRacePosition(object c, EventArgs e)
        {
            if (this.GroupInfo.Options.IBAndORPosition == RaceAndORPositionEnum.LeftAndRight)
            {
                this.GroupInfo.Options.IBAndORPosition = RaceAndORPositionEnum.Left;
            }
            else if (this.GroupInfo.Options.IBAndORPosition == RaceAndORPositionEnum.Left)
            {
                this.GroupInfo.Options.IBAndORPosition = RaceAndORPositionEnum.Right;
            }
            else if (this.GroupInfo.Options.IBAndORPosition == RaceAndORPositionEnum.Right)
            {
                this.GroupInfo.Options.IBAndORPosition = RaceAndORPositionEnum.LeftAndRight;
            }
            // The refresh comes after the assignment so the chart draws with the new position.
            TPOBar.RefreshControl<Control>(this.chartControl, 'Ν', 'α');
        }

        private void TogglePocVolumeLine(object c, EventArgs e)
        {
            // Flips the flag, so two clicks return it to its prior state.
            this.GroupInfo.Options.IsPOCVolumeLineVisible = !this.GroupInfo.Options.IsPOCVolumeLineVisible;
            TPOBar.RefreshControl<Control>(this.chartControl, 't', 'X');
        }

        private void ToggleValueAreaVolume(object c, EventArgs e)
        {
            this.GroupInfo.Options.IsValueAreaVolumeVisible = !this.GroupInfo.Options.IsValueAreaVolumeVisible;
            TPOBar.RefreshControl<Control>(this.chartControl, 'µ', '\u0099');
        }

        private void OnChartMouseMove(object c, MouseEventArgs e)
        {
        }
    }
}
