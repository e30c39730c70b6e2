// Stand-in: the control 033's search commands and 055's conversion search show while a search runs, which
// no file holds (it stood here only as a decoder key type). Only the members its callers use: the constructor taking the
// running engine, Engine and WithProgressBar, held as given.
using System.Windows.Forms;
using IxroLio.Search.Engine;

namespace IxroLio.Search.UI.Controls
{
    public partial class CtlSearchInProgress : UserControl
    {
        public CtlSearchInProgress(SearchEngine engine)
        {
            Engine = engine;
        }

        public SearchEngine Engine { get; set; }

        public bool WithProgressBar { get; set; }
    }
}
