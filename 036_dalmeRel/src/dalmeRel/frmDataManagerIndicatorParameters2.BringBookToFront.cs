#region Using directives

using beeBook;
using lorreRia;
using beeScripts;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;

#endregion

namespace dalmeRel
{
    public partial class frmDataManagerIndicatorParameters2 : MetroForm
    {
        [SecuritySafeCritical]
        internal static void BringBookToFront<T0>(T0 e, char m, int @as) where T0 : frmBook
        {
            e.BringToFront();
        }
    }
}
