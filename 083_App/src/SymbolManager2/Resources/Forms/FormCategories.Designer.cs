using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Metro.ColorTables;
namespace SymbolManager2.Resources.Forms {
    internal sealed partial class FormCategories {
        internal static void SetRowCount<T>(T m, int k, char K, short z) where T : TableLayoutPanel {
            m.RowCount = k;
        }

        internal static void SetSelectedIndex<T>(
            T m,
            int k,
            char K,
            int z)
            where T : ListControl {
            m.SelectedIndex = k;
        }

        internal static DialogResult ShowFormDialog<T>(
            T m,
            int k,
            short K)
            where T : Form {
            return m.ShowDialog();
        }

        internal static void SetView<T>(
            T m,
            View k,
            short K,
            int z)
            where T : ListView {
            m.View = k;
        }

        internal static WizardPageCollection GetWizardPages<T>(
            T m,
            short k,
            short K)
            where T : Wizard {
            return m.WizardPages;
        }

        internal static void SetBackColor<T>(
            T m,
            Color k,
            short K,
            int z)
            where T : ElementStyle {
            m.BackColor = k;
        }

        internal static MetroColorGeneratorParameters[] GetPredefinedThemes(
            short m,
            int k) {
            return MetroColorGeneratorParameters.GetAllPredefinedThemes();
        }

        internal static void SetItemSpacing<T>(
            T m,
            int k,
            char K,
            char z)
            where T : RibbonBar {
            m.ItemSpacing = k;
        }
    }
}
