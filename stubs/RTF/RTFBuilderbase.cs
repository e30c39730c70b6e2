// Stand-in for the RTF builder library (namespace RTF) that 016_RichTextEditing calls: only the called members, building RTF text.
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace RTF
{
    public enum RTFFont
    {
        Arial,
        CourierNew,
        TimesNewRoman,
        Tahoma,
        Verdana
    }

    public class RTFBuilderbase
    {
        private readonly StringBuilder body = new StringBuilder();
        private readonly List<RTFFont> fonts = new List<RTFFont>();

        public Color DefaultBackColor { get; set; } = Color.White;

        public int IndexOfFont(RTFFont font)
        {
            if (!fonts.Contains(font))
                fonts.Add(font);
            return fonts.IndexOf(font);
        }

        public RTFBuilderbase BackColor(Color color)
        {
            body.AppendFormat("{{\\*\\background {{\\shp{{\\sp{{\\sn fillColor}}{{\\sv {0}}}}}}}}}", color.R | (color.G << 8) | (color.B << 16));
            return this;
        }

        // appends the body of another RTF document (the text between its outer braces)
        public RTFBuilderbase AppendRTFDocument(string rtf)
        {
            if (!string.IsNullOrEmpty(rtf))
            {
                int start = rtf.IndexOf('{'), end = rtf.LastIndexOf('}');
                body.Append(start >= 0 && end > start ? rtf.Substring(start + 1, end - start - 1) : rtf);
            }
            return this;
        }

        public override string ToString()
        {
            var fontTable = new StringBuilder("{\\fonttbl");
            for (int i = 0; i < fonts.Count; i++)
                fontTable.AppendFormat("{{\\f{0} {1};}}", i, fonts[i]);
            return "{\\rtf1\\ansi" + fontTable + "}" + body + "}";
        }
    }
}
