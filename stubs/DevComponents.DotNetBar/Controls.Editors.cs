// Stands in for DevComponents DotNetBar input controls (DevComponents.DotNetBar.Controls, DevComponents.Editors,
// DevComponents.Editors.DateTimeAdv): WinForms text boxes, combo boxes and check boxes that keep the values typed.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.DotNetBar.Controls
{
    public partial class ComboBoxEx
    {
        public bool IsPopupOpen => DroppedDown;
        public eDotNetBarStyle Style { get; set; }
        public string WatermarkText { get; set; }
        public Color DisabledBackColor { get; set; }
        public Color DisabledForeColor { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public bool RenderBorder { get; set; }
        public bool ButtonDropDownVisible { get; set; }
        public bool PreventEnterBeep { get; set; }
        public int DropDownColumns { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public Control DropDownControl { get; set; }
        public bool IsStandalone { get; set; }
        public ComboBoxEx() { DrawMode = DrawMode.Normal; }
        /// <summary>Draws an item's text (owner-drawn lists get no other drawing), then lets handlers draw over it.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds, (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public partial class CheckBoxX
    {
        object checkValueChecked = "Y", checkValueUnchecked = "N";
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eCheckBoxPosition CheckBoxPosition { get; set; }
        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public object CheckValue { get => Checked ? checkValueChecked : checkValueUnchecked; set => Checked = Equals(value, checkValueChecked) || value is bool b && b; }
        public object CheckValueChecked { get => checkValueChecked; set => checkValueChecked = value; }
        public object CheckValueUnchecked { get => checkValueUnchecked; set => checkValueUnchecked = value; }
        public object CheckValueIndeterminate { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public Color TextColor { get => ForeColor; set => ForeColor = value; }
        public string Tooltip { get; set; }
        public bool EnableMarkup { get; set; }
        public bool AutoCheck2 { get; set; }
        public event CheckBoxXChangeEventHandler CheckedChanging;
        protected override void OnClick(EventArgs e)
        {
            var a = new CheckBoxXChangeEventArgs { NewChecked = CheckBoxStyle == eCheckBoxStyle.RadioButton ? CheckState.Checked : (Checked ? CheckState.Unchecked : CheckState.Checked) };
            CheckedChanging?.Invoke(this, a);
            if (a.Cancel) return;
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton && Parent != null) foreach (Control c in Parent.Controls) if (c is CheckBoxX x && x != this && x.CheckBoxStyle == eCheckBoxStyle.RadioButton) x.Checked = false;
            base.OnClick(e);
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton) Checked = true;
        }
    }
    public partial class CheckBoxXChangeEventArgs { public CheckState NewChecked { get; set; } public bool Cancel { get; set; } public eEventSource EventSource { get; set; } }
    public delegate void CheckBoxXChangeEventHandler(object sender, CheckBoxXChangeEventArgs e);

    public partial class TextBoxX
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public ElementStyle BackgroundStyle => Border;
        public DevComponents.Editors.InputButtonSettings ButtonCustom { get; } = new DevComponents.Editors.InputButtonSettings();
        public DevComponents.Editors.InputButtonSettings ButtonCustom2 { get; } = new DevComponents.Editors.InputButtonSettings();
        public Color DisabledBackColor { get; set; }
        public bool PreventEnterBeep { get; set; }
        public string WatermarkText { get; set; }
        public Color WatermarkColor { get; set; }
        public Font WatermarkFont { get; set; }
        public bool WatermarkEnabled { get; set; } = true;
        public eWatermarkBehavior WatermarkBehavior { get; set; }
        public bool FocusHighlightEnabled { get; set; }
        public Color FocusHighlightColor { get; set; }
        public bool AutoSelectAll { get; set; }
        public event EventHandler ButtonCustomClick, ButtonCustom2Click;
    }

    public partial class GroupPanel
    {
        public bool DrawTitleBox { get; set; } = true;
        public bool IsShadowEnabled { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(Text)) return;
            var tc = Style.EffectiveTextColor;
            TextRenderer.DrawText(e.Graphics, DevComponents.DotNetBar.ColorScheme.StripMarkup(Text), Font, new Point(4, 2), tc.IsEmpty ? ForeColor : tc);
        }
        protected override void OnLayout(LayoutEventArgs e) { if (Padding.Top < 18 && !string.IsNullOrEmpty(Text)) Padding = new System.Windows.Forms.Padding(Padding.Left, 18, Padding.Right, Padding.Bottom); base.OnLayout(e); }
    }

    public partial class ProgressBarX
    {
        public bool ProgressTextVisible { get => TextVisible; set => TextVisible = value; }
        public eProgressBarItemColor ColorTable { get; set; }
        public new eDotNetBarStyle Style { get; set; }
        public eProgressItemType ProgressType { get => base.Style == ProgressBarStyle.Marquee ? eProgressItemType.Marquee : eProgressItemType.Standard; set => base.Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous; }
        public bool TextVisible { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public override string Text { get => base.Text; set => base.Text = value; }
    }

    public partial class ListViewEx
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public ElementStyle BackgroundStyle => Border;
        public Color DisabledBackColor { get; set; }
    }

    public partial class Slider
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool LabelVisible { get; set; }
        public int LabelWidth { get; set; }
        public int Step { get => SmallChange; set => SmallChange = value; }
        public eDotNetBarStyle Style { get; set; }
        public Color TextColor { get; set; }
        public override string Text { get => base.Text; set => base.Text = value; }
    }

    public partial class Line
    {
        public Color LineColor { get; set; } = SystemColors.ControlDark;
        public int Thickness { get; set; } = 1;
        public bool VerticalLine { get; set; }
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); using (var p = new Pen(LineColor, Thickness)) if (VerticalLine) e.Graphics.DrawLine(p, Width / 2, 0, Width / 2, Height); else e.Graphics.DrawLine(p, 0, Height / 2, Width, Height / 2); }
    }

    public partial class RichTextBoxEx
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public RichTextBox RichTextBox => this;
        public eScrollBarAppearance ScrollbarAppearance { get; set; }
    }

    public partial class ReflectionLabel { public ElementStyle BackgroundStyle { get; } = new ElementStyle(); }
    public partial class SwitchButton { public bool Value { get => Checked; set => Checked = value; } public event EventHandler ValueChanged { add => CheckedChanged += value; remove => CheckedChanged -= value; } }
    public partial class ControlWithBackgroundStyle { public ElementStyle BackgroundStyle { get; } = new ElementStyle(); }
}

namespace DevComponents.Editors
{
    public partial class ComboItem
    {
        public ComboItem() { }
        public ComboItem(string text) { Text = text; }
        public ComboItem(string text, Color foreColor) { Text = text; ForeColor = foreColor; }
        public string Text { get; set; }
        public object Value { get; set; }
        public object Tag { get; set; }
        public string Name { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment TextLineAlignment { get; set; }
        public override string ToString() => Text ?? string.Empty;
    }

    public partial class InputButtonSettings
    {
        public int DisplayPosition { get; set; }
        public Image Image { get; set; }
        public string Text { get; set; }
        public string Tooltip { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Checked { get; set; }
        public DevComponents.DotNetBar.eShortcut Shortcut { get; set; }
        public bool AutoHide { get; set; }
        public bool ItemReference { get; set; }
    }

    /// <summary>Base of the value inputs: a text box whose text is parsed into the value.</summary>
    public partial class VisualControlBase
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eHorizontalAlignment InputHorizontalAlignment { get => (eHorizontalAlignment)(int)TextAlign; set => TextAlign = value == eHorizontalAlignment.Left ? System.Windows.Forms.HorizontalAlignment.Left : value == eHorizontalAlignment.Center ? System.Windows.Forms.HorizontalAlignment.Center : System.Windows.Forms.HorizontalAlignment.Right; }
        public eDotNetBarStyle Style { get; set; }
        public bool FocusHighlightEnabled { get; set; }
        public Color DisabledBackColor { get; set; }
        public Color DisabledForeColor { get; set; }
        public string WatermarkText { get; set; }
        public bool AllowEmptyState { get; set; } = true;
        public bool LockUpdateChecked { get; set; }
        public bool ShowCheckBox { get; set; }
        public bool ShowUpDown { get; set; }
        public bool IsInputReadOnly { get => ReadOnly; set => ReadOnly = value; }
        public bool AutoSelectAll { get; set; }
        public bool AutoOffFreeTextEntry { get; set; }
        public bool FreeTextEntryMode { get; set; }
        public InputButtonSettings ButtonCalculator { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonClear { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom2 { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonFree { get; } = new InputButtonSettings();
        public DevComponents.DotNetBar.ColorScheme ColorScheme { get; } = new DevComponents.DotNetBar.ColorScheme();
        public InputColors Colors { get; } = new InputColors();
        public eTriggerType TriggerType { get; set; }
        public eTriggerType ValueChangeTrigger { get; set; }
        public eTriggerType ValueChangedTrigger { get; set; }
        public eTriggerType ValueUpdateTrigger { get; set; }
        public eHorizontalAlignment HorizontalAlignment { get => InputHorizontalAlignment; set => InputHorizontalAlignment = value; }
        public Control DropDownControl { get; set; }
        public event EventHandler ValueChanged, ButtonCustomClick, ButtonCustom2Click, ButtonClearClick, LockUpdateChanged;
        public event CancelEventHandler ButtonDropDownClick;
        protected void OnValueChanged() => ValueChanged?.Invoke(this, EventArgs.Empty);
        public void RecalcLayout() => PerformLayout();
        public void UpdateValue() => ParseText();
        public void ResetInputStack() { }
        public void ResetForegroundColor() => ResetForeColor();
        public void ResetInputPosition() { SelectionStart = 0; SelectionLength = 0; }
        protected virtual Control GetFreeTextBox() => this;
        protected virtual void ParseText() { }
        protected override void OnLeave(EventArgs e) { ParseText(); base.OnLeave(e); }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); if (e.KeyCode == Keys.Enter) ParseText(); }
    }

    public class InputColors { public Color Highlight { get; set; } public Color HighlightText { get; set; } public Color Background { get; set; } }

    public partial class NumericInputBase
    {
        public bool IsPopupOpen { get; set; }
        public void CloseDropDown() => IsPopupOpen = false;
        public string DisplayFormat { get; set; }
        public bool IsEmpty { get; protected set; }
        public bool MouseWheelValueChangeEnabled { get; set; }
        public bool AnimateValueOnMouseChange { get; set; }
        public object ValueObject { get; set; }
        public bool AutoOverwrite { get; set; }
        public bool AutoResolveFreeTextEntries { get; set; }
        public bool AntiAlias { get; set; }
    }

    public partial class IntegerInput
    {
        int value, min = int.MinValue, max = int.MaxValue;
        public IntegerInput() { Text = "0"; }
        public int Value { get => value; set { value = Math.Max(min, Math.Min(max, value)); IsEmpty = false; bool changed = this.value != value; this.value = value; Text = value.ToString(DisplayFormat ?? "", CultureInfo.CurrentCulture); if (changed) OnValueChanged(); } }
        public int MinValue { get => min; set { min = value; if (this.value < value) Value = value; } }
        public int MaxValue { get => max; set { max = value; if (this.value > value) Value = value; } }
        public int Increment { get; set; } = 1;
        public new object ValueObject { get => IsEmpty ? null : (object)Value; set { if (value == null) { IsEmpty = true; Text = ""; } else Value = Convert.ToInt32(value); } }
        protected override void ParseText() { if (int.TryParse(Text, NumberStyles.Any, CultureInfo.CurrentCulture, out var v)) Value = v; else if (string.IsNullOrEmpty(Text) && AllowEmptyState) IsEmpty = true; else Text = value.ToString(); }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); if (e.KeyCode == Keys.Up) Value += Increment; else if (e.KeyCode == Keys.Down) Value -= Increment; }
    }

    public partial class DoubleInput
    {
        double value, min = double.MinValue, max = double.MaxValue;
        public DoubleInput() { Text = "0"; }
        public double Value { get => value; set { value = Math.Max(min, Math.Min(max, value)); IsEmpty = false; bool changed = this.value != value; this.value = value; Text = FormatValue(value); if (changed) OnValueChanged(); } }
        public double MinValue { get => min; set { min = value; if (this.value < value) Value = value; } }
        public double MaxValue { get => max; set { max = value; if (this.value > value) Value = value; } }
        public double Increment { get; set; } = 1;
        public HorizontalAlignment Alignment { get => TextAlign; set => TextAlign = value; }
        public new object ValueObject { get => IsEmpty ? null : (object)Value; set { if (value == null) { IsEmpty = true; Text = ""; } else Value = Convert.ToDouble(value); } }
        protected override void ParseText() { if (double.TryParse(Text, NumberStyles.Any, CultureInfo.CurrentCulture, out var v)) Value = v; else if (string.IsNullOrEmpty(Text) && AllowEmptyState) IsEmpty = true; else Text = FormatValue(value); }
        // An integer-only DisplayFormat (e.g. "D2") cannot format a double: the value then shows in the general format.
        string FormatValue(double v) { try { return v.ToString(DisplayFormat ?? "", CultureInfo.CurrentCulture); } catch (FormatException) { return v.ToString(CultureInfo.CurrentCulture); } }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); if (e.KeyCode == Keys.Up) Value += Increment; else if (e.KeyCode == Keys.Down) Value -= Increment; }
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    public partial class DateTimeInput
    {
        DateTime value = DateTime.Today;
        public DateTimeInput() { Text = Fmt(value); }
        public DateTime Value { get => value; set { IsEmpty = false; bool changed = this.value != value; this.value = value; Text = Fmt(value); if (changed) OnValueChanged(); } }
        public object ValueObject { get => IsEmpty ? null : (object)Value; set { if (value == null) { IsEmpty = true; Text = ""; } else Value = Convert.ToDateTime(value); } }
        public bool IsEmpty { get; private set; }
        public DateTime MinDate { get; set; } = DateTime.MinValue;
        public DateTime MaxDate { get; set; } = DateTime.MaxValue;
        public string CustomFormat { get; set; }
        public eDateTimePickerFormat Format { get; set; } = eDateTimePickerFormat.Short;
        public eDateTimeSelectorVisibility DateTimeSelectorVisibility { get; set; }
        public eDateTimeSelectorVisibility TimeSelectorVisibility { get; set; }
        public eTimeSelectorFormat TimeSelectorTimeFormat { get; set; }
        public bool IsPopupCalendarOpen { get; set; }
        public MonthCalendarItem MonthCalendar { get; } = new MonthCalendarItem();
        string Fmt(DateTime d) => d.ToString(Format == eDateTimePickerFormat.Custom && !string.IsNullOrEmpty(CustomFormat) ? CustomFormat : Format == eDateTimePickerFormat.Long ? "D" : Format == eDateTimePickerFormat.LongTime ? "T" : Format == eDateTimePickerFormat.ShortTime ? "t" : "d", CultureInfo.CurrentCulture);
        protected override void ParseText() { if (DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d)) Value = d < MinDate ? MinDate : d > MaxDate ? MaxDate : d; else if (string.IsNullOrEmpty(Text) && AllowEmptyState) IsEmpty = true; else Text = Fmt(value); }
    }
    public enum eTimeSelectorFormat { System, Time12H, Time24H }

    public partial class MonthCalendarItem
    {
        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public DevComponents.DotNetBar.ElementStyle CommandsBackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public DevComponents.DotNetBar.ElementStyle NavigationBackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public Size CalendarDimensions { get; set; } = new Size(1, 1);
        public bool ClearButtonVisible { get; set; }
        public bool TodayButtonVisible { get; set; }
        public DateTime DisplayMonth { get; set; } = DateTime.Today;
        public DayOfWeek FirstDayOfWeek { get; set; }
        public DateTime SelectedDate { get; set; }
        public Size DaySize { get; set; }
        public DateTime[] MarkedDates { get; set; } = new DateTime[0];
        public DateTime MinDate { get; set; } = DateTime.MinValue;
        public DateTime MaxDate { get; set; } = DateTime.MaxValue;
        public bool WeekOfYearRule { get; set; }
        public string[] DayNames { get; set; }
    }

    public partial class CalendarBase { public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle(); }
}
