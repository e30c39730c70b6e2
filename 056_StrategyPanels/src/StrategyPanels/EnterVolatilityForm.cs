/*
 * A modal dialog that collects an option series, an expiry date and two volatility values. The
 * constructor builds the controls, fills the series list and sets defaults. The action button then
 * validates the inputs and closes with OK only when every check passes, while the cancel button
 * closes through its preset Cancel result. The caller reads the four public properties after the
 * dialog returns. The static helpers each forward to a single member of the object passed in, and
 * the two structs only group control references.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace StrategyPanels;

internal sealed class EnterVolatilityForm : MetroForm
{
    /// <summary>
    /// InitializeComponent never assigns this, so it stays null here and Dispose skips it.
    /// </summary>
    private IContainer components = null;

    private PanelEx panel;

    private beeUI.beeTableLayoutPanel layoutPanel;

    private Label headerLabel;

    private Label statusLabel;

    private Label volatilityLabel;

    private Label secondaryVolatilityLabel;

    private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox;

    private DateTimeInput expiryInput;

    private beeUI.beeDoubleInput volatilityInput;

    private beeUI.beeDoubleInput secondaryVolatilityInput;

    private ButtonX actionButton;

    private ButtonX cancelButton;

    public OptionSeries SelectedSeries
    {
        get { return (OptionSeries)comboBox.SelectedItem; }
    }

    public DateTime ExpiryDate
    {
        // Drops the time of day, so the value is always at midnight.
        get { return expiryInput.Value.Date; }
    }

    public double Volatility
    {
        get { return volatilityInput.Value; }
    }

    public double SecondaryVolatility
    {
        get { return secondaryVolatilityInput.Value; }
    }

    public EnterVolatilityForm(bool is_put)
    {
        InitializeComponent();
        string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223039, 5, 2), IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223015, 24, 2));
        if (File.Exists(iconPath))
        {
            Icon = new Icon(iconPath);
        }

        // is_put only picks the title. The series list still starts on CALL because index 0 is
        // selected below.
        Text = is_put ? IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454222948, 1, 5) : IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454222967, 16, 5);
        comboBox.Items.Clear();
        comboBox.Items.Add(OptionSeries.CALL);
        comboBox.Items.Add(OptionSeries.PUT);
        comboBox.SelectedIndex = 0;
        // The default expiry is 30 days after today's date, at midnight, so it passes the
        // past-date check in ActionButton_Click.
        expiryInput.Value = DateTime.Now.Date.AddDays(30.0);
        // Both volatilities start at zero, which the click handler rejects, so the user must enter
        // them before OK can succeed.
        volatilityInput.Value = 0.0;
        secondaryVolatilityInput.Value = 0.0;
        actionButton.Click += ActionButton_Click;
    }

    /// <summary>
    /// The checks run in order, and the first failure only moves focus to that input and keeps the
    /// dialog open. Expiry is compared by date, so today passes and yesterday fails. double.Epsilon
    /// is the smallest positive double, so any volatility of zero or below fails.
    /// </summary>
    private void ActionButton_Click(object sender, EventArgs e)
    {
        if (comboBox.SelectedIndex < 0)
        {
            comboBox.Focus();
        }
        else if (expiryInput.Value.Date < DateTime.Now.Date)
        {
            expiryInput.Focus();
        }
        else if (volatilityInput.Value < double.Epsilon)
        {
            volatilityInput.Focus();
        }
        else if (secondaryVolatilityInput.Value < double.Epsilon)
        {
            secondaryVolatilityInput.Focus();
        }
        else if ((OptionSeries)comboBox.SelectedItem == OptionSeries.NONE)
        {
            comboBox.Focus();
        }
        else
        {
            // Setting DialogResult before Close makes the caller's ShowDialog return OK.
            base.DialogResult = DialogResult.OK;
            Close();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls and places them in the table by column and row: labels in column 1,
    /// inputs in column 2 spanning two columns, and both buttons on row 6. Layout stays suspended
    /// until the end, so all settings are applied in a single pass.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(EnterVolatilityForm));
        panel = new PanelEx();
        layoutPanel = new beeUI.beeTableLayoutPanel();
        headerLabel = new Label();
        volatilityLabel = new Label();
        secondaryVolatilityLabel = new Label();
        comboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        volatilityInput = new beeUI.beeDoubleInput();
        secondaryVolatilityInput = new beeUI.beeDoubleInput();
        actionButton = new ButtonX();
        cancelButton = new ButtonX();
        statusLabel = new Label();
        expiryInput = new DateTimeInput();
        panel.SuspendLayout();
        layoutPanel.SuspendLayout();
        ((ISupportInitialize)volatilityInput).BeginInit();
        ((ISupportInitialize)secondaryVolatilityInput).BeginInit();
        ((ISupportInitialize)expiryInput).BeginInit();
        SuspendLayout();
        panel.CanvasColor = Color.Empty;
        panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        panel.Controls.Add(layoutPanel);
        panel.DisabledBackColor = Color.Empty;
        resources.ApplyResources(panel, LegEditorForm.DecodeTableString(1404618827, null, 1, 4));
        panel.Name = LegEditorForm.DecodeTableString(1404618828, null, 6, 12);
        panel.Style.Alignment = StringAlignment.Center;
        SecuritySelectionForm.GetItemStyleColor(panel.Style, 119, 'l').ColorSchemePart = eColorSchemePart.PanelBackground;
        panel.Style.Border = eBorderType.SingleLine;
        panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        SecuritySelectionForm.GetItemStyleColor(panel.Style, 864, 'ͼ').ColorSchemePart = eColorSchemePart.PanelText;
        panel.Style.GradientAngle = 90;
        resources.ApplyResources(layoutPanel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223596, 29, 5));
        layoutPanel.Controls.Add(headerLabel, 1, 1);
        layoutPanel.Controls.Add(volatilityLabel, 1, 3);
        layoutPanel.Controls.Add(secondaryVolatilityLabel, 1, 4);
        layoutPanel.Controls.Add(comboBox, 2, 1);
        layoutPanel.Controls.Add(volatilityInput, 2, 3);
        layoutPanel.Controls.Add(secondaryVolatilityInput, 2, 4);
        layoutPanel.Controls.Add(actionButton, 2, 6);
        layoutPanel.Controls.Add(cancelButton, 3, 6);
        layoutPanel.Controls.Add(statusLabel, 1, 2);
        layoutPanel.Controls.Add(expiryInput, 2, 2);
        layoutPanel.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223597, 2, 4);
        resources.ApplyResources(headerLabel, IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(1L, null, 841603173, 8));
        headerLabel.Name = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(3L, null, 841603178, 7);
        resources.ApplyResources(volatilityLabel, LegEditorForm.DecodeResourceString(null, 4, 797067382, null));
        volatilityLabel.Name = LegEditorForm.DecodeResourceString(null, 2, 797067376, null);
        resources.ApplyResources(secondaryVolatilityLabel, IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(1L, null, 841603282, 6));
        secondaryVolatilityLabel.Name = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(6L, null, 841603292, 8);
        layoutPanel.SetColumnSpan(comboBox, 2);
        comboBox.DisplayMember = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(15L, null, 841603283, 3);
        resources.ApplyResources(comboBox, StrategySettingsForm.ResourceStringLookup(null, 5, 30, 1524139215));
        comboBox.DrawMode = DrawMode.OwnerDrawFixed;
        comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBox.FormattingEnabled = true;
        comboBox.Name = StrategySettingsForm.ResourceStringLookup(null, 0, 20, 1524139210);
        comboBox.Style = eDotNetBarStyle.StyleManagerControlled;
        IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage_it.ႭႤ(volatilityInput, true, 484, 'ƪ');
        IxroLio.Strategy.Controls.Views.ctlPayoff.ႳႥ(volatilityInput, false, 'Π', 'ϕ');
        volatilityInput.BackgroundStyle.Class = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(2L, null, 841603075, 6);
        volatilityInput.BackgroundStyle.CornerType = eCornerType.Square;
        volatilityInput.ButtonFreeText.Shortcut = eShortcut.F2;
        layoutPanel.SetColumnSpan(volatilityInput, 2);
        volatilityInput.DisplayFormat = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(13L, null, 841604001, 0);
        resources.ApplyResources(volatilityInput, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223057, 19, 4));
        volatilityInput.Increment = 1.0;
        volatilityInput.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223062, 30, 3);
        volatilityInput.ShowUpDown = true;
        IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage_it.ႭႤ(secondaryVolatilityInput, true, 38, 'h');
        IxroLio.Strategy.Controls.Views.ctlPayoff.ႳႥ(secondaryVolatilityInput, false, 'ȵ', 'ɀ');
        secondaryVolatilityInput.BackgroundStyle.Class = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(10L, null, 841603074, 7);
        secondaryVolatilityInput.BackgroundStyle.CornerType = eCornerType.Square;
        secondaryVolatilityInput.ButtonFreeText.Shortcut = eShortcut.F2;
        layoutPanel.SetColumnSpan(secondaryVolatilityInput, 2);
        secondaryVolatilityInput.DisplayFormat = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(14L, null, 841604003, 2);
        resources.ApplyResources(secondaryVolatilityInput, LegEditorForm.DecodeTableString(1404619076, null, 0, 15));
        secondaryVolatilityInput.Increment = 1.0;
        secondaryVolatilityInput.Name = LegEditorForm.DecodeTableString(1404619084, null, 8, 1);
        secondaryVolatilityInput.ShowUpDown = true;
        actionButton.AccessibleRole = AccessibleRole.PushButton;
        resources.ApplyResources(actionButton, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223040, 13, 2));
        actionButton.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223050, 30, 8);
        actionButton.Style = eDotNetBarStyle.StyleManagerControlled;
        cancelButton.AccessibleRole = AccessibleRole.PushButton;
        cancelButton.DialogResult = DialogResult.Cancel;
        resources.ApplyResources(cancelButton, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454222857, 19, 0));
        cancelButton.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454222863, 1, 6);
        cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
        resources.ApplyResources(statusLabel, StrategySettingsForm.ResourceStringLookup(null, 4, 5, 1524139260));
        statusLabel.Name = StrategySettingsForm.ResourceStringLookup(null, 6, 7, 1524139262);
        expiryInput.BackgroundStyle.Class = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(9L, null, 841603076, 1);
        expiryInput.BackgroundStyle.CornerType = eCornerType.Square;
        expiryInput.ButtonDropDown.Shortcut = eShortcut.AltDown;
        expiryInput.ButtonDropDown.Visible = true;
        layoutPanel.SetColumnSpan(expiryInput, 2);
        resources.ApplyResources(expiryInput, IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(3L, null, 841603142, 3));
        expiryInput.Format = eDateTimePickerFormat.Short;
        expiryInput.IsPopupCalendarOpen = false;
        expiryInput.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
        expiryInput.MonthCalendar.CalendarDimensions = new Size(1, 1);
        expiryInput.MonthCalendar.ClearButtonVisible = true;
        expiryInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
        expiryInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
        expiryInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
        expiryInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
        expiryInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
        expiryInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
        expiryInput.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
        expiryInput.MonthCalendar.DisplayMonth = new DateTime(2018, 6, 1, 0, 0, 0, 0);
        expiryInput.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
        expiryInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
        expiryInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
        expiryInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
        expiryInput.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
        expiryInput.MonthCalendar.TodayButtonVisible = true;
        expiryInput.Name = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(1L, null, 841603143, 2);
        expiryInput.Style = eDotNetBarStyle.StyleManagerControlled;
        resources.ApplyResources(this, StrategySettingsForm.ResourceStringLookup(null, 0, 12, 1524139939));
        base.AutoScaleMode = AutoScaleMode.Font;
        base.Controls.Add(panel);
        base.DoubleBuffered = true;
        base.FormBorderStyle = FormBorderStyle.FixedSingle;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(10L, null, 841603564, 7);
        panel.ResumeLayout(false);
        layoutPanel.ResumeLayout(false);
        layoutPanel.PerformLayout();
        ((ISupportInitialize)volatilityInput).EndInit();
        ((ISupportInitialize)secondaryVolatilityInput).EndInit();
        ((ISupportInitialize)expiryInput).EndInit();
        ResumeLayout(false);
    }

    internal static string GetSecurityName<T>(T security, short check1, short check2) where T : galdaLio.Security
    {
        return security.Name;
    }

    /// <summary>
    /// Returns the bool from beeUI's PostMessage, which posts the message to the window behind
    /// handle.
    /// </summary>
    internal static bool PostWindowMessage(HandleRef handle, uint message, nint wParam, nint lParam, int check1, char check2)
    {
        return beeUI.UIExtensions.PostMessage(handle, message, wParam, lParam);
    }

    internal static void SetBarFloatingBorder<T>(T scheme, Color color, char check1, char check2) where T : ColorScheme
    {
        scheme.BarFloatingBorder = color;
    }

    internal static void SuspendControlLayout<T>(T control, int check1, int check2) where T : Control
    {
        control.SuspendLayout();
    }

    internal static void SetLabelFormat<T, TFormat>(T style, TFormat format, int check1, char check2) where T : System.Windows.Forms.DataVisualization.Charting.LabelStyle where TFormat : class
    {
        // format is cast through object to string. A non-string value throws InvalidCastException,
        // and null passes through as null.
        style.Format = (string)(object)format;
    }

    internal static double CalculateImpliedVolatility<T>(T calculator, double value, bool option, int count, double first, double second, double third, int check1, short check2) where T : elbeRen.OptionCalc
    {
        // Passes the six values to CalculateVolatility in the same order and returns its result.
        return calculator.CalculateVolatility(value, option, count, first, second, third);
    }

    internal static Size GetClientSize<T>(T control, short check1, short check2) where T : Control
    {
        return control.ClientSize;
    }

    internal static void SetControlVisible<T>(T control, bool visible, short check1, short check2) where T : Control
    {
        control.Visible = visible;
    }

    internal static DateTime GetExpiry<T>(T selection, int check1, short check2) where T : OptionChainTradingClassExpirySelection
    {
        return selection.Expiry;
    }

    /// <summary>
    /// Returns the current local time including the time of day, unlike ExpiryDate.
    /// </summary>
    internal static DateTime GetCurrentDate(short check1, short check2)
    {
        return DateTime.Now;
    }

    internal static void SetButtonResult<T>(T button, DialogResult result, char check1, short check2) where T : ButtonX
    {
        button.DialogResult = result;
    }

    internal static DateTime GetDateTimeValue<T>(T input, short check1, char check2) where T : DateTimeInput
    {
        return input.Value;
    }

    internal static bool IsInvokeRequired<T>(T control, char check1, short check2) where T : Control
    {
        return control.InvokeRequired;
    }

    internal static void SetWatermarkTextColor<T>(T style, Color color, char check1, char check2) where T : DevComponents.DotNetBar.SuperGrid.Style.GroupByVisualStyle
    {
        style.WatermarkTextColor = color;
    }

    internal static string GetControlText<T>(T control, short check1, int check2) where T : Control
    {
        return control.Text;
    }

    internal static void SetListViewHeaderStyle<T>(T listView, ColumnHeaderStyle style, char check1, char check2) where T : ListView
    {
        listView.HeaderStyle = style;
    }

    /// <summary>
    /// LayoutKind.Auto lets the runtime reorder the fields. These are references to one set of
    /// dialog controls.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ControlSet
    {
        internal Label headerLabel;

        internal Label unitLabel;

        internal Label valueLabel;

        internal Label noteLabel;

        internal beeUI.beeDoubleInput volatilityInput;

        internal PanelEx panel;

        internal StyleManagerAmbient styleManager;
    }

    /// <summary>
    /// Holds a loaded flag, two colors and references to a panel, layout, buttons and grid column,
    /// with runtime-chosen field layout.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct LayoutState
    {
        internal bool isLoaded;

        internal Color borderColor;

        internal Color backColor;

        internal IContainer components;

        internal PanelEx mainPanel;

        internal beeUI.beeTableLayoutPanel tableLayout;

        internal ButtonX okButton;

        internal ButtonX applyButton;

        internal ButtonX resetButton;

        internal DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn;
    }
}
