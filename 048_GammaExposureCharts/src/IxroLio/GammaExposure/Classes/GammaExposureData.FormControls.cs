using calneVo;
using DevComponents.DotNetBar;
using Nevron.UI.WinForm.Controls;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;
using StripLine = System.Windows.Forms.DataVisualization.Charting.StripLine;

namespace IxroLio.GammaExposure.Classes
{
    // piece of GammaExposureData.cs: the chart view's state holder
    public partial class GammaExposureData
    {
        /// <summary>
        /// Shared state of the exposure chart view, kept as plain fields with no synchronization of
        /// its own.
        /// </summary>
        internal sealed class FormControls
        {
            internal EventHandler OnLoadHandler;
            internal EventHandler OnClickHandler;
            internal EventHandler OnCloseHandler;
            internal EventHandler OnResizeHandler;
            internal Color BackgroundColor;
            internal int SelectedIndex;
            internal Control HostControl;
            internal DateTime LastUpdate;
            internal string StatusText;
            /// <summary>
            /// Lets other threads block until the view signals it is ready.
            /// </summary>
            internal ManualResetEvent ReadyEvent;
            internal StripLine ThresholdLine;
            internal Func<double, string> LabelFormatter;
            /// <summary>
            /// Data reached from several threads goes through this wrapper, while Data holds a
            /// separate reference.
            /// </summary>
            internal ThreadSafeObject<SyntheticGexData> SharedData;
            internal SyntheticGexData Data;
            internal NHRangeSlider StrikeSlider;
            internal ToolStripMenuItem ExportMenuItem;
            internal ToolStripMenuItem RefreshMenuItem;
            internal ToolStripSeparator MenuSeparator;
            internal ToolStripMenuItem SettingsMenuItem;
            internal Chart ExposureChart;
            internal PanelEx ChartPanel;
            internal Label TitleLabel;
            internal Label NetLabel;
            internal Label SummaryLabel;
            internal ToolStripMenuItem CopyMenuItem;
            internal ToolStripMenuItem SaveMenuItem;
            internal ToolStripMenuItem PrintMenuItem;
            internal Label CallLabel;
            internal Label PutLabel;
        }
    }
}
