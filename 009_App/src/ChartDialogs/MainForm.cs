/*
 * Holds the Dispose override for a Metro-styled form, a routine that rebuilds strings from a
 * packed character table, and many small static helpers that read or set one property of a chart,
 * editor or grid object. The static constructor fills the table and the key and creates an empty
 * 63-slot cache, so DecodeString can run as soon as the type is initialized. Each decoded string
 * is stored in that shared cache, so later calls with the same keys return the stored string. Two
 * helpers choose their result from an XOR of their key arguments; the rest ignore their key
 * arguments and pass straight through.
 */
using calneVo;
using miraFen;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevComponents.DotNetBar.Metro;
using StockChartDX;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using Cursor = System.Windows.Forms.Cursor;
using DevComponents.DotNetBar;
using unvell.D2DLib;

namespace ChartDialogs
{
    /// <summary>
    /// Sealed Metro form whose static members are internal, so other types in the assembly can call
    /// them without creating a form.
    /// </summary>
    internal sealed class MainForm : MetroForm
    {
        /// <summary>
        /// Only its container member is disposed, and only when that member is not null.
        /// </summary>
        private ColoredAreaEditor.ComponentContainer components;
        /// <summary>
        /// Cycled key that is XORed into every decoded character; its length is the modulus used in
        /// DecodeString.
        /// </summary>
        private static readonly char[] stringKey;
        /// <summary>
        /// Packed records read by DecodeString; each record starts at an offset derived from the
        /// caller's keys.
        /// </summary>
        private static readonly char[] stringTable;
        /// <summary>
        /// One slot per decoded string, indexed by a value taken from the record header; a null
        /// slot means that string has not been decoded yet.
        /// </summary>
        private static readonly string[] stringCache;

        /// <summary>
        /// Managed resources are released only when disposing is true; the base form's Dispose runs
        /// in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components.container != null)
                {
                    this.components.container.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Assigns the table, the key and the cache before the final call, so all three are set by
        /// the time that call runs.
        /// </summary>
        static MainForm()
        {
            stringTable = new char[]
            {
                '䎠', '䎥', '䎠', '叞', '俒', '瞸', '懓', '䜙', '뤆', '뤇', '뤇', '괬', '턆', '턄', '턄', '훟', '톫', 'ᵖ', 'ᵗ', 'ᵕ', '㽡', '\uEEC2', '\uEEC0', '\uEEC6', '\uE7A8', '輦', '生', '甝', '甚', '榧', '凋', '∪', '∨', '∬', '㘋', 'Έ', '䧫', '䧩', '䧬', '两', '䥎', 'ﳯ', 'ﳧ', 'ﳧ', '\uF817', '퇏', '\uF5CA', '\uEBE8', '\uECAB', '\uF0DA', '\uD83B', '칀', '㴣', '㴠', '㴪', 'Ⓜ', '㫹', '㶎', '魜', '魞', '魖', '蟰', '뾏', '좟', '좝', '좔', '\uDCB5', '\uF568', '掟', '掝', '掓', '摉', '挢', '툅', '툍', '툈', '훽', 'Ｅ', '\uDB20', '씂', '쉁', '\uDE30', '\uF6D1', '\uE0A1', '煣', '煡', '煭', '皩', '燃', '။', '၃', '၄', 'ᒳ', '㵫', '\u196E', '\u074C', '\u000F', '᱾', '㒖', '⋤', '⽽', '⽾', '⽭', '㚅', '⢠', '⿐', '偺', '偹', '偫', '僒', '䳖', '璪', '왊', '왉', '왘', '\uF21A', '\uE460', '싷', 'ꪓ', 'ꪙ', 'ꪀ', '螋', 'ꎄ', '붽', '뫐', 'ꛍ', '麧', '裝', '깘', '螝', 'ꎓ', '릳', '릹', '릧', 'ꦖ', '떈', '趧', '鯚', '뵋', '钐', '낞', '꺯', '꧗', '뗬', '\uED81', '\uED87', '\uED94', '搜', '﷿', '\uE1F5', '\uD99D', '쿥', '\uE932', '\uF634', '\uF631', '\uF622', '\uE17E', '\uE655', '暑', '숡', '푠', 'Ḵ', 'Ḱ', 'ḣ', 'น', 'ቛ', '⨥', '㰓', '䦄', '䦁', '䦜', '姬', '䗬', '綘', '毢', '䵿', '㲬', '㳥', '㲵', '㡝', 'ᆇ', '㖝', '⮨', 'ⲁ', 'ツ', 'ࢵ', 'ẋ', '㡈', 'ᆎ', '㖃', '⯦', 'ⳓ', 'ヒ', 'ࢸ', 'ộ', '㡾', 'ᇋ', '㗅', '⯦', '⳥', 'ヾ', 'ࢥ', 'ứ', '㡃', 'ᆎ', '㖌', '⮴', 'ⳮ', 'ッ', 'ࢹ', 'Ử', '㠑', 'ᆟ', '㖚', '⮧', 'ⳉ', 'ヴ', 'ࢰ', 'ở', '㡒', '볚', '볇', '변', '롺', '釤', '뗻', '\uABFB', '곷', '냬', '袊', '麯', '렢', '釹', '뗬', '\uABFF', '겣', '낳', '裋', '麵', '렄', '釹', '뗺', '꯱', '곹', '낵', '裘', '麼', '렯', '釞', '뗲', 'ꯄ', '겴', '蹯', '蹡', '蹴', '갘', '誟', 'ꍊ', '蜅', '饷', '鸇', '舂', '멐', '갷', '誗', 'ꍛ', '蝄', '饩', '鸡', '\uE8A9', '\uE8A4', '\uE8B5', '쫝', '\uEC41', '얚', '\uE18C', 'ﾷ', '\uF8F7', '\uE4D6', '\uDCB8', '쫁', '\uEC78', '얂', '\uE18F', 'ﾯ', 'ၥ', 'ၵ', 'ၸ', 'Z', 'ᰊ', '⑰', '㈉', 'ᒊ', '㵃', 'ᥬ', 'ݻ', ')', 'ᰒ', '⑹', '㈇', 'ᒫ', '㵗', '᥏', 'ݢ', '櫅', '櫕', '櫛', '䟱', '揳', '緊', '窬', '暬', '建', '䢶', '渽', '䟩', '揢', '緎', '窺', '暜', '廀', '䢬', '渵', '㋼', '㋮', '㋣', '⋇', '㺊', 'ۥ', 'ႏ', '㘨', '῎', '㯖', '◳', '⊼', '㺗', 'ۥ', 'ႉ', '㘕', 'Ῠ', '㯔', '◹', '⊞', '㺓', '厐', '厞', '厰', '䒈', '䏼', '忩', '枅', '燳', '坤', '纄', '媺', '䒟', '䏭', '忄', '枕', '燹', '坠', 'ā', 'ď', 'Ġ', 'ࡷ', 'ᘘ', 'ᅩ', '൳', '㔃', '⍣', '\u05CF', 'ⰲ', 'ࠬ', 'ᘏ', 'ᅉ', '൯', '㔟', '⍫', '\u09B5', 'র', 'গ', '\u0094', 'ằ', '᧑', 'ׂ', '㶳', '⤪', '⤣', '⤉', 'ᴞ', '୨', 'ⷻ', 'С', '\u202B', '㸃', '㥩', '╰', 'ᴙ', '\uF7EC', '\uF7EB', '\uF7C8', '\uE7C1', 'ﮎ', '쏩', '햩', '\uF351', '\uDA86', 'ﺈ', '哚', '哐', '哿', '盽', '倳', '秴', '巸', '䏟', '䒥', '墑', '悊', '盰', '偧', '縼', '縴', '縚', '渒', '爄', '䩯', '尘', '窂', '単', '睖', '楦', '솊', '솑', '솭', '\uF5CB', '\uE3AD', '씪', '\uECED', '좚', '횥', '퇌', '췃', '\uF5BB', '\uE3C0', '안', '\uEC81', '좏', '횥', '퇕', '췎', '\uF5AE', '\uE3C3', '앒', '\uEC9B', '좋', '횲', '퇗', '춱', '\uF5AE', '\uE3C8', '아', 'Ĝ', 'ǃ', 'Ĵ', 'ᅬ', 'ഷ', '㔗', '⌻', '֬', 'ⱻ', '࠼', 'ᘓ', 'ᅥ', 'ൢ', '㔀', '⍫', '\u05EC', 'ⰴ', '࠻', 'ᙖ', 'ᅴ', '\u0D65', '㕌', '⍴', '\u05F5', 'ⱻ', 'ࠫ', 'ᘄ', 'ᅴ', 'ൣ', '㔞', '⍴', '֡', 'Ⱟ', '࠽', 'ᘝ', 'ᅣ', '൦', '㔁', '⌶', '\u05ED', 'ⰺ', '࠽', 'ᘄ', 'ᄱ', '൴', '㔙', '⍴', 'ר', 'Ⱝ', '࠽', 'ᘄ', 'ᅡ', 'ധ', '㔞', '⍴', 'ק', 'ⱻ', '\u083F', 'ᘘ', 'ᅸ', '൳', '㔅', '⍺', '\u05F6', 'ⱻ', '࠴', 'ᘚ', 'ᅸ', '൳', '㔟', '⌻', 'פ', 'Ⱘ', '࠭', 'ᘗ', 'ᅲ', 'ൢ', '㔎', '⌻', 'ץ', 'ⰾ', 'ࠬ', 'ᘃ', 'ᅲ', 'ൢ', '㔔', '⍾', '֡', 'Ⱟ', '࠷', 'ᘘ', 'ᄱ', '൳', '㔜', '⍲', '׳', 'ⰸ', 'ࠋ', 'ᙖ', 'ᄼ', 'ധ', '㔉', '⍸', 'ר', 'Ⱙ', 'ࠈ', 'ᘏ', 'ᅷ', '൮', '㔘', '⍴', '\u05CF', 'Ⰴ', 'ࠌ', 'ᘸ', 'ᅘ', 'ഩ', '㔕', '⍼', 'פ', 'Ⱟ', '࠹', 'ᘄ', 'ᅥ', 'ൔ', '㔘', '⍩', 'נ', 'ⰳ', '࠻', '檄', '櫑', '檭', '竺', '曫', '庇', '䣪', '湡', '䞦', '揠', '綗', '竭', '曾', '庑', '䣱', '湵', '䞢', '揠', '綜', '竨', '曽', '廔', '䣷', '湷', '䞦', '掲', '綜', '竼', '曼', '廔', '䣦', '湱', '䞷', '揠', '綀', '竦', '暿', '庆', '䣦', '湽', '䞱', '掯', '緎', '窤', '暿', '庉', '䢳', '湢', '䟣', '控', '綀', '章', '曫', '庝', '䣻', '湜', '螝', '蝞', '螷', '뎉', 'ꗿ', '荴', '꪿', '躵', '邇', '韽', '诩', '뎎', 'ꖺ', '荥', 'ꪸ', '軹', '邘', '韤', '讦', '뎊', 'ꗴ', '荩', 'ꪮ', '躰', '邖', '韧', '讦', '뎞', 'ꗨ', '荥', 'ꪾ', '身', '邘', '鞰', '读', '돝', 'ꗡ', '茠', 'ꪣ', '躽', '邖', '韵', '说', '뎁', 'ꗻ', '茠', '꪿', '身', '邖', '鞰', '诣', '뎟', 'ꗿ', '荨', 'ꪎ', '軹', '郚', '鞰', '证', '뎣', 'ꗓ', '荔', 'ꪓ', '躁', '邲', '鞰', '讫', '돍', 'ꗨ', '荥', 'ꪾ', '身', '邸', '韤', '诣', '뎆', 'ꗨ', '荡', 'ꪗ', '躵', '邖', '韵', '诔', '뎈', 'ꗹ', '荡', 'ꪶ', '躉', '郙', '韩', '诡', '뎈', 'ꗮ', '荡', 'ꪨ', '躭', '邤', '韤', '说', '뎌', 'ꗲ', '荣', '겥', '겣', '겎', 'ꂞ', '颡', '軐', 'ꡝ', '膎', 'ꖠ', '\uF1FE', '\uF1F8', '\uF1D2', '\uE1C2', 'ﶉ', '엫', '펛', '\uF502', '\uDCF5', '뎃', '뎅', '뎮', 'ꓘ', 'ꏫ', '뿴', '螒', '釧', '띍', '\uDF1E', '\uDF1D', '\uDF30', '쎡', '﯃', '\uEDB9', '㻂', '㻋', '㻭', 'Ᏽ', '㟫', '⧊', '⻡', '㊶', '\u0AD9', 'Ძ', '㨺', 'Ꮧ', '蘁', '蘂', '蘱', '臈', '蚬', '骺', '㿌', '㿏', '㿽', '⍳', 'ᬜ', '൫', '꿦', '꿸', '꿔', '뾅', 'ꎒ', '鯢', '趕', 'ꬎ', '苣', 'ꛉ', '룃', '뾌', 'ꎒ', '鯺', '趀', 'ꬒ', '若', 'ꛖ', '룭', '뾺', 'ꏓ', '鯢', '趙', '\uAB1E', '苵', 'ꛏ', '룩', '뾟', 'ꎎ', '鯯', '趲', 'ꭕ', '鈁', '쵲', '쵱', '쵁', '\uE9B1', 'ￆ', '\uD94F', 'ᓁ', 'ᓉ', 'ᓵ', 'Ι', 'ҿ', '\u18AE', '\u20C2', '㚩', 'ဟ', '㧡', '᷵', '劼', '劣', '劉', '羏', '宀', '䖳', '䋥', '廉', '暣', '烙', '噃', '羒', '宪', '䖳', '䋋', '廎', '暡', '烒', '噙', '羚', '宵', '䗸', '䋅', '廟', '暩', '烯', '噌', '羞', '完', '䖥', '䋈', '廴', '曢', '怞', '䚟', '䛘', '䚩', '擠', '䉭', '殺', '侰', '冖', '囷', '䫬', '犬', '擬', '䉬', '殽', '侶', '冐', '囱', '䫥', '犃', '擈', '䉥', '殷', '侷', '冔', '囻', '䫀', '犛', '擹', '䉓', '毶', '侯', '再', '囷', '䫐', '犂', '擽', '䉶', '殫', '侢', '冦', '嚼', '娡', '嘞', '嘙', '嘩', '婠', '戉', '瑸', '勮', '笐', '彴', '凑', '싐', '싓', '싨', '\uF074', '훾', 'Ｗ', '닒', '닑', '닫', '輦', 'ꬾ', '딘', '폑', '폏', '폫', '휿', 'ﻢ', '\uDAE6', '쓔', '쎟', '\uDFB8', '\uE7C4', '\uF1BD', '휣', 'ﻤ', '\uDAD7', '쓈', '쎻', '\uDFA4', '\uE7C8', '\uF1A2', '휸', 'ﻳ', '\uDAC6', '쓂', '쎻', '\uDFAF', '\uE7D5', '\uF1B7', '휾', 'ﻢ', '\uDAC6', '쓗', '쎨', '\uDFA9', '눖', '눕', '눭', '꯱', '뗟', '늬', '롄', '롇', '롸', '룪', 'ꓨ', '鲃', '鎺', '鎹', '鎇', '띩', 'ꄕ', '螐', '慀', '慃', '慾', '畾', '岢', '碳'
            };
            stringKey = new char[] { 'K', 'E', 'Y', '_', 'H', 'E', 'R', 'E' };

            stringCache = new string[63];
            // Runs once per AppDomain, after every static field of this form is assigned.
            TpoPriceStyleSettings.Ⴗ();
        }
        /// <summary>
        /// The text parameter is not read; the result depends only on key1, key2 and the static
        /// table and key.
        /// </summary>
        internal static string DecodeString(string text, int key1, int key2, Type caller)
        {
            char[] table = stringTable;
            // XORing both keys with the constant gives the start offset of a record; the two keys
            // must XOR back to a valid position, or the table reads throw
            // IndexOutOfRangeException.
            int offset = key2 ^ 900949993 ^ key1;
            // The cache slot is the XOR of the record's first and third characters, and it must
            // fall in 0..62 to fit the 63-slot cache.
            int index = table[offset + 2] ^ table[offset];
            // A hit returns at once, so each record is decoded once and later callers share the
            // same string instance.
            string cached = stringCache[index];
            if (cached != null)
            {
                return cached;
            }
            // The first character of the record is the mask, which unmasks the header, the
            // optional length extension and every payload character.
            char mask = table[offset];
            int header = table[offset + 1] ^ mask;
            int position = offset + 3;
            // Bits 0-4 are kept, bit 5 is dropped and bits 6-15 shift down one place; for example
            // header 0x45 gives 5 | 0x40>>1 = 37, with bit 5 clear, so there is no extension.
            int length = header & 31 | (header & 0xFFC0) >> 1;
            // When bit 5 is set, the length gets 15 more low bits from the next masked character,
            // and the payload start moves past that character.
            if ((header & 32) != 0)
            {
                length = length << 15 | table[position++] ^ mask;
            }
            int keyLength = stringKey.Length;
            StringBuilder builder = new StringBuilder();
            // Reads the payload backwards: i = 1 takes the last stored character and i = length
            // takes the first, so the stored order is the reverse of the output.
            for (int i = 1; i <= length; i++)
            {
                // The key index depends on the absolute table position, so the same text stored at
                // a different offset is masked differently.
                builder.Append((char)(mask ^ table[position + length - i] ^ stringKey[(i + position + 17) % keyLength]));
            }
            string result = builder.ToString();
            // Written only after a full decode, so a failed read leaves the slot null and the next
            // call retries.
            stringCache[index] = result;
            return result;
        }
        /// <summary>
        /// This helper and the pass-through helpers after it read or write one member of the
        /// argument and ignore their key parameters.
        /// </summary>
        internal static bool GetButtonChecked<T0>(T0 button, short key1, char key2) where T0 : ButtonX => button.Checked;
        internal static int GetControlLeft<T0>(T0 control, int key1, char key2) where T0 : Control => control.Left;
        internal static double GetInputValue<T0>(T0 input, int key1, char key2) where T0 : DoubleInput
        {
            return input.Value;
        }
        internal static bool IsReferenceLineEnabled<T0>(T0 line, int key1, short key2) where T0 : TPOOptionsReferenceLine => line.IsEnabled;
        /// <summary>
        /// The XOR of the two keys, minus 81, picks the color; for example key1 'A' (65) with key2
        /// 16 gives 81, case 0, Black, and key2 19 gives 82, PaleGreen.
        /// </summary>
        internal static Color PickStatusColor(char key1, short key2)
        {
            switch ((key2 ^ key1) - 81)
            {
                case 0:
                    return Color.Black;
                case 1:
                    return Color.PaleGreen;
                case 2:
                    return Color.Green;
                case 3:
                    return Color.Gray;
                // Any other combination returns the empty Color value, not a named color.
                default:
                    return default(Color);
            }
        }
        /// <summary>
        /// The rectangle is passed by ref, so no copy of the struct is made; key1 ^ key2 equal to
        /// 12 gives Left and 13 gives Top.
        /// </summary>
        internal static int GetRectangleEdge(ref Rectangle rectangle, int key1, int key2)
        {
            switch ((key1 ^ key2) - 12)
            {
                case 0:
                    return rectangle.Left;
                case 1:
                    return rectangle.Top;
                default:
                    // For any other key combination, the second key itself is the result, not a
                    // rectangle edge.
                    return key2;
            }
        }
        internal static int GetTpoTimeFrame<T0>(T0 parameters, char key1, char key2) where T0 : TPOParameters => parameters.TpoTimeFrame;
        /// <summary>
        /// The index is assigned as given; this helper does no range check of its own.
        /// </summary>
        internal static void SetSelectedTab<T0>(T0 tabControl, int index, char key1, char key2) where T0 : SuperTabControl
        {
            tabControl.SelectedTabIndex = index;
        }
        internal static void SetRenkoBoxSizeMode<T0>(T0 parameters, RenkoParameters.BoxSizeMode mode, int key1, int key2) where T0 : RenkoParameters
        {
            parameters.SizeMode = mode;
        }
        internal static int GetSeriesCount<T0>(T0 chart, short key1, short key2) where T0 : StockChartControl => chart.SeriesCount;
        /// <summary>
        /// The as-cast yields null if CreateCopy returns an object that is not a
        /// PriceStyleParameters.
        /// </summary>
        internal static PriceStyleParameters CopyPriceStyle<T0>(T0 style, char key1, short key2) where T0 : PriceStyleParameters
        {
            return style.CreateCopy() as PriceStyleParameters;
        }
        internal static System.Drawing.Font ConvertChartFont<T0>(T0 font, short key1, int key2) where T0 : ChartFont => font.ToFont();
        internal static AreaSeriesIdentifier GetAreaSeriesIdentifier<T0>(T0 area, char key1, int key2) where T0 : ColoredAreaData => area.Series1;
        internal static double GetRiskPercent<T0>(T0 trailingStop, int key1, int key2) where T0 : ChartTrailingStop => trailingStop.RiskPercent;
        /// <summary>
        /// Cursor.Position is in screen coordinates, not in this form's client coordinates.
        /// </summary>
        internal static System.Drawing.Point GetCursorPoint(char key1, char key2)
        {
            return Cursor.Position;
        }
        /// <summary>
        /// Both arguments are cast through object to string, so a non-string argument throws
        /// InvalidCastException and a null text throws NullReferenceException; EndsWith(string)
        /// compares using the current culture.
        /// </summary>
        internal static bool EndsWithName<T0, T1>(T1 text, T0 suffix, short key1, char key2) where T0 : class where T1 : class => ((string)(object)text).EndsWith((string)(object)suffix);
        internal static void SetAreaColor<T0>(T0 area, D2DColor color, char key1, short key2) where T0 : ColoredAreaData
        {
            area.Color = color;
        }
        internal static void SetForeColor<T0>(T0 item, Color color, int key1, char key2) where T0 : ToolStripItem
        {
            item.ForeColor = color;
        }
        /// <summary>
        /// Starts a batched data update on the SuperGrid panel; the panel's matching end-update
        /// call is not made here.
        /// </summary>
        internal static void BeginGridUpdate<T0>(T0 panel, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.BeginDataUpdate();
        }
        internal static InputButtonSettings GetButtonSettings<T0>(T0 input, char key1, char key2) where T0 : DateTimeInput
        {
            return input.ButtonDropDown;
        }
        internal static bool GetPerUnitCost<T0>(T0 costs, short key1, short key2) where T0 : BrokerCosts => costs.PerUnit;
        internal static void SetAvoidStopAndReverse<T0>(T0 settings, bool value, int key1, int key2) where T0 : StrategySettings
        {
            settings.AvoidStopAndReverse = value;
        }
        /// <summary>
        /// Nested type whose static constructor makes the same initialization call the first time
        /// the nested type is used, separate from the form's own static constructor.
        /// </summary>
        private sealed class StaticInitializer
        {
            public StaticInitializer()
            {
            }
            static StaticInitializer()
            {
                TpoPriceStyleSettings.Ⴗ();
            }
        }
    }
}
