/*
 * Shows a fixed-size modal dialog that asks for a row count and a column count, starting at 2 and
 * 3, and exposes the chosen numbers through Rows and Columns. The constructor builds the controls,
 * then sets the defaults and loads them into the two integer inputs. Apply copies the inputs back
 * and closes the dialog with OK, while Cancel closes it through its DialogResult and leaves Rows
 * and Columns unchanged. The form also holds static helpers that each set or read one control
 * property, some of which pick the property from the XOR of two key arguments, and nested
 * containers that group control references.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using beeExpertGenerator;
using beeExpertGenerator.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;

namespace RichTextEditing
{
    internal sealed partial class CountInputForm : MetroForm
    {
        /// <summary>
        /// Backing values for Rows and Columns; they change only in the constructor, in
        /// ApplyButton_Click or through the property setters.
        /// </summary>
        private int rows;
        private int columns;
        private beeTableLayoutPanel tableLayout;
        private System.Windows.Forms.Label rowsLabel;
        private PanelEx backgroundPanel;
        private IntegerInput columnsInput;
        private ButtonX cancelButton;
        /// <summary>
        /// Because this struct is a field and not a local copy, the assignments to its members in
        /// InitializeComponent persist for the form's lifetime.
        /// </summary>
        private DialogControls dialogControls;

        /// <summary>
        /// Hidden and non-browsable, so the designer neither shows nor serializes the value, and it
        /// is set only from code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int Rows
        {
            get { return rows; }
            set { rows = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Columns
        {
            get { return columns; }
            set { columns = value; }
        }

        /// <summary>
        /// Runs once, before the first instance is built or any static helper is called, so the
        /// hook is in place before InitializeComponent runs.
        /// </summary>
        static CountInputForm()
        {
            PlanningRunner.HookResourceResolve();
        }

        public CountInputForm()
        {
            InitializeComponent();
            // Combines values returned by helper calls into a file path for the window icon.
            string iconPath = CreateChartImageEventArgs.ResolvePath(
                PlanningRunner.GetBaseDirectory(ChartIndicator.GetAppDomain(696, 745), 518, 'ɇ'),
                ExpertDialog.ResolveString(1776585001, 3, 5),
                GeneratorData.ResolveText(737003380, typeof(GeneratorData.PendingSelectionHolder), typeof(PlanningRunner.PlanningTimerHolder), 8),
                891, 'Ͷ');
            // The icon is loaded only when the file exists; otherwise the form keeps its default
            // icon.
            if (UnconditionedData.FileExists(iconPath, 337, 'Ā'))
            {
                Icon = new Icon(iconPath);
            }
            // These defaults replace the Value of 1 that InitializeComponent gave both inputs, so
            // the dialog opens showing 2 rows and 3 columns.
            Rows = 2;
            Columns = 3;
            dialogControls.RowsInput.Value = Rows;
            columnsInput.Value = Columns;
        }

        /// <summary>
        /// Reads the current input values, which InitializeComponent set up with MinValue 1, and
        /// then sets DialogResult to OK. On a modal form this closes the dialog, and the caller
        /// reads Rows and Columns afterwards.
        /// </summary>
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            Rows = dialogControls.RowsInput.Value;
            Columns = columnsInput.Value;
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            // Skips the component container when called from a finalizer (disposing false) or when
            // no container was assigned.
            if (disposing && dialogControls.Components != null)
            {
                dialogControls.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and suspends layout while setting them up, with BeginInit/EndInit
        /// around both integer inputs. The grid has five columns: 8 px margin, a stretching label
        /// column and two 100 px button columns, plus an 8 px margin. Its six rows are an 8 px
        /// margin, two 26 px input rows, a stretching filler, a 28 px button row and an 8 px
        /// margin. The fixed rows total 96 px, leaving 16 px for the filler in the 112 px client
        /// area. The inputs span both button columns.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayout = new beeTableLayoutPanel();
            rowsLabel = new System.Windows.Forms.Label();
            dialogControls.CaptionLabel = new System.Windows.Forms.Label();
            backgroundPanel = new PanelEx();
            dialogControls.RowsInput = new IntegerInput();
            columnsInput = new IntegerInput();
            dialogControls.ApplyButton = new ButtonX();
            cancelButton = new ButtonX();
            tableLayout.SuspendLayout();
            backgroundPanel.SuspendLayout();
            ((ISupportInitialize)dialogControls.RowsInput).BeginInit();
            ((ISupportInitialize)columnsInput).BeginInit();
            SuspendLayout();
            // 
            // tableLayout
            // 
            tableLayout.BackColor = Color.Transparent;
            tableLayout.ColumnCount = 5;
            tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
            tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
            tableLayout.Controls.Add(rowsLabel, 1, 1);
            tableLayout.Controls.Add(dialogControls.CaptionLabel, 1, 2);
            tableLayout.Controls.Add(dialogControls.RowsInput, 2, 1);
            tableLayout.Controls.Add(columnsInput, 2, 2);
            tableLayout.Controls.Add(dialogControls.ApplyButton, 2, 4);
            tableLayout.Controls.Add(cancelButton, 3, 4);
            tableLayout.Dock = DockStyle.Fill;
            tableLayout.Location = new Point(0, 0);
            tableLayout.Name = GeneratorData.ResolveText(737001967, typeof(RichTextEditor.ClipboardSnapshot), typeof(EmbeddedAssemblyLoader.GridResourceOwner), 7);
            tableLayout.RowCount = 6;
            tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            tableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            tableLayout.Size = new Size(350, 112);
            tableLayout.TabIndex = 0;
            // 
            // rowsLabel
            // 
            rowsLabel.AutoSize = true;
            rowsLabel.Dock = DockStyle.Fill;
            rowsLabel.Location = new Point(11, 8);
            rowsLabel.Name = ExpertDialog.ResolveString(1776585799, 1, 14);
            rowsLabel.Size = new Size(128, 26);
            rowsLabel.TabIndex = 2;
            rowsLabel.Text = ExpertDialog.ResolveString(1776584997, 7, 5);
            rowsLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // CaptionLabel
            // 
            dialogControls.CaptionLabel.AutoSize = true;
            dialogControls.CaptionLabel.Dock = DockStyle.Fill;
            dialogControls.CaptionLabel.Location = new Point(11, 34);
            dialogControls.CaptionLabel.Name = GeneratorData.ResolveText(737003369, typeof(LibraryRichTextBox), typeof(GeneratorData.PendingSelectionHolder), 5);
            dialogControls.CaptionLabel.Size = new Size(128, 26);
            dialogControls.CaptionLabel.TabIndex = 3;
            dialogControls.CaptionLabel.Text = ExpertDialog.ResolveString(1776584982, 0, 19);
            dialogControls.CaptionLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // backgroundPanel
            // 
            backgroundPanel.CanvasColor = Color.Empty;
            backgroundPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            backgroundPanel.Controls.Add(tableLayout);
            backgroundPanel.DisabledBackColor = Color.Empty;
            backgroundPanel.Dock = DockStyle.Fill;
            backgroundPanel.Location = new Point(0, 0);
            backgroundPanel.Name = GeneratorData.ResolveText(737002192, typeof(GeneratorData.SecondBarSerieHolder), typeof(TextGenerator.DelegateCache), 8);
            backgroundPanel.Size = new Size(350, 112);
            backgroundPanel.Style.Alignment = StringAlignment.Center;
            backgroundPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            backgroundPanel.Style.Border = eBorderType.SingleLine;
            backgroundPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            backgroundPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            backgroundPanel.Style.GradientAngle = 90;
            backgroundPanel.TabIndex = 6;
            // 
            // RowsInput
            // 
            dialogControls.RowsInput.BackgroundStyle.Class = ExpertDialog.ResolveString(1776586572, 2, 21);
            dialogControls.RowsInput.BackgroundStyle.CornerType = eCornerType.Square;
            dialogControls.RowsInput.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayout.SetColumnSpan(dialogControls.RowsInput, 2);
            dialogControls.RowsInput.Dock = DockStyle.Fill;
            dialogControls.RowsInput.Location = new Point(145, 11);
            dialogControls.RowsInput.MinValue = 1;
            dialogControls.RowsInput.Name = GeneratorData.ResolveText(737002120, typeof(AlertEditor.ConditionTreeForm), typeof(ChartIndicator), 8);
            dialogControls.RowsInput.ShowUpDown = true;
            dialogControls.RowsInput.Size = new Size(194, 22);
            dialogControls.RowsInput.TabIndex = 6;
            dialogControls.RowsInput.Value = 1;
            // 
            // columnsInput
            // 
            columnsInput.BackgroundStyle.Class = ExpertDialog.ResolveString(1776586568, 6, 22);
            columnsInput.BackgroundStyle.CornerType = eCornerType.Square;
            columnsInput.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayout.SetColumnSpan(columnsInput, 2);
            columnsInput.Dock = DockStyle.Fill;
            columnsInput.Location = new Point(145, 37);
            columnsInput.MinValue = 1;
            columnsInput.Name = GeneratorData.ResolveText(737002171, typeof(ChartSettingsControl), typeof(AlertScriptEditor.BraceToken), 3);
            columnsInput.ShowUpDown = true;
            columnsInput.Size = new Size(194, 22);
            columnsInput.TabIndex = 7;
            columnsInput.Value = 1;
            // 
            // ApplyButton
            // 
            dialogControls.ApplyButton.AccessibleRole = AccessibleRole.PushButton;
            dialogControls.ApplyButton.Dock = DockStyle.Fill;
            dialogControls.ApplyButton.Location = new Point(145, 79);
            dialogControls.ApplyButton.Name = GeneratorData.ResolveText(737002162, typeof(ExpertSerializer), typeof(ChartSelectionGridControl), 0);
            dialogControls.ApplyButton.Size = new Size(94, 22);
            dialogControls.ApplyButton.Style = eDotNetBarStyle.StyleManagerControlled;
            dialogControls.ApplyButton.TabIndex = 8;
            dialogControls.ApplyButton.Text = ExpertDialog.ResolveString(1776584968, 1, 10);
            dialogControls.ApplyButton.Click += new EventHandler(ApplyButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.AccessibleRole = AccessibleRole.PushButton;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Dock = DockStyle.Fill;
            cancelButton.Location = new Point(245, 79);
            cancelButton.Name = GeneratorData.ResolveText(737002066, typeof(GeneratorData), typeof(ExpertSerializer), 5);
            cancelButton.Size = new Size(94, 22);
            cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            cancelButton.TabIndex = 9;
            cancelButton.Text = ExpertDialog.ResolveString(1776584967, 5, 19);
            // 
            // CountInputForm
            // 
            AutoScaleDimensions = new SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(350, 112);
            Controls.Add(backgroundPanel);
            DoubleBuffered = true;
            Font = new Font(ExpertDialog.ResolveString(1776585799, 5, 31), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ExpertDialog.ResolveString(1776585465, 2, 12);
            StartPosition = FormStartPosition.CenterScreen;
            Text = GeneratorData.ResolveText(737002283, typeof(ConditionTabsControl.TabColors), typeof(GeneratorData.SecondBarSerieHolder), 2);
            tableLayout.ResumeLayout(false);
            tableLayout.PerformLayout();
            backgroundPanel.ResumeLayout(false);
            ((ISupportInitialize)dialogControls.RowsInput).EndInit();
            ((ISupportInitialize)columnsInput).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Casts both arguments through object to string, so a non-string argument throws
        /// InvalidCastException; string.Concat treats a null argument as empty.
        /// </summary>
        internal static string ConcatStrings<T0, T1>(T1 first, T0 second, int keyA, short keyB) where T0 : class where T1 : class
        {
            return string.Concat((string)(object)first, (string)(object)second);
        }

        /// <summary>
        /// Chooses the grid option from (keyA ^ keyB) - 107. For example, 'x' (120) ^ 19 = 107
        /// gives case 0, which sets EnableSelectionBuffering. Results outside 0 to 3 change
        /// nothing.
        /// </summary>
        internal static void ApplyGridOptions<T0>(T0 panel, bool value, char keyA, int keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            switch ((keyA ^ keyB) - 107)
            {
                case 0:
                    panel.EnableSelectionBuffering = value;
                    break;
                case 1:
                    panel.AllowRowHeaderResize = value;
                    break;
                case 2:
                    panel.AllowRowResize = value;
                    break;
                case 3:
                    panel.ShowDropShadow = value;
                    break;
            }
        }

        /// <summary>
        /// Looks the cell up by column through the collection's indexer and casts the result to
        /// GridCell.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetCell<T0, T1>(T1 cells, T0 column, short keyA, int keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn where T1 : DevComponents.DotNetBar.SuperGrid.GridCellCollection
        {
            return (DevComponents.DotNetBar.SuperGrid.GridCell)cells[column];
        }

        internal static void SetFilterLevel<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.FilterLevel level, char keyA, char keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.FilterLevel = level;
        }

        internal static void SetRowHeaderWidth<T0>(T0 panel, int width, char keyA, short keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.RowHeaderWidth = width;
        }

        internal static ToolStripItemCollection GetToolStripItems<T0>(T0 toolStrip, char keyA, short keyB) where T0 : ToolStrip
        {
            return toolStrip.Items;
        }

        internal static void SetItemSize<T0>(T0 item, Size size, char keyA, short keyB) where T0 : ToolStripItem
        {
            item.Size = size;
        }

        internal static string GetControlText<T0>(T0 control, int keyA, int keyB) where T0 : Control
        {
            return control.Text;
        }

        internal static void BeginComboUpdate<T0>(T0 comboBox, char keyA, char keyB) where T0 : ToolStripComboBox
        {
            comboBox.BeginUpdate();
        }

        internal static FontFamily[] GetFontFamilies<T0>(T0 fonts, char keyA, char keyB) where T0 : FontCollection
        {
            return fonts.Families;
        }

        /// <summary>
        /// Chooses the colour from (keyA ^ keyB) - 38. For example, keyA 0 with keyB '&amp;' (38)
        /// gives 0 and returns Magenta. Any result outside 0 to 2 returns default(Color), whose
        /// IsEmpty is true.
        /// </summary>
        internal static Color PickColor(int keyA, char keyB)
        {
            switch ((keyA ^ keyB) - 38)
            {
                case 0:
                    return Color.Magenta;
                case 1:
                    return Color.Transparent;
                case 2:
                    return Color.White;
                default:
                    return default(Color);
            }
        }

        internal static void ClearCollection<T0>(T0 collection, int keyA, short keyB) where T0 : CollectionBase
        {
            collection.Clear();
        }

        internal static TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 table, int keyA, char keyB) where T0 : TableLayoutPanel
        {
            return table.ColumnStyles;
        }

        internal static void SetLabelAlign<T0>(T0 label, ContentAlignment alignment, int keyA, char keyB) where T0 : System.Windows.Forms.Label
        {
            label.TextAlign = alignment;
        }

        internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, char keyA, short keyB) where T0 : ColorEx
        {
            color.ColorSchemePart = part;
        }

        internal static void SetComboDrawMode<T0>(T0 comboBox, DrawMode mode, char keyA, char keyB) where T0 : ComboBox
        {
            comboBox.DrawMode = mode;
        }

        internal static void SetComboBoxExStyle<T0>(T0 comboBox, eDotNetBarStyle style, short keyA, char keyB) where T0 : ComboBoxEx
        {
            comboBox.Style = style;
        }

        /// <summary>
        /// Returns the control's IsDisposed flag, so true means the control has already been
        /// disposed.
        /// </summary>
        internal static bool IsControlAlive<T0>(T0 control, char keyA, int keyB) where T0 : Control
        {
            return control.IsDisposed;
        }

        /// <summary>
        /// Chooses the check from (keyA ^ keyB) - 32. For example, 32 ^ 1 = 33 gives 1 and returns
        /// IsHandleCreated. Results 0 and 2 return Disposing, and every other result returns true
        /// without looking at the control.
        /// </summary>
        internal static bool IsControlReady<T0>(T0 control, int keyA, char keyB) where T0 : Control
        {
            switch ((keyA ^ keyB) - 32)
            {
                case 0:
                case 2:
                    return control.Disposing;
                case 1:
                    return control.IsHandleCreated;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Chooses which splitter colour-part property receives part from (keyB ^ keyA) - 69.
        /// Results 0 to 3 select the expand line, hot expand fill, hot expand line and hot grip
        /// dark parts in turn; any other result leaves the splitter unchanged.
        /// </summary>
        internal static void SetSplitterColorParts<T0>(T0 splitter, eColorSchemePart part, short keyA, short keyB) where T0 : ExpandableSplitter
        {
            switch ((keyB ^ keyA) - 69)
            {
                case 0:
                    splitter.ExpandLineColorSchemePart = part;
                    break;
                case 1:
                    splitter.HotExpandFillColorSchemePart = part;
                    break;
                case 2:
                    splitter.HotExpandLineColorSchemePart = part;
                    break;
                case 3:
                    splitter.HotGripDarkColorSchemePart = part;
                    break;
            }
        }

        internal static void SetSplitterStyle<T0>(T0 splitter, eSplitterStyle style, short keyA, char keyB) where T0 : ExpandableSplitter
        {
            splitter.Style = style;
        }

        internal static void SetTabItemColor<T0>(T0 tab, eTabItemColor color, short keyA, char keyB) where T0 : SuperTabItem
        {
            tab.PredefinedColor = color;
        }

        internal static SuperTabCloseBox GetCloseBox<T0>(T0 controlBox, char keyA, char keyB) where T0 : SuperTabControlBox
        {
            return controlBox.CloseBox;
        }

        internal static void SetBackBrush<T0, T1>(T0 editor, T1 brush, char keyA, short keyB) where T0 : FastColoredTextBoxNS.FastColoredTextBox where T1 : Brush
        {
            editor.BackBrush = brush;
        }

        internal static InputButtonSettings GetNumericButtonSettings<T0>(T0 input, short keyA, int keyB) where T0 : NumericInputBase
        {
            return input.ButtonFreeText;
        }

        internal static void CloseForm<T0>(T0 form, short keyA, short keyB) where T0 : Form
        {
            form.Close();
        }

        /// <summary>
        /// Chooses the style from (keyA ^ keyB) - 74: 0 returns the mouse-down style, 1 the
        /// mouse-over style and anything else null, which callers must handle.
        /// </summary>
        internal static ElementStyle GetElementStyle<T0>(T0 panel, char keyA, short keyB) where T0 : PanelControl
        {
            switch ((keyA ^ keyB) - 74)
            {
                case 0:
                    return panel.StyleMouseDown;
                case 1:
                    return panel.StyleMouseOver;
                default:
                    return null;
            }
        }

        internal static ElementStyle GetBackgroundStyle<T0>(T0 control, short keyA, int keyB) where T0 : ItemControl
        {
            return control.BackgroundStyle;
        }

        internal static Nevron.UI.WinForm.Controls.NTreeNodeCollection GetTreeNodeNodes<T0>(T0 node, int keyA, char keyB) where T0 : Nevron.UI.WinForm.Controls.NTreeNode
        {
            return node.Nodes;
        }

        internal static Nevron.UI.WinForm.Controls.NTreeNode[] GetSelectedNodes<T0>(T0 treeView, short keyA, char keyB) where T0 : Nevron.UI.WinForm.Controls.NTreeViewEx
        {
            return treeView.SelectedNodes;
        }

        internal static object GetTag<T0>(T0 item, int keyA, char keyB) where T0 : Nevron.UI.WinForm.Controls.NLightUIObject
        {
            return item.Tag;
        }

        /// <summary>
        /// Groups references to a tab control, menu items, a panel, a handler and a concurrent bag
        /// of tab controls. Every field is null until a caller assigns it.
        /// </summary>
        internal sealed class FormControls
        {
            internal ConditionData Conditions;
            internal ConcurrentBag<ConditionTabsControl> PendingItems;
            internal EventHandler ClickHandler;
            internal SuperTabControl TabControl;
            internal ToolStripMenuItem AddMenuItem;
            internal ToolStripMenuItem RemoveMenuItem;
            internal PanelEx Panel;

            internal FormControls()
            {
            }
        }

        /// <summary>
        /// With LayoutKind.Auto the runtime may reorder these fields, so this struct cannot be
        /// passed to native code by layout; it only groups ribbon item references.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct RibbonControls
        {
            internal RibbonControl Ribbon;
            internal ApplicationButton AppButton;
            internal QatCustomizeItem CustomizeItem;
            internal Nevron.UI.WinForm.Controls.NUIPanel NavigationPanel;
            internal ButtonItem HomeButton;
            internal RibbonBar RibbonBar;
            internal ItemContainer Container;
            internal ButtonItem SaveButton;
            internal ItemContainer ToolsContainer;
            internal ButtonItem PrintButton;
            internal RibbonBar FooterBar;
            internal ItemContainer FooterContainer;
        }

        /// <summary>
        /// Holds this form's caption label, rows input and apply button, plus the component
        /// container that Dispose releases.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct DialogControls
        {
            internal IContainer Components;
            internal System.Windows.Forms.Label CaptionLabel;
            internal IntegerInput RowsInput;
            internal ButtonX ApplyButton;
        }

        /// <summary>
        /// Entries starts null and Count starts at 0; the two are separate fields, so Count does
        /// not follow the dictionary's size on its own.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct LookupCache
        {
            internal Dictionary<string, string> Entries;
            internal int Count;
        }
    }
}
