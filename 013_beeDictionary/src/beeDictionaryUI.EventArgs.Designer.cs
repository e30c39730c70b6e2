using System;
using System.Security;
using System.Windows.Forms;

namespace beeDictionary
{
    public partial class beeDictionaryUI : UserControl
    {
        public partial class ObjTextInsertionRequestedEventArg : EventArgs
        {
            // Proxy of the obfuscated build; the trailing keys are obfuscation.
            internal static void SetVisible<T0>(T0 button, bool visible, char key1, char key2) where T0 : DevComponents.Editors.InputButtonSettings
            {
                button.Visible = visible;
            }
        }

        public partial class beeSnippetRequestedEventArg : EventArgs
        {
            public beeSnippet mybeesnippet;

            public beeSnippetRequestedEventArg(beeSnippet mybeesnippet)
            {
                this.mybeesnippet = mybeesnippet;
            }

            // Proxies of the obfuscated build; the trailing keys are obfuscation.
            internal static void SetVisible<T0>(T0 item, bool visible, int key1, int key2) where T0 : DevComponents.DotNetBar.BaseItem
            {
                item.Visible = visible;
            }

            internal static void SetVisible<T0>(T0 bar, bool visible, int key1, char key2) where T0 : DevComponents.DotNetBar.ContextMenuBar
            {
                bar.Visible = visible;
            }

            [SecuritySafeCritical]
            static beeSnippetRequestedEventArg()
            {
                global::beeDictionary.beeSnippet.InitializeStatics();
            }
        }
    }
}
