using System.Collections.Concurrent;
using System.Windows.Forms;

using Newtonsoft.Json;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;

namespace App.Charting
{
    /// <summary>
    /// This form lists the margin items of an account as key/value rows sorted by key.
    /// </summary>

    internal sealed partial class OrderGridForm : Form
    {


    }
}
