using DevComponents.DotNetBar.Rendering;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeScriptEditor;
using calneVo;

namespace beeDictionary
{
    public partial class beeDictionaryUI : UserControl
    {

        public partial class beeSnippetRequestedEventArg : EventArgs
        {
        }

    }
}
