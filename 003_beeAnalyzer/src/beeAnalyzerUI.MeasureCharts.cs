/*
 * Two methods add a measure-chart node to the report tree: one under a single-signal strategy
 * report, one under an aggregate report. Each builds a node tied to its parent's root node and
 * sets its text, icons and indicator. It stores a lazily built chart view in Tag and records the
 * view's type. It then adds the node under the parent, selects it, and opens it on the given bar
 * through ApriUnReportSpecifico.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.Windows.Forms;

using fenviLin;

using beeAnalyzer.My;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using Itenso.TimePeriod;

using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI : RibbonForm
    {
        /// <summary>
        /// Indicator given to every node created by both methods, so single-signal and aggregate
        /// measure nodes show the same mark.
        /// </summary>
        private const Nevron.UI.WinForm.Controls.CommonIndicator IndicatoreNodoReport = (Nevron.UI.WinForm.Controls.CommonIndicator)8;

        public void ApriUnNuovoChartDiUnaMisura_SingleSignal(MyNTreeNode_Signal NodoPadre, DevComponents.DotNetBar.Bar BAR, StrategyPerformanceReport SPR, string TitoloNodo, List<DateTime> ValoriX, List<double> valoriY, List<string> Labels, string Titolo, string GrandezzaMisurata)
        {
            // The new node takes the parent's root signal node, so it stays under the same root as
            // its parent.
            MyNTreeNode_Signal NuovoNodo = new MyNTreeNode_Signal(this, SPR, NodoPadre._MyNTreeNode_RootSignal);

            NuovoNodo.Text = TitoloNodo;

            NuovoNodo.My_Normal_Image_NAME = @"GFX\BackTest\BackTest_16x16.png";
            NuovoNodo.My_Hot_Image_NAME = @"GFX\BackTest\BackTest_32x32.png";
            NuovoNodo.Image = _MyImageManager.MyImagesCollection["GFX/BackTest/BackTest_16x16.png"];

            NuovoNodo.Indicator = IndicatoreNodoReport;
            // Wrapping the view in Lazy defers building the chart until Value is first read. Any
            // change to the captured lists before then is seen by the chart.
            NuovoNodo.Tag = new Lazy<BackTestReport_ChartDotNet_SingleNewMeasure>(new Func<BackTestReport_ChartDotNet_SingleNewMeasure>(() => new BackTestReport_ChartDotNet_SingleNewMeasure(NuovoNodo, SPR, _myUiController, this, ValoriX, valoriY, Labels, Titolo, GrandezzaMisurata)));
            // Records the view type next to Tag, so it can be read without building the view.
            NuovoNodo.myreporttipe = typeof(BackTestReport_ChartDotNet_SingleNewMeasure);

            // The node is attached and selected before it is opened, and both happen before the
            // report is shown on BAR.
            NodoPadre.Nodes.Add((Nevron.UI.WinForm.Controls.NTreeNode)NuovoNodo);
            ((Nevron.UI.WinForm.Controls.NLightUIItem)NuovoNodo).Selected = true;

            ApriUnReportSpecifico(NuovoNodo, BAR, true);
        }

        /// <summary>
        /// Aggregate counterpart of the method above, with the same steps and the aggregate node,
        /// icons and view types.
        /// </summary>
        public void ApriUnNuovoChartDiUnaMisura_AGGREGATO(MyNTreeNode_AGGREGATE NodoPadre, DevComponents.DotNetBar.Bar BAR, fenviLin.AggregatePerfomanceReport APR, string TitoloNodo, List<DateTime> ValoriX, List<double> valoriY, List<string> Labels, string Titolo, string GrandezzaMisurata)
        {
            MyNTreeNode_AGGREGATE NuovoNodo = new MyNTreeNode_AGGREGATE(this, APR, NodoPadre._MyNTreeNode_RootAGGREGATE);

            NuovoNodo.Text = TitoloNodo;

            NuovoNodo.My_Normal_Image_NAME = @"GFX\AGGREGATE\AggregatedBacktest_16x16.png";
            NuovoNodo.My_Hot_Image_NAME = @"GFX\AGGREGATE\AggregatedBacktest_32x32.png";
            NuovoNodo.Image = _MyImageManager.MyImagesCollection["GFX/AGGREGATE/AggregatedBacktest_16x16.png"];

            NuovoNodo.Indicator = IndicatoreNodoReport;
            NuovoNodo.Tag = new Lazy<BackTestReport_AGGREGATE_SingleNewMeasure>(new Func<BackTestReport_AGGREGATE_SingleNewMeasure>(() => new BackTestReport_AGGREGATE_SingleNewMeasure(NuovoNodo, APR, _myUiController, this, ValoriX, valoriY, Labels, Titolo, GrandezzaMisurata)));
            NuovoNodo.myreporttipe = typeof(BackTestReport_AGGREGATE_SingleNewMeasure);

            NodoPadre.Nodes.Add((Nevron.UI.WinForm.Controls.NTreeNode)NuovoNodo);
            ((Nevron.UI.WinForm.Controls.NLightUIItem)NuovoNodo).Selected = true;

            ApriUnReportSpecifico(NuovoNodo, BAR, true);
        }
    }
}
