/*
 * Holds small helpers for CalcoloListe and a nested table that rebuilds strings on demand from two
 * packed char arrays. The static constructor fills each data array, its key and an empty cache
 * once, before any reader runs. LeggiStringa and LeggiStringaEstesa turn their int arguments into
 * an offset and read a masked record there that gives a cache slot and a length. On a cache miss
 * they rebuild the text by XOR-ing the data, read backwards, with the mask and a repeating key,
 * then store it so later calls return the same instance. The two readers differ only in their
 * offset constant and in which array, key and cache they use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security;

using System.IO;

using fenviLin.TradingObjects;
using DataFeed;

namespace fenviLin
{
	public partial class CalcoloListe
	{
		#region metodi
		[SecuritySafeCritical]
		internal static String StringOffset(String[] amessage, Char a, Int32 b)
		{
			// String.Concat joins the elements in order with no separator and treats null elements
			// as empty.
			IEnumerable<char> stringBuilder = String.Concat(amessage);

			// The value is already a string, so the as cast returns it rather than null.
			return stringBuilder as string;
		}

		[SecuritySafeCritical]
		internal static DateTime GetDate<T>(T aPriceBar, int a, char b)
			where T : BarInterface
		{
			// Because T is constrained to BarInterface, Date is read through the constraint, so
			// value-type bars are not boxed.
			return aPriceBar.Date;
		}
		#endregion

		internal sealed partial class TabellaStringhe
		{
			/// <summary>
			/// Key cycled across the decoded characters of DatiStringhe; its length is the modulus
			/// used in LeggiStringa.
			/// </summary>
			private static readonly char[] ChiaveStringhe;

			/// <summary>
			/// Packed records, each holding a mask char, a masked header, a masked cache slot, an
			/// optional extra length char, then the masked text in reverse order.
			/// </summary>
			private static readonly char[] DatiStringhe;

			/// <summary>
			/// One entry per decoded string, indexed by the record's slot value; null means that
			/// entry has not been decoded yet.
			/// </summary>
			private static readonly string[] CacheStringhe;

			/// <summary>
			/// Key, data and cache below play the same roles as the three fields above, but for
			/// LeggiStringaEstesa.
			/// </summary>
			private static readonly char[] ChiaveStringheEstese;

			private static readonly char[] DatiStringheEstese;

			private static readonly string[] CacheStringheEstese;

			/// <summary>
			/// The runtime runs this once, before any static member is first used, so both readers
			/// always see filled arrays.
			/// </summary>
			[SecuritySafeCritical]
			static TabellaStringhe()
			{
				DatiStringheEstese = new char[]{'\uE40F', '\uE40D', '\uE40F', '\uF28C', '\uE7F9', '\uDA2F', '\uDA22', '\uDA2E', '첛', '\uD9BA', '\uF35D', '\uD98D', 'ﬂ', '\uF343', '솜', '\uEFD5', '쳅', '\uD9A7', '\uF357', '\uD9A0', '﬩', 'ᖪ', 'ᖧ', 'ᖨ', '̩', 'ᙜ', '㲍', 'ᘀ', '㒇', '㳗', 'ิ', '⁇', '͊', 'ᘣ', '㳒', 'ᘲ', '㒬', '伦', '伢', '伥', '䳠', '時', '䲈', '渔', '\u2458', '⑊', '\u245C', 'ռ', '൴', '㿹', 'ᇭ', '㊿', '⟆', 'മ', '⟼', 'Օ', 'ഽ', '㿧', 'ᆛ', '㊲', '⟊', 'ഩ', '⟱', 'մ', 'ഔ', '觇', '襔', '观', '鉸', '밣', '鼯', '詒', 'ꂽ', '詩', '꣭', 'ꃻ', '鉸', '밣', '鼪', '訜', 'ꂿ', '詢', '꣱', 'ꂲ', '鉧', '밮', '鼼', '詙', 'ꂴ', '詩', '꣙', 'ꃻ', '鉴', '밫', '齮', '詝', 'ꂮ', '詭', '꣺', 'ꃻ', '鉼', '밣', '齮', '詙', 'ꂮ', '詢', 'ꣻ', 'ꂿ', '鉸', '밬', '鼫', '詈', 'ꂴ', '詭', 'ꢾ', 'ꂾ', '鉯', '밪', '鼽', '詏', 'ꂿ', '訬', 'ꡬ', 'ꂮ', '鉭', '뱯', '鼠', '詓', 'ꂴ', '訬', 'ꣻ', 'ꂵ', '鉲', '밦', '鼴', '詉', 'ꂹ', '詩', '꣭', 'ꂾ', '鈽', '밦', '鼪', '訜', 'ꂻ', '詸', 'ꣿ', 'ꂿ', '鈽', '밮', '鼂', '笐', '稖', '笖', '刢', '悤', '价', '淰', '碟', '剬', '碩', '娼', '剫', '患', '仾', '混', '碄', '剮', '磻', '娽', '剢', '悯', '仪', '淫', '碞', '剮', '磻', '娤', '剣', '悸', '仾', '涹', '碏', '剨', '碩', '娦', '剸', '悹', '份', '淫', '磋', '剨', '碹', '婩', '剠', '悦', '仱', '淮', '磋', '剪', '碵', '娠', '剸', '悾', '份', '淪', '磋', '剡', '碷', '娨', '刬', '悾', '仪', '淶', '碛', '剨', '碩', '婩', '剻', '悯', '件', '涹', '碊', '刭', '碾', '娽', '剭', '悯', '仪', '淺', '磋', '剸', '碴', '娰', '刬', '悯', '仵', '淰', '碟', '刭', '碯', '娱', '剩', '悄', '亸', '涷', '碒', '剡', '碷', '娼', '剪', '悹', '仫', '淼', '碈', '剮', '碮', '娺', '刬', '悮', '份', '淯', '碊', '剾', '磻', '娬', '剸', '悫', '仴', '淩', '碆', '剨', '碏', '婩', '剸', '悸', '价', '淩', '碎', '剟', '磻', '娽', '剠', '悿', '仹', '淿', '碎', '剉', '긾', '긱', '긹', '귕', '轝', '蜂', '떗', '鯗', '룀', '귥', '蝚', '궁', '輎', '蝗', '떕', '鯳', '뢽', '귈', '綘', '綗', '綐', '繃', '咿', '繳', '岲', '哥', '昵', '䠰', '步', '縊', '哣', '縼', '岳', '哔', '晈', '䠝', '\u2FE8', '\u2FE1', '\u2FE1', 'ڇ', '㑚', 'ᨔ', '㤏', 'ⱼ', 'ڸ', 'Ⰳ', '\u0E83', 'ۅ', '\uF7A5', '\uF7A4', '\uF7AF', '\uF46F', '懿', '憰', '懴', '吒', '眘', '扭', '䢆', '扆', '䃉', '䣃', '穊', '吚', '真', '扶', '䢒', '戔', '䃊', '䢂', '稅', '吖', '眀', '扭', '䢖', '払', '䃊', '䢆', '穗', '呗', '眓', '扰', '䢌', '扑', '䃕', '䢆', '穗', '吇', '睖', '扥', '䢐', '扆', '䃇', '䢁', '稅', '吖', '眘', '扱', '䢑', '扇', '䃃', '䢭', '믯', '믿', '믣', '骼', '鋾', 'ꀏ', '踀', '괈', '롽', '銀', '롐', '髅', '銬', 'ꁇ', '踂', '괂', '롦', '銝', '롻'};

				ChiaveStringheEstese = "KEY_PLACEHOLDER".ToCharArray();

				// Every slot value stored in DatiStringheEstese must be below 13, or the cache
				// lookup throws IndexOutOfRangeException.
				CacheStringheEstese = new string[13];

				DatiStringhe = new char[]{'젒', '젒', '젒', '⤦', '⤨', '⤧', '⫠', 'U', '⪄', '࠲', '_', '㊑', '\u1CCF', '㿝', '⪛', '^', '⪀', 'ࠖ', 'n', '㊣', '㾮', '㾩', '㾬', 'ਛ', '⥕', '㰴', 'ᛑ', '㱅', 'Ớ', 'ᚒ', '멟', '멄', '멜', '릙', '錬', '맻', '魯', '錰', 'ꇷ', '農', '검', '름', '鍮', '맱', '魨', '錪', 'ꇢ', '边', '겓', '맖', '錧', '맮', '魿', '錯', 'ꇤ', '边', '겗', '링', '錧', '맶', '䬏', '䭇', '䬋', '傈', '绚', '巪', '䢘', '执', '䢪', '橫', '扽', '傰', '绬', '巩', '䢠', '扫', '䢡', '樝', '扰', '傼', '绫', '巤', '䢁', '扂', '䣤', '橺', '承', '傴', '绵', '已', '䢁', '扷', '䢪', '橫', '扶', '傧', '绲', '已', '䢘', '执', '䢇', '橶', '房', '柽', '柼', '柸', '仌', '擉', '撔', '擏', '䷥', '朢', '䗱', '䷵', '罶', '儭', '爡', '杇', '䶳', '杷', '䖰', '䶺', '缳', '儤', '爲', '杝', '䶺', '杫', '䗽', '䷵', '罶', '儳', '爥', '杁', '䶧', '杧', '䖰', '䴧', '罦', '儱', '牠', '杜', '䶻', '杬', '䖰', '䷼', '罶', '儻', '爩', '条', '䶠', '杭', '䗜', '䷽', '罶', '儳', '爯', '杆', '䶵', '条', '䗹', '䶹', '罣', '儨', '爴', '杞', '䶻', '杯', '䖰', '䶹', '罚', '匣', '匢', '匤', '䣂', '嵚', '嵓', '嵒', '琣', '廾', '籪', '琴', '䛥', '梂', '䯳', '廎', '琉', '蜷', '蜺', '蜾', '깏', '蒐', 'ꘌ', '깞', '鲂', '닻', '釗', '蒈', '깓', '蒝', 'ꘜ', '깙', '鲬', '䉚', '䉒', '䉐', '矘', '哞', '䇒', '欵', '䇵', '捦', '欴', '姏', '\uEF63', '\uEEF1', '\uEF68', '왐', '\uECCD', '칖', '옞', '\uF4D7', '\uDA82', '轢', '\uECF1', '옌', '\uECC7', '츚', '옚', '\uF4D7', '\uDA82', '年', '\uECEA', '옑', '\uEC88', '칕', '옌', '\uF4CA', '\uDA8E', '咽', '\uECEB', '왞', '\uECC7', '칔', '옊', '\uF499', '\uDA8F', '曆', '\uECB8', '옗', '\uECDB', '칈', '옖', '\uF4CB', '\uDA8E', '歷', '\uECF1', '옌', '\uEC88', '칕', '옑', '\uF4D6', '\uDA98', '蓮', '\uECF7', '옎', '\uEC88', '칓', '옑', '\uF4D0', '\uDA8F', '輦', '\uECF7', '왞', '\uEC9A', '츔', '옑', '\uF499', '\uDA84', '驪', '\uECF1', '옍', '\uECDB', '칛', '옒', '\uF499', '\uDA87', '嶺', '\uECB8', '왐', '\uECCD', '칖', '옞', '\uF4D7', '\uDA82', '轢', '\uECF1', '옌', '\uECC7', '츚', '옚', '\uF4D7', '\uDA82', '年', '\uECEA', '옑', '\uEC88', '칕', '옌', '\uF4CA', '\uDA8E', '咽', '\uECEB', '왞', '\uECC7', '칔', '옊', '\uF499', '\uDA8F', '曆', '\uECB8', '옑', '\uECC6', '칕', '옜', '\uF4CA', '\uDA82', '輦', '\uECFD', '옘', '\uECC1', '칈', '왟', '\uF4D0', '\uDA98', '流', '\uECF1', '옐', '\uECC1', '칞', '옍', '\uF4D6', '\uDACB', '憐', '\uECEA', '옊', '\uEC88', '칕', '옑', '\uF4DC', '\uDA86', '閭', '\uECFD', '왞', '\uECC7', '칎', '옑', '\uF4D8', '\uDA9E', '鍊', '\uECB8', '옐', '\uECC1', '츚', '왓', '\uF4D6', '\uDA9F', '咽', '\uECFD', '옌', '\uECDA', '칕', '옜', '\uF499', '\uDA85', '礪', '\uECF6', '왞', '\uECC7', '칞', '옐', '\uF4D4', '\uDACB', '濾', '\uECF1', '왞', '\uECC1', '칎', '옞', '\uF4CD', '\uDA9F', '旅', '\uECF4', '옎', '\uECDB', '츚', '옚', '\uF4CD', '\uDA85', '憐', '\uECF5', '옟', '\uECC1', '칈', '옞', '\uF4D7', '\uDA82', '轢', '\uECF1', '옌', '\uECC7', '츚', '옐', '\uF4D7', '\uDA84', '蓮', '\uECB8', '옗', '\uECC6', '칓', '옛', '\uF4CB', '\uDA84', '流', '\uECF1', '옒', '\uECEF', '층', '츶', '츹', '\uEF4C', '\uE747', '햦', '㟃', '㝂', '㟎', 'Ⅴ', '㑑', 'ậ', '㑡', 'ᛶ', 'Ế', 'ⱷ', 'Ȫ', 'Ⅽ', '㑔', 'Ỿ', '㑭', 'ᛨ', 'Ặ', 'ⱬ', 'Ȭ', 'ℯ', '㑋', 'ẻ', '㐨', 'ᛳ', 'Ẫ', 'ⱺ', 'ɫ', 'ℿ', '㑋', 'Ỿ', '㑡', 'ᛮ', 'Ế', 'ⱽ', 'ɫ', 'Å', '㑊', 'Ậ', '㑩', 'ᛸ', 'ỿ', 'ⱸ', 'ȥ', 'ℿ', '㐘', 'ằ', '㑦', '\u16FF', 'Ẳ', 'ⱴ', 'Ȯ', 'ℤ', '㐘', 'ẻ', '㑼', 'ᛴ', 'Ẻ', 'ⱪ', 'Ȯ', 'ℸ', '㑈', 'Ỿ', '㐯', '\u16FF', 'ỿ', 'ⱷ', 'Ȥ', '℄', '䥃', '䥛', '䥍', '恕', '劔', '粬', '徤', '䫑', '怶', '䫼', '桵', '怱', '効', '粸', '徣', '䪘', '怭', '䫭', '桳', '怭', '勼', '粘', '徫', '䫌', '怿', '䫌', '桅', 'І', 'Ќ', 'Љ', 'ኦ', '\u07B8', 'ⵖ', 'ތ', '┑', 'ⴺ', 'ᾒ', '㇁', '\u12C1', 'ߕ', '蛪', '蛯', '蛺', '遗', '蕔', '꿄', '蕧', 'Ꞟ'};

				// Likewise, slot values in DatiStringhe must be below 17.
				CacheStringhe = new string[17];

				ChiaveStringhe = "KEY_PLACEHOLDER".ToCharArray();
			}

			internal static string LeggiStringa(CalcoloListe.TabellaStringhe a, int t, int u)
			{
				// XOR-ing the two arguments with a fixed constant gives the record's start, which
				// must leave at least three chars before the array's end.
				int posizione = t ^ 806370293 ^ u;
				char[] dati = DatiStringhe;
				// The slot comes from the record itself, the third char XOR the mask char, so
				// equal records share one cache entry.
				int indice = dati[posizione + 2] ^ dati[posizione];

				string testo = CacheStringhe[indice];
				// On a hit, the stored instance is returned without any decoding.
				if (testo != null)
				{
					return testo;
				}

				StringBuilder risultato = new StringBuilder();
				char maschera = dati[posizione];
				int intestazione = dati[posizione + 1] ^ maschera;
				posizione += 3;
				// Bit 5 is a flag and is dropped from the length: for header 71, 71 & 31 = 7 and
				// (71 & 65472) >> 1 = 32, so lunghezza is 39 and the flag is clear.
				int lunghezza = intestazione & 31 | (intestazione & 65472) >> 1;
				if ((intestazione & 32) != 0)
				{
					// When the flag is set, one more char extends the length: header 37 gives 5,
					// then 5 << 15 = 163840 is OR-ed with the unmasked next char, and posizione
					// moves past it.
					lunghezza = lunghezza << 15 | dati[posizione++] ^ maschera;
				}

				int lunghezzaChiave = ChiaveStringhe.Length;
				int i = 1;
				// As a do-while, the body runs once before the test, so a length of 0 still
				// appends one character.
				do
				{
					// The source index runs from posizione+lunghezza-1 down to posizione; with
					// lunghezza 3 and posizione 10 it reads 12, 11, 10. The key index uses the
					// advanced posizione, so an extra length char shifts the key phase.
					risultato.Append((char)(maschera ^ dati[posizione + lunghezza - i] ^ ChiaveStringhe[(i + posizione + 17) % lunghezzaChiave]));
					i++;
				}
				while (i <= lunghezza);

				testo = risultato.ToString();
				// Storing the result makes later calls with any offset that reaches this slot
				// return the same string.
				CacheStringhe[indice] = testo;
				return testo;
			}

			internal static string LeggiStringaEstesa(CalcoloListe.TabellaStringhe a, int t, int u, int @as)
			{
				// The offset comes from t and @as with a different constant; the steps that follow
				// mirror LeggiStringa on the extended array, key and cache.
				int posizione = t ^ 1700350505 ^ @as;
				char[] dati = DatiStringheEstese;
				int indice = dati[posizione + 2] ^ dati[posizione];

				string testo = CacheStringheEstese[indice];
				if (testo != null)
				{
					return testo;
				}

				StringBuilder risultato = new StringBuilder();
				char maschera = dati[posizione];
				int intestazione = dati[posizione + 1] ^ maschera;
				posizione += 3;
				// The same flag and length rules as in LeggiStringa apply to the extended records.
				int lunghezza = intestazione & 31 | (intestazione & 65472) >> 1;
				if ((intestazione & 32) != 0)
				{
					lunghezza = lunghezza << 15 | dati[posizione++] ^ maschera;
				}

				int lunghezzaChiave = ChiaveStringheEstese.Length;
				int i = 1;
				do
				{
					risultato.Append((char)(maschera ^ dati[posizione + lunghezza - i] ^ ChiaveStringheEstese[(i + posizione + 17) % lunghezzaChiave]));
					i++;
				}
				while (i <= lunghezza);

				testo = risultato.ToString();
				CacheStringheEstese[indice] = testo;
				return testo;
			}

			[SecuritySafeCritical]
			internal static void ScriviStato<T0>(T0 a, double t, char u, char @as)
				where T0 : BinaryWriter
			{
				// BinaryWriter.Write(double) emits the eight little-endian bytes of t's IEEE 754
				// value.
				a.Write(t);
			}
		}
	}
}
