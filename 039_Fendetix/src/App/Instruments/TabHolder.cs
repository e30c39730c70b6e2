/*
 * Holds a component container together with one DotNetBar SuperTabControl.
 */
using System.ComponentModel;
using DevComponents.DotNetBar;

namespace App.Instruments
{
    internal sealed class TabHolder
    {
        internal IContainer components;

        internal SuperTabControl tabControl;
    }
}
