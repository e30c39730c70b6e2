/*
 * Turns an index into a string by locating an entry in a packed char table, unmasking its payload
 * with a per-entry mask and a repeating key, and caching the result by slot. The table, a 38-entry
 * cache and the key are assigned in the static constructor before the shared resolver registration
 * runs. The other methods forward to ComboBoxItem, D2DGraphics and a bar-series interface to set a
 * combo width, draw an ellipse and fill six bar arrays.
 */
using System.Reflection;
using System.Text;
using DevComponents.DotNetBar;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed class StringDecoder
    {
        private static readonly char[] Key;
        private static readonly char[] Table;
        private static readonly string[] Cache;

        static StringDecoder()
        {
            // Each entry holds, in order, a mask char, a header char and a slot char (each XORed
            // with the mask), an optional extra length char, then the payload chars.
            Table = new char[] { '庥', '庩', '庥', '䅓', '缡', '粫', '䴁', '埌', '樘', '熆', '斢', '䅥', '缭', '粳', '䴍', '﵈', '﵊', '﵉', '︴', '\uE4C6', 'ൃ', 'ു', 'ു', '㊥', '⚒', '砟', '砏', '砜', '殧', '煒', '䲿', '圧', '䌍', '柩', '妐', '娷', '殤', '煀', '䲾', '圼', '䌾', '柳', '妁', '娆', 'ꇡ', 'ꇨ', 'ꇥ', '髯', '븗', '聯', '菳', '뉽', '꣫', '镝', '軑', '髅', 'Ნ', 'Პ', 'Კ', '⹛', 'Ὼ', '푅', '푇', '푃', '\uF026', '\uEBB7', '檭', '檮', '檪', '䅫', '斏', '寴', '隧', '隥', '隯', 'ꑬ', '闌', '놮', '놤', '놧', '蕝', '麗', '誼', '깈', '逭', '鎂', 'ꈀ', '룪', '蔉', '麳', '议', '讪', '认', '꒚', '낦', '鑃', 'ꨊ', '婝', '婑', '婖', '愞', '䗿', '篒', '硋', '䧣', '匛', '滼', '畚', '愛', '䖦', '篂', '硤', 'ꖩ', 'ꖤ', 'ꖥ', '黪', '먋', '萦', '螿', '똗', '곯', '鄈', '誮', '黯', '멇', '萯', '螷', '똱', 'ꚻ', 'ꚩ', 'ꚶ', '蒷', '딟', '꿵', '鈔', '覂', '鶎', '뤙', '蜴', '蒭', '딅', '꿽', '鈚', '覼', '鷰', '륐', '蜤', '蒱', '딵', '㢏', '㢊', '㢁', '\u1A9B', '⬯', '㇋', 'త', 'ឌ', 'ῂ', 'Ή', '῍', 'ヶ', 'Ⓡ', '.', '㹉', '㷕', '౨', 'ᚊ', '⭡', 'ペ', '\uDBCB', '\uDBDB', '\uDBDB', '졳', '튆', '\uEF6B', '\uF4F3', '\uE0D9', '쐽', '梅', '泥', '졥', '튂', '\uEF6C', '\uF4E8', '\uE0FD', '쐼', '祐', '利', '夈', '夀', '夙', '䛹', '碅', '笝', '䪪', '偖', '液', '瘼', '戽', '䆷', '䆣', '䆥', '怮', '掫', '划', '䣴', '甍', '溒', '窴', '幦', '怪', '掩', '刕', '䣋', '甜', '溅', '窸', '幇', '怍', '掹', '划', '䣰', '뱔', '뱙', '뱇', '鷍', '鹈', '꿱', '딗', '裮', '鍱', '蝗', 'ꎅ', '鶞', '鹘', '꿺', '딗', '裌', '菤', '菰', '菰', 'ꇬ', '過', '誫', '띘', '곴', '룦', '鰃', 'ꉼ', 'ꇰ', '遃', '誡', '띩', '곐', '룡', '鰏', 'ꉼ', 'ꇏ', '遚', '誠', '띇', '\uE6D1', '\uE6DC', '\uE6C4', '쓙', '\uF57B', '\uEF9E', '퉭', '직', '\uDD97', '路', '읞', '쓘', '\uF575', '\uEF97', '퉰', '짃', '䗓', '䗛', '䗅', '绐', '娶', '摘', '柅', '噑', '䳗', '憹', '稯', 'ጰ', 'ጩ', 'ጧ', '\u009E', '\u1A7E', '➗', '㰩', '⠡', 'ೝ', '㊲', 'ㄘ', '\u0097', '᩿', '➐', '㰀', '⠆', 'ೀ', '㊵', 'ㄿ', '\u009A', '᩹', '➗', '㰅', '⠸', '\u0CFB', '㊯', 'ㄥ', '\u0096', '視', '瘟', '猪', '\uE900', '\uF3F3', '츓', '햛', '솟', '\uE55E', '\uDB37', '\uD8B1', '\uE91C', '\uF3FE', '츙', '햪', '솲', '\uE55F', '\uDB3C', '\uD8A2', '\uE923', '\uF3E0', '츙', '햝', '솿', '\uE559', '\uDB3B', '\uD8A7', '\uE91D', '\uF3DB', '츃', '햇', '솳', '碸', '碡', '碡', '䎰', '杍', '夽', '媇', '欖', '燤', '䰙', '垤', '䎲', '束', '夼', '媢', '欣', '燠', '䰙', '垝', '䎿', '杙', '夻', '媧', '欝', '燛', '䰃', '垇', '䎳', '衋', '衑', '衑', 'ꨋ', '鯌', '脠', '볒', 'Ꜻ', '댐', '韩', '꧄', '꩔', '鯯', '脌', '볚', 'ꝶ', '덌', '鞧', '꧓', 'ꩅ', '鯯', '脋', '벥', 'ꝛ', '덠', '鞎', 'ꧠ', 'ꩢ', '鯐', 'ມ', '\u0EA6', '຺', 'ᄘ', '⼆', 'ⲏ', 'ᴿ', '߈', '㨮', '↦', '䆒', '䆐', '䆎', '剩', '䣾', '姓', '姃', '姎', '䘼', '硔', '箒', '䩐', '傱', '洽', '盦', '拑', '䙼', '硴', '篥', '䨵', '傀', '浤', '盻', '拌', '뒹', '뒢', '뒧', '隱', 'ꜗ', '뷾', '耂', '鮄', '辰', '\uAB6D', '镳', '隰', '꜓', '뷑', '聗', '鮜', '辱', 'ꭞ', '锡', '隰', '꜇', '뷐', '聗', '鮌', '辶', 'ꭗ', '锲', '隴', 'ꜜ', '뷚', '艎', '艇', '艑', '굢', '뤙', '鶷', 'ꎄ', 'ꀘ', '醥', '謙', '뚰', '굤', '՚', '՞', 'պ', '㹓', '᪾', 'ⓞ', '❨', '靬', '靧', '靍', '뚦', '땪', '蒖', '鸽', 'ꏛ', '로', '걮', '裎', '뛻', '딧', '蓜', '숭', '숨', '숏', '\uE3EE', '\uE073', '퇖', '쬯', '\uF6C3', '螖', '螛', '螵', 'ꘙ', 'ꖀ', '鐨', '軐', '댷', 'ꢑ', '볐', '顧', 'ꘒ', 'ꖈ', '鐸', '軎', '댟', '⋮', '⋫', '⋊', 'ͽ', 'ù', 'ㅌ', '⮥', 'ᙤ', '镒', '镐', '長', '鰜', 'ꇸ' };
            Cache = new string[38];
            Key = "KEY_HERE".ToCharArray();
            TpoProfile.RegisterResourceResolver();
        }

        internal static string DecodeString(int index, int offset, Assembly assembly, byte flags)
        {
            // XORs the index and offset with a fixed constant to give the entry's first table
            // position; a position outside the table throws IndexOutOfRangeException.
            int start = index ^ 309606833 ^ offset;
            // Unmasks the slot char with the entry's first char, which is also the mask read
            // below.
            int slot = Table[start + 2] ^ Table[start];

            // The slot must be below 38, the cache length. A hit returns the stored string without
            // reading the payload.
            string cached = Cache[slot];
            if (cached != null)
                return cached;

            int position = start;
            StringBuilder builder = new StringBuilder();
            char mask = Table[position];
            int header = Table[position + 1] ^ mask;
            // Skips the mask, header and slot chars.
            position += 3;

            // The low five bits, plus bits 6 and up shifted down one, give the length, and bit 5
            // flags a long form; e.g. header 69 gives 5 | 64 >> 1 = 37 with no extension.
            int length = header & 31 | (header & 65472) >> 1;
            // In the long form the short length moves up 15 bits and is ORed with the next
            // unmasked char; e.g. header 33 gives 1 << 15 | c, that is 32768 | c.
            if ((header & 32) != 0)
                length = length << 15 | Table[position++] ^ mask;

            // Reads the payload back to front: i = 1 takes the char at position + length - 1 and i
            // = length takes the char at position.
            for (int i = 1; i <= length; i++)
            {
                // Unmasks each char with the entry mask and with a key char at (i + position + 17)
                // modulo the key length, so the key cycles as i grows.
                builder.Append((char)(mask ^ Table[position + length - i] ^ Key[(i + position + 17) % Key.Length]));
            }

            string result = builder.ToString();
            // Later calls that reach this slot return this string at once.
            Cache[slot] = result;
            return result;
        }

        internal static void SetComboWidth<T0>(T0 item, int width, char check, int seed)
            where T0 : ComboBoxItem
        {
            item.ComboWidth = width;
        }

        internal static void DrawEllipseShape<T0>(
            T0 graphics,
            D2DPoint origin,
            float width,
            float height,
            D2DColor color,
            float weight,
            D2DDashStyle dashStyle,
            D2DCapStyle startCap,
            D2DCapStyle endCap,
            D2DCapStyle dashCap,
            D2DLineJoinStyle lineJoin,
            float[] dashes,
            int seed,
            short check)
            where T0 : D2DGraphics
        {
            graphics.DrawEllipse(origin, width, height, color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, dashes);
        }

        internal static void LoadBarArrays<T0>(
            T0 series,
            int count,
            ref double[] dates,
            ref double[] opens,
            ref double[] highs,
            ref double[] lows,
            ref double[] closes,
            ref double[] volumes,
            short check,
            int seed)
            where T0 : DataFeed.BarSerieInterface
        {
            // Passes the six arrays by ref, so the callee can replace any of them.
            series.GetArrays(count, ref dates, ref opens, ref highs, ref lows, ref closes, ref volumes);
        }
    }
}
