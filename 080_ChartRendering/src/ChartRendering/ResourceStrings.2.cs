using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Text;

namespace ChartRendering;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class ResourceStrings
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	private static readonly char[] DecodeKey;

	private static readonly char[] EncodedStrings;

	private static readonly string[] StringCache;

	internal ResourceStrings()
	{
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static ResourceManager ResourceManager
	{
		get
		{
			if (resourceMan == null)
			{
				resourceMan = new ResourceManager("ChartRendering.ResourceStrings", typeof(ResourceStrings).Assembly);
			}
			return resourceMan;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static CultureInfo Culture
	{
		get
		{
			return resourceCulture;
		}
		set
		{
			resourceCulture = value;
		}
	}

	internal static string LocalizedText01() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, TpoProfile.ResolveString(775985859, typeof(ChartConstants.ႨႠႳ), 2, null), resourceCulture, 651, 764);

	internal static string LocalizedText02() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, StockChartDX.VolumeOverlayParameters.Ⴗ(3, 1113829416, null), resourceCulture, 937, 990);

	internal static string LocalizedText03() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, StockChartDX.OnOrderPriceChangedEventArgs.Ⴗ(22, null, 2, 2037042421), resourceCulture, 472, 431);

	internal static string LocalizedText04() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, FootprintRenderer2.LookupString(1060763570, 0, 13L, '\n'), resourceCulture, 905, 1022);

	internal static string LocalizedText05() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, ElementState.ResolveString(1699189536, 3, 1, '@'), resourceCulture, 102, 17);

	internal static string LocalizedText06() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, ChartDataLoader.LevelBucket.Decode(16901862, 4L, null, 3), resourceCulture, 237, 154);

	internal static string LocalizedText07() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, CandlesPainter.DecodeString(11, null, 1539749060, 0), resourceCulture, 488, 415);

	internal static string LocalizedText08() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, DecodeString(null, 1, 1794149538), resourceCulture, 754, 645);

	internal static string LocalizedText09() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, ElementState.ResolveString(1699189524, 18, 5, 'ù'), resourceCulture, 268, 379);

	internal static string LocalizedText10() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, ChartDataLoader.LevelBucket.Decode(16901836, 12L, null, 1), resourceCulture, 90, 45);

	internal static string LocalizedText11() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, TpoProfile.ResolveString(775985871, typeof(HeatmapOverlay.VarianceAccumulator), 1, null), resourceCulture, 551, 592);

	internal static string LocalizedText12() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, FootprintRenderer2.LookupString(1060763541, 1, 9L, '\u000E'), resourceCulture, 510, 393);

	internal static string LocalizedText13() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, StockChartDX.OnIndicatorPropertiesClickedEventArgs.Ⴐ(7, 28, 14, 397789651), resourceCulture, 829, 842);

	internal static string LocalizedText14() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, StockChartDX.OnOrderPriceChangedEventArgs.Ⴗ(17, null, 5, 2037042364), resourceCulture, 808, 863);

	internal static string LocalizedText15() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, CandlesPainter.DecodeString(1, null, 1539749083, 7), resourceCulture, 724, 675);

	internal static string LocalizedText16() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, StockChartDX.VolumeOverlayParameters.Ⴗ(3, 1113829479, null), resourceCulture, 487, 400);

	internal static string LocalizedText17() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, AreaSeriesRenderer.DecodeText(null, typeof(FibonacciTimeZonesDrawing), 0, 1562232857), resourceCulture, 20, 99);

	internal static string LocalizedText18() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, DecodeString(null, 4, 1794149594), resourceCulture, 988, 939);

	internal static string LocalizedText19() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, ElementState.ResolveString(1699189526, 12, 2, 'p'), resourceCulture, 857, 814);

	internal static string LocalizedText20() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, ChartDataLoader.LevelBucket.Decode(16901842, 1L, null, 0), resourceCulture, 471, 416);

	internal static string LocalizedText21() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, TpoProfile.ResolveString(775985867, typeof(StockChartDX.PriceStyleParametersSerialization), 0, null), resourceCulture, 70, 49);

	internal static string LocalizedText22() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, FootprintRenderer2.LookupString(1060763546, 1, 15L, 'a'), resourceCulture, 700, 715);

	internal static string LocalizedText23() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, StockChartDX.OnIndicatorPropertiesClickedEventArgs.Ⴐ(0, 20, 16, 397789649), resourceCulture, 49, 70);

	internal static string LocalizedText24() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, StockChartDX.OnOrderPriceChangedEventArgs.Ⴗ(8, null, 7, 2037042355), resourceCulture, 272, 359);

	internal static string LocalizedText25() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, CandlesPainter.DecodeString(2, null, 1539749080, 1), resourceCulture, 33, 86);

	internal static string LocalizedText26() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, StockChartDX.VolumeOverlayParameters.Ⴗ(8, 1113829481, null), resourceCulture, 80, 39);

	internal static string LocalizedText27() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, AreaSeriesRenderer.DecodeText(null, typeof(Annotations.ႤႷႨ), 1, 1562232853), resourceCulture, 312, 335);

	internal static string LocalizedText28() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, DecodeString(null, 2, 1794149591), resourceCulture, 176, 199);

	internal static string LocalizedText29() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, ElementState.ResolveString(1699189533, 20, 6, '-'), resourceCulture, 996, 915);

	internal static string LocalizedText30() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, ChartDataLoader.LevelBucket.Decode(16901855, 9L, null, 8), resourceCulture, 320, 311);

	internal static string LocalizedText31() => StockChartDX.ChartFontSerializationSupport.Ⴐ<string, ResourceManager, CultureInfo>(ResourceManager, TpoProfile.ResolveString(775985876, typeof(ResourceCache.CleanupWorker), 4, null), resourceCulture, 682, 733);

	[System.Security.SecuritySafeCritical]
	static ResourceStrings()
	{
		EncodedStrings = new char[]
		{
			'壦', '壮', '壦', '缎', '烮', '塽', '瘜', '匓', '术', '繹',
			'匉', '䱖', '䱞', '䱗', '玘', '櫃', '䞻', '殣', '摢', '䲌',
			'牭', '坉', '抾', '抩', '押', '䱞', '楸', '嵱', '䐥', '楥',
			'䔆', '䪱', '戫', '䱴', '椬', '嵱', '䐩', '楀', '䕉', '䪯',
			'戥', '䱵', '椬', '嵴', '䐸', '楞', '䕃', '䪇', '殧', '殬',
			'殤', '呩', '䴻', '恂', '䱳', '䏺', '欶', '䕃', '恥', '呡',
			'䴼', '恸', '訾', '証', '診', '봖', '닧', '楥', '楧', '楠',
			'坝', '牷', '쮡', '쮣', '쮧', '\uFDE3', '킎', '앟', '앝', '았',
			'ﶞ', '픛', '㵙', '㵚', '㵑', 'Ꮼ', '㛙', 'ʫ', '똌', '똆',
			'똅', '郃', '뷥', '釸', '鸈', '뚌', '飗', '뷛', '觉', '邗',
			'뷌', '穪', '穭', '穠', '燥', '䖳', '峽', '熂', '嶀', '剘',
			'竄', '㘼', '㘯', '㘷', 'Ⴝ', '㷃', 'ᆊ', 'Ḭ', '㚥', 'ᢚ',
			'㷆', '\u09DF', 'ხ', '㷔', 'ᇀ', 'Ṭ', '㚅', '\u18F9', '㶣', '৮',
			'Ⴗ', '㷉', 'ᇝ', '\uE01C', '\uE014', '\uE010', '캩', '\uEBCB', '\uDFC2', '욂',
			'\uEBF1', '쟒', '졐', '\uE0B1', '\uDC52', '\uDC5B', '\uDC5F', 'ힻ', 'ﮧ', '\uF446',
			'\uDCF2', '\uF2F7', '힌', '\uE398', '鉶', '힌', '\uD9F1', '\uD9FD', '\uD9FF', '\uFE1A',
			'\uF1E9', '\uD961', '\uF718', '툱', '\uE60E', 'Ｃ', '툑', '\uFE08', '\uF1F8', '\uD96A',
			'\uF72D', '鯻', '鯪', '鯴', '逬', 'ꐽ', '뵼', '逛', '밌', '돐',
			'鬯', '딟', '逥', 'ꐵ', '뵚', '遗', '및', '돧', '魻', '딜',
			'逝', '肋', '樂', '弄', '廬', 'ퟻ', '\uF2CF', '요', '\uDFCE', '\uF289',
			'\uDEEB', '텂', '溜', 'ힾ', '\uF2B2', '웕', '\uDFD8', '\uF2AA', '\uDE89', '鴵',
			'鴱', '鴤', '돔', '雠', 'ꋿ', '뮌', 'ꐗ', 'ꐐ', 'ꐅ', '谙',
			'ꒆ', '諳', '꿁', '鯒', '芄', '꿘', '⵿', '\u2D75', '\u2D6C', '⚩',
			'ኦ', '௬', '⚜', 'અ', 'ձ', 'ⷸ', 'Β', '⚥', 'ኗ', '荮',
			'荿', '荺', '\uA4C7', 'ꭣ', '菳', '궔', '袨', '벖', 'ꗩ', '袌',
			'꒓', 'ꭞ', '菮', '궞', '袹', '벱', 'ꗲ', '袍', '꒕', '斆',
			'斖', '斓', '婞', '䌓', '湤', '䉷', '䶏', '攆', '䭫', '湧',
			'婈', '䌗', '湣', '䉬', '䶫', '攇', '䭠', '湙', '縨', '縠',
			'績', '纯', '僇', '痴', '䇪', '墮', '痐', '姕', '嘆', '褴',
			'褹', '褣', '覥', 'Ꟑ', '苿', '뛫', '꾕', '苝', '껏', 'ꄠ',
			'覲', '\uA7EC', '苳', '뛱', '꾫', '羔', '羆', '羌', '䁳', '夶',
			'瑽', '塨', '垀', '缨', '八', '瑉', '䁗', '夵', '瑽', '塯',
			'垀', '缒', '兌', '瑓', '䁑', '夋', '댓', '댇', '댊', '閒',
			'룾', '铮', '鬜', '뎦', '鷿', '룄', '賊', '閎', '룳', '铤',
			'鬭', '뎂', '鷸', '룈', '賊', '閱', '룪', '铥', '鬃', '勍',
			'勀', '勗', '瑌', '夠', '田', '竂', '剸', '籥', '夛', '洃',
			'瑍', '央', '甹', '竟', '剺', '塁', '塒', '塚', '義', '灩',
			'壙', '皬', '厝', '枋', '绣', '厨', '羯', '灓', '壸', '皬',
			'厐', '枃', '绁', '厝', '羬', '灒', '壘', '걥', '거', '걹',
			'讓', '葯', '곾', '芩', 'ꞻ', '鎫', '諹', 'ꞈ', '训', '葽',
			'곧', '节', 'Ꞛ', '鎫', '諴', 'Ꞁ', '讏', '葈', '곤', '芃',
			'Ꞻ', 'ฺ', 'า', 'ว', 'ㇴ', '⢯', 'ח', '⧏', '☎', '\u0EE0',
			'〚', 'ᔬ', '⤘', '⤁', '⤆', 'Ā', '⦈', '߹', '⋢', 'ᛄ',
			'྅', '⋼', '໓', 'ĉ', '⦉', '߾', '⋋', 'ᛣ', '\u0F98', '⋻',
			'\u0EF4', 'Ą', '⦏', '߹', '⋎', 'ᛝ', 'ྣ', '⋡', '\u0EEE', 'Ĉ',
			'鶉', '鶔', '鶖', '떇', '鴜', '덤', '陉', 'ꉣ', '묟', '陠',
			'멣', '떛', '鴑', '덮', '陸', 'ꉎ', '묞', '陫', '며', '떤',
			'鴏', '덮', '陏', 'ꉃ', '묘', '陬', '멵', '떚', '鴴', '덴',
			'陕', 'ꉏ', '㦺', '㦾', '㦚', '㤺', 'ᝓ', '㉬', 'ؿ', '汉',
			'汋', '汨', '参', '䪗', 'ﷃ', 'ﷄ', '\uFDE1', '팶', '\uF640', '숓',
			'\uDB1F', '\uF632', '\uDA6B', '헅', '㝁', '㝄', '㝢', '᧬', '㳓', 'ࢗ',
			'ᆃ', '㲶', '咸', '咲', '咜', '物', '弗', '猃', '糦', '呯',
			'稓', '弩', '欰', '牤', '弄', '⋧', '⋯', '⋂', 'ఇ', '⤲',
			'ᴥ', 'ѝ', '⥅', 'Ԃ', 'પ', '≨', '๔', '\u0E5C', '\u0E72', '⦵',
			'♐', '໙', '₥', '׆', 'ㆲ', '⣫', '֕', '㐖', '㐚', '㐱',
			'ᰆ', '㒏', '᪤', '㿬', '௵', 'ዄ', '㿾', 'Ꮺ', '\u1C4B', '㒯',
			'᫓', '㿩', '煓', '煐', '煻', '徫', '窴', '付', 'ㄒ', 'ㄝ',
			'ㄻ', 'ᤒ', '㇕', 'ῡ', '㪏', 'ໄ', '្', '㫥', 'ᚪ', 'ᤒ',
			'㇗', 'ῡ', '㪀', 'ໄ', '័', '㫥', '舘', '舓', '舲', '곂',
			'覅', '뷠', '\uA4CA', '觠', 'ꗸ', 'ꨀ', '芢', '결', '觅', '뷧',
			'忠', '徴', '忋', '吨', '怲', '祪', '君', '砎', '矨', '彠',
			'焛', '吠', '怺', '祢', '吃', '砖', '矰', '彸', '焃', '吸',
			'怢', '祺', '吋', '砞', '矸', '彰', '焋', '吰', '怪', '祈',
			'吵', '砠', '矊', '彂', '焽', '吆', '怘', '祀', '吽', '砨',
			'矒', '彚', '焥', '吞', '怀', '祘', '吥', '砰', '矚', '归',
			'焭', '吖', '怈', '祐', '吭', '䎠', '䏴', '䎌', '籱', '攫',
			'䡔', '摏', '殫', '䌡', '浜', '䡡', '籹', '攣', '䡜', '摗',
			'殳', '䌹', '浄', '䡹', '籡', '攻', '䡄', '摟', '殻', '䌱',
			'浌', '䡱', '籩', '攳', '䡴', '摯', '残', '䌁', '浼', '䡁',
			'籙', '攃', '䡼', '摷', '殓', '䌙', '浤', '䡙', '籁', '攛',
			'䡤', '摿', '殛', '䌑', '浬', '䡑', '籉', '攓', '䡶', '摡',
			'\uDDAE', '\uDDA8', '\uDD83', '홹', '\uE268', '﬩', '홎', '繁', '\uF5A5', '焰',
			'焻', '焞', '垿', '窎', '囓', '奭', '熹', '徉', '竹', '亻',
			'垿', '窌', '囓', '㘁', '㘊', '㘮', 'ᇭ', 'ḟ', '㚐', 'ᣥ',
			'㷖', '৹', 'პ', '㷢', 'ᇭ', 'ḉ', '㚴', 'ᇐ', 'ᇗ', 'ᇠ',
			'㝛', 'ᨰ', '㘠', '㧙', 'ᅊ', '㼷', 'ᨯ', '宋', '宎', '宺',
			'結', '倢', '簣', '珞', '孟', '隡', '隫', '隓', '뺯', '阦',
			'렓', '鵏', 'ꥧ', '뀾', '鴗', '녥', '뺴', '阽'
		};
		DecodeKey = "DECODE_KEY_PLACEHOLDER".ToCharArray();
		StringCache = new string[51];
		StockChartDX.VolumeByPriceParameters.Ⴓ();
	}

	internal static string DecodeString(ResourceStrings owner, int selector, int seed)
	{
		int offset = (seed ^ 1794149533) ^ selector;
		char[] table = EncodedStrings;
		int slot = table[offset] ^ table[offset + 2];
		string cached = StringCache[slot];
		if (cached != null)
		{
			return cached;
		}
		int position = offset;
		char mask = table[position];
		int header = table[position + 1] ^ mask;
		position += 3;
		int length = (header & 0x1F) | ((header & 0xFFC0) >> 1);
		if ((header & 0x20) != 0)
		{
			length = (length << 15) | (table[position++] ^ mask);
		}
		StringBuilder builder = new StringBuilder();
		int index = 1;
		do
		{
			builder.Append((char)(mask ^ table[position + length - index] ^ DecodeKey[(index + position + 17) % DecodeKey.Length]));
			index++;
		}
		while (index <= length);
		string result = builder.ToString();
		StringCache[slot] = result;
		return result;
	}

	[System.Security.SecuritySafeCritical]
	internal static void FetchBarItem<T0>(T0 barSerie, int index, ref DateTime date, ref double open, ref double high, ref double low, ref double close, ref double volume, short key1, short key2) where T0 : DataFeed.BarSerieInterface
	{
		barSerie.GetItem(index, out date, out open, out high, out low, out close, out volume);
	}

	[System.Security.SecuritySafeCritical]
	internal static unvell.D2DLib.D2DSize MeasureRectSize(ref unvell.D2DLib.D2DRect rect, int key1, int key2)
	{
		return rect.Size;
	}

	[System.Security.SecuritySafeCritical]
	internal static System.Windows.Forms.ComboBox.ObjectCollection GetComboItems<T0>(T0 comboBox, char key1, short key2) where T0 : System.Windows.Forms.ComboBox
	{
		return comboBox.Items;
	}

	internal sealed class DisplayStyleHolder
	{
		internal unvell.D2DLib.D2DColor FillColor;

		internal unvell.D2DLib.D2DColor BorderColor;

		internal StockChartDX.TradesAndVolumesTotalCandleDisplayItem TotalCandleItem;

		internal StockChartDX.TradesAndVolumesDisplayItem VolumeItem;

		internal StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyle PrimaryStyle;

		internal StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyle SecondaryStyle;

		internal int Index;

		internal DisplayStyleHolder()
		{
		}
	}
}
