/*
 * Provides BinaryWriter and BinaryReader extension methods that store the four planning settings
 * types behind a leading null flag, so a reader gets back null or a loaded object in the same
 * order they were written. It also holds a static string table that DecryptString decodes on
 * demand and caches. It also holds small dispatch helpers that run one framework call only when
 * their two selector arguments, XORed and offset, give an expected value, and otherwise return a
 * fixed result. The static constructor must finish filling the table, key and cache before
 * DecryptString can run.
 */
namespace calneVo
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Reflection;
	using System.Security;
	using System.Security.Cryptography;
	using System.Text;
	using calneVo.Controls.Control_Spline;
	
	public static partial class PlanningSerializationSupport
	{
		/// <summary>
		/// Key characters for DecryptString, stored as object and cast back to char[] at each use.
		/// </summary>
		private static readonly object StringKey;
		private static readonly Array EncryptedStrings;
		/// <summary>
		/// Decoded strings indexed by the slot number embedded in each table entry; null means not
		/// yet decoded.
		/// </summary>
		private static readonly Array StringCache;
		/// <summary>
		/// A null writer writes nothing at all. A null value sends SecureLoadSave.Write a true flag
		/// and nothing else. A real value sends a false flag followed by the object's own Save
		/// output. ReadPlanningDailySettings must read in the same order.
		/// </summary>
		public static void Write(this BinaryWriter bw, PlanningDailySettings t)
		{
			if (bw == null)
			{
				return;
			}
			if (t == null)
			{
				SecureLoadSave.Write<BinaryWriter>(bw, true, 421, 'Ǘ');
				return;
			}
			SecureLoadSave.Write<BinaryWriter>(bw, false, 899, 'ϱ');
			t.Save(bw);
		}
		public static void Write(this BinaryWriter bw, PlanningWeeklySettings t)
		{
			if (bw == null)
			{
				return;
			}
			if (t == null)
			{
				SecureLoadSave.Write<BinaryWriter>(bw, true, 717, 'ʿ');
				return;
			}
			SecureLoadSave.Write<BinaryWriter>(bw, false, 942, 'Ϝ');
			t.Save(bw);
		}
		public static void Write(this BinaryWriter bw, PlanningMonthlySettingsItem t)
		{
			if (bw == null)
			{
				return;
			}
			if (t == null)
			{
				SecureLoadSave.Write<BinaryWriter>(bw, true, 298, 'Ř');
				return;
			}
			SecureLoadSave.Write<BinaryWriter>(bw, false, 74, '8');
			t.Save(bw);
		}
		/// <summary>
		/// Unlike the other three writers, the payload comes from PlanningSettings.Write rather
		/// than Save, matching PlanningSettings.Read on the reading side.
		/// </summary>
		public static void Write(this BinaryWriter bw, PlanningSettings t)
		{
			if (bw == null)
			{
				return;
			}
			if (t == null)
			{
				SecureLoadSave.Write<BinaryWriter>(bw, true, 501, 'Ƈ');
				return;
			}
			SecureLoadSave.Write<BinaryWriter>(bw, false, 797, 'ͯ');
			t.Write(bw);
		}
		/// <summary>
		/// Mirrors the matching Write: a null reader yields null, and when the l.ReadBoolean call
		/// returns true the flag stands for a stored null and nothing more is consumed. Otherwise
		/// Load reads the payload.
		/// </summary>
		public static PlanningDailySettings ReadPlanningDailySettings(this BinaryReader br)
		{
			if (br == null)
			{
				return null;
			}
			if (l.ReadBoolean<BinaryReader>(br, 872, 863))
			{
				return null;
			}
			return PlanningDailySettings.Load(br);
		}
		public static PlanningWeeklySettings ReadPlanningWeeklySettings(this BinaryReader br)
		{
			if (br == null)
			{
				return null;
			}
			if (l.ReadBoolean<BinaryReader>(br, 271, 312))
			{
				return null;
			}
			return PlanningWeeklySettings.Load(br);
		}
		public static PlanningMonthlySettingsItem ReadPlanningMonthlySettingsItem(this BinaryReader br)
		{
			if (br == null)
			{
				return null;
			}
			if (l.ReadBoolean<BinaryReader>(br, 534, 545))
			{
				return null;
			}
			return PlanningMonthlySettingsItem.Load(br);
		}
		public static PlanningSettings ReadPlanningSettings(this BinaryReader br)
		{
			if (br == null)
			{
				return null;
			}
			if (l.ReadBoolean<BinaryReader>(br, 973, 1018))
			{
				return null;
			}
			return PlanningSettings.Read(br);
		}
		/// <summary>
		/// Order matters: the table, cache and key are all assigned before the final StringCipher
		/// call. The cache holds 61 slots, so every slot index decoded from the table must fall
		/// between 0 and 60.
		/// </summary>
		[SecuritySafeCritical]
		static PlanningSerializationSupport()
		{
			EncryptedStrings = new char[]
			{
				'멱', '멳', '멱', '렊', '閗', 'ᮢ', '᮰', 'ᮣ', 'ᨒ', 'ㄍ', 'ⵁ', '⎪', 'ய', 'त', '⒅', 'Ï', 'ᨉ', 'ㄚ', 'ⵆ', '⎔', 'ி', 'इ', '⒜', 'Â', 'ᨏ', 'ㄾ', '锑', '锞', '锓', 'ꨨ', '蹲', '钠', '뾨', 'ꏵ', '괗', '蔆', '螫', 'ꨪ', '蹂', '铡', '뿨', 'ꏾ', '괝', '蔞', '횹', '횸', '횺', '\uE015', '꧴', '꧵', '꧰', '雃', '㺻', '㺸', '㺾', '㼔', 'ᐕ', 'ࡉ', '\uE856', '\uE851', '\uE850', '흺', '\uF328', '\uE9F1', '싾', '\uDEB2', '큐', '\uF847', '翏', '翋', '翈', '撰', '繪', '啪', '䤂', '欄', '欎', '欌', '巶', '匄', '笟', '禭', '吿', '灻', '檭', '䆼', '巪', '匶', '㽌', '㽅', '㽅', 't', '␥', '㻺', 'ᗧ', 'ড', 'ݙ', '⽙', 'ⷡ', 'S', '缝', '缛', '缗', '润', '䀢', '摣', '纾', '喿', '䧟', 'ᙅ', 'ᙏ', 'ᙎ', '៴', '㳪', '₭', '⹇', '٘', 'ӹ', '⥯', '഻', '៳', '㳜', 'ㆡ', 'ㆮ', 'ㆭ', 'ນ', '⫟', '「', 'ᬘ', '݉', 'ল', '↽', '⌨', '໊', '⫙', '】', 'ᬎ', 'ݐ', '়', '↜', '贖', '贞', '贛', '딀', '鴜', '龻', '눳', '陴', '貵', 'ꞿ', '믄', '\uE970', '\uE977', '\uE97E', '쏉', '\uDF85', '텧', '不', '﯈', '홞', '\uF22E', '悿', '悹', '悰', '愎', '䨐', '噙', '墻', '炪', '爾', '⽝', '⽛', '⽍', '㐥', '⻭', '\u05F8', '\u19AC', 'ᝀ', '㽠', '\uD9C0', '\uD9C9', '\uD9D1', '\uE1D6', '짖', '쭧', '\uE6E2', '슸', '\uD861', '\uF364', '\uEF34', '\uE1E3', '艉', '艅', '艛', '鉅', '郲', '뵫', '餉', '莫', '꣰', '뒤', '멃', '鉓', '郬', '뵻', '餖', '墏', '墅', '墜', '䏰', '夿', '爪', '湺', '悋', '䢔', '䨮', '枠', '䏭', '处', '躽', '躴', '躩', '뚬', '麶', '鰜', '놚', '闙', '輜', 'ꐃ', '록', '뚏', '煄', '煎', '煑', '乼', '樦', '烩', '寧', '䞱', '䥈', '慘', '揢', '习', '樋', '\uE700', '\uE715', '\uE716', '\uD838', 'ﱸ', '\uE6B1', '춣', '퇍', '\uDF45', '\uF70B', '\uF5BA', '\uD824', 'ﱿ', '\uE6AB', '춼', '퇥', '\uDF24', '\uF758', '\uF5BC', '\uD839', 'ﱩ', '\uE6B2', '춲', '퇄', '\uF85A', '\uF857', '\uF84D', '읢', '\uE338', '立', '틹', '캯', '쁞', '\uE858', '\uEAFB', '일', '\uE33F', '溺', '틠', '캔', 'ͻ', 'ͼ', 'ͣ', '፰', 'ᇇ', '㱅', '᠘', 'ˀ', '⧐', '㖶', '࿗', '࿐', '࿎', '㤥', '㟀', 'Ὴ', 'ᵫ', 'ヰ', 'ᒲ', '๓', '궜', '궗', '궆', '붗', '뼰', '銶', '뛵', '갬', '蜦', '魮', '開', '북', '뼢', '銘', '䌇', '䌁', '䌜', '笑', '匛', '冡', '簹', '塤', '䊖', '测', '浅', '浗', '宾', '啇', '紝', '翰', '剮', '瘨', '泠', '䟵', '宺', '啡', '絊', '翢', '剬', '瘗', 'Ң', 'ҹ', 'ҿ', 'ᓴ', 'ᙘ', '㯉', '\u1FDC', 'ԏ', '⹈', '㈒', '㳧', 'ᓶ', 'ᙚ', '㯉', 'Ή', 'Ԃ', '⹈', '㉗', '㲴', 'ᒯ', 'ᘇ', '㯉', 'Ῡ', 'ԥ', '⸪', '㉠', '㲅', 'ᒓ', 'ᙊ', '㯉', '롁', '렄', '롟', 'ꠗ', 'ꫴ', '蜺', 'ꌶ', '릣', '鋯', '躥', '聒', 'ꡐ', 'ꫬ', '蝩', 'ꌨ', '맑', '銫', '軮', '聁', 'ꡏ', 'ꫠ', '蝾', 'ꌤ', '맰', '鋤', '躰', '耄', 'ꡜ', 'ꫫ', '蜪', 'ꌹ', '맰', '鋾', '躭', '耄', 'ꡜ', '\uAAF9', '蝫', 'ꌥ', '말', '턢', '턲', '턽', '﯆', '\uE7CF', '\uE969', '섨', '쏄', '\uEE3A', '쨎', '킙', 'ﮚ', '\uE7CC', '\uE933', '섹', '쎋', '\uEE2F', '쨛', '킴', '冘', '冚', '冸', '䇀', '䍼', 'ꚇ', 'Ꚃ', 'ꚦ', '뛋', '됊', '駿', '뷍', 'Ꝩ', '솅', '솕', '솧', '\uEB32', '\uF735', '鍊', '퇝', '팹', 'ﺯ', '\uDAA9', '쀺', '\uEB7F', '\uF77F', '燎', '톄', '팿', 'ﺫ', '\uDAFF', '쀂', 'Ⲁ', 'Ⲑ', 'ⲣ', 'Ꮆ', '㞼', 'ⴹ', '٪', '᩵', 'ᒄ', '㳘', '㸱', 'Ꭺ', '㟨', 'ⵢ', 'س', 'ᩳ', 'ᒀ', '㲎', '㸍', 'ㅗ', 'ㄗ', 'ㅳ', 'ॖ', '⅊', '⏨', '\u0E73', '⨷', 'ヹ', '᯼', '߶', 'ॆ', '⅀', '⏱', '\u0E3C', '⨨', 'ー', 'ᮽ', 'ޤ', 'ॗ', '⅛', '⏺', '\u0E71', '⨺', 'ョ', '᯼', 'ަ', 'ऒ', '⅜', '⏾', '\u0E3C', '⨷', 'ヹ', 'ᯨ', 'ޘ', '䚐', '䛝', '䚵', '绕', '囒', '吽', '禼', '巽', '䜡', '氩', '灴', '纸', '囈', '呶', '禵', '巳', '䜻', '氮', '灰', '纏', '嚁', '吴', '禺', '巵', '䜠', '氿', '灢', '绕', '嚏', '吶', '禲', '差', '䜧', '氾', '瀱', '纑', '嚍', '吪', '禮', '巿', '䜱', '氵', '瀱', '纇', '嚇', '吪', '禩', '巙', '뮄', '뮘', '뮢', 'ꯒ', 'ꤨ', '蒪', 'ꃼ', '먧', '鄼', '赠', '莏', 'ꮙ', '꤫', '蓯', 'ꃦ', '먣', '鄫', '赧', '菁', 'ꮈ', 'ꤣ', '蒡', 'ꂨ', '먵', '鄯', '赭', '菁', 'ꮔ', 'ꤿ', '蒮', 'ꃀ', '䲌', '䲉', '䲫', '岧', '帑', '珪', '埮', '䴫', '敵', '整', '敝', '䐈', '\uDBEF', '\uDBEB', '\uDBC6', '\uF166', '\uED2A', '\uE3D9', '쯂', '嚉', '嚈', '嚣', '䑱', '풍', '풏', '풦', '핯', '\uFE67', '砡', '砠', '砍', '桷', '￪', '￩', 'ￇ', '삍', '\uE4CA', '︘', '消', '涉', '润', '孄', '汳', '汲', '汜', '卬', '㯴', '㯤', '㯄', 'ό', '⮵', '⤄', '҈', '\u20CE', '㨃', 'ᄊ', 'െ', 'Σ', '⮽', '⤌', 'ғ', '⃖', '㨛', '\u1160', 'മ', '\uEA1C', '\uEA1B', '\uEA2D', '삫', '\uDCB1', '퉋', '﨟', '\uF889', '핷', '\uF14B', '갌', '갂', '갾', '궽', '蚨', '髢', '鐀', '밀', '뺧', '錆', '띤', '궫', '蚿', '髬', '鐅', '밑', '뺀', '窖', '竗', '窥', '檉', '栰', '䖴', '懶', '笡', '倸', '䱲', '䊛', '檍', '栭', '䗽', '懶', '笵', '倱', '䱥', '䊜', '檀', '桾', '䖲', '懮', '筴', '倻', '䱹', '䊚', '檀', '栬', '䖨', '懮', '笱', '倎', '䰷', '䋞', '櫎', '㘧', '㘢', '㘓', '☬', '⒁', 'ः', 'ⵈ', '㞬', '\uDF1B', '\uDF1C', '\uDF2E', '\uE9AB', '\uE75E', '켓', '춦', '\uE03F', '쑥', '\uDE9E', '\u1CFF', '᳸', '\u1CC9', 'ᴏ', '㘕', '⨎', '⓯', '೨', 'ๅ', '⏳', '䤭', '䤤', '䤚', '夲', '宋', '瘖', '刏', '䣜', '掌', '翂', '無', '夹', '㒡', '㒨', '㒙', '㔄', 'ḅ', 'ɐ', '೪', '⓭', '☂', '\u0B84', '⿄', '㔏', '鲶', '鲿', '鲏', '販', '踐', 'ꎍ', '螔', '鵁', '똗', '꩙', '꒺', '貢', '팾', '팷', '팄', '튛', '連', '\uE5CF', '\uEB75', '썰', '솝', '\uEC1B', '졛', '튐', '騞', '騗', '騥', '訁', '袸', 'ꔥ', '脼', '鯫', '낿', '곱', 'ꈒ', '訊', '鄝', '鄚', '鄡', 'Ꞥ', '\uA958', '脕', '莠', '긹', '詣', '邘'
			};
			char[] key = "KEY_HERE".ToCharArray();
			StringCache = new string[61];
			StringKey = key;
			StringCipher.Ⴅ();
		}
		/// <summary>
		/// Decodes one string from EncryptedStrings, starting at an offset derived from token and
		/// seed. The first char is an XOR mask, the second is a masked length header, and the
		/// third, XORed with the first, picks the cache slot. A cached string is returned at once.
		/// </summary>
		internal static string DecryptString(Type callerType, int token, Type ownerType, int seed)
		{
			int offset = token ^ 419594811 ^ seed;
			char[] data = (char[])EncryptedStrings;
			int index = data[offset + 2] ^ data[offset];
			string cached = ((string[])StringCache)[index];
			if (cached != null)
			{
				return cached;
			}
			char[] key = (char[])StringKey;
			int position = offset;
			StringBuilder builder = new StringBuilder();
			char mask = data[position];
			int header = data[position + 1] ^ mask;
			position += 3;
			// Bits 0–4 and bits 6–15 form the length, and bit 5 marks a longer string. For
			// example, a header of 71 gives 7 | (64 >> 1) = 39, with bit 5 clear.
			int length = header & 31 | (header & 65472) >> 1;
			if ((header & 32) != 0)
			{
				// For long strings, the next char, unmasked, supplies 15 more low bits, and
				// position moves past it.
				length = length << 15 | data[position++] ^ mask;
			}
			// Characters are stored reversed: i = 1 takes the last stored char and i = length
			// takes the first. Each is unmasked with the mask and with a key char chosen by (i +
			// position + 17) modulo the key length.
			for (int i = 1; i <= length; i++)
			{
				builder.Append((char)(mask ^ data[position + length - i] ^ key[(i + position + 17) % key.Length]));
			}
			string result = builder.ToString();
			((string[])StringCache)[index] = result;
			return result;
		}
		/// <summary>
		/// Dispatches on (key ^ salt) - 124: 0 returns the path root, 1 reads the whole file as
		/// text, and 2 trims. Any other value returns null. A value that is not a string becomes
		/// null, so case 2 would then throw NullReferenceException.
		/// </summary>
		[SecuritySafeCritical]
		internal static string TextCall<T>(T value, short key, int salt) where T : class
		{
			switch ((key ^ salt) - 124)
			{
			case 0:
				return Path.GetPathRoot(value as string);
			case 1:
				return File.ReadAllText(value as string);
			case 2:
				return (value as string).Trim();
			default:
				return null;
			}
		}
		/// <summary>
		/// Dispatches on (key ^ salt) - 50: 0 tests string equality, and 1 tests the prefix with
		/// the culture-sensitive StartsWith(string) overload. Any other selector reports true.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool CompareStrings<T0, T1>(T1 first, T0 second, int salt, short key) where T0 : class where T1 : class
		{
			switch ((key ^ salt) - 50)
			{
			case 0:
				return first as string == second as string;
			case 1:
				return (first as string).StartsWith(second as string);
			default:
				return true;
			}
		}
		[SecuritySafeCritical]
		internal static void FlushFinalBlock<T>(T stream, int salt, short key) where T : CryptoStream
		{
			if ((key ^ salt) - 67 == 0)
			{
				stream.FlushFinalBlock();
			}
		}
		/// <summary>
		/// Selector values 0 and 1 both perform the read and return the actual byte count. Any
		/// other value reads nothing and still returns count, as though the whole request had been
		/// filled.
		/// </summary>
		[SecuritySafeCritical]
		internal static int ReadStream<T>(T stream, byte[] buffer, int offset, int count, char key, short salt) where T : Stream
		{
			int selector = (key ^ salt) - 35;
			if (selector == 0 || selector == 1)
			{
				return stream.Read(buffer, offset, count);
			}
			return count;
		}
		[SecuritySafeCritical]
		internal static void FillRandomBytes<T>(T generator, byte[] buffer, char key, int salt) where T : RandomNumberGenerator
		{
			if ((key ^ salt) - 60 == 0)
			{
				generator.GetBytes(buffer);
			}
		}
		/// <summary>
		/// Reads only when key ^ salt equals 22; otherwise nothing is consumed from the reader and
		/// a fixed constant comes back.
		/// </summary>
		[SecuritySafeCritical]
		internal static double ReadDouble<T>(T reader, short salt, char key) where T : BinaryReader
		{
			if ((key ^ salt) - 22 == 0)
			{
				return reader.ReadDouble();
			}
			return 0.31355461808797025;
		}
		[SecuritySafeCritical]
		internal static long ToFileTime(ref DateTime value, char key, short salt)
		{
			if ((key ^ salt) - 34 == 0)
			{
				return value.ToFileTime();
			}
			return 4L;
		}
		[SecuritySafeCritical]
		internal static string[] GetResourceNames<T>(T assembly, short salt, char key) where T : Assembly
		{
			if ((key ^ salt) - 76 == 0)
			{
				return assembly.GetManifestResourceNames();
			}
			return null;
		}
		[SecuritySafeCritical]
		internal static string FormatByte<T>(ref byte value, T format, short salt, short key) where T : class
		{
			if ((key ^ salt) - 42 == 0)
			{
				return value.ToString(format as string);
			}
			return null;
		}
		[SecuritySafeCritical]
		internal static void SetPosition<T>(T stream, long position, short salt, short key) where T : Stream
		{
			if ((key ^ salt) - 29 == 0)
			{
				stream.Position = position;
			}
		}
		[SecuritySafeCritical]
		internal static double CombineDoubles(double first, double second, int salt, char key)
		{
			switch ((salt ^ key) - 57)
			{
			case 0:
				return Math.Pow(first, second);
			case 1:
				return Math.Min(first, second);
			default:
				return second;
			}
		}
		[SecuritySafeCritical]
		internal static double RoundDouble(double value, int digits, short salt, char key)
		{
			if ((key ^ salt) - 63 == 0)
			{
				return Math.Round(value, digits);
			}
			return 4.489570391309799;
		}
		[SecuritySafeCritical]
		internal static bool IsInfinity(double value, char salt, char key)
		{
			if ((key ^ salt) - 80 == 0)
			{
				return double.IsInfinity(value);
			}
			return true;
		}
		/// <summary>
		/// Rounds to a whole number with midpoints to even when key ^ salt is 54; otherwise value
		/// comes back unchanged.
		/// </summary>
		[SecuritySafeCritical]
		internal static decimal RoundDecimal(decimal value, short salt, char key)
		{
			if ((key ^ salt) - 54 == 0)
			{
				return Math.Round(value);
			}
			return value;
		}
		/// <summary>
		/// Hashtable.Add throws on a duplicate or null entryKey. When key ^ salt is not 10, the
		/// table is left unchanged without any error.
		/// </summary>
		[SecuritySafeCritical]
		internal static void AddToTable<T0, T1, T2>(T2 table, T0 entryKey, T1 entryValue, char key, char salt) where T2 : Hashtable
		{
			if ((key ^ salt) - 10 == 0)
			{
				table.Add(entryKey, entryValue);
			}
		}
	}
}
