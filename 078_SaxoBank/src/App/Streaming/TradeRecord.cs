/*
 * Keeps a trade entry's count, name and tick time stamp, with the name and a derived rate held in
 * a shared display descriptor instead of in their own fields. The rate is the count divided by a
 * rounded value from elapsed days, and it is recomputed on construction and after loading. Save
 * and Load frame the fields behind a marker number and a format number, and both must handle the
 * fields in the same order.
 */
using SaxoBank.Resources.Forms;
using System;
using System.ComponentModel;
using System.IO;

using calneVo;

using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Streaming
{
    internal sealed partial class TradeRecord
    {
        int TODAY_ID = 0;
        long Version = 0;

        public int Count { get { return TODAY_ID; } set { TODAY_ID = value; } }
        public string Name { get { return This.Text; } set { This.Text = value; } }
        public long Timestamp { get { return Version; } set { Version = value; } }
        public double Price { get { return This.Weight; } private set { This.Weight = value; } }
        FrmSymbolSelection.DisplayDescriptor This = new FrmSymbolSelection.DisplayDescriptor();
        public TradeRecord()
        {
            Count = 1;
            DateTime now = DateTime.Now;
            Timestamp = now.Ticks;
            Price = ComputeRate(now);
        }
        public void Advance() // εδώ γίνεται η συσσώρευση του version
        {
            // The count goes up by one and the time stamp moves to now, but Price keeps its old
            // value until ComputeRate is called again.
            int v = Count;
            Count = v + 1;
            Timestamp = DateTime.Now.Ticks;
        }
        public double ComputeRate(DateTime d)
        {
            double DaysPart = 0;
            // Elapsed time is measured from the stored Timestamp, so for a record just created or
            // advanced the days are close to zero and the value passed on is about 2.
            DateTime e = new DateTime(Timestamp);
            TimeSpan dx = DateTime.Now.Subtract(e);

            DaysPart = PayloadAttribute.ComputeRoundedValue(dx.TotalDays + 2, 1.8, '¬', 197);
            double c = Count;
            // When the rounded value is within Double.Epsilon of zero, the division is skipped and
            // the rate is the raw count.
            if (Math.Abs(DaysPart) > Double.Epsilon) c = c / DaysPart;
            Price = c;
            return c;
        }
        
        internal void Save(BinaryWriter bw)
        {
            if (bw == null) return;
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter MsWriter = new BinaryWriter(ms))
            {
                // Εδώ αποθηκεύονταιαι οι πληροφορίες του
                MsWriter.Write(252458846);
                MsWriter.Write(1);
                // BinaryWriter cannot write a null string, so a missing name is replaced with an
                // empty one, which also changes the record's Name.
                if (string.IsNullOrEmpty(Name)) Name = string.Empty;
                MsWriter.Write(Count);
                MsWriter.Write((Name));
                MsWriter.Write(Timestamp);
                // The fields are built in a memory buffer first and then handed, together with the
                // target writer, to LoadSave.Write.
                LoadSave.Write(bw, ms);
            }
        }
        internal static TradeRecord Load(BinaryReader br)
        {
            if (br == null) return null;
            Stream s = null;
            using (MemoryStream ms = new MemoryStream()) // Μετατροπή του πακέτου σε buffer για να τα επεξεργαστούμε
            {
                LoadSave.Read(br, ms);
                ms.Seek(0, SeekOrigin.Begin);
                s = ms;
                using (BinaryReader MLoadSave = new BinaryReader(s))
                {
                    // A wrong marker returns null instead of throwing, and the format number after
                    // it is read and ignored.
                    if (MLoadSave.ReadInt32() != 252458846) return null;
                    MLoadSave.ReadInt32();

                    // The constructor sets a fresh rate from the current time, and the rate is
                    // recomputed once the loaded count and time stamp are in place.
                    TradeRecord aa = new TradeRecord();
                    aa.Count = MLoadSave.ReadInt32();
                    aa.Name = MLoadSave.ReadString();
                    aa.Timestamp = MLoadSave.ReadInt64();
                    aa.ComputeRate(DateTime.Now);
                    return aa;
                }
            }
        }

        internal sealed partial class FormComponents
        {
            internal IContainer components;
            internal GridColumn valueColumn;
            internal GridColumn nameColumn;
        }

        internal sealed partial class SymbolPickerControls
        {
            internal System.Windows.Forms.Label label;
            internal ComboBoxEx comboBox;
        }
    }
}
