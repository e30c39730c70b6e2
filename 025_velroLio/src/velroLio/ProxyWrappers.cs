// Proxy wrappers the TPO chart calls and that the tree does not hold: each does what its name and
// arguments say; the trailing char/int arguments are obfuscation and are ignored.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using Nevron.Chart;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using App.Formatting;
using calneVo;

namespace velroLio
{
    /// <summary>The string table DecodeString reads is not in the source.</summary>
    public partial class KeyResolver
    {
        internal static string DecodeString(int id, char key1, int key2) { return ""; }
        internal static bool AreSymbolSelectionsDifferent<T0, T1>(T0 a, T1 b, int key1, int key2) where T0 : class where T1 : class { return !Equals(a, b); }
        internal static double CeilingValue(double value, int key1, int key2) { return Math.Ceiling(value); }
        // Stops the chart's history request, as the chart's own reset does (TPOChart.Setup.cs: HistoryContextManager.Stop).
        internal static void StopHistory(Guid sessionId, char key1, int key2) { HistoryContextManager.Stop(sessionId); }
        internal static RectangleF GetVisibleClipBounds(Graphics g, int key1, int key2) { return g.VisibleClipBounds; }
    }

    public partial class Quadrant
    {
        // The price range slider's style after its palette is detached (TPOChart.Setup.cs): no call pins which, so it does nothing.
        internal static void ApplyMetroStyle(Control control, int key1, int key2) { }
        internal static Color PickStyleColor(int key1, int key2) { return Color.Empty; }
        internal static byte[] ReadByteArray<T0>(T0 reader, int count, int key1, char key2) where T0 : BinaryReader { return reader.ReadBytes(count); }
        internal static double RoundToTick(SymbolSelection symbol, double price, int key1 = 0, int key2 = 0) { double tick = symbol.GetMinTick(price); return tick > 0 ? Math.Round(Math.Round(price / tick) * tick, 6) : price; }
        internal static void SetAttachedControl<T0, T1>(T1 item, T0 panel, char key1, int key2) where T0 : Control where T1 : SuperTabItem { item.AttachedControl = panel as SuperTabControlPanel; }
    }

    public partial class TPOBar
    {
        internal static float GetRectBottom(ref RectangleF rect, int key1, int key2) { return rect.Bottom; }
        internal static float GetSizeHeight(ref SizeF size, int key1, int key2) { return size.Height; }
        internal static void RefreshControl<T0>(T0 control, char key1, char key2) where T0 : Control { control.Refresh(); }
        internal static SuperTabColorTable GetTabStripColor<T0>(T0 tabs, int key1, int key2) where T0 : SuperTabControl { return tabs.TabStripColor; }
        internal static T1 Ⴍ<T0, T1>(T0 resources, string name, int key1, int key2) where T0 : ResourceManager where T1 : class { return resources.GetObject(name) as T1; }
        // The set-up the static constructors run first (TpoOptionsPanel2, StringBuilderExtensions): it readies the string
        // tables, which are not in the source, so it does nothing.
        internal static void Ⴐ() { }
        internal static SizeF MeasureString<T0, T1, T2>(T2 g, T1 text, T0 font, char key1, char key2) where T0 : class where T1 : class where T2 : class { return (g as Graphics).MeasureString(text as string, font as Font); }
        internal static void SetDockMode<T0>(T0 panel, PanelDockMode mode, int key1, int key2) where T0 : NDockPanel { panel.DockMode = mode; }
    }
}

namespace velroLio
{
    /// <summary>The string table Ⴄ reads is not in the source.</summary>
    public partial class TPOMouseLocationInfo
    {
        internal static string Ⴄ(int id, object extra, int key1, int key2) { return ""; }
        internal static T1 AppendText<T0, T1>(T1 builder, T0 text, int key1, char key2) where T0 : class where T1 : class { (builder as System.Text.StringBuilder).Append(text); return builder; }
        internal static void ႥႤ<T0, T1, T2>(T0 handler, T2 sender, T1 args, int key1, int key2) where T0 : class where T1 : class where T2 : class { (handler as EventHandler)?.Invoke(sender, args as EventArgs); }
        internal static void ResumeLayout<T0>(T0 control, int key1, int key2) where T0 : Control { control.ResumeLayout(false); }
        internal static string GetBaseDirectory<T0>(T0 domain, int key1, int key2) where T0 : class { return (domain as AppDomain).BaseDirectory; }
        internal static void Add<T0, T1>(T1 collection, T0 control, int column, int row, int key1, char key2) where T0 : Control where T1 : TableLayoutControlCollection { collection.Add(control, column, row); }
        internal static NGraphics GetGraphics<T0>(T0 args, int key1, int key2) where T0 : NPanelPaintEventArgs { return args.Graphics; }
    }

    /// <summary>The string table Ⴍ reads is not in the source.</summary>
    public partial class TPOProfitGroupInfo
    {
        internal static string Ⴍ(int id, int key1, int key2) { return ""; }
        internal static void WriteFlag(BinaryWriter bw, bool flag, int key1, int key2) { bw.Write(flag); }
        internal static float GetDpiScale(NGraphics g, int key1, int key2) { return g.DeviceGraphics != null ? g.DeviceGraphics.DpiX : g.Resolution; }
        internal static float GetPointDistance(ref NPointF point, NPointF origin) { return (float)Math.Sqrt((point.X - origin.X) * (point.X - origin.X) + (point.Y - origin.Y) * (point.Y - origin.Y)); }
        internal static Graphics GetDeviceGraphics(NGraphics g, int key1, int key2) { return g.DeviceGraphics; }
        internal static void RunPrintSequence(NPrintManager printManager, int key1, int key2) { printManager.Print(); }
        internal static void SetAutomaticSize<T0>(T0 panel, bool value, char key1, int key2) where T0 : NAutoSizeableDockPanel { panel.AutomaticSize = value; }
        internal static void SetControlEnabled<T0>(T0 control, bool enabled, int key1, int key2) where T0 : Control { control.Enabled = enabled; }
        internal static void SetShowUpDown(IntegerInput input, char key1, int key2) { input.ShowUpDown = true; }
    }

    public partial class TPOPointInfo
    {
        internal static bool ReadFlag(BinaryReader br, int key1, int key2) { return br.ReadBoolean(); }
        // The chart stops a running history request only (as its reset does, TPOChart.Setup.cs: sessionId != Guid.Empty).
        internal static bool AreGuidsDifferent(Guid a, Guid b, int key1, int key2) { return a != b; }
        internal static Control ControlFromHandle(IntPtr handle, int key1, char key2) { return Control.FromHandle(handle); }
        internal static Color PickColor(char key1, char key2) { return Color.Empty; }
        internal static void WriteSelection<T0, T1>(T0 writer, T1 selection, char key1, int key2) where T0 : BinaryWriter where T1 : ChartSelection { writer.Write(selection); }
    }

    public partial class TPOPriceLevelGroupInfo
    {
        internal static NGraphics GetGraphics(NPanelPaintEventArgs e, char key1, char key2) { return e.Graphics; }
        internal static int ႰႤ(Color color, int key1, int key2) { return (color.R * 299 + color.G * 587 + color.B * 114) / 1000; }
        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroColorGeneratorParameters(int key1, char key2) { return StyleManager.MetroColorGeneratorParameters; }
    }

    public static partial class SerializationSupport
    {
        internal static SuperTabControlBox GetControlBox<T0>(T0 tabs, int key1, char key2) where T0 : SuperTabControl { return tabs.ControlBox; }

        // No assemblies are embedded in this build, so the resolver finds none.
        private static object ResolveEmbeddedAssembly(object a, int key1, string id, int key2, ResolveEventArgs e, int key3) { return null; }
    }

    public partial class TPOPoint
    {
        internal static bool IsControlDisposed<T0>(T0 control, char key1, int key2) where T0 : Control { return control.IsDisposed; }
    }

    /// <summary>The string table Ⴃ reads is not in the source.</summary>
    public partial class TPOViewPoint
    {
        internal static string Ⴃ(int id, char key1, int key2, int key3) { return ""; }
        internal static bool IsInvalidPrice(double value, int key1 = 0, char key2 = '\0') { return double.IsNaN(value) || double.IsInfinity(value); }
        internal static T0 FormatText<T0, T1>(T0 format, T1 arg, char key1, int key2) where T0 : class where T1 : class { return string.Format(format as string ?? "", arg) as T0; }
        internal static void SetTooltip<T0, T1>(T0 item, T1 text, char key1, char key2) where T0 : BaseItem where T1 : class { item.Tooltip = text as string; }
        internal static string ႣႼ<T0>(T0 builder, char key1, char key2) where T0 : class { return builder.ToString(); }
        internal static Color Ⴄ(char key1, int key2) { return Color.Empty; }
        internal static bool AreSelectionsDifferent<T0, T1>(T0 a, T1 b, int key1, int key2) where T0 : class where T1 : class { return !Equals(a, b); }
        internal static void SetAutomaticSize<T0>(T0 panel, bool value, int key1, int key2) where T0 : NAutoSizeableDockPanel { panel.AutomaticSize = value; }
    }

    public partial class TPOChart
    {
        internal static BaseItem ႥႷ<T0>(T0 box, int key1, char key2) where T0 : SuperTabControlBox { return box.CloseBox as BaseItem; }
        internal static T0 ႰႨ<T0>(T0 builder, int number, char key1, int key2) where T0 : class { (builder as System.Text.StringBuilder).Append(number); return builder; }
        internal static FontFamily GetFontFamily(Font font, int key1, int key2) { return (font ?? SystemFonts.DefaultFont).FontFamily; }
        internal static Color ႳႷ(char key1, int key2) { return Color.Empty; }
    }
}

namespace velroLio.Resources
{
    /// <summary>The resource texts are not in the source.</summary>
    internal static class ResourceAccessor
    {
        internal static string ResourceText4() { return ""; }
        internal static string ResourceText5() { return ""; }
        internal static string ResourceText6() { return ""; }
        internal static void SetItemFlags(DevComponents.DotNetBar.BaseItem item, bool enabled, int key1, int key2) { item.Enabled = enabled; }
        internal static double FloorValue(double value, char key1, int key2) { return Math.Floor(value); }
    }

    internal static class ColorConverter
    {
        internal static void SetColumnSpan<T0, T1>(T0 layout, T1 control, int span, int key1, int key2) where T0 : TableLayoutPanel where T1 : Control { layout.SetColumnSpan(control, span); }
        internal static void SetReorderTabsEnabled<T0>(T0 tabs, bool value, int key1, int key2) where T0 : SuperTabControl { tabs.ReorderTabsEnabled = value; }
        internal static BaseItem ႳႭ<T0>(T0 box, int key1, char key2) where T0 : SuperTabControlBox { return box.MenuBox as BaseItem; }
        internal static int ToArgb(ref Color color, char key1, int key2) { return color.ToArgb(); }
        internal static T0 ႳႤ<T0>(ref int value, string format, int key1, int key2) where T0 : class { return value.ToString(format) as T0; }
    }
}

namespace App.Formatting
{
    /// <summary>The string table DecodeString reads is not in the source.</summary>
    internal sealed partial class ChartOptionsForm
    {
        internal static string DecodeString(char key1, int id, int key2, int key3) { return ""; }
        internal static double AbsOrRound(double value, int key1, int key2) { return Math.Round(value); }
        internal static float GetDpiY(NGraphics graphics, char key1, int key2) { return graphics.DeviceGraphics != null ? graphics.DeviceGraphics.DpiY : graphics.Resolution; }
        internal static double GetSliderMaximum<T0>(T0 slider, int key1, char key2) where T0 : NRangeSlider { return slider.Maximum; }
        internal static string GetSymbolName<T0>(T0 symbol, int key1, int key2) where T0 : SymbolSelection { return symbol?.ToString(); }
        internal static void PaintRectangle2(NGraphics graphics, NFillStyle fill, NStrokeStyle stroke, NRectangleF rect, char key1, int key2) { graphics.PaintRectangle(fill, stroke, rect); }
    }

    /// <summary>The string table LookupString reads is not in the source.</summary>
    internal sealed partial class TpoOptionsPanel2
    {
        internal static string LookupString(object a, int id, object b, int key) { return ""; }
        // The Y-scale box's display format follows the value just set (beeDoubleInput.SetDisplayFormat, as 039's proxy of that name).
        internal static void ApplyDisplayFormat(Control control, int key1, int key2) { (control as beeUI.beeDoubleInput)?.SetDisplayFormat(); }
        internal static DateTime CopyDate(ref DateTime value, int key1, char key2) { return value.Date; }
        internal static DateTime GetBarDate(BarInterface bar) { return bar.Date.Date; }
        internal static Control.ControlCollection GetControlCollection<T0>(T0 control, char key1, char key2) where T0 : Control { return control.Controls; }
        internal static void ReadData<T0, T1>(T1 reader, T0 stream, int key1, int key2) where T0 : MemoryStream where T1 : BinaryReader { reader.Read(stream); }
        internal static void SetControlDock<T0>(T0 control, DockStyle dock, char key1, int key2) where T0 : Control { control.Dock = dock; }
        internal static void SetDockMode<T0>(T0 panel, PanelDockMode mode, int key1, int key2) where T0 : NDockPanel { panel.DockMode = mode; }
        internal static void SetForeColor<T0>(T0 control, Color color, int key1, char key2) where T0 : Control { control.ForeColor = color; }
        internal static void SetStateImageColor<T0>(T0 table, Color color, int key1, int key2) where T0 : SuperTabControlBoxStateColorTable { table.Image = color; }
        internal static string ShowOpenDialog(string title, string folder, string filter)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Title = title, InitialDirectory = folder, Filter = filter })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }
    }

    internal sealed partial class TpoOptionsPanel
    {
        internal static void AssignItemText<T0, T1>(T0 item, T1 text, int key1, char key2) where T0 : BaseItem where T1 : class { item.Text = text as string; }
        internal static void AssignItemTag<T0, T1>(T1 item, T0 tag, int key1, int key2) where T0 : class where T1 : BaseItem { item.Tag = tag; }
        internal static void CloseForm<T0>(T0 form, char key1, int key2) where T0 : Form { form.Close(); }
        internal static int CountDecimalDigits(double tick, int key1, char key2) { int digits = 0; while (digits < 10 && Math.Abs(tick - Math.Round(tick)) > 1e-9) { tick *= 10; digits++; } return digits; }
        internal static ContainerControl FindParentForm(Control control, int key1, int key2) { return control.FindForm(); }
        internal static Color GenerateCanvasColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, int key1, int key2) { return parameters.CanvasColor; }
        internal static void SetTabColor<T0>(T0 item, eTabItemColor color, int key1, int key2) where T0 : SuperTabItem { item.PredefinedColor = color; }
        internal static SizeF MeasureString<T0, T1, T2>(T2 g, T0 text, T1 font, char key1, int key2) where T0 : class where T1 : class where T2 : class { return (g as Graphics).MeasureString(text as string, font as Font); }
    }

    internal sealed partial class TpoOptionsControl
    {
        internal static Form GetActiveForm(int key1, char key2) { return Form.ActiveForm; }
        internal static Color GetNamedColor(char key1, char key2) { return Color.Empty; }
        internal static void ShowControl(Control control, char key1, int key2) { control.Show(); }
        internal static AppDomain GetCurrentDomain(char key1, int key2) { return AppDomain.CurrentDomain; }
    }

    /// <summary>Proxy wrappers the options dialog's layout code calls under this name.</summary>
    internal static class TPO
    {
        internal static TableLayoutControlCollection GetControls<T0>(T0 panel, int key1, char key2) where T0 : TableLayoutPanel { return panel.Controls; }
        internal static void SetSelectedTabIndex<T0>(T0 tabs, int index, int key1, int key2) where T0 : SuperTabControl { tabs.SelectedTabIndex = index; }
        internal static void SetIcon<T0, T1>(T1 form, T0 icon, int key1, char key2) where T0 : class where T1 : Form { form.Icon = icon as Icon; }
        internal static Color ႨႭ(char key1, int key2) { return Color.Empty; }
        internal static object GetObject<T0, T1>(T0 resources, T1 name, int key1, int key2) where T0 : ResourceManager where T1 : class { return resources.GetObject(name as string); }
    }

    /// <summary>Proxy wrappers the options dialog's layout code calls under this name.</summary>
    internal static class i
    {
        internal static void SuspendLayout<T0>(T0 control, int key1, int key2) where T0 : Control { control.SuspendLayout(); }
        internal static void SetBackColor<T0>(T0 control, Color color, char key1, int key2) where T0 : Control { control.BackColor = color; }
        internal static SubItemsCollection GetTabs<T0>(T0 tabs, int key1, char key2) where T0 : SuperTabControl { return tabs.Tabs; }
        internal static bool Exists<T0>(T0 path, int key1, int key2) where T0 : class { return File.Exists(path as string); }
    }

    /// <summary>Proxy wrappers the options dialog's layout code calls under this name.</summary>
    internal static class RNG
    {
        internal static SuperTabControlBoxStateColorTable GetControlBoxDefault<T0>(T0 table, int key1, int key2) where T0 : SuperTabColorTable { return table.ControlBoxDefault; }
        internal static void AddRange<T0>(T0 collection, BaseItem[] items, int key1, int key2) where T0 : SubItemsCollection { collection.AddRange(items); }
        internal static void SetName<T0, T1>(T0 control, T1 name, int key1, char key2) where T0 : Control where T1 : class { control.Name = name as string; }
    }
}
