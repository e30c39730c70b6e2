#pragma warning disable
namespace jallaLix.Resources.Editors
{
    using System.Runtime.CompilerServices;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class ctlEditorIndicator
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ctlEditorIndicator()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {

                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("jallaLix.Resources.Editors.ctlEditorIndicator", typeof(ctlEditorIndicator).Assembly);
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

        internal static string DefaultResourceString()
        {
            return ResourceManager.GetString(ctlEditorExpert.DecodeString(30, 4, 1311664934), resourceCulture);
        }

        internal static string ResourceString01()
        {
            return ResourceManager.GetString(ResolveCachedString(12, 1, 1659750367), resourceCulture);
        }

        internal static string ResourceString02()
        {
            return ResourceManager.GetString(ctlEditorExpert.DecodeString(19, 5, 1311664910), resourceCulture);
        }

        internal static string ResourceString03()
        {
            return ResourceManager.GetString(global::IndicatorSerialization.LookupException.LookupString(1351681080, 6, null), resourceCulture);
        }

        internal static string ResourceString04()
        {
            return ResourceManager.GetString(ctlEditorExpert.DecodeString(5, 6, 1311664936), resourceCulture);
        }

        internal static string ResourceString05()
        {
            return ResourceManager.GetString(ctlIndicatorOutput.DecodeString(7, null, 630846843, null), resourceCulture);
        }

        internal static string ResourceString06()
        {
            return ResourceManager.GetString(global::IndicatorSerialization.LookupException.LookupString(1351681064, 5, null), resourceCulture);
        }

        internal static string ResourceString07()
        {
            return ResourceManager.GetString(ctlIndicatorOutput.DecodeString(2, null, 630846829, null), resourceCulture);
        }

        internal static string ResourceString08()
        {
            return ResourceManager.GetString(ctlEditorExpert.DecodeString(12, 1, 1311664938), resourceCulture);
        }

        internal static string ResourceString09()
        {
            return ResourceManager.GetString(ResolveCachedString(7, 6, 1659750355), resourceCulture);
        }

        internal static string ResourceString10()
        {
            return ResourceManager.GetString(global::IndicatorSerialization.LookupException.LookupString(1351681064, 2, null), resourceCulture);
        }

        internal static string ResourceString11()
        {
            return ResourceManager.GetString(ctlEditorExpert.DecodeString(18, 2, 1311664935), resourceCulture);
        }

        internal static string ResourceString12()
        {
            return ResourceManager.GetString(ctlIndicatorOutput.DecodeString(0, null, 630846841, null), resourceCulture);
        }

        internal static string ResourceString13()
        {
            return ResourceManager.GetString(ctlEditorExpert.DecodeString(13, 2, 1311664922), resourceCulture);
        }
    }
}
#pragma warning restore
