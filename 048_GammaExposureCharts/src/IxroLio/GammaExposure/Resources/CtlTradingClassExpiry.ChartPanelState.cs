// Written: the state holder of the strikes chart (GammaExposureChartControl2.viewModel) is in no file; its members and
// their types are taken from the control's pieces that read and set them.
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using GammaExposureCharts;
using Nevron.UI.WinForm.Controls;

namespace IxroLio.GammaExposure.Resources
{
    internal static partial class CtlTradingClassExpiry
    {
        internal sealed class ChartPanelState
        {
            internal IContainer Components;
            internal ComboBox ExpiryCombo;
            internal NHRangeSlider StrikeSlider;
            internal Label TitleLabel;
            internal Label HintLabel;
            internal Label ValueLabel;
            internal Label FooterLabel;
            internal ToolStripMenuItem ContextMenuItem;
            internal Control ParentControl;
            internal VerticalLineAnnotation CallLine;
            internal VerticalLineAnnotation PutLine;
            internal VerticalLineAnnotation UpperLine;
            internal VerticalLineAnnotation LowerLine;
            internal VerticalLineAnnotation FlipLine;
            internal VerticalLineAnnotation SpotLine;
            internal TextAnnotation CallLabel;
            internal TextAnnotation PutLabel;
            internal GammaExposureCalculator Loader;
            internal ManualResetEvent ReadySignal;
            internal System.Threading.Timer RefreshTimer;
            internal System.Windows.Forms.Timer UpdateTimer;
            internal EventHandler CallHandler;
            internal EventHandler PutHandler;
            internal string ticker;
            internal bool IsActive;
            internal bool IsDirty;
            internal bool IsLoading;
            internal bool IsPaused;
        }
    }
}
