using beeTheoreticals;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using System.Windows.Forms;


namespace beeTheoreticalsUI.Forms
{
    public partial class frmAcquisitionParams : DevComponents.DotNetBar.Metro.MetroForm
    {
    }
}
