using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;

// The one-line helpers that the property category dialog calls, each in the class the call names;
// their trailing key arguments are not used.
namespace beeUI
{
    /// <summary>The second price cell: a price cell whose current value is read as a decimal.</summary>
    public partial class PriceGridCell2 : PriceGridCell
    {
        public new decimal GetCurrentValue() => double.IsNaN(m_prevValue) ? 0m : (decimal)m_prevValue;
        /// <summary>Key type for the string decoder.</summary>
        internal sealed class Status { }
        internal sealed class ႰႭႨႨ { }
        internal static bool GetEnabled<T>(T control, int a, char b) where T : Control => control.Enabled;
        internal static void SetIcon<T0, T1>(T1 form, T0 icon, int a, int b) where T0 : class where T1 : Form => form.Icon = icon as Icon;
        internal static void Add<T0, T1>(T1 nodes, T0 node, int a, int b) where T0 : Node where T1 : NodeCollection => nodes.Add(node);
        internal static void Add<T0, T1>(T0 styles, T1 style, int a, int b) where T0 : TableLayoutColumnStyleCollection where T1 : ColumnStyle => styles.Add(style);
    }

    public static partial class FormsArrange
    {
        internal static void SetEnabled<T>(T control, bool enabled, int a, int b) where T : Control => control.Enabled = enabled;
        internal static string Combine<T0, T1, T2>(T0 first, T1 second, T2 third, char a, int b) where T0 : class where T1 : class where T2 : class
            => Path.Combine(first as string ?? "", second as string ?? "", third as string ?? "");
        internal static ListView.ColumnHeaderCollection GetColumns<T>(T list, int a, char b) where T : ListView => list.Columns;
    }

    public partial class BidAskVolumeCell
    {
        internal static bool GetIsHandleCreated<T>(T control, char a, int b) where T : Control => control.IsHandleCreated;
        internal static string Ⴀ<T>(T domain, char a, char b) where T : class => (domain as AppDomain)?.BaseDirectory;
        internal static void SetForeColor<T>(T control, Color color, int a, int b) where T : Control => control.ForeColor = color;
        internal static bool IsNullOrEmpty<T>(T text, int a, int b) where T : class => string.IsNullOrEmpty(text as string);
    }

    public static partial class Globals
    {
        internal static AppDomain GetCurrentDomain(int a, int b) => AppDomain.CurrentDomain;
    }

    public static partial class GridStyle
    {
        internal static ListView.ListViewItemCollection GetItems<T>(T list, int a, int b) where T : ListView => list.Items;
    }

    /// <summary>Chooses a font: family, size and bold/italic; SelectedFont is the choice.</summary>
    public class ctlFontSelection : UserControl
    {
        readonly ComboBox family = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        readonly NumericUpDown size = new NumericUpDown { Minimum = 4, Maximum = 72, DecimalPlaces = 1, Width = 60 };
        readonly CheckBox bold = new CheckBox { AutoSize = true, Text = "B" }, italic = new CheckBox { AutoSize = true, Text = "I" };
        readonly Button color = new Button { Width = 30 };

        public ctlFontSelection() : this(DefaultFont) { }

        public ctlFontSelection(Font font)
        {
            foreach (var f in FontFamily.Families) family.Items.Add(f.Name);
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill };
            flow.Controls.AddRange(new Control[] { family, size, bold, italic, color });
            Controls.Add(flow);
            color.Click += (s, e) => { using (var d = new ColorDialog { Color = SelectedColor }) if (d.ShowDialog(this) == DialogResult.OK) SelectedColor = d.Color; };
            SelectedFont = font ?? DefaultFont;
        }

        public Font SelectedFont
        {
            get => new Font(family.SelectedItem as string ?? DefaultFont.Name, (float)size.Value, (bold.Checked ? FontStyle.Bold : 0) | (italic.Checked ? FontStyle.Italic : 0));
            set
            {
                if (value == null) return;
                family.SelectedItem = value.FontFamily.Name;
                size.Value = Math.Max(size.Minimum, Math.Min(size.Maximum, (decimal)value.Size));
                bold.Checked = value.Bold;
                italic.Checked = value.Italic;
            }
        }

        public Color SelectedColor { get => color.BackColor; set => color.BackColor = value; }

        public bool ShowColor { get => color.Visible; set => color.Visible = value; }

        internal static MetroColorGeneratorParameters GetMetroColorGeneratorParameters(int a, char b) => StyleManager.MetroColorGeneratorParameters;
        internal static NodeCollection GetNodes<T>(T tree, int a, int b) where T : AdvTree => tree.Nodes;
        internal static void SetMargin<T>(T control, Padding margin, char a, char b) where T : Control => control.Margin = margin;
        internal static void Close<T>(T form, int a, char b) where T : Form => form.Close();
    }

    public partial class ctlWeb
    {
        internal static Color GetCanvasColor(ref MetroColorGeneratorParameters colors, int a, int b) => colors.CanvasColor;
    }

    public static class MouseOperations
    {
        /// <summary>Key type for the string decoder; the mouse buttons 055's results list replays (SetColumnsLayout).</summary>
        public enum MouseEventFlags { LeftDown = 0x0002, LeftUp = 0x0004 }
        // Device stand-in (the mouse): the cursor is the Windows Forms cursor; a replayed button event
        // is not sent to the system.
        public static Point GetCursorPosition() => Cursor.Position;
        public static void SetCursorPosition(int x, int y) => Cursor.Position = new Point(x, y);
        public static void SetCursorPosition(Point point) => Cursor.Position = point;
        public static void MouseEvent(MouseEventFlags value) { }
        internal static int GetR(Color color, int a, char b) => color.R;
        internal static string GetText<T>(T item, int a, int b) where T : ListViewItem => item.Text;
        internal static void SetDialogResult<T>(T form, DialogResult result, char a, char b) where T : Form => form.DialogResult = result;
    }

    public partial class frmTaskDialog
    {
        internal static void SetImage<T0, T1>(T0 button, T1 image, char a, char b) where T0 : ButtonX where T1 : Image => button.Image = image;
        internal static void SetImageIndex<T>(T node, int imageIndex, int a, char b) where T : Node => node.ImageIndex = imageIndex;
        internal static void SetTooltip<T0, T1>(T1 node, T0 tooltip, int a, int b) where T0 : class where T1 : Node => node.Tooltip = tooltip as string;
        internal static void SetDialogResult<T>(T button, DialogResult result, char a, int b) where T : ButtonX => button.DialogResult = result;
        internal static void SetCursor<T0, T1>(T1 control, T0 cursor, int a, int b) where T0 : class where T1 : Control => control.Cursor = cursor as Cursor;
    }

    public partial class beeCheckBoxList
    {
        /// <summary>Text colour on a light canvas.</summary>
        internal static Color GetBlack(char a, int b) => Color.Black;
        internal static ListView.SelectedListViewItemCollection GetSelectedItems<T>(T list, int a, int b) where T : ListView => list.SelectedItems;
        internal static NodeCollection GetSelectedNodes<T>(T tree, int a, int b) where T : AdvTree => tree.SelectedNodes;
    }

    public partial class frmDownloadFile
    {
        /// <summary>Key type for the string decoder.</summary>
        internal sealed class ႰႭႤႭ { }
        internal static void SetTextColor<T>(T style, Color color, int a, int b) where T : ElementStyle => style.TextColor = color;
    }

    public partial class LastFocusedControl
    {
        internal static void SetText<T0, T1>(T1 control, T0 text, int a, int b) where T0 : class where T1 : Control => control.Text = text as string;
    }

    public partial class frmColorSelection
    {
        internal static void SetBackColor<T>(T control, Color color, int a, int b) where T : Control => control.BackColor = color;
    }

    public static partial class SerializationSupport
    {
        internal static Color GetTransparent(int a, char b) => Color.Transparent;
    }

    public partial class beeGridDoubleInputEditControl
    {
        internal static void SetTag<T0, T1>(T0 node, T1 value, char a, char b) where T0 : Node => node.Tag = value;
        internal static void SetCornerType<T>(T style, eCornerType corner, int a, int b) where T : ElementStyle => style.CornerType = corner;
    }

    public partial class frmProgress
    {
        /// <summary>Key type for the string decoder.</summary>
        internal sealed class ႰႭႤႼ { }
        internal static string ႣႤ<T>(T text, int a, int b) where T : class => text?.ToString();
        internal static zalneBex.Logger GetMain(int a, int b) => zalneBex.Logger.Main;
        internal static ListView.ListViewItemCollection GetItems<T>(T list, int a, char b) where T : ListView => list.Items;
        internal static void SetSize<T>(T control, Size size, int a, int b) where T : Control => control.Size = size;
        internal static void SetAccessibleRole<T>(T control, AccessibleRole role, int a, int b) where T : Control => control.AccessibleRole = role;
    }

    public partial class DailyVolumeCellRenderer
    {
        internal static NodeCollection GetNodes<T>(T node, char a, char b) where T : Node => node.Nodes;
    }

    public partial class GenericColumnTag
    {
        internal static int GetCount<T>(T collection, char a, int b) where T : CollectionBase => collection.Count;
        internal static void SetTabIndex<T>(T control, int tabIndex, char a, char b) where T : Control => control.TabIndex = tabIndex;
    }

    public partial class ImageGridCell
    {
        internal static void SetImageList<T0, T1>(T1 tree, T0 images, char a, char b) where T0 : class where T1 : AdvTree => tree.ImageList = images as ImageList;
        internal static TableLayoutRowStyleCollection GetRowStyles<T>(T layout, int a, char b) where T : TableLayoutPanel => layout.RowStyles;
    }

    /// <summary>Expands or collapses a category node while the list is filtered.</summary>
    internal static class d
    {
        internal static void SetExpanded<T>(T node, bool collapsed, char a, int b) where T : Node => node.Expanded = !collapsed;
    }

    public static class TransparentPanel
    {
        internal static void SetVisible<T>(T node, char a, int b) where T : Node => node.Visible = true;
        internal static void SetStyle<T>(T control, eDotNetBarStyle style, char a, char b) where T : PopupItemControl => control.Style = style;
    }

    public partial class HorizontalValueMarker
    {
        internal static object GetTag<T>(T item, int a, int b) where T : ListViewItem => item.Tag;
    }

    public partial class VolumeCellRenderer
    {
        internal static void SetTag<T0, T1>(T0 item, T1 value, char a, int b) where T0 : ListViewItem => item.Tag = value;
    }

    /// <summary>String decoder: its table is not in the source, so it returns no text.</summary>
    public partial class WelcomeButton
    {
        internal static string ႳႤ(int a, int b) => "";
    }

    public partial class frmTaskError
    {
        internal static object ႣႷ<T>(T nodes, int index, char a, char b) where T : NodeCollection => nodes.Count > index ? nodes[index] : null;
    }

    public partial class HighlightGridCell
    {
        /// <summary>Key type for the string decoder.</summary>
        internal sealed class Ⴅ { }
        internal static object GetTag<T>(T node, int a, int b) where T : Node => node.Tag;
        internal static string GetText<T>(T control, int a, int b) where T : Control => control.Text;
        internal static void Start<T>(T url, int a, int b) where T : class => Process.Start(url as string);
        internal static void Add<T0, T1>(T1 controls, T0 control, int column, int row, int a, int b) where T0 : Control where T1 : TableLayoutControlCollection
            => controls.Add(control, column, row);
    }

    public partial class beeDockContainerItem
    {
        public Guid Id => GUID;
        internal static int GetIndex<T>(T item, int a, int b) where T : ListViewItem => item.Index;
        internal static void Add<T0, T1>(T0 styles, T1 style, int a, int b) where T0 : TableLayoutRowStyleCollection where T1 : RowStyle => styles.Add(style);
    }

    public partial class beeNumericUpDown
    {
        internal static string ႭႠ<T>(T text, char a, int b) where T : class => (text as string)?.ToUpper();
        internal static ElementStyle GetBorder<T>(T textBox, char a, char b) where T : TextBoxX => textBox.Border;
    }

    public partial class beeDoubleInput
    {
        public bool AutoDisplayFormat { get => AutoSetDisplayFormat; set => AutoSetDisplayFormat = value; }
        public bool AutoIncrement { get => AutoSetIncrement; set => AutoSetIncrement = value; }
        internal static LanguageSettings.Language GetCurrentLanguageID(int a, char b) => LanguageSettings.CurrentLanguageID;
    }

    /// <summary>The values shown next to a chart's cross hair: one line per series, name and value in its colour.</summary>
    public class CrossHairHelper
    {
        readonly System.Collections.Generic.List<Tuple<string, Color, string>> lines = new System.Collections.Generic.List<Tuple<string, Color, string>>();

        public Color BackgroundColor { get; set; } = Color.FromArgb(200, SystemColors.Info);
        public Color crosshairAreaColor { get => BackgroundColor; set => BackgroundColor = value; }

        /// <summary>Where the value box prefers to stand (the comparison view of 061 sets it); held only.</summary>
        public enum VerticalPreference { Top, Bottom }
        public VerticalPreference VerticalPosition { get; set; }

        public void Clear() => lines.Clear();
        public bool IsEmpty => lines.Count == 0;

        public void AddOrUpdate(string name, Color color, string value)
        {
            int i = lines.FindIndex(l => l.Item1 == name);
            var line = Tuple.Create(name, color, value);
            if (i >= 0) lines[i] = line; else lines.Add(line);
        }

        public void AddOrUpdate(string name, Color color, double value, int decimals) => AddOrUpdate(name, color, Math.Round(value, decimals).ToString("N" + decimals));

        /// <summary>Draws the cross hair lines through the mouse position and the value box beside it, kept inside the area.</summary>
        public void Paint(Graphics g, Rectangle clip, Font font, Color foreColor, int x, int y, Rectangle area)
        {
            using (var pen = new Pen(foreColor) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
            {
                g.DrawLine(pen, x, area.Top, x, area.Bottom);
                g.DrawLine(pen, area.Left, y, area.Right, y);
            }
            if (lines.Count == 0) return;
            var texts = lines.ConvertAll(l => l.Item1 + ": " + l.Item3);
            int w = 0, h = 0;
            foreach (var t in texts) { var sz = TextRenderer.MeasureText(t, font); w = Math.Max(w, sz.Width); h += sz.Height; }
            var box = new Rectangle(Math.Min(x + 8, area.Right - w - 4), Math.Min(y + 8, area.Bottom - h - 4), w + 4, h + 4);
            using (var b = new SolidBrush(BackgroundColor)) g.FillRectangle(b, box);
            int ty = box.Top + 2;
            for (int i = 0; i < lines.Count; i++) { TextRenderer.DrawText(g, texts[i], font, new Point(box.Left + 2, ty), lines[i].Item2); ty += TextRenderer.MeasureText(texts[i], font).Height; }
        }

        internal static void SetName<T0, T1>(T0 control, T1 name, char a, int b) where T0 : Control where T1 : class => control.Name = name as string;
    }

    public static partial class ChartHelpers
    {
        internal static void SetDock<T>(T control, DockStyle dock, char a, int b) where T : Control => control.Dock = dock;
    }

    public partial class FontData
    {
        public Font GetFont() => ToFont();
        public FontFamily FontFamily => new FontFamily(Name);
        internal static void ResumeLayout<T>(T panel, bool performLayout, char a, char b) where T : Panel => panel.ResumeLayout(performLayout);
    }

    public static partial class HelperIcon
    {
        internal static void SetTabIndex<T>(T control, int tabIndex, int a, int b) where T : Control => control.TabIndex = tabIndex;
    }

    public partial class MarketPressureCell
    {
        internal static void SetColumnSpan<T0, T1>(T0 layout, T1 control, int span, char a, int b) where T0 : TableLayoutPanel where T1 : Control => layout.SetColumnSpan(control, span);
        internal static void SetTabStop<T>(T control, bool tabStop, char a, int b) where T : Control => control.TabStop = tabStop;
    }

    public partial class frmDataManagerColumns_dotnetbar
    {
        internal static Cursor GetHand(char a, int b) => Cursors.Hand;
        internal static void SetAutoSize<T>(T control, bool autoSize, char a, char b) where T : Control => control.AutoSize = autoSize;
    }

    public partial class LastVolumeDirectionCell
    {
        internal static void SetSizeMode<T>(T picture, PictureBoxSizeMode mode, char a, int b) where T : PictureBox => picture.SizeMode = mode;
    }

    public static partial class UIStyler
    {
        internal static void SetClass<T0, T1>(T1 style, T0 className, char a, int b) where T0 : class where T1 : ElementStyle => style.Class = className as string;
        internal static Size GetClientSize<T>(T control, int a, char b) where T : Control => control.ClientSize;
        internal static int GetWidth(ref Size size, char a, int b) => size.Width;
    }

    public partial class ComboItem
    {
        internal static int GetMsg(ref Message m, char a, int b) => m.Msg;
    }

    internal static class ႤႨ
    {
        /// <summary>Key type for the string decoder.</summary>
        internal sealed class ႼႤ { }
    }

    /// <summary>Keeps the images a tree shows while its list is not filtered.</summary>
    public class ctlTemporaryImageList
    {
        public ImageList imageList = new ImageList();
    }
}

namespace beeUI.Planning
{
    public partial class CtlPlanner
    {
        internal static bool Exists<T>(T path, int a, char b) where T : class => File.Exists(path as string);
        /// <summary>Text colour on a dark canvas.</summary>
        internal static Color GetWhite(int a, char b) => Color.White;
    }

    public partial class CtlPlannerWeekly
    {
        internal static void SetText<T0, T1>(T1 node, T0 text, int a, int b) where T0 : class where T1 : Node => node.Text = text as string;
        internal static void SetColumnCount<T>(T layout, int columns, char a, char b) where T : TableLayoutPanel => layout.ColumnCount = columns;
    }

    public partial class CtlPlannerMonthly
    {
        /// <summary>Key type for the string decoder.</summary>
        internal sealed class ႰႭႼႷ { }
        internal static void Ⴄ<T>(T control, char a, int b) where T : Control => control.SuspendLayout();
        internal static TableLayoutColumnStyleCollection GetColumnStyles<T>(T layout, char a, char b) where T : TableLayoutPanel => layout.ColumnStyles;
    }
}

namespace beeUI.Resources
{
    internal sealed partial class beeUI
    {
        /// <summary>Texts whose resource names are obfuscated and not in the source: no text.</summary>
        internal static string ႣႥႠ() => "";
        internal static string ႣႥႷ() => "";
        internal static void Ⴄ<T>(T control, System.Drawing.Point location, char a, char b) where T : Control => SetLocation(control, location, a, b);
        internal static void Ⴓ<T0, T1>(T0 picture, T1 image, char a, char b) where T0 : PictureBox where T1 : Image => SetImage(picture, image, a, b);
    }

    /// <summary>Layout helpers of the dialogs.</summary>
    internal static class frmProgress
    {
        internal static void SuspendLayout<T>(T control, int a, int b) where T : Control => control.SuspendLayout();
        internal static TableLayoutControlCollection GetControls<T>(T layout, int a, int b) where T : TableLayoutPanel => layout.Controls;
    }

    internal sealed partial class frmChoosePropertiesCategory
    {
        /// <summary>Texts whose resource names are obfuscated and not in the source: no text.</summary>
        internal static string ႷႠႣ() => "";
        internal static string ႷႠႤ() => "";
        internal static string ႷႠႥ() => "";
        internal static string ႷႠႰ() => "";
        internal static string ႷႠႳ() => "";
        internal static string ႷႠႷ() => "";
        internal static string ႷႠႨ() => "";
        internal static void ႤႭ<T>(T control, ImeMode mode, int a, char b) where T : Control => SetImeMode(control, mode, 0, b);
    }
}

namespace beeUI.Properties
{
    internal sealed partial class Resources
    {
        // The arrows of the property category dialog: dark ones for a light canvas, light ones for a dark canvas.
        internal static Bitmap Getarrow_right_dark() => arrow_right_dark;
        internal static Bitmap Getarrow_double_right_dark() => arrow_double_right_dark;
        internal static Bitmap Getarrow_left_dark() => arrow_left_dark;
        internal static Bitmap Getarrow_double_left_dark() => arrow_double_left_dark;
        internal static Bitmap Getarrow_up_dark() => arrow_up_dark;
        internal static Bitmap Getarrow_down_dark() => arrow_down_dark;
        internal static Bitmap Getarrow_right_light() => arrow_right_light;
        internal static Bitmap Getarrow_double_right_light() => arrow_double_right_light;
        internal static Bitmap Getarrow_left_light() => arrow_left_light;
        internal static Bitmap Getarrow_double_left_light() => arrow_double_left_light;
        internal static Bitmap Getarrow_up_light() => arrow_up_light;
        internal static Bitmap Getarrow_down_light() => arrow_down_light;

        /// <summary>The help picture (the system question icon, the resource not being in the source).</summary>
        internal static Bitmap ToBitmap() => SystemIcons.Question.ToBitmap();
    }
}

namespace beeUI
{
    public static partial class beeDialogs
    {
        public static Form ShowException(string title, string message, bool modal = true, IWin32Window ownerWindow = null) => ShowTaskError(title, message, modal, ownerWindow);
        public static Form ShowTaskWarning(string title, string message, bool modal = true, IWin32Window ownerWindow = null) => ShowTaskMessage(title, message, modal, ownerWindow);
    }

    public partial class frmProgress
    {
        public DevComponents.DotNetBar.Controls.ProgressBarX progressBar1 => _progressBar;
    }
}
