// Binary form of a strategy parameter (beeScripts.Param) that BackTester.SaveBinaryWriter and
// ReadBinaryReader call; beeScripts (035) does not hold it (kept internal here). A null marker, the name, then the
// value's type and its invariant text.
using System;
using System.Globalization;
using System.IO;

namespace beeScripts
{
    internal static class SerializationSupport
    {
        internal static void Write(BinaryWriter bw, Param p)
        {
            bw.Write(p == null);
            if (p == null) return;
            bw.Write(p.Name ?? string.Empty);
            bw.Write(p.ValueObj == null ? string.Empty : p.ValueObj.GetType().FullName);
            bw.Write(p.ValueObj == null ? string.Empty : Convert.ToString(p.ValueObj, CultureInfo.InvariantCulture));
        }

        internal static Param ReadParam(BinaryReader br)
        {
            if (br.ReadBoolean()) return null;
            var p = new Param { Name = br.ReadString() };
            string type = br.ReadString(), text = br.ReadString();
            if (type.Length > 0)
                p.ValueObj = Type.GetType(type) is Type t && typeof(IConvertible).IsAssignableFrom(t) ? Convert.ChangeType(text, t, CultureInfo.InvariantCulture) : text;
            return p;
        }
    }
}
