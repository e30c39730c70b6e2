namespace jallaLix.Resources.Editors {
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Security;
    using System.Text;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.SuperGrid;
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class ctlEditorExpert {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;
        private static readonly char[] stringKey;
        private static readonly char[] encryptedStrings;
        private static readonly string[] stringCache;

        internal ctlEditorExpert() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("jallaLix.Resources.Editors.ctlEditorExpert", typeof(ctlEditorExpert).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string GetSearchPathText() {
            return ResourceManager.GetString(DecodeString(0x9, 0x4, 1311664916), resourceCulture);
        }

        internal static string GetDescriptionText() {
            return ResourceManager.GetString(DecodeString(0x1d, 0x6, 1311664950), resourceCulture);
        }

        internal static string GetFooterText() {
            return ResourceManager.GetString(global::IndicatorSerialization.LookupException.LookupString(1351681078, 2, null), resourceCulture);
        }

        internal static string GetIndicatorLabel() {
            return ResourceManager.GetString(ctlEditorIndicator.ResolveCachedString(2, 6, 1659750397), resourceCulture);
        }

        internal static string GetHeaderText() {
            return ResourceManager.GetString(DecodeString(0x5, 0x5, 1311664900), resourceCulture);
        }

        internal static string GetTooltipText() {
            return ResourceManager.GetString(DecodeString(0x11, 0x1, 1311664901), resourceCulture);
        }

        internal static string GetPromptText() {
            return ResourceManager.GetString(global::IndicatorSerialization.LookupException.LookupString(1351681076, 5, null), resourceCulture);
        }

        internal static string GetErrorText() {
            return ResourceManager.GetString(ctlEditorIndicator.ResolveCachedString(4, 1, 1659750391), resourceCulture);
        }

        internal static string GetWarningText() {
            return ResourceManager.GetString(ctlIndicatorOutput.DecodeString(7, null, 630846833, null), resourceCulture);
        }

        internal static string GetNoticeText() {
            return ResourceManager.GetString(DecodeString(0xe, 0x1, 1311664911), resourceCulture);
        }

        [SecuritySafeCritical]
        static ctlEditorExpert() {
            encryptedStrings = new char[] {
                '㨹', '㨻', '㨹', '\u20C7', '㴞', '\uF2B0', '\uF2B2', '\uF2B1', '쒌', '\uEFD8', '횽', '횿', '횿', '첢', '\uED68', '寂', '寀', '寁', '峡', '䱒', '픮', '픯', '픪', '９', 'ﳓ', 'ﳒ', 'ﳖ', 'ﯦ', 'ﾹ', 'ﾻ', '\uFFBF', '\uE2CE', '햃', '庍', '序', '床', '敜', '䑳', 'ᙽ', 'ᙼ', 'ᙵ', '⁁', '\uEA33', '\uEA31', '\uEA3A', '\uF034', '퇢', '導', '尌', '射', '嬺', '䮞', '闖', '闗', '闝', '뿼', '劁', '劃', '劍', '䡯', '喹', '\uF7A4', '\uF7A6', '\uF7A9', '솟', '\uEAD3', '\uD8DB', '\uD8D9', '\uD8D5', '싙', '\uE314', '\uF5E6', '\uF5E3', '\uF5E9', 'ｽ', '\uDEC1', 'ﾋ', '\uE230', '\uF2E8', '위',
                '윞', '윔', '탱', '쁀', '\uE1FD', '쪩', 'ﷻ', '췝', '\uEC27', '쵺', '탳', '쁉', '\uE1F5', '쪭', 'ﷱ', '췦', '\uEC46', '촶', '탵', '쁎', '\uE1E8', '쪵', 'ﷻ', '췅', '\uEC09', '촪', '탬', '쁢', '\uF058', '\uF053', '\uF049', '횒', 'ﶢ', '쫢', '彩', '\uDB57', '逸', '\uE7A1', '\uF717', '횬', '\uFDEE', '쪕', '▉', '▞', '▛', '㉡', '⋏', '͵', '⠸', '\u1F5A', '⼆', 'ງ', '⾲', '㉷', '⋄', 'Ͱ', '⠾', 'ὐ', '⼆', 'ຒ', '⾣', '㉰', '⋎', ';', '⠻', '\u1F7E', '⽉', 'ຨ', '猡', '猤', '猲', '擂', '瑬', '嗖', '纝', '䧲', 'ᵲ', 'ᵼ', 'ᵦ', 'ᜋ', 'ઇ', 'ᨤ', '㮆', 'ჯ', '➜', '\u17B5', '㙷', 'ᝅ', 'ઌ', 'ᨵ', '㮃', 'რ', '⟏', '᷃', '᷁', 'ᷖ', '㭻', 'ဲ',
                '싊', '싄', '시', '얄', '\uE433', '콰', '\uF822', '접', '\uE9FB', '죱', '픽', '얈', '\uE43F', '콜', '\uF87E', '\uD8D6', '落', '\uDD1A', '\uDD12', '\uDD0D', '\uF60C', '휷', '쫯', '\uDA4D', 'ﯩ', '킦', '\uE7E1', 'ퟗ', '棉', '棜', '棑', '䏅', '拸', '缰', '澞', '丰', '敵', '刺', '戀', '䏂', '拣', '缶', '澤', '丽', '敷', '刽', '戁', '䏂', '拄', '缴', '澘', '丷', '銹', '銿', '銠', '顺', '릾', '预', '蕇', '闻', '둢', '\uEF95', '\uEF98', '\uEF8F', '\uE548', '쒒', '\uE5AF', '\uF877', '\uE8D9', '쥏', '\uE232', '할', '\uE578', '쒃', '\uE5B3', '\uF860', '\uE8E2', '䑕', '䑗', '䑎', '䍦', '叒', '\uDDE3', '\uDDE1', '\uDDFF', '삌', '\uF7DD', '펢', '펲', '펿', '쑕', '퓯', '\uF54A', '\uDE53', '\uE94F', '\uD96F', '\uF89F', '\uD98B',
                '쑗', '퓏', '\uF548', '\uDE12', '\uE94C', '\uD964', '\uF8A4', '\uD999', '㬦', '㬷', '㬸', 'Ǜ', '\u31E7', 'ဴ', 'ㅖ', 'ⳁ', '㱧', 'ᷡ', '㚜', 'Ǌ', '\u31E8', 'ဗ', 'ㄊ', 'ⳙ', '㱱', 'ᷗ', '㚝', 'Ǚ', '\uF889', '\uF898', '\uF896', '\uEF7E', 'ￄ', '\uDE61', '\uF578', '쉤', '\uF244', '펴', '\uF2A3', '\uEF77', 'ￃ', '\uDE63', '\uF506', '쉧', '\uF254', '펊', '\uF2BF', '\uEF7A', 'ኃ', 'ኖ', 'ኣ', 'մ', 'ᗎ', '㑫', 'ὲ', '⡮', 'ᡎ', '㦾', 'ᢱ', 'տ', 'ᗡ', '㑾', 'Ἧ', '⡶', 'ᡀ', '㦢', '\u18AF', 'ռ', 'ᗔ', '㑲', 'Ἰ', '⡼', '垭', '垾', '垌', '煒', '娜', '浇', '崬', '粸', '嶑', '䁢', '僺', '煇', '娝', '浇', '嵯', '粆', '嶁', '䁒', '僺', '煜', '娖', '浒', '鑕', '鑆', '鑷', '꺨', '麔', '뽇', '鸥', '莲', '錔', '늒', '駾', '꺽', '麕', '뽇', '鹳', '莀', '錄', '늢', '駾', '꺦', '麞', '뽒',
                '檞', '檍', '檽', '䆛', '悮', '絾', '涓', '䱱', '朣', '偛', '恈', '䆚', '悩', '絼', '淘', '䱐', '朳', '偫', '恅', '䆕', '悤', '絫', '갸', '갯', '개', '雅', '\uA6F9', '蜪', 'Ꙉ', '믟', 'ꭹ', '諿', 'ꆕ', '雃', '꛲', '蜶', '꘥', '믏', '\uAB6E', '諂', 'ꆂ', '雦', 'ꛥ', '蜵', 'ꘒ', '믁', 'ꭿ', '諅', '\uD9CD', '\uD9DE', '\uD9E8', '\uF2C8', '폽', '츭', '\uDEC0', 'Ｂ', '푰', '\uE308', '팑', '\uF2C8', '폽', '츴', '\uDE9A', 'Ａ', '푷', '\uE304', '팑', '\uF2D8', '폶', '츳', '쟆', '쟚', '쟠', '췿', '퀸', '삕', '\uE170', '쩮', '﴾', '촶', '\uECD3', '췽', '퀘', '삋', '\uE131', '쩰', 'ﴨ', '촊', '\uECCA', '췭', '퀐', '삑', '\uE12E', '쩰', 'ﴮ', '촊', '\uECD7', '췡', '퀥', '삄', '\uE13B',
                '蛡', '蚠', '蛆', '譙', '박', '谾', '궭', '賈', '鄓', '膝', 'ꀎ', '譛', '밵', '谼', '귬', '賌', '鄘', '膴', 'ꀝ', '譿', '및', '谼', '귦', '賏', '鄉', '膇', 'ꀍ', '譎', '밒', '谼', '균', '賌', '鄈', '膱', 'ꀘ', '譛', '⃭', '⃰', '\u20C5', 'ⵕ', 'ᨙ', '⨲', '\u0BA1', '⫄', '㜟', '➑', '\u0602', 'ⵗ', 'ᨹ', '⨰', '\u0BE0', '⫇', '㜜', '➭', '\u061C', 'ⵖ', 'ᨙ', '⨋', '\u0BFB', '⫃', '㜔', '➼', 'ؖ', 'ⵁ', 'ᨎ', '⨱', '௮', '⫖', '\uEDD7', '\uEDC9', '\uEDFE', '쬨', '\uE066', '휽', '\uE756', '웂', '\uE7EB', '礼', '\uEA90', '쬮', '\uE067', '휁', '\uE716', '웚', '\uE7E0', '勉', '\uEA9D', '쬫', '\uE066', '휢', '\uE73B', '웁', '\uE7F9', '郞', '\uEA86', '쬬', '\uE07B', '휴', '\uE70B', '월', '\uE7EC',
                'ꕺ', 'ꔸ', 'ꕐ', '꾲', '蹶', '꽔', '닄', 'ꈮ', '莀', '꣺', '龄', '꾴', '蹷', '꽨', '늘', 'ꈶ', '莑', '\uA8CC', '龖', '꾱', '蹙', '꽐', '늘', 'ꈼ', '莒', '\uA8DD', '龥', '꾡', '蹨', '꽍', '늘', 'ꈺ', '莑', '\uA8DC', '龓', '꾴', '蹽', 'ピ', 'ナ', 'ヿ', '\u0A29', '㨕', 'ᯆ', '㪤', '✳', '㞕', 'ᘓ', '㵯', 'ਯ', '㨔', '\u1BFA', '㫸', '✫', '㞃', 'ᘭ', '㵨', 'ਧ', '㨟', 'ᯘ', '㫃', '✰', '㞇', 'ᘥ', '㵹', 'ਭ', '㨈', 'ᯏ', '㫹', '✥', '㞒', '윋', '윘', '윧', '\uEC0E', '촻', '탫', '쀆', '\uE1E4', '쪶', '﷎', '췁', '\uEC1A', '촺', '탷', '쁫', '\uE1E0', '쪣', '﷾', '췀', '\uEC07', '촼', '탬', '誺', '誺', '誗', '歖', '歑', '歸', '氨', '䷿', '曒', '凬', '憄', '䀄', '慳',
                '컻', '컷', '컔', '\uE806', '썃', '\uF400', '쐹', '\uE5D0', '쓗', '\uD90E', '즮', '\uE80C', '썬', '\uF44F', '퓨', '໔', '໓', '\u0EE4', '\u193D', 'ই', '⠣', '͈', '㐠', 'Џ', '◔', '셥', '셨', '셔', '횐', '옡', '\uE79C', '쳗', '﮶', '쮸', '\uEA62', '쭍', '횚', '옎', '\uE7D3', '\uDC1F', '\uEB5A', '兕', '兗', '內', '䰯', '筪', 'k', 'l', 'X', 'ܧ', '⚗', 'ේ', '㪤', 'પ', '⭽', '\u0A57', '鿢', '鿯', '鿖', '颤', '뤝', '鉜', 'ꔕ', '锄', '듲', '闙', '蠄', '颮', '뤲', '鈓', '뗈', '藨', '똼', '똾', '똉', '鰖', '갶', '쟍', '쟅', '쟻', '삋', '\uE132', '쩳', 'ﴺ', '촫', '\uEC81', '\uDD3E', '샸', 'ᱶ', 'ᱼ', '᱁', '⚛', 'ᚼ', '㝚', 'ᙍ', 'ஊ', 'ᬼ', '㪨', 'ᇇ', '⚘', 'ᚻ',
                '\u2FE7', '\u2FEA', '\u2FDF', 'ᔘ', '┯', 'Ӥ', '◔', '㠾', '⢶', 'च', '≎', 'ᔒ', '─', 'ҫ', '㔙', '⣒', '說', '念', '輦', '\uE35F', 'ﺔ', '\uF2F8', '\uF2F0', '\uF2C2', '젇', '\uF830', '\uD9FB', '\uF8CB', '\uE521', '\uF5F5', '쓃', '\uEF82', '䉵', '䉾', '䉎', '楲', '䡝', '善', '䔅', '撈', '俆', '碆', '䢜', '楹', '䡟', '喇', 'ാ', 'ഢ', 'ം', 'ܔ', '᫖', '\u0A78', '⯲', '\u008C', '㟁', 'ߥ', '☕', '܄', '᫊', 'ੜ', '⯒', '\u0080', '㟵', '\u07BF', '☨', 'ܘ', '᫋', '\u0A49', '⯋', '\u0084', '㟐', 'ߢ', '☥', 'ܳ', '᪀', '\u1AAE', '㬃', '뭥', '묦', '뭘', '밨', '鶒', '뛎', '膋', '놿', '遅', '녗', '겐', '밥', '鶓', '뛛', '膼', '놭', '遨', '녗', '겔', '밯', '鶹', '뛎', '膞', '놛', '逩', '녏', '겍', '밣', '鶩', '뛗', '膚', '놾', '遴', '녂', '겦', '뱨', '赎',
                'ꘟ', '肩', '胡', '肗', 'ꮳ', '誘', '靛', '蟡', 'Ꙓ', '贓', '멛', '詅', 'ꮿ', '誙', '靜', '蟧', 'Ꙕ', '贕', '멒', '詪', 'ꮛ', '誐', '靖', '蟦', 'Ꙑ', '负', '멷', '該', 'ꮪ', '誦', '霗', '蟾', 'ꙉ', '贓', '멧', '詫', 'ꮮ', '誃', '靊', '蟳', 'Ꙣ', '赘', 'ꪀ', '骣', '䋙', '䋆', '䋦', '砷', '䠎', '槞', '䣓', '唤', '䖟', '搵', '住', '砦', '䠀', '槔', '䣪', '唬', '䖨', '搵', '佧', '砒', '䡘', '槏', '䣿', '唬', '䖮', '搬', '佣', '砷', '䠅', '槂', '䣔', '啧', '啉', '瓤', '꼍', '꼏', '꽍', '뗻', '꠸', '掄', '掆', '揅', '喠', '绾', '荔', '荝', '茖', 'ꡂ', '襸', '钫', '萇', 'ꖡ', '軂', '릠', '規', 'ꡔ', '㮝', '\uFADC', '晴', '\uF013', '퇟', '\uF0E5', '\uED36', 'ﶒ', '\uDC24', '\uF778', '쀎', '\uF00A', '퇕', '\uF0C2', '\uED2C', 'ﶅ', '\uDC28',
                '捐', '捜', '挔', '䡆', '楼', '璥', '搃', '䖰', '滊', '妽', '榚', '䡼', '楠', '璴', '搑', '渽', '渲', '湸', '哕', '擽', '䔫', '搂', '秎', '楷', '䣁', '掌', '哮', '擥', '䔺', '搭', '秃', '楪', '䣇', '䦮', '䦬', '䧨', '卐', '亓', '\uED36', '\uED34', '\uED71', '\uDB1D', '\uF044', '⢒', '⢂', '⣚', '⊾', '㽭', '⿅', '\u0E6B', '┮', 'ቡ', '≙', 'Ξ', '⊅', '㽬', '⿔', '\u0E7A', '│', 'ቦ', '≉', 'Β', '麧', '麾', '黮', '錜', 'ꑏ', '鑧', '떲', '钊', '襄', '駥', '롯', '錐', 'ꑉ', '鑡', '떒', '钜', '襁', '駥', '롬', '錖', 'ꑒ', '鑪', '떧', '钐', '襥', '駪', '롋', '錚', '刴', '刻', '剾', '唤', '璔', '徙', '棋', '壵', '礿', '堋', '䗐', '啹', '瓃', '徨', '棃', '壾', '礢', '堃', '⾚', '⾙', '⿑', '㋲', '֥', '㖐',
                '硈', '硙', '砄', '牦', '澷', '缟', '広', '痣', '䊠', '犆', '卞', '牅', '澿', '缞', '庲', '痲', '䊖', '犉', '卞', '牴', '釶', '釵', '醻', '虱', 'ꟊ', '貌', 'ᘏ', 'ᘆ', 'ᙁ', '\u1CC8', '㴎', 'ᰣ', 'Ǿ', 'ᅉ', 'ツ', 'ᮾ', 'ⳡ', '᳂', '\uDE0D', '\uDE03', '\uDE42', '\uE4A3', '퓐', '\uF50A', '퐽', '짴', '\uD94F', '\uF8E1', '펼', '\uE4F8', '퓡', '\uF502', '퐶', '짩', '\uD947', '❣', '❫', '✳', '‥', 'Ɯ', '⫝', 'ᶔ', 'ⶅ', 'య', '㶙', '⁏', 'ₛ', 'ₖ', '\u20CA', '⟁', 'ٳ', '\u2D2B', 'ᩂ', '⩚', '\u0B96', '⪧', '㝩', '⟑', 'ّ', '\u2D2A', '᩵', '⩖', '㖁', '㖉', '㗓', 'Ẇ', '㾸', '≰', '㋏', 'ፐ', '㡰', 'ᾬ', '⾒', '᱾', 'ᱳ', 'ᰭ', '㝹', 'ᙇ', 'ஏ', 'ᬰ', '㪯', 'ᇓ', '⚁', 'ᚧ', '㝳', 'ᙨ', 'ீ', '\u0BFD', '⩚',
                '艎', '艌', '舚', '闍', '둪', '㪼', '㫼', '㫩', 'ᆬ', 'ょ', 'ⵂ', '㷶', '᱅', '㜗', 'H', 'ぼ', 'ᆝ', 'れ', 'ⵁ', '㷪', '᱈', '㜌', 'e', 'ぼ', 'ᆩ', 'ザ', 'ⵙ', '㷱', '᱁', '㜮', 'C', 'み', 'ᆷ', 'イ', 'ⵂ', '㷰', '᱆', '㜁', 'O', 'ぁ', '墧', '墩', '壱', '刺', '玷', '劜', '余', '忭', '繞', '唌', '打', '剧', '玆', '劔', '佒', '忰', '繖', '屆', '局', '少', '暫', '嚌', '睪', '噶', '䮢', '嬇', '迟', '迍', '辇', '藯', '頠', '袕', 'ꤳ', '艣', '딫', '蔅', 'ꓻ', '藶', '頪', '袲', 'ꤢ', '艬', '딬', '蔶', 'ꓓ', '藵', '頭', '矟', '矌', '瞆', '炎', '儨', '穴', '䴤', '紓', '峔', '緥', '怡', '炵', '儰', '穥', '䴋', '紕', '峑', '編', '怉', '炒', '儳', '穢', '㪸', '㪺', '㫢', '႕', '₷',
                '늖', '늆', '닍', '뗁', '鑼', '뼬', '衠', '롸', '馚', '뢭', 'ꕶ', '뗺', '鑫', '뼥', '补', '롿', '馚', '뢼', 'ꕤ', '\uE6D3', '\uE6D1', '\uE68F', '쳩', 'ﳟ', '蕒', '蕁', '蔏', '깔', '轾', '銭', '舆', 'ꎹ', '裾', '뾩', '辭', '깘', '轸', '銫', '舦', 'ꎯ', '裻', '뾩', '辮', '깞', '轸', '銠', '禣', '禡', '秽', '渰', '例', '文', '斎', '旘', '潜', '二', '澽', '牒', '拆', '䍾', '栌', '彿', '潚', '洮', '津', '济', '朇', '竑', '橩', '䯘', '悘', '埣', '柣', '䘭', '朤', '竜', '橿', '抡', '抢', '拀', '甾', '咝', '翛', '臆', '臎', '膤', '꫁', '诿', '阷', '蚈', 'ꜗ', '谷', '\uABEF', '鯙', '授', '掊', '揫', '琘', '喠', 'ݧ', 'ݮ', '܃', 'ත', 'Ɫ', '൘', 'ႚ', '\r', '⇑', 'ᨋ', 'ⵙ', 'ᵭ',
                '炃', '炀', '烦', '橮', '瞷', '朅', '殫', '殺', '母', '晅', '兜', '慡', '䂽', '憼', '籞', '泲', '䵚', '昙', '兞', '慰', '䂺', '憀', '籸', '泼', '䵒', '昅', 'ꂖ', 'ꂘ', 'ꃱ', '虣', '괨', '驩', 'ꩋ', '讀', 'ꪛ', '띣', '꟒', '虯', '괤', '驅', 'ꨗ', '魈', '멨', '瞸', '瞬', '矐', '稀', '䵌', '絧', '峴', '緐', '怙', '烄', '兎', '稈', '䵋', '絣', '岻', '綅', '恁', '烵', '兕', '稊', '䵏', '絸', '岹', '搝', '搏', '摴', '优', '渭', '珽', '挐', '䊳', '槳', '廘', '滟', '伍', '渢', '珡', '损', '䋚', '榩', '廤', '滝', '伓', '渠', 'ퟗ', 'ퟆ', 'ힽ', '\uF128', '\uDA66', '\uED3D', '\uDD56', 'ﲃ', '\uDDB8', '쀘', '킀', '\uF13D', '\uDA69', '\uED25', '\uDD1B', 'ﳪ', '\uDDEC', '쀩', '킝', '\uF123',
                'ļ', 'Ŀ', 'ŗ', '⬎', 'ᬶ', '㫻', '搈', '搋', '摤', '忉', '绡', '挽', '頴', '頶', '顙', '辴', '긏', 'ꐭ', 'ꐫ', 'ꑃ', '돞', 'ꍠ', '苀', 'ꦔ', '麙', '꺨', '鷰', '鷲', '鶟', '逋', 'Ꝏ', '\uE392', '\uE399', '\uE3E2', '\uE91C', '죐', '\uE9B8', '\uF46C', '\uE4D4', '앦', '\uEE21', '\uD96D', '\uE95E', '좈', '\uE989', 'ᓫ', 'ᓪ', 'ᒚ', 'Ꮿ', 'ᬓ', 'ᮄ', '᭡', 'ᅣ', 'ತ', 'ᰙ', '㶬', '᛬', '⇺', 'ᇙ', '〒', 'ᄬ', 'ೱ', '᱒', '㶫', 'ᚨ', '⇬', 'ᇏ', '〞', 'ᄡ', 'ೠ', 'ᰐ', '㷭', 'ᚣ', '↩', 'ᇎ', '〔', 'ᄯ', '೮', '᱅', '㷥', '᛬', '⇬', 'ᇔ', '々', 'ᅭ', '೮', 'ᱟ', '㷹', 'ᚪ', '↩', 'ᇈ', '〟', 'ᄨ', 'ೱ', '᱕', '㷭', 'ᚪ', '⇠', 'ᇘ', 'け', 'ᄾ', '೪', 'ᰐ', '㶬', 'ᛤ', '↮', 'ᆜ', '。', 'ᄨ', 'ೠ', '᱑', '㷹', 'ᚮ', '↩', 'ᇒ', '〔', 'ᄽ', '೬',
                'ᰐ', '㷭', 'ᚣ', '↩', 'ᇎ', '〔', 'ᄯ', '೮', '᱅', '㷥', '᛬', '⇬', 'ᇔ', '〥', 'ᅭ', 'ಹ', '᱂', '㷤', 'ᚾ', '⇻', 'ᇹ', '\uECA2', '\uECA3', '\uECD1', '\uE13D', '藤', '薴', '薐', '鈑', '芪', 'ꌝ', '衕', '뽞', '輹', '껣', '迎', '鈑', '芪', 'ꌝ', '衉', '뼟', '輻', '꺦', '迎', '鈁', '芷', 'ꌒ', '衒', '뽞', '輯', '껣', '迗', '鈆', '芨', 'ꌚ', '街', '뼟', '輦', '꺦', '迈', '鈛', '苧', 'ꌛ', '衕', '뼗', '輸', '껵', '迓', '鈙', '苧', 'ꍆ', '衉', '뼑', '輹', '껴', '迿', '搬', '摷', '摙', '䋆', '榖', '廂', '滦', '伣', '渓', '珎', '据', '䋄', '槓', '廂', '滶', '伾', '渜', '珕', '振', '䋚', '榒', '庖', '滱', '伡', '渔', '玜', '捪', '䋁', '榟', '廗', '滵', '佮', '渆', '珐', '捺', '䋕', '榕', '廓', '滧', '佮', '渀', '珓', '振', '䋑', '榞', '廗', '滭', '佮', '渕', '珒', '捦', '䋇', '榀', '廟', '滮', '佮', '湈', '珎', '捠', '䋆', '榁', '廳',
                '삊', '삉', '샼', '暑', '쩠', '\uEBB1', '瑑', '瑃', '琦', '繻', '掴', '猂', '劽', '移', '亄', '續', '彜', '繻', '掠', '猑', '加', '秪', '亥', '纷', '彟', '繻', '探', '\u0ADE', '\u0ADA', 'દ', 'ᴢ', 'එ', 'Ⱓ', 'ݲ', '✎', '✆', '❷', 'ⷆ', 'ం', 'ⴿ', 'ヲ', '⁙', 'ǿ', '⪩', 'ᷱ', '櫴', '櫽', '檎', '涣', '䰞', '杄', '倆', '怨', '䇢', '惃', '紜', '液', '\uEB6F', '\uEB78', '\uEB14', '\uE116', 'ﳟ', '\uEC76', '춓', '\uE6C2', '톚', '\uE1B7', '쁾', '\uE142', 'ﲞ', '\uEC3C', '췗', '\uE6D5', '톙', '\uE1A9', '쁋', '\uE111', 'ﳅ', '\uEC02', '춾', '\uE6FD', '톱', '\uE181', '㎆', '㎃', '㏺', '㦪', '⑹', '㓗', 'ᕬ', '㸜', '霖', '霌', '靫', '뇢', '骨', '귢', '鷞', '밝', '鴻', '肨', '速', '뇲', '骥', '귭', '鷗', '밓', '鴡', '胕', '逕', '뇺', '骹', '귥', '鷋', '밗', '鴛', '胿', '遆', '뇯', '验',
                '٣', 'ٳ', '؝', 'ఌ', 'ᆟ', 'į', '₉', 'ை', '㲗', 'ಣ', 'ⵂ', '\u0C5F', 'ᆒ', 'Ĕ', '₉', '\u0BD9', '㲉', 'ಹ', '\u2D72', 'ꌿ', 'ꌺ', 'ꍀ', 'ꤘ', '듚', 'ꑞ', '藀', '꺐', '┄', '┏', '▄', '≓', 'Ϯ', '⢴', 'ῶ', '⿸', 'ฒ', '⼳', '㋬', '≢', 'ϻ', '⢫', '\uECAC', '\uECA3', '\uEC2D', '\uE686', '\uFB4C', '\uEBE6', '쩆', '\uE110', '홥', '\uE623', '잩', '\uE69C', 'ﭓ', '\uEBC3', '쩀', '\uE11A', '홎', '\uE646', '쉪', '쉬', '싨', '\uE964', '졘', '햟', '씚', '\uE495', '쿅', 'ᖧ', 'ᖢ', 'ᔤ', '㻴', 'ᾭ', 'ɸ', 'ወ', '㍯', 'ေ', 'ဴ', 'Ⴕ', '㭡', 'ᨻ', '߮', '\u175E', '㛹', '늆', '늃', '눃', '駗', '뢌', 'ꕙ', '뗩', '鑎', '횦', '횣', '혠', 'ﷰ', '\uDCAC', '셹', '퇉', '\uF06E', '뛟', '뛚', '뙘', '鶈', '볕', 'ꄀ', '놰', '逗', '듮', '듫', '둦', '龺', '뻤', 'ꌱ', '뎁', '鈦',
                '铪', '铯', '鑣', '뾿', '黠', '茵', '鎅', '눢', '꓅', '꓀', 'ꑏ', '辟', '껏', '댚', 'ꎪ', '舍', 'ḱ', 'ḵ', 'Ẻ', 'ᐻ', '৮', 'ᥞ', '㣹', '拤', '患', '扨', '桥', '䧢', '棛', '甑', '斳', '䐏', '潕', '堗', '桫', '䧣', '棔', '甝', '斋', '䐓', '潉', '堛', '树', '䦦', '棔', '甛', '斮', '䐈', '潘', '堐', '栾', '䧠', '梚', '甑', '斯', '䐈', '漛', '堛', '核', '䧓', '梚', '畗', '旍', '䑱', '漕', '塗', '栤', '䧴', '棟', '甎', '旯', '䑜', '漋', '塞', '核', '䧿', '棛', '甃', '斫', '䐝', '漛', '堍', '栥', '䧯', '棛', '甀', '斩', '䐓', '潘', '塞', '栲', '䧪', '棘', '甕', '斥', '䐓', '潉', '堎', '桫', '䧲', '棓', '畔', '旫', '䐈', '潈', '堗', '栧', '䧮', '棙', '甀', '斦', '䐋', '漛', '堌', '栤', '䦦', '棎', '甆', '斦', '䐔', '潘', '塞', '栮', '䧮', '棎', '畔', '斩', '䐓', '漛', '堐', '格', '䧧', '棈', '甐', '旧', '䐈', '潔', '堐', '桫', '䧵', '棓',
                '畔', '斴', '䐙', '潗', '堜', '株', '䧯', '棈', '甕', '斱', '䑜', '潃', '堪', '栄', '䧊', '棪', '畔', '斢', '䐔', '潏', '塞', '栭', '䧩', '梚', '甑', '斩', '䐓', '漛', '堘', '栂', '䦦', '梙', '畾', '旊', '䑆', '潵', '報', '栂', '䧒', '棴', '由', '斓', '䐨', '潺', '塞', '桨', '䦌', '梷', '畗', '旍', '䑱', '漒', '塊', '桺', '䦦', '梖', '由', '斔', '䐳', '潷', '堽', '档', '䧣', '棝', '甕', '斵', '䐙', '潍', '堿', '栬', '䧨', '棓', '甂', '斨', '䐱', '潞', '堒', '栻', '䧫', '棓', '甧', '旧', '䑁', '漛', '塏', '栟', '䧉', '棶', '甤', '旧', '䐨', '潾', '堭', '桫', '䦥', '械', '畹', '旽', '䐙', '潗', '堎', '栦', '䧧', '棂', '甑', '旧', '䐛', '潕', '堗', '格', '䧩', '棖', '甘', '斨', '䐚', '漛', '堛', '栣', '䧲', '梚', '甚', '斮', '䑜', '潞', '堕', '栢', '䧪', '梚', '甇', '斢', '䐐', '潙', '堟', '栢', '䧴', '棛', '甂', '旧', '䐄', '潯', '報', '标', '䧖', '梚',
                '甑', '斯', '䐈', '漛', '堑', '栿', '䦦', '棉', '甑', '斲', '䐐', '潚', '堈', '桫', '䧴', '棕', '甀', '斦', '䐟', '潒', '堚', '栥', '䧯', '梚', '甑', '斯', '䐈', '漛', '堐', '栬', '䧯', '棉', '甇', '斆', '䑜', '漘', '坫', '坩', '埦', '偖', '䃬', '\uF83D', '\uF827', '\uF8B3', '\uF5D0', '싉', '\uF2FF', '팪', '\uF20F', '\uEFC2', '｝', '\uDEDD', '\uF58D', '싥', '\uF2E6', '팧', '\uF206', '\uEFF9', 'ｩ', '\uDEC0', '\uF58B', '싱', '\uF2F6', '팶', '\uF211', '\uEFEA', 'ｿ', '\uDED1', '\uF583', '싃', '\uF7A9', '\uF7AB', '\uF726', '챷', '\uED53', '펱', '펹', '팡', '\uDE00', '\uE944', '\uD977', '\uF8A7', '\uD98C', '쑏', '퓧', '\uF54F', '鳇', '鳍', '鱖', '럆', '雷', '謢', '鮂', '멱', '鄲', '꘡', '阕', '랕', '離', '켂', '켍', '쾐', '\uF5EC', '엝', '\uE409', '씮', '\uD8F1', '졲', '\uE9BA', '슳', '\uF5F7', '엄', '\uE414', '씿', '\uD8FC', '졔', '\uE9DC',
                '퇩', '텬', '텺', '\uEB79', '\uDB4B', '瘟', '\uDBD5', '옘', '횾', '\uF751', '\uDC45', '\uEB16', '\uDB2F', '\uFAFF', '\uDBC5', '옜', '횺', '\uF71E', '\uDC44', '\uEB23', '\uDB66', '\uFAEE', '\uDBDF', '옍', '훪', '\uF71F', '\uDC5F', '\uEB53', '\uDB32', '\uFAF3', '\uDBD2', '옍', '훪', '\uF705', '\uDC58', '\uEB16', '\uDB2B', '\uFAE6', '\uDBD8', '옚', '훪', '\uF703', '\uDC59', '\uEB00', '\uDB2F', '\uFAFD', '\uDBD3', '옘', '훪', '\uF705', '\uDC44', '\uEB16', '\uDB36', '\uFAF3', '\uDBD2', '왙', '횤', '\uF706', '\uDC59', '\uEB53', '\uDB34', '\uFAFE', '\uDBD8', '였', '훪', '\uF714', '\uDC42', '\uEB1A', '\uDB34', '\uFADC', '\uDB97', '왚', '樿', '樽', '檫', '烝', '洇', '賿', '賴', '豪', '讲', 'ꨈ', '腉', '똑', '蘹', 'ꟹ', '蛏', '鬀', '讟', 'ꨀ', '腐', '\uDFA1', '\uDFA0', '\uDF37', '픮',
                'ः', '\u095C', 'ঔ', '㎢', '΅', '−', '̺', 'ỽ', '้', '\u2FEF', 'Ҩ', '㏼', 'ϟ', '∡', 'ͽ', 'ế', 'ๅ', '⿶', 'ҽ', '㏷', 'ω', '∍', '̴', 'ỵ', '\u0E60', '⾳', 'Ӽ', '㏊', 'ϩ', '∴', '̑', 'Ồ', '\u0E76', '⾻', 'ү', '㏾', 'ς', '∈', '̩', 'ủ', 'ๅ', '\u2FE8', '҃', '㏫', 'σ', '∕', '̼', 'Ự', '้', '⿿', 'Ҳ', '㏰', 'Ό', '∮', '̉', 'ờ', '\u0E69', '⾻', 'ҙ', '㏚', 'ϭ', '∭', '̍', 'Ỗ', '\u0E72', 'ꈖ', 'ꊕ', 'ꊎ', '襏', '\uA82D', '뗫', 'ꕔ', '蓠', '꾬', '飠', '꣐', '褒', 'ꠈ', '떦', 'ꔈ', '蒮', '꾬', '飡', '꣘', '褚', '\uA82D', '뗪', 'ꕜ', '蓨', '꿩', '飉', '꣫', '褱', 'ꠀ', '뗑', 'ꔕ', '蓽', '꾮', '飢', '꣐', '褀', '\uA83C', '뗣', 'ꕆ', '蓑', '꾻', '飣', '\uA8CD', '褕', '꠫', '뗯', 'ꕑ', '蓠', '꾠', '颬', 'ꣴ', '褻', 'ꠚ', '뗀', 'ꔕ', '蓽', '꾮', '飢', '꣐', '褀', '\uA83C', '뗣', 'ꕆ', '蒮', '꾝', '飏', '꣼', '褸', 'ꠍ', '뗕',
                '൶', 'ബ', '෯', '੮', '⮋', 'Ä', '㞍', '\u07B7', '♱', '݄', '\u1A8F', '\u0A33', '⮮', '\u0089', '㟑', '߹', '♱', '݅', '᪇', '\u0A3B', '⮋', 'Å', '㞅', '\u07BF', '☴', 'ݭ', '᪴', 'ਐ', '⮦', 'þ', '㟌', 'ު', '♳', '݆', '\u1A8F', 'ਡ', '⮚', 'Ì', '㞟', 'ކ', '♦', '݇', '᪒', '\u0A34', '⮍', 'À', '㞈', '\u07B7', '♽', '܈', '᪫', 'ਚ', '⮼', 'ï', '㟌', 'ޜ', '♀', 'ݭ', '᪪', 'ਐ', '⮪'
            };
            stringKey = "YOUR-KEY".ToCharArray();
            stringCache = new string[154];
            global::jallaLix.Resources.Indicators.ScriptedIndicator.RegisterResourceResolver();
        }

        internal static string DecodeString(byte variant, int offsetKey, int token) {
            int offset = token ^ 1311664900 ^ offsetKey;
            int cacheIndex = encryptedStrings[offset + 2] ^ encryptedStrings[offset];
            string cached = stringCache[cacheIndex];
            if (cached != null) {
                return cached;
            }
            int position = offset;
            StringBuilder builder = new StringBuilder();
            char mask = encryptedStrings[position];
            int header = encryptedStrings[position + 1] ^ mask;
            position += 3;
            int length = (header & 31) | ((header & 65472) >> 1);
            if ((header & 32) != 0) {
                length = (length << 15) | (encryptedStrings[position++] ^ mask);
            }
            for (int index = 1; index <= length; index++) {
                builder.Append((char)(mask ^ encryptedStrings[position + length - index] ^ stringKey[(index + position + 17) % stringKey.Length]));
            }
            string result = builder.ToString();
            stringCache[cacheIndex] = result;
            return result;
        }

        [SecuritySafeCritical]
        internal static void ApplyPanelColors<T0>(T0 panel, Color color, char keyA, short keyB) where T0 : PanelEx {
            switch ((keyA ^ keyB) - 72) {
                case 0:
                    panel.CanvasColor = color;
                    break;
                case 1:
                    panel.DisabledBackColor = color;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void ApplyControlTabIndex<T0>(T0 control, int tabIndex, int keyA, short keyB) where T0 : Control {
            if ((keyA ^ keyB) - 48 == 0) {
                control.TabIndex = tabIndex;
            }
        }

        [SecuritySafeCritical]
        internal static TableLayoutRowStyleCollection GetRowStyles<T0>(T0 panel, char keyA, int keyB) where T0 : TableLayoutPanel {
            return (keyB ^ keyA) - 75 == 0 ? panel.RowStyles : null;
        }

        [SecuritySafeCritical]
        internal static void ApplyElementStyleClass<T0, T1>(T1 style, T0 className, short keyA, short keyB) where T0 : class where T1 : ElementStyle {
            if ((keyB ^ keyA) - 81 == 0) {
                style.Class = (string)(object)className;
            }
        }

        [SecuritySafeCritical]
        internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, char keyA, short keyB) where T0 : GridPanel {
            return (keyA ^ keyB) - 70 == 0 ? panel.GroupByRow : null;
        }

        [SecuritySafeCritical]
        internal static void SetGridReadOnly<T0>(T0 container, bool readOnly, int keyA, short keyB) where T0 : GridContainer {
            if ((keyA ^ keyB) - 34 == 0) {
                container.ReadOnly = readOnly;
            }
        }

        [SecuritySafeCritical]
        internal static void PrepareRibbon<T0>(T0 ribbon, short keyA, int keyB) where T0 : RibbonControl {
            switch ((keyB ^ keyA) - 64) {
                case 0:
                    beeUI.RibbonAutoTooltips.SetAutoTooltips(ribbon);
                    break;
                case 1:
                    ribbon.SuspendLayout();
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static string GetFunctionName<T0>(T0 function, short keyA, char keyB) where T0 : beeUserFunctionManager.beeOptimizerUserFunction {
            return (keyA ^ keyB) - 14 == 0 ? function.FunctionName : null;
        }

        [SecuritySafeCritical]
        internal static void SetItemText<T0, T1>(T0 item, T1 text, char keyA, short keyB) where T0 : BaseItem where T1 : class {
            if ((keyB ^ keyA) - 124 == 0) {
                item.Text = (string)(object)text;
            }
        }

        [SecuritySafeCritical]
        internal static int GetCollectionCount<T0>(T0 collection, char keyA, char keyB) where T0 : CollectionBase {
            return (keyA ^ keyB) - 50 == 0 ? collection.Count : 0;
        }

        [SecuritySafeCritical]
        internal static void SetControlEnabled<T0>(T0 control, bool enabled, char keyA, int keyB) where T0 : Control {
            switch ((keyB ^ keyA) - 59) {
                case 0:
                    control.Enabled = enabled;
                    break;
                case 1:
                    control.TabStop = enabled;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static string GetResourceString<T0, T1>(T1 manager, T0 name, short keyA, int keyB) where T0 : class where T1 : ResourceManager {
            return (keyB ^ keyA) - 19 == 0 ? manager.GetString((string)(object)name) : null;
        }

        [SecuritySafeCritical]
        internal static void SetTabGroupHeight<T0>(T0 ribbon, int height, char keyA, char keyB) where T0 : RibbonControl {
            if ((keyA ^ keyB) - 123 == 0) {
                ribbon.TabGroupHeight = height;
            }
        }

        [SecuritySafeCritical]
        internal static void SetButtonImageSize<T0>(T0 button, Size size, int keyA, short keyB) where T0 : ButtonItem {
            if ((keyA ^ keyB) - 60 == 0) {
                button.ImageFixedSize = size;
            }
        }

        [SecuritySafeCritical]
        internal static void EndComboUpdate<T0>(T0 comboBox, short keyA, char keyB) where T0 : System.Windows.Forms.ComboBox {
            if ((keyB ^ keyA) - 88 == 0) {
                comboBox.EndUpdate();
            }
        }

        [SecuritySafeCritical]
        internal static Form GetFormAt<T0>(T0 forms, int index, char keyA, short keyB) where T0 : FormCollection {
            return (keyA ^ keyB) - 27 == 0 ? forms[index] : null;
        }

        [SecuritySafeCritical]
        internal static CultureInfo GetInvariantCulture(int keyA, char keyB) {
            return (keyB ^ keyA) - 118 == 0 ? CultureInfo.InvariantCulture : null;
        }

        [SecuritySafeCritical]
        internal static bool CheckConditionScript<T0>(T0 validator, short keyA, short keyB) where T0 : PrinoTec.EasyScript.Validator {
            return (keyB ^ keyA) == 0 && validator.IsConditionScript;
        }

        [SecuritySafeCritical]
        internal static zalneBex.Logger GetMainLogger(int keyA, short keyB) {
            return (keyA ^ keyB) - 31 == 0 ? zalneBex.Logger.Main : null;
        }

        [SecuritySafeCritical]
        internal static void ApplyElementBorders<T0>(T0 style, int width, short keyA, int keyB) where T0 : ElementStyle {
            switch ((keyA ^ keyB) - 8) {
                case 0:
                    style.BorderLeftWidth = width;
                    break;
                case 1:
                    style.BorderRightWidth = width;
                    break;
                case 2:
                    style.CornerDiameter = width;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetControlRowSpan<T0, T1>(T0 panel, T1 control, int span, char keyA, char keyB) where T0 : TableLayoutPanel where T1 : Control {
            if ((keyB ^ keyA) - 50 == 0) {
                panel.SetRowSpan(control, span);
            }
        }

        [SecuritySafeCritical]
        internal static string ReplaceInText<T0>(T0 text, char oldChar, char newChar, short keyA, short keyB) where T0 : class {
            return (keyA ^ keyB) - 11 == 0 ? ((string)(object)text).Replace(oldChar, newChar) : null;
        }

        [SecuritySafeCritical]
        internal static ElementStyle GetListViewBorder<T0>(T0 listView, char keyA, short keyB) where T0 : ListViewEx {
            return (keyA ^ keyB) - 13 == 0 ? listView.Border : null;
        }

        [SecuritySafeCritical]
        internal static void SetListViewBackColor<T0>(T0 listView, Color color, int keyA, char keyB) where T0 : ListViewEx {
            if ((keyA ^ keyB) - 9 == 0) {
                listView.DisabledBackColor = color;
            }
        }
    }
}
