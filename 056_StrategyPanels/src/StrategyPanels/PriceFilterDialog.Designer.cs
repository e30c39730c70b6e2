using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace StrategyPanels
{
	#region PriceFilterDialog
	internal sealed partial class PriceFilterDialog : DevComponents.DotNetBar.Metro.MetroForm
	{
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (object)components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Fields
		private IContainer components;

		private PanelEx panelEx;
		private beeUI.beeTableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label lblLowerPrice;
		private System.Windows.Forms.Label lblUpperPrice;
		private System.Windows.Forms.Label lblStepPrice;

		private DateTimeInput dtDate;
		private beeUI.beeDoubleInput tbLowerPrice;
		private beeUI.beeDoubleInput tbUpperPrice;
		private beeUI.beeDoubleInput tbStepPrice;

		private ButtonX btnOK;
		private ButtonX btnCancel;

		private static readonly char[] decodeKey = "DECODE_KEY_PLACEHOLDER".ToCharArray();
		private static readonly char[] encodedStrings;
		private static readonly string[] decodedStrings;
		#endregion

		#region Constructor - Destructor
		[SecuritySafeCritical]
		static PriceFilterDialog()
		{
			encodedStrings = new char[] { '\uE0E4', '\uE0EE', '\uE0E4', '\uEA52', '옾', '쏌', '\uF28D', '앯', '씺', 'ﺋ', '\uF841', '\uEA4F', '옣', '沺', '沴', '治', '球', '昘', '䩽', '俫', '纠', '䥓', '䤻', '狎', '瑚', '昚', '䩡', '俛', '绬', '䤳', '㬐', '㬖', '㬒', '╵', '⎹', 'ㆶ', '᷏', 'ᡡ', '⥧', '緎', '緌', '緍', '孞', '廻', 'ꘙ', 'ꘗ', 'ꘝ', '곸', '胓', '蕤', '둘', '莋', '菄', '롪', '뺦', '겹', '胒', '蕳', '둎', '莺', '莘', '⸭', '⸠', '⸨', '⒋', 'ࣶ', 'ൃ', '㱻', 'ஊ', 'ஓ', 'し', '㚐', '⒚', 'ࣁ', '൝', '㱧', 'ஆ', 'ໃ', 'ໆ', '\u0EC5', 'Ѣ', '⠔', 'ⶮ', 'Დ', '⬡', '敯', '敮', '敨', '倍', '蚪', '蚭', '蚢', 'ꖞ', '铽', 'ꌉ', 'ꌰ', '风', '鸓', '谫', '※', '›', '′', '⺈', '縑', '縟', '縛', '宇', '恤', '暤', '璱', '壿', '崪', '氚', '宥', '宀', '总', '曣', '璤', '壙', '嵕', '枔', '极', '枟', '䉙', '秠', '罧', '浺', '䄊', '䒫', '症', '䈽', '䈩', '禢', '缼', '洇', '䄊', '䓽', '痑', '䈦', '䈈', '秖', '罶', '洤', '䄖', '닍', '닀', '닁', '霙', '곦', 'ꩣ', '롰', '鐟', '醧', 'ꂊ', '霫', '靊', '겵', 'ꩾ', '롹', '鑏', '\uDA1E', '\uDA1C', '\uDA13', '탲', 'ﲇ', '\uA9FF', 'ꧾ', '꧱', '鲑', '\uD889', '\uD88F', '\uD886', '쫞', 'ﴪ', 'ﴞ', '웾', '쀧', '툯', '︻', '︳', '︫', '\uF48D', '\uD8EB', '\uDD4B', '\uEC70', '\uDB8D', '\uDBA5', '\uE042', '\uE684', '伖', '供', '伇', '䖽', '槜', '汣', '嵟', '檵', '櫅', '兲', '垥', '䗤', '槄', '汿', '嵇', '檾', '櫅', '关', '垣', '䗤', '槛', '汽', '嵝', '檹', '檑', '兩', '垹', '䖫', '槸', '汽', '嵗', '檠', '檊', '儠', '垯', '䖷', '槝', '汲', '嵑', '檵', '檇', '儠', '垭', '䖪', '槁', '汧', '嵛', '檨', '檠', '儠', '埧', '䗤', '槇', '決', '嵞', '檿', '檃', '兴', '垸', '䖫', '槸', '汾', '嵝', '檢', '檣', '兤', '垫', '䖫', '槤', '氽', '嵞', '檱', '檗', '入', '垤', '䖡', '槯', '汿', '嵆', '檳', '쐜', '쓚', '쐎', '\uDCBD', '컽', '\uE2D9', '\uE739', '혂', '\uE1BF', '\uE18C', '\uDA63', '\uDCB2', '캞', '\uE28C', '\uE77E', '홎', '\uE19B', '\uE1CF', '\uDA27', '\uDCE0', '캳', '\uE290', '\uE762', '혘', '\uE1E0', '\uE196', '\uDA7E', '\uDCA9', '캺', '\uE2CC', '\uE778', '홍', '\uE18B', '\uE1CF', '\uDA27', '\uDCE0', '컧', '\uE2C7', '\uE76B', '홍', '\uE1AE', '\uE19A', '\uDA4C', '\uDCE8', '컮', '\uE2C6', '\uE777', '홍', '\uE1B5', '\uE189', '\uDA2A', '\uDCE9', '캳', '\uE293', '\uE762', '혐', '\uE1FA', '\uE192', '\uDA3A', '\uDCBB', '컮', '\uE2CE', '\uE776', '홚', '\uE1B7', '\uE196', '\uDA59', '\uDCE0', '컣', '\uE282', '\uE77D', '홝', '\uE1BE', '\uE18E', '\uDA65', '\uDC8C', '캽', '\uE2CE', '\uE776', '홚', '\uE1B7', '\uE196', '\uDA59', '\uDCB2', '캫', '\uE2D6', '\uE77F', '홹', '\uE1B5', '\uE186', '\uDA66', '\uDCAF', '캨', '\uE2D6', '\uE76B', '홗', '\uE18A', '\uE182', '\uDA65', '\uDCB2', '캈', '\uE2C6', '\uE778', '홗', '\uE196', '蜼', '蜾', '蜯', '뒔', '薯', '֪', '֨', '־', 'ヽ', 'ଋ', '㳜', '㳞', '㳉', '⚪', '\u0AD1', '钥', '钦', '钳', '꜈', '阢', 'ꇐ', '쎍', '쎝', '쎚', '\uDB25', '줱', '\uE556', '\uE0E5', '퇐', '\uE62A', '\uE62E', '\uDDBB', '\uDB35', '줱', '\uE556', '\uE0EC', '퇀', '\uE63D', '\uE617', '\uDDDF', '盜', '盖', '盄', '嗺', '擛', '匹', '匌', '棩', '渣', '簭', '偁', '嗷', '擈', '댨', '덨', '댱', 'ꯔ', '맀', '闲', '遄', 'ꅭ', '难', '電', '굊', 'ꮚ', '릏', '闹', '遀', 'ꅍ', '雎', '隷', '굟', 'ꮀ', '릕', '闂', '逍', 'ꄡ', '雎', '难', '굌', 'ꮕ', '릒', '闥', '逍', 'ꅾ', '隋', '隫', '괞', '\uF240', '\uF241', '\uF25A', '\uE054', '귍', '귃', '귖', '躵', '뿘', '衰', '蠞', '뎦', '딡', 'Ꝥ', '譓', '躈', '뿉', '衧', '衒', '뎺', '땒', '裔', '裐', '裈', '髐', '굛', '구', '離', '殲', '殣', '殯', '猓', '慑', '䵷', '䢗', '秫', '乄', '为', '疄', '献', '慀', '䵂', '䣾', '秔', '乔', '丵', '痑', '猾', '㜽', '㜥', '㜣', 'ኆ', 'ዼ', '⥐', '⿁', '㶒', 'ᆲ', 'ᑃ', '┴', 'ኆ', 'ዾ', '⥐', '⿁', '㶇', 'ᇠ', 'ᑍ', '╶', 'ኯ', 'ዣ', '⥄', '⾯', '㷏', 'ᇏ', 'ᑺ', '╝', '䆡', '䆣', '䆾', '䧞', '寖', '㐉', '㐋', '㐩', 'ޡ', '㚅', '쿨', '쿢', '쿉', '\uEA68', '톗', '흇', '앃', '\uE93A', '\uEC8C', '\uDDA2', '\uEA6F', '\uEA7C', '톎', '数', '敼', '敒', '笈', '緃', '濑', '䎧', '䘇', '眵', '䃆', '䃮', '笉', '緯', '濅', '䎾', '\uE85B', '\uE859', '\uE878', '\uDE40', '\uDBF3', '귉', '귋', '귭', '颯', '颒', '伂', '伄', '伧', '嵒', '檶', '檞', '兤', '垳', '䖙', '춚', '춗', '춼', '\uDFCA', '\uE832', '\uE81C', '폣', '픥', '윫', '\uEB65', '\uEEF1', '\uDFD3', '\uE829', '\uE805', '폣', '픥', '˦', 'ˢ', 'ˁ', '❅', '❥', 'Ᲊ', 'ᩮ', 'ꍛ', 'ꍇ', 'ꍳ', '蛆', '봢', '믮', 'ꧽ', '薄', '耽', '넖', '蛻', '蛁', '봹', '믨', '꧇', '薗', '耻', '넛', '蛯', '蛧', '봢', '믳', 'ꧼ', '薤', '耲', '넓', '蛨', '蛮', '봠', '믵', 'ꧯ', '\uE390', '\uE392', '\uE3B9', '璘', '햃', '렖', '렞', '렼', '鶋', 'ꙩ', 'ꂭ', '늶', '黉', '魞', '꩕', '鶠', '雒', '雐', '雹', '貳', 'ꃜ', '䠧', '䠩', '䠋', '傈', '䊙', '滸', '歁', '婪', '涕', '涱', '噃', '傔', '䊐', '滱', '歶', '婤', '涑', '\uDE59', '\uDE5B', '\uDE74', '\uEDF1', '\uDCCD', '纻', '线', '纕', '沺', '孝', '孽', '悔', '௧', '\u0BE5', 'ை', 'Ղ', 'Ζ', '쁪', '쁨', '쁚', '\uF667', '\uF3CF', '\uF39C', '\uF39E', '\uF3AD', '웪', '웂', '⿇', '⿄', '⿵', 'ⅲ', '➸', '㖦', '\uED33', '\uED39', '\uED00', '쯽', '칟', 'ｃ', '좙', '좯', '\uF34A', '\uF5BB', '\uE7CF', '\uDB3E', '\uDE93', '軂', '軋', '軶', 'ꭁ', '邽', '陊', '葼', 'ꠓ', '궨', '鲲', 'ꬪ', '뮙', '쑘', '쑚', '쑭', '\uDE36', '\uF255', '◢', '◨', '◔', '㞲', '\\', 't', '㮠', '㵐', '⽝', '̩', 'ڋ', '㞩', 'G', 'ꐉ', 'ꐋ', 'ꐾ', 'ꪣ', '걶', '\uD814', '\uD816', '\uD82C', '\uEE02', '\uEBB1', '瞂', '瞀', '瞻', '䋷', '䋍', '۳', '۰', 'ۉ', 'ࡆ', 'ຜ', 'Ზ', '\uF2F0', '\uF2FA', '\uF2CB', '퐾', '톜', '\uE080', '흚', '희', '\uEC89', '\uEA78', '\uF80C', '쓭', '셖', '㯫', '㯡', '㯗', 'ṝ', 'ṱ', '▩', '⍛', 'ㅖ', 'ᴺ', 'ᢺ', '⧡', 'ຍ', 'ົ', '惵', '惿', '惈', '硙', '橎', '䘟', '䎜', '犾', '䕜', '䕒', '绍', '梁', '窄', '\uDC99', '\uDC93', '\uDCA7', '￬', '컔', '喇', '句', '신', '쐪', '혟', '降', '\uEF38', '\uDE10', '\u1AF9', '\u1AF1', '᫆', 'ɀ', '၌', '㰦', '㦑', '\u0894', '㼑', '⾶', 'ᑋ', '\uE8FD', '\uE8BC', '\uE8BD', '謁', '쵗', '쵾', '\uF686', '\uF048', '\uE27C', '츺', '쮛', '覆', '쵞', '쵼', '\uF699', '\uF054', '\uE26C', '츰', '쮟', '覆', '쵒', '쵺', '\uF69F', '\uF044', '\uE27C', '츺', '쮟', '謁', '쵏', '쵯', '\uF699', '\uF055', '\uE27C', '츯', '쮌', '諸', '㱱', '㱸', '㰰', 'ⓐ', '㚒', '᪴', 'ὔ', '\u2E78', 'ᦗ', '᧿', '≗', 'ⓖ', '㎌', '㎜', '㏎', 'ᘭ', 'ᘑ', 'ⷳ', '⬩', '㤲', 'ᕀ', 'წ', '⇌', 'ᘤ', 'ᘪ', 'ⷴ', '⬽', '㤫', 'ᕞ', 'ღ', '⇋', '\uE2E4', '\uE2E6', '\uE2A7', '\uEA98', '\uF88A', '璮', '璺', '瓪', '繂', '刲', '城', '曾', '儁', '儵', '櫯', '汐', '繁', '剢', '埄', '曦', '儇', '儾', '檘', '氆', '縒', '剿', '埍', '暶', '솢', '솶', '쇧', '\uE722', '\uE285', '폭', '\uE407', '\uE430', '\uDFD8', '\uD93C', '쭒', '\uE721', '\uE2D5', '폩', '\uE408', '\uE43E', '\uDFD7', '\uD95E', '쬄', '\uE772', '\uE2C8', '폠', '\uE458', '⫁', '⫏', '⪇', '\u206E', 'ౌ', 'ি', '㢙', 'ེ', 'ༀ', '㒬', '㉡', '\u206E', '\u0C4E', 'ি', '㢘', '༷', 'ཉ', '꼺', '꼾', '꽽', '觩', '豒', '뵖', '誴', '腻', '腣', '脳', '鼙', '駟', '诌', 'ꞑ', 'ꈍ', '錨', 'ꓒ', 'ꓚ', '鼂', '駩', '讇', 'ꞡ', 'ꈗ', '錭', 'ꓺ', 'ꓱ', '鼟', '駆', '评', 'Ɡ', 'ꈌ', '錏', '꒓', '될', '섶', '설', '셿', '\uE7ED', '\uE25E', '퍳', '\uE4BE', '\uE4BC', '\uDF47', '\uD98F', '쮐', '\uE7E9', '\uE241', '퍦', '\uE4A3', '\uE4AB', '\uDF4D', '\uD99F', '쮈', '\uE7E7', '\uE250', '\uE3E0', '\uE3E7', '\uE3AA', 'ﭘ', '\uE957', '씬', '삺', '\uF1AA', '왏', '왣', '∘', '∇', '≓', 'ޟ', '㱶', '㪡', '⢞', 'ӈ', 'Ų', 'ぞ', '\u07BC', 'ނ', '㱜', '㪡', '⢰', 'ӏ', 'Ű', 'さ', 'ަ', 'ފ', '㱃', '㫪', '⢾', 'Ӟ', 'Ÿ', 'と', '\u07B3', 'ގ', '㱺', '㪷', '⢳', 'ӵ', 'ĳ', '₀', '蓄', '蓛', '蒈', '階', 'ꅭ', 'ꅃ', '骦', '鱭', '蹔', 'ꈞ', 'ꞥ', '隡', 'ꅥ', 'ꅘ', '骾', '鱹', '蹿', 'ꈾ', 'ꞵ', '隁', 'ꅓ', 'ꄙ', '骦', '鱠', '蹳', 'ꈮ', 'Ɡ', '隅', 'ꅶ', 'ꅄ', '骫', '鱋', '踸', '닆', '\uFDD1', 'ﶖ', 'ﶜ', '\uDB17', '\uDEBB', '\uEF97', '\uD87C', '\uD841', '\uE3A2', '\uE565', '\uF740', '\uDB1B', '\uDEBA', '\uEF90', '\uD87A', '\uD847', '\uE3A4', '\uE56C', '\uF76F', '\uDB3F', '\uDEB3', '\uEF9A', '\uD87B', '\uD843', '\uE3AE', '\uE549', '\uF777', '\uDB0E', '\uDE85', '\uEFDB', '\uD863', '\uD85A', '\uE3A2', '\uE559', '\uF76E', '\uDB0A', '\uDEA0', '\uEF86', '\uD86E', '\uD871', '\uE3E9', '\uF5B1', '筧', '筩', '笩', '熄', '嶴', '堇', '椷', '廨', '延', '攐', '揯', '燛', '嶶', '堀', '椡', '廈', '廦', '颂', '题', '飍', '諕', '봪', '봞', '蛽', '耪', '鈱', '빟', '믮', '諀', '봭', '봅', '蛻', '耐', '鈣', '빙', '믮', '諁', '봡', '봅', '蛵', '耬', '鈤', '빯', '믪', '諔', '봂' };
			decodedStrings = new string[80];
			IxroLio.Strategy.Properties.Resources.InitializeResources();
		}

		public PriceFilterDialog(bool addTrades)
		{
			InitializeComponent();
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StrategySettingsPanel.DecodeString(1232473921, 8, typeof(IxroLio.Strategy.Controls.ctlStrategy.f), null), StrategySettingsPanel.DecodeString(1232473926, 7, typeof(IxroLio.Strategy.Controls.ctlStrategy.FuturesChainLoader), null));
			if (File.Exists(iconPath))
			{
				Icon = new Icon(iconPath);
			}
			Text = addTrades ? StrategySettingsPanel.DecodeString(1232474107, 5, typeof(IxroLio.Strategy.Resources.ctlTrades), null) : StrategySettingsPanel.DecodeString(1232474067, 7, typeof(ComboItemsResource), null);
			dtDate.Value = DateTime.Now.Date.AddDays(30.0);
			tbLowerPrice.Value = 0.0;
			tbUpperPrice.Value = 0.0;
			tbStepPrice.Value = 0.0;
		}
		#endregion

		#region Properties
		public DateTime SelectedDate
		{
			get { return dtDate.Value.Date; }
		}

		public double LowerPrice
		{
			get { return tbLowerPrice.Value; }
		}

		public double UpperPrice
		{
			get { return tbUpperPrice.Value; }
		}

		public double StepPrice
		{
			get { return tbStepPrice.Value; }
		}
		#endregion

		#region PriceFilterDialog
		#region Misc
		void btnOK_Click(object sender, EventArgs e)
		{
			if (dtDate.Value.Date < DateTime.Now.Date)
			{
				dtDate.Focus();
				return;
			}
			if (tbStepPrice.Value < double.Epsilon)
			{
				tbStepPrice.Focus();
				return;
			}
			if (tbLowerPrice.Value >= tbUpperPrice.Value)
			{
				tbLowerPrice.Focus();
				return;
			}
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		internal static string DecodeString(string value, int token, int salt, int check)
		{
			int offset = token ^ 652988206 ^ salt;
			char[] data = encodedStrings;
			int cacheIndex = data[offset + 2] ^ data[offset];
			string cached = decodedStrings[cacheIndex];
			if (cached != null)
			{
				return cached;
			}
			StringBuilder builder = new StringBuilder();
			int position = offset;
			char mask = data[position];
			int header = data[position + 1] ^ mask;
			position += 3;
			int length = (header & 31) | ((header & 65472) >> 1);
			if ((header & 32) != 0)
			{
				length = (length << 15) | (data[position++] ^ mask);
			}
			int keyLength = decodeKey.Length;
			for (int i = 1; i <= length; i++)
			{
				builder.Append((char)(mask ^ data[position + length - i] ^ decodeKey[(i + position + 17) % keyLength]));
			}
			string result = builder.ToString();
			decodedStrings[cacheIndex] = result;
			return result;
		}
		#endregion

		#region Initialize
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriceFilterDialog));
			panelEx = new DevComponents.DotNetBar.PanelEx();
			tableLayoutPanel = new beeUI.beeTableLayoutPanel();
			lblDate = new System.Windows.Forms.Label();
			lblLowerPrice = new System.Windows.Forms.Label();
			lblUpperPrice = new System.Windows.Forms.Label();
			lblStepPrice = new System.Windows.Forms.Label();
			dtDate = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
			tbLowerPrice = new beeUI.beeDoubleInput();
			tbUpperPrice = new beeUI.beeDoubleInput();
			tbStepPrice = new beeUI.beeDoubleInput();
			btnOK = new DevComponents.DotNetBar.ButtonX();
			btnCancel = new DevComponents.DotNetBar.ButtonX();
			panelEx.SuspendLayout();
			tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dtDate).BeginInit();
			((System.ComponentModel.ISupportInitialize)tbLowerPrice).BeginInit();
			((System.ComponentModel.ISupportInitialize)tbUpperPrice).BeginInit();
			((System.ComponentModel.ISupportInitialize)tbStepPrice).BeginInit();
			SuspendLayout();
			panelEx.CanvasColor = Color.Empty;
			panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			panelEx.Controls.Add(tableLayoutPanel);
			panelEx.DisabledBackColor = Color.Empty;
			resources.ApplyResources(panelEx, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(4, '8', 9664080));
			panelEx.Name = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(5, '\u001C', 9664081);
			panelEx.Style.Alignment = StringAlignment.Center;
			panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			panelEx.Style.GradientAngle = 90;
			resources.ApplyResources(tableLayoutPanel, DecodeString(null, 652988303, 4, 6));
			tableLayoutPanel.Controls.Add(lblDate, 1, 1);
			tableLayoutPanel.Controls.Add(lblLowerPrice, 1, 2);
			tableLayoutPanel.Controls.Add(lblUpperPrice, 1, 3);
			tableLayoutPanel.Controls.Add(lblStepPrice, 1, 4);
			tableLayoutPanel.Controls.Add(dtDate, 2, 1);
			tableLayoutPanel.Controls.Add(tbLowerPrice, 2, 2);
			tableLayoutPanel.Controls.Add(tbUpperPrice, 2, 3);
			tableLayoutPanel.Controls.Add(tbStepPrice, 2, 4);
			tableLayoutPanel.Controls.Add(btnOK, 2, 6);
			tableLayoutPanel.Controls.Add(btnCancel, 3, 6);
			tableLayoutPanel.Name = DecodeString(null, 652988296, 3, 10);
			resources.ApplyResources(lblDate, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734546, 7L, 10, 3));
			lblDate.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734550, 11L, 11, 7);
			resources.ApplyResources(lblLowerPrice, StrategySettingsForm.DecodeString(0, 2, 274859927));
			lblLowerPrice.Name = StrategySettingsForm.DecodeString(14, 4, 274859921);
			resources.ApplyResources(lblUpperPrice, StrategySettingsForm.DecodeString(8, 1, 274859920));
			lblUpperPrice.Name = StrategySettingsForm.DecodeString(1, 4, 274859925);
			resources.ApplyResources(lblStepPrice, StrategySettingsForm.DecodeString(3, 1, 274860012));
			lblStepPrice.Name = StrategySettingsForm.DecodeString(9, 6, 274860011);
			dtDate.BackgroundStyle.Class = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734579, 6L, 6, 2);
			dtDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			dtDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
			dtDate.ButtonDropDown.Visible = true;
			tableLayoutPanel.SetColumnSpan(dtDate, 2);
			resources.ApplyResources(dtDate, DecodeString(null, 652988282, 1, 5));
			dtDate.Format = (DevComponents.Editors.eDateTimePickerFormat)0;
			dtDate.IsPopupCalendarOpen = false;
			dtDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			dtDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
			dtDate.MonthCalendar.ClearButtonVisible = true;
			dtDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			dtDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			dtDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			dtDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			dtDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			dtDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			dtDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			dtDate.MonthCalendar.DisplayMonth = new DateTime(2018, 6, 1, 0, 0, 0, 0);
			dtDate.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
			dtDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			dtDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			dtDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			dtDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			dtDate.MonthCalendar.TodayButtonVisible = true;
			dtDate.Name = DecodeString(null, 652988281, 2, 2);
			dtDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			tbLowerPrice.AutoSetDisplayFormat = true;
			tbLowerPrice.AutoSetIncrement = false;
			tbLowerPrice.BackgroundStyle.Class = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734581, 9L, 3, 4);
			tbLowerPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbLowerPrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			tableLayoutPanel.SetColumnSpan(tbLowerPrice, 2);
			tbLowerPrice.DisplayFormat = DecodeString(null, 652988082, 2, 7);
			resources.ApplyResources(tbLowerPrice, StrategySettingsForm.DecodeString(15, 8, 274860001));
			tbLowerPrice.Increment = 1.0;
			tbLowerPrice.Name = StrategySettingsForm.DecodeString(12, 2, 274860011);
			tbLowerPrice.ShowUpDown = true;
			tbLowerPrice.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
			tbUpperPrice.AutoSetDisplayFormat = true;
			tbUpperPrice.AutoSetIncrement = false;
			tbUpperPrice.BackgroundStyle.Class = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734581, 6L, 5, 4);
			tbUpperPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbUpperPrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			tableLayoutPanel.SetColumnSpan(tbUpperPrice, 2);
			tbUpperPrice.DisplayFormat = DecodeString(null, 652988084, 4, 14);
			resources.ApplyResources(tbUpperPrice, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735203, 3L, 12, 2));
			tbUpperPrice.Increment = 1.0;
			tbUpperPrice.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735200, 14L, 13, 1);
			tbUpperPrice.ShowUpDown = true;
			tbUpperPrice.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
			tbStepPrice.AutoSetDisplayFormat = true;
			tbStepPrice.AutoSetIncrement = false;
			tbStepPrice.BackgroundStyle.Class = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734577, 9L, 6, 0);
			tbStepPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbStepPrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			tableLayoutPanel.SetColumnSpan(tbStepPrice, 2);
			tbStepPrice.DisplayFormat = DecodeString(null, 652988080, 0, 6);
			resources.ApplyResources(tbStepPrice, DecodeString(null, 652987666, 3, 14));
			tbStepPrice.Increment = 1.0;
			tbStepPrice.Name = DecodeString(null, 652987664, 1, 15);
			tbStepPrice.ShowUpDown = true;
			tbStepPrice.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
			btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(btnOK, DecodeString(null, 652987812, 2, 4));
			btnOK.Name = DecodeString(null, 652987814, 0, 6);
			btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(btnCancel, StrategySettingsForm.DecodeString(4, 6, 274859928));
			btnCancel.Name = StrategySettingsForm.DecodeString(1, 0, 274859934);
			btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this, DecodeString(null, 652988261, 6, 15));
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(panelEx);
			DoubleBuffered = true;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734615, 2L, 3, 0);
			panelEx.ResumeLayout(false);
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)dtDate).EndInit();
			((System.ComponentModel.ISupportInitialize)tbLowerPrice).EndInit();
			((System.ComponentModel.ISupportInitialize)tbUpperPrice).EndInit();
			((System.ComponentModel.ISupportInitialize)tbStepPrice).EndInit();
			base.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
	#endregion
}
