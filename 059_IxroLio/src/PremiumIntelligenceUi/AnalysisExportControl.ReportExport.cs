/*
 * Exports a strategy report. The method returns early if the strategy, its main underlying or the
 * premium control's inputs are missing, then asks for a title, subtitle and chart size, and then
 * for a target file. Each measure type is plotted on the shared chart and saved as a PNG temp
 * file. The image paths and the current grid data go into an ExportJob, whose Execute then runs on
 * a background task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;
using galdaLio.Analysis;
using DataFeed;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using IxroLio.UI;
using Nevron.GraphicsCore;

namespace PremiumIntelligenceUi
{
internal sealed partial class AnalysisExportControl : AbstractPartControl{public void ExportReport(){var job=new ExportJob();
if(strategy==null||strategy.UserDefinedMainUnderlying==null){return;}
if(premiumControl.FirstInput==null||premiumControl.SecondInput==null||premiumControl.PointData==null){return;}
string title=strategy.Name;DateTime now=DateTime.Now;
string subTitle=now.ToString(frmVolatilityCalculator.LookupString(typeof(CtlPremiumIntelligence.PIEntryFilter),2,518045362));
int right=800;int bottom=600;var form=new FrmExportSettings(title,subTitle);try{
// Cancelling the settings dialog ends the export. OK replaces the title, subtitle and chart size
// with the dialog's values.
if(form.ShowDialog()!=DialogResult.OK){return;}title=form.Title;subTitle=form.SubTitle;right=form.ChartsWidth;
bottom=form.ChartsHeight;}finally{form?.Dispose();}
string fileName=string.Format(frmVolatilityCalculator.LookupString(typeof(ctlMarketStrategy.DelegateCache),2,518043664),title,subTitle);
// If the save dialog is cancelled, FilePath stays empty and the check below stops the export.
using(var saveDialog=new SaveFileDialog{Filter=ctlMontecarlo.GetCachedString(0,2,300329813),InitialDirectory=Global.exportFolder,FileName=fileName})
{job.FilePath=saveDialog.ShowDialog()==DialogResult.OK?saveDialog.FileName:string.Empty;}
if(string.IsNullOrEmpty(job.FilePath)){return;}
var outputMeasureText=string.Empty;
outputMeasureText=string.Format(SymbolDefinitionList.DecodeString(6,null,235150669),PremiumIntelligenceData.LookupString(16,8,2000926619));
var preferredExpiryDateTime=strategy.GetPreferredExpiryDateTime();
job.MeasureNames=new Dictionary<AnalysisMeasureType,string>();

try{busyPanel.Visible = true;
    premiumControl.ProgressBar.Visible = false;var pngFormat=new NPngImageFormat();
    // Each pass replots the one shared chart before saving it, so every image shows only its own
    // measure. If MeasureTypes is null, the dictionary stays empty.
    if(MeasureTypes!=null){foreach (var measureType in MeasureTypes) {PlotPremiumSurface(measureType
, ref premiumControl.PointData,ref premiumControl.FirstInput, ref premiumControl.SecondInput, right, bottom);
// GetTempFileName creates an empty file, which is deleted here. The File.Exists check after saving
// then adds only images that were actually written.
string imagePath=Path.GetTempFileName();if(File.Exists(imagePath)){File.Delete(imagePath);}
premiumControl.ChartControl.ImageExporter.SaveToImageFile(imagePath,pngFormat);
// Any exception, including Add on a repeated measure type, is logged and ends the loop. The export
// continues with the images gathered so far.
if(File.Exists(imagePath)){job.MeasureNames.Add(measureType,imagePath);}}}}catch (Exception err) {Logger.Iceberg
.Error(err);}finally {busyPanel.Visible
 = false;premiumControl.ProgressBar.Visible = true;}

job.ExportData = new StrategyEvaluatorSimpleGridExportData()
{
    CalculatedPoints = premiumControl.PointData, 
    CalculatedColumnsInput = premiumControl.SecondInput, 
    CalculatedRowsInput = premiumControl.FirstInput,
    CurrencyFormat = outputMeasureText, 
    PreferredExpiryDateTime = preferredExpiryDateTime,
    UnderlyingRange = premiumControl.FirstRange, 
    TimeRange = premiumControl.SecondRange, 
    VolatilityRange = premiumControl.ThirdRange, 
    RiskFreeRange = payoffRange, 
    SelectedOutputsOrdered = MeasureTypes, 
    ChartImages = job.MeasureNames,
    UnderlyingName = strategy.UserDefinedMainUnderlying.Name, 
    UnderlyingCurrentPrice = strategy.UserDefinedMainUnderlying.GetProfitLossPrice(ProfitLossPrice.Last), 
    MontecarloMaxRiskChange = strategy.MontecarloMaxRiskChange,
    MontecarloMaxProfitChange = strategy.MontecarloMaxProfitChange,
    DisplayMontecarloChange = true,
    IsFX = strategy.IsFXStrategy,
    Title = title,
    SubTitle = subTitle,
};
Logger.Iceberg.Debug(job.ExportData.ToString());
// The task is not awaited, so this method returns at once and it does not observe failures inside
// Execute.
Task.Run(job.Execute);return;}}}
