namespace IxroLio.OpenInterest.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class CtlStrikes
    {

        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal CtlStrikes()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxroLio.OpenInterest.Resources.CtlStrikes", IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetTypeAssembly(typeof(CtlStrikes), 354, 282));
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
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

        [global::System.Runtime.CompilerServices.SpecialName]
        internal static string Text1()
        {
            return IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetLocalizedString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(
                ResourceManager,
                CtlTradingClassExpiry.DecodeResourceString(1116787024, null, 0),
                resourceCulture,
                355,
                '\u0119');
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal static string Text2()
        {
            return IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetLocalizedString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(
                ResourceManager,
                CtlTradingClassExpiry.DecodeResourceString(1116786988, null, 6),
                resourceCulture,
                867,
                '\u0319');
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal static string Text3()
        {
            return IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetLocalizedString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(
                ResourceManager,
                CtlTradingClassExpiry.DecodeResourceString(1116786989, null, 1),
                resourceCulture,
                638,
                '\u0204');
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal static string Text4()
        {
            return IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetLocalizedString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(
                ResourceManager,
                CtlTradingClassExpiry.DecodeResourceString(1116786983, null, 1),
                resourceCulture,
                421,
                '\u01DF');
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal static string Text5()
        {
            return IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetLocalizedString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(
                ResourceManager,
                CtlTradingClassExpiry.DecodeResourceString(1116787001, null, 1),
                resourceCulture,
                284,
                '\u0166');
        }
    }
}
