using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.GammaExposure.Classes;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Color = System.Drawing.Color;
using Label = System.Windows.Forms.Label;
using ResourceView = IxroLio.GammaExposure.Resources.CtlViewGammaExposure;
using ResourceStrikes = IxroLio.GammaExposure.Resources.CtlStrikes;
using ResourceExpiry = IxroLio.GammaExposure.Resources.CtlTradingClassExpiry;

namespace IxroLio.GammaExposure.Views
{
    // piece of CtlViewGammaExposure.Nested.cs: the controls of the gamma exposure charts
    public partial class CtlViewGammaExposure
    {
        internal sealed class ViewControls
        {
            internal Color PositiveColor;
            internal Color NegativeColor;
            internal System.Threading.Timer RefreshTimer;
            internal int Offset;
            internal bool IsLoading;
            internal StripLine ZeroLine;
            internal int Index;
            internal System.Windows.Forms.Timer UiTimer;
            internal EventHandler StrikesClicked;
            internal EventHandler ExpiriesClicked;
            internal EventHandler HistoryClicked;
            internal ToolStripMenuItem StrikesMenuItem;
            internal ContextMenuStrip ViewContextMenu;
            internal ToolStripMenuItem SignalsMenuItem;
            internal PanelEx ChartPanel;
            internal beeTableLayoutPanel LayoutPanel;
            internal Label TitleLabel;
            internal Label StatusLabel;
            internal NHRangeSlider StrikeRangeSlider;

            internal ViewControls()
            {
            }
        }
    }
}
