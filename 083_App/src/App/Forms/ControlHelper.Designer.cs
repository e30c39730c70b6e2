namespace App.Forms
{
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using DevComponents.Editors;
    using DevComponents.Editors.DateTimeAdv;
    using beeUI;

    internal sealed class ControlHelper
    {
        public bool ShowBorder = true;
        public bool UseAnimation = true;
        public bool AllowResize = true;
        public bool ShowHints = true;
        public bool EnableHover = true;

        public ControlHelper()
        {
        }

        [System.Security.SecuritySafeCritical]
        static ControlHelper()
        {
            Bootstrapper.Initialize();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlName<T0, T1>(T1 control, T0 name, char key, int salt) where T1: System.Windows.Forms.Control where T0: class
        {
            control.Name = (string)(object)name;
        }

        [System.Security.SecuritySafeCritical]
        internal static ElementStyle GetBorderStyle<T0>(T0 textBox, char key, int salt) where T0: DevComponents.DotNetBar.Controls.TextBoxX
        {
            return textBox.Border;
        }

        [System.Security.SecuritySafeCritical]
        internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, int salt, short key) where T0: DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            return panel.GroupByRow;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetFilterLevel<T0>(T0 panel, FilterLevel level, char key, char salt) where T0: DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.FilterLevel = level;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Array GetEnumValues<T0>(T0 enumType, int salt, short key) where T0: System.Type
        {
            return System.Enum.GetValues(enumType);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Delegate CombineDelegates<T0, T1>(T1 first, T0 second, int salt, char key) where T1: System.Delegate where T0: System.Delegate
        {
            return System.Delegate.Combine(first, second);
        }

        [System.Security.SecuritySafeCritical]
        internal static MonthCalendarItem GetMonthCalendar<T0>(T0 input, short key, int salt) where T0: DevComponents.Editors.DateTimeAdv.DateTimeInput
        {
            return input.MonthCalendar;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetShowToolTips<T0>(T0 filter, bool show, int key, int salt) where T0: DevComponents.DotNetBar.SuperGrid.GridFilter
        {
            filter.ShowToolTips = show;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool TryParseInt<T0>(T0 text, ref int result, int salt, char key) where T0: class
        {
            return int.TryParse((string)(object)text, out result);
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetThemeName(ref MetroColorGeneratorParameters parameters, char key, short salt)
        {
            return parameters.ThemeName;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRibbonStyle<T0>(T0 ribbon, eDotNetBarStyle style, char key, int salt) where T0: DevComponents.DotNetBar.RibbonControl
        {
            ribbon.Style = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static void InitializeVisualStyles(int salt, char key)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct DialogControls
        {
            internal DevComponents.DotNetBar.WizardPage FirstPage;
            internal DevComponents.DotNetBar.WizardPage SecondPage;
            internal beeUI.beeDoubleInput AmountInput;
            internal Label TitleLabel;
            internal Label DescriptionLabel;
            internal Label HintLabel;
            internal DevComponents.DotNetBar.WizardPage ThirdPage;
            internal Label StatusLabel;
            internal DevComponents.DotNetBar.WizardPage FourthPage;
            internal Label NoteLabel;
            internal Label FooterLabel;
            internal GridColumn NameColumn;
            internal GridColumn ValueColumn;
            internal DevComponents.DotNetBar.PanelEx ContentPanel;
            internal CheckBoxX EnableCheckBox;
            internal CheckBoxX ApplyCheckBox;
            internal beeTableLayoutPanel LayoutPanel;
            internal DevComponents.DotNetBar.PanelEx HeaderPanel;
            internal DevComponents.DotNetBar.PanelEx FooterPanel;
        }
    }
}
