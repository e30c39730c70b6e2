namespace beeDictionary.My.Resources
{
    using global::System.CodeDom.Compiler;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Globalization;
    using global::System.Resources;
    using global::System.Security;
    using global::System.Windows.Forms;
    using global::DevComponents.DotNetBar;
    using global::DevComponents.Editors;
    using global::System.Data.SQLite;
    using global::Microsoft.VisualBasic;
    using global::Microsoft.VisualBasic.CompilerServices;

    [
        HideModuleNameAttribute,
        GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0"),
        StandardModuleAttribute
    ]
    internal sealed class Resources
    {
        private static ResourceManager resourceMan = default(ResourceManager);
        private static CultureInfo resourceCulture = default(CultureInfo);

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager(SearchEngine.ႰႠႥႣ.Ⴐ(4L, 5, 674748332), typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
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

        [SecuritySafeCriticalAttribute()]
        static Resources()
        {
            global::beeDictionary.beeSnippet.InitializeStatics();
        }

        [SecuritySafeCriticalAttribute()]
        internal static void setSuspendLayout<T0>(T0 control, short x, short y) where T0 : Control
        {
            switch ((y ^ x) - 49)
            {
                case 0:
                case 1:
                    control.SuspendLayout();
                    break;
                case 2:
                    control.Refresh();
                    break;
            }
        }

        [SecuritySafeCriticalAttribute()]
        internal static void closeReader<T0>(T0 dataReader, char x, int y) where T0 : System.Data.Common.DbDataReader
        {
            if (((x ^ y) - 24) == 0)
            {
                dataReader.Close();
            }
        }

        [SecuritySafeCriticalAttribute()]
        internal static SubItemsCollection getSubItems<T0>(T0 control, char x, char y) where T0 : ButtonItem
        {
            if (((x ^ y) - 64) == 0)
            {
                return control.SubItems;
            }
            return null;
        }

        [SecuritySafeCriticalAttribute()]
        internal static object getObject<T0, T1>(T1 resourceManager, T0 resourceName, int x, short y) where T0 : class where T1 : ResourceManager
        {
            if (((x ^ y) - 16) == 0)
            {
                return resourceManager.GetObject((string)(object)resourceName);
            }
            return null;
        }

        [SecuritySafeCriticalAttribute()]
        internal static ColorEx itemStyle<T0>(T0 Item, char x, int y) where T0 : ItemStyle
        {
            switch ((x ^ y) - 107)
            {
                case 0:
                    return Item.BackColor1;
                case 1:
                    return Item.BackColor2;
                case 2:
                    return Item.BorderColor;
                case 3:
                    return Item.ForeColor;
                default:
                    return null;
            }
        }

        [SecuritySafeCriticalAttribute()]
        internal static Graphics get_FromImage<T0>(T0 bitmap, char x, int y) where T0 : Image
        {
            if (((x ^ y) - 1) == 0)
            {
                return Graphics.FromImage(bitmap);
            }
            return null;
        }

        [SecuritySafeCriticalAttribute()]
        internal static InputButtonSettings customSetting<T0>(T0 textBox, int x, char y) where T0 : TextBoxItem
        {
            switch ((y ^ x) - 117)
            {
                case 0:
                    return textBox.ButtonCustom;
                case 1:
                    return textBox.ButtonCustom2;
                default:
                    return null;
            }
        }

        [SecuritySafeCriticalAttribute()]
        internal static string getTextBoxItem<T0>(T0 textBox, int x, int y) where T0 : TextBoxItem
        {
            if (((y ^ x) - 12) == 0)
            {
                return textBox.Text;
            }
            return null;
        }
    }
}
