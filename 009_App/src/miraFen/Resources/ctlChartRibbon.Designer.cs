#pragma warning disable 1591

using System;
using System.Text;
using App.Charting;

namespace miraFen.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class ctlChartRibbon {
        
        private static global::System.Resources.ResourceManager resourceManager;

        private static global::System.Globalization.CultureInfo resourceCulture;

        private static readonly char[] keyChars;

        private static readonly char[] encodedChars;

        private static readonly string[] decodedStrings;

        internal ctlChartRibbon() {
        }
        
        [global::System.Security.SecuritySafeCritical]
        static ctlChartRibbon() {
            encodedChars = new char[]{'\uF0BD', '\uF0B8', '\uF0BD', '\uEF01', '\uE14C', '앑', '\uE129', '큷', '碬', '碮', '碭', '秤', '䣪', '\uF65C', '\uF65E', '\uF65E', '챟', '\uDC02', '꧘', '꧐', '\uA9DB', '록', '襑', '諿', '茞', '鍪', '똹', '꣥', '賫', '싟', '식', '싛', '\uF8D7', '\uE894', '鷸', '鷺', '鷽', '鳜', '료', '謘', '謚', '謞', '뭖', '룾', '\uDD28', '\uDD2A', '\uDD2F', '\uF764', '퉇', '앴', '야', '야', '\uE5FF', '\uE655', '\uEFBE', '￢', '\uDAF2', '퓂', '\uE040', '쐼', '数', '數', '敹', '璍', '傓', '瓱', '䗳', '䙿', '俵', '伦', '樒', '盻', '盳', '盱', '尵', '䱧', '楕', '朎', '䌶', '朵', '䚵', '䔞', '泿', '泽', '泴', '淂', '䧓', '䧞', '䧜', '䧒', '禇', '稰', 'ᰧ', 'ᰦ', 'ᰪ', '\uF399', '\uE94F', '\uE947', '\uE941', '쩬', '쎃', '폕', '\uF6ED', '\uF89E', '\uDCE5', '\uE80F', '\uD90C', '\uDCAB', '\uDCA3', '\uDCA4', '\uE94A', '촬', 'ﰤ', 'ﾀ', '\uF649', '\uE67E', '폘', '\uDD90', '烀', '灘', '烐', '䩆', '漼', '愣', '䕤', '愚', '倇', '叵', '娀', '䩘', '潦', '愌', '䕬', '愀', '偋', '句', '娅', '䩚', '潽', '愽', '䔨', '慏', '偺', '厦', '娀', '䩈', '潦', '愊', '䕤', '愍', '倎', '叻', '婙', '䩀', '漯', '慢', '䕡', '愀', '偅', '叵', '娂', '䩩', '漯', '慵', '䕤', '慝', '借', '叽', '婋', '䨁', '潻', '愶', '䔱', '慏', '偃', '叇', '婋', '䨖', '漯', '慿', '䔹', '愐', '偕', '厡', '婋', '䩉', '潠', '愾', '䕤', '慐', '偁', '史', '娸', '䨛', '潨', '愶', '䔭', '慌', '假', '叧', '娙', '䩯', '漯', '愿', '䔪', '慉', '偊', '叢', '娪', '鍁', '鍃', '鍐', 'ꛭ', '芁', '꾲', '꾢', '꾠', '镻', '뀉', '빉', '驓', '븸', '輾', '費', '蕼', '锽', '뀘', '빆', '驓', '븖', '輱', '貀', '蕺', '\uF633', '\uF63A', '\uF620', '\uE7E1', '횮', '픐', '\uDCF6', '첡', '\uE9B0', '\uE7C6', '쏃', '\uE7B0', '\uF558', '\uF54A', '\uF54C', '\uDFC4', '쿎', '\uEAF2', '\uE4B4', '삕', '\uE4CD', '험', '홻', '\uDFBE', '쿓', '\uEAFE', '\uE4B2', '삨', '\uE4EB', '헚', '홱', '\uDF9C', '쿗', '㫢', '㫡', '㫷', '㖉', '㯉', 'ῖ', '㠀', '㠏', '㠖', 'ኙ', 'ʏ', '➽', '⧹', '෬', '⦣', 'ᢊ', 'ᬧ', 'ዄ', 'ʗ', '➪', '⧊', '\u0DF1', '⦎', 'ᢃ', '\u1A7D', 'ᩭ', 'ᩪ', 'ய', '㫠', '㥞', 'タ', '\u20F4', 'ח', 'ஶ', '⾜', '௩', '㫶', '㥗', 'コ', '\u20C2', 'ן', '\u0B91', '⾚', '\uF00B', '\uF00E', '\uF013', '\uE1B4', '킉', '팡', '\uDAC5', '쪣', '弍', '弋', '弔', '櫖', '予', '羍', '簢', '痊', '斞', '噾', '噺', '噤', '䟰', '盱', '畁', '粶', 'ᡒ', 'ᡖ', 'ᡉ', '㣅', '㭢', '㊘', '⋇', '\uE5C0', '\uE5C7', '\uE5DC', '큤', '\uF459', '앛', '웄', '콋', '\uDF16', '隷', '빼', '빿', '빡', '麲', '鵢', '钄', '滂', '溜', '滜', '罟', '丝', '䷿', '䑉', '吃', '煴', '缮', '嬷', '缂', '乞', '䷡', '䐍', '呋', '煢', '罺', '孫', '缂', '东', '䶤', '䐁', '呍', '煢', '缸', '学', '罇', '乞', '䷥', '䑉', '呀', '煹', '缋', '嬩', '罋', '乀', '䷫', '䐏', '呍', '煿', '缵', '嬶', '缂', '么', '䷪', '䐈', '吙', '煴', '缮', '嬷', '缂', '丁', '䶤', '䐔', '吉', '煶', '罺', '嬡', '罌', '久', '䷰', '䐀', '呁', '煈', '䠈', '䡜', '䠗', '梖', '欦', '拓', '狝', '垵', '姵', '編', '妆', '梃', '欽', '拼', '犟', '垮', '姱', '緡', '姇', '梔', '欫', '拇', '犒', '垵', '姄', '緩', '妍', '梄', '歡', '拗', '犚', '埩', '姣', '緢', '妇', '梏', '欺', '拓', '犜', '垾', '姱', '締', '妘', '棈', '欹', '拔', '犄', '埨', '妿', '綶', '妛', '梖', '欺', '拗', '犛', '\uEF1A', '\uEF10', '\uEF3A', '햕', '\uF0B0', 'ﻩ', '\uDAEC', 'ﺛ', '쾹', '찰', '에', '햄', '\uF087', '\uE9BE', '\uE9BD', '\uE99F', '\uE88B', '척', '\uE8FE', '獜', '獔', '獾', '妄', '䧔', '沽', '抩', '䚵', '抒', '叺', '偒', '䞳', '䞿', '䞐', '紾', '堝', '噜', '爙', '噹', '朡', '撆', '浼', '紦', '堉', '噄', '牤', '业', '一', '举', '箯', '徔', '溙', '洩', '擝', '璎', '冖', '忺', '篱', '徸', '満', '洤', '擔', '璵', '冢', '忧', '篷', '徬', '源', '洵', '擃', '璦', '冴', '忶', '篿', '從', '\uDC64', '\uDC6F', '\uDC41', 'ﳯ', 'ｗ', '\uF6A3', '\uE6FE', '쏽', '춒', '\uE98D', '췱', 'ﳦ', 'ｍ', '\uF6AC', '粉', '粏', '粯', '浘', '尋', '循', '噀', '䘓', '挊', '峮', '峨', '峉', '楛', '䵫', '籬', '翉', '瘦', '晆', '둿', '둺', '둗', '膈', 'ꗱ', '链', '靚', '麝', '\u2EFB', '⻳', '⻒', 'ᑰ', 'ㅙ', '㼁', '᭑', '㽨', '\u0E67', 'ො', 'В', '空', '穳', '穐', '毪', '嫹', '奞', '僿', '䃲', '旑', '殌', '侟', '毘', '妓', '契', '妸', '猃', '捁', '䘞', '䡄', '汛', '䠱', '祝', '窦', '獟', '挆', '䘵', '䡿', '汣', '䠖', '礎', '竵', '猔', '挱', '䘙', '䡀', '氷', '䠪', '礯', '窔', '獵', '挡', '䘎', '䡛', '氷', '䠿', '礱', '窀', '獶', '捈', '䘈', '䡄', '汙', '䡓', '礩', '窛', '獱', '捈', '䘹', '䡻', '汮', '䠧', '礉', '窶', '獝', '挂', '䘾', '䡤', '氿', '䡓', '礎', '窲', '獖', '持', '䘨', '䡿', '汲', '䠀', '礢', '窦', '獟', '挆', '䘵', '䡼', '汶', '䠁', '礙', '竵', '獫', '挼', '䘏', '䡂', '汏', '䠶', '祝', '突', '獷', '挦', '䙼', '䡍', '汞', '䡓', '礸', '窙', '獺', '挩', '䘈', '䠫', '汒', '䠧', '礼', '窐', '獪', '挫', '됢', '됡', '됎', '뭚', '딚', '鄆', '涭', '涰', '涀', '爌', '籚', '塀', '簹', '䴳', '亊', '䝅', '圱', '爍', '籙', '塈', '簤', '䴇', '亟', '䝧', '圇', '牌', '籁', '塑', '簨', '䴗', '了', '䝣', '圢', '爑', '籌', '塺', '籣', '巴', '꯭', '\uABFC', 'ꯃ', '謲', '裆', '脣', '酢', '둫', '먐', '鸓', '멤', '譮', '裄', '脲', '酥', '둗', '먶', '鸝', '멬', '譲', '疮', '疵', '疁', '影', '伭', '樄', '摢', '䁇', '搫', '唴', '嚡', '彡', '伱', '樠', '摂', '䁋', '搟', '啮', '嚜', '彽', '估', '樵', '摛', '䁏', '携', '唳', '嚑', '彖', '佻', '竁', '祋', '礏', '祻', '䏄', '曼', '梶', '䲛', '棅', '姊', '婯', '厂', '䏙', '曖', '梶', '䲹', '棄', '姇', '婌', '厅', '䏓', '曥', '梿', '䲟', '棟', '姄', '婜', '収', '䏄', '曼', '梶', '䲛', '棆', '姀', '婹', '厓', '䏉', '曗', '棽', '屯', '恻', '恳', '恊', '䃰', '䍚', '䪱', '嫭', '翽', '燍', '䕗', '愳', '畮', '畬', '畜', '弢', '稝', '餤', '餧', '餗', '頙', '밃', '顳', '\uF61A', '\uF619', '\uF62E', '\uF75F', '왃', '엫', '뿇', '뿄', '뿲', '谤', '藉', '開'};
            keyChars = new char[] { 'ᆘ', '῏', '㫻', '⪫', '⍆', '⃮', 'ᇠ', '㖄' };
            decodedStrings = new string[54];
            beeOptimizationDialogManager.RegisterResourceResolve();
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager {
            get {
                if ((resourceManager == null)) {
                    resourceManager = new global::System.Resources.ResourceManager("miraFen.Resources.ctlChartRibbon", typeof(ctlChartRibbon).Assembly);
                }
                return resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string LocalizedTextOne() {
            return CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(Manager, StrategySettingsDialog.DecodeString(null, 223099329, 7), resourceCulture, 240, 210);
        }
        
        internal static string LocalizedTextTwo() {
            return CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(Manager, AreaStyleEditor.DecodeString(608904401, 5, '\u0099'), resourceCulture, 51, 17);
        }
        
        internal static string LocalizedTextThree() {
            return CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(Manager, AreaStyleEditor.DecodeString(608904230, 3, '\u009F'), resourceCulture, 515, 545);
        }
        
        internal static string LocalizedTextFour() {
            return CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(Manager, AreaStyleEditor.DecodeString(608904403, 2, ' '), resourceCulture, 12, 46);
        }
        
        internal static string LocalizedTextFive() {
            return CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(Manager, ChartStyleOptions.DecodeString(1035087234, 3, '/'), resourceCulture, 789, 823);
        }
        
        internal static string LocalizedTextSix() {
            return CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(Manager, DecodeString(4, 1405175738, typeof(miraFen.ctlChart.CancelContext)), resourceCulture, 929, 899);
        }
        
        internal static string LocalizedTextSeven() {
            return CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(Manager, VolumeOverlayPanel.DecodeString(1340935468, '\u001E', 5), resourceCulture, 776, 810);
        }
        
        internal static string LocalizedTextEight() {
            return CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(Manager, DecodeString(3, 1405175783, typeof(ChartStyleOptions)), resourceCulture, 539, 569);
        }
        
        internal static string LocalizedTextNine() {
            return CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(Manager, DecodeString(6, 1405175741, typeof(frmStrategySettings)), resourceCulture, 721, 755);
        }
        
        internal static string LocalizedTextTen() {
            return CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(Manager, StrategySettingsDialog.DecodeString(null, 223099350, 3), resourceCulture, 141, 175);
        }
        
        internal static string LocalizedTextEleven() {
            return CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(Manager, chartSignal.DecodeString('È', 5L, 1604655620, 7), resourceCulture, 812, 782);
        }
        
        internal static string LocalizedTextTwelve() {
            return CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(Manager, frmOptimizeParameter.DecodeString(3, 403852762, 0), resourceCulture, 39, 5);
        }
        
        internal static string LocalizedTextThirteen() {
            return CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(Manager, AreaStyleEditor.DecodeString(608904428, 2, 'ã'), resourceCulture, 456, 490);
        }
        
        internal static string LocalizedTextFourteen() {
            return CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(Manager, chartSignal.DecodeStringFromTable(5, 132091699, 'ù'), resourceCulture, 846, 876);
        }
        
        internal static string DecodeString(int offset, int seed, System.Type owner) {
            int index = seed ^ 1405175788 ^ offset;
            int slot = encodedChars[index + 2] ^ encodedChars[index];
            string cached = decodedStrings[slot];
            if (cached != null) {
                return cached;
            }

            int position = index;
            StringBuilder builder = new StringBuilder();
            char mask = encodedChars[position];
            int header = encodedChars[position + 1] ^ mask;
            position += 3;
            int length = header & 31 | (header & 65472) >> 1;
            if ((header & 32) != 0) {
                length = length << 15 | encodedChars[position++] ^ mask;
            }
            int keyLength = keyChars.Length;
            for (int i = 1; i <= length; i++) {
                builder.Append((char)(mask ^ encodedChars[position + length - i] ^ keyChars[(i + position + 17) % keyLength]));
            }

            string result = builder.ToString();
            decodedStrings[slot] = result;
            return result;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static DevComponents.DotNetBar.ItemStyle GetPanelItemStyle<T0>(T0 panel, short keyA, char keyB)
            where T0 : DevComponents.DotNetBar.PanelEx {
            if (((keyA ^ keyB) - 56) != 0) {
                return null;
            }
            return panel.Style;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static void ApplyShowTreeButton<T0>(T0 grid, bool show, int keyA, int keyB)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer {
            if (((keyA ^ keyB) - 127) == 0) {
                grid.ShowTreeButton = show;
            }
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static DevComponents.DotNetBar.SubItemsCollection GetSubItems<T0>(T0 item, char keyA, char keyB)
            where T0 : DevComponents.DotNetBar.BaseItem {
            if (((keyA ^ keyB) - 114) != 0) {
                return null;
            }
            return item.SubItems;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static int ComputeMaximum(int first, int second, short keyA, short keyB) {
            return ((keyA ^ keyB) - 104) == 0 ? Math.Max(first, second) : first;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static unvell.D2DLib.D2DColor GetDownColor<T0>(T0 parameters, int keyA, short keyB)
            where T0 : StockChartDX.CandlesVolumeParameters {
            if (((keyA ^ keyB) - 27) != 0) {
                return default(unvell.D2DLib.D2DColor);
            }
            return parameters.DownColor;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static bool AreSelectionsEqual<T0, T1>(T0 first, T1 second, int keyA, int keyB)
            where T0 : DataFeed.ChartSelection
            where T1 : DataFeed.ChartSelection {
            if (((keyB ^ keyA) - 42) != 0) {
                return true;
            }
            return (DataFeed.ChartSelection)first == (DataFeed.ChartSelection)second;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static StockChartDX.DrawingObject GetDrawingObject<T0, T1>(T0 chart, T1 name, char keyA, char keyB)
            where T0 : StockChartDX.StockChartControl
            where T1 : class {
            object drawingObject = null;
            if (((keyB ^ keyA) - 124) == 0) {
                drawingObject = ((StockChartDX.StockChartControl)chart).GetDrawingObjectData((string)(object)name);
            }
            return drawingObject as StockChartDX.DrawingObject;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static bool HasThreeDChange<T0>(T0 chart, int keyA, short keyB)
            where T0 : StockChartDX.StockChartControl {
            switch ((keyA ^ keyB) - 32) {
                case 0:
                    return chart.ThreeDStyle;
                case 1:
                    return chart.Changed;
                default:
                    return true;
            }
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static void SetDrawOutlines<T0>(T0 parameters, bool drawOutlines, char keyA, char keyB)
            where T0 : StockChartDX.EquiVolumeShadowParameters {
            if (((keyA ^ keyB) - 59) == 0) {
                parameters.DrawOutlines = drawOutlines;
            }
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static string GetShortName<T0>(T0 indicator, int keyA, short keyB)
            where T0 : brameDor.ScriptedIndicator {
            if (((keyB ^ keyA) - 82) != 0) {
                return null;
            }
            return indicator.ShortName;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static void ClearChartDrawings<T0>(T0 chart, char keyA, int keyB)
            where T0 : StockChartDX.StockChartControl {
            if (((keyA ^ keyB) - 9) == 0) {
                chart.ClearDrawings();
            }
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static double GetPortfolioQty<T0>(T0 status, char keyA, short keyB)
            where T0 : PrinoTec.EasyScript.StrategyStatus {
            if (((keyB ^ keyA) - 4) != 0) {
                return 0.41544689300845233;
            }
            return status.PortfolioQty;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static string ParseOrderMessage<T0>(T0 advisor, jallaLix.ExpertAdvisor.BuyOrSell side, char keyA, char keyB)
            where T0 : jallaLix.ExpertAdvisor {
            if (((keyA ^ keyB) - 21) != 0) {
                return null;
            }
            return advisor.ParseMessage(side);
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static void SetScaleOffset<T0>(T0 layout, float offset, int keyA, short keyB)
            where T0 : DevComponents.Instrumentation.TickMarkLayout {
            if (((keyA ^ keyB) - 70) == 0) {
                layout.ScaleOffset = offset;
            }
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()] 
        internal static int GetMaxPyramidingContracts<T0>(T0 settings, char keyA, int keyB)
            where T0 : calneVo.StrategySettings {
            return ((keyB ^ keyA) - 90) == 0 ? settings.MaxPyramidingContracts : keyB;
        }
        
        internal sealed class RibbonComponentHolder {
            internal int index;
            internal System.ComponentModel.IContainer components;
            internal DevComponents.DotNetBar.PanelEx panel;

            internal RibbonComponentHolder() {
            }
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeText(int id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string GetString(int id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string Ⴐ(int id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string DecryptString(int id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string GetText(int id, int salt, int length)
        {
            return string.Empty;
        }
    }
}

#pragma warning restore 1591
