using System.Windows.Forms;

namespace lorriTix
{
    // The pair's spreadsheet grid window, as CointegrationPair.OpenGridView opens it: a form for one pair
    // that redraws on request. Its designer file is not in the source.
    public partial class frmSpreadGridView : Form
    {
        private CointegrationPair pair;

        public frmSpreadGridView(CointegrationPair pair)
        {
            this.pair = pair;
        }

        public void RedrawGrid(CointegrationPair pair)
        {
            this.pair = pair;
            Invalidate();
        }
    }
}
