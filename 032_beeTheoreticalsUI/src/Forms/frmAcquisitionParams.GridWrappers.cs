/*
 * Static helpers that set or read properties on DotNetBar SuperGrid panels and containers,
 * WinForms table layout panels and combo boxes, and list the embedded resource names of the
 * running assembly. The flag and value setters pick which property to write by XOR-ing two integer
 * arguments and subtracting a fixed offset. A caller must pass a pair whose result lands on a
 * listed case, because any other pair writes nothing. The remaining one-line wrappers each forward
 * to a single framework or ComboItem call, and the helpers share no state.
 */
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using beeUI;
using zalneBex;
using elbeRen;
using beeTheoreticals;
using galdaLio;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace beeTheoreticalsUI.Forms
{
    public partial class frmAcquisitionParams : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Computes (selector ^ key) - 55 and writes one of six GridPanel flags for results 0
        /// through 5. For example, selector 1 with key '6' (54) gives 55 - 55 = 0, which sets
        /// ShowColumnHeader. Any other result, including a negative one, leaves the panel
        /// unchanged.
        /// </summary>
        private static void SetGridPanelFlag(GridPanel panel, bool value, int selector, char key)
        {
            switch ((selector ^ key) - 55)
            {
                case 0:
                    panel.ShowColumnHeader = value;
                    break;
                case 1:
                    panel.ShowRowHeaders = value;
                    break;
                case 2:
                    panel.AllowEdit = value;
                    break;
                case 3:
                    panel.MultiSelect = value;
                    break;
                case 4:
                    panel.ShowDropShadow = value;
                    break;
                case 5:
                    panel.ShowRowGridIndex = value;
                    break;
            }
        }

        /// <summary>
        /// Uses offset 43, where results 0, 1 and 2 select ReadOnly, ShowCheckBox and
        /// ShowTreeButton. For example, key 40 with selector 3 gives 43 - 43 = 0, which writes
        /// ReadOnly.
        /// </summary>
        private static void SetGridContainerFlag(GridContainer container, bool value, short key, int selector)
        {
            switch ((selector ^ key) - 43)
            {
                case 0:
                    container.ReadOnly = value;
                    break;
                case 1:
                    container.ShowCheckBox = value;
                    break;
                case 2:
                    container.ShowTreeButton = value;
                    break;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException when text is a non-string object, while a null text
        /// passes through as null.
        /// </summary>
        private static ComboItem AddComboItem(ComboBoxEx combo, object text, int value, char key, char selector) => ComboItem.AddComboItem(combo, (string) text, value);
        private static TableLayoutPanelCellPosition GetCellPosition(TableLayoutPanel panel, Control control, int key, short selector) => panel.GetPositionFromControl(control);
        private static bool AreSelectionsEqual(OptionChainTradingClassExpirySelection first, OptionChainTradingClassExpirySelection second, short key, char selector) => first == second;
        private static bool IsElementVisible(GridElement element, int key, int selector) => element.Visible;
        private static void SetComboItem(ComboBoxEx combo, int value, short key, short selector) => ComboItem.SetComboItem(combo, value);
        /// <summary>
        /// The null-conditional access returns null for null args instead of throwing, so its
        /// result can feed GetCellRow directly.
        /// </summary>
        private static GridCell GetEventCell(GridCellEventArgs args, char key, char selector) => args?.GridCell;
        /// <summary>
        /// A null cell yields a null row.
        /// </summary>
        private static GridRow GetCellRow(GridCell cell, short key, char selector) => cell?.GridRow;

        /// <summary>
        /// Uses offset 44, where 0 sets the column span and 1 sets the row span of control. Any
        /// other result changes neither span.
        /// </summary>
        private static void SetCellSpan(TableLayoutPanel panel, Control control, int span, short key, int selector)
        {
            switch ((key ^ selector) - 44)
            {
                case 0:
                    panel.SetColumnSpan(control, span);
                    break;
                case 1:
                    panel.SetRowSpan(control, span);
                    break;
            }
        }

        private static void SetExpandButtonType(GridPanel panel, ExpandButtonType type, int key, short selector) => panel.ExpandButtonType = type;

        /// <summary>
        /// Uses offset 52, where 0 writes RowHeaderIndexOffset and 1 writes RowHeaderWidth.
        /// </summary>
        private static void SetRowHeaderValue(GridPanel panel, int value, char key, short selector)
        {
            switch ((key ^ selector) - 52)
            {
                case 0:
                    panel.RowHeaderIndexOffset = value;
                    break;
                case 1:
                    panel.RowHeaderWidth = value;
                    break;
            }
        }

        private static Assembly GetExecutingAssembly(short key, short selector) => Assembly.GetExecutingAssembly();
        /// <summary>
        /// Returns null instead of throwing when assembly is null.
        /// </summary>
        private static string[] GetResourceNames(Assembly assembly, short key, char selector) => assembly?.GetManifestResourceNames();
    }
}
