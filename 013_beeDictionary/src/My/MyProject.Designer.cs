namespace beeDictionary.My
{
    using global::DevComponents.DotNetBar;
    using global::Microsoft.VisualBasic;
    using global::Microsoft.VisualBasic.CompilerServices;
    using global::System.Drawing;
    using global::System.Windows.Forms;
    using global::System.Data.SQLite;
    using global::System.IO;
    using global::System.Security;
    using System.ComponentModel;
    using global::System.ComponentModel.Design;

    internal sealed partial class MyProject
    {

        [HelpKeywordAttribute("My.Settings")]
        internal static global::beeDictionary.My.MySettings Settings
        {
            get
            {
                return global::beeDictionary.My.MySettings.Default;
            }
        }

        [SecuritySafeCriticalAttribute()]
        static MyProject()
        {
            global::beeDictionary.beeSnippet.InitializeStatics();
        }

        [SecuritySafeCriticalAttribute()]
        internal static void setControl<T0>(T0 control, int x, short y, char z) where T0 : Control
        {
            if (((y ^ z) - 119) == 0)
            {
                control.TabIndex = x;
            }
        }

        [SecuritySafeCriticalAttribute()]
        internal static bool fileExists<T0>(T0 filepath, char x, int y) where T0 : class
        {
            if (((x ^ y) - 99) == 0)
            {
                return File.Exists((string)(object)filepath);
            }
            return false;
        }

        [SecuritySafeCriticalAttribute()]
        internal static string Value<T0>(T0 dataReader, int x, short y, short z) where T0 : System.Data.Common.DbDataReader
        {
            if (((z ^ y) - 21) == 0)
            {
                return dataReader.GetString(x);
            }
            return null;
        }

        [SecuritySafeCriticalAttribute()]
        internal static string concatenated<T0, T1>(T1 name, T0 variable, int x, short y) where T0 : class where T1 : class
        {
            switch ((x ^ y) - 35)
            {
                case 0:
                case 1:
                    return string.Concat((string)(object)name, (string)(object)variable);
                default:
                    return null;
            }
        }

        [SecuritySafeCriticalAttribute()]
        internal static void setLocation<T0>(T0 bar, Point x, char y, char z) where T0 : Bar
        {
            if (((y ^ z) - 123) == 0)
            {
                bar.Location = x;
            }
        }

        [SecuritySafeCriticalAttribute()]
        internal static void setDotNetBarStyle<T0>(T0 bar, eDotNetBarStyle x, int y, char z) where T0 : Bar
        {
            if (((z ^ y) - 36) == 0)
            {
                bar.Style = x;
            }
        }

        [SecuritySafeCriticalAttribute()]
        internal static void setMenuVisibility<T0>(T0 menu, eMenuVisibility x, short y, int z) where T0 : ControlContainerItem
        {
            if (((z ^ y) - 5) == 0)
            {
                menu.MenuVisibility = x;
            }
        }

        [SecuritySafeCriticalAttribute()]
        internal static ListViewHitTestInfo HitTest<T0>(T0 control, Point x, short y, int z) where T0 : ListView
        {
            if (((y ^ z) - 41) == 0)
            {
                return control.HitTest(x);
            }
            return null;
        }

        internal sealed class PropertyGridHost
        {
            internal IContainer components;
            internal AdvPropertyGrid propertyGrid;

            internal PropertyGridHost()
            {
            }
        }
    }
}
