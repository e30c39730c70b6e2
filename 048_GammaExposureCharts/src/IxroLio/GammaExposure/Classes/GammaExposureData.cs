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
    /// <summary>
    /// Gamma exposure at one price level, split into call and put sides; no range or sign is
    /// enforced on either side.
    /// </summary>
    public class GammaExposureData
    {
        public double Call
        {
            get
            {
                return this.call;
            }
            set
            {
                this.call = value;
            }
        }

        public double Put
        {
            get
            {
                return this.put;
            }
            set
            {
                this.put = value;
            }
        }

        /// <summary>
        /// Computed on every read, so it always reflects the current Call and Put, e.g. Call 120
        /// and Put 150 give -30.
        /// </summary>
        public double Net
        {
            get
            {
                return this.Call - this.Put;
            }
        }

        private double call;

        private double put;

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
