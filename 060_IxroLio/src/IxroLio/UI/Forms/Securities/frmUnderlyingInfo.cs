/*
 * Builds a read-only information window for one traded symbol, laid out as nested DevComponents
 * tab strips. The constructor creates the TabHost holder first, lets InitializeComponent build and
 * nest every panel, recolours the tab-strip backgrounds and control boxes from the current Metro
 * canvas colour, and then, only for a non-null symbol, fills each child control from that symbol.
 * Strings such as control names and resource keys come at run time from DecryptString and several
 * sibling decoders. DecryptString reads a static encoded table and keeps a per-slot cache shared
 * by every call. Dispose releases the component container held in TabHost.
 */
using App.OptionStrategyEditors;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmUnderlyingInfo : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region variables

        #region sealed classes
        /// <summary>
        /// Holds the controls that InitializeComponent and the constructor reach through tabHost
        /// rather than through form fields: the outer tab strip with its three items, the inner
        /// strip with two of its panels, and the symbol and options grids. It must exist before
        /// InitializeComponent runs, because that method assigns straight into these fields.
        /// </summary>
        internal sealed class TabHost
        {
            /// <summary>
            /// Component container that Dispose releases when it is non-null. Nothing in this file
            /// assigns it, so it stays null unless set elsewhere.
            /// </summary>
            internal System.ComponentModel.IContainer components;
            /// <summary>
            /// Outer tab strip. InitializeComponent adds three panels to it, with summaryTabItem,
            /// accountTabItem and dividendsTabItem as its items in that order. The constructor
            /// selects index 0 and recolours its strip.
            /// </summary>
            internal DevComponents.DotNetBar.SuperTabControl mainTabs;
            internal DevComponents.DotNetBar.SuperTabControlPanel mainTabPanel;
            internal DevComponents.DotNetBar.SuperTabItem summaryTabItem;
            internal DevComponents.DotNetBar.SuperTabItem dividendsTabItem;
            internal DevComponents.DotNetBar.SuperTabItem accountTabItem;
            /// <summary>
            /// Inner strip on the outer strip's first panel. It holds the security, settlement,
            /// underlying and broker pages, listed in that item order.
            /// </summary>
            internal DevComponents.DotNetBar.SuperTabControl secondaryTabs;
            internal DevComponents.DotNetBar.SuperTabControlPanel secondaryPanelA;
            internal DevComponents.DotNetBar.SuperTabControlPanel secondaryPanelB;
            /// <summary>
            /// Grid on symbolPanel, shown by accountTabItem. The constructor binds it to the symbol
            /// with BindSymbolSelection.
            /// </summary>
            internal SymbolSelectionPanel detailGrid;
            internal DevComponents.DotNetBar.SuperTabControlPanel thirdPanel;
            /// <summary>
            /// Second SettlementGridControl, on optionsGridPanel inside optionsTabs. It is filled
            /// from symbol.OptionsMarketIDs, while settlementGrid is filled from symbol.MarketIDs.
            /// </summary>
            internal SettlementGridControl optionsGrid;

            internal TabHost()
            {
            }
        }
        #endregion sealed classes

        DevComponents.DotNetBar.SuperTabControlPanel optionsPanel;
        DevComponents.DotNetBar.SuperTabControlPanel symbolPanel;
        DevComponents.DotNetBar.SuperTabControlPanel securityPanel;
        DevComponents.DotNetBar.SuperTabItem securityTabItem;
        DevComponents.DotNetBar.SuperTabItem brokerTabItem;
        DevComponents.DotNetBar.SuperTabItem underlyingTabItem;
        DevComponents.DotNetBar.SuperTabControlPanel settlementPanel;
        DevComponents.DotNetBar.SuperTabItem settlementTabItem;
        SecurityDetailsControl securityDetails;
        SettlementGridControl settlementGrid;
        UnderlyingDetailsPanel underlyingDetails;
        BrokerAccountsPanel brokerAccounts;
        /// <summary>
        /// Tab strip on the outer strip's options page. Its items are strategyTabItem and
        /// optionsGridTabItem. Unlike the two strips in TabHost, the constructor recolours it by
        /// setting the library properties directly.
        /// </summary>
        DevComponents.DotNetBar.SuperTabControl optionsTabs;
        DevComponents.DotNetBar.SuperTabControlPanel optionsGridPanel;
        DevComponents.DotNetBar.SuperTabItem optionsGridTabItem;
        DevComponents.DotNetBar.SuperTabItem strategyTabItem;
        StrategyPanelHost strategyPanel;
        DevComponents.DotNetBar.PanelEx mainPanel;
        TabHost tabHost;

        /// <summary>
        /// Key characters mixed into every decoded character. Its length sets the modulus used to
        /// cycle through it.
        /// </summary>
        private static readonly char[] decryptionKey;
        /// <summary>
        /// Encoded string table. Each entry starts at an offset derived from an id and salt, and
        /// gives its own cache slot, seed, length header and payload.
        /// </summary>
        private static readonly char[] encryptedStrings;
        /// <summary>
        /// Decoded strings indexed by slot. A null entry means that slot has not been decoded yet.
        /// Once filled, the same string object is returned for later calls.
        /// </summary>
        private static readonly string[] stringCache;
        #endregion variables

        #region ctor

        /// <summary>
        /// Runs once before the first DecryptString call or form construction. It fills the table,
        /// allocates 112 cache slots and stores the key, in that order, then calls
        /// frmSetSettlement.RegisterResourceResolver. Any slot value read from the table must fall
        /// in 0 to 111 to index the cache.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static frmUnderlyingInfo()
        {
            encryptedStrings = new char[]{'핟', '픗', '핟', '텔', '\uEB6C', '\uDBE6', '\uF598', '\uDD03', 'ﲂ', '\uDDE1', '쯦', '텅', '\uEB7D', '\uDBE8', '\uF593', '\uDD16', 'ﳀ', '\uDD94', '쯩', '텔', '\uEB6C', '\uDBE6', '\uF598', '\uDD03', 'ﲢ', '\uDD9E', '쯦', '텅', '\uEB70', '\uDBFD', '\uF593', '\uDD07', 'ﲞ', '\uDDD1', '쯧', '텰', '\uEB39', '\uDBFA', '\uF584', '\uDD06', 'ﲏ', '\uDDCC', '쯁', '渾', '渿', '渿', '皦', '\uE2F1', '\uE2F0', '\uE2F3', '\uF632', '铋', '铙', '铈', '됁', '鲓', '봑', '鱘', '詠', '郹', 'ꫡ', '驼', '됐', '鲤', '봟', '鱎', '詠', '郆', '\uAAD9', '驨', '됛', '鲛', 'ꢂ', 'ꢀ', 'ꢆ', '냓', 'ꛠ', '춹', '춻', '춼', '\uE343', '폇', '儴', '儶', '儲', '䦡', '校', '쁇', '쁞', '쁀', '쑌', '\uFE6E', '컹', '\uE08A', '젊', '\uE997', '죈', '\uDEDE', '쑋', '﹤', '컵', '\uE098', '절', '\uE9A2', '죟', '\uDEEA', '쑝', '\uFE75', '컰', '\uE08B', '젎', '\uE9A5', '죊', '\uDEF9', '쑻', '鲱', '鲢', '鲹', '鈔', '뱪', '铥', '땴', '鐢', '舞', '颾', 'ꊘ', '鈕', '뱟', '铩', '땳', '鐿', '舔', '颦', 'ꊴ', '鈒', '뱡', '铡', '䡫', '䡢', '䡢', '䃾', '囔', '䱻', '癔', '䛜', '梙', '䀣', '憴', '䃧', 'ꕕ', 'ꕘ', 'ꕟ', '귀', '믪', 'ꅅ', '魪', 'ꯢ', '薧', '괌', '貅', '귛', '믓', 'ꅟ', '魽', '\uABEE', '㖝', '㗚', '㖖', '㷔', '᱃', '㴔', '⬤', '㆒', '\u0BBA', '㬥', 'ᕰ', '㷌', 'ᱍ', '㴈', '⬹', 'ㆍ', '\u0BA1', '㬢', 'ᕑ', '㷏', 'ᱤ', '㴏', '⬲', 'ㆋ', 'ய', '㬹', 'ᕆ', '㷐', '᱃', '㴎', '⬇', '㆛', '\u0BBC', '㬮', 'ᕗ', '㷁', 'ᱞ', '㴈', '⬄', 'ㆎ', 'ய', '㬈', 'ਢ', 'ਣ', 'ਮ', 'Ừ', '婽', '婿', '婰', '橦', '䋰', 'ᣑ', 'ᣛ', 'ᣟ', '၄', '٨', '᳜', '⛸', 'ᙐ', '㠣', 'Ⴜ', 'ㄕ', 'ၞ', 'ٶ', '\uDFA7', '\uDFBD', '\uDFA8', '\uE195', '턉', 'ｼ', 'ퟎ', '\uF665', '휱', '섂', '\uDB8A', '\uE18E', '턿', 'Ｗ', '\uD7FE', '\uF67F', '휴', '섪', '\uDBA1', '\uE193', '턐', 'ｴ', 'ퟳ', '\uF664', '휖', '셃', '\uDBBC', '\uE193', '턖', '☺', '☱', '☪', '۴', '\u2E6E', '\u0FDF', '⺷', '㢟', '∪', 'ᠨ', '⣂', '۠', '\u2E75', '\u0FEC', '⣔', '⣖', '⣅', 'ゕ', '⚮', 'ꗆ', 'ꗄ', 'ꗔ', '謥', '뮴', '㫋', '㫉', '㫘', '≁', 'Ϟ', '凕', '凜', '凁', '嗙', '濶', '彧', '焊', '妚', '砰', '奄', '佺', '嗙', '虰', '虢', '虥', 'ꚽ', '踡', '꾨', '軰', '风', '艪', '롲', '裒', 'ꚭ', '踬', '꾳', '軥', '飔', '艠', '롵', '裓', 'ꚠ', '踠', 'ⷧ', 'ⷥ', 'ⷱ', '㖱', '⎚', '㉳', '㉱', '㉤', 'Ზ', 'Ⰱ', '丞', '东', '丆', '嚃', '看', '쌰', '쌹', '쌩', '윫', 'ﴘ', '춃', '\uE3E9', '쭨', '\uEACD', '쮽', '\uDD94', '윿', '挛', '挙', '持', '匙', '箂', 'ὅ', 'ὁ', '\u1F5E', '\u1719', '㚓', 'េ', 'Ǚ', '蕱', '蕵', '蕭', '겧', '跾', '鯋', '脠', '燲', '燸', '燯', '疼', '俕', '罁', '儾', '禎', '堷', '祡', '潙', '痥', '俷', '\uDEEC', '\uDEE5', '\uDEF2', '횾', '\uF735', '홟', '쀆', '\uDAFF', '\uE0CB', '큎', '︽', '횅', '㢴', '㢶', '㢫', '㛚', 'ⱦ', '퐠', '퐪', '퐀', '\uDA82', '\uF4F0', '\uDC78', '﷼', '\uDCB5', '쪃', '퀲', '\uEA0B', '\uDA99', '\uF4DD', '폍', '폏', '포', '\uEACF', '쮁', '䞼', '䞾', '䞞', '卣', '楗', '⮒', '⮕', '⮱', '⍅', '㕩', '⾁', 'ᖱ', '┦', '୍', '⏃', '䛩', '䛮', '䛍', '仦', '潪', '乤', '塆', '䋴', '磎', '䡓', 'ḹ', 'ḳ', 'Ḝ', '\u0080', 'ᨣ', '‖', 'ႈ', '㻢', 'ᙰ', '㟩', 'ᚪ', '\u0087', 'ᨕ', '溬', '溪', '溊', '昹', '瀔', '檼', '傚', '怂', '乗', '㠘', '㠒', '㠿', 'ح', '㚡', 'ᣏ', 'ぉ', 'ᇆ', 'ゟ', '⚦', '㰕', 'ر', '㚞', '㛼', '㛹', '㛔', 'ࣉ', '㡄', 'ᘣ', '㺭', 'Ἕ', '꩜', '\uAA5B', 'ꩵ', '듥', '깑', '鑿', '꓾', '誎', 'ꈈ', '莫', '蝑', '蝓', '蝻', '覷', 'ꞩ', '鋍', '鋗', '鋦', '뭒', '驋', '豱', '雳', '겫', '鱿', '눖', '骄', '묒', '驙', '豨', '雑', '골', '鱚', '뉞', '骞', '묩', '騌', '谬', '隒', '과', '鱴', '눽', '髐', '묈', '驭', '\uDAAE', '\uDAA7', '\uDA82', '\uE4C6', '퐎', '冀', '틗', '\uF33F', '퉡', '쐀', '\uDEA5', '\uE4BB', '\uDE98', '\uDE9F', '\uDEB5', '쀼', '\uDA8E', '\uE0B3', '큿', '\uFE53', '훋', '\uF744', '棸', '棽', '棖', '癚', '沵', '囋', '晀', '䠫', 'ﱌ', 'ﱀ', 'ﱣ', '\uF852', '쉾', '\uF2FB', '\uDCB6', '\uF403', '햜', '\uF4C8', '\uE2EA', '\uF870', '쉿', '\uF2F4', '\uDC9F', '\uE50B', '\uE511', '\uE53B', '었', '\uED07', '쳁', '\uEDCA', 'ﯬ', '\uE154', '\uDB28', '\uEBAF', '엀', '\uED42', '쳙', '\uED9F', '﮳', '\uE100', '\uDB1E', '\uEBFD', '엘', '\uED44', '쳟', '\uEDBE', 'ﯡ', '\uE159', '\uDB6D', '\uEBA0', '얅', '\uED4D', '풩', '풭', '풘', '\uDCE0', 'ﵠ', '\uDC2D', '쨷', '솣', '솤', '솑', '콄', '\uE16E', '짻', '\uE87B', '줰', '\uDF0C', '얏', '究', '穵', '穅', '拸', '䍪', '戲', '䂩', '䂪', '䂝', '壨', '仐', '呡', '馯', '馬', '馚', '赸', '띞', '蟎', '뢐', '뢓', '뢦', 'ꛣ', '袙', 'ꀚ', '仯', '们', '付', '噱', '矶', '嚹', '䁘', '䁛', '䁠', '堊', '丶', '咐', '끿', '끼', '끆', '꒭', '麉', '긍', '䚮', '䚭', '䚔', '壝', '皴', '帷', '\uE551', '\uE552', '\uE56A', '﷉', '\uDC4D', 'ﴀ', '檟', '檜', '檣', '狍', '擥', '繐', '㇯', '\u31EC', '㇒', '┠', 'Ἁ', '⾝', '㫗', '㫔', '㫩', '⒢', 'ૄ', '≊', '⪿', '⪼', '⪀', '㈵', 'Ꭾ', '㋾', '楾', '楻', '椾', '慦', '䃯', '懧', '矕', '浕', '沢', '泰', '泣', '爆', '械', '劑', '战', '䱳', '擼', '䔳', '搷', '爉', '梵', '劐', '扔', '䱥', '擽', '䔳', '搳', '爝', '梲', '劖', '戓', '䰼', '擰', '䕧', '摣', '爍', '梯', '劁', '戜', '䰼', '擭', '䕶', '搧', '爉', '梸', '劌', '扔', '䱲', '擲', '䕦', '搯', '爇', '梾', '勄', '戕', '䰼', '擸', '䕲', '搱', '爬', '棽', '慻', '慲', '愹', '䆡', '椴', '䢫', '槭', '翃', '敫', '彻', '濊', '䆵', '㙓', '㙛', '㘐', '㉟', 'ࡧ', '㣠', 'ᚅ', '㸚', 'ᾭ', '㻕', '⣩', 'ዂ', 'ዐ', 'ኆ', '㈙', '\u1A8B', '㬒', 'ᩧ', '౬', 'ᛘ', '⳾', 'ᱽ', '㈐', '\u1A9E', '㬖', 'ᩱ', '౦', 'ᛐ', '⳱', 'ᱸ', '㈓', '\u1A9C', '\uED3D', '\uED37', '\uED78', '\uE5FF', '\uF3D4', '\uE961', '퍘', '\uE3C8', '춠', '\uE523', '쒯', '\uE5F2', '\uF3C7', '颾', '颦', '飸', '롴', '郻', '녪', '逋', '蘇', '鲶', 'ꚗ', '阺', '롯', '郍', '넡', '逻', '蘝', '鲳', 'ꚿ', '阑', '롲', '郢', '녢', '逶', '蘆', '鲑', 'ꛖ', '蛌', 'ࠁ', 'ࠉ', 'ࡆ', 'ఛ', '㘠', 'ڶ', '⣒', 'u', '↞', 'ၐ', '٦', '먦', '먬', '멮', '髽', '뉯', '鏶', '늃', 'ꒂ', '븴', '萕', '뒜', '髷', '뉸', '涮', '涠', '淧', '挜', '䵵', '早', '䑶', '攣', '猅', '榴', '厺', '挖', '䵽', '旦', '䑳', '攠', '猇', 'Ϗ', 'π', '΅', '߃', '㷭', '൷', '⌔', '\u0B96', '⨗', '\u0B58', 'ᵬ', 'ߴ', '㷧', '൴', '⌄', 'ஞ', '⨑', '୍', 'ꝸ', 'ꝿ', 'ꜳ', '꿸', '맆', 'ꍦ', '饚', 'ꦎ', '螩', '꼋', '＞', '＇', 'ｒ', '\uF1BB', '\uDFC5', '\uF74A', '훛', '\uF78D', '\uE1B1', '\uFB11', '섷', '\uF1BA', '\uDFF0', '\uF746', '훜', '\uF790', '\uE1BB', '\uFB09', '섛', '\uF1BB', '\uDFC5', '\uF747', '훎', '\uF78D', '\uE180', 'ﬔ', '섶', '\uF1A5', '鬙', '鬈', '魔', '鎋', '薶', '鼏', 'ꔫ', '閽', '믂', '鍔', '닇', '鎊', '薃', '齆', 'ꔺ', '閼', '믈', '鍋', '닀', '鎻', '埃', '埋', '垍', '眄', '徝', '縜', '彇', '䥻', '収', '槰', '奖', '澄', '澆', '濋', '矙', '懲', '娸', '娬', '婨', '䒋', '帳', '搗', '咂', '端', '剱', '珨', '劵', '䒝', '帑', '搒', '咂', '竧', '剆', '珧', '労', '䒇', '師', '搑', '咍', '曍', '曈', '暜', '硩', '招', '壪', '桳', '䘰', '㨹', '㩾', '㩫', 'Ꮶ', '㊱', '⒒', '㸮', 'М', '㓏', '\u1AF4', '㉪', 'Ꮷ', '㊱', '⒇', '㸶', 'А', '㓏', '᫠', '㉪', 'Ꮱ', '㊯', '⒒', '㸴', 'Л', '㓏', '᫢', '㉨', 'Ꮱ', '㊰', '⒄', '㹦', 'Ћ', '㒆', '᫦', '㉳', 'Ꭸ', '㊽', '⒀', '㸧', 'К', '㒃', '᫗', '냆', '냒', '낕', '롂', '깠', '듛', '軡', '빼', '逑', '뢚', '餁', '롆', '긬', '듊', '軮', '빿', '逑', '뢏', '餇', '롈', '긬', '듖', '軎', '끎', '끜', '뀚', '踼', '뻫', '邕', '렚', '馍', '룆', '껴', '둉', '蹍', '뻪', '邕', '렇', '馓', '룆', '껂', '둄', '蹦', '뻵', '摷', '摪', '搢', '婜', '櫄', '䒽', '氃', '䶳', '泸', '竘', '恅', '婁', '櫈', '䒻', '氾', '䶕', '泺', '竒', '恧', '婥', '櫒', '䒬', '氡', '䶯', '泤', '竉', '恛', '娃', '檒', '䒄', '氞', '䶧', '\uF809', '\uF80D', '\uF85F', '\uF6BA', '\uD8DA', '\uF055', '퇶', '㩱', '㨥', '㨦', '᫡', '㈾', 'Ꭵ', '㋷', 'ⓚ', '㹠', 'і', '㓪', '\u1AEF', '㈠', 'Ꭿ', '㋲', 'ⓖ', '㹷', 'Ѥ', '㒇', '᪡', '㈥', 'Ꮰ', '㋣', 'ⓞ', '㹼', 'т', '㓓', '᪺', '㈪', 'Ꮰ', '㋴', 'ⓟ', '㹏', 'З', '㒉', '᪪', '㈠', 'Ꭲ', '㋱', 'ⓗ', '㹧', 'і', '㓑', '\u1AAE', '㉬', 'Ꮃ', '㋵', 'Ⓣ', '㹻', 'у', '㓒', '᪩', '㉬', 'Ꭿ', '㋞', 'ᬾ', 'ᬬ', '᭦', '\u13FF', '֚', 'Ἦ', '┑', 'ᖜ', '㯰', 'ፌ', '㊯', 'Ꮋ', '֑', 'ἵ', '┛', 'ᖍ', '㯬', '፦', '㋼', 'Ꮊ', 'ְ', '\uF8CB', '\uF8C9', '\uF892', '욣', '\uF63E', '\uEB39', '\uEB34', '\uEB63', '플', '\uE58A', '쯤', '\uE36D', '싺', '\uE388', '\uF581', '\uEF23', '픛', '\uE581', '쯒', '\uE363', '싸', '陨', '陪', '阳', '軸', '꽼', '힉', '힀', 'ퟕ', '펅', '\uE9AA', '\uD92D', '\uF742', '\uDFC0', '﹍', '\uDF2E', '줤', '펆', '襚', '襙', '複', '霻', '륀', '釂', '쵸', '쵱', '촦', '염', '폜', '쥨', '\uF364', '쎎', '\uEDA3', '씨', '\uE4A0', '엍', 'Ԏ', 'Ԉ', 'Ց', 'Ⳇ', 'ඎ', 'ᮀ', 'ő', '㬧', '\u0B8C', '澅', '澍', '濥', '愶', '佁', '柑', '䙧', '杄', '焻', '殕', '冏', '岒', '岛', '峳', '吜', '䈱', '墙', '抵', '刖', '簌', '哩', '畷', '吶', '⥐', '⥞', '⤲', '\u0093', '⇔', '㟾', 'ⵝ', '\u1779', '⟄', 'ঙ', '℈', '\u0088', '⇧', '㟮', 'ⵜ', '\u177F', '⟊', '渍', '渄', '湮', '倮', '悶', '仒', '時', '䟺', '暉', '炪', '樛', '借', '紝', '紑', '絹', '玲', '巗', '畉', '哙', '疍', '排', '礌', '䌶', '玾', '巏', '畏', '哏', '㊥', '㊢', '㋀', '㛷', 'ೃ', '㰟', 'ቷ', '㫙', '᬴', '㩩', '\uE98B', '\uE987', '\uE9ED', 'ힹ', '\uE73E', '쥐', '\uE1DA', '쁟', '\uE139', '\uF72F', '\uED99', 'ힸ', '\uE731', '쥚', '\uE1D5', '\uF7CC', '\uF7C7', '\uF7AB', '휅', 'ﾞ', '\uDE33', 'ｙ', '\uE947', '\uF3DD', '짧', '說', '휞', 'ﾞ', '\uDE1E', '㯫', '㯹', '㮃', '㍾', '╄', '㿿', 'ן', '㕜', 'ᬘ', '㎹', 'ሎ', '㍡', '╓', '㿵', 'נ', '㕓', 'ᬸ', '㎣', 'ሶ', '㍥', '╂', '릢', '리', '맋', '遐', '넂', '꜑', '붩', '融', '뜁', '饭', '뇚', '遽', '넮', 'ꜝ', '붱', '螋', '뜗', '쁎', '쁞', '쀤', '컛', '\uE0B1', '젗', '\uE99A', '죕', '\uDEED', '쑝', '﹩', '컽', '\uE0A2', '젝', '\uE992', '죚', '\uDEE8', '쑞', '﹫', '틹', '틪', '튒', '\uDA87', '\uFB09', '\uDA73', '챀', '훯', '\uECED', '\uDC5B', '\uF206', '\uDAA1', '\uFB3D', '\uDA74', '챒', '훐', '\uECD1', '\uDC42', '\uF232', '\uDAA8', 'ﬧ', '\uDA7B', '闡', '闬', '閍', '鶟', '밑', '鵡', '譟', '釻', 'ꯏ', '魣', '딱', '鶱', '밥', '鵬', '譄', '釽', 'ᄙ', 'ᄜ', 'ᅴ', '\u1941', '㣛', 'ᦗ', '྿', 'ᔥ', '俐', '俁', '侾', '䯛', '燸', '䅣', '漍', '䞟', '昄', '䝡', '具', '䯀', '燤', '䅀', '漀', '䞀', '昔', '䝝', '兵', '䯌', 'ꔾ', 'ꔷ', 'ꕑ', '굳', '賠', '궫', '뮧', 'ꅡ', '鬔', 'ꮄ', '藥', '교'};
            // The key's characters are used with index (i + position + 17) modulo the key length,
            // so every character of the key can take part.
            char[] key = "<DECRYPTION_KEY>".ToCharArray();
            stringCache = new string[112];
            decryptionKey = key;
            frmSetSettlement.RegisterResourceResolver();
        }

        /// <summary>
        /// Builds and styles the whole window, then fills it from symbol. currentMinTickValue goes
        /// only to underlyingDetails. A null symbol gives a fully styled but empty window with the
        /// default title.
        /// </summary>
        public frmUnderlyingInfo(DataFeed.SymbolSelection symbol, double currentMinTickValue)
        {
            // Must come before InitializeComponent. That method writes into tabHost's fields, so
            // with tabHost still null the first assignment would throw NullReferenceException.
            tabHost = new TabHost();

            InitializeComponent();
            // The icon path is built from an application-domain base directory and two decoded
            // parts. It is typed as object, so the 'as string' casts below yield null if the
            // result is not a string.
            object iconPath = SecurityDetailsControl.ResolveFilePath<string, string, string>(
                IxroLio.UI.Controls.CtlStrategyGreeksChart.GetBaseDirectory<System.AppDomain>(TShortPutExercisePosition.GetCurrentAppDomain(990, 'Ϝ'), 445, 409),
                IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685229, 3),
                IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031247017, 13L, 1, 3), '˧', 757);
            // The form icon is replaced only when the resolved file exists. Otherwise the icon set
            // by the designer resources stays.
            if (IxroLio.UI.Resources.frmEditOption.FileExists<string>(iconPath as string, 'Ϸ', 983))
            {
                IxroLio.UI.Resources.ctlEditOptionGeneral.SetFormIcon<DevComponents.DotNetBar.OfficeForm, System.Drawing.Icon>(this, new System.Drawing.Icon(iconPath as string), 133, 220);
            }

            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colorParameters;

            // The outer strip's background gradient is given a single colour, the current Metro
            // canvas colour. This makes the strip a flat fill that matches the window.
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable mainBackground =
                IxroLio.UI.Resources.CtlFuturesTermStructure.GetBackgroundGradient<DevComponents.DotNetBar.Rendering.SuperTabColorTable>(PortfolioHistoryDialog.GetTabStripColor<DevComponents.DotNetBar.SuperTabControl>(tabHost.mainTabs, 305, 340), 386, 464);

            System.Drawing.Color[] mainColors = new System.Drawing.Color[1];
            // colorParameters is reread from the style source before each use because
            // GetCanvasColor takes it by ref.
            colorParameters = frmShortPutExercise.GetMetroColorParameters(171, 'è');
            mainColors[0] = PortfolioHistoryDialog.GetCanvasColor(ref colorParameters, 460, 457);
            OptionStrategyEditor.SetGradientColors<DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable>(mainBackground, mainColors, 'Ǒ', 'Ƽ');

            DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable mainControlBox =
                IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.GetControlBoxDefault<DevComponents.DotNetBar.Rendering.SuperTabColorTable>(PortfolioHistoryDialog.GetTabStripColor<DevComponents.DotNetBar.SuperTabControl>(tabHost.mainTabs, 1001, 908), 815, 874);

            colorParameters = frmShortPutExercise.GetMetroColorParameters(503, 'ƴ');
            // Picks the control-box glyph colour from the canvas luminance. Above 127 counts as a
            // light canvas and takes GetStatusColor. At 127 or below it takes GetDefaultColor. For
            // example, a canvas of luminance 200 gets the first colour and one of 40 gets the
            // second.
            UnderlyingDetailsPanel.SetColorImage<DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable>(mainControlBox,
                (IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.GetColorLuminance(PortfolioHistoryDialog.GetCanvasColor(ref colorParameters, 377, 380), 107, 13) > 127) ? IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(45, 'j') : AbstractPartControl.GetDefaultColor(250, 129), 160, 141);

            // Repeats the same background and glyph steps for the inner strip, so both strips
            // follow one canvas colour.
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable secondaryBackground =
                IxroLio.UI.Resources.CtlFuturesTermStructure.GetBackgroundGradient<DevComponents.DotNetBar.Rendering.SuperTabColorTable>(PortfolioHistoryDialog.GetTabStripColor<DevComponents.DotNetBar.SuperTabControl>(tabHost.secondaryTabs, 520, 621), 435, 481);

            System.Drawing.Color[] secondaryColors = new System.Drawing.Color[1];
            colorParameters = frmShortPutExercise.GetMetroColorParameters(999, 'Τ');
            secondaryColors[0] = PortfolioHistoryDialog.GetCanvasColor(ref colorParameters, 475, 478);
            OptionStrategyEditor.SetGradientColors<DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable>(secondaryBackground, secondaryColors, 'έ', 'π');

            DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable secondaryControlBox =
                IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.GetControlBoxDefault<DevComponents.DotNetBar.Rendering.SuperTabColorTable>(PortfolioHistoryDialog.GetTabStripColor<DevComponents.DotNetBar.SuperTabControl>(tabHost.secondaryTabs, 761, 668), 309, 368);

            colorParameters = frmShortPutExercise.GetMetroColorParameters(109, '.');
            UnderlyingDetailsPanel.SetColorImage<DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable>(secondaryControlBox,
                (IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.GetColorLuminance(PortfolioHistoryDialog.GetCanvasColor(ref colorParameters, 505, 508), 164, 194) > 127) ? IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(130, 'Å') : AbstractPartControl.GetDefaultColor(688, 715), 108, 65);

            // optionsTabs gets the same treatment written directly against the library: a flat
            // canvas background, then a glyph colour chosen by luminance.
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable optionsBackground =
                PortfolioHistoryDialog.GetTabStripColor<DevComponents.DotNetBar.SuperTabControl>(optionsTabs, 770, 871).Background;

            optionsBackground.Colors = new System.Drawing.Color[] { DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor };

            DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable optionsControlBox = optionsTabs.TabStripColor.ControlBoxDefault;

            // A light canvas (luminance above 127) gets black glyphs and a dark one gets white.
            // For example, a luminance of 230 yields Color.Black.
            optionsControlBox.Image = (calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127) ? Color.Black : Color.White;

            // Each strip opens on its first page. For the outer strip that is the summary page,
            // whatever page order the user reordering left behind.
            tabHost.mainTabs.SelectedTabIndex = 0;
            tabHost.secondaryTabs.SelectedTabIndex = 0;
            optionsTabs.SelectedTabIndex = 0;

            // Without a symbol there is nothing to show. Styling is already done, so the early
            // return leaves a consistent but empty window.
            if (symbol == null)
            {
                return;
            }
            // The title is the symbol's name followed by a decoded suffix.
            this.Text = symbol.Name + IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(23, 27, 1119914086, 7);
            #region Tradables
            // Fills the security page and the settlement grid from the same symbol. The grid gets
            // the symbol's market id list.
            securityDetails.ShowSymbol(symbol);
            settlementGrid.PopulateSessionRows(symbol.MarketIDs);
            #endregion Tradables

            // The underlying page also receives the caller's current minimum tick value alongside
            // the symbol.
            underlyingDetails.ShowSymbolDetails(symbol, currentMinTickValue);

            // The remaining pages are filled in turn. Each call stands alone, so their order has
            // no effect on the results.
            brokerAccounts.LoadAccounts(symbol);
            tabHost.detailGrid.BindSymbolSelection(symbol);
            strategyPanel.ShowOptionInfo(symbol);
            tabHost.optionsGrid.PopulateSessionRows(symbol.OptionsMarketIDs);
        }
        #endregion ctor

        #region Event handing
        /// <summary>
        /// Releases tabHost.components when disposing and it is set, then always calls the base
        /// Dispose. Because tabHost is created first in the constructor, it is non-null here for
        /// any form that got past that line.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (tabHost.components != null))
            {
                tabHost.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager m = new System.ComponentModel.ComponentResourceManager(typeof(frmUnderlyingInfo));
            tabHost.mainTabs = new DevComponents.DotNetBar.SuperTabControl();
            tabHost.mainTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            tabHost.secondaryTabs = new DevComponents.DotNetBar.SuperTabControl();
            securityPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            securityDetails = new SecurityDetailsControl();
            securityTabItem = new DevComponents.DotNetBar.SuperTabItem();
            tabHost.secondaryPanelA = new DevComponents.DotNetBar.SuperTabControlPanel();
            brokerAccounts = new BrokerAccountsPanel();
            brokerTabItem = new DevComponents.DotNetBar.SuperTabItem();
            tabHost.secondaryPanelB = new DevComponents.DotNetBar.SuperTabControlPanel();
            underlyingDetails = new UnderlyingDetailsPanel();
            underlyingTabItem = new DevComponents.DotNetBar.SuperTabItem();
            settlementPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            settlementGrid = new SettlementGridControl();
            settlementTabItem = new DevComponents.DotNetBar.SuperTabItem();
            tabHost.summaryTabItem = new DevComponents.DotNetBar.SuperTabItem();
            optionsPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            optionsTabs = new DevComponents.DotNetBar.SuperTabControl();
            tabHost.thirdPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            strategyPanel = new StrategyPanelHost();
            strategyTabItem = new DevComponents.DotNetBar.SuperTabItem();
            optionsGridPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            tabHost.optionsGrid = new SettlementGridControl();
            optionsGridTabItem = new DevComponents.DotNetBar.SuperTabItem();
            tabHost.dividendsTabItem = new DevComponents.DotNetBar.SuperTabItem();
            symbolPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            tabHost.detailGrid = new SymbolSelectionPanel();
            tabHost.accountTabItem = new DevComponents.DotNetBar.SuperTabItem();
            mainPanel = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(tabHost.mainTabs)).BeginInit();
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SuspendControlLayout<System.Windows.Forms.Control>(tabHost.mainTabs, 'P', 77);
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SuspendControlLayout<System.Windows.Forms.Control>(tabHost.mainTabPanel, 'ϡ', 1020);
            ((System.ComponentModel.ISupportInitialize)(tabHost.secondaryTabs)).BeginInit();
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SuspendControlLayout<System.Windows.Forms.Control>(tabHost.secondaryTabs, 'ɸ', 613);
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SuspendControlLayout<System.Windows.Forms.Control>(securityPanel, 'G', 90);
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SuspendControlLayout<System.Windows.Forms.Control>(tabHost.secondaryPanelA, '˧', 762);
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SuspendControlLayout<System.Windows.Forms.Control>(tabHost.secondaryPanelB, 'Ƙ', 389);
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SuspendControlLayout<System.Windows.Forms.Control>(settlementPanel, 'Õ', 200);
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SuspendControlLayout<System.Windows.Forms.Control>(optionsPanel, 'ϫ', 1014);
            ((System.ComponentModel.ISupportInitialize)(optionsTabs)).BeginInit();
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SuspendControlLayout<System.Windows.Forms.Control>(optionsTabs, 'ĭ', 304);
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SuspendControlLayout<System.Windows.Forms.Control>(tabHost.thirdPanel, '\u000E', 19);
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SuspendControlLayout<System.Windows.Forms.Control>(optionsGridPanel, 'Ã', 222);
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SuspendControlLayout<System.Windows.Forms.Control>(symbolPanel, 'ȧ', 570);
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SuspendControlLayout<System.Windows.Forms.Control>(mainPanel, 'ι', 932);
            UnderlyingEditorControl.RefreshControlLayout<System.Windows.Forms.Control>(this, 966, 'Ͽ');

            DividendsEditor.SetItemName<string, DevComponents.DotNetBar.BaseItem>(BrokerAccountsPanel.GetCloseBox<DevComponents.DotNetBar.SuperTabControlBox>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(tabHost.mainTabs, 'ʁ', 652), 97, 125), IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(4, 17, 1119915175, 1), 'Č', 'Đ');
            DividendsEditor.SetItemName<string, DevComponents.DotNetBar.BaseItem>(BrokerAccountsPanel.GetMenuBox<DevComponents.DotNetBar.SuperTabControlBox>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(tabHost.mainTabs, 'ȵ', 568), 44, 15), IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(24, 21, 1119915174, 0), '˧', '˻');
            DividendsEditor.SetItemName<string, DevComponents.DotNetBar.BaseItem>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(tabHost.mainTabs, 'Ʌ', 584), IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(19, 19, 1119915172, 2), 'ï', 'ó');
            IxroLio.UI.Resources.frmEditDividends.AddSubItems<DevComponents.DotNetBar.SubItemsCollection>(IxroLio.UI.Controls.CtlFuturesTermStructure.GetSubItems<DevComponents.DotNetBar.BaseItem>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(tabHost.mainTabs, 'ż', 369), 513, 600), new DevComponents.DotNetBar.BaseItem[] {
                BrokerAccountsPanel.GetMenuBox<DevComponents.DotNetBar.SuperTabControlBox>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(tabHost.mainTabs, 'Ȃ', 527), 75, 104),
                BrokerAccountsPanel.GetCloseBox<DevComponents.DotNetBar.SuperTabControlBox>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(tabHost.mainTabs, 'ˌ', 705), 86, 74)}, 772, 858);
            GetControls<System.Windows.Forms.Control>(tabHost.mainTabs, 152, '¿').Add(tabHost.mainTabPanel);
            GetControls<System.Windows.Forms.Control>(tabHost.mainTabs, 543, 'ȸ').Add(optionsPanel);
            GetControls<System.Windows.Forms.Control>(tabHost.mainTabs, 365, 'Ŋ').Add(symbolPanel);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, tabHost.mainTabs, DecryptString(1690285893, typeof(IxroLio.UI.Resources.frmSelectOptions), null, 6), 'ť', 268);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(tabHost.mainTabs, DecryptString(1690285893, typeof(DividendsForm.ColumnId), null, 6), 60, 37);
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SetReorderTabsEnabled<DevComponents.DotNetBar.SuperTabControl>(tabHost.mainTabs, true, 704, '˞');
            IxroLio.UI.Forms.Securities.frmSelectOptions.SetSelectedTabIndex<DevComponents.DotNetBar.SuperTabControl>(tabHost.mainTabs, 0, 428, 467);
            IxroLio.UI.Resources.frmEditDividends.AddSubItems<DevComponents.DotNetBar.SubItemsCollection>(IxroLio.UI.Resources.frmEditOption.GetTabItems<DevComponents.DotNetBar.SuperTabControl>(tabHost.mainTabs, '̙', 769), new DevComponents.DotNetBar.BaseItem[] {
                tabHost.summaryTabItem,
                tabHost.accountTabItem,
                tabHost.dividendsTabItem}, 923, 965);
            BrokerAccountsPanel.SetTabStyle<DevComponents.DotNetBar.SuperTabControl>(tabHost.mainTabs, (DevComponents.DotNetBar.eSuperTabStyle)3, 'Ȓ', 522);

            GetControls<System.Windows.Forms.Control>(tabHost.mainTabPanel, 690, 'ʕ').Add(tabHost.secondaryTabs);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, tabHost.mainTabPanel, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246543, 0L, 2, 0), 'ϊ', 931);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(tabHost.mainTabPanel, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246536, 6L, 7, 7), 667, 642);
            BrokerAccountsPanel.SetTabItem<DevComponents.DotNetBar.SuperTabItem, DevComponents.DotNetBar.SuperTabControlPanel>(tabHost.mainTabPanel, tabHost.summaryTabItem, 170, 134);

            DividendsEditor.SetItemName<string, DevComponents.DotNetBar.BaseItem>(BrokerAccountsPanel.GetCloseBox<DevComponents.DotNetBar.SuperTabControlBox>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(tabHost.secondaryTabs, 'Λ', 918), 279, 267), IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(11, 16, 1119915171, 5), 'ƅ', 'ƙ');
            DividendsEditor.SetItemName<string, DevComponents.DotNetBar.BaseItem>(BrokerAccountsPanel.GetMenuBox<DevComponents.DotNetBar.SuperTabControlBox>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(tabHost.secondaryTabs, '˯', 738), 367, 332), IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(22, 12, 1119915170, 4), 'Ƣ', 'ƾ');
            DividendsEditor.SetItemName<string, DevComponents.DotNetBar.BaseItem>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(tabHost.secondaryTabs, 'ƕ', 408), IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(2, 21, 1119915173, 3), 'ζ', 'Ϊ');
            IxroLio.UI.Resources.frmEditDividends.AddSubItems<DevComponents.DotNetBar.SubItemsCollection>(IxroLio.UI.Controls.CtlFuturesTermStructure.GetSubItems<DevComponents.DotNetBar.BaseItem>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(tabHost.secondaryTabs, 'u', 120), 85, 12), new DevComponents.DotNetBar.BaseItem[] {
                BrokerAccountsPanel.GetMenuBox<DevComponents.DotNetBar.SuperTabControlBox>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(tabHost.secondaryTabs, 'Ɖ', 388), 287, 316),
                BrokerAccountsPanel.GetCloseBox<DevComponents.DotNetBar.SuperTabControlBox>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(tabHost.secondaryTabs, 'ͬ', 865), 624, 620)}, 40, 118);
            GetControls<System.Windows.Forms.Control>(tabHost.secondaryTabs, 543, 'ȸ').Add(securityPanel);
            GetControls<System.Windows.Forms.Control>(tabHost.secondaryTabs, 699, 'ʜ').Add(tabHost.secondaryPanelA);
            GetControls<System.Windows.Forms.Control>(tabHost.secondaryTabs, 753, '˖').Add(tabHost.secondaryPanelB);
            GetControls<System.Windows.Forms.Control>(tabHost.secondaryTabs, 88, '\u007F').Add(settlementPanel);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, tabHost.secondaryTabs, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(21, 12, 1119915238, 0), '\u0090', 249);
            DividendsEditor.ApplyTabOptions<DevComponents.DotNetBar.SuperTabControl>(tabHost.secondaryTabs, false, 109, 114);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(tabHost.secondaryTabs, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(1, 0, 1119915233, 7), 463, 470);
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SetReorderTabsEnabled<DevComponents.DotNetBar.SuperTabControl>(tabHost.secondaryTabs, true, 870, '\u0378');
            IxroLio.UI.Forms.Securities.frmSelectOptions.SetSelectedTabIndex<DevComponents.DotNetBar.SuperTabControl>(tabHost.secondaryTabs, 0, 189, 194);
            IxroLio.UI.Resources.frmBuySell.ApplyTabAlignment<DevComponents.DotNetBar.SuperTabControl>(tabHost.secondaryTabs, DevComponents.DotNetBar.eTabStripAlignment.Top, 460, 'Ǜ');
            IxroLio.UI.Resources.frmEditDividends.AddSubItems<DevComponents.DotNetBar.SubItemsCollection>(IxroLio.UI.Resources.frmEditOption.GetTabItems<DevComponents.DotNetBar.SuperTabControl>(tabHost.secondaryTabs, 'ñ', 233), new DevComponents.DotNetBar.BaseItem[] {
                securityTabItem,
                settlementTabItem,
                underlyingTabItem,
                brokerTabItem}, 212, 138);
            BrokerAccountsPanel.SetTabStyle<DevComponents.DotNetBar.SuperTabControl>(tabHost.secondaryTabs, (DevComponents.DotNetBar.eSuperTabStyle)3, 'Ũ', 368);

            GetControls<System.Windows.Forms.Control>(securityPanel, 373, 'Œ').Add(securityDetails);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, securityPanel, DecryptString(1690285892, typeof(IxroLio.UI.Forms.Chain.frmCustomFilterStrikes.StrikeFilterItem), null, 3), 'ʴ', 733);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(securityPanel, DecryptString(1690285892, typeof(UnderlyingEditorControl), null, 3), 472, 449);
            BrokerAccountsPanel.SetTabItem<DevComponents.DotNetBar.SuperTabItem, DevComponents.DotNetBar.SuperTabControlPanel>(securityPanel, securityTabItem, 293, 265);

            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, securityDetails, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(7, null, null, 823596179), 'ƿ', 470);
            IxroLio.UI.Resources.CtlFuturesTermStructure.SetForeColor<System.Windows.Forms.Control>(securityDetails, AbstractPartControl.GetDefaultColor(245, 142), 992, 899);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(securityDetails, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(0, null, null, 823596180), 799, 774);

            IxroLio.UI.Controls.CtlFuturesTermStructure.SetAttachedControl<System.Windows.Forms.Control, DevComponents.DotNetBar.SuperTabItem>(securityTabItem, securityPanel, 'ͼ', 893);
            AbstractPartControl.SetGlobalItem<DevComponents.DotNetBar.BaseItem>(securityTabItem, false, 'ͫ', 866);
            DividendsEditor.SetItemName<string, DevComponents.DotNetBar.BaseItem>(securityTabItem, IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685564, 4), 'ʊ', 'ʖ');
            IxroLio.UI.Resources.ctlStrategyMixedLegs.SetTabColor<DevComponents.DotNetBar.SuperTabItem>(securityTabItem, (DevComponents.DotNetBar.eTabItemColor)16, 471, 'ƌ');
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, securityTabItem, IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685525, 5), 'Ͷ', 799);

            GetControls<System.Windows.Forms.Control>(tabHost.secondaryPanelA, 920, 'ο').Add(brokerAccounts);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, tabHost.secondaryPanelA, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(0, null, null, 823596191), '͋', 802);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(tabHost.secondaryPanelA, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(3, null, null, 823596188), 488, 497);
            BrokerAccountsPanel.SetTabItem<DevComponents.DotNetBar.SuperTabItem, DevComponents.DotNetBar.SuperTabControlPanel>(tabHost.secondaryPanelA, brokerTabItem, 52, 24);

            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, brokerAccounts, UnderlyingEditor.LookupText(null, 351886693, 3, null), 'ǀ', 425);
            IxroLio.UI.Resources.CtlFuturesTermStructure.SetForeColor<System.Windows.Forms.Control>(brokerAccounts, AbstractPartControl.GetDefaultColor(415, 484), 195, 160);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(brokerAccounts, UnderlyingEditor.LookupText(null, 351886695, 1, null), 852, 845);

            IxroLio.UI.Controls.CtlFuturesTermStructure.SetAttachedControl<System.Windows.Forms.Control, DevComponents.DotNetBar.SuperTabItem>(brokerTabItem, tabHost.secondaryPanelA, '\u0086', 135);
            AbstractPartControl.SetGlobalItem<DevComponents.DotNetBar.BaseItem>(brokerTabItem, false, 'á', 232);
            DividendsEditor.SetItemName<string, DevComponents.DotNetBar.BaseItem>(brokerTabItem, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031247110, 13L, 5, 2), '8', '$');
            IxroLio.UI.Resources.ctlStrategyMixedLegs.SetTabColor<DevComponents.DotNetBar.SuperTabItem>(brokerTabItem, (DevComponents.DotNetBar.eTabItemColor)19, 565, 'ɮ');
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, brokerTabItem, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031245548, 15L, 11, 2), 'R', 59);

            GetControls<System.Windows.Forms.Control>(tabHost.secondaryPanelB, 666, 'ʽ').Add(underlyingDetails);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, tabHost.secondaryPanelB, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(4, 15, 1119914056, 3), 'ɧ', 526);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(tabHost.secondaryPanelB, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(20, 27, 1119914062, 5), 321, 344);
            BrokerAccountsPanel.SetTabItem<DevComponents.DotNetBar.SuperTabItem, DevComponents.DotNetBar.SuperTabControlPanel>(tabHost.secondaryPanelB, underlyingTabItem, 724, 760);

            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, underlyingDetails, UnderlyingEditor.LookupText(null, 351885604, 5, null), '\u0095', 252);
            IxroLio.UI.Resources.CtlFuturesTermStructure.SetForeColor<System.Windows.Forms.Control>(underlyingDetails, AbstractPartControl.GetDefaultColor(908, 1015), 430, 461);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(underlyingDetails, UnderlyingEditor.LookupText(null, 351885602, 3, null), 298, 307);

            IxroLio.UI.Controls.CtlFuturesTermStructure.SetAttachedControl<System.Windows.Forms.Control, DevComponents.DotNetBar.SuperTabItem>(underlyingTabItem, tabHost.secondaryPanelB, 'ƅ', 388);
            AbstractPartControl.SetGlobalItem<DevComponents.DotNetBar.BaseItem>(underlyingTabItem, false, 'ǃ', 458);
            DividendsEditor.SetItemName<string, DevComponents.DotNetBar.BaseItem>(underlyingTabItem, DecryptString(1690285015, typeof(IxroLio.UI.Forms.Chain.frmCustomFilterStrikes.IdentityCache), null, 5), 'ˎ', '˒');
            IxroLio.UI.Resources.ctlStrategyMixedLegs.SetTabColor<DevComponents.DotNetBar.SuperTabItem>(underlyingTabItem, (DevComponents.DotNetBar.eTabItemColor)18, 831, 'ͤ');
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, underlyingTabItem, DecryptString(1690284966, typeof(IxroLio.UI.Controls.Parts.CtlStrategyTrades), null, 4), '\u0016', 127);

            GetControls<System.Windows.Forms.Control>(settlementPanel, 676, 'ʃ').Add(settlementGrid);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, settlementPanel, UnderlyingEditor.LookupText(null, 351885608, 2, null), 'â', 139);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(settlementPanel, UnderlyingEditor.LookupText(null, 351885609, 3, null), 151, 142);
            BrokerAccountsPanel.SetTabItem<DevComponents.DotNetBar.SuperTabItem, DevComponents.DotNetBar.SuperTabControlPanel>(settlementPanel, settlementTabItem, 326, 362);

            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, settlementGrid, IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685523, 6), 'ŗ', 318);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(settlementGrid, IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685527, 2), 716, 725);

            IxroLio.UI.Controls.CtlFuturesTermStructure.SetAttachedControl<System.Windows.Forms.Control, DevComponents.DotNetBar.SuperTabItem>(settlementTabItem, settlementPanel, 'λ', 954);
            AbstractPartControl.SetGlobalItem<DevComponents.DotNetBar.BaseItem>(settlementTabItem, false, '¦', 175);
            DividendsEditor.SetItemName<string, DevComponents.DotNetBar.BaseItem>(settlementTabItem, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(13, 25, 1119914050, 6), 'ǘ', 'Ǆ');
            IxroLio.UI.Resources.ctlStrategyMixedLegs.SetTabColor<DevComponents.DotNetBar.SuperTabItem>(settlementTabItem, (DevComponents.DotNetBar.eTabItemColor)17, 906, 'ϑ');
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, settlementTabItem, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(16, 12, 1119914065, 4), 'ǔ', 445);

            IxroLio.UI.Controls.CtlFuturesTermStructure.SetAttachedControl<System.Windows.Forms.Control, DevComponents.DotNetBar.SuperTabItem>(tabHost.summaryTabItem, tabHost.mainTabPanel, 'N', 79);
            AbstractPartControl.SetGlobalItem<DevComponents.DotNetBar.BaseItem>(tabHost.summaryTabItem, false, '\u0013', 26);
            DividendsEditor.SetItemName<string, DevComponents.DotNetBar.BaseItem>(tabHost.summaryTabItem, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(0, null, null, 823596162), '͊', '͖');
            IxroLio.UI.Resources.ctlStrategyMixedLegs.SetTabColor<DevComponents.DotNetBar.SuperTabItem>(tabHost.summaryTabItem, (DevComponents.DotNetBar.eTabItemColor)16, 925, 'φ');
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, tabHost.summaryTabItem, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(6, null, null, 823595651), 'ț', 626);

            GetControls<System.Windows.Forms.Control>(optionsPanel, 237, 'Ê').Add(optionsTabs);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, optionsPanel, UnderlyingEditor.LookupText(null, 351886685, 3, null), 'ǌ', 421);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(optionsPanel, UnderlyingEditor.LookupText(null, 351886686, 0, null), 400, 393);
            BrokerAccountsPanel.SetTabItem<DevComponents.DotNetBar.SuperTabItem, DevComponents.DotNetBar.SuperTabControlPanel>(optionsPanel, tabHost.dividendsTabItem, 694, 666);

            DividendsEditor.SetItemName<string, DevComponents.DotNetBar.BaseItem>(BrokerAccountsPanel.GetCloseBox<DevComponents.DotNetBar.SuperTabControlBox>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(optionsTabs, 'Š', 365), 567, 555), IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(6, 1, 1119915173, 3), 'Ÿ', 'Ť');
            DividendsEditor.SetItemName<string, DevComponents.DotNetBar.BaseItem>(BrokerAccountsPanel.GetMenuBox<DevComponents.DotNetBar.SuperTabControlBox>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(optionsTabs, 'Ơ', 429), 132, 167), IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(9, 26, 1119915172, 2), 'ˍ', 'ˑ');
            DividendsEditor.SetItemName<string, DevComponents.DotNetBar.BaseItem>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(optionsTabs, '˳', 766), IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(21, 14, 1119915168, 6), 'Ϟ', 'ς');
            IxroLio.UI.Resources.frmEditDividends.AddSubItems<DevComponents.DotNetBar.SubItemsCollection>(IxroLio.UI.Controls.CtlFuturesTermStructure.GetSubItems<DevComponents.DotNetBar.BaseItem>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(optionsTabs, 'ɏ', 578), 570, 611), new DevComponents.DotNetBar.BaseItem[] {
                BrokerAccountsPanel.GetMenuBox<DevComponents.DotNetBar.SuperTabControlBox>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(optionsTabs, 'ƍ', 384), 802, 769),
                BrokerAccountsPanel.GetCloseBox<DevComponents.DotNetBar.SuperTabControlBox>(IxroLio.UI.Resources.ctlEditUnderlyingGeneral.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(optionsTabs, '¾', 179), 426, 438)}, 837, 795);
            GetControls<System.Windows.Forms.Control>(optionsTabs, 966, 'ϡ').Add(tabHost.thirdPanel);
            GetControls<System.Windows.Forms.Control>(optionsTabs, 664, 'ʿ').Add(optionsGridPanel);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, optionsTabs, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(8, null, null, 823596185), '̝', 884);
            DividendsEditor.ApplyTabOptions<DevComponents.DotNetBar.SuperTabControl>(optionsTabs, false, 913, 910);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(optionsTabs, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(4, null, null, 823596181), 378, 355);
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.SetReorderTabsEnabled<DevComponents.DotNetBar.SuperTabControl>(optionsTabs, true, 682, 'ʴ');
            IxroLio.UI.Forms.Securities.frmSelectOptions.SetSelectedTabIndex<DevComponents.DotNetBar.SuperTabControl>(optionsTabs, 0, 988, 931);
            IxroLio.UI.Resources.frmBuySell.ApplyTabAlignment<DevComponents.DotNetBar.SuperTabControl>(optionsTabs, DevComponents.DotNetBar.eTabStripAlignment.Top, 242, 'å');
            IxroLio.UI.Resources.frmEditDividends.AddSubItems<DevComponents.DotNetBar.SubItemsCollection>(IxroLio.UI.Resources.frmEditOption.GetTabItems<DevComponents.DotNetBar.SuperTabControl>(optionsTabs, 'ʎ', 662), new DevComponents.DotNetBar.BaseItem[] {
                strategyTabItem,
                optionsGridTabItem}, 986, 900);
            BrokerAccountsPanel.SetTabStyle<DevComponents.DotNetBar.SuperTabControl>(optionsTabs, (DevComponents.DotNetBar.eSuperTabStyle)3, 'ʨ', 688);

            GetControls<System.Windows.Forms.Control>(tabHost.thirdPanel, 93, 'z').Add(strategyPanel);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(m, tabHost.thirdPanel, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031247138, 15L, 8, 6), 'A', 40);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(tabHost.thirdPanel, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031247138, 6L, 7, 6), 510, 487);
            tabHost.thirdPanel.TabItem = strategyTabItem;

            m.ApplyResources(strategyPanel, UnderlyingEditor.LookupText(null, 351885619, 8, null));
            strategyPanel.ForeColor = System.Drawing.Color.White;
            strategyPanel.Name = UnderlyingEditor.LookupText(null, 351885627, 0, null);

            strategyTabItem.AttachedControl = tabHost.thirdPanel;
            strategyTabItem.GlobalItem = false;
            strategyTabItem.Name = UnderlyingEditor.LookupText(null, 351885614, 1, null);
            strategyTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            m.ApplyResources(strategyTabItem, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(29, 15, 1119915070, 0));

            optionsGridPanel.Controls.Add(tabHost.optionsGrid);
            m.ApplyResources(optionsGridPanel, UnderlyingEditor.LookupText(null, 351886479, 0, null));
            optionsGridPanel.Name = UnderlyingEditor.LookupText(null, 351886479, 0, null);
            optionsGridPanel.TabItem = optionsGridTabItem;

            m.ApplyResources(tabHost.optionsGrid, UnderlyingEditor.LookupText(null, 351885630, 8, null));
            tabHost.optionsGrid.Name = UnderlyingEditor.LookupText(null, 351885618, 4, null);

            optionsGridTabItem.AttachedControl = optionsGridPanel;
            optionsGridTabItem.GlobalItem = false;
            optionsGridTabItem.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031245549, 3L, 15, 4);
            optionsGridTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            m.ApplyResources(optionsGridTabItem, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031247167, 11L, 3, 0));

            tabHost.dividendsTabItem.AttachedControl = optionsPanel;
            tabHost.dividendsTabItem.GlobalItem = false;
            tabHost.dividendsTabItem.Name = IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685531, 5);
            tabHost.dividendsTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            m.ApplyResources(tabHost.dividendsTabItem, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(14, 12, 1119915246, 4));

            symbolPanel.Controls.Add(tabHost.detailGrid);
            m.ApplyResources(symbolPanel, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(3, null, null, 823595658));
            symbolPanel.Name = IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(2, null, null, 823595659);
            symbolPanel.TabItem = tabHost.accountTabItem;

            m.ApplyResources(tabHost.detailGrid, IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909684229, 6));
            tabHost.detailGrid.Name = IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909684225, 2);

            tabHost.accountTabItem.AttachedControl = symbolPanel;
            tabHost.accountTabItem.GlobalItem = false;
            tabHost.accountTabItem.Name = DecryptString(1690284962, typeof(LegendMarker), null, 5);
            tabHost.accountTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            m.ApplyResources(tabHost.accountTabItem, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246486, 11L, 1, 7));

            mainPanel.CanvasColor = System.Drawing.Color.Empty;
            mainPanel.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            mainPanel.Controls.Add(tabHost.mainTabs);
            mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            m.ApplyResources(mainPanel, UnderlyingEditor.LookupText(null, 351885624, 4, null));
            mainPanel.Name = UnderlyingEditor.LookupText(null, 351885630, 2, null);
            mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            mainPanel.Style.BackColor1.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)51;
            mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            mainPanel.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
            mainPanel.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            mainPanel.Style.GradientAngle = 90;

            m.ApplyResources(this, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(2, 28, 1119915157, 7));
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(mainPanel);
            this.DoubleBuffered = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031245563, 10L, 4, 1);
            ((System.ComponentModel.ISupportInitialize)(tabHost.mainTabs)).EndInit();
            tabHost.mainTabs.ResumeLayout(false);
            tabHost.mainTabPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(tabHost.secondaryTabs)).EndInit();
            tabHost.secondaryTabs.ResumeLayout(false);
            securityPanel.ResumeLayout(false);
            tabHost.secondaryPanelA.ResumeLayout(false);
            tabHost.secondaryPanelB.ResumeLayout(false);
            settlementPanel.ResumeLayout(false);
            optionsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(optionsTabs)).EndInit();
            optionsTabs.ResumeLayout(false);
            tabHost.thirdPanel.ResumeLayout(false);
            optionsGridPanel.ResumeLayout(false);
            symbolPanel.ResumeLayout(false);
            mainPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code

        #endregion Event handing

        #region Methods

        /// <summary>
        /// Returns the string for an id and salt, decoding it at most once per cache slot. type and
        /// assembly are not read, so only id and salt choose the entry. The two calls in this file
        /// with id 1690285893 and salt 6 therefore get the same string.
        /// </summary>
        internal static string DecryptString(int id, System.Type type, System.Reflection.Assembly assembly, int salt)
        {
            // Offset of the entry within encryptedStrings. For example, id 1690285893 with salt 6:
            // 1690285893 XOR 1690285928 is 45, and 45 XOR 6 is 43.
            int offset = id ^ 1690285928 ^ salt;
            char[] data = encryptedStrings;
            // The cache slot is the XOR of the entry's third and first characters. It is computed
            // before any decoding so a cached string returns at once.
            int slot = data[offset + 2] ^ data[offset];

            string cached = stringCache[slot];
            if (cached != null)
                return cached;

            char seed = data[offset];
            // The second character XOR the seed gives a length header. Decoded characters start
            // three places after the offset.
            int header = data[offset + 1] ^ seed;
            int position = offset + 3;
            // The low five bits form the length's low part, and bits 6 to 15, shifted right by
            // one, sit above them. Bit 5 is a flag. For example, header 69 gives 69&31 = 5 and
            // (69&65472)>>1 = 32, so length is 37, and bit 32 is clear, so no extension follows.
            int length = header & 31 | (header & 65472) >> 1;
            if ((header & 32) != 0)
                length = length << 15 | data[position++] ^ seed;

            StringBuilder builder = new StringBuilder();
            // Reads the payload from its last character back to its first: i = 1 takes
            // data[position + length - 1] and i = length takes data[position]. Each character is
            // XORed with the seed and a key character chosen from i and position. A length of 0
            // gives an empty string, which is cached like any other.
            for (int i = 1; i <= length; i++)
            {
                builder.Append((char)(seed ^ data[position + length - i] ^ decryptionKey[(i + position + 17) % decryptionKey.Length]));
            }

            string result = builder.ToString();
            // The result is stored under its slot, so later calls for any id and salt that lead to
            // this slot return it without decoding.
            stringCache[slot] = result;
            return result;
        }

        /// <summary>
        /// Returns the panel's column collection. This wrapper and those below ignore their key
        /// arguments and only forward to one member.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridColumnCollection GetColumns<T0>(T0 panel, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            return panel.Columns;
        }

        /// <summary>
        /// Forwards to TradeList.RemoveTrade with flag passed through unchanged. Its effect is
        /// whatever that method does.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void RemoveTradeFromList<T0, T1>(T1 tradeList, T0 trade, bool flag, short key1, int key2)
            where T0 : galdaLio.Trades.Trade
            where T1 : galdaLio.Trades.TradeList
        {
            tradeList.RemoveTrade(trade, flag);
        }

        /// <summary>
        /// Returns the control's child collection. InitializeComponent uses this to nest panels and
        /// controls, so the order of Add calls there sets each control's child order.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.Control.ControlCollection GetControls<T0>(T0 control, int key1, char key2) where T0 : System.Windows.Forms.Control
        {
            return control.Controls;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorder<T0>(T0 style, DevComponents.DotNetBar.eBorderType border, int key1, char key2) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            style.Border = border;
        }

        [System.Security.SecuritySafeCritical]
        internal static object GetTag<T0>(T0 element, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            return element.Tag;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridColumnHeader GetColumnHeader<T0>(T0 panel, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            return panel.ColumnHeader;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorderWidth<T0>(T0 legendItem, int width, int key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.LegendItem
        {
            legendItem.BorderWidth = width;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color GetBackgroundTopColor<T0>(T0 settings, char key1, short key2) where T0 : galdaLio.Portfolio.PortfolioViewHistoryDataSettings
        {
            return settings.BackgroundTopColor;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetColumnSpan2<T0, T1>(T1 tableLayout, T0 control, int span, int key1, short key2)
            where T0 : System.Windows.Forms.Control
            where T1 : System.Windows.Forms.TableLayoutPanel
        {
            tableLayout.SetColumnSpan(control, span);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDividendAmount<T0>(T0 entry, double value, char key1, int key2) where T0 : renlaVel.DividendEntry
        {
            // Only here do the extra arguments matter: when key1 XOR key2 equals 55 the value goes
            // to DividendAmount, otherwise to TaxationPercent. For example, key1 'A' (65) with
            // key2 118 gives 65 XOR 118 = 55 and sets the amount, while 'A' with 0 gives 65 and
            // sets the tax percent.
            if ((key1 ^ key2) - 55 == 0)
                entry.DividendAmount = value;
            else
                entry.TaxationPercent = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTabLayoutType<T0>(T0 tabControl, DevComponents.DotNetBar.eSuperTabLayoutType layoutType, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            tabControl.TabLayoutType = layoutType;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCornerType<T0>(T0 style, DevComponents.DotNetBar.eCornerType cornerType, short key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.CornerType = cornerType;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAllowWrap<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.Tbool allowWrap, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle
        {
            style.AllowWrap = allowWrap;
        }

        /// <summary>
        /// Closes the given form through the standard Form.Close, with its usual closing events.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void CloseForm<T0>(T0 form, short key1, int key2) where T0 : System.Windows.Forms.Form
        {
            form.Close();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorderTopColorSchemePart<T0>(T0 style, DevComponents.DotNetBar.eColorSchemePart part, char key1, char key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderTopColorSchemePart = part;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetStep<T0>(T0 settings, short key1, short key2) where T0 : galdaLio.Strategies.ChainStrikeRangeSettings
        {
            return settings.Step;
        }

        /// <summary>
        /// Takes the colour by ref, so there is no copy, and returns its 32-bit ARGB value.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int ToArgb(ref System.Drawing.Color color, short key1, short key2)
        {
            return color.ToArgb();
        }

        /// <summary>
        /// Sets the column's EditorType to the given type instance. T1 is constrained to
        /// System.Type, so any type object is accepted here.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetEditorType<T0, T1>(T0 column, T1 editorType, int key1, char key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
            where T1 : System.Type
        {
            column.EditorType = editorType;
        }
        #endregion Methods
    }
}
