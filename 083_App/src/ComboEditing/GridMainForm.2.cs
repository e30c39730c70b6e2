/*
 * Holds the form's control fields, a static initializer and a set of small generic helpers that
 * each forward one value to a DevComponents or WinForms member, plus a nested class that groups
 * related control references. The helpers take their target as a constrained type parameter, so
 * any subclass of the named control, style or form type can be passed. Each helper only reads or
 * assigns the single property its name describes, or forwards one progress call.
 */
#region Using Directives
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

#endregion

namespace ComboEditing
{
    internal sealed partial class GridMainForm
    {
        /// <summary>
        /// Grid filled by RefreshGrid; each row carries the symbol id and ticker as cells and the
        /// owner's user id in Tag.
        /// </summary>
        private beeUI.beeSuperGrid grid;
        /// <summary>
        /// Hidden column whose cell value is the record key that the edit, delete and ownership
        /// handlers read.
        /// </summary>
        private GridColumn idColumn;
        private GridColumn tickerColumn;
        private DevComponents.DotNetBar.Metro.MetroToolbar toolbar;
        private ButtonItem addButton;
        private ButtonItem editButton;
        private ButtonItem deleteButton;
        private ButtonItem ownershipButton;

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so
        /// EnsureResourceResolver has run before the constructor calls InitializeComponent.
        /// </summary>
        static GridMainForm()
        {
            FuturesSymbolForm.EnsureResourceResolver();
        }

        internal static void SetAlignment<T0>(T0 item, StringAlignment alignment, int key, short salt) where T0 : ItemStyle
        {
            item.Alignment = alignment;
        }

        internal static void SetBackColor<T0>(T0 control, Color color, short key, char salt) where T0 : Control
        {
            control.BackColor = color;
        }

        internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, int key, int salt) where T0 : GridPanel
        {
            return panel.GroupByRow;
        }

        /// <summary>
        /// The as cast passes the text on only when it is a string; any other T0 reaches
        /// NotifyProgress as null.
        /// </summary>
        internal static void ReportProgress<T0, T1>(T1 form, int current, int total, T0 text, char key, short salt) where T0 : class where T1 : beeUI.frmProgress
        {
            form.NotifyProgress(current, total, text as string);
        }

        internal static void SetDialogResult<T0>(T0 button, DialogResult result, short key, char salt) where T0 : ButtonX
        {
            button.DialogResult = result;
        }

        internal static void AddItems<T0>(T0 items, ToolStripItem[] range, char key, char salt) where T0 : ToolStripItemCollection
        {
            items.AddRange(range);
        }

        internal static void SetRibbonStyle<T0>(T0 ribbon, eDotNetBarStyle style, short key, short salt) where T0 : RibbonControl
        {
            ribbon.Style = style;
        }

        internal static WizardPage GetWizardPage<T0>(T0 wizard, char key, char salt) where T0 : Wizard
        {
            return wizard.SelectedPage;
        }

        internal static void SetExpandButtonVisible<T0>(T0 toolbar, bool visible, char key, short salt) where T0 : DevComponents.DotNetBar.Metro.MetroToolbar
        {
            toolbar.ExpandButtonVisible = visible;
        }

        /// <summary>
        /// Groups references to related controls and a click handler in one object; the constructor
        /// assigns nothing, so every field starts null until set.
        /// </summary>
        internal sealed class ControlSet
        {
            internal System.EventHandler ClickHandler;

            internal System.ComponentModel.IContainer Components;

            internal DevComponents.DotNetBar.ButtonX ActionButton;

            internal System.Windows.Forms.Label StatusLabel;

            internal System.Windows.Forms.ToolTip HelpToolTip;

            internal DevComponents.DotNetBar.Controls.TextBoxX SearchBox;

            internal DevComponents.DotNetBar.Controls.TextBoxX NameBox;

            internal DevComponents.DotNetBar.PanelEx toolPanel;

            internal ControlSet()
            {
            }
        }
    }
}
