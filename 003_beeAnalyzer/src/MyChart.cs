/*
 * Extends the Windows Forms Chart control with four public settings fields, one for single-signal
 * charts and three for aggregate charts; each starts from a static default member of its own
 * settings type, so a new chart has settings without any being passed in.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using fenviLin;
using fenviLin.TradingObjects;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using NevronBitField = Nevron.UI.NBitField<object>;
using NevronPropertyGrid = DevComponents.DotNetBar.AdvPropertyGrid;
using NevronRibbonBar = DevComponents.DotNetBar.Bar;
using NevronSize = Nevron.GraphicsCore.NSize;
using NevronToolBar = DevComponents.DotNetBar.Bar;
using NevronTreeView = Nevron.UI.WinForm.Controls.NTreeView;
using SignalDataAnalyzer;
using DevComponents.DotNetBar.TabStrip;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;

namespace beeAnalyzer
{
    public partial class MyChart : Chart
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SingleSignal_Chart_Settings My_SingleSignal_Chart_Settings;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Aggregate_Chart_Settings My_Aggregate_Chart_Settings;

        /// <summary>
        /// Field initializers like this one run before the base Chart constructor, so the charts
        /// and Gantt settings are assigned earlier than the two fields set in the constructor body.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Aggregate_Chart_CHARTS_Settings My_Aggregate_Chart_CHARTS_Settings = Aggregate_Chart_CHARTS_Settings.Default_Aggregate_Chart_Charts_Settings;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Aggregate_Chart_GANTT_Settings My_Aggregate_Chart_GANTT_Settings = Aggregate_Chart_GANTT_Settings.Default_Aggregate_Chart_GANTT_Settings;

        public MyChart()
        {
            // The single-signal and aggregate settings are assigned here, once the base Chart
            // constructor has finished.
            My_SingleSignal_Chart_Settings = SingleSignal_Chart_Settings.Default_Single_Chart_Settings;

            My_Aggregate_Chart_Settings = Aggregate_Chart_Settings.Default_Aggregate_Chart_Settings;
        }
    }
}
