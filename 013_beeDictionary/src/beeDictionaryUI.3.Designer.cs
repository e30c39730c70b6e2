using System;
using System.Security;
using System.Windows.Forms;

namespace beeDictionary
{
    public partial class beeDictionaryUI : UserControl
    {
        public partial class ObjTextInsertionRequestedEventArg : EventArgs
        {
        }

        public partial class beeSnippetRequestedEventArg : EventArgs
        {
            public beeSnippet mybeesnippet;

            public beeSnippetRequestedEventArg(beeSnippet mybeesnippet)
            {
                this.mybeesnippet = mybeesnippet;
            }

            [SecuritySafeCritical]
            static beeSnippetRequestedEventArg()
            {
                global::beeDictionary.beeSnippet.InitializeStatics();
            }
        }
    }
}
