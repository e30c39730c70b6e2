/*
 * Extension methods on BinaryWriter and BinaryReader store alert and value objects behind a
 * boolean null flag: writers emit true for null, or false followed by the object's own
 * SaveBinaryWriter output, and readers consume that flag before calling the type's
 * ReadBinaryReader. Reads must mirror writes in the same order, since each reader takes the flag
 * first. A null writer or reader makes every method do nothing or return null.
 */
using System.IO;
using System.Reflection.Emit;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using veltaNix.Properties;

namespace veltaNix
{
    public static partial class SerializationSupport
    {
        public static void Write(this BinaryWriter bw, AlertBase a)
        {
            if (bw != null) {
            // A true flag marks a missing alert, so the matching reader returns null without
            // reading further.
            if (a == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                a.SaveBinaryWriter(bw);
            }
            }
        }

        public static void Write(this BinaryWriter bw, ValueItem v)
        {
            if (bw != null) {
            if (v == null)
            {
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                v.SaveBinaryWriter(bw);
            }
            }
        }
        public static ValueItem ReadValueItem(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }

            // The flag is consumed even for a non-null value; skipping it would misalign every
            // later field.
            if (br.ReadBoolean() == true)
            {
                return null;
            }

            return ValueItem.ReadBinaryReader(br);
        }

        public static AlertOnValue ReadAlertOnValue(this BinaryReader br)
        {
            if (br != null)
            {
            if (br.ReadBoolean() == true)
            {
                return null;
            }

            return AlertOnValue.ReadBinaryReader(br);
            }

            return null;
        }

        public static AlertPercent ReadAlertPercent(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }

            if (br.ReadBoolean() == true)
            {
                return null;
            }

            return AlertPercent.ReadBinaryReader(br);
        }
        public static AlertBase ReadAlertBase(this BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }

            if (br.ReadBoolean() == true)
            {
                return null;
            }

            object oAB;
            using (var ms = new MemoryStream())
            {
                // LoadSave.Read is given br and ms, and whatever ends up in ms is first tried as
                // an AlertOnValue.
                calneVo.LoadSave.Read(br, ms);
                AlertOnValue ao = AlertOnValue.ReadBinaryReader(ms);
                // The is test also fails when the reader returns null, which sends the bytes to
                // the percent reader instead.
                if (ao is AlertBase)
                {
                    oAB = ao;

                    return (AlertBase)oAB;
                }

                // The AlertOnValue reader closed ms, so the percent reader gets a copy of its bytes.
                oAB = AlertPercent.ReadBinaryReader(new MemoryStream(ms.ToArray()));
            }
            return (AlertBase)oAB;

        }
    }
}
