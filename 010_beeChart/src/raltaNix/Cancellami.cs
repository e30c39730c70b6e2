/*
 * A WinForms user control that shows one DotNetBar button, plus static helpers that hand binary
 * serialization work to BinaryReader, BinaryWriter and other serializers. The helpers cover GUID
 * bytes, price style and symbol selection reads, float reads and writes, ARGB colors and string
 * concatenation.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace raltaNix
{
    public class Cancellami : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX buttonX1;

        /// <summary>
        /// Конструктор
        /// </summary>
        public Cancellami()
        {
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary>
        /// Освобождение используемых ресурсов.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Control.Dispose also disposes the child controls, including the button.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the button is set up and resumed with false, so one layout
        /// pass runs later instead of one per property.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new System.Drawing.Point(29, 14);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(75, 23);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.TabIndex = 0;
            this.buttonX1.Text = "buttonX1";
            // 
            // Cancellami
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonX1);
            this.Name = "Cancellami";
            this.ResumeLayout(false);
        }
        #endregion

        internal static byte[] GuidToBytes(ref Guid guid, int key, char check)
        {
            // Guid.ToByteArray always yields 16 bytes, with the first three fields in
            // little-endian order.
            return guid.ToByteArray();
        }

        internal static global::StockChartDX.PriceStyleParameters ReadPriceStyleParameters<T>(T wz, short vz, int rz)
            where T : System.IO.BinaryReader
        {
            return global::StockChartDX.PriceStyleParametersSerialization.ReadPriceStyleParameters(wz);
        }

        internal static global::DataFeed.SymbolSelection ReadSymbolSelection<T>(T uz, bool tz, char rz, int qz)
            where T : System.IO.BinaryReader
        {
            return global::DataFeed.SerializationSupport.ReadSymbolSelection(uz, tz);
        }

        internal static byte[] ReadBytes<T>(T s, int r, char q, int o)
            where T : System.IO.BinaryReader
        {
            // ReadBytes returns fewer than r bytes, or none, if the stream ends first.
            return s.ReadBytes(r);
        }

        internal static void Write<T, W>(T w, W o, int g, char i)
            where T : System.IO.BinaryWriter
            where W : System.IO.MemoryStream
        {
            calneVo.LoadSave.Write(w, o);
        }

        internal static System.Drawing.Color ConvertToColor(int n, short m, short l)
        {
            // The int is packed as 0xAARRGGBB, so 0xFF000000 gives opaque black.
            return System.Drawing.Color.FromArgb(n);
        }

        internal static void Write<T>(T p, float j, short i, short g)
            where T : System.IO.BinaryWriter
        {
            // The float takes 4 bytes, matching ReadSingle below.
            p.Write(j);
        }

        internal static float Read<T>(T v, short u, int r)
            where T : System.IO.BinaryReader
        {
            return v.ReadSingle();
        }

        internal static string Concatenate<TFirst, TSecond>(TFirst a, TSecond b, char n, char m)
            where TFirst : class
            where TSecond : class
        {
            // A non-string argument throws InvalidCastException, while null counts as empty.
            return string.Concat((string)(object)a, (string)(object)b);
        }
    }
}
