// Stands in for DevComponents DotNetBar (DevComponents.DotNetBar.Controls): plain WinForms-based controls, items and style holders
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


namespace DevComponents.DotNetBar.Controls
{
    public partial class ComboBoxEx : ComboBox { }
    public partial class CheckBoxX : CheckBox, BaseItemControl { }
    public partial class TextBoxX : TextBox, System.ComponentModel.ISupportInitialize { public void BeginInit() { } public void EndInit() { } }
    public partial class GroupPanel : PanelControl { }
    public partial class ProgressBarX : ProgressBar, BaseItemControl { }
    public partial class ListViewEx : ListView { }
    public partial class Slider : TrackBar { }
    public partial class Line : Control { }
    public partial class RichTextBoxEx : RichTextBox { }
    public partial class ReflectionLabel : Label { }
    public partial class ControlWithBackgroundStyle : Control { }
    public partial class SwitchButton : CheckBox { }
    public enum ComboBoxExStyle { Simple, DropDown, DropDownList }
    public partial class CheckBoxXChangeEventArgs : EventArgs { }
    public interface INonClientControl { }
}
