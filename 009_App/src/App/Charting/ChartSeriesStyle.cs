/*
 * Saves and restores the look of one chart line as a binary block. Serialize writes a marker, a
 * format number and the fields into an in-memory buffer, then passes that buffer and the caller's
 * writer to calneVo.LoadSave.Write. Deserialize gets the buffer back through
 * calneVo.LoadSave.Read, checks the marker and reads the fields in the same order. The nested
 * types only hold references to form controls and have no behaviour, and GetTag returns the Tag of
 * a tool strip item.
 */
using System;
using System.IO;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
    /// <summary>
    /// Stores visibility, color, line style, width and font of a chart line.
    /// </summary>
    internal sealed partial class ChartSeriesStyle
    {
        /// <summary>
        /// Marker written first in each serialized block; Deserialize returns null when the first
        /// Int32 differs, so changing this value makes earlier saved data unreadable.
        /// </summary>
        private const int REV_ID = 348882041;

        #region constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ChartSeriesStyle()
        {
        }
        #endregion

        #region methods
        /// <summary>
        /// Serialization support.
        /// </summary>
        /// <param name="writer"></param>
        internal void Serialize(BinaryWriter writer)
        {
            // A null writer makes the call a silent no-op: nothing is written and no exception is
            // raised.
            if (writer == null)
            {
                return;
            }

            // Fields are first gathered in a separate buffer so they can be handed over as one
            // block instead of being written straight to the caller's stream.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (BinaryWriter writer2 = new BinaryWriter(memoryStream))
                {
                    writer2.Write(ChartSeriesStyle.REV_ID);
                    // Format number; Deserialize reads and discards it.
                    writer2.Write(1);
                    writer2.Write(this.IsVisible);
                    // The color is converted to a GDI color and stored as a packed 32-bit ARGB
                    // integer; Deserialize reverses both steps.
                    writer2.Write(D2DColor.ToGDIColor(this.Color).ToArgb());
                    writer2.Write((int)this.Style);
                    // Width is an int, so this writes four bytes, matching ReadInt32 on load.
                    writer2.Write(this.Width);
                    StockChartDX.ChartFontSerializationSupport.Write(writer2, Font);

                    // Hands the filled buffer and the caller's writer to LoadSave while still
                    // inside the using blocks, before writer2 and the buffer are disposed.
                    calneVo.LoadSave.Write(writer, memoryStream);
                }
            }
        }

        /// <summary>
        /// Deserialization support.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        internal static ChartSeriesStyle Deserialize(BinaryReader reader)
        {
            // A null reader gives null, the same result as a marker mismatch, so callers cannot
            // tell the two cases apart.
            if (reader == null)
            {
                return null;
            }

            using (MemoryStream memoryStream = new MemoryStream())
            {
                calneVo.LoadSave.Read(reader, memoryStream);
                // Rewinds the buffer so reader2 starts at the marker; otherwise reading would
                // begin wherever Read left the position.
                memoryStream.Seek(0, SeekOrigin.Begin);

                using (BinaryReader reader2 = new BinaryReader(memoryStream))
                {
                    // A wrong marker yields null instead of an exception.
                    if (reader2.ReadInt32() != ChartSeriesStyle.REV_ID)
                    {
                        return null;
                    }
                    reader2.ReadInt32();
                    // Object initializer assignments run in source order, so the fields are read
                    // in exactly the order Serialize wrote them; reordering either side corrupts
                    // every later value.
                    return new ChartSeriesStyle()
                    {
                        IsVisible = reader2.ReadBoolean(),
                        Color = D2DColor.FromGDIColor(System.Drawing.Color.FromArgb(reader2.ReadInt32())),
                        Style = (LineStyle)reader2.ReadInt32(),
                        Width = reader2.ReadInt32(),
                        Font = ChartFontSerializationSupport.ReadChartFont(reader2)
                    };
                }
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// Overridden labels font.
        /// </summary>
        public ChartFont Font;

        /// <summary>
        /// Visible yes/no field.
        /// </summary>
        public bool IsVisible;

        /// <summary>
        /// Line color.
        /// </summary>
        public D2DColor Color;

        /// <summary>
        /// Line style.
        /// </summary>
        public LineStyle Style;

        /// <summary>
        /// Line width.
        /// </summary>
        public int Width;
        #endregion

        /// <summary>
        /// Holds references to point-and-figure parameter controls; the empty constructor leaves
        /// every field null until assigned elsewhere.
        /// </summary>
        internal sealed class ParameterControls
        {
            internal PointAndFigureParameters Parameters;
            internal System.Windows.Forms.Label BoxSizeLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ReversalCombo;
            internal System.Windows.Forms.Label ReversalLabel;
            internal System.Windows.Forms.Label MethodLabel;
            internal System.Windows.Forms.Label NoteLabel;
            internal beeUI.beeDoubleInput BoxSizeInput;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label ScaleLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx MethodCombo;

            internal ParameterControls()
            {
            }
        }

        /// <summary>
        /// Groups the controls and state of an alert form; the dictionaries are concurrent
        /// collections that allow access from several threads, while all fields start null or zero.
        /// </summary>
        internal sealed class AlertFormControls
        {
            internal System.Collections.Concurrent.ConcurrentDictionary<string, PrinoTec.EasyScript.Alert> Alerts;
            internal int SelectedRow;
            internal System.Collections.Concurrent.ConcurrentDictionary<string, int> AlertCounts;
            internal DateTime LastRefresh;
            internal EventHandler<string> SelectionChanged;
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
            internal DevComponents.DotNetBar.ButtonX AddButton;
            internal DevComponents.DotNetBar.ButtonX RemoveButton;
            internal DevComponents.DotNetBar.ButtonX ClearButton;
            internal DevComponents.DotNetBar.ButtonX OkButton;
            internal DevComponents.DotNetBar.ButtonX CancelButton;
            internal DevComponents.DotNetBar.ButtonX ApplyButton;
            internal beeUI.beeTableLayoutPanel ButtonLayout;
            internal System.Windows.Forms.Label HintLabel;
            internal DevComponents.DotNetBar.PanelEx ListPanel;
            internal DevComponents.DotNetBar.Controls.GroupPanel FilterGroup;
            internal beeUI.beeCheckBoxList AlertList;
            internal beeUI.beeTableLayoutPanel MainLayout;
            internal DevComponents.DotNetBar.Controls.TextBoxX SearchBox;

            internal AlertFormControls()
            {
            }
        }

        /// <summary>
        /// Auto layout lets the runtime arrange the fields freely, so this struct cannot be
        /// marshaled to unmanaged code.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct OptionControls
        {
            internal beeUI.beeTableLayoutPanel RootLayout;
            internal beeUI.beeDoubleInput StopInput;
            internal beeUI.beeDoubleInput LimitInput;
            internal beeUI.beeDoubleInput OffsetInput;
            internal System.Windows.Forms.Label StopLabel;
            internal System.Windows.Forms.Label LimitLabel;
            internal System.Windows.Forms.Label OffsetLabel;
            internal System.Windows.Forms.Label UnitLabel;
            internal System.Windows.Forms.Label HeaderLabel;
            internal System.Windows.Forms.Label NoteLabel;
            internal DevComponents.DotNetBar.PanelEx OptionsPanel;
            internal DevComponents.DotNetBar.Controls.GroupPanel ScalePanel;
            internal System.Windows.Forms.TableLayoutPanel ScaleLayout;
            internal DevComponents.DotNetBar.Controls.CheckBoxX ReverseCheck;
            internal DevComponents.DotNetBar.Controls.CheckBoxX AutoCheck;
            internal System.Windows.Forms.TableLayoutPanel ButtonsLayout;
            internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheck;
            internal DevComponents.DotNetBar.Controls.CheckBoxX ConfirmCheck;
        }

        /// <summary>
        /// Returns the item's Tag unchanged; a null item throws NullReferenceException.
        /// </summary>
        internal static object GetTag<T0>(T0 item, int keyA, int keyB) where T0 : System.Windows.Forms.ToolStripItem
        {
            return item.Tag;
        }
    }
}
