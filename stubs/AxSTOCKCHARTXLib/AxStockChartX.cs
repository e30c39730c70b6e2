// Stand-in for AxSTOCKCHARTXLib.AxStockChartX, the Windows Forms wrapper (aximp) of the StockChartX
// ActiveX chart control. There is no COM here: this is a plain control that holds what it is given
// (panels, series values, symbol and drawing objects, colours and settings) so the callers' own
// chart logic runs; of the wrapper's events it raises those of its own mouse and painting.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using STOCKCHARTXLib;

namespace AxSTOCKCHARTXLib
{
    public partial class AxStockChartX : Control, System.ComponentModel.ISupportInitialize
    {
        private class SeriesData
        {
            public int Panel;
            public string Title;
            public SeriesType Type;
            public uint Color;
            public int Style, Weight;
            public readonly List<double> Dates = new List<double>();
            public readonly List<double> Values = new List<double>();
        }

        private class ChartObject
        {
            public int Panel, StartRecord, EndRecord, Style, Weight, FontSize;
            public double StartValue, EndValue;
            public SelectedObjectType Type;
            public SymbolType Symbol;
            public string Text, FontName;
            public bool Bold, Italic, Underline, StrikeOut, Selectable = true;
            public uint Color;
            public FillStyle Fill;
            public ZOrder ZOrder;
            public readonly Dictionary<short, double> Params = new Dictionary<short, double>();
        }

        private readonly Dictionary<string, SeriesData> series = new Dictionary<string, SeriesData>();
        private readonly Dictionary<string, ChartObject> objects = new Dictionary<string, ChartObject>();
        private readonly Dictionary<int, int> panelY1 = new Dictionary<int, int>(), panelY2 = new Dictionary<int, int>();
        private readonly Dictionary<int, double> priceStyleParams = new Dictionary<int, double>();
        private readonly Dictionary<string, string> linkedSeries = new Dictionary<string, string>();
        private int frozen;
        private bool tradingButtonVisible;
        private double totalNetProfit, openPosition;

        public AxHost.State OcxState { get; set; }
        public int PanelCount { get; private set; }
        public int FirstVisibleRecord { get; set; }
        public int LastVisibleRecord { get; set; }
        public short CurrentPanel { get; set; }
        public int ScalePrecision { get; set; }
        public int SeriesCount => series.Count;
        public string License { get; set; }
        public string Trademark { get; set; }
        public Color ChartForeColor { get; set; }
        public Color UpColor { get; set; }
        public Color Gridcolor { get => GridColor; set => GridColor = value; }
        public int VisibleRecordCount { get; set; }
        public int RecordCount => series.Count == 0 ? 0 : series.Values.Max(s => s.Values.Count);
        public StockChartFont ChartFont { get; set; } = new StockChartFont();
        public PriceStyle PriceStyle { get; set; }
        public ScaleType ScaleType { get; set; }
        public MousePointer MousePointer { get; set; }
        public string Symbol { get; set; }
        public string DisplaySymbol { get; set; }
        public bool CrossHairs { get; set; }
        public bool DarvasBoxes { get; set; }
        public bool FollowMe { get; set; }
        public bool HorizontalSeparators { get; set; }
        public bool IgnoreSeriesLengthErrors { get; set; }
        public bool RealTimeXLabels { get; set; }
        public bool ShowIndicatorsInPanelTitle { get; set; }
        public bool ShowPanelsSeparator { get; set; }
        public bool ShowSeparator { get; set; }
        public bool ShowXLine { get; set; }
        public bool ShowYLine { get; set; }
        public bool ThreeDBars { get; set; }
        public bool ThreeDStyle { get; set; }
        public bool UserEditing { get; set; }
        public bool XGrid { get; set; }
        public bool YGrid { get; set; }
        public bool XLine { get; set; }
        public bool YLine { get; set; }
        public int RightDrawingSpacePixels { get; set; }
        public int RightEmptySpace { get; set; }
        public int ScrollLastVisibleRecord { get; set; }
        public Color AxisColor { get; set; }
        public Color BackGradientTop { get; set; }
        public Color BackGradientBottom { get; set; }
        public Color CandleDownOutline { get; set; }
        public Color CandleDownOutlineColor { get; set; }
        public Color CandleUpOutline { get; set; }
        public Color CandleUpOutlineColor { get; set; }
        public Color DnTickColor { get; set; }
        public Color DownColor { get; set; }
        public Color DownTickColor { get; set; }
        public Color GradientBottomColor { get; set; }
        public Color GradientTopColor { get; set; }
        public Color GridColor { get; set; }
        public Color HorizontalSeparatorColor { get; set; }
        public Color OutlineDn { get; set; }
        public Color OutlineUp { get; set; }
        public Color PanelHeaderColor { get; set; }
        public Color SeparatorColor { get; set; }
        public Color UpTickColor { get; set; }
        public Color ValuePanelColor { get; set; }

        public event _DStockChartXEvents_DeleteSeriesEventHandler DeleteSeries;
        public event _DStockChartXEvents_ItemRightClickEventHandler ItemRightClick;
        public event _DStockChartXEvents_MouseMoveEventHandler MouseMoveEvent;
        public event _DStockChartXEvents_OnEndPanelResizeEventHandler OnEndPanelResize;
        public event _DStockChartXEvents_OnHLineDeletedEventHandler OnHLineDeleted;
        public event _DStockChartXEvents_OnHLineMovedEventHandler OnHLineMoved;
        public event _DStockChartXEvents_OnIndicatorPropertiesClickedEventHandler OnIndicatorPropertiesClicked;
        public event _DStockChartXEvents_OnStrategyItemSelectedEventHandler OnStrategyItemSelected;
        public event _DStockChartXEvents_OnTextMessageEventHandler OnTextMessage;
        public event _DStockChartXEvents_OrderCancelledEventHandler OrderCancelled;
        public event _DStockChartXEvents_OrderPriceChangedEventHandler OrderPriceChanged;
        public event _DStockChartXEvents_OrderQuntityChangeRequestedEventHandler OrderQuntityChangeRequested;
        public event _DStockChartXEvents_PaintEventHandler PaintEvent;
        public event _DStockChartXEvents_SeriesMovedEventHandler SeriesMoved;
        public event _DStockChartXEvents_UserDrawingCompleteEventHandler UserDrawingComplete;
        public event EventHandler OnBeginPanelResize;
        public event EventHandler OnHideInfoPanel;
        public event EventHandler OnRButtonUp;
        public event EventHandler OnTradingButtonClicked;
        public event EventHandler Scroll;
        public event EventHandler Zoom;

        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout();

        // Panels and layout
        public void AddPanel() => PanelCount++;
        public int get_PanelY1(int Panel) => panelY1.TryGetValue(Panel, out int y) ? y : 0;
        public int get_PanelY2(int Panel) => panelY2.TryGetValue(Panel, out int y) ? y : Height;
        public void set_PanelY1(int Panel, int p1) => panelY1[Panel] = p1;
        public void set_PanelY2(int Panel, int p1) => panelY2[Panel] = p1;
        public void Freeze(bool Freeze) { frozen += Freeze ? 1 : -1; if (frozen <= 0) { frozen = 0; Invalidate(); } }
        public void ScrollLeft(int Records) { FirstVisibleRecord = Math.Max(0, FirstVisibleRecord - Records); }
        public void ScrollRight(int Records) { FirstVisibleRecord = Math.Min(Math.Max(0, RecordCount - 1), FirstVisibleRecord + Records); }
        public void ZoomUserDefined() { }
        public int GetXPixel(int Record)
        {
            int count = VisibleRecordCount > 0 ? VisibleRecordCount : Math.Max(1, RecordCount);
            return (Record - FirstVisibleRecord) * Math.Max(1, Width - RightDrawingSpacePixels) / count;
        }
        public int GetYPixel(int Panel, double Value)
        {
            var values = series.Values.Where(s => s.Panel == Panel).SelectMany(s => s.Values).ToList();
            int y1 = get_PanelY1(Panel), y2 = get_PanelY2(Panel);
            if (values.Count == 0 || values.Max() == values.Min()) return (y1 + y2) / 2;
            return (int)(y2 - (Value - values.Min()) / (values.Max() - values.Min()) * (y2 - y1));
        }
        public double GetYValueByPixel(int Pixel)
        {
            int panel = Math.Max(0, (int)CurrentPanel);
            var values = series.Values.Where(s => s.Panel == panel).SelectMany(s => s.Values).ToList();
            int y1 = get_PanelY1(panel), y2 = get_PanelY2(panel);
            if (values.Count == 0 || y2 == y1) return 0;
            return values.Min() + (double)(y2 - Pixel) / (y2 - y1) * (values.Max() - values.Min());
        }
        public void ZoomInYAxis(int Panel) { }
        public void ZoomOutYAxis(int Panel) { }
        public void PanHighYAxis(int Panel) { }
        public void ResetYScale(int Panel) { }
        public void SetCrossHairPoint(double JDate, double Price, int PanelIndex) { }
        public void SetPanelsHeaderFont(string FontName, int FontSize, bool Bold, bool Italic, bool Underline, bool Strikeout)
            => panelsHeaderFont = new StockChartFont { FontName = FontName, FontSize = FontSize, FontBold = Bold, FontItalic = Italic, FontUnderline = Underline, FontStrikeOut = Strikeout };
        private StockChartFont panelsHeaderFont = new StockChartFont();
        public string GetPanelsHeaderFontName() => panelsHeaderFont.FontName;
        public int GetPanelsHeaderFontSize() => panelsHeaderFont.FontSize;
        public bool GetPanelsHeaderFontBold() => panelsHeaderFont.FontBold;
        public bool GetPanelsHeaderFontItalic() => panelsHeaderFont.FontItalic;
        public bool GetPanelsHeaderFontUnderline() => panelsHeaderFont.FontUnderline;
        public bool GetPanelsHeaderFontStrikeOut() => panelsHeaderFont.FontStrikeOut;
        public double get_PriceStyleParam(int Index) => priceStyleParams.TryGetValue(Index, out double v) ? v : 0;
        public void set_PriceStyleParam(int Index, double p1) => priceStyleParams[Index] = p1;
        public double get_PriceStyleParameter(int Index) => get_PriceStyleParam(Index);
        public void SetTradingButtonVisible(bool Visible) => tradingButtonVisible = Visible;
        public void SetPLValues(double totalNetProfit, double openPosition) { this.totalNetProfit = totalNetProfit; this.openPosition = openPosition; }
        public void SaveChartBitmap(string FileName) => SaveChartImage(FileName);
        public bool SaveChartImage(string FileName)
        {
            if (Width <= 0 || Height <= 0) return false;
            using (var bmp = new Bitmap(Width, Height)) { DrawToBitmap(bmp, new Rectangle(0, 0, Width, Height)); bmp.Save(FileName); }
            return true;
        }

        // Series
        private SeriesData Series(string name)
        {
            if (!series.TryGetValue(name, out var s)) series[name] = s = new SeriesData { Panel = Math.Max(0, PanelCount - 1) };
            return s;
        }
        public int AddSeries(string Name, SeriesType Type, int Panel)
        {
            series[Name] = new SeriesData { Panel = Panel, Type = Type };
            return series.Count - 1;
        }
        public int GetPanelSeriesCount(int Panel) => series.Values.Count(s => s.Panel == Panel);
        public double GetMaxValue(string Name) => series.TryGetValue(Name, out var s) && s.Values.Count > 0 ? s.Values.Max() : 0;
        public void EditJDate(int Record, double JDate) { foreach (var s in series.Values) if (Record >= 0 && Record < s.Dates.Count) s.Dates[Record] = JDate; }
        public void AppendValue(string Name, double JDate, double Value) { var s = Series(Name); s.Dates.Add(JDate); s.Values.Add(Value); }
        public void EditValue(string Name, double JDate, double Value)
        {
            var s = Series(Name); int i = s.Dates.LastIndexOf(JDate);
            if (i >= 0) s.Values[i] = Value; else { s.Dates.Add(JDate); s.Values.Add(Value); }
        }
        public void ShowLastTick(string Series, double Value) { var s = this.Series(Series); if (s.Values.Count > 0) s.Values[s.Values.Count - 1] = Value; }
        public void RemoveSeries(string Name) => series.Remove(Name);
        public void LinkSeries(string MasterSeriesName, string SlaveSeriesName) => linkedSeries[SlaveSeriesName] = MasterSeriesName;
        public int GetPanelBySeriesName(string Series) => series.TryGetValue(Series, out var s) ? s.Panel : -1;
        public string GetPanelSeriesName(int Panel, int Index) => series.Where(p => p.Value.Panel == Panel).Select(p => p.Key).ElementAtOrDefault(Index) ?? "";
        public void SetSeriesTitle(string SeriesName, string SeriesTitle) => Series(SeriesName).Title = SeriesTitle;
        public void SetSeriesCustomColor(string SeriesName, int Record, int Color) => Series(SeriesName).Color = (uint)Color;
        public uint get_SeriesColor(string Name) => Series(Name).Color;
        public void set_SeriesColor(string Name, uint p1) => Series(Name).Color = p1;
        public SeriesType get_SeriesType(string Name) => Series(Name).Type;
        public void set_SeriesType(string Name, SeriesType p1) => Series(Name).Type = p1;
        public void set_SeriesStyle(string Name, int p1) => Series(Name).Style = p1;
        public void set_SeriesWeight(string Name, int p1) => Series(Name).Weight = p1;
        public Color get_ShadowColor(string Name) => ColorTranslator.FromOle((int)Series(Name).Color);
        public Color get_VolumeColor(string Name) => ColorTranslator.FromOle((int)Series(Name).Color);
        public void set_Indicator(int Panel, string Key, string Value) => Series(Key).Panel = Panel;
        public void set_LineStudyColor(int Panel, uint Color) { foreach (var s in series.Values.Where(s => s.Panel == Panel)) s.Color = Color; }

        // Symbol and drawing objects
        private ChartObject Obj(string key)
        {
            if (!objects.TryGetValue(key, out var o)) objects[key] = o = new ChartObject();
            return o;
        }
        public void AddSymbolObject(int Panel, double Value, int Record, SymbolType Type, string Key, string Text)
            => objects[Key] = new ChartObject { Panel = Panel, StartValue = Value, EndValue = Value, StartRecord = Record, EndRecord = Record, Symbol = Type, Text = Text, Type = SymbolObjectType(Type) };
        private static SelectedObjectType SymbolObjectType(SymbolType type)
        {
            switch (type)
            {
                case SymbolType.soBuySymbolObject: return SelectedObjectType.sotBuySymbolObject;
                case SymbolType.soSellSymbolObject: return SelectedObjectType.sotSellSymbolObject;
                case SymbolType.soExitLongSymbolObject: return SelectedObjectType.sotExitLongObject;
                case SymbolType.soExitShortSymbolObject: return SelectedObjectType.sotExitShortObject;
                default: return SelectedObjectType.sotExitSymbolObject;
            }
        }
        public void AddSymbolObject(int Panel, double Value, int Record, SymbolType Type, string Key, string Text, double extendedValue, int mainColor, int secondaryColor, int extendedColor)
            => AddSymbolObjectExt(Panel, Value, Record, Type, Key, Text, extendedValue, mainColor, secondaryColor, extendedColor);
        public void AddSymbolObjectExt(int Panel, double Value, int Record, SymbolType Type, string Key, string Text, double extendedValue, int mainColor, int secondaryColor, int extendedColor)
        {
            AddSymbolObject(Panel, Value, Record, Type, Key, Text);
            objects[Key].EndValue = extendedValue; objects[Key].Color = (uint)mainColor;
        }
        public void AddUserTrendLine(string Key)
            => objects[Key] = new ChartObject { Type = SelectedObjectType.sotTrendLine };
        public void AddUserSymbolObject(SymbolType Type, string Key, string Text)
            => objects[Key] = new ChartObject { Symbol = Type, Text = Text, Type = SymbolObjectType(Type) };
        public void AddUserDefinedText(string Key) => objects[Key] = new ChartObject { Type = SelectedObjectType.sotText };
        public void CreateLineStudy(string Key, int Panel, SelectedObjectType LineStudyType, int X1, double Y1, int X2, double Y2, bool Selectable, string Text)
            => objects[Key] = new ChartObject { Panel = Panel, Type = LineStudyType, StartRecord = X1, StartValue = Y1, EndRecord = X2, EndValue = Y2, Selectable = Selectable, Text = Text };
        public void ClearDrawings() => objects.Clear();
        public int GetObjectCount(ObjectType Type) => (int)Type == -1 ? objects.Count : objects.Values.Count(o => (int)o.Symbol == (int)Type);
        public void RemoveSymbolObject(string Key) => objects.Remove(Key);
        public void RemoveHLine(string Key) => objects.Remove(Key);
        public bool RemoveOrder(string Key) => objects.Remove(Key);
        public object GetObjectNames() => objects.Keys.ToArray();
        public SelectedObjectType GetObjectTypeByName(string Key) => Obj(Key).Type;
        public SelectedObjectType ObjectType(string Key) => Obj(Key).Type;
        public int GetObjectStartRecord(string Key) => Obj(Key).StartRecord;
        public int GetObjectEndRecord(string Key) => Obj(Key).EndRecord;
        public void SetObjectPosition(string Key, int StartRecord, double StartValue, int EndRecord, double EndValue)
        {
            var o = Obj(Key); o.StartRecord = StartRecord; o.StartValue = StartValue; o.EndRecord = EndRecord; o.EndValue = EndValue;
        }
        public void SetObjectFont(string Key, string FontName, int FontSize, bool Bold, bool Italic, bool Underline, bool Strikeout)
        {
            var o = Obj(Key); o.FontName = FontName; o.FontSize = FontSize; o.Bold = Bold; o.Italic = Italic; o.Underline = Underline; o.StrikeOut = Strikeout;
        }
        public double GetObjectEndValue(string Key) => Obj(Key).EndValue;
        public string get_ObjectText(string Key) => Obj(Key).Text;
        public ZOrder get_ObjectZOrder(string Key) => Obj(Key).ZOrder;
        public string GetItemFontName(string Key) => Obj(Key).FontName;
        public int GetItemFontSize(string Key) => Obj(Key).FontSize;
        public bool GetItemFontItalic(string Key) => Obj(Key).Italic;
        public bool GetItemFontUnderline(string Key) => Obj(Key).Underline;
        public bool GetItemFontStrikeOut(string Key) => Obj(Key).StrikeOut;
        public double get_LineStudyParam(string Key, short ParamNum) => Obj(Key).Params.TryGetValue(ParamNum, out double v) ? v : 0;
        public void set_LineStudyParam(string Key, short ParamNum, double p2) => Obj(Key).Params[ParamNum] = p2;
        public void set_ObjectColor(string Key, uint p1) => Obj(Key).Color = p1;
        public void set_ObjectFillStyle(string Key, FillStyle p1) => Obj(Key).Fill = p1;
        public void set_ObjectStyle(string Name, int p1) => Obj(Name).Style = p1;
        public void set_ObjectWeight(string Name, int p1) => Obj(Name).Weight = p1;
        public void set_ObjectZOrder(string Key, ZOrder p1) => Obj(Key).ZOrder = p1;
        public uint get_SelectedObjectColor(string Key) => Obj(Key).Color;
        public int get_SelectedObjectStartRecord(string Key) => Obj(Key).StartRecord;
        public int get_SelectedObjectEndRecord(string Key) => Obj(Key).EndRecord;
        public double get_SelectedObjectStartValue(string Key) => Obj(Key).StartValue;
        public double get_SelectedObjectEndValue(string Key) => Obj(Key).EndValue;
        public int get_SelectedObjectPanelIndex(string Key) => Obj(Key).Panel;
        public FillStyle get_SelectedObjectFillStyle(string Key) => Obj(Key).Fill;
        public string get_SelectedObjectFontName(string Key) => Obj(Key).FontName;
        public int get_SelectedObjectFontSize(string Key) => Obj(Key).FontSize;
        public bool get_SelectedObjectFontBold(string Key) => Obj(Key).Bold;
        public bool get_SelectedObjectFontItalic(string Key) => Obj(Key).Italic;
        public bool get_SelectedObjectFontUnderline(string Key) => Obj(Key).Underline;
        public bool get_SelectedObjectFontStrikeOut(string Key) => Obj(Key).StrikeOut;
        public int get_SelectedObjectLineStyle(string Key) => Obj(Key).Style;
        public int get_SelectedObjectLineWidth(string Key) => Obj(Key).Weight;
        public bool get_SelectedObjectSelectable(string Key) => Obj(Key).Selectable;
        public string get_SelectedObjectText(string Key) => Obj(Key).Text;
        public ZOrder get_SelectedObjectZOrder(string Key) => Obj(Key).ZOrder;
        public double get_SelectedObjectParameter(string Key, short ParamNum) => Obj(Key).Params.TryGetValue(ParamNum, out double v) ? v : 0;

        // The wrapper's events, raised from the control's own input and painting
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int count = VisibleRecordCount > 0 ? VisibleRecordCount : Math.Max(1, RecordCount);
            MouseMoveEvent?.Invoke(this, new _DStockChartXEvents_MouseMoveEvent(e.X, e.Y, FirstVisibleRecord + e.X * count / Math.Max(1, Width)));
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right) OnRButtonUp?.Invoke(this, EventArgs.Empty);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (frozen > 0) return;
            for (int panel = 0; panel < Math.Max(1, PanelCount); panel++) PaintEvent?.Invoke(this, new _DStockChartXEvents_PaintEvent(panel));
        }
    }

    /// <summary>The chart font as the control reports it.</summary>
    public class StockChartFont
    {
        public string FontName { get; set; } = "Arial";
        public int FontSize { get; set; } = 9;
        public bool FontBold { get; set; }
        public bool FontItalic { get; set; }
        public bool FontUnderline { get; set; }
        public bool FontStrikeOut { get; set; }
    }
}
