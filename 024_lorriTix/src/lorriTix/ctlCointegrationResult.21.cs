namespace lorriTix
{
    using System.Windows.Forms;

    public partial class ctlCointegrationResult : UserControl
    {
    }
}
