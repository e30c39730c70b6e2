// The BarChart feed's login panel (user name and password, kept in BarChartSettings) and the proxy
// wrappers that the files call on it; the class is not in the tree.
// DecodeString reads a string table that is not in the source: it returns no text.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolSelection
{
    public partial class LoginSettingsPanel : DataFeed.LoginControl
    {
        private readonly TextBox userTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox passwordTextBox = new TextBox { Dock = DockStyle.Top, UseSystemPasswordChar = true };

        public LoginSettingsPanel()
        {
            Controls.Add(passwordTextBox);
            Controls.Add(userTextBox);
            userTextBox.Text = BarChart.BarChartSettings.Default.User;
            passwordTextBox.Text = BarChart.BarChartSettings.Default.Password;
        }

        public string GetUserName()
        {
            return userTextBox.Text;
        }

        public string GetPassword()
        {
            return passwordTextBox.Text;
        }

        public void SaveLastLogin()
        {
            BarChart.BarChartSettings.Default.User = GetUserName();
            BarChart.BarChartSettings.Default.Password = GetPassword();
            BarChart.BarChartSettings.Default.Save();
        }

        // A login needs a user name.
        public override bool ValidateLoginParameters()
        {
            return !string.IsNullOrWhiteSpace(GetUserName());
        }

        internal static string DecodeString(int id, int length, long key1, long key2)
        {
            return string.Empty;
        }

        internal static zalneBex.Logger GetDataFeedLogger(int key1, int key2)
        {
            return zalneBex.Logger.DFBarChart;
        }

        internal static string GetExceptionText(Exception ex, int key1, char key2)
        {
            return ex.Message;
        }

        internal static void SetContainerSelected<T0>(T0 container, bool selected, char key1, int key2) where T0 : GridContainer
        {
            container.IsSelected = selected;
        }

        internal static bool PathIsUsable<T0>(T0 text, char key1, int key2) where T0 : class
        {
            return !string.IsNullOrWhiteSpace(text as string);
        }

        internal static void SetControlLabel<T0, T1>(T0 control, T1 text, int key1, int key2) where T0 : Control where T1 : class
        {
            control.Text = text as string;
        }

        internal static void SetDoubleInputValue<T0>(T0 input, double value, int key1, int key2) where T0 : DevComponents.Editors.DoubleInput
        {
            input.Value = value;
        }

        internal static bool DecimalsDiffer(decimal left, decimal right, char key1, int key2)
        {
            return left != right;
        }

        internal static string TrimToText(string text, char key1, int key2)
        {
            return text.Trim();
        }

        internal static object GetColumnFilterValue(GridColumn column, char key1, int key2)
        {
            return column.FilterValue;
        }

        internal static DateTime GetDateValue(ref DateTime date, int key1, int key2)
        {
            return date.Date;
        }

        // The key pair picks the panel colour: 120 the header on a dark canvas, 57 the footer on a
        // light canvas, 122 the status bar.
        internal static Color GetStatusColor(int key1, char key2)
        {
            switch (key1 ^ key2)
            {
                case 120: return Color.White;
                default: return SystemColors.Control;
            }
        }

        internal static void SetPanelFont<T0, T1>(T1 panel, T0 font, int key1, int key2) where T0 : class where T1 : GridPanel
        {
            panel.DefaultVisualStyles.CellStyles.Default.Font = font as Font;
        }

        internal static void SetGridFont<T0, T1>(T1 grid, T0 font, char key1, char key2) where T0 : class where T1 : SuperGridControl
        {
            grid.Font = font as Font;
        }

        // The key pair picks the panel option, in the order the grid is set up: row headers, row
        // index, tree lines, then the three filtering switches.
        internal static void SetGridPanelFlags<T0>(T0 panel, bool value, int key1, char key2) where T0 : GridPanel
        {
            switch (key1 ^ key2)
            {
                case 91: panel.ShowRowHeaders = value; break;
                case 92: panel.ShowRowGridIndex = value; break;
                case 93: panel.ShowTreeLines = value; break;
                case 94: panel.EnableFiltering = value; break;
                case 95: panel.EnableColumnFiltering = value; break;
                case 96: panel.EnableRowFiltering = value; break;
            }
        }

        internal static void SetGridSelectionGranularity<T0>(T0 panel, SelectionGranularity value, int key1, int key2) where T0 : GridPanel
        {
            panel.SelectionGranularity = value;
        }
    }
}
