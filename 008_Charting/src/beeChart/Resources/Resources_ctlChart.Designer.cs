using Charting;

namespace beeChart.Resources
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class 
ctlChart
    {

        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal static char[] lookupChars;

        internal ctlChart()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("beeChart.Resources.ctlChart", ChartSettingsPanel.GetTypeAssembly<System.Type>(typeof(ctlChart), 139, 209));
                }

                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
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

        internal static string LocalizedText01()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, SignalColorEditor.DecodeString(2, 1637666054, 0, 4), resourceCulture, 'Ō', 'Ĕ');
        }

        internal static string LocalizedText02()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366901, 2, 30), resourceCulture, 'ʛ', '˃');
        }

        internal static string LocalizedText03()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, ControllerSelectionForm.LookupString('d', 5, 1681117562), resourceCulture, 'Ϯ', 'ζ');
        }

        internal static string LocalizedText04()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, IndexRangeEventArgs.ResolveString(25, 7, 1836971478, 13), resourceCulture, 'Ό', 'ϔ');
        }

        internal static string LocalizedText05()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmEditData.DecodeString(typeof(BacktestChartPanel.DelegateCache), 1554630298, 8), resourceCulture, '\u008B', 'Ó');
        }

        internal static string LocalizedText06()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeCachedString(14, 7, 1442576584, 5), resourceCulture, 'Ń', 'ě');
        }

        internal static string LocalizedText07()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOptimizeParameter.DecodeString(78272039, null, 4, '\u0006'), resourceCulture, 'm', '5');
        }

        internal static string LocalizedText08()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, SignalColorEditor.DecodeString(6, 1637666057, 0, 15), resourceCulture, '{', '#');
        }

        internal static string LocalizedText09()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366897, 3, 18), resourceCulture, 'ɱ', 'ȩ');
        }

        internal static string LocalizedText10()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, ControllerSelectionForm.LookupString('\u0082', 2, 1681117560), resourceCulture, 'ƀ', 'ǘ');
        }

        internal static string LocalizedText11()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, IndexRangeEventArgs.ResolveString(17, 0, 1836971484, 15), resourceCulture, '\u009C', 'Ä');
        }

        internal static string LocalizedText12()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmEditData.DecodeString(typeof(ChartSelectionForm.SortKeyCache), 1554630105, 8), resourceCulture, 'ɼ', 'Ȥ');
        }

        internal static string LocalizedText13()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366861, 0, 27), resourceCulture, 'î', '¶');
        }

        internal static string LocalizedText14()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, IndexRangeEventArgs.ResolveString(8, 2, 1836971431, 13), resourceCulture, 'Ā', 'Ř');
        }

        internal static string LocalizedText15()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, SignalColorEditor.DecodeString(5, 1637666063, 2, 5), resourceCulture, '¦', 'þ');
        }

        internal static string LocalizedText16()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, ControllerSelectionForm.LookupString('\u008D', 0, 1681117321), resourceCulture, '§', 'ÿ');
        }

        internal static string LocalizedText17()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, ControllerSelectionForm.LookupString('A', 0, 1681117541), resourceCulture, 'ʆ', '˞');
        }

        internal static string LocalizedText18()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, IndexRangeEventArgs.ResolveString(31, 5, 1836971486, 5), resourceCulture, '͖', '̎');
        }

        internal static string LocalizedText19()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmEditData.DecodeString(typeof(ChartSelectionForm.FeedPair), 1554630300, 3), resourceCulture, 'ȼ', 'ɤ');
        }

        internal static string LocalizedText20()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeCachedString(3, 11, 1442576595, 5), resourceCulture, 'ä', '¼');
        }

        internal static string LocalizedText21()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOptimizeParameter.DecodeString(78272043, null, 3, '\u0007'), resourceCulture, '\u0097', 'Ï');
        }

        internal static string LocalizedText22()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366830, 4, 5), resourceCulture, 'Š', 'ĸ');
        }

        internal static string LocalizedText23()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366906, 3, 25), resourceCulture, 'ͨ', '̰');
        }

        internal static string LocalizedText24()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, SignalColorEditor.DecodeString(6, 1637666101, 21, 11), resourceCulture, 'ʚ', '˂');
        }

        internal static string LocalizedText25()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, IndexRangeEventArgs.ResolveString(13, 2, 1836971460, 11), resourceCulture, 'B', '\u001A');
        }

        internal static string LocalizedText26()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmEditData.DecodeString(typeof(ctlChart2.HLineAddState), 1554630299, 3), resourceCulture, 'ɖ', 'Ȏ');
        }

        internal static string LocalizedText27()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeCachedString(15, 10, 1442576605, 6), resourceCulture, 'Ǖ', 'ƍ');
        }

        internal static string LocalizedText28()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOptimizeParameter.DecodeString(78272045, null, 0, 'Ô'), resourceCulture, '°', 'è');
        }

        internal static string LocalizedText29()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, SignalColorEditor.DecodeString(2, 1637666071, 12, 2), resourceCulture, 'ľ', 'Ŧ');
        }

        internal static string LocalizedText30()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeCachedString(2, 14, 1442576540, 8), resourceCulture, '\u0012', 'J');
        }

        internal static string LocalizedText31()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmEditData.DecodeString(typeof(ctlStrategySettingsBrokerCosts), 1554630347, 6), resourceCulture, 'R', '\n');
        }

        internal static string LocalizedText32()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOptimizeParameter.DecodeString(78272124, null, 5, '\u0002'), resourceCulture, 'Ĭ', 'Ŵ');
        }

        internal static string LocalizedText33()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, IndexRangeEventArgs.ResolveString(10, 1, 1836971397, 14), resourceCulture, 'm', '5');
        }

        internal static string LocalizedText34()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeCachedString(3, 4, 1442576543, 6), resourceCulture, 'ɵ', 'ȭ');
        }

        internal static string LocalizedText35()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeCachedString(5, 1, 1442576626, 0), resourceCulture, 'ɨ', 'Ȱ');
        }

        internal static string LocalizedText36()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeCachedString(0, 15, 1442576613, 7), resourceCulture, 'f', '>');
        }

        internal static string LocalizedText37()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOptimizeParameter.DecodeString(78272090, null, 3, '\u0095'), resourceCulture, 'ʬ', '˴');
        }

        internal static string LocalizedText38()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOptimizeParameter.DecodeString(78272079, null, 6, '$'), resourceCulture, 't', ',');
        }

        internal static string LocalizedText39()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, SignalColorEditor.DecodeString(3, 1637666134, 26, 7), resourceCulture, '[', '\u0003');
        }

        internal static string LocalizedText40()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmEditData.DecodeString(typeof(BacktestChartPanel.DelegateCache), 1554630276, 1), resourceCulture, 'Ο', 'χ');
        }

        internal static string LocalizedText41()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeCachedString(10, 13, 1442576590, 6), resourceCulture, 'ǖ', 'Ǝ');
        }

        internal static string LocalizedText42()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, ControllerSelectionForm.LookupString('W', 8, 1681117564), resourceCulture, 'â', 'º');
        }

        internal static string LocalizedText43()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, IndexRangeEventArgs.ResolveString(0, 1, 1836971425, 6), resourceCulture, '̀', '̘');
        }

        internal static string LocalizedText44()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366867, 2, 22), resourceCulture, 'ċ', 'œ');
        }

        internal static string LocalizedText45()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, ControllerSelectionForm.LookupString('\u000F', 0, 1681117341), resourceCulture, 'Ȍ', 'ɔ');
        }

        internal static string LocalizedText46()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, SignalColorEditor.DecodeString(6, 1637666104, 19, 14), resourceCulture, 'À', '\u0098');
        }

        internal static string LocalizedText47()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmEditData.DecodeString(typeof(ChartToolbox), 1554630376, 4), resourceCulture, 'ɛ', 'ȃ');
        }

        internal static string LocalizedText48()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeCachedString(14, 12, 1442576605, 1), resourceCulture, 'ʌ', '˔');
        }

        internal static string LocalizedText49()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOptimizeParameter.DecodeString(78272055, null, 5, '\u008A'), resourceCulture, 'ɷ', 'ȯ');
        }

        internal static string LocalizedText50()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366817, 1, 25), resourceCulture, ')', 'q');
        }

        internal static string LocalizedText51()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, SignalColorEditor.DecodeString(2, 1637666107, 31, 9), resourceCulture, 'ɤ', 'ȼ');
        }

        internal static string LocalizedText52()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, IndexRangeEventArgs.ResolveString(31, 2, 1836971446, 8), resourceCulture, '̿', 'ͧ');
        }

        internal static string LocalizedText53()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, ControllerSelectionForm.LookupString('H', 8, 1681117338), resourceCulture, '̔', '͌');
        }

        internal static string LocalizedText54()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmEditData.DecodeString(typeof(StrategySettingsForm), 1554630389, 3), resourceCulture, 'ê', '²');
        }

        internal static string LocalizedText55()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366859, 3, 22), resourceCulture, 'Ϥ', 'μ');
        }

        internal static string LocalizedText56()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeCachedString(11, 14, 1442576578, 0), resourceCulture, '΄', 'Ϝ');
        }

        internal static string LocalizedText57()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366831, 0, 31), resourceCulture, 'ϊ', 'Β');
        }

        internal static string LocalizedText58()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, IndexRangeEventArgs.ResolveString(27, 8, 1836971431, 2), resourceCulture, '¬', 'ô');
        }

        internal static string LocalizedText59()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, IndexRangeEventArgs.ResolveString(29, 0, 1836971434, 11), resourceCulture, 'ϡ', 'ι');
        }

        internal static string LocalizedText60()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366862, 8, 26), resourceCulture, 'ʝ', '˅');
        }

        internal static string LocalizedText61()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmEditData.DecodeString(typeof(ChartDefaults), 1554630283, 5), resourceCulture, 'ϖ', 'Ύ');
        }

        internal static string LocalizedText62()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeCachedString(9, 7, 1442576676, 5), resourceCulture, '̕', '͍');
        }

        internal static string LocalizedText63()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, IndexRangeEventArgs.ResolveString(6, 6, 1836971448, 6), resourceCulture, 'ˤ', 'ʼ');
        }

        internal static string LocalizedText64()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, SignalColorEditor.DecodeString(0, 1637666064, 22, 5), resourceCulture, 'Ɔ', 'Ǟ');
        }

        internal static string LocalizedText65()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366881, 5, 25), resourceCulture, 'Ɩ', 'ǎ');
        }

        internal static string LocalizedText66()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmEditData.DecodeString(typeof(ChartSelectionForm), 1554630368, 3), resourceCulture, '̗', '\u034f');
        }

        internal static string LocalizedText67()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, ControllerSelectionForm.LookupString('À', 7, 1681117321), resourceCulture, 'ƶ', 'Ǯ');
        }

        internal static string LocalizedText68()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeCachedString(3, 7, 1442576683, 1), resourceCulture, 'Ͱ', '̨');
        }

        internal static string LocalizedText69()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOptimizeParameter.DecodeString(78272054, null, 1, 'P'), resourceCulture, '\u0098', 'À');
        }

        internal static string LocalizedText70()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, SignalColorEditor.DecodeString(7, 1637666076, 24, 10), resourceCulture, 'ɒ', 'Ȋ');
        }

        internal static string LocalizedText71()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmEditData.DecodeString(typeof(ctlChart2.OnGetActiveChartDelegate), 1554630383, 6), resourceCulture, '˩', 'ʱ');
        }

        internal static string LocalizedText72()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, ControllerSelectionForm.LookupString('\\', 7, 1681117543), resourceCulture, '͒', '̊');
        }

        internal static string LocalizedText73()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366878, 2, 19), resourceCulture, '˄', 'ʜ');
        }

        internal static string LocalizedText74()
        {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmEditData.DecodeString(typeof(BacktestChartPanel.BrokerCostRelay), 1554630327, 3), resourceCulture, '͵', '̭');
        }
    }
}
