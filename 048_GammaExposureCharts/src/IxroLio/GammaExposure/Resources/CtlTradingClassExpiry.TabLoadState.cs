// Written: the state holder of the gamma exposure view (CtlViewGammaExposure.expiryController) is in no file; its members
// and their types are taken from the view's pieces that read and set them (its designer creates the controls).
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GammaExposureCharts;

namespace IxroLio.GammaExposure.Resources
{
    internal static partial class CtlTradingClassExpiry
    {
        internal sealed class TabLoadState
        {
            internal IContainer Components;
            internal PanelEx PositiveColor;
            internal beeUI.beeTableLayoutPanel IsLoading;
            internal Label ExpiriesClicked;
            internal ProgressBarX SignalsMenuItem;
            internal SuperTabControlPanel StrikesMenuItem;
            internal SuperTabItem LayoutPanel;
            internal SuperTabControlPanel UiTimer;
            internal GammaExposurePanel DataSource;
            internal EventHandler CompletedHandler;
            internal CancellationTokenSource Cancellation;
            internal ThreadSafeBool IsRunning;
            internal DateTime LastRefresh;
        }
    }
}
