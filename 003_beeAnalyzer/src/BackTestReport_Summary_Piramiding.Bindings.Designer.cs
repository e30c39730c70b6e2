namespace beeAnalyzer {
    using System;
    using System.Windows.Forms;
    using Microsoft.VisualBasic.CompilerServices;
    
    
    public partial class BackTestReport_Summary_Piramiding : global::beeAnalyzer.BackTestReportBase_Signal {
        
        private void InitializeBindings() {
            System.Windows.Forms.Binding keyBinding;
            System.Windows.Forms.Binding keyBinding2;
            System.Windows.Forms.Binding keyBinding3;
            System.Windows.Forms.Binding keyBinding4;
            System.Windows.Forms.Binding keyBinding5;
            System.Windows.Forms.Binding keyBinding6;
            System.Windows.Forms.Binding keyBinding7;
            System.Windows.Forms.Binding keyBinding8;
            System.Windows.Forms.Binding keyBinding9;
            System.Windows.Forms.Binding keyBinding10;
            System.Windows.Forms.Binding keyBinding11;
            System.Windows.Forms.Binding keyBinding12;
            System.Windows.Forms.Binding keyBinding13;
            keyBinding = new System.Windows.Forms.Binding("Text", ResultBindingSource, "Average", true);
            LabelAverage.DataBindings.Add(keyBinding);
            keyBinding.Format += new System.Windows.Forms.ConvertEventHandler(FormatString);
            keyBinding2 = new System.Windows.Forms.Binding("Text", ResultBindingSource, "OP", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "", "N2");
            LabelOP.DataBindings.Add(keyBinding2);
            keyBinding2.Format += new System.Windows.Forms.ConvertEventHandler(FormatString);
            keyBinding3 = new System.Windows.Forms.Binding("Text", ResultBindingSource, "FreeMoneyn", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, " ", "C2");
            LabelFreeMoneyn.DataBindings.Add(keyBinding3);
            keyBinding3.Format += new System.Windows.Forms.ConvertEventHandler(FormatString);
            keyBinding4 = new System.Windows.Forms.Binding("Text", ResultBindingSource, "FreeMoneyLeverage", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "", "N2");
            LabelFreeMoneyLeverage.DataBindings.Add(keyBinding4);
            keyBinding4.Format += new System.Windows.Forms.ConvertEventHandler(FormatString);
            keyBinding5 = new System.Windows.Forms.Binding("Text", ResultBindingSource, "GainmaxString", true);
            LabelGainmax.DataBindings.Add(keyBinding5);
            keyBinding5.Format += new System.Windows.Forms.ConvertEventHandler(FormatString);
            keyBinding6 = new System.Windows.Forms.Binding("Text", ResultBindingSource, "GainTotString", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "", "N0");
            LabelGainTot.DataBindings.Add(keyBinding6);
            keyBinding6.Format += new System.Windows.Forms.ConvertEventHandler(FormatString);
            keyBinding7 = new System.Windows.Forms.Binding("Text", ResultBindingSource, "Profit", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "", "N2");
            LabelProfit.DataBindings.Add(keyBinding7);
            keyBinding7.Format += new System.Windows.Forms.ConvertEventHandler(FormatString);
            keyBinding8 = new System.Windows.Forms.Binding("Text", ResultBindingSource, "directional_totmove_Spot", true);
            LabelDirectionalTotmoveSpot.DataBindings.Add(keyBinding8);
            keyBinding8.Format += new System.Windows.Forms.ConvertEventHandler(FormatString);
            keyBinding9 = new System.Windows.Forms.Binding("Text", ResultBindingSource, "DrawDownPerc", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "", "P2");
            LabelDrawDownPerc.DataBindings.Add(keyBinding9);
            keyBinding9.Format += new System.Windows.Forms.ConvertEventHandler(FormatString);
            keyBinding10 = new System.Windows.Forms.Binding("Text", ResultBindingSource, "Expectation", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "", "N2");
            LabelExpectation.DataBindings.Add(keyBinding10);
            keyBinding10.Format += new System.Windows.Forms.ConvertEventHandler(FormatString);
            keyBinding11 = new System.Windows.Forms.Binding("Text", ResultBindingSource, "ExpectationPerc", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, " ", "P2");
            LabelExpectationPerc.DataBindings.Add(keyBinding11);
            keyBinding11.Format += new System.Windows.Forms.ConvertEventHandler(FormatString);
            keyBinding12 = new System.Windows.Forms.Binding("Text", ResultBindingSource, "ExpectationPercOnMargin", true);
            LabelExpectationPercOnMargin.DataBindings.Add(keyBinding12);
            keyBinding12.Format += new System.Windows.Forms.ConvertEventHandler(FormatString);
            keyBinding13 = new System.Windows.Forms.Binding("Text", ResultBindingSource, "FreeMoneynTotal", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "", "N0");
            LabelFreeMoneynTotal.DataBindings.Add(keyBinding13);
            keyBinding13.Format += new System.Windows.Forms.ConvertEventHandler(FormatString);
        }
        
        private void SummaryItem_Click(object Sender, global::System.EventArgs e) {
        }
        
        internal static bool IsNaNValue(double value, char key1, short key2) {
            return double.IsNaN(value);
        }
        
        internal static Nevron.UI.NLabelElement GetContent<T>(T dialog, short key1, char key2) where T : Nevron.UI.WinForm.Controls.NTaskDialog {
            return dialog.Content as Nevron.UI.NLabelElement;
        }
        
        internal static bool GetIsXValueIndexed<T>(T series, int key1, short key2) where T : System.Windows.Forms.DataVisualization.Charting.Series {
            return series.IsXValueIndexed;
        }
        
        internal static void SetMaximum<T>(T axis, double maximum, int key1, short key2) where T : System.Windows.Forms.DataVisualization.Charting.Axis {
            axis.Maximum = maximum;
        }
        
        internal static void SetHorizontalLinePattern<T>(T style, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, char key1, int key2) where T : DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle {
            style.HorizontalLinePattern = pattern;
        }
        
        internal static string GetPeriod<T>(T analysis, short key1, char key2) where T : fenviLin.TradingObjects.WeeklyAnalysisMarketToMarket {
            return analysis.Period;
        }
        
        internal static void SetChartType<T>(T series, System.Windows.Forms.DataVisualization.Charting.SeriesChartType chartType, int key1, int key2) where T : System.Windows.Forms.DataVisualization.Charting.Series {
            series.ChartType = chartType;
        }
    }
}
