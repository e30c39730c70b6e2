/*
 * Registers a resource resolver once for the control type and forwards two EventHandler-shaped
 * notifications to the control's ChangeColors and Stop methods.
 */
using elbeRen;
using galdaLio;
using galdaLio.Helpers;
using galdaLio.Inputs;
using galdaLio.Outputs;
using galdaLio.Underlyings;
using beeTheoreticals;
using beeTheoreticals.Enums;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Tools;
using IxroLio.UI;
using PrinoTec.EasyScript;
using System;
using System.Globalization;
using System.Windows.Forms;
using DataFeed;

using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Resources;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Resources;

namespace IxroLio.Volatility.Controls.Comparison
{
    public partial class CtlHistoricalImpliedComparison : UserControl
    {
        /// <summary>
        /// The runtime runs a static constructor at most once per application domain, before the
        /// first instance is created or any static member is used, so the registration precedes
        /// every instance of this control.
        /// </summary>
        static CtlHistoricalImpliedComparison()
        {
            global::VolatilityCharts.UiPropertyHelpers.RegisterResourceResolver();
        }

        /// <summary>
        /// Ignores sender and arguments, so any event source can trigger the recolouring.
        /// </summary>
        private void OnChangeColorsRequested(object sender, EventArgs e)
        {
            ChangeColors();
        }

        /// <summary>
        /// Same pattern: whatever raises the event, Stop runs unconditionally.
        /// </summary>
        private void OnStopRequested(object sender, EventArgs e)
        {
            Stop();
        }

    }
}
