// Stands in for DevComponents DotNetBar (DevComponents.DotNetBar.Metro, DevComponents.DotNetBar.Metro.ColorTables, DevComponents.DotNetBar.Rendering): plain WinForms-based controls, items and style holders
// written from the calls the program makes; only the members it uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.MicroCharts;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Ribbon;
using DevComponents.DotNetBar.ScrollBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.Instrumentation;


namespace DevComponents.DotNetBar.Metro
{
    public partial class MetroForm : RibbonForm { }
    public partial class MetroAppForm : MetroForm { }
    public partial class MetroToolbar : Panel, ItemControl { }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public partial struct MetroColorGeneratorParameters { }
    public partial class MetroColorGenerator { }
}

namespace DevComponents.DotNetBar.Rendering
{
    public partial class SuperTabColorTable { }
    public partial class SuperTabLinearGradientColorTable { }
    public partial class SuperTabControlBoxStateColorTable { }
    public partial class SuperTabItemColorTable { }
    public partial class SuperTabItemStateColorTable { }
    public partial class SuperTabPanelColorTable { }
    public partial class SuperTabPanelItemColorTable { }
}
