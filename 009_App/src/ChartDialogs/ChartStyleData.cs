/*
 * Stores one line-drawing style (visibility, color, line style, thickness and font) as a
 * self-contained binary record. Save encodes the fields into a private memory buffer and hands
 * that buffer to the outer writer as one unit. Load reads one record into a buffer and decodes the
 * fields in the same order. The nested class only holds references to dialog controls and takes no
 * part in reading or writing.
 */
using System.IO;
using System.Windows.Forms;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using miraFen.Resources;

namespace ChartDialogs
{
    /// <summary>
    /// All fields are public and left at their defaults by the constructor; Load fills them after
    /// construction.
    /// </summary>
    internal sealed class ChartStyleData
    {
        public bool IsVisible;

        public ChartStyleData()
        {
        }

        public StockChartDX.ChartFont ChartFont;

        //======================================================================
        internal void Save(System.IO.BinaryWriter a)
        {
            // A null writer writes nothing and reports no error.
            if (a == null)
                return;
            using (System.IO.MemoryStream p = new System.IO.MemoryStream())
            {
                using (System.IO.BinaryWriter fn = new System.IO.BinaryWriter(p))
                {
                    // Load compares this marker first and returns null if it differs.
                    fn.Write(348882041);
                    // Load reads this value and ignores it.
                    fn.Write(1);
                    fn.Write(IsVisible);
                    // The color is packed into an int by a helper; Load must unpack it with the
                    // matching conversion or the color will not come back unchanged.
                    fn.Write(VolumeOverlayEditor.ConvertColorToInt(ref LineColor, 200, 'ò'));
                    fn.Write((int)LineStyle);
                    fn.Write(Thickness);
                    StockChartDX.ChartFontSerializationSupport.Write(fn, ChartFont);
                    // The finished buffer goes to the outer writer as one record, so Load can read
                    // it back whole with ReadRecord.
                    calneVo.LoadSave.Write(a, p);
                }
            }
        }

        //======================================================================
        internal static ChartStyleData Load(System.IO.BinaryReader a)
        {
            // A null reader gives null, just as a wrong marker does, so callers must handle null.
            if (a == null)
                return null;
            using (System.IO.MemoryStream p = new System.IO.MemoryStream())
            {
                LineOnCloseSettingsForm.ReadRecord(a, p, 894, '\u0309');
                // Decoding starts at the buffer's beginning, wherever ReadRecord left the
                // position.
                p.Seek(0L, System.IO.SeekOrigin.Begin);
                using (System.IO.BinaryReader fn = new System.IO.BinaryReader(p))
                {
                    if (fn.ReadInt32() != 348882041)
                        return null;
                    fn.ReadInt32();
                    ChartStyleData cs = new ChartStyleData();
                    // The reads must follow Save's write order exactly: marker, version,
                    // visibility, color, style, thickness, font.
                    cs.IsVisible = fn.ReadBoolean();
                    cs.LineColor = miraFen.Resources.chartStrategy.ႤႥ(fn.ReadInt32(), 74, 81);
                    // The cast does not check the int, so an unknown number becomes an undefined
                    // enum value.
                    cs.LineStyle = (StockChartDX.LineStyle)fn.ReadInt32();
                    cs.Thickness = fn.ReadInt32();
                    cs.ChartFont = StockChartDX.ChartFontSerializationSupport.ReadChartFont(fn);
                    return cs;
                }
            }
        }

        public D2DColor LineColor;

        public StockChartDX.LineStyle LineStyle;

        public int Thickness;

        //======================================================================
        internal sealed class ColorSettingsControls
        {
            /// <summary>
            /// Every control field starts out null and must be assigned before use.
            /// </summary>
            internal ColorSettingsControls()
            {
            }

            internal StockChartDX.OpenPositionSettings Settings;

            internal System.ComponentModel.IContainer components;

            internal beeUI.beeTableLayoutPanel layoutPanel;

            internal System.Windows.Forms.Label label1;

            internal System.Windows.Forms.Label label2;

            internal System.Windows.Forms.Label label3;

            internal System.Windows.Forms.Label label4;

            internal System.Windows.Forms.Label label5;

            internal System.Windows.Forms.Label label6;

            internal System.Windows.Forms.Label label7;

            internal System.Windows.Forms.Label label8;

            internal DevComponents.DotNetBar.ColorPickerButton colorButton1;

            internal DevComponents.DotNetBar.ColorPickerButton colorButton2;

            internal DevComponents.DotNetBar.ColorPickerButton colorButton3;

            internal DevComponents.DotNetBar.ColorPickerButton colorButton4;

            internal DevComponents.DotNetBar.ColorPickerButton colorButton5;

            internal DevComponents.DotNetBar.ColorPickerButton colorButton6;

            internal DevComponents.DotNetBar.ColorPickerButton colorButton7;

            internal DevComponents.DotNetBar.ColorPickerButton colorButton8;

            internal beeUI.beeTableLayoutPanel buttonsLayoutPanel;

            internal DevComponents.DotNetBar.ButtonX okButton;

            internal DevComponents.DotNetBar.ButtonX cancelButton;

            internal DevComponents.DotNetBar.PanelEx previewPanel;
        }
    }
}
