using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace beeUI
{
    /// <summary>String decoder: its table is not in the source, so it returns no text.</summary>
    public static partial class HelperIcon
    {
        internal static string Ⴅ(int a, int b, Type key, int c) => "";
    }

    /// <summary>String decoder: its table is not in the source, so it returns no text.</summary>
    public partial class ComboItem
    {
        internal static string Ⴀ(int a, Type key, int b) => "";

        /// <summary>The assembly that holds a type's resources.</summary>
        internal static System.Reflection.Assembly GetAssembly<T>(T type, char a, char b) where T : Type => type.Assembly;

        /// <summary>Prepares the decoder table, which is not in the source.</summary>
        internal static void Ⴍ() { }
    }

    /// <summary>String decoder: its table is not in the source, so it returns no text.</summary>
    public partial class GenericColumnTag
    {
        internal static string Ⴀ(int a, int b, int c) => "";
    }

    /// <summary>String decoder: its table is not in the source, so it returns no text.</summary>
    public partial class beeTableLayoutPanel
    {
        internal static string Ⴓ(object a, int b, int c, object d) => "";
        internal static void SetFullRowSelect<T>(T list, bool fullRowSelect, int a, char b) where T : ListView => list.FullRowSelect = fullRowSelect;

        /// <summary>Turns double buffering of any control on or off (the property is protected, so it is set by reflection).</summary>
        public static void SetDoubleBuffered(Control control, bool value)
            => typeof(Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(control, value, null);
    }

    /// <summary>String decoder: its table is not in the source, so it returns no text.</summary>
    public partial class AppControl : UserControl
    {
        internal static string Ⴈ(int a, int b, char c, int d) => "";
    }

    public partial class DailyVolumeCell
    {
        internal static void Invalidate<T>(T control, int a, char b) where T : Control => control.Invalidate();
    }

    public partial class WelcomeButton
    {
        internal static void ႥႥ<T0, T1>(T0 control, T1 handler, int a, int b) where T0 : Control where T1 : class
            => control.MouseEnter += (EventHandler)(object)handler;
    }

    public partial class ctlWeb
    {
        internal static void Ⴃ<T0, T1>(T0 control, T1 handler, char a, int b) where T0 : Control where T1 : class
            => control.SizeChanged += (EventHandler)(object)handler;
    }

    public partial class frmProgress
    {
        /// <summary>Key type for the string decoder.</summary>
        internal sealed class ႰႭႤႥ { }
    }

    public static partial class RibbonAutoTooltips
    {
        /// <summary>Holds the largest volume seen by a cell.</summary>
        internal sealed class Ⴗ
        {
            public double Ⴀ;
        }

        /// <summary>Pending-order state of a quantity cell.</summary>
        internal sealed class PendingInfo
        {
            public bool DisplayPending;
            public bool Dirty;
            public Color TextColor;
        }

        /// <summary>The template tooltip of a ribbon item: its caption, followed by its description when it has one.</summary>
        static string GetAutoTooltipText(BaseItem item)
            => string.IsNullOrEmpty(item.Description) ? item.Text : item.Text + Environment.NewLine + item.Description;
    }

    public partial class DailyVolumeCellRenderer
    {
        internal sealed class VolumeInfo
        {
            public double BidVolume;
            public double AskVolume;
        }
    }

    public static partial class BaseItems
    {
        /// <summary>Last trade of a time-and-sales cell.</summary>
        public sealed class VolumeDirectionPriceTime
        {
            public double Price = double.NaN;
            public double Volume = double.NaN;
            public DateTime Time;
        }
    }

    /// <summary>Settings shared by the charts.</summary>
    internal static class beeGlobals
    {
        /// <summary>Font family of chart texts.</summary>
        internal static string ChartFont { get; set; } = Control.DefaultFont.FontFamily.Name;
    }

    /// <summary>Last colour shown by a colour cell (int.MinValue until one is set).</summary>
    internal struct ColorInfo
    {
        public int Color;
    }

    /// <summary>Texts of the progress form.</summary>
    internal static class Strings
    {
        internal static string PercentSuffix => Resources.beeUI.GetText(nameof(PercentSuffix));
        internal static string ElapsedIsWith => Resources.beeUI.GetText(nameof(ElapsedIsWith));
        internal static string RemainingIsWith => Resources.beeUI.GetText(nameof(RemainingIsWith));
    }

    public static partial class Globals
    {
        /// <summary>A number rounded to the given decimals, in the user's culture.</summary>
        public static string FormatValue(double value, int decimals) => Math.Round(value, decimals).ToString(CultureInfo.CurrentCulture);
    }

    public partial class frmChooseProperties
    {
        /// <summary>Holds a dialog's components and the control that shows its message.</summary>
        public sealed class NativeWindowController
        {
            public IContainer Components { get; } = new Container();
            public Label MessageControl { get; } = new Label { AutoSize = true, MaximumSize = new Size(440, 0), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        }
    }

    public partial class frmChooseProperties
    {
        /// <summary>The controls a colour-choosing form builds.</summary>
        public sealed class PrivateControls
        {
            public IContainer Components = new Container();
            public DevComponents.DotNetBar.ColorPickers.ColorCombControl ColorCombControl1;
            public PanelEx PanelEx1;
        }
    }

    public static partial class UIStyler
    {
        public static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters[] GetMetroColors()
            => DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.GetAllPredefinedThemes();
    }

    public partial class beeNumericUpDown
    {
        /// <summary>Whether a numeric input sets its step and its display format from the decimals of its value.</summary>
        public sealed class NumericInputHelper
        {
            public bool AutoSetIncrement;
            public bool AutoSetDisplayFormat;
        }

        internal static void SetReadOnly(DevComponents.DotNetBar.SuperGrid.GridCell cell, bool readOnly, int a, int b) => cell.ReadOnly = readOnly;
    }

    public static class GraphicsExtensions
    {
        /// <summary>Fills a rectangle whose corners are rounded with the given radius.</summary>
        public static void FillRoundedRectangle(this Graphics g, Brush brush, Rectangle bounds, int radius, int angle)
        {
            int d = Math.Max(1, Math.Min(radius * 2, Math.Min(bounds.Width, bounds.Height)));
            using (var path = new System.Drawing.Drawing2D.GraphicsPath())
            {
                path.AddArc(bounds.X, bounds.Y, d, d, 180, 90);
                path.AddArc(bounds.Right - d, bounds.Y, d, d, 270, 90);
                path.AddArc(bounds.Right - d, bounds.Bottom - d, d, d, 0, 90);
                path.AddArc(bounds.X, bounds.Bottom - d, d, d, 90, 90);
                path.CloseFigure();
                g.FillPath(brush, path);
            }
        }
    }

    public partial class frmTaskMessage
    {
        public frmTaskMessage(string title, string message)
        {
            InitializeComponent();
            Text = title;
            nativeWindowController1.MessageControl.Text = message;
            SetTaskId(GetNextId());
        }

        private void InitializeComponent()
        {
            nativeWindowController1 = new frmChooseProperties.NativeWindowController();
            TableLayoutPanel1 = new beeTableLayoutPanel();
            Box1 = new PictureBox();
            B1 = new ButtonX();
            TableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            TableLayoutPanel1.ColumnCount = 2;
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48f));
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            TableLayoutPanel1.RowCount = 3;
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 6f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 54f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34f));
            TableLayoutPanel1.Dock = DockStyle.Fill;
            TableLayoutPanel1.Controls.Add(Box1, 0, 1);
            TableLayoutPanel1.Controls.Add(nativeWindowController1.MessageControl, 1, 1);
            TableLayoutPanel1.Controls.Add(B1, 1, 2);
            Box1.Image = SystemIcons.Information.ToBitmap();
            Box1.SizeMode = PictureBoxSizeMode.CenterImage;
            Box1.Dock = DockStyle.Fill;
            B1.Text = "OK";
            B1.Anchor = AnchorStyles.Right;
            B1.Size = new Size(90, 26);
            B1.Style = eDotNetBarStyle.StyleManagerControlled;
            B1.Click += B1_Click;
            AcceptButton = B1;
            ClientSize = new Size(500, 100);
            Controls.Add(TableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Activated += this_Activated;
            TableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }

    namespace Localization
    {
        /// <summary>Looks up a text by key in the UI resources; a key without a text stays as it is.</summary>
        public sealed class StringLocalizer
        {
            public static StringLocalizer Instance { get; } = new StringLocalizer();

            public string GetLocalizedString(string key) => Resources.beeUI.GetText(key) ?? key;
        }
    }
}

namespace beeUI.Resources
{
    internal sealed partial class beeUI
    {
        /// <summary>A text of these resources, or null when the resources do not hold it.</summary>
        internal static string GetText(string name)
        {
            try { return ResourceManager.GetString(name, resourceCulture); }
            catch (MissingManifestResourceException) { return null; }
        }

        internal static string MsgSelectFile => GetText(nameof(MsgSelectFile));
        internal static string MsgSaveAsChart => GetText(nameof(MsgSaveAsChart));
        internal static string DragTabHereToGroupByThatColumnText => GetText(nameof(DragTabHereToGroupByThatColumnText));
        internal static string ChoosePropertiesNoSelectionText => GetText(nameof(ChoosePropertiesNoSelectionText));
        internal static string ChoosePropertiesNoSelectionCaption => GetText(nameof(ChoosePropertiesNoSelectionCaption));
        internal static string ColumnsSelectionEmpty => GetText(nameof(ColumnsSelectionEmpty));
        internal static string ColumnsSelectionTitle => GetText(nameof(ColumnsSelectionTitle));

        /// <summary>A text whose resource name is obfuscated and not in the source: no text.</summary>
        internal static string ႣႥႼ() => "";
    }
}

/// <summary>Namespace imported by LastFocusedControl.cs.</summary>
namespace beeNumericUpDown { internal static class NamespaceMarker { } }

namespace beeUI
{
    /// <summary>A font's description (family, size, style, unit) that can be stored and read back.</summary>
    [Serializable]
    public partial class FontData
    {
        public string Name;
        public float Size;
        public FontStyle Style;
        public GraphicsUnit Unit = GraphicsUnit.Point;

        public FontData() : this(Control.DefaultFont) { }

        public FontData(Font font)
        {
            Name = font.Name;
            Size = font.Size;
            Style = font.Style;
            Unit = font.Unit;
        }

        public Font ToFont() => new Font(Name, Size, Style, Unit);

        public Font Create() => ToFont();

        public void WriteFontData(BinaryWriter bw)
        {
            bw.Write(Name ?? "");
            bw.Write(Size);
            bw.Write((int)Style);
            bw.Write((int)Unit);
        }

        public static FontData ReadFontData(BinaryReader br)
            => new FontData { Name = br.ReadString(), Size = br.ReadSingle(), Style = (FontStyle)br.ReadInt32(), Unit = (GraphicsUnit)br.ReadInt32() };

        /// <summary>Writes the font to a file; true once written (053's PortfolioChartControl2.SaveDataToFile returns it).</summary>
        public bool SaveToFile(string path)
        {
            using (var bw = new BinaryWriter(File.Create(path)))
                WriteFontData(bw);
            return true;
        }

        /// <summary>The font stored in a file, or null when there is no such file.</summary>
        public static object LoadFromFile(string path)
        {
            if (!File.Exists(path))
                return null;
            using (var br = new BinaryReader(File.OpenRead(path)))
                return ReadFontData(br);
        }

        /// <summary>Looks up a resource text.</summary>
        internal static T0 Ⴃ<T0, T1, T2>(T1 resources, string name, T2 culture, int a, int b) where T0 : class where T1 : ResourceManager where T2 : CultureInfo
        {
            try { return (T0)(object)resources.GetString(name, culture); }
            catch (MissingManifestResourceException) { return null; }
        }
    }
}

namespace beeUI.Properties
{
    internal sealed partial class Resources
    {
        /// <summary>A text copied to unmanaged memory as ANSI characters, for the native calls that take a pointer.</summary>
        internal static IntPtr StringToHGlobalAnsi<T>(T text, int a, char b) where T : class => System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(text as string);
    }
}

namespace beeUI.Properties
{
    internal sealed partial class Resources
    {
        /// <summary>A picture of these resources, or null when the resources do not hold it.</summary>
        static Bitmap Picture(string name)
        {
            try { return (Bitmap)ResourceManager.GetObject(name, resourceCulture); }
            catch (MissingManifestResourceException) { return null; }
        }

        /// <summary>A 16x16 arrow (one or two chevrons) pointing at the given angle, for the list buttons whose pictures are not in the resources.</summary>
        static Bitmap Arrow(float angle, bool twice, Color color)
        {
            var bitmap = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(bitmap))
            using (var pen = new Pen(color, 2f))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.TranslateTransform(8, 8);
                g.RotateTransform(angle);
                foreach (var x in twice ? new[] { -3f, 2f } : new[] { 0f })
                    g.DrawLines(pen, new[] { new PointF(x - 2, -5), new PointF(x + 3, 0), new PointF(x - 2, 5) });
            }
            return bitmap;
        }

        internal static Bitmap arrow_right_dark => Picture(nameof(arrow_right_dark)) ?? Arrow(0, false, Color.Black);
        internal static Bitmap arrow_right_light => Picture(nameof(arrow_right_light)) ?? Arrow(0, false, Color.White);
        internal static Bitmap arrow_double_right_dark => Picture(nameof(arrow_double_right_dark)) ?? Arrow(0, true, Color.Black);
        internal static Bitmap arrow_double_right_light => Picture(nameof(arrow_double_right_light)) ?? Arrow(0, true, Color.White);
        internal static Bitmap arrow_left_dark => Picture(nameof(arrow_left_dark)) ?? Arrow(180, false, Color.Black);
        internal static Bitmap arrow_left_light => Picture(nameof(arrow_left_light)) ?? Arrow(180, false, Color.White);
        internal static Bitmap arrow_double_left_dark => Picture(nameof(arrow_double_left_dark)) ?? Arrow(180, true, Color.Black);
        internal static Bitmap arrow_double_left_light => Picture(nameof(arrow_double_left_light)) ?? Arrow(180, true, Color.White);
        internal static Bitmap arrow_up_dark => Picture(nameof(arrow_up_dark)) ?? Arrow(270, false, Color.Black);
        internal static Bitmap arrow_up_light => Picture(nameof(arrow_up_light)) ?? Arrow(270, false, Color.White);
        internal static Bitmap arrow_down_dark => Picture(nameof(arrow_down_dark)) ?? Arrow(90, false, Color.Black);
        internal static Bitmap arrow_down_light => Picture(nameof(arrow_down_light)) ?? Arrow(90, false, Color.White);
        internal static Bitmap torightblack => Picture(nameof(torightblack)) ?? Arrow(0, false, Color.Black);
        internal static Bitmap gorightblack___double => Picture(nameof(gorightblack___double)) ?? Arrow(0, true, Color.Black);
        internal static Bitmap toleftblack => Picture(nameof(toleftblack)) ?? Arrow(180, false, Color.Black);
        internal static Bitmap goleftblack___double => Picture(nameof(goleftblack___double)) ?? Arrow(180, true, Color.Black);
        internal static Bitmap upblack => Picture(nameof(upblack)) ?? Arrow(270, false, Color.Black);
        internal static Bitmap downblack => Picture(nameof(downblack)) ?? Arrow(90, false, Color.Black);
        internal static Bitmap torightwhite => Picture(nameof(torightwhite)) ?? Arrow(0, false, Color.White);
        internal static Bitmap gorightwhite___double => Picture(nameof(gorightwhite___double)) ?? Arrow(0, true, Color.White);
        internal static Bitmap toleftwhite => Picture(nameof(toleftwhite)) ?? Arrow(180, false, Color.White);
        internal static Bitmap goleftwhite___double => Picture(nameof(goleftwhite___double)) ?? Arrow(180, true, Color.White);
        internal static Bitmap upwhite => Picture(nameof(upwhite)) ?? Arrow(270, false, Color.White);
        internal static Bitmap downwhite => Picture(nameof(downwhite)) ?? Arrow(90, false, Color.White);
    }
}

/// <summary>Namespace imported by frmPropertiesGrid.cs.</summary>
namespace ralriTia.Resources { internal static class NamespaceMarker { } }
