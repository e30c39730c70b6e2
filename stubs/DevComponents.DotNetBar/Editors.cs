// Stands in for DevComponents DotNetBar (DevComponents.Editors, DevComponents.Editors.DateTimeAdv): plain WinForms-based controls, items and style holders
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


namespace DevComponents.Editors
{
    public enum eTriggerType { Immediate, LostFocus, ValueChanged, Update, OnLostFocus, DownUp, KeyDown, PropertyChanged, Tab, MouseUp, ItemChanged, Tick, TextChange, MouseWheel, Instant, OnValueChanged, ValidatingEvent, EnterKey, AsYouType, Mouse, Key, MouseDown, Text, Validated, TextChanged, AfterDelay, Delayed, DeleteForward, Enter, KeyPress, KeyUpTimer, Leave, Manual, MouseClick, OnIdle, OnKeyPress, OnValidation, RawText, ValueChange, ValueCommit, WhileTyping }
    public enum eHorizontalAlignment { Left, Center, Right }
    public enum eDateTimePickerFormat { Long, Short, Custom, LongTime, ShortTime, Time }
    public partial class VisualControlBase : TextBox, DevComponents.DotNetBar.PopupItemControl, ISupportInitialize { public void BeginInit() { } public void EndInit() { } }
    public partial class NumericInputBase : VisualControlBase { }
    public partial class IntegerInput : NumericInputBase { }
    public partial class DoubleInput : NumericInputBase { }
    public partial class ComboItem : Component { }
    public partial class InputButtonSettings { }
    public delegate void ValueChangedHandler(object sender, EventArgs e);
}

namespace DevComponents.Editors.DateTimeAdv
{
    public partial class DateTimeInput : VisualControlBase { }
    public partial class MonthCalendarItem : CalendarBase { }
    public partial class CalendarBase : DevComponents.DotNetBar.ImageItem { }
    public enum eDateTimeSelectorVisibility { DateSelector, TimeSelector, Both, Disabled, Hidden, TimeSelectorVisible, Visible }
}
