namespace IxroLio.Search.Engine.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Această clasă a fost generată automat de clasa StronglyTypedResourceBuilder
    // prin intermediul unui instrument, cum ar fi ResGen sau Visual Studio.
    // Pentru a adăuga sau a elimina un membru, editați fișierul .ResX, apoi rulați ResGen
    // cu opțiunea /str sau recompilați proiectul VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    internal sealed partial class AutoBrief {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal AutoBrief() {
        }
        
        /// <summary>
        ///   Returnează instanța de ResourceManager stocată în cache, utilizată de această clasă.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((AutoBrief.resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxroLio.Search.Engine.Resources.AutoBrief", typeof(AutoBrief).Assembly);
                    AutoBrief.resourceMan = temp;
                }
                return AutoBrief.resourceMan;
            }
        }
        
        /// <summary>
        ///   Suprascrie proprietatea CurrentUICulture a thread-ului curent pentru toate
        ///   căutările de resurse utilizând această clasă de resursă puternic tipizată.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return AutoBrief.resourceCulture;
            }
            set {
                AutoBrief.resourceCulture = value;
            }
        }

        internal static byte[] EmbeddedData {
            get {
                return (byte[])AutoBrief.ResourceManager.GetObject(SearchResultFilter.Ⴀ('Å', 2, 1651472866), AutoBrief.resourceCulture);
            }
        }

        static AutoBrief() {
            SearchEnginePreview.Ⴄ();
        }

        internal static Delegate CombineDelegates<T0, T1>(T0 first, T1 second, short key, char check) where T0 : Delegate where T1 : Delegate
        {
            if (((key ^ check) - 6) != 0)
            {
                return null;
            }
            return Delegate.Combine(first, second);
        }

        internal static void LogError<T0, T1>(T1 logger, T0 exception, short key, short check) where T0 : Exception where T1 : zalneBex.Logger
        {
            if (((check ^ key) - 45) == 0)
            {
                logger.Error(exception);
            }
        }

        internal static int GetDatePart(ref DateTime value, int selector, char key)
        {
            switch ((selector ^ key) - 76)
            {
                case 0:
                    return value.Day;
                case 1:
                    return value.Year;
                case 2:
                    return value.Hour;
                case 3:
                    return value.Minute;
                case 4:
                    return value.Second;
                default:
                    return selector;
            }
        }

        internal static bool IsEarlier(DateTime first, DateTime second, int selector, char key)
        {
            if (((key ^ selector) - 40) == 0)
            {
                return first < second;
            }
            return true;
        }

        internal static void CloseConnection<T0>(T0 connection, short key, int check) where T0 : System.Data.Common.DbConnection
        {
            if (((check ^ key) - 39) == 0)
            {
                connection.Close();
            }
        }

        internal static void SetValue<T0>(T0 target, long value, char key, char check) where T0 : calneVo.ThreadSafeLong
        {
            if (((check ^ key) - 41) == 0)
            {
                target.Value = value;
            }
        }

        internal static elbeRen.OptionCalc CreateOptionCalc<T0>(T0 element, char key, int check) where T0 : DataFeed.OptionChainElement
        {
            if (((check ^ key) - 76) != 0)
            {
                return null;
            }
            return elbeRen.OptionCalc.CreateOptionCalc(element);
        }

        internal static bool IsAutoRun<T0>(T0 settings, int key, short check) where T0 : calneVo.PlanningSettings
        {
            if ((key ^ check) != 0)
            {
                return false;
            }
            return settings.AutoRun;
        }
    }
}
