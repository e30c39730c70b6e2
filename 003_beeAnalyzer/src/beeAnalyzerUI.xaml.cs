/*
 * Builds the main analyzer ribbon form and opens a backtest report in it. There are three ways to
 * start it: from a list of backtest results, from an already built CompleteReport, or with an
 * empty report. Every constructor runs the same sequence. It wires four form event handlers,
 * creates empty collections and resets state, then sets top-most. Next it creates the controller,
 * copies the default folders into the controller and the form, hides the specialised ribbons and
 * sets up the quick access toolbar. Only after all of that does it pass the report to the
 * controller's Apri_Load_AssegnaReportAForm. InizializzazioneComune applies the shared ribbon and
 * colour setup, where a luminance above 127 picks dark text on a light canvas.
 * nTreeViewEx1_ItemNotify swaps tree node images on hover and opens a report when a node raises
 * notify code 15.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System;
namespace beeAnalyzer
{
public partial class beeAnalyzerUI : DevComponents.DotNetBar.RibbonForm
{
 
 /// <summary>
 /// Opens a report built from a raw list of backtest results. The template mode is fixed to
 /// LoadFromDefaultFile here, while the other two constructors take it as a parameter. The
 /// backtester argument is only passed to the guard check below and is not kept.
 /// </summary>
 public beeAnalyzerUI(System.Collections.Generic.List<fenviLin.BackTestResults> BTE, fenviLin.BackTester backtester, string Default_Report_SaveFolder, string Default_Report_LoadFolder, string Default_ChartImage_SaveFolder, bool CreateInTopMost, string DefaultAggregateChartTemplateFolder, string DefaultSignalChartTemplateFolder, string DefaultAggregate_CHARTS_ChartTemplateFolder, string DefaultAggregate_GANTT_ChartTemplateFolder, string Default_GeneralReportTemplateFolder)
 {
 ႳႣ = new BackTestReport_AGGREGATE_SingleNewMeasure.ab();
 ChartDataTableHelper.Ⴓ<System.Windows.Forms.Control, System.EventHandler>(this, new System.EventHandler(ႠႠႨ), 'ʱ', 'ˤ');
 BackTestReport_ChartDotNet.ႤႥ<System.Windows.Forms.Form, System.Windows.Forms.FormClosingEventHandler>(this, new System.Windows.Forms.FormClosingEventHandler(ႠႠႼ), 517, 'ȕ');
 global::ႷႷ.ႼႭ.Ⴃ<System.Windows.Forms.Form, System.EventHandler>(this, new System.EventHandler(ႠႭႥ), '\u009D', 149);
 global::ႷႷ.ႼႷ.ႷႷ<System.EventHandler, System.Windows.Forms.Form>(this, new System.EventHandler(ႠႭႳ), 'Ɉ', 'ɫ');
 // Starts empty, with one StrategyPerformanceReport per BackTestResults key. Each constructor
 // makes a new dictionary, so nothing carries over between forms.
 _BackTestResults_StrategyPerformanceReport = new System.Collections.Generic.Dictionary<fenviLin.BackTestResults, StrategyPerformanceReport>();

 ႰႥႰ = BackTestReport_AGGREGATE_Weekly.ႣႣ(3, null, 18, 1061733774);

 // Starts empty here. InizializzazioneComune clears it and then adds exactly one micro chart.
 _MicroChartCol = new System.Collections.Generic.List<DevComponents.DotNetBar.MicroChart>();
 // Shared image store. Its MyImagesCollection is indexed by node image names in
 // nTreeViewEx1_ItemNotify.
 _MyImageManager = SingletonImagesManager.getInstance();
 // The object is built as Informative, so the "as Informative" cast below yields the same instance
 // rather than null.
 DevComponents.DotNetBar.Metro.MetroForm Formparziale = new Informative();
 ႳႣ.ႠႷ = Formparziale as Informative;


 ႠႷႨ(new System.Windows.Forms.Timer());
 ႳႣ.ႠႣ = new System.Collections.Generic.List<BackTestReportBase>();
 ႰႣႷ = 0;
 ႳႣ.ႠႠ = true;
 CurrentRibbonableBaseItem = null;

 // When this check on the backtester returns true, the constructor throws ArgumentException. At
 // that point the controller has not been created and no report has been opened.
 if (BackTestReport_Weekly.ႨႳ<object>(backtester, 798, '͖')) {
  throw new System.ArgumentException(BackTestReport_Summary.ႳႳ(8, 1568491719, typeof(DialogButtonsCombination)), 
  global::ႷႷ.ႼႠ.Ⴀ(1376379581, 8, typeof(Tools.TextAlignment)));
 }
 // The same check is applied to the result list, which is wrapped into a CompleteReport further
 // down.
 if (BackTestReport_Weekly.ႨႳ<object>(BTE, 514, 'Ɋ')) {
  throw new System.ArgumentException(BackTestresult_Example.Ⴀ(1975287524, 11, 7, 6), 
  BackTestReport_Summary.ႳႳ(6, 1568491673, typeof(MyChart)));
 }

 ႳႥႥ();
 ႠႷႤ();


 // Applies the caller's top-most choice before the controller is created and the report opened.
 setTopMost(CreateInTopMost);

 
 //##CONTROLLER
 _myUiController = new controller(this);

 // The folders are assigned before the report is opened at the end of the constructor, so they are
 // already in place when loading runs.
 _myUiController.DefaultSave_Folder = Default_Report_SaveFolder;
 _myUiController.DefaultOpen_Folder = Default_Report_LoadFolder;
 this.DefaultAggregateChartTemplateFolder = DefaultAggregateChartTemplateFolder;
 this.DefaultSignalChartTemplateFolder = DefaultSignalChartTemplateFolder;
 DefaultAggregateChart_GANTT_TemplateFolder = DefaultAggregate_GANTT_ChartTemplateFolder;
 DefaultAggregateChart_CHARTS_TemplateFolder = DefaultAggregate_CHARTS_ChartTemplateFolder;
 DefaultGeneralTemplateFolder = Default_GeneralReportTemplateFolder;

 // Stores the combined result of two strings in ႰႥႳ. The second constructor builds the same field
 // with System.IO.Path.Combine.
 ႰႥႳ = BackTestReport_Trades.TagPerCell.Combine<string, string>(global::ႷႷ.ႼႨ.ႤႰ(246, 178), BackTestresult_Example.Ⴀ(1975287589, 8, 0, 2), '²', 248);
 
 // Hides the specialised ribbons first, so the report load starts from the general ribbon only.
 Ribbon_HideAllSpecializzedRibbon();
 // Wraps the result list in a CompleteReport. That object is what the controller loads, with
 // LoadFromDefaultFile and Lingua.Default.
 fenviLin.CompleteReport Report = new fenviLin.CompleteReport(BTE);
 ႳႥႳ().QatLayout = global::ႷႷ.ႼႷ.Ⴅ.QATLayout ;
 // Lets the user customise the quick access toolbar, whose layout was just taken from the static
 // QATLayout value.
 ႳႥႳ().CanCustomize = true;

 //## APRO IL REPORT
 _myUiController.Apri_Load_AssegnaReportAForm(
 Report, 
 GeneralReportTemplateApplicationMode_Enum.LoadFromDefaultFile,
 beeAnalyzer.Lingua.Default);

 }



 
 /// <summary>
 /// Opens an existing CompleteReport using the template mode the caller chooses.
 /// </summary>
 public beeAnalyzerUI(fenviLin.CompleteReport CompleteBackTestReport, string Default_Report_SaveFolder, string DefaultReport_LoadFolder, string Default_ChartImage_SaveFolder, bool CreateInTopMost, string DefaultAggregateChartTemplateFolder, string DefaultSignalChartTemplateFolder, string DefaultAggregate_CHARTS_ChartTemplateFolder, string DefaultAggregate_GANTT_ChartTemplateFolder, string Default_GeneralReportTemplateFolder, GeneralReportTemplateApplicationMode_Enum ReportTemplateApplicationMode)
 {
 ႳႣ = new BackTestReport_AGGREGATE_SingleNewMeasure.ab();
 ChartDataTableHelper.Ⴓ<System.Windows.Forms.Control, System.EventHandler>(this, new System.EventHandler(ႠႠႨ), 'ĭ', 'Ÿ');
 BackTestReport_ChartDotNet.ႤႥ<System.Windows.Forms.Form, System.Windows.Forms.FormClosingEventHandler>(this, new System.Windows.Forms.FormClosingEventHandler(ႠႠႼ), 777, '̙');
 global::ႷႷ.ႼႭ.Ⴃ<System.Windows.Forms.Form, System.EventHandler>(this, new System.EventHandler(ႠႭႥ), 'ɶ', 638);
 global::ႷႷ.ႼႷ.ႷႷ<System.EventHandler, System.Windows.Forms.Form>(this, new System.EventHandler(ႠႭႳ), 'n', 'M');
 _BackTestResults_StrategyPerformanceReport = new System.Collections.Generic.Dictionary<fenviLin.BackTestResults, StrategyPerformanceReport>();
 
 ႰႥႰ = BackTestReport_AGGREGATE_Weekly.ႣႣ(6, null, 4, 1061733771);

 _MicroChartCol = new System.Collections.Generic.List<DevComponents.DotNetBar.MicroChart>();
 _MyImageManager = SingletonImagesManager.getInstance();
 // Creates the Informative form directly, without going through a MetroForm-typed local.
 ႳႣ.ႠႷ = new beeAnalyzer.Informative();

 ႠႷႨ(new System.Windows.Forms.Timer());
 ႳႣ.ႠႣ = new System.Collections.Generic.List<BackTestReportBase>();
 ႰႣႷ = 0;
 ႳႣ.ႠႠ = true;
 CurrentRibbonableBaseItem = null;
 

 // The report itself is checked first, because the next check reads its MyBackTestResultCollection
 // property.
 if (BackTestReport_Weekly.ႨႳ<object>(CompleteBackTestReport, 387, 'ǋ')) {
  throw new System.ArgumentException(BackTestReport_AGGREGATE_Weekly.ႣႣ(3, null, 17, 1061733710), 
  BackTestReportBase_Aggregate.Ⴓ(null, 286983638, 2));
 }
 // A report that passes the first check can still be rejected here because of its result
 // collection.
 if (BackTestReport_Weekly.ႨႳ<object>(CompleteBackTestReport.MyBackTestResultCollection, 279, 'ş')) {
  throw new System.ArgumentException(BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 15, 1061733640), 
  BackTestReport_Summary.ႳႳ(3, 1568491676, typeof(MyNRichTextLabel)));
 }
 ႳႥႥ();
 ႠႷႤ();

 setTopMost(CreateInTopMost);

 
 //##CONTROLLER
 _myUiController = new controller(this);

 _myUiController.DefaultSave_Folder = Default_Report_SaveFolder;
 _myUiController.DefaultOpen_Folder = DefaultReport_LoadFolder;
 this.DefaultAggregateChartTemplateFolder = DefaultAggregateChartTemplateFolder;
 this.DefaultSignalChartTemplateFolder = DefaultSignalChartTemplateFolder;
 DefaultAggregateChart_GANTT_TemplateFolder = DefaultAggregate_GANTT_ChartTemplateFolder;
 DefaultAggregateChart_CHARTS_TemplateFolder = DefaultAggregate_CHARTS_ChartTemplateFolder;
 DefaultGeneralTemplateFolder = Default_GeneralReportTemplateFolder;

 
 // Builds ႰႥႳ as a file system path from two strings.
 ႰႥႳ = System.IO.Path.Combine(global::ႷႷ.ႼႨ.ႤႰ(294, 354), BackTestresult_Example.Ⴀ(1975287597, 24, 8, 7));
 
 Ribbon_HideAllSpecializzedRibbon();
 
 ႳႥႳ().QatLayout = global::ႷႷ.ႼႷ.Ⴅ.QATLayout ;
 ႳႥႳ().CanCustomize = true;

 //## APRO IL REPORT
 _myUiController.Apri_Load_AssegnaReportAForm(
 CompleteBackTestReport, 
 ReportTemplateApplicationMode,
 beeAnalyzer.Lingua.Default);

 }

 /// <summary>
 /// Starts the analyzer without caller data. No argument checks run, and the controller receives an
 /// empty report.
 /// </summary>
 public  beeAnalyzerUI(string Default_Report_SaveFolder, string Default_Report_LoadFolder, string Default_ChartImage_SaveFolder, bool CreateInTopMost, string DefaultAggregateChartTemplateFolder, string DefaultSignalChartTemplateFolder, string DefaultAggregate_CHARTS_ChartTemplateFolder, string DefaultAggregate_GANTT_ChartTemplateFolder, string Default_GeneralReportTemplateFolder, GeneralReportTemplateApplicationMode_Enum ReportTemplateApplicationMode)
 {
 ႳႣ = new BackTestReport_AGGREGATE_SingleNewMeasure.ab();
 ChartDataTableHelper.Ⴓ<System.Windows.Forms.Control, System.EventHandler>(this, new System.EventHandler(ႠႠႨ), '˜', 'ʉ');
 BackTestReport_ChartDotNet.ႤႥ<System.Windows.Forms.Form, System.Windows.Forms.FormClosingEventHandler>(this, new System.Windows.Forms.FormClosingEventHandler(ႠႠႼ), 66, 'R');
 global::ႷႷ.ႼႭ.Ⴃ<System.Windows.Forms.Form, System.EventHandler>(this, new System.EventHandler(ႠႭႥ), 'Ō', 324);
 global::ႷႷ.ႼႷ.ႷႷ<System.EventHandler, System.Windows.Forms.Form>(this, new System.EventHandler(ႠႭႳ), 'Ư', 'ƌ');
 _BackTestResults_StrategyPerformanceReport = new System.Collections.Generic.Dictionary<fenviLin.BackTestResults, StrategyPerformanceReport>();


 // Uses the same arguments as the first constructor, so both start with the same ႰႥႳႰ value.
 ႰႥႰ = BackTestReport_AGGREGATE_Weekly.ႣႣ(3, null, 18, 1061733774);

 _MicroChartCol = new System.Collections.Generic.List<DevComponents.DotNetBar.MicroChart>();
 _MyImageManager = SingletonImagesManager.getInstance();
 DevComponents.DotNetBar.Metro.MetroForm Formparziale = new Informative();
 ႳႣ.ႠႷ = Formparziale as Informative;


 ႠႷႨ(new System.Windows.Forms.Timer());
 ႳႣ.ႠႣ = new System.Collections.Generic.List<BackTestReportBase>();
 ႰႣႷ = 0;
 ႳႣ.ႠႠ = true;
 CurrentRibbonableBaseItem = null;
 

 ႳႥႥ();
 ႠႷႤ();


 setTopMost(CreateInTopMost);

 
 //##CONTROLLER
 _myUiController = new controller(this);

 _myUiController.DefaultSave_Folder = Default_Report_SaveFolder;
 _myUiController.DefaultOpen_Folder = Default_Report_LoadFolder;
 this.DefaultAggregateChartTemplateFolder = DefaultAggregateChartTemplateFolder;
 this.DefaultSignalChartTemplateFolder = DefaultSignalChartTemplateFolder;
 DefaultAggregateChart_GANTT_TemplateFolder = DefaultAggregate_GANTT_ChartTemplateFolder;
 DefaultAggregateChart_CHARTS_TemplateFolder = DefaultAggregate_CHARTS_ChartTemplateFolder;
 DefaultGeneralTemplateFolder = Default_GeneralReportTemplateFolder;
 

 ႰႥႳ = BackTestReport_Trades.TagPerCell.Combine<string, string>(global::ႷႷ.ႼႨ.ႤႰ(177, 245), BackTestresult_Example.Ⴀ(1975287586, 11, 7, 6), 'ä', 174);
 
 Ribbon_HideAllSpecializzedRibbon();
 new fenviLin.BackTester(BackTestReport_Summary.ႳႷ(531610029, 2, 4L));
 // An empty result list, so the opened report contains no backtest results.
 fenviLin.CompleteReport Report = new fenviLin.CompleteReport(new System.Collections.Generic.List<fenviLin.BackTestResults>());
 ႳႥႳ().QatLayout = global::ႷႷ.ႼႷ.Ⴅ.QATLayout ;
 ႳႥႳ().CanCustomize = true;

 //## APRO IL REPORT
 _myUiController.Apri_Load_AssegnaReportAForm(
 Report, 
 ReportTemplateApplicationMode,
 beeAnalyzer.Lingua.Default);

 

 }

 /// <summary>
 /// Shared ribbon and theme setup. Panel visibility and tab selection come first. The colours that
 /// follow all depend on one luminance value read from the Metro colour parameters.
 /// </summary>
 public   void InizializzazioneComune()
 {
 // Visits only the RibbonPanel controls among those returned for the ribbon, and passes false for
 // each of them.
 foreach (DevComponents.DotNetBar.RibbonPanel Pannello in MyNRichTextLabel.GetControls<System.Windows.Forms.Control>(ႳႥႳ(), 944, 'ϱ').OfType<DevComponents.DotNetBar.RibbonPanel>())
 {
  MyPropertygridForm.ႤႣ<DevComponents.DotNetBar.RibbonPanel>(Pannello, false, 186, 159);
 }

 // Selects the first visible tab once the panels have been processed.
 BackTestReport_Summary_Piramiding.SelectFirstVisibleRibbonTab<DevComponents.DotNetBar.RibbonControl>(ႳႥႳ(), 'ͣ', '͛');
 BackTestReport_OrdersStats.SetText<System.Windows.Forms.Control, string>(ႳႣႼ(), BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 21, 1061735880), 103, 'k');
 BackTestReport_OrdersStats.SetText<System.Windows.Forms.Control, string>(ႳႰႳ(), BackTestReport_AGGREGATE_Weekly.ႣႣ(6, null, 19, 1061735886), 938, 'Φ');
 BackTestReport_OrdersStats.SetText<System.Windows.Forms.Control, string>(ႳႣႼ(), FORM_AggregateChart_SettingsForm.ႨႳ(2, 260, 337), 437, 'ƹ');
 BackTestReport_OrdersStats.SetText<System.Windows.Forms.Control, string>(ႳႰႳ(), FORM_AggregateChart_SettingsForm.ႨႳ(2, 456, 413), 605, 'ɑ');
 FORM_AggregateChart_GANTT_Settings.ႤႳ<DevComponents.DotNetBar.RibbonBar>(ႳႣႼ(), false, 226, 234);
 FORM_AggregateChart_GANTT_Settings.ႤႳ<DevComponents.DotNetBar.RibbonBar>(ႳႰႳ(), false, 860, 852);
 BackTestReport_Params.Ⴅ<System.Windows.Forms.Control>(ႳႰႤ(), false, '\n', 19);
 ChartDataTableHelper.SetText<string, DevComponents.DotNetBar.LabelX>(ႳႰႼ(), BackTestReport_AGGREGATE_Weekly.ႣႣ(3, null, 14, 1061735883), 140, 167);
 // Clearing before adding means repeated calls leave exactly one entry in _MicroChartCol instead
 // of piling up duplicates.
 _MicroChartCol.Clear();
 _MicroChartCol.Add(ႳႰႤ());
 ႰႨႠ = BackTestReport_ChartDotNet_SingleNewMeasure.ႤႤ<DevComponents.DotNetBar.Bar>(ႳႣႳ(), 727, 694);
 beeAnalyzer.My.Resources.Immagini.Ⴜ<DevComponents.DotNetBar.BaseItem>(ႳႠႤ(), false, 'ǜ', 444);
 // Sets the language on ႳႣ to ITA, while the constructors pass Lingua.Default to the controller.
 ႳႣ.ႣႣ = beeAnalyzer.Lingua.ITA;
 _myUiController.ShowDynamicHelp(BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 0, 1061735885));
 // The result is used with "as System.Drawing.Icon" on the next line, so a non-Icon result would
 // reach SetIcon as null.
 object Icona = Tools.ႥႨ(BackTestReport_AGGREGATE_ChartDotNet_Equity.ႣႠ<System.Drawing.Bitmap>(beeAnalyzer.My.Resources.Icon_Resource.ႠႳ(), 74, 109), 'Ȍ', 607);
 BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.SetIcon<System.Windows.Forms.Form, System.Drawing.Icon>(this, Icona as System.Drawing.Icon, 'Ŏ', 'Ĺ');
 beeAnalyzer.My.MyApplication.ႣႤ<DevComponents.DotNetBar.Bar>(ႳႳႤ(), DevComponents.DotNetBar.eGrabHandleStyle.Office2007, 691, 650);
 BackTestReport_ChartDotNet_SingleNewMeasure.SetText<string, DevComponents.DotNetBar.Bar>(ႳႳႤ(), global::ႷႷ.ႼႠ.Ⴀ(1376379552, 6, typeof(beeAnalyzerUI.ႣႷႤႭ)), 'ʭ', '˦');
 BackTestReport_ChartDotNet_SingleNewMeasure.SetText<string, DevComponents.DotNetBar.Bar>(ႳႤႳ(), BackTestReport_Summary.ႳႷ(531610015, 7, 13L), 'ƛ', 'ǐ');
 BackTestReport_AGGREGATE_GANTT.TagPerPoints.Ⴈ<DevComponents.DotNetBar.Controls.RichTextBoxEx>(ႳႣႤ(), true, 276, 383);
 BackTestReport_Trades.TagPerCell.ႠႭ<DevComponents.DotNetBar.Bar>(ႳႣႳ(), true, 187, 'Ô');
 // Hands nTreeViewEx1_ItemNotify, together with the control from ႳႨႤ(), to the helper.
 BackTestReport_Monthly.ႤႥ<Nevron.UI.WinForm.Controls.NItemsControl, Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler>(ႳႨႤ(), new Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler(nTreeViewEx1_ItemNotify), 'Ȟ', 639);

 // The parameters are passed by ref, so they are fetched again before each later use. Each call
 // then starts from a new value rather than one a previous call may have changed.
 DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters ParametriMetro = global::ႷႷ.ႼႭ.GetMetroColorGeneratorParameters(397, 'Ƹ');
 // This single luminance drives every contrast choice below and the final ႰႥႳႰ value.
 int Luminance = BackTestReport_AGGREGATE_GANTT.TagPerInterval.Luminance(beeAnalyzer.My.Resources.Resources.Ⴃ(ref ParametriMetro, 'ˇ', 683), '̥', 875);
 ParametriMetro = global::ႷႷ.ႼႭ.GetMetroColorGeneratorParameters(339, 'Ŧ');
 MyNTreeNode_RootSignal.ႥႣ<DevComponents.DotNetBar.Controls.RichTextBoxEx>(ႳႣႤ(), beeAnalyzer.My.Resources.Resources.Ⴃ(ref ParametriMetro, '¢', 206), 811, 'Ͱ');
 ParametriMetro = global::ႷႷ.ႼႭ.GetMetroColorGeneratorParameters(838, 'ͳ');
 beeAnalyzer.My.MyComputer.ႣႷ<DevComponents.DotNetBar.Controls.RichTextBoxEx>(ႳႣႤ(), beeAnalyzer.My.Resources.Resources.Ⴃ(ref ParametriMetro, ']', 49), 934, 'Ϝ');

 // Uses black text for a bright canvas and white for a dark one. For example, 200 gives Black,
 // while 127 gives White because the test is strictly greater than 127.
 ႳႣႤ().ForeColor = Luminance > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;
 // The micro chart takes the current Metro canvas colour for its background. Its line and zero
 // line use the contrast colour, and high and low points are marked in lime and red.
 ႳႰႤ().BackColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
 ႳႰႤ().BackgroundStyle.BackColor = 
 DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
 ႳႰႤ().BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
 ႳႰႤ().LineChartStyle.LineColor = Luminance > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;
 ႳႰႤ().LineChartStyle.ZeroLineColor = 
 ႳႰႤ().LineChartStyle.LineColor;
 ႳႰႤ().AreaChartStyle.AreaColor = 
 DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
 ႳႰႤ().AreaChartStyle.HighPointColor = System.Drawing.Color.Lime;
 ႳႰႤ().AreaChartStyle.LowPointColor = System.Drawing.Color.Red;

 ႳႰႼ().BackgroundStyle.BackColor = 
 DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
 ႳႰႼ().ForeColor = Luminance > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;
 beeUI.UIStyler.SetMetroStyle(ႳႨႤ());
 // Replaces the value the constructor put in ႰႥႳႰ, choosing between two strings by the same
 // luminance threshold.
 ႰႥႰ = Luminance > 127 ? global::ႷႷ.ႼႠ.Ⴀ(1376379563, 7, typeof(global::ႷႷ.ႼႷ)) : BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 10, 1061733773)  ;
 }
 
 /// <summary>
 /// Creates a SuperGridControl, passes it straight to a Dispose helper, then sets the static
 /// Inizializzato flag. It always returns true.
 /// </summary>
 public static bool Inizializza()
 {
  BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.Dispose<System.ComponentModel.Component>(new DevComponents.DotNetBar.SuperGrid.SuperGridControl() , 621, 579);
  Inizializzato = true;
  return true;
 }
 
 /// <summary>
 /// Convenience overload that forwards null as the first argument, plus a fixed second argument.
 /// </summary>
 public     void GeneraALberoSottostanti()
 {
  GeneraALberoSottostanti(null, BackTestReport_Summary.ႳႳ(4, 1568491653, typeof(BackTestReport_Trades.TagPerCell)));
 }

  /// <summary>
  /// Code 15 opens the report for the sender node. Control then reaches the code 3 test, where 15
  /// returns early. Code 3 carries a MouseState: Normal restores the node's normal image and Hot
  /// shows its hot image. Any other state leaves the image unchanged. Other codes are ignored.
  /// </summary>
  public void nTreeViewEx1_ItemNotify(object sender, Nevron.UI.WinForm.Controls.NLightUIItemNotifyData data)
  {
   int NotifyCode = data.NotifyCode;
   if (NotifyCode == 15) {
     // A direct cast, so a sender that is not a MyNTreeNode throws InvalidCastException.
     var Nodox = (MyNTreeNode)data.Sender;
     ApriUnReportSpecifico(Nodox, ႳႣႳ(), true);
   }
   if (NotifyCode != 3) {
     return;
   }

   MyNTreeNode CurrentNode = (MyNTreeNode)data.Sender;
   Nevron.UI.WinForm.Controls.MouseState Ev = (Nevron.UI.WinForm.Controls.MouseState)data.Data;

   if (Ev == Nevron.UI.WinForm.Controls.MouseState.Normal) {
     // Restores the normal image through a helper, while the Hot branch below assigns Image
     // directly. Both look the image up by the name stored on the node.
     beeAnalyzer.My.MyComputer.ႣႨ<Nevron.UI.WinForm.Controls.NLightUIItem, System.Drawing.Image>(CurrentNode, _MyImageManager.MyImagesCollection[CurrentNode.My_Normal_Image_NAME], 383, 'ś');
     return;
   }
   if (Ev == Nevron.UI.WinForm.Controls.MouseState.Hot) {
     CurrentNode.Image = _MyImageManager.MyImagesCollection[CurrentNode.My_Hot_Image_NAME];
   }
  }
}
}
