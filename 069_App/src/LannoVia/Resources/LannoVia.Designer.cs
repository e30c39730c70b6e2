#pragma warning disable 1591

namespace LannoVia.Resources {
    
    
    /// <summary>
    ///   A lokalizált karakterláncok kereséséhez szükséges, erősen típusos erőforrás-osztály.
    /// </summary>
    // Az osztályt az osztr. ResGen vagy a Visual Studio hozta létre.
    // Az az StronglyTypedResourceBuilder eszköz hozza létre automatikusan.
    // Ha módosítani szeretne egy tagot, törölje a ResGen futtatására okot adó .ResX fájlt,
    // majd ismét futtassa a ResGen eszközt a ResX fájlon, vagy hozza létre újból a VS C#-projektet.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class LannoVia {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture = null;
        
        internal LannoVia() {
        }
        
        /// <summary>
        ///   Visszaadja az osztály gyorsítótárazott ResourceManager példányát.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("LannoVia.Resources.LannoVia", global::Trading.Ui.SymbolSelectionForm.GetAssembly<global::System.Type>(typeof(LannoVia), 224, '¶'));
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   A jelenlegi szál CurrentUICulture tulajdonságát párosítja felül ezzel
        ///   az erősen típusos erőforrás-osztállyal végzett összes erőforrás-keresés során.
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
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText01() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.SymbolDetailsPanel.DecodeString(1063057581, 0, 22), resourceCulture, 586, 541);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText02() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::LannoVia.Properties.Resources.DecryptString(864817405, 11L, null, 2), resourceCulture, 416, 503);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText03() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, ErrCodes.DecodeString(268000011, 0, 5, 15), resourceCulture, 287, 328);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText04() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.QuoteRecord.DecodeString(2, 1849356999, 'Ã'), resourceCulture, 894, 809);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText05() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.OrderEntryPanel.DecodeString('?', 7, 1955416402), resourceCulture, 93, 10);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText06() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.SymbolDetailsPanel.DecodeString(1063057579, 0, 26), resourceCulture, 683, 764);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText07() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::LannoVia.Properties.Resources.DecryptString(864817401, 11L, null, 0), resourceCulture, 948, 995);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText08() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, ErrCodes.DecodeString(268000012, 14, 4, 0), resourceCulture, 590, 537);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText09() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.QuoteRecord.DecodeString(7, 1849356996, ';'), resourceCulture, 96, 55);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText10() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.OrderEntryPanel.DecodeString('\u008A', 6, 1955416405), resourceCulture, 977, 902);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText11() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.SymbolDetailsPanel.DecodeString(1063057568, 1, 31), resourceCulture, 929, 1014);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText12() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::LannoVia.Properties.Resources.DecryptString(864817394, 14L, null, 1), resourceCulture, 265, 350);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText13() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, ErrCodes.DecodeString(268000003, 28, 1, 3), resourceCulture, 984, 911);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText14() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.QuoteRecord.DecodeString(2, 1849357003, 'ß'), resourceCulture, 204, 155);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText15() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.OrderEntryPanel.DecodeString('\u0085', 6, 1955416415), resourceCulture, 304, 359);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText16() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.SymbolDetailsPanel.DecodeString(1063057597, 2, 22), resourceCulture, 633, 558);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText17() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::LannoVia.Properties.Resources.DecryptString(864817381, 7L, null, 8), resourceCulture, 519, 592);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText18() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, ErrCodes.DecodeString(268000026, 1, 6, 4), resourceCulture, 948, 995);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText19() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.QuoteRecord.DecodeString(1, 1849357014, 'Ü'), resourceCulture, 734, 649);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText20() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.OrderEntryPanel.DecodeString('Ð', 4, 1955416387), resourceCulture, 552, 639);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText21() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.SymbolDetailsPanel.DecodeString(1063057589, 0, 30), resourceCulture, 63, 104);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText22() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::LannoVia.Properties.Resources.DecryptString(864817378, 9L, null, 5), resourceCulture, 388, 467);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText23() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, ErrCodes.DecodeString(268000020, 7, 2, 9), resourceCulture, 362, 317);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText24() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.QuoteRecord.DecodeString(2, 1849357023, '\u0098'), resourceCulture, 600, 527);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string ResourceText25() {
            return global::Trading.Ui.PropertyGridControl.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::Trading.Ui.OrderEntryPanel.DecodeString('\u0005', 0, 1955416397), resourceCulture, 580, 531);
        }
    }
}

#pragma warning restore 1591
