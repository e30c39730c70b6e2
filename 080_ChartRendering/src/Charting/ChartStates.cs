global using ChartItemBase = Charting.SelectionState;
global using ArcsDragState = Charting.ChartElement;
global using RefreshKind = Charting.ChartMode;
global using DrawingKind = Charting.AnchorPosition;
// State enums and value holders of the chart objects; no file held them. Each enum has two or more
// names for one value where the drawing classes name the same state differently.
using System.Collections.Concurrent;
using System.Threading;
using calneVo;
using unvell.D2DLib;

namespace Charting
{
    /// <summary>Mouse state of a drawing: released or pressed. The drawings also call it ChartItemBase.</summary>
    internal enum SelectionState
    {
        None = 0, Released = 0, Idle = 0, MouseUp = 0, Inactive = 0, New = 0, Normal = 0, Ready = 0,
        Pressed = 1, MouseDown = 1, Active = 1, Modify = 1, Moving = 1, Editing = 1, Dragging = 1, Tracking = 1, Selected = 1
    }

    /// <summary>The handle of a drawing that the mouse holds. The drawings also call it ArcsDragState.</summary>
    internal enum ChartElement
    {
        None = 0, NONE = 0, Body, Moving = Body, Move = Body, TopLeft, TopRight, BottomLeft, BottomRight, StartPoint, EndPoint,
        UpperStart, UpperEnd, LowerStart, LowerEnd, Point1, Point2, Point3, Point4
    }

    internal enum TrendDirection { None, Up, Down }

    internal sealed partial class KagiChartRenderer
    {
        internal enum KagiLineDirection { None, Yang, Yin }
    }

    internal enum BoxDirection { Undefined, Up, Down }

    /// <summary>
    /// The symbol a symbol drawing shows and where it sits against its bar; the control calls it
    /// DrawingKind, the symbol drawing AnchorPosition.
    /// </summary>
    internal enum AnchorPosition
    {
        Up = 0, Buy = Up, BelowBar = Up,
        Down = 1, Sell = Down, AboveBar = Down,
        Diamond = 2, Exit = Diamond, Median = Diamond,
        ExitLong = 3, High = ExitLong,
        ExitShort = 4, Low = ExitShort,
        Text = 5, Signal = Text, Close = Text,
        Inherent = 6
    }


    /// <summary>Chart modes that set one flag of the control's RenderState. The drawings also call it RefreshKind.</summary>
    internal enum ChartMode
    {
        None = 0,
        Enabled = 1, Panning = Enabled, Select = Enabled,
        Selected = 2, PanelResize = Selected,
        Locked = 3, TextEntry = Locked,
        // a drawing or order line is being edited with the mouse
        Pinned = 4, Drawing = Pinned, ObjectEdit = Pinned, ObjectEditing = Pinned, EditObject = Pinned, Editing = Pinned,
        Selection = Pinned, Drawings = Pinned, DrawingObjects = Pinned, DrawingObject = Pinned, Objects = Pinned, Update = Pinned,
        Expanded = 5, Zoom = Expanded, ZoomArea = Expanded, Zooming = Expanded,
        Highlighted = 6, CrossHair = Highlighted
    }

    /// <summary>Panel position kept as ratios of the chart size, and the panel link flag.</summary>
    internal sealed class CursorBounds
    {
        public double LowerBoundRatio;
        public double HeightRatio;
        public bool IsLinked;
        public double MinValue;
        public double MaxValue;
        public double Minimum { get => MinValue; set => MinValue = value; }
        public double Maximum { get => MaxValue; set => MaxValue = value; }
    }

    /// <summary>Layout of an indicator's legend; the indicator only keeps it.</summary>
    internal sealed class ChartLayout
    {
    }

    internal static class ChartStateRecord
    {
        internal static double GetClosePrice<T0>(T0 bar, int key, int salt) where T0 : global::DataFeed.BarInterface => bar.Close;

        // Obfuscated-string decoder: its table is not in the source, so it returns no text.
        internal static string DecodeString(int index, int seed, int key) => string.Empty;

        internal struct Annotation
        {
            public string Text;
        }

        internal static float ComputeMagnitude(float value, char key, char salt) => System.Math.Abs(value);
    }

    internal sealed partial class SpeedLinesTool
    {
        internal static global::unvell.D2DLib.D2DDevice GetDevice<T0>(T0 control, char key, int salt) where T0 : global::unvell.D2DLib.WinForm.D2DControl => control.Device;
        internal static global::System.DateTime GetTimestamp(int key, char salt) => global::System.DateTime.Now;
        internal static double ReadDouble(ref double location, int key, int salt) => global::System.Threading.Volatile.Read(ref location);

        internal struct ValueBox
        {
            public double Value;
        }

        internal static long ReadLong(ref long location, int key, int salt) => Interlocked.Read(ref location);

        internal static string FormatProfitLoss<T>(T selection, double value, char key, int salt) where T : DataFeed.SymbolSelection => selection.GetProfitLossString(value);
    }

    internal static class VolumeProfileSeries
    {
        internal struct ChartState
        {
            public string Title;
            public ConcurrentQueue<TradeRecord> PendingItems;
            public bool IsLoaded;
        }
    }

    internal sealed partial class PageCache2
    {
        internal static bool AreStringsEqual<T0, T1>(T0 first, T1 second, int key, int salt) => string.Equals(first as string, second as string);

        internal static string GetIdentifierText<T>(T value, char key, char salt) => value?.ToString();

        internal static bool IsUserAdmin(int key, char salt) => UserInfo.Admin;
    }

    internal partial class ValuePanelElement
    {
        internal struct LayoutState
        {
            public int Index;
        }
    }
}
