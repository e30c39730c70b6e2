/*
 * Stores a call value and a put value as doubles and works out their net on each read.
 */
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
    public partial class GammaExposureData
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
        /// Computed on every read rather than stored, so it follows the current Call and Put; for
        /// example Call 5.0 and Put 2.0 give 3.0, and a larger Put gives a negative result.
        /// </summary>
        public double Net
        {
            get
            {
                return this.Call - this.Put;
            }
        }

        /// <summary>
        /// Both backing fields start at 0.0, so a new instance reports Net 0.0 until a value is
        /// set.
        /// </summary>
        private double call;

        private double put;
    }
}
