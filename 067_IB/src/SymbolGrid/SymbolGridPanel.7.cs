/*
 * Supplies helpers that the rest of the panel calls with pairs of integer keys. The static
 * constructor fills three static fields: ႳႥ, a packed character table; ႳႠ, an eight-character key;
 * and ႳႷ, a 66-slot string cache. DecryptCachedString reads all three of them and rebuilds a
 * string from a record in the table. Each later rebuild of the same record comes from the cache.
 * The other helpers act only when their two key arguments, XORed together, hit one fixed value.
 * Otherwise they do nothing or return null. The runtime runs the static constructor before any of
 * these members is used, so the tables are always filled first.
 */
using zalneBex;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using System;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace SymbolGrid
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		/// <summary>
		/// Runs once per type, before first use, and fills the shared table, key and cache that
		/// DecryptCachedString reads.
		/// </summary>
		[SecuritySafeCritical]
		static SymbolGridPanel()
		{
			// Each record starts at an offset. It holds a mask character, a header XORed with that
			// mask, and a character that, XORed with the mask, gives the record's cache slot.
			// After that comes an optional length extension and then the payload characters.
			ႳႥ = new char[] { '⻳', '⻳', '⻳', '蒒', '蒘', '蒓', '铬', '裧', '낍', '\uA6FC', '聻', 'ꦥ', '趹', '鎧', '铽', '裠', '춆', '촃', '춄', '\uDDB0', '솬', '率', '\uEFBC', '쥩', '\uE0A4', '쒬', '\uDA9B', '\uDDE4', '솽', '捻', '\uEFCE', '줻', '\uE0B3', '쒧', '\uDA82', '\uDDFC', '쇲', '禮', '\uEFBC', '쥩', '\uE0A4', '쒬', '\uDA9B', '\uDDE4', '솽', '靈', '\uEFD3', '쥞', '\uE089', '쒕', '\uDACC', '\uDDF8', '쇩', '礪', '\uEFEE', '쥸', '\uE09E', '쒰', '\uDA89', '\uDDE0', '쇲', '濾', '\uEFE3', '쥄', '\uE0B2', '쒧', '\uDA9E', '\uDDFE', '쇩', '旅', '\uEFE7', '쥄', '\uE0A3', '쒫', '\uDACC', '\uDDC6', '쇒', '捻', '\uEFC7', '줻', '\uE0EB', '쓢', '\uDAB8', '\uDDC8', '쇘', '了', '\uEFC4', '쥈', '\uF7B3', '\uF7F2', '\uF7B0', '\uF315', '\uDA87', 'ﺒ', '\uE0AB', '\uE7CB', 'ﯜ', '쎶', '헒', '\uF371', '\uDA87', 'ﺒ', '\uE0B0', '\uE7CA', '﯁', '쎱', '헁', '\uF34D', '\uDA91', 'ﺄ', '\uE0F9', '\uE7F3', 'ﯧ', '쎑', '헲', '\uF30E', '\uDADE', 'ﻗ', '\uE08D', '\uE7FD', 'ﯭ', '쎏', '헱', '\uF37D', '༵', '༬', '༱', 'ἃ', '͝', '㬠', 'ⵀ', '\u0BDD', '∆', '\u0604', 'ᠹ', 'ὧ', '͌', '㬬', 'ⴒ', '\u0BE5', '∽', 'أ', '᠙', 'Ἐ', '̄', '㭥', 'ⵦ', '௫', '∷', 'ؽ', '\u181A', 'Ὣ', '㎈', '㎉', '㎍', '㝁', '饹', '饻', '饿', '麳', '駄', '蟹', '蟻', '蟾', 'ꌾ', '땎', '쌯', '쌭', '쌧', 'ﻍ', '\uDAC3', '鼪', '鼨', '鼣', '龃', '莙', '⧗', '⧕', '⧝', '᭵', '㷮', '様', '槚', '槓', '瀹', '渒', '\uE8EB', '\uE8E9', '\uE8E7', '\uF447', '찻', 'ў', 'ќ', 'ѓ', 'ၠ', '㦼', '\uF1FE', '\uF1FC', '\uF1F0', '\uF630', '\uF144', '횭', '횡', '횢', '웓', '\uDADA', '\uE2B1', '\uF4CB', '퉳', '﮵', '\uDFA0', '솗', '웡', '\uDAE9', '\uE29F', '\uF4E3', '\uD7AE', 'ힴ', 'ힾ', '\uF592', '팀', '䀹', '\uDE84', '삫', '쟊', '\uDBC6', '\uE3AC', '\uF5CC', '퍥', '㮝', '\uDE97', '샴', '쟘', '\uDB88', '\uE3BB', '\uF5CA', '퍁', '煮', '\uDE85', '삗', '잃', '\uDBD4', '\uE3AA', '\uF5C8', '퍷', '\uEEBB', '\uEEA8', '\uEEAA', '쏜', '\uE7C5', '殮', 'ﻟ', '\uE2C1', '\uDA9C', '쳘', '\uEA48', '쎽', '\uE793', '領', 'ﻕ', '\uE2CE', '\uDAAA', '쳿', '\uEA79', '쎨', '\uE7B1', '輦', 'Ғ', 'Ҕ', 'Ҁ', '/', '⦕', '\u0DF6', 'ᎌ', 'ᓪ', 'ࣙ', 'ꎓ', 'ꎑ', 'ꎀ', '듑', '뎾', '⺰', '⺱', '⺤', 'ೱ', '㒟', '㒜', '㒊', 'ᦌ', '㶎', '⎳', '罢', '罩', '罴', '栳', '潜', '獄', '䭼', '崊', '箖', '剖', '癔', '桭', '漹', '獂', '蠂', '褌', '蠕', '腽', '齁', '顃', '葕', '밧', 'ꩋ', '貿', 'ꔑ', '脊', '鼽', '顎', '葟', '밷', 'ꩁ', '貿', 'ꕬ', '腾', '齀', '顝', '葘', '밺', 'ꩆ', '賍', 'ꔄ', '脐', '齈', '顶', '葫', '받', 'ꩵ', '賧', 'ꔠ', '腦', '齄', '顃', '葕', '밧', 'ꩋ', '貿', 'ꔑ', '脉', '鼦', '頯', '葍', '밼', 'ꩌ', '貿', 'ꔡ', '脯', '齈', '頣', '葀', '밷', '\uAA4E', '貿', 'ꔜ', '脔', '鼩', '顂', '葐', '밠', '꩕', '貿', 'ꔉ', '脊', '鼽', '顁', '萹', '밦', 'ꩊ', '賑', 'ꕥ', '腯', '齞', '頺', '萫', '뱚', '꩗', '賞', 'ꔍ', '脅', '鼺', '顎', '葏', '뱒', 'ꩱ', '購', 'ꔤ', '脴', '鼜', '顡', '葶', '밑', '\uAA5A', '賳', 'ꔪ', '脤', '鼅', '顶', '葪', '뱚', 'ꨥ', '賺', 'ꔭ', '脥', '鼉', '顬', '葆', '밁', 'ꩩ', '賰', 'ꔧ', '脫', '鼑', '顼', '萹', '밡', '꩑', '賌', 'ꔌ', '脞', '鼭', '頯', '葍', '밽', 'ꩋ', '貿', 'ꔃ', '脏', '齈', '顊', '葕', '배', 'ꩄ', '賋', 'ꕥ', '脃', '鼼', '顎', '葜', '밠', 'ꩆ', '幠', '幫', '幸', '丈', '刏', '橱', '簃', '媍', '獒', '坻', '䥾', '丞', '刚', '橼', '洦', '涡', '洿', '摙', '稀', '絧', '慨', '夘', '企', '槯', '䀭', '搷', '稍', '絭', '慸', '夒', '企', '槾', '䀬', '搫', '稘', '絮', '慩', '夗', '佥', '榛', '䀄', '搖', '稭', '絏', '慍', '夣', '佾', '槏', '䀒', '搃', '稠', '紋', '慳', '夛', '佴', '槷', '䀮', '搡', '穬', '絯', '慹', '夗', '企', '槞', '䀉', '搁', '稭', '絈', '慢', '夥', '位', '槔', '䀃', '搏', '稵', '絘', '愝', '夓', '佭', '槹', '䀠', '搶', '穬', '絹', '慸', '夂', '佭', '槺', '﷉', 'ﴏ', '\uFDD3', '킵', '\uF4A4', '\uEA84', '\uEDAC', '\uF1A6', '짗', '\uDFA1', '魯', '킮', '\uF4BE', '\uEA8E', '\uEDE3', '\uF1F2', '즕', '\uDFE9', '藍', '탡', '\uF4E3', '\uEA84', '\uEDEC', '\uF1B7', '짔', '\uDFA7', '鸞', '탫', '\uF4F9', '\uEAC2', '\uEDA0', '\uF1F2', '즅', '\uDFEE', '櫓', '탺', '\uF4EC', '\uEAC7', '\uEDB4', '\uF1A7', '짦', '\uDFBA', '蠟', '탯', '\uF4E1', '\uEA83', '\uED80', '\uF19C', '째', '\uDFEE', '落', '탂', '\uF4D8', '\uEAED', '\uEDE4', '\uF186', '짶', '\uDF80', '若', '택', '\uF4C4', '\uEA83', '\uEDA1', '\uF1A6', '짘', '\uDFAA', '襤', '탻', '\uF4D2', '\uEAD7', '\uEDB7', '\uF1B3', '징', '\uDFEE', '螺', '태', '\uF4C8', '\uEAEB', '\uED93', '\uF1F2', '짜', '\uDFA6', '路', '탯', '\uF4EE', '\uEAFC', '\uEDB7', '\uF1BE', '짖', '\uDFAC', '魯', '탷', '\uF4FE', '\uEA83', '\uED89', '\uF19D', '짫', '\uDF88', '若', '탋', '\uF4D9', '\uEAE6', '\uED88', '\uF197', '짽', 'ᨂ', '᨞', 'ᨙ', '\u137D', '\u0D0D', '੧', 'ᙺ', '⸓', '㡦', 'Ề', '㜶', 'ጪ', 'ഇ', '੭', 'ᙴ', '⸋', '㡶', 'ế', '㜈', 'ጉ', 'ഺ', '\u0A49', 'ᘹ', '⹘', '㠥', 'ị', '㜆', 'ጃ', 'ത', '\u0A4A', 'ᙊ', '\uE988', '\uE98F', '\uE994', '\uED6C', '쒽', '\uE0A5', 'ﺒ', '什', '\uE5F6', '\uDDB8', '\uE5BE', '\uE53D', '\uE5A3', '\uECC1', '\uF2B1', '\uF5C7', '\uE9C4', '톪', '쟉', '\uE176', '좍', '\uEC89', '\uF2B5', '\uF5DF', '\uE9E5', '퇮', '잇', '\uE103', '좜', '\uEC8E', '\uF2B5', '\uF5D7', '\uE9D5', '톻', '쟦', '\uE157', '좊', '\uEC9B', '\uF2B8', '\uF593', '\uE9E0', '톜', '쟼', '\uE16B', '좮', '\uECDA', '\uF2B1', '\uF5DB', '\uE9C6', '톯', '쟚', '\uE17C', '좊', '\uEC96', '\uF2BB', '\uF5D1', '\uE9C8', '톷', '쟊', '\uE103', '좴', '\uECB5', '\uF286', '\uF5F5', '\uE985', '퇧', '있', '\uE10B', '좭', '\uECB4', '\uF281', '\uF5FC', '\uE9E6', '퇮', '쟭', '\uE160', '좼', '\uECB6', '\uF291', '\uF5E0', '嶂', '巅', '嶜', '奻', '炤', '咣', '䪚', '䷧', '凍', '榁', '翩', '奶', '炤', '咲', '䪍', '䷋', '凭', '榑', '翤', '奭', '炱', '咨', '䪇', '䷌', '凪', '榀', '翠', '奴', '炪', '咴', '䪪', '䷪', '凯', '榛', '翱', '奼', '炤', '咴', '䪍', '䷻', '凷', '榻', 'ࣩ', '࣪', 'ࣶ', 'ǹ', 'ΐ', '\u18AB', '\uE2D0', '\uE2D7', '\uE2F0', '\uE630', '쾦', '\uEBEF', '\uF5C6', '\uF2A0', '\uEEFB', '훛', '\uEF22', '\uEF25', '\uEF03', '\uDB2F', '촔', '\uEBC4', '쉆', '\uE61B', '\uF878', 'ｔ', 'ߺ', '߽', 'ߘ', '\u17DE', 'ற', '㏇', '▸', '̳', '⪕', 'ພ', '븆', '블', '븥', '鱤', '뫼', '錯', '뜣', '꤄', '깈', '눽', '記', '鱨', '뫼', '錳', '뜣', 'ꤡ', '긫', '뉩', '訟', '鱯', '뫒', '\uF6F1', '\uF6FE', '\uF6D5', '彩', '싮', '풟', '\uF21F', '\uDBC5', 'ￜ', '\uE1F6', '\uE691', '徭', '싂', '퓖', '\uF242', '\uDBD8', 'ￜ', '\uE1D6', '⢿', '⢶', '⢚', 'օ', '⇊', '㾮', '㢒', '⒉', 'ᳯ', 'ૅ', 'Ⱂ', 'փ', '㇝', '㇑', 'ㇻ', '㣽', '⛒', '↤', '㶲', 'ׄ', 'Ꮇ', '㔢', 'ᳯ', '㣊', '⛒', '↢', '㶖', '圳', '圾', '圔', '幞', '䀤', '䜌', '孓', '捫', '甔', '叓', '穅', '希', '䁹', '䝃', '嬘', '挸', '톒', '톑', '톺', '쇜', '\uDDDD', '\uE5A5', '\uF4EB', '\uF4F9', '\uF4C2', '훌', '\uF04C', '\uD9C9', '﷈', '\uE3EF', '\uE487', '\uF898', '샸', '횔', '\uF033', '\uD98C', 'ﶏ', '\uE3A1', '\uE4C6', '\uF8D0', '삻', '훌', '\uF056', '꽞', '꽌', '꽴', '\uA63A', '렎', '뼧', 'ꌭ', '魉', '贰', 'ꮑ', '船', '\uA63A', '렔', '뽳', 'ꍥ', '鬎', '赹', 'ꯣ', '船', '\uA63A', '렔', '좦', '좴', '좍', '쓀', 'ﳦ', '\uEADA', '찛', '\uE5DB', '솇', '\uDFAB', '\uD8C5', '쓜', 'ﲾ', '\uEAC2', '챃', '\uE5A4', '쇂', '\uDFEC', '\uD88B', '쒝', 'ﳶ', '愖', '愄', '愺', '时', '䱡', '栩', '癜', '無', '浨', '唅', '䍸', '旹', '䰁', '栵', '瘊', '煚', '洭', '商', '䌱', '斫', '䱱', '녫', '녺', '녆', 'ꅅ', '봍', '蔫', '錗', '뗖', '鰖', '롁', 'ꙮ', 'ꄏ', '봄', '蕺', '錈', '떟', '鱙', '롞', 'Ꙩ', 'ꄪ', '饸', '饫', '饖', '괫', '묂', '鷕', '둄', '逜', '踨', '褌', '锗', '굡', '묛', '鶌', '둊', '遍', '蹻', '褹', '锗', '굻', '묞', '鶩', '\uE6C5', '\uE69B', '\uE6EA', '\uEAAA', '틜', '쒦', '\uE23D', '쮢', '\uEFEE', '\uF1DB', '\uF6E8', '\uEAAC', '틐', '쒦', '\uE22A', '쯭', '\uEFA1', '\uF1DD', '\uF6A7', '\uEAB8', '튕', '쒶', '\uE23B', '쯧', '\uEFEB', '\uF1CD', '\uF6A7', '\uEAFE', '틛', '쒭', '\uE231', '쯶', '\uEFE0', '\uF1CC', '\uF6A1', '\uEAB8', '틜', '쒶', '\uE237', '쯬', '\uEFA1', '\uF1DC', '\uF6BD', '\uEAAA', '틔', '쒶', '\uE22B', '쮢', '\uEFF3', '\uF1CA', '\uF6AC', '\uEAAC', '틚', '쓢', '\uE23C', '쯬', '\uEFE8', '\uF1C9', '\uF6E8', '\uEAAA', '틚', '쒬', '\uE236', '쯣', '\uEFC2', '⯺', '⯶', '⯊', 'ῦ', '\u0991', '⼒', 'ۓ', '⊞', '㳣', '㮞', '⟁', 'ῡ', '\u098E', '⼆', '۩', 'Ꝣ', 'Ꝥ', 'ꝓ', 'ꭳ', '鍮', '蕨', 'ꎃ', '訯', '긫', 'ꁽ', 'ꁻ', 'ꁏ', '뀃', '갔', '鑸', '舕', 'ꒈ', '贚', '棨', '棭', '棛', '碜', '撒', '峼', '䫏', '汄', '떺', '떻', '떎', '녣', '⋿', '⊬', '⋊', '⮒', '㗨', '㋃', '⺟', 'ᚧ', 'Ø', '☟', 'ྈ', '⯀', '㖵', '㋟', '⻄', '᛫', '\u009D', '☖', '\u0FDB', '⯞', '㗻', '㊜', '⺋', '᛬', '\u008B', '☋', '\u0FDC', '⮛', '㗦', '㊛', '⻄', '\u16FD', '\u009D', '☆', '࿙', '⯉', '㗁', '㊗', '⺁', '᛭', 'Ø', '♏', '\u0F98', '⯞', '㗷', '㊛', '⺖', '᛬', '\u008B', '☀', '\u0FCD', '⯨', '㗻', '㊧', '❜', '❘', '❪', 'ず', '㜽', '⬲', 'ፂ', '禍', '梅', '贈', '\uF372', '\uED5D', '\uEA3B', '\uF628', '칍', '\uD839', 'ﺡ', '흢', '\uF379', '\uED5C', '\uEA7F', '\uF63A', '칌', '\uD83A', 'ﺦ', '흡', '\uF366', '\uED57', '\uEA7F', '\uF634', '츒', '\uD82E', 'Ա', 'ԯ', 'ԉ', '⠲', '఼', 'ቻ', 'ᕈ', 'ॉ', 'ㄠ', '❄', 'ǘ', '⠘', 'చ', 'ሸ', 'ᔜ', '्', 'ㄯ', '❟', 'Ǖ', '⠚', 'ఇ', 'ሾ', 'ᕘ', 'ॄ', 'ㄴ', '✖', 'ǋ', '⠘', 'జ', 'ሿ', 'ᕝ', 'ॏ', 'ㄓ', '䖄', '䗈', '䖽', '䲥', '劚', '嗨', '䧻', '熄', '柶', '䄹', '梬', '䲴', '勎', '嗺', '䧺', '熝', '柱', '䅰', '梳', '䲸', '劋', '喩', '䧱', '熝', '柢', '䅱', '梠', '䳠', '劝', '嗧', '䧰', '熝', '柷', '䅩', '梬', '䳠', '劉', '嗧', '䧶', '熀', '柢', '䅵', '梶', '䲣', '劂', '嗨', '䧜', '饓', '饕', '饩', '둩', '逦', '蹂', '褣', '镸', '굘', 'ꈎ', 'ꋏ', 'ꈵ', '깨', '陎', '聲', 'ꚳ', '轳', 'ꬾ', '딇', '뉢', '깧', '阊', '聧', '\uA6FC', '輊', '꭪', '땉', '눣', '깦', '阒', '聠', '꛲', '輽', '\uAB2F', '딀', '눣', '깡', '阝', '聨', 'ꛡ', '輽', 'ꬤ', '딋', '뉠', '긵', '阓', '聦', 'ꛡ', '輯', '꭪', '딖', '뉦', '깼', '阘', '聠', '\uA6FD', '輮', 'ꬫ', '딩', '눣', '깰', '阝', '聠', 'ꛡ', '輙', '꭪', '딃', '뉭', '깼', '阚', '聨', '꛶', '輛', '꭪', '땉', '눣', '깡', '阝', '聨', 'ꛡ', '輽', 'ꬤ', '딋', '뉀', '깹', '阑', '聫', '\uA6FE', '輰', '\uAB19', '딉', '뉬', '깧', '阸', '聧', '\uA6FA', '輨', 'ꬢ', '딧', '뉰', '깻', '阑', '聠', 'ꛧ', '輹', 'ꬅ', '딐', '뉦', '깒', '㖾', '㔷', '㖂', 'ᢄ', '㳊', '⊯', '▓', '㦟', 'ƺ', '៚', 'ㅂ', 'ᢋ', '㲎', '⊺', '◜', '㧦', 'Ǯ', 'ប', '\u3103', 'ᢊ', '㲎', '⊷', '◒', '㧗', 'ƺ', 'ៗ', 'ㅌ', 'ᢚ', '㳚', '⊳', '◝', '㧌', 'Ʀ', '៚', 'ㅗ', 'ᢘ', '㲗', '⋴', '◜', '㧫', 'Ǯ', 'ប', '\u3103', 'ᢍ', '㲙', '⊵', '◁', '㧑', 'Ơ', '៖', 'ㅠ', 'ᢕ', '㲕', '⊶', '◞', '㧜', 'Ɲ', '។', 'ㅌ', 'ᢋ', '㲼', '⊺', '◚', '㧄', 'Ʀ', '\u17FA', 'ㅐ', 'ᢗ', '㲕', '⊽', '◇', '㧕', 'Ɓ', '៍', 'ㅆ', 'ᢾ', '罷', '罥', '罊', '潁', '猑', '䬷', '崋', '篊', '剽', '發', '桏', '漼', '獌', '䬭', '嵐', '箯', '剤', '癶', '桑', '漿', '猨', '鹯', '鹭', '鹑', '곅', '詂', '\uDD6F', '\uDD69', '\uDD50', '\uE97A', '％', '\uD987', '\uF044', '푄', '쩓', '䆨', '䆣', '䇨', '䕆', '沊', '䢅', '嚰', '凌', '䷃', '疠', '揪', '䔕', '沀', '䢢', '⃯', '⃦', '₮', 'ニ', 'ⲉ', 'ᒮ', 'ʓ', '\u245A', 'ඈ', '⧖', '㞵', '゙' };
			// Payload characters are also XORed with this key. DecryptCachedString takes the index
			// modulo the key length, 8 here, so any length works.
			char[] key = new char[] { 'K', 'E', 'Y', '_', 'H', 'E', 'R', 'E' };
			// Slot numbers read from the table must fall in 0..65, or the cache lookup throws
			// IndexOutOfRangeException.
			ႳႷ = new string[66];
			ႳႠ = key;
			// Called only after all three fields are set.
			ResourceBootstrap.RegisterResourceResolver();
		}

		/// <summary>
		/// The char and short keys are widened to int before the XOR. For example, 'd' (100) with 0
		/// deletes the entry, and any pair whose XOR is not 100 leaves it untouched.
		/// </summary>
		[SecuritySafeCritical]
		internal static void DeleteEntry<T0>(T0 entry, char key1, short key2) where T0 : FileSystemInfo
		{
			if ((key1 ^ key2) - 100 == 0)
			{
				entry.Delete();
			}
		}

		/// <summary>
		/// Only key1 and key2 affect the result.
		/// </summary>
		internal static string DecryptCachedString(long value, Type type, int key1, int key2)
		{
			// The record offset is key2 XOR the constant XOR key1. If the offset points outside
			// the table, the indexing below throws.
			int offset = key2 ^ 1489256881 ^ key1;
			char[] data = (char[])ႳႥ;
			// The slot is the mask XORed with the third record character. Repeated calls for the
			// same record therefore share one cache entry.
			int slot = data[offset + 2] ^ data[offset];
			string cached = ((string[])ႳႷ)[slot];
			// A filled slot returns without decoding. The first caller decodes the string and
			// stores it for later calls.
			if (cached != null)
			{
				return cached;
			}
			char[] key = (char[])ႳႠ;
			int position = offset;
			StringBuilder builder = new StringBuilder();
			char mask = data[position];
			// The header, unmasked, carries the length and a flag in bit 5.
			int header = data[position + 1] ^ mask;
			// Skips the mask, header and slot characters, so position now points at either the
			// extension or the payload.
			position += 3;
			// Bits 0 to 4 are kept, bit 5 is dropped, and bits 6 and up shift down by one. For
			// example, header 0x45 (69) gives 5 | (64 >> 1) = 37, and bit 5 is clear, so the
			// length is 37.
			int length = header & 31 | (header & 65472) >> 1;
			if ((header & 32) != 0)
			{
				// When bit 5 is set, one more masked character extends the length. For example,
				// header 0x25 gives base length 5, which becomes (5 << 15) | the next unmasked
				// character.
				length = length << 15 | data[position++] ^ mask;
			}
			int keyLength = key.Length;
			// Reads the payload backwards. Iteration i = 1 takes the last payload character
			// (position + length - 1), and i = length takes the first. A length of 0 yields an
			// empty string, and that empty string is still cached.
			for (int i = 1; i <= length; i++)
			{
				// Each output character is the mask XOR the payload character XOR a key character.
				// The key index is (i + position + 17) modulo 8, so it depends on the record's
				// place in the table as well as on i.
				builder.Append((char)(mask ^ data[position + length - i] ^ key[(i + position + 17) % keyLength]));
			}
			string result = builder.ToString();
			((string[])ႳႷ)[slot] = result;
			return result;
		}

		/// <summary>
		/// Calls UnderlyingGrid.ReadDefaultValues only when key1 XOR key2 equals 95. tableName is
		/// cast to string on the way, which throws InvalidCastException for any non-null value that
		/// is not a string. Null passes through unchanged.
		/// </summary>
		[SecuritySafeCritical]
		internal static void ApplyDefaultValues<T0, T1>(T0 connection, bool option, T1 tableName, int key1, short key2) where T0 : MySqlConnection where T1 : class
		{
			if ((key1 ^ key2) - 95 == 0)
			{
				UnderlyingGrid.ReadDefaultValues(connection, option, (string)(object)tableName);
			}
		}

		/// <summary>
		/// Maps the XOR of the keys to a logger. For example, key1 = 80 and key2 = 6 give 86, which
		/// returns Logger.DFIB. A result of 87 returns Logger.Main, and every other value returns
		/// null, so callers must handle null.
		/// </summary>
		[SecuritySafeCritical]
		internal static Logger GetLogger(short key1, int key2)
		{
			switch ((key1 ^ key2) - 86)
			{
				case 0:
					return Logger.DFIB;
				case 1:
					return Logger.Main;
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns command.Parameters only when key1 XOR key2 equals 75, and null otherwise. For
		/// example, 75 with '\0' qualifies.
		/// </summary>
		[SecuritySafeCritical]
		internal static MySqlParameterCollection GetParameters<T0>(T0 command, short key1, char key2) where T0 : MySqlCommand
		{
			if ((key1 ^ key2) - 75 == 0)
			{
				return command.Parameters;
			}
			return null;
		}
	}
}
