/*
 * Holds chart settings made of a title, a weight and a ratio, and a static string lookup that
 * rebuilds text from a fixed char table and an eight-char key, caching each result by slot. The
 * static constructor fills the table, key and cache before any lookup can run, then registers a
 * resource resolver. The many small generic members each call one framework or application member,
 * but only when two of their integer arguments XOR to a fixed constant; otherwise they do nothing
 * or return a fixed fallback. The nested classes only group the control references of three
 * settings panels.
 */
namespace PortfolioCharts {
    using System;
    using System.Text;

    internal sealed partial class TextDecoder {
        /// <summary>
        /// Backing field for Ratio; unlike Title and Weight it is not kept in the resource store.
        /// </summary>
        private double ratio;
        /// <summary>
        /// Eight-char key set in the static constructor; LookupString XORs each output char with
        /// one entry, picked by position modulo the key length.
        /// </summary>
        private static readonly char[] Key;
        /// <summary>
        /// Packed records read by LookupString: a seed char, a header char, a slot char, an
        /// optional extra length char, then the chars of the text stored last-to-first.
        /// </summary>
        private static readonly char[] Table;
        /// <summary>
        /// One entry per slot (98 in all), filled lazily by LookupString so each record is rebuilt
        /// at most once; a slot outside 0..97 throws IndexOutOfRangeException.
        /// </summary>
        private static readonly string[] Cache;
        /// <summary>
        /// Title and Weight read and write the store instance, so their values live there rather
        /// than in this object.
        /// </summary>
        public string Title {
            get { return store.Title; }
            set { store.Title = value; }
        }
        public double Weight {
            get { return store.Weight; }
            set { store.Weight = value; }
        }
        public double Ratio {
            get { return ratio; }
            set { ratio = value; }
        }
        private IxroLio.Portfolio.Properties.Resources.ResourceStore store = new IxroLio.Portfolio.Properties.Resources.ResourceStore();
        /// <summary>
        /// Sets the defaults Title empty, Weight 1 and Ratio 5; the first two go through the store,
        /// which the field initializer has already created.
        /// </summary>
        public TextDecoder() {
            Title = string.Empty;
            Weight = 1d;
            Ratio = 5d;
        }
        /// <summary>
        /// The result comes wholly from PortfolioSettingsPanel3.FormatText, given a format text
        /// fetched through ReflectionHelper.GetString, then argument, then value, then two fixed
        /// numbers.
        /// </summary>
        public static string Decrypt(string value, string argument) {
            return PortfolioSettingsPanel3.FormatText<string, object, object>(ReflectionHelper.GetString(12, 5, typeof(IxroLio.Portfolio.Views.ctlViewHistoryMesh.MeshItem), 27349994), argument, value, 500, 423);
        }
        /// <summary>
        /// Formats Title, Weight and Ratio into one line; both numbers use the same number-format
        /// text and a format provider from GetInvariantCulture.
        /// </summary>
        public override string ToString() {
            return string.Format(BloombergSecurityImporter.DecodeString('F', 790973008, null, 7), Title, Weight.ToString(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetText(1, 1271192851, null, typeof(IxroLio.Portfolio.Import.GallalorImportPhysical)), PortfolioChartControl2.GetInvariantCulture('ǹ', 457)), Ratio.ToString(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetText(1, 1271192851, null, typeof(PortfolioSettingsPanel)), PortfolioChartControl2.GetInvariantCulture('˕', 741)));
        }
        /// <summary>
        /// Runs once before the first use of any static member. Key is filled out of index order,
        /// but every one of its eight slots is set before it is published. Table, Key and Cache are
        /// all assigned before RegisterResourceResolver, so anything that handler triggers can
        /// already call LookupString.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static TextDecoder() {
            Table = new char[]{'\uD91D', '\uD91C', '\uD91D', '콘', '\uEE5F', '\uEE45', '\uEE5E', '챠', '쥬', '했', '\uE623', '춂', '\uF831', '\uDB16', 'ￔ', '찴', '쥶', '했', '\uE62F', '축', '\uF830', '\uDB16', 'ￅ', '챿', '쥱', '햝', '\uE66A', '춎', '\uF821', '\uDB46', 'ￔ', '챦', '쥗', '\uE4F8', '\uE4F5', '\uE4FA', '욚', '쎑', '\uDF72', '\uEC8A', '윳', '\uF29A', '퇽', '\uF56B', '웑', '쏜', '\uDF32', '\uEC8C', '윞', '胊', '胀', '胉', '袻', 'ꌋ', '雬', '뗮', '酸', 'ꊫ', 'ꟴ', '묗', '袦', 'ꌖ', '∾', '∩', '∺', 'ԁ', '᧩', '⩇', 'ǣ', '㐛', 'ᜪ', '㏰', '\t', 'ՙ', 'ᦷ', '⨋', 'Ǧ', '㐅', 'ᜬ', '㏡', '!', 'Ԡ', 'ᧉ', '⩲', 'Ǘ', '㑴', '\u1719', '㎀', '㷞', '㷙', '㷛', 'Ⰱ', 'ῷ', '\u1AF4', '؛', '㖅', 'Ḕ', '⮛', '崯', '崤', '崩', '稛', '曢', '啉', '绳', '䭈', '栧', '䲾', '缢', '穈', '曏', '唉', '튟', '튜', '튘', '\uDAA9', '\uF114', '쒤', '昮', '昨', '昦', '嶻', '湞', '䗧', '灑', '匮', '瞅', '쟅', '쟇', '쟌', '셹', '\uE209', 'Ṩ', 'Ṽ', 'Ṣ', '⭥', '\u0FF2', '㱊', '㥆', '▪', 'ᘘ', '㶩', 'ࠍ', '⭔', 'ྷ', '㰞', '㥊', '□', 'ᘜ', '㶿', 'ࠥ', '⭤', '\u0FFA', '㱍', '㥻', '滬', '滫', '滧', '䴧', '碎', '寨', '缢', '䳕', '䧅', '唥', '\uF4DD', '\uF4D8', '\uF4D1', '휜', '\uE2E7', '쇁', '\uE54C', '훼', 'ﺟ', 'ﺒ', 'ﺒ', '\uDD08', '\uE8E6', '쮙', '\uEF14', '\uDCB2', '\uD9AA', '앚', '\uF6FA', '\uDD5F', '\uE8C7', '쮃', '\uEF0E', '\uDCBE', '樱', '樳', '樿', '歾', '壝', '蟒', '蟐', '蟝', '곆', '齷', '획', '횏', '횝', '퀢', '\uF344', '陸', '陭', '险', '聚', 'ꌿ', '蟳', '둄', '녰', '귴', '鹍', '떩', '耖', 'ꍺ', '蟵', '둕', '녲', '근', '鸂', '떉', '聓', 'ꍺ', '蟵', '둕', '녲', '쾤', '쾬', '쾶', '\uF464', '쟔', '\uEC75', '\uD9DC', '視', '\uDE31', '\uED8C', '\uE8A2', '\uE643', '\uE641', '\uE650', '\uE0ED', '쎂', '絣', '絡', '絷', '侂', '䪇', 'ኛ', 'ኙ', '\u128E', 'ਫ', '↝', '⯬', '⯪', '⯺', 'ိ', '⎔', 'ࠦ', '㶄', 'ừ', '㩚', '붆', '붋', '붑', '蘋', '뗿', '鹏', '꯬', '袬', '걑', '鿪', '骤', '虏', '뗼', '鹀', 'ꯣ', '袦', '첩', '첥', '첱', '쒕', '\uEF78', '\uDAD7', '戀', '\uDD7E', '\uEEC5', '\uEB8B', '\uF760', '쓓', '\uEF6F', '\uDACC', '黎', '䗪', '䗧', '䗳', '䶚', '昢', '厎', '烠', '呡', '染', '拢', '繮', '䶓', '昮', '厕', '烬', '呁', '겹', '겾', '겣', '讟', '革', '\uA4CD', '轘', '몒', '馿', '봈', '폨', '폫', '폳', '쭎', '\uE0ED', '핇', '空', '穤', '穦', '䆧', '爝', '妰', '氖', '佶', '毱', '塗', '嵾', '䇰', '爗', '妰', '氳', '佶', '毶', '塙', '嵑', '䆝', '牁', '妧', '氞', '佑', '毩', '塙', '嵏', '䆪', '爁', '妰', '氲', '伽', '笠', '⏆', '⏎', '⏛', '㉊', 'Ǧ', 'Ӡ', '᠖', '⮼', '7', '㖪', 'ᛟ', '\uF8F9', '\uF8F8', '\uF8E7', '\uE048', '䝤', '䝿', '䝻', '兆', '牣', '围', '敁', '恗', '粡', '伜', '撨', '儛', '牾', '回', '攈', '恌', '粬', '伃', '撠', '儌', '牨', '囯', '敆', '恌', '粍', '余', '擡', '儒', '爽', '因', 'ΐ', 'Ῐ', 'ῳ', '\u0E5F', '㷺', '㣽', '␅', 'ឯ', '㰆', 'ঠ', '⫿', 'ฌ', '㷰', '㣚', '楦', '楮', '楇', '䪦', '缊', '屡', '磸', '䭸', '丏', '䉡', '燖', '엥', '엨', '엇', '\uE633', '펉', '\uF0E2', '푳', '\uE7D0', '\uE2CE', '︳', '축', '\uE624', '펀', '\uF0D9', '퐺', '\uE784', '䍼', '䍹', '䍟', '悔', '唣', '癜', '劣', '愝', '䌀', '䌅', '䌤', '惨', '啟', '瘦', '募', '慡', '쫏', '쫅', '쫪', '\uDB47', '\uE8EC', '\uEDE4', '\uF12D', '슲', '\uE919', '\uDCA5', '￥', '\uDB57', '\uE8F3', '索', '細', '約', '䛿', '畅', '廮', '歙', '䠳', '沘', '弗', '娧', '䛣', '畅', '廲', '歚', '䠤', '沭', '弖', '娠', '䛡', '畇', '䳷', '䳫', '䳐', '䓋', '漫', '媎', '秷', '嵸', '滃', '毵', '睳', '䒛', '漰', '嫔', '禾', '嵣', '滈', '毙', '省', '䓂', '潴', '嫚', '禾', '嵭', '滉', '毅', '眠', '䒍', '漢', '媄', '秛', '夵', '夹', '夝', '竤', '佐', '氹', '䢧', '笍', '縛', '拼', '免', '竿', '佽', '氻', '䢺', 'ⷯ', 'ⷭ', 'ⷆ', 'Ⲵ', 'ἐ', 'ಱ', 'ಢ', 'ಛ', '⮘', '㝺', 'Ӎ', '⽠', '᫓', '㦫', 'ᴡ', '⺍', '⮛', '㝺', 'ӧ', '⼴', '᫉', '㦶', 'ᴧ', '\u2E9A', '⮄', '㝴', 'ө', 'ѷ', 'ѵ', 'ќ', '㝺', 'ˏ', '䖂', '䖁', '䖮', '炜', '吒', '枂', '讁', '讖', '讬', 'ꡀ', '鷤', '뺝', '騑', 'ꦿ', '겡', '끎', '菷', 'ꡅ', '鷈', '뺜', '騋', 'ꦽ', '겨', '끬', '菱', 'ꡉ', '鷣', '뺼', '騛', 'ꦹ', '겧', '끡', 'ሡ', 'ሤ', 'ሏ', '㇡', 'э', '✬', 'λ', '〥', 'ᩒ', 'ᩑ', '\u1A7D', '㾓', 'ᬍ', '⢺', '乻', '乶', '之', '签', '忨', '汖', '楿', '痿', '䘋', '涬', '堅', '筡', '快', '汇', '楄', '疚', '协', '友', '卾', '䋄', '煶', '瑧', '梒', '嬻', '炆', '䔛', '晕', '䋕', '煪', '瑯', '梎', '嬮', '炋', '䔶', '晒', '䋃', '煜', '瑧', '梂', '嬶', '炅', '䔢', '晒', '䋂', '煬', '瑸', '棅', '孰', '炖', '䔰', '晓', '䋟', '煺', '瑩', '梧', '孺', '炙', '䔡', '晏', '䋄', '煱', '瑭', '梛', '嬵', '炘', '䔔', '昆', '䋃', '煦', '瑡', '梌', '嬿', '炞', '䔥', '晔', '䋄', '煐', '琨', '梄', '嬳', '炆', '䔫', '晀', '䋄', '煱', '瑧', '梻', '褄', '褟', '褶', '긦', '닌', '腳', 'ꫀ', '齣', '밄', '颚', 'ꬾ', '긢', '늀', '腴', '\uAAD3', '齮', '뱍', '颈', 'ꬭ', '긪', '닇', '腴', '\uAAD5', '齮', '밟', '颏', 'ꬻ', '깣', '닏', '腟', '胒', '胚', '胡', '뗞', '酙', 'ꋿ', 'ꟑ', '뭖', '袣', 'ꌙ', '障', '\uF2A6', '\uF2A2', '\uF292', '\uE32D', '킙', '햀', '쥎', '糟', '糔', '糪', '寶', '䜔', '璣', '弎', '檵', '䧚', '浅', '廡', '寪', '䜔', '璉', '㨑', '㨞', '㨧', '⮗', 'ᠺ', 'ᴳ', 'ǁ', '㉥', 'ᧆ', 'Ɱ', '༫', '⮀', 'ᠸ', 'ᴦ', 'Ǻ', '㉱', '᧚', 'ⱷ', '욃', '욑', '운', 'ﴖ', '컻', '\uE543', '탼', '\uF3A3', '휉', '\uE4A1', '\uE1A1', 'ﵪ', '컦', '\uE54F', '탺', '\uF39E', '휯', '\uE4A3', '\uE1AB', '﵈', '컢', '쉳', '쉣', '쉋', '폵', '\uE058', '\uE551', '念', '쨇', '\uE1A4', '퐌', '\uF749', '폸', '\uE04D', '\uE555', '念', '쨵', '\uE1A3', '퐖', '\uF777', '❲', '❧', '❋', '㛾', '՛', '\\', 'Ტ', '⼎', 'һ', 'ㄐ', 'ቯ', '㛬', 'Ւ', 'Z', 'ᲀ', '⼓', 'ҥ', 'ㄖ', 'ቫ', '㛵', 'ջ', '@', 'Ჸ', '⼊', '됟', '됒', '됥', 'ꖔ', '阦', '錷', '迂', '뱫', '韶', 'ꉱ', '脀', 'ꖁ', '阀', '錭', '迕', '뱧', '\uDC52', '\uDC43', '\uDC69', '퐊', 'ﾣ', '쨖', '\uE94F', '췟', 'ﹱ', 'ﭽ', '\uE7A5', '퐢', 'ﾜ', '쨰', '\uE949', '췙', '﹍', 'ﭠ', '\uE798', '퐪', '鄤', '鄷', '鄘', '蜝', 'ꐿ', '肴', '댜', '똂', 'ꫲ', '饐', '닱', '蝊', 'ꐞ', '肫', '댁', '똑', 'ꫴ', '饢', '닭', '蝀', 'ꐢ', '肯', '襆', '襔', '襻', 'ꬼ', '깬', '늇', '脧', 'ꪪ', '鼸', '뱁', '飜', 'ꭇ', '깱', '늋', '脡', 'ꪗ', '鼞', '뱃', '飖', 'ꭥ', '깵', '堥', '堡', '堛', '缟', '掱', '偋', '箪', '䉨', '䉢', '䉗', '憰', '呓', '睺', '厷', '恐', '敝', '禣', '䨍', '憠', '吪', '컊', '컉', '캊', 'ﯵ', '\uDF1A', '\uECEB', '휃', '휈', '흂', '\uF537', '\uF037', '\uECCB', '\uDF6E', '\uF488', '셵', '\uE25A', '욇', '\uF53F', '\uF029', '\uECD3', '伙', '伟', '佛', '廗', '洹', '栻', '瓟', '䝭', '泐', '護', '譱', '謴', '븾', '骲', '\uA95E', '걝', '낲', '茬', '㢻', '㣽', '㣿', '⻕', 'ඡ', '⤪', '᪘', 'ᾌ', 'ͬ', 'ニ', '᭬', '⺐', '\u0DBE', '⤨', '᪂', 'ᾲ', '̕', 'ゔ', '᭭', '⻕', 'ර', '⤧', '᪙', 'ᾙ', 'ͭ', 'ボ', '᭫', '⻓', 'ෲ', '⤣', '᪙', 'ᾕ', 'ͩ', 'ハ', '᭭', '⺐', 'ච', '⤫', '᪅', 'ᾎ', '͚', '⚶', '⚰', '⛳', 'ա', 'ヘ', 'Ꮋ', '㜨', 'ҟ', 'ƙ', '䓓', '䒒', '䒕', '曺', '揧', '缙', '䲩', '朆', '劫', '營', '啞', '暿', '揸', '缛', '䲳', '朸', '勒', '熀', '啟', '曻', '揺', '缘', '䲤', '杖', '势', '燔', '啅', '曩', '揵', '缄', '䳦', '朄', '劷', '燈', '啞', '曚', 'ி', 'ர', '௸', '㺥', 'ᨧ', '⦝', 'ⲑ', 'は', 'Ϟ', '⡿', 'ᷧ', '㻶', 'ᨴ', '⦁', 'ⲗ', 'に', 'χ', '⡓', 'ᥖ', 'ᥕ', 'ᤞ', '㭎', '㹟', '⊶', '芭', '芳', '苤', '錼', 'ꂎ', 'ꖃ', '륽', '諑', 'ꅻ', '铉', '랔', '錫', 'ꂀ', 'ꖆ', '륹', '請', 'ꅡ', '铢', '럪', '錿', 'ꂎ', 'ꖞ', '륺', '諍', 'ꅋ', '铈', '랫', '錦', 'ꂕ', 'ꖟ', '륋', '誖', '놠', '贏', '贚', '赅', '鲕', '꼤', 'ꨩ', '뛆', '蕓', '꺄', '鬶', '렋', '鲟', '꼷', '\uAA3B', '뛞', '蕙', '껄', '魫', '렒', '鲄', '꼶', 'ꨊ', '뚅', '閲', '併', '佶', '伾', '碗', '摵', '埄', '\u05EB', '\u05FE', '֧', '⋘', '㸷', 'ඛ', '☚', 'Ꮞ', 'レ', 'ᑣ', '⟈', '⋨', '㸿', 'එ', '☼', 'Ꭴ', 'レ', 'ᑻ', '⟓', '⋘', '㸺', '\u0DBC', '♠', '͈', '❶', '❾', '✻', 'ቺ', '㛮', '՛', '\\', 'Მ', '⽍', 'ᑤ', '⇎', '砄', '砚', '硊', '湡', '䴂', '榒', '娼', '弪', '䏓', '灾', '寱', '湶', '䴌', '榗', '娸', '弰', '䏉', '灕', '宏', '湢', '䴂', '榏', '娻', '弶', '䏣', '灿', '寎', '湻', '䴙', '榎', '娊', '彭', '匜', '䄨', '䄽', '䅧', '坆', '琦', '傶', '按', '昦', '窢', '䤏', '拠', '坌', '琵', '傤', '挑', '昬', '竢', '䥒', '拹', '块', '琴', '傕', '捊', '盓', '㏊', '㏂', '㎚', '\u085C', '㮭', 'ည', '▨', 'ۑ', '≇', 'ᇧ', 'ᓏ', '鉧', '鉢', '鈶', 'ꦛ', '騴', '놶', '萇', 'ꝃ', '蕭', '蕼', '蔿', '끡', '银', 'Ꝁ', 'ꉘ', '뺽', '赘', 'ꚭ', '錈', '끫', '铻', 'ꝛ', 'ꉃ', '뺻', '贛', 'ꚻ', '錃', '끀', '✬', '✯', '❿', 'Ԍ', '\u0004', '᳞', '髁', '體', '骕', '룹', '뷾', 'ꄀ', '銀', '륊', '貤', '꿟', '譑', '룉', '뷶', 'ꄊ', '銦', '뤠', '貤', '꿇', '譊', '룹', '뷳', 'ꄧ', '鋺', '꧘', '砨', '砭', '硽', '娜', '弿', '䏨', '灓', '寘', '咼', '咹', '哪', '皝', '玖', '漢', '峡', '睑', 'ꋳ', 'ꈢ', 'ꊤ', '脫', '듉', '韡', '댬', '肅', '藑', '餻', 'ꪏ', '脐', '듘', '鞷', '댬', '胂', '薄', '餬', '\uAAC6', '腬', '뒟', '韴', '덥', '背', '藇', '餾', 'ꪋ', '腶', '뒋', '韨', '덩', '胛', '藕', '餲', 'ꪎ', '腶', '뒝', '韶', '덥', '胙', '薔', '餁', 'ꪵ', '脕', '듘', '鞷', '댬', '胞', '藀', '餶', 'ꪂ', '腶', '뒔', '韻', '덯', '胖', '藆', '餸', 'ꪒ', '脥', '뒑', '韲', '댬', '胘', '藚', '餾', 'ꪒ', '脤', '뒗', '韪', '덡', '胖', '薔', '餲', 'ꪊ', '脿', '뒐', '韭', '댬', '胍', '藛', '餥', 'ꪔ', '脓', '듘', '鞷', '댬', '胞', '藀', '餶', 'ꪢ', '脺', '뒙', '韹', '덥', '胍', '藛', '餣', 'ꪕ', '脿', '뒰', '韽', '덾', '胚', '藖', '餺', 'ꪉ', '脹', '뒔', '韘', '델', '胍', '藛', '餧', 'ꪋ', '脟', '⽖', '⽍', '⼎', 'ᩏ', '㻀', '൮', 'ࡽ', 'ᒝ', '✬', 'ಧ', '㥳', 'ᩍ', '㻆', '൮', 'ࡰ', 'ᒞ', '✶', 'ಐ', '㤱', 'ᩞ', '㻪', '൴', 'ࡾ', 'ᒆ', '✷', 'ಆ', '㤟', 'ᨑ', '⸍', 'ᶿ', '｠', 'ｹ', 'Ｙ', '쒴', '\uF71C', '\uDCB1', '\uE907', '쩦', '\uEEF0', '\uDD78', '\uD809', '쒰', '\uF70D', '\uDCA0', '\uE93F', '쩬', '\uEEFA', '\uDD5E', '\uD861', '쒪', '\uF71A', '\uDCB1', '\uE91F', '쩼', '\uEEDD', '\uDD02', '좃', '푡', '脇', '脄', '腝', '눞', '螨', '\uA4CA', 'ᮎ', 'ᮆ', 'ᯕ', '㲬', '⁍', 'ᏺ', '㡆', '\u0DCC', '⻉', '᫁', '⥧', 'ᚰ', 'ᚮ', '᛬', '㒅', 'ㆅ', '\u2D7B', 'Ể', '㕰', 'Ï', '⎸', '܌', '㓒', '\u318F', '\u2D7B', 'ủ', '㕰', 'È', '⎶', 'ܣ', '㒿', '㇙', '\u2D6C', 'Ị', '㕗', '×', '⎶', 'ܽ', '㒈', '㆙', '\u2D7B', 'Ủ', '㔻', 'ဘ', 'ꃎ', 'ꃀ', 'ꂓ', '녂', '苯', '蟬', '鬞', 'ꢒ', '荋', '뚡', '闂', '녝', '苠', '蟨', '鬙', 'ꢲ', '茯', '믒', '믚', '뮌', '頒', '궾', '軚', 'ꩀ', '駗', '鲻', '郆', 'ꍤ', '쿭', '쿥', '쾲', '\uE8CF', '\uF42E', '잙', '\uEC25', '\uD9AF', '着', '캥', 'ﴂ', '허', '헀', '햨', '\uE0C4', '쑐', '\uF7E5', '\uF2E2', '\uEE25', '\uDDF3', '\uE6DD', '퍫', '쩇', '쩂', '쨦', 'ｊ', '\uDBD1', '\uE867', '\uED6F', '\uF1B0'};
            char[] m = new char[8];
            m[4] = '㕩';
            m[6] = '⎥';
            m[1] = '❇';
            m[3] = 'ᇿ';
            m[0] = '㮤';
            m[2] = '≌';
            m[7] = 'ࠕ';
            m[5] = 'ᘋ';
            Cache = new string[98];
            Key = m;
            SimulationOptions.RegisterResourceResolver();
        }
        /// <summary>
        /// Matches the ResolveEventHandler shape for an assembly resolve event; the helper's result
        /// goes through an as cast, so anything that is not an Assembly comes back as null.
        /// </summary>
        internal static System.Reflection.Assembly ResolveAssembly(object sender, System.ResolveEventArgs args) {
            return ResolveEmbeddedAssembly(null, null, args, 200317, "53f5b96e-e3e7-4213-a583-cffff6375769", 16, 49) as System.Reflection.Assembly;
        }
        /// <summary>
        /// Rebuilds the text of one Table record. offset comes from index XOR a constant XOR salt,
        /// so callers must pass a pair that lands on a record start. The slot is found first, and a
        /// cached string is returned without touching the record again.
        /// </summary>
        internal static string LookupString(int index, int mask, int salt) {
            int offset = index ^ 1020528836 ^ salt;
            // The slot is the third record char XOR the seed char and indexes Cache.
            int slot = Table[offset + 2] ^ Table[offset];
            string cached = Cache[slot];
            if (cached != null) {
                return cached;
            }
            int position = offset;
            StringBuilder builder = new StringBuilder();
            char seed = Table[position];
            // The header is stored XOR the seed; the seed also unmasks every text char below.
            int header = Table[position + 1] ^ seed;
            position += 3;
            // Bits 0-4 give the low part of the length and bits 6-15 are shifted down by one,
            // while bit 5 is a flag. Example: header 71 (0x47) gives 71 & 31 = 7, and (71 & 65472)
            // >> 1 = 64 >> 1 = 32, so the length is 7 | 32 = 39.
            int length = header & 31 | (header & 65472) >> 1;
            // With bit 5 set the length is too long for one char: it moves up 15 bits and the next
            // table char, unmasked by the seed, fills the low bits, and position moves past it.
            if ((header & 32) != 0) {
                length = length << 15 | (Table[position++] ^ seed);
            }
            // When i is 1 the loop reads the last stored char, so the text is stored in reverse
            // order. The key index (i + position + 17) % 8 depends on where the record sits, so
            // the same text stored at two offsets is masked differently.
            for (int i = 1; i <= length; i++) {
                builder.Append((char)(seed ^ Table[position + length - i] ^ Key[(i + position + 17) % Key.Length]));
            }
            string result = builder.ToString();
            // Stores the result so later calls that reach this slot return at once.
            Cache[slot] = result;
            return result;
        }
        [System.Security.SecuritySafeCritical]
        internal static string FormatGuid<T0>(ref System.Guid m, T0 format, short by, int @do) where T0 : class {
            if ((@do ^ by) - 120 == 0) {
                return m.ToString(format as string);
            }
            return null;
        }
        [System.Security.SecuritySafeCritical]
        internal static string ReplaceOrSave<T0, T1, T2>(T2 m, T0 @as, T1 by, int @do, int @if) where T0 : class where T1 : class where T2 : class {
            int selector = (@if ^ @do) - 87;
            if (selector == 0) {
                return beeUI.Globals.SaveDialog(m as string, @as as string, by as string);
            }
            if (selector == 1) {
                return (m as string).Replace(@as as string, by as string);
            }
            return null;
        }
        [System.Security.SecuritySafeCritical]
        internal static int GetDataPointIndex<T0>(T0 m, int @as, char by) where T0 : Nevron.Chart.NSurfaceTriangle {
            if ((@as ^ by) - 54 == 0) {
                return m.DataPointIndex2;
            }
            return @as;
        }
        [System.Security.SecuritySafeCritical]
        internal static void ClearNodes<T0>(T0 m, char @as, int by) where T0 : Nevron.Chart.Windows.NNodeCollection {
            if ((@as ^ by) - 37 == 0) {
                m.Clear();
            }
        }
        [System.Security.SecuritySafeCritical]
        internal static System.Delegate RemoveHandler<T0, T1>(T1 m, T0 @as, int by, short @do) where T0 : System.Delegate where T1 : System.Delegate {
            if ((by ^ @do) - 48 == 0) {
                return System.Delegate.Remove(m, @as);
            }
            return null;
        }
        [System.Security.SecuritySafeCritical]
        internal static string GetStrategyName<T0>(T0 m, short @as, char by) where T0 : galdaLio.Strategies.StrategyContext {
            if ((by ^ @as) - 25 == 0) {
                return m.Name;
            }
            return null;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetTitleText<T0, T1>(T1 m, T0 @as, int by, int @do) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.Title {
            if ((@do ^ by) - 119 == 0) {
                m.Text = @as as string;
            }
        }
        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.DataVisualization.Charting.ChartArea3DStyle GetArea3DStyle<T0>(T0 m, char @as, char by) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea {
            if ((@as ^ by) - 104 == 0) {
                return m.Area3DStyle;
            }
            return null;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetTitleDocking<T0, T1>(T0 m, T1 @as, char by, int @do) where T0 : System.Windows.Forms.DataVisualization.Charting.Title where T1 : class {
            if ((by ^ @do) - 54 == 0) {
                m.DockedToChartArea = @as as string;
            }
        }
        /// <summary>
        /// The Rectangle comes by ref so it is not copied; a non-matching pair (XOR not 81) returns
        /// 1, which callers cannot tell apart from a real X of 1.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int GetRectangleX(ref System.Drawing.Rectangle m, int @as, int by) {
            if ((by ^ @as) - 81 == 0) {
                return m.X;
            }
            return 1;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetChartPalette<T0>(T0 m, System.Windows.Forms.DataVisualization.Charting.ChartColorPalette @as, char by, char @do) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart {
            if ((@do ^ by) - 49 == 0) {
                m.Palette = @as;
            }
        }
        /// <summary>
        /// A non-matching pair (XOR not 38) returns true, the same value an enabled result would
        /// give.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool GetWorkflowEnabled<T0>(T0 m, char @as, short by) where T0 : IxroLio.Workflow.WorkflowManager {
            if ((@as ^ by) - 38 == 0) {
                return m.WasEnabled;
            }
            return true;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetItemCategory<T0, T1>(T0 m, T1 @as, short by, short @do) where T0 : DevComponents.DotNetBar.BaseItem where T1 : class {
            int selector = (by ^ @do) - 45;
            if (selector == 0) {
                m.Category = @as as string;
            } else if (selector == 1) {
                m.Tooltip = @as as string;
            }
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetBackGradientStyle<T0>(T0 m, System.Windows.Forms.DataVisualization.Charting.GradientStyle @as, int by, short @do) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties {
            if ((by ^ @do) - 79 == 0) {
                m.BackGradientStyle = @as;
            }
        }
        [System.Security.SecuritySafeCritical]
        internal static object InvokeOnControl<T0, T1>(T1 m, T0 @as, short by, char @do) where T0 : System.Delegate where T1 : System.Windows.Forms.Control {
            if ((@do ^ by) - 14 == 0) {
                return m.Invoke(@as);
            }
            return null;
        }
        [System.Security.SecuritySafeCritical]
        internal static void DrawPanelInfo<T0, T1>(T1 m, T0 @as, int by, short @do) where T0 : IxroLio.UI.Controls.PortfolioHistoryInfoPanelDataEventArgs where T1 : class {
            if ((@do ^ by) - 15 == 0) {
                ((IxroLio.UI.Controls.CtlPortfolioHistoryDataInfoPanel)(object)m).DrawInfo(@as);
            }
        }
        /// <summary>
        /// A non-matching pair (XOR not 46) returns 11 rather than the slider's value.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int GetSliderValue<T0>(T0 m, short @as, short by) where T0 : DevComponents.DotNetBar.Controls.Slider {
            if ((@as ^ by) - 46 == 0) {
                return m.Value;
            }
            return 11;
        }
        /// <summary>
        /// A non-matching pair (XOR not 31) returns default(Color), which is Color.Empty.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color GetBackgroundTopColor<T0>(T0 m, int @as, char by) where T0 : galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings {
            if ((@as ^ by) - 31 == 0) {
                return m.BackgroundTopColor;
            }
            return default(System.Drawing.Color);
        }
        [System.Security.SecuritySafeCritical]
        internal static string GetAxisLabel<T0>(T0 m, int @as, int by) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties {
            if ((@as ^ by) - 16 == 0) {
                return m.AxisLabel;
            }
            return null;
        }
        /// <summary>
        /// A non-matching pair (XOR not 64) reports the element as hidden.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool GetVisible<T0>(T0 m, int @as, int by) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement {
            if ((by ^ @as) - 64 == 0) {
                return m.Visible;
            }
            return false;
        }
        [System.Security.SecuritySafeCritical]
        internal static double GetValueAtRisk<T0>(T0 m, int @as, char by) where T0 : galdaLio.Strategies.StrategyContext {
            int selector = (by ^ @as) - 44;
            if (selector == 0) {
                return m.DeltaPercent_AssetCurrency;
            }
            if (selector == 1) {
                return m.ValueAtRisk;
            }
            return 0.4393776109258763;
        }
        [System.Security.SecuritySafeCritical]
        internal static void ReadLoadSave<T0, T1>(T0 m, T1 @as, short by, short @do) where T0 : System.IO.BinaryReader where T1 : System.IO.MemoryStream {
            if ((@do ^ by) - 98 == 0) {
                calneVo.LoadSave.Read(m, @as);
            }
        }
        /// <summary>
        /// Groups the portfolio data, component container and input controls of one settings panel;
        /// it has no behaviour of its own.
        /// </summary>
        internal sealed class HedgeSettingsControls {
            internal galdaLio.Portfolio.PortfolioData PortfolioData;
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal beeUI.beeTableLayoutPanel TableLayout;
            internal System.Windows.Forms.Label TitleLabel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX EnabledCheckBox;
            internal DevComponents.Editors.IntegerInput CountInput;
            internal beeUI.beeDoubleInput ValueInput;
            internal System.Windows.Forms.Label UnitLabel;
            internal beeUI.beeDoubleInput LimitInput;
            internal System.Windows.Forms.Label LimitLabel;
            internal HedgeSettingsControls() {
            }
        }
        /// <summary>
        /// Groups the portfolio data, two labels, a combo box and a style manager of one settings
        /// panel; it holds references only.
        /// </summary>
        internal sealed class ComboSettingsControls {
            internal galdaLio.Portfolio.PortfolioData PortfolioData;
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.Label NameLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBox;
            internal DevComponents.DotNetBar.StyleManagerAmbient StyleManager;
            internal ComboSettingsControls() {
            }
        }
        /// <summary>
        /// Groups one layout panel, three labels and six color picker buttons of a color settings
        /// panel; it holds references only.
        /// </summary>
        internal sealed class ColorPickerControls {
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal System.Windows.Forms.Label LabelTitle;
            internal System.Windows.Forms.Label LabelSubtitle;
            internal System.Windows.Forms.Label LabelNote;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPickerBackground;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPickerBorder;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPickerText;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPickerGrid;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPickerAxis;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPickerLine;
            internal ColorPickerControls() {
            }
        }
    }
}
