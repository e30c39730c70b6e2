/*
 * A WinForms control that edits the chart settings of a ConditionData: whether a chart is shown,
 * the base template, the number of view bars, the width, the height and a list of chart
 * indicators. Assigning Condition stores the data and calls DataToView to fill the inputs.
 * SaveSettings writes the plain fields back, so they reach the data only when it is called.
 * Adding, editing and removing indicators change the data's ChartIndicators list at once and then
 * rebuild the list view. Static helpers further down each perform one property access or call, but
 * only when their two trailing arguments XOR to a fixed value.
 */
using System;
using AlertEditor;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

using FastColoredTextBoxNS;

using DataFeed;

using calneVo;

using beeUI;
using beeUI.Planning;

using beeScripts;

using jallaLix;

using brameDor;

using beeExpertGenerator;
using beeExpertGenerator.Forms;

using ButtonItem = DevComponents.DotNetBar.ButtonItem;
using ComboItem = beeUI.ComboItem;

namespace RichTextEditing
{
    internal sealed partial class ChartSettingsControl : UserControl
    {
        /// <summary>
        /// Designer container that Dispose releases when the control is disposed.
        /// </summary>
        private IContainer components;
        private Label indicatorsLabel;
        private Label templateLabel;
        private Label label3;
        private Label label4;
        private Label label5;
        private ComboBoxEx templateComboBox;
        private IntegerInput widthInput;
        private ButtonX addButton;
        private ButtonX editButton;
        private ButtonX removeButton;
        /// <summary>
        /// Holds the edited ConditionData and the shared inputs (chart check box, view-bars and
        /// height inputs, indicator list); every method reaches the data through it.
        /// </summary>
        private ConditionData.ConditionControls controls;

        /// <summary>
        /// Hidden from the designer and from designer serialization, so the data is only ever
        /// assigned at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ConditionData Condition
        {
            get
            {
                return controls.Data;
            }
            // Assigning null stores null, and DataToView then returns at once, so the inputs keep
            // whatever they showed before.
            set
            {
                controls.Data = value;

                DataToView();
            }
        }

        /// <summary>
        /// Fills the template combo, then builds the add button's drop-down from a search entry
        /// followed by a menu tree of files.
        /// </summary>
        public ChartSettingsControl()
        {
            InitializeComponent();

            // The template list comes from a directory built from a resolved data-source path and
            // a resolved subfolder name, filtered by a resolved file pattern.
            string[] templates = UnconditionedData.GetFilesInDirectory<string, string>(
                Path.Combine(
                    ExpertDialog.ResolveDataSource(1018, 912),
                    GeneratorData.ResolveText(737002176, typeof(GeneratorPanel.PanelMode), typeof(ConditionTabsControl.TabColors), 6)),
                GeneratorData.ResolveText(737002234, typeof(ExpertDestination), typeof(EmbeddedAssemblyLoader), 8),
                'ʠ', '˔');

            // With no templates the constructor stops here, so the add button's drop-down gets
            // neither the search entry nor the file menu; only the controls created by
            // InitializeComponent remain.
            if (templates == null || templates.Length < 1)
            {
                return;
            }

            // BeginUpdate and EndUpdate keep the combo from redrawing once for each added item.
            templateComboBox.BeginUpdate();

            templateComboBox.Items.Clear();

            foreach (string template in templates)
            {
                // Each item shows a formatted form of the entry and keeps the raw entry as Value;
                // DataToView matches on Value and SaveSettings stores it, so both rely on the same
                // raw string.
                templateComboBox.Items.Add(
                    new ComboItem(GeneratorData.FormatText<string>(template, 207, 141), template));
            }

            templateComboBox.EndUpdate();

            // Clearing first makes the search entry the first sub-item of the add button.
            addButton.SubItems.Clear();

            ButtonItem searchButton = new ButtonItem();
            CreateChartImageEventArgs.SetItemNameAndText<BaseItem, string>(
                searchButton,
                GeneratorData.ResolveText(737002232, typeof(UnconditionedData), typeof(ChartSettingsControl), 2),
                202, 134);

            addButton.SubItems.Add(searchButton);
            searchButton.Click += new EventHandler(OnSearchIndicator);

            // Indicator files for the drop-down are looked up in a resolved subfolder of the
            // user's Documents folder.
            string path = Path.Combine(
                UserFolders.Documents, ExpertDialog.ResolveString(1776586714, 1, 13));

            // Passing true lets the first folder entry start a new group, which visually separates
            // the file tree from the search entry above it.
            FillContextMenu(
                addButton.SubItems, new EventHandler(OnTemplateClick), path, true);
        }

        /// <summary>
        /// The static constructor runs once, before the type is first used, so the resource hook is
        /// in place before any instance or static helper runs.
        /// </summary>
        [SecuritySafeCritical]
        static ChartSettingsControl()
        {
            PlanningRunner.HookResourceResolve();
        }

        /// <summary>
        /// Copies the data into the inputs, rebuilds the indicator list and then re-applies the
        /// enabled states.
        /// </summary>
        private void DataToView()
        {
            ConditionData data = controls.Data;

            if (data == null)
            {
                return;
            }

            controls.ChartCheckBox.Checked = data.HasChart;

            // An empty template name leaves the combo selection untouched, and so does a name that
            // matches no item, so a selection left over from earlier data can remain.
            if (!string.IsNullOrEmpty(data.ChartBaseTemplate))
            {
                for (int n = 0; n < templateComboBox.Items.Count; n++)
                {
                    ComboItem item = templateComboBox.Items[n] as ComboItem;

                    if (item == null)
                    {
                        continue;
                    }

                    if (ChartSelectionGridControl.AreStringsEqual<string, string>(
                        item.Value as string, data.ChartBaseTemplate, 596, 'ɚ'))
                    {
                        templateComboBox.SelectedIndex = n;

                        break;
                    }
                }
            }

            // These values are read from the data before any input is assigned.
            int viewBars = data.ChartNumViewBars;
            int width = data.ChartWidth;
            int height = data.ChartHeight;

            controls.ViewBarsInput.Value = viewBars;
            widthInput.Value = width;
            controls.HeightInput.Value = height;

            // RefreshIndicators clears the list, which drops any selection, so the selection
            // handler called below always disables edit and remove.
            RefreshIndicators();

            // The handlers are called directly so the enabled states match the loaded data. The
            // order matters: the chart toggle first enables edit and remove when charts are on,
            // and the selection check then turns them off again because nothing is selected.
            OnChartCheckedChanged(this, EventArgs.Empty);
            OnIndicatorSelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Rebuilds the list view from the data's indicators. Each item's Tag is the indicator
        /// object itself, so the edit and remove handlers act on the entries held in the data.
        /// </summary>
        private void RefreshIndicators()
        {
            if (controls.Data == null)
            {
                return;
            }

            controls.IndicatorList.BeginUpdate();

            try
            {
                // The list is cleared before the null check, so a null indicator collection shows
                // an empty list; the finally block still calls EndUpdate after that early return.
                controls.IndicatorList.Items.Clear();

                if (controls.Data.ChartIndicators == null)
                {
                    return;
                }

                foreach (ChartIndicator indicator in controls.Data.ChartIndicators)
                {
                    // Entries that are null or have no script get no list item. Because
                    // SaveSettings rebuilds the collection from list items, those entries are
                    // dropped on the next save.
                    if (indicator == null || indicator.Script == null)
                    {
                        continue;
                    }

                    ListViewItem item = new ListViewItem();
                    item.Text = ConditionTreeForm.GetTitle<ScriptedIndicator>(indicator.Script, false, 835, 888);
                    item.Tag = indicator;

                    controls.IndicatorList.Items.Add(item);
                }
            }
            finally
            {
                controls.IndicatorList.EndUpdate();
            }
        }

        /// <summary>
        /// Writes the inputs back into the data. The indicator collection is rebuilt in list-view
        /// order from the items' Tags.
        /// </summary>
        public void SaveSettings()
        {
            ConditionData data = controls.Data;

            if (data == null)
            {
                return;
            }

            data.HasChart = controls.ChartCheckBox.Checked;

            ComboItem selected = templateComboBox.SelectedItem as ComboItem;

            // With no selected ComboItem the template is stored as an empty string, which
            // DataToView treats as "no template to select".
            data.ChartBaseTemplate = selected != null ? selected.Value as string : string.Empty;
            data.ChartNumViewBars = controls.ViewBarsInput.Value;

            // When the collection is null, nothing is cleared and the loop below adds nothing, so
            // indicators are not saved at all.
            if (data.ChartIndicators != null)
            {
                data.ChartIndicators.Clear();
            }

            foreach (object entry in controls.IndicatorList.Items)
            {
                ListViewItem item = entry as ListViewItem;

                if (item == null)
                {
                    continue;
                }

                ChartIndicator indicator = item.Tag as ChartIndicator;

                if (indicator != null && data.ChartIndicators != null)
                {
                    data.ChartIndicators.Add(indicator);
                }
            }

            // Width and height are written last, after the indicator collection has been rebuilt.
            data.ChartWidth = widthInput.Value;
            data.ChartHeight = controls.HeightInput.Value;
        }

        /// <summary>
        /// Enables or disables the template and indicator controls together with the chart check
        /// box. Edit and remove are only re-checked against the selection when the selection
        /// changes.
        /// </summary>
        private void OnChartCheckedChanged(object sender, EventArgs e)
        {
            PlanningRunner.SetControlState<Control>(templateLabel, controls.ChartCheckBox.Checked, 528, 'ȷ');
            PlanningRunner.SetControlState<Control>(templateComboBox, controls.ChartCheckBox.Checked, 578, 'ɥ');
            PlanningRunner.SetControlState<Control>(indicatorsLabel, controls.ChartCheckBox.Checked, 407, 'ư');
            PlanningRunner.SetControlState<Control>(controls.IndicatorList, controls.ChartCheckBox.Checked, 454, 'ǡ');

            addButton.Enabled = controls.ChartCheckBox.Checked;
            editButton.Enabled = controls.ChartCheckBox.Checked;
            removeButton.Enabled = controls.ChartCheckBox.Checked;
        }

        /// <summary>
        /// Edit and remove are enabled only when at least one list item is selected; the chart
        /// check box is not consulted here.
        /// </summary>
        private void OnIndicatorSelectionChanged(object sender, EventArgs e)
        {
            bool hasSelection = controls.IndicatorList.SelectedItems != null
                && controls.IndicatorList.SelectedItems.Count >= 1;

            editButton.Enabled = hasSelection;
            removeButton.Enabled = hasSelection;
        }

        /// <summary>
        /// Click handler shared by every file entry in the drop-down. FillContextMenu stores the
        /// full file path in each entry's Tag; folder entries have a null Tag and no handler
        /// attached.
        /// </summary>
        private void OnTemplateClick(object sender, EventArgs e)
        {
            ButtonItem menuItem = sender as ButtonItem;

            if (menuItem == null || menuItem.Tag == null)
            {
                return;
            }

            if (controls.Data == null || controls.Data.ChartIndicators == null)
            {
                return;
            }

            string path = string.Empty;

            // The as cast yields null for a Tag that is not a string, and that null then leads to
            // the error branch below.
            try
            {
                path = menuItem.Tag as string;
            }
            catch
            {
                path = string.Empty;
            }

            // A path that is empty or no longer exists on disk shows an error dialog and adds
            // nothing.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                ConditionData.ShowErrorDialog<IWin32Window, string, string>(
                    ExpertDialog.ResolveString(1776586692, 8, 7),
                    GeneratorData.ResolveText(737002214, typeof(ConditionTreeForm), typeof(GeneratorData.ChartSelectionHolder), 0),
                    true, null, 635, 513);

                return;
            }

            // The parameters dialog is opened with a formatted form of the file path.
            FrmIndicatorParameters2 dialog = new FrmIndicatorParameters2(
                GeneratorData.FormatText<string>(path, 413, 479), string.Empty);

            try
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // If the dialog does not yield a ScriptedIndicator, nothing is added, even though
                // the user confirmed with OK.
                ScriptedIndicator script =
                    PlanningRunner.GetIndicator<FrmIndicatorParameters2>(dialog, 541, 614) as ScriptedIndicator;

                if (script == null)
                {
                    return;
                }

                // Panel is 0 when the overlap box is checked and 1 when it is not. For example, an
                // unchecked box gives Panel 1.
                ChartIndicator indicator = new ChartIndicator
                {
                    Script = script,
                    Panel = !dialog.chkOverlap.Checked ? 1 : 0
                };

                // The indicator goes straight into the data's collection, so it is kept even if
                // SaveSettings is never called.
                controls.Data.ChartIndicators.Add(indicator);

                RefreshIndicators();
            }
            finally
            {
                dialog.Dispose();
            }
        }

        /// <summary>
        /// Recursively adds folder entries first and then file entries, each group sorted. For
        /// example, folders B and A with files y.txt and x.txt give the order A, B, x.txt, y.txt,
        /// with A starting a group.
        /// </summary>
        private static void FillContextMenu(SubItemsCollection menu, EventHandler handler, string directory, bool beginGroup)
        {
            if (menu == null)
            {
                return;
            }

            // Both lookups must return arrays, because Array.Sort throws on a null array.
            string[] directories = CreateChartImageEventArgs.GetSubdirectories<string>(directory, 'Ǭ', 'Ƹ') as string[];
            string[] files = UnconditionedData.GetFilesInDirectory<string, string>(
                directory, ExpertDialog.ResolveString(1776586692, 0, 14), 'Ǯ', 'ƚ');

            Array.Sort(directories);

            Array.Sort(files);

            for (int n = 0; n < directories.Length; n++)
            {
                string folder = directories[n];

                ButtonItem folderItem = new ButtonItem();
                CreateChartImageEventArgs.SetItemNameAndText<BaseItem, string>(
                    folderItem, GeneratorData.FormatText<string>(folder, 1004, 942), 758, 698);
                folderItem.Tag = null;
                beeExpertGenerator.Properties.Resources.SetItemFlags<BaseItem>(folderItem, beginGroup, 'ȇ', 639);

                // Only the first folder at this level can start a group. The flag is cleared
                // before the recursive call, so nested menus and later folders never start one,
                // and file entries never use the flag.
                beginGroup = false;

                menu.Add(folderItem);

                FillContextMenu(folderItem.SubItems, handler, folder, beginGroup);
            }

            for (int n = 0; n < files.Length; n++)
            {
                string file = files[n];

                ButtonItem fileItem = new ButtonItem();
                fileItem.Text = GeneratorData.FormatText<string>(file, 184, 250);
                // The Tag holds the directory combined with the file entry, which OnTemplateClick
                // later checks with File.Exists.
                fileItem.Tag = Path.Combine(directory, file);

                // All file entries share one handler, which tells them apart only by the sender's
                // Tag.
                fileItem.Click += handler;

                menu.Add(fileItem);
            }
        }

        /// <summary>
        /// Opens the parameters dialog for the first selected indicator and replaces its script and
        /// panel in place. Because the list item's Tag is the data's own entry, the data changes
        /// immediately.
        /// </summary>
        private void OnEditIndicator(object sender, EventArgs e)
        {
            if (controls.IndicatorList.SelectedItems == null
                || controls.IndicatorList.SelectedItems.Count < 1)
            {
                return;
            }

            if (controls.Data == null || controls.Data.ChartIndicators == null)
            {
                return;
            }

            ListViewItem item = controls.IndicatorList.SelectedItems[0];

            if (item == null)
            {
                return;
            }

            ChartIndicator indicator = item.Tag as ChartIndicator;

            if (indicator == null)
            {
                return;
            }

            FrmIndicatorParameters2 dialog = new FrmIndicatorParameters2(indicator.Script, string.Empty);

            try
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // When no ScriptedIndicator comes back, the indicator keeps both its old script
                // and its old panel.
                ScriptedIndicator script =
                    PlanningRunner.GetIndicator<FrmIndicatorParameters2>(dialog, 676, 735) as ScriptedIndicator;

                if (script == null)
                {
                    return;
                }

                indicator.Script = script;

                // Same panel rule as when adding: overlap checked gives 0, otherwise 1.
                if (dialog.chkOverlap.Checked)
                {
                    indicator.Panel = 0;
                }
                else
                {
                    indicator.Panel = 1;
                }

                RefreshIndicators();
            }
            finally
            {
                dialog.Dispose();
            }
        }

        /// <summary>
        /// Removes every selected item from both the data's collection and the list view.
        /// </summary>
        private void OnRemoveIndicator(object sender, EventArgs e)
        {
            if (controls.IndicatorList.SelectedItems == null
                || controls.IndicatorList.SelectedItems.Count < 1)
            {
                return;
            }

            if (controls.Data == null || controls.Data.ChartIndicators == null)
            {
                return;
            }

            controls.IndicatorList.BeginUpdate();

            try
            {
                // Items are collected first and removed afterwards, because removing list items
                // would change SelectedItems while it is being enumerated.
                List<ListViewItem> removed = new List<ListViewItem>();

                foreach (object entry in controls.IndicatorList.SelectedItems)
                {
                    ListViewItem item = entry as ListViewItem;

                    if (item == null)
                    {
                        continue;
                    }

                    ChartIndicator indicator = item.Tag as ChartIndicator;

                    if (indicator != null)
                    {
                        controls.Data.ChartIndicators.Remove(indicator);
                    }

                    // An item whose Tag is not a ChartIndicator is still removed from the list.
                    removed.Add(item);
                }

                foreach (ListViewItem item in removed)
                {
                    controls.IndicatorList.Items.Remove(item);
                }
            }
            finally
            {
                controls.IndicatorList.EndUpdate();
            }
        }

        /// <summary>
        /// Disposes the designer container before the base class disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs two dialogs in turn. The search dialog supplies an indicator name and is disposed
        /// before the parameters dialog for that name opens.
        /// </summary>
        private void OnSearchIndicator(object sender, EventArgs e)
        {
            if (controls.Data == null || controls.Data.ChartIndicators == null)
            {
                return;
            }

            string name = string.Empty;

            frmIndicatorSearch search = new frmIndicatorSearch(true);

            try
            {
                if (search.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                name = GeneratorPanel.GetSelectedIndicator<frmIndicatorSearch>(search, 'ʒ', 685);
            }
            finally
            {
                search.Dispose();
            }

            // Cancelling the search, or getting an empty name back, stops here without opening the
            // parameters dialog.
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            FrmIndicatorParameters2 dialog = new FrmIndicatorParameters2(name, string.Empty);

            try
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                ScriptedIndicator script =
                    PlanningRunner.GetIndicator<FrmIndicatorParameters2>(dialog, 713, 690) as ScriptedIndicator;

                if (script == null)
                {
                    return;
                }

                // The new indicator follows the same panel rule as in OnTemplateClick and is added
                // straight to the data's collection.
                ChartIndicator indicator = new ChartIndicator
                {
                    Script = script,
                    Panel = !dialog.chkOverlap.Checked ? 1 : 0
                };

                controls.Data.ChartIndicators.Add(indicator);

                RefreshIndicators();
            }
            finally
            {
                dialog.Dispose();
            }
        }

        /// <summary>
        /// Returns the form's Selection only when key XOR selector equals 117, otherwise null. For
        /// example, key 112 with selector 5 gives 117.
        /// </summary>
        [SecuritySafeCritical]
        internal static ChartSelection GetChartSelection<T0>(T0 form, short selector, int key) where T0 : FrmSelectChart
        {
            if (((key ^ selector) - 117) != 0)
            {
                return null;
            }

            return form.Selection;
        }

        /// <summary>
        /// Returns the panel's column header only when key XOR selector equals 66, otherwise null.
        /// </summary>
        [SecuritySafeCritical]
        internal static GridColumnHeader GetColumnHeader<T0>(T0 panel, short selector, char key) where T0 : GridPanel
        {
            if (((key ^ selector) - 66) != 0)
            {
                return null;
            }

            return panel.ColumnHeader;
        }

        /// <summary>
        /// Returns the combo's selected item when key XOR selector equals 82; otherwise it returns
        /// null, which is indistinguishable from having no selection.
        /// </summary>
        [SecuritySafeCritical]
        internal static object GetComboSelectedItem<T0>(T0 comboBox, short selector, short key) where T0 : System.Windows.Forms.ComboBox
        {
            if (((key ^ selector) - 82) != 0)
            {
                return null;
            }

            return comboBox.SelectedItem;
        }

        /// <summary>
        /// Sets the control's column span in the table only when key XOR selector equals 52;
        /// otherwise it does nothing.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetColumnSpan2<T0, T1>(T0 table, T1 control, int span, short selector, char key) where T0 : TableLayoutPanel where T1 : Control
        {
            if (((key ^ selector) - 52) != 0)
            {
                return;
            }

            table.SetColumnSpan(control, span);
        }

        /// <summary>
        /// Assigns the style class only when selector XOR key equals 5. A className that is not a
        /// string is assigned as null.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetElementClass<T0, T1>(T1 style, T0 className, char selector, int key) where T0 : class where T1 : ElementStyle
        {
            if (((selector ^ key) - 5) != 0)
            {
                return;
            }

            style.Class = className as string;
        }

        /// <summary>
        /// Assigns the planner's settings only when selector XOR key equals 122.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetPlanningSettings<T0, T1>(T1 planner, T0 settings, char selector, int key) where T0 : PlanningSettings where T1 : CtlPlanner
        {
            if (((selector ^ key) - 122) != 0)
            {
                return;
            }

            planner.Settings = settings;
        }

        /// <summary>
        /// The XOR result minus 21 picks which splitter colour to set, 0 through 7. For example, an
        /// XOR of 23 gives case 2, ExpandLineColor; any value outside that range changes nothing.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetSplitterColor<T0>(T0 splitter, Color color, short selector, int key) where T0 : ExpandableSplitter
        {
            switch ((selector ^ key) - 21)
            {
                case 0:
                    splitter.BackColor = color;
                    break;
                case 1:
                    splitter.BackColor2 = color;
                    break;
                case 2:
                    splitter.ExpandLineColor = color;
                    break;
                case 3:
                    splitter.GripDarkColor = color;
                    break;
                case 4:
                    splitter.HotBackColor = color;
                    break;
                case 5:
                    splitter.HotBackColor2 = color;
                    break;
                case 6:
                    splitter.HotExpandFillColor = color;
                    break;
                case 7:
                    splitter.HotGripLightColor = color;
                    break;
            }
        }

        /// <summary>
        /// Returns the tab control's Tabs collection only when selector XOR key equals 87,
        /// otherwise null.
        /// </summary>
        [SecuritySafeCritical]
        internal static SubItemsCollection GetTabCollection<T0>(T0 tabControl, char selector, short key) where T0 : SuperTabControl
        {
            if (((selector ^ key) - 87) != 0)
            {
                return null;
            }

            return tabControl.Tabs;
        }

        /// <summary>
        /// Returns the selected tab panel only when key XOR selector equals 67, otherwise null.
        /// </summary>
        [SecuritySafeCritical]
        internal static SuperTabControlPanel GetSelectedPanel<T0>(T0 tabControl, short selector, short key) where T0 : SuperTabControl
        {
            if (((key ^ selector) - 67) != 0)
            {
                return null;
            }

            return tabControl.SelectedPanel;
        }

        /// <summary>
        /// Reads the reader from its current position to the end only when selector XOR key equals
        /// 121; otherwise it returns null and the reader is left untouched.
        /// </summary>
        [SecuritySafeCritical]
        internal static string ReadAllText<T0>(T0 reader, char selector, int key) where T0 : TextReader
        {
            if (((selector ^ key) - 121) != 0)
            {
                return null;
            }

            return reader.ReadToEnd();
        }

        /// <summary>
        /// Sets the editor's paddings only when selector XOR key equals 5.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetEditorPaddings<T0>(T0 editor, System.Windows.Forms.Padding paddings, char selector, int key) where T0 : FastColoredTextBox
        {
            if (((selector ^ key) - 5) != 0)
            {
                return;
            }

            editor.Paddings = paddings;
        }

        /// <summary>
        /// Shows or hides the input's up/down buttons only when selector XOR key equals 96.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetShowUpDown<T0>(T0 input, bool show, int selector, short key) where T0 : NumericInputBase
        {
            if (((selector ^ key) - 96) != 0)
            {
                return;
            }

            input.ShowUpDown = show;
        }

        /// <summary>
        /// Returns false when key XOR selector is not 72, so a failed check looks the same as an
        /// unchecked button.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool IsButtonChecked<T0>(T0 button, char selector, int key) where T0 : ButtonItem
        {
            if (((key ^ selector) - 72) != 0)
            {
                return false;
            }

            return button.Checked;
        }

        /// <summary>
        /// An XOR of 67 returns the mouse-over background style, 68 returns the mouse-over title
        /// style, and any other value returns null.
        /// </summary>
        [SecuritySafeCritical]
        internal static ElementStyle GetRibbonBackgroundStyle<T0>(T0 ribbon, short selector, char key) where T0 : RibbonBar
        {
            switch ((selector ^ key) - 67)
            {
                case 0:
                    return ribbon.BackgroundMouseOverStyle;
                case 1:
                    return ribbon.TitleStyleMouseOver;
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static void SetItemSpacing<T0>(T0 container, int spacing, short selector, int key) where T0 : ItemContainer
        {
            if (((key ^ selector) - 60) != 0)
            {
                return;
            }

            container.ItemSpacing = spacing;
        }

        /// <summary>
        /// Deletes the file only when key XOR selector equals 126. The path is passed on through an
        /// as cast to string.
        /// </summary>
        [SecuritySafeCritical]
        internal static void DeleteFile<T0>(T0 path, int selector, char key) where T0 : class
        {
            if (((key ^ selector) - 126) != 0)
            {
                return;
            }

            File.Delete(path as string);
        }

        /// <summary>
        /// Returns the script's Script0 value only when key XOR selector equals 59, otherwise null.
        /// </summary>
        [SecuritySafeCritical]
        internal static string GetScriptName<T0>(T0 script, char selector, short key) where T0 : AlertScript
        {
            if (((key ^ selector) - 59) != 0)
            {
                return null;
            }

            return script.Script0;
        }

        /// <summary>
        /// When key XOR selector equals 56, the work is handed to PlanningSerializationSupport,
        /// which reads from the reader's current position; otherwise it returns null without
        /// reading.
        /// </summary>
        [SecuritySafeCritical]
        internal static PlanningSettings ReadPlanningSettings<T0>(T0 reader, short selector, short key) where T0 : BinaryReader
        {
            if (((key ^ selector) - 56) != 0)
            {
                return null;
            }

            return PlanningSerializationSupport.ReadPlanningSettings(reader);
        }

        /// <summary>
        /// Groups control references with no logic of its own; the empty constructor leaves every
        /// field null until it is assigned.
        /// </summary>
        internal sealed class ChartControlSet
        {
            internal ctlEditorAlert ChartCheckBox;
            internal ConditionData ViewBarsInput;
            internal EventHandler ChangeHandler;
            internal IContainer Components;
            internal beeTableLayoutPanel LayoutPanel;
            internal FastColoredTextBox ScriptTextBox;
            internal SuperTabItem TabChart;
            internal SuperTabItem TabGeneral;
            internal SuperTabControlPanel PanelGeneral;
            internal SuperTabItem TabIndicators;
            internal EditorControl ResourceStore;
            internal TrackBar Slider;
            internal SuperTabControlPanel PanelIndicators;
            internal SuperTabItem TabTemplate;
            internal ChartSettingsControl Owner;
            internal PanelEx PanelLeft;
            internal PanelEx PanelRight;

            internal ChartControlSet()
            {
            }
        }
    }
}
