using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    public partial class BackTestReport_Time : BackTestReportBase_Signal
    {
        private BackTestReport_Settings.i _impostazioni = new BackTestReport_Settings.i();

        internal virtual PanelEx btn_superTooltip
        {
            get { return _impostazioni.SuperTooltipPanel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _impostazioni.SuperTooltipPanel = value; }
        }

        public BackTestReport_Time(NTreeNode MyNode, StrategyPerformanceReport MyStrategyPerformanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager) : base((MyNTreeNode)MyNode, MyStrategyPerformanceReport, (controller)VisualizzatoreDynamicHelp)
        {
            InitializeComponent();
            __4__Bind__TimeSeries();
            __3__Bind__MyNTreeNode__SignalGeneratorParser__QuotesCountVariable();

            MyChart_._Assegna_handler_Event_Click(this);
            Assegna_ALL_HandlerAControlliLabel(this);

            FORM_AggregateChart_GANTT_Settings.AssegnaHelpers(this);

            ReportBindingSource.DataSource = this.MyStrategyPerformanceReport;

            BackTestReport_ChartDotNet_SingleNewMeasure.AssegnaHandlerGridClickAControllo(ReportBindingSource);

            TabDrawingButton.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            TabDrawingButton.SelectedTabIndex = 0;
        }

        public override void RefreshTemplate()
        {
        }



        void __3__Bind__MyNTreeNode__SignalGeneratorParser__QuotesCountVariable()
        {
            Binding _Binding1 = new Binding("Text", ReportBindingSource, "ETFprovider", true, DataSourceUpdateMode.OnValidation, null, "Funzioni:QuotesCountVariable");
            btnQC.DataBindings.Add(_Binding1);
            _Binding1.Format += FormatString;

            Binding _Binding2 = new Binding("Text", ReportBindingSource, "PhysicalQuotesCount", true, DataSourceUpdateMode.OnValidation, null, "FunzioniEstese:UseDataCollectedAsBacktest");
            btnUse.DataBindings.Add(_Binding2);
            _Binding2.Format += FormatString;
            Binding _Binding3 = new Binding("Checked", ReportBindingSource, "UseDataWarehouse", true);
            btnOFF.DataBindings.Add(_Binding3);
            _Binding3.Format += FormatString;

            Binding _Binding4 = new Binding("Text", ReportBindingSource, "synthetic", true, DataSourceUpdateMode.OnValidation, null, "ChartGestures:BarCount");
            lblBarCount.DataBindings.Add(_Binding4);
            _Binding4.Format += FormatString;

            Binding _Binding5 = new Binding("Text", ReportBindingSource, "synthetic", true, DataSourceUpdateMode.OnValidation, null, "ChartGestures:SignalTriger");
            lblSignalTriger.DataBindings.Add(_Binding5);
            _Binding5.Format += FormatString;

            Binding _Binding6 = new Binding("Text", ReportBindingSource, "ETFprovider", true);
            btnTick.DataBindings.Add(_Binding6);
            _Binding6.Format += FormatString;

            Binding _Binding7 = new Binding("Text", ReportBindingSource, "synthetic", true, DataSourceUpdateMode.OnValidation, null, "ChartGestures:BarCount");
            TB.DataBindings.Add(_Binding7);
            _Binding7.Format += FormatString;

            Binding _Binding8 = new Binding("Value", ReportBindingSource, "ETFprovider", true);
            QuotesCount.DataBindings.Add(_Binding8);
            _Binding8.Format += FormatString;

            Binding _Binding9 = new Binding("Text", ReportBindingSource, "backtestData", true, DataSourceUpdateMode.OnValidation, null, "ChartGestures:TSanalize");
            Lbl4.DataBindings.Add(_Binding9);
            _Binding9.Format += FormatString;

        }

        void __4__Bind__TimeSeries()
        {
            Binding _Binding1 = new Binding("Text", ReportBindingSource, "rebaseStop", true);
            btnReport.DataBindings.Add(_Binding1);
            _Binding1.Format += FormatString;

            Binding _Binding2 = new Binding("Text", ReportBindingSource, "ETFprovider", true);
            btnAnalizer.DataBindings.Add(_Binding2);
            _Binding2.Format += FormatString;

            Binding _Binding3 = new Binding("Text", ReportBindingSource, "PhysicalQuotesCount", true);
            btnExport.DataBindings.Add(_Binding3);
            _Binding3.Format += FormatString;

            Binding _Binding4 = new Binding("Value", ReportBindingSource, "ETFprovider", true);
            BarsToLoad.DataBindings.Add(_Binding4);
            _Binding4.Format += FormatString;

            Binding _Binding5 = new Binding("Value", ReportBindingSource, "PhysicalQuotesCount", true, DataSourceUpdateMode.OnValidation, null, "Funzioni:StrategyFileScript");
            ckif.DataBindings.Add(_Binding5);
            _Binding5.Format += FormatString;

            Binding _Binding6 = new Binding("Value", ReportBindingSource, "PhysicalQuotesCount", true, DataSourceUpdateMode.OnValidation, null, "FunzioniEstese:BarsCalculationQuantity");
            BarsToCalculate.DataBindings.Add(_Binding6);
            _Binding6.Format += FormatString;

            Binding _Binding7 = new Binding("Value", ReportBindingSource, "ETFprovider", true);
            BackTestReportLabel.DataBindings.Add(_Binding7);
            _Binding7.Format += FormatString;

            Binding _Binding8 = new Binding("Text", ReportBindingSource, "rebaseStop", true, DataSourceUpdateMode.OnValidation, null, "Funzioni:QuotesCountVariable");
            lstIn.DataBindings.Add(_Binding8);
            _Binding8.Format += FormatString;

            Binding _Binding9 = new Binding("Text", ReportBindingSource, "PhysicalQuotesCount", true);
            lstOut.DataBindings.Add(_Binding9);
            _Binding9.Format += FormatString;

            Binding _Binding10 = new Binding("Text", ReportBindingSource, "rebaseStop", true, DataSourceUpdateMode.OnValidation, null, "Informative:Info");
            btnInfo.DataBindings.Add(_Binding10);
            _Binding10.Format += FormatString;

            Binding _Binding11 = new Binding("Text", ReportBindingSource, "PhysicalQuotesCount", true, DataSourceUpdateMode.OnValidation, null, "Helpers:HelpVisual");
            lblInfo.DataBindings.Add(_Binding11);
            _Binding11.Format += FormatString;

            Binding _Binding12 = new Binding("Text", ReportBindingSource, "rebaseStop", true, DataSourceUpdateMode.OnValidation, null, "Funzioni:QuotesCountVariable");
            lblSedise.DataBindings.Add(_Binding12);
            _Binding12.Format += FormatString;

            Binding _Binding13 = new Binding("Text", ReportBindingSource, "ETFprovider", true);
            btnMiner.DataBindings.Add(_Binding13);
            _Binding13.Format += FormatString;

        }
    }
}
