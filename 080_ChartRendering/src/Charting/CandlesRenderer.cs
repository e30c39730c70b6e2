/*
 * Draws candlesticks for the visible bars of a bar series: a wick from high to low, then a body
 * between open and close, or a flat line when they are equal. Draw hands off to DrawCandles, which
 * reads the bars twice. The first pass fills open/high/low/close arrays and passes them to
 * Owner.CollectPoints. The second pass reads those arrays back as y coordinates and reads the raw
 * prices again to pick colours. FillGradientRect and GetCandlesParameters support the drawing, and
 * the field spacing carries the candle half-gap between steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
namespace Charting{
internal sealed class CandlesRenderer:SeriesIndicator{
/// <summary>
/// The forprint flag is ignored, so printing and screen drawing take the same path.
/// </summary>
[MethodImpl(MethodImplOptions.AggressiveInlining)]
public override void Draw(D2DGraphics gr,bool forprint=false){DrawCandles(gr);}
/// <summary>
/// Returns early when the chart, owner or host is missing, the source is not a BarSerie, the owner
/// is disabled, or there are no bars; any exception goes to Chart.HandleException.
/// </summary>
private void DrawCandles(D2DGraphics gr){
try{
if(Chart==null||Owner==null||Owner.GetHost()==null)return;
DataFeed.BarSerieInterface bs=(Owner as AverageTrueRangeIndicator)?.GetLineWidth();
// The "is ... == false" test also rejects a null source.
if(bs is DataFeed.BarSerie==false)return;
int barCount=OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(bs as DataFeed.BarSerie,'²',187);
if(!Owner.IsEnabled||barCount<1)return;
// With no candle entry in the chart settings, a default CandlesParameters is used.
var parameters=GetCandlesParameters()??new CandlesParameters();
double x1=0,x2=0;
int period=Chart.GetReferencePeriod();
// When period is 1 or less both x values stay 0, so spacing starts at minus half the bar width.
if(period>1){x1=Chart.XPixelFromPeriod(period-1,false);x2=Chart.XPixelFromPeriod(period,false);}
// Half the pixel gap between neighbouring periods minus half a bar; e.g. x1=100, x2=110,
// BarWidth=4 gives 5-2=3, capped at 20 below.
spacing=(x2-x1)*0.5-Chart.BarWidth*0.5;
if(spacing>20d)spacing=20d;
if(spacing>Chart.MaxCandleSpacing)Chart.MaxCandleSpacing=(int)OhlcSeriesPainter.RoundValue(spacing,'ɂ',533);
spacing=StockChartDX.CandlesFootprintImbalanceAborptionParameters.NormalizeValue(spacing*0.75,'Ȏ','ɀ');
if(spacing>Chart.MaxCandleSpacing)Chart.MaxCandleSpacing=(int)OhlcSeriesPainter.RoundValue(spacing,'ś',268);
var upcolor=parameters.UpColor;
var downcolor=parameters.DownColor;
var isMainSeries=PriceStyleParametersSerialization.CompareStrings<string,string>(Chart.MainSymbol,Owner.Name,true,'ƾ',426)==0;
int barWidth=Chart.BarWidth;
int halfWidth=barWidth/2;
// Clamps a negative half width (from a negative BarWidth) to 0.
if(halfWidth<1)halfWidth=0;
int splen=Chart.LastVisibleIndex-Chart.FirstVisibleIndex+1;
// Four arrays indexed by visible position j: open, high, low, close in that order.
var ar=new List<double[]>();
ar.Add(new double[splen]);
ar.Add(new double[splen]);
ar.Add(new double[splen]);
ar.Add(new double[splen]);
int j=0;
if(Chart.FirstVisibleIndex<0)Chart.FirstVisibleIndex=0;
int endind=Chart.LastVisibleIndex+1;
DateTime time=default(DateTime);
double open=0,high=0,low=0,close=0,vol=0;
for(int i=Chart.FirstVisibleIndex;i<endind;i++){
PriceLevelGroup.ReadBar<DataFeed.BarSerieInterface>(bs as DataFeed.BarSerie,i,ref time,ref open,ref high,ref low,ref close,ref vol,'ȵ','ɏ');
ar[0][j]=open;ar[1][j]=high;ar[2][j]=low;ar[3][j]=close;
j++;}
// Drawing below reads ar as pixel y values, so this call must come before the second loop.
Owner.CollectPoints(ref ar);
// The overlay is drawn before the candles, so the candles paint over it.
if(Chart.ShowIndicatorOverlay)(Owner as AverageTrueRangeIndicator)?.DrawOverlay(gr);
j=0;
for(int i=Chart.FirstVisibleIndex;i<endind;i++,j++){
x1=Chart.XPixelFromPeriod(i,false);
// x2 equals x1, so the wick is vertical and the body width comes only from spacing and halfWidth.
x2=x1;
// Raw prices are read again because up/down is decided from open and close in price terms, not
// from the pixel values.
PriceLevelGroup.ReadBar<DataFeed.BarSerieInterface>(bs as DataFeed.BarSerie,i,ref time,ref open,ref high,ref low,ref close,ref vol,'Ƌ','Ǳ');
// spacing is not local, so a one-pixel reduction made here carries over to later bars.
if(Owner.IsOdd(barWidth)!=Owner.IsOdd((int)spacing)){if(spacing>1d)spacing--;}
double yOpen=ar[0][j],yHigh=ar[1][j],yLow=ar[2][j],yClose=ar[3][j];
// Bars past the end of BarColors get Transparent, meaning no per-bar colour.
D2DColor barColor=i<Chart.BarColors.Count?Chart.BarColors[i]:D2DColor.Transparent;
// A custom main-series colour with zero alpha is made opaque so it still shows.
if(isMainSeries&&OnSeriesMovedEventArgs.AreColorsDifferent(barColor,D2DColor.Transparent,'e','@')&&barColor.a<float.Epsilon)barColor.a=1f;
if(DoubleHelper.Abs(high-low,285,263)>double.Epsilon)ChartUtilities.DrawStyledLine<D2DGraphics>(gr,(float)x1,(float)yHigh,(float)x2,(float)yLow,parameters.ShadowColor,Owner.GetLineWidth(),DateTimeConversions.ToDashStyle(Owner.GetStrokeStyle()),D2DCapStyle.Flat,D2DCapStyle.Flat,D2DCapStyle.Round,D2DLineJoinStyle.Miter,null,8,100);
// Body rectangle: left = x1-spacing-halfWidth and width = 2*(spacing+halfWidth); e.g. x1=100,
// spacing=3, halfWidth=2 gives left 95 and width 10. The height is |yClose-yOpen|.
var rr=new D2DRect((float)(x1-spacing-halfWidth),(float)OnFlatOpenPositionArgs.SelectMathResult(yOpen,yClose,727,743),(float)(x2-x1+2d*(spacing+halfWidth)),(float)DoubleHelper.Abs(yClose-yOpen,175,181));
// A per-bar colour on the main series replaces the up/down fill, but the outline still follows
// direction; an equal open and close gets neither an outline nor a flat line here.
if(isMainSeries&&OnSeriesMovedEventArgs.AreColorsDifferent(barColor,D2DColor.Transparent,'ʮ','ʋ')){
if(Chart.UseGradientBars)FillGradientRect(gr,rr,barColor,false,D2DColor.Transparent);
else VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(gr,rr,barColor,'͗',780);
if(open<close){
if(parameters.DrawOutlines&&OnSeriesMovedEventArgs.AreColorsDifferent(parameters.UpOutlineColor,D2DColor.Transparent,'¾','\u009B'))AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(gr,rr,parameters.UpOutlineColor,1f,D2DDashStyle.Solid,D2DCapStyle.Flat,D2DCapStyle.Flat,D2DCapStyle.Round,D2DLineJoinStyle.Miter,null,366,289);
}else if(open>close){
if(parameters.DrawOutlines&&OnSeriesMovedEventArgs.AreColorsDifferent(parameters.DownOutlineColor,D2DColor.Transparent,'β','Η'))AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(gr,rr,parameters.DownOutlineColor,1f,D2DDashStyle.Solid,D2DCapStyle.Flat,D2DCapStyle.Flat,D2DCapStyle.Round,D2DLineJoinStyle.Miter,null,221,146);
}
}else if(open>close){
if(Chart.UseGradientBars)FillGradientRect(gr,rr,downcolor,parameters.DrawOutlines,parameters.DownOutlineColor);
else VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(gr,rr,downcolor,'̋',848);
if(parameters.DrawOutlines&&OnSeriesMovedEventArgs.AreColorsDifferent(parameters.DownOutlineColor,D2DColor.Transparent,'˽','˘'))AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(gr,rr,parameters.DownOutlineColor,1f,D2DDashStyle.Solid,D2DCapStyle.Flat,D2DCapStyle.Flat,D2DCapStyle.Round,D2DLineJoinStyle.Miter,null,458,389);
}else if(open<close){
if(Chart.UseGradientBars)FillGradientRect(gr,rr,upcolor,parameters.DrawOutlines,parameters.UpOutlineColor);
else VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(gr,rr,upcolor,'w',44);
if(parameters.DrawOutlines&&OnSeriesMovedEventArgs.AreColorsDifferent(parameters.UpOutlineColor,D2DColor.Transparent,'ƶ','Ɠ'))AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(gr,rr,parameters.UpOutlineColor,1f,D2DDashStyle.Solid,D2DCapStyle.Flat,D2DCapStyle.Flat,D2DCapStyle.Round,D2DLineJoinStyle.Miter,null,578,525);
}else{
// Open equals close, so the body would have zero height; a horizontal line at close marks the
// candle.
gr.DrawLine((float)(x1-spacing-halfWidth),(float)yClose,(float)(x2+spacing+halfWidth),(float)yClose,parameters.ShadowColor,Owner.GetLineWidth(),DateTimeConversions.ToDashStyle(Owner.GetStrokeStyle()),D2DCapStyle.Flat,D2DCapStyle.Flat,D2DCapStyle.Round,D2DLineJoinStyle.Miter,null);
}
}
if(parameters.DrawLastPriceLine){
float lastY=(float)Owner.ConvertToPixel(bs.GetLastPrice());
// The line stops where the price axis begins.
int right=Chart.ChartAreaWidth-Chart.PriceAxisWidth;
gr.DrawLine(0f,lastY,right,lastY,parameters.LastPriceLineColor,parameters.LastPriceLineWidth,parameters.LastPriceLineStyle,D2DCapStyle.Flat,D2DCapStyle.Flat,D2DCapStyle.Round,D2DLineJoinStyle.Miter,null);
}
}catch(Exception ex){Chart?.HandleException(ex);}
}
/// <summary>
/// Falls back to a solid fill when the measured rectangle factor is below 2. Otherwise it blends
/// vertically from color to a shade 0.2 darker (luminance over 127) or lighter.
/// </summary>
private void FillGradientRect(D2DGraphics gr,D2DRect rr,D2DColor color,bool DrawOutlines,D2DColor outlineclr){
if(Chart==null)return;
if(HeikinAshiParameters.MeasureRectFactor(ref rr,176,'\u009B')<2f){VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(gr,rr,color,'ȕ',590);return;}
D2DColor endColor=OnChangeChartStyleParametersEventArgs.GetLuminance(ref color,159,'ë')>127?OnFlatOpenPositionArgs.DarkenColor(ref color,0.2f,339,356):DrawingTool.LightenColor(ref color,0.2f,'k',22);
var gstops=new D2DGradientStop[2];
gstops[0]=new D2DGradientStop(0f,color);
gstops[1]=new D2DGradientStop(1f,endColor);
var fb=LineSegment.CreateGradientBrush<D2DDevice>(SpeedLinesTool.GetDevice<D2DControl>(Chart,'ɠ',523),rr.left,rr.top,rr.left,rr.bottom,gstops,D2DGradientExtendMode.Clamp,default(D2DGradientGamma),'͐','̚');
// The brush is disposed in finally, even if the fill throws.
try{FibonacciTimeZones.FillRectangleWithBrush<D2DGraphics,D2DBrush>(gr,rr,fb,'ǻ',400);}finally{fb?.Dispose();}
if(DrawOutlines){if(outlineclr!=D2DColor.Transparent)gr.DrawRectangle(rr,outlineclr,1f,D2DDashStyle.Solid,D2DCapStyle.Flat,D2DCapStyle.Flat,D2DCapStyle.Round,D2DLineJoinStyle.Miter,null);}
}
/// <summary>
/// Returns null when there is no chart or no candle entry, or the entry is not CandlesParameters.
/// </summary>
private CandlesParameters GetCandlesParameters(){
PriceStyleParameters pp;
if(Chart==null)return null;
if(!Chart.PriceStyleSettings.TryGetValue(PriceStyleEnum.psCandleChart,out pp))pp=null;
return pp as CandlesParameters;
}
/// <summary>
/// Only Bounds is used; the key arguments are ignored.
/// </summary>
internal static Rectangle GetItemRectangle<T0>(T0 args,char key1,char key2) where T0:DrawItemEventArgs{return args.Bounds;}
/// <summary>
/// Both arguments are cast to string, so non-string input throws InvalidCastException;
/// EndsWith(string) compares using the current culture.
/// </summary>
internal static bool HasSuffix<T0,T1>(T0 text,T1 suffix,int key1,char key2) where T0:class where T1:class{return ((string)(object)text).EndsWith((string)(object)suffix);}
}
}
