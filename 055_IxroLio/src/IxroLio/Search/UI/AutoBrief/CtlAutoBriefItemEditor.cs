/*
 * Edits one AutoBriefData record in a WinForms user control. Setting AutoBriefData copies the
 * record's name, region, weekdays, time of day and symbol rows into the controls, and
 * ApplySettings writes the control state back into that same object. Symbol rows are
 * AutoBriefPanel2 controls held in _symbolLines and stacked inside panelEx1; AddComponent,
 * RemoveComponent and InitializeUI keep the list, the panel's children and its scroll height in
 * step. The Run button hands the record to AutoBriefCollection on a background thread, while
 * Generate calls Runner.GenerateBrief directly on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using IxroLio.Search.Engine.AutoBrief;
using SearchPanels;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace IxroLio.Search.UI.AutoBrief
{
    public partial class CtlAutoBriefItemEditor : UserControl
    {
        private IContainer components = null;
        /// <summary>
        /// The record being edited. It stays null until the AutoBriefData property is set, and
        /// ApplySettings returns false while it is null.
        /// </summary>
        private AutoBriefData _autoBriefData;
        private beeTableLayoutPanel tableLayoutPanel1;
        private Label label9;
        private Label label3;
        private beeTableLayoutPanel beeTableLayoutPanel2;
        private Label _lblDaysTitle;
        private CheckBoxX WfWednes;
        private CheckBoxX WfFriday;
        private CheckBoxX WFSaturday;
        private Label label6;
        private PanelEx panelEx1;
        private beeTableLayoutPanel beeTableLayoutPanel1;
        private Label label2;
        private ComboBoxEx _cmbRegion;
        private ButtonX _btnGenerate;
        private PanelEx panelEx2;
        private PanelEx panelEx3;
        private PanelEx panelEx4;
        private CheckBoxX WfMonday;
        private CheckBoxX WfTuesday;
        private CheckBoxX WfThurs;
        private CheckBoxX WfSunday;
        private DateTimeInput dateTimeInput1;
        private Label label1;
        private TextBoxX txtDescription;
        private ButtonX _btnRun;
        /// <summary>
        /// Each entry is also a child of panelEx1, and the panel's scroll height is derived from
        /// this list's count.
        /// </summary>
        private List<AutoBriefPanel2> _symbolLines;  // List to hold symbol component lines

        public CtlAutoBriefItemEditor()
        {
            _symbolLines = new List<AutoBriefPanel2>();
            // InitializeComponent must run before anything else here, because it creates every
            // control the rest of the constructor touches.
            InitializeComponent();
            // BeginUpdate and EndUpdate batch the combo changes so it redraws once. The combo gets
            // one item for each AutoBriefRegion value.
            _cmbRegion.BeginUpdate();
            _cmbRegion.Items.Clear();
            foreach (AutoBriefData.AutoBriefRegion region in Extensions.GetEnumValues<AutoBriefData.AutoBriefRegion>())
            {
                var name = region.EnumToString();
                ReferenceLegEditor.AddComboItem(_cmbRegion, name, (int)region, 444, 482);
            }
            // Sorting reorders the items by display text, so index 0 below is the alphabetically
            // first region, not the first enum value.
            _cmbRegion.Sorted = true;
            if (_cmbRegion.Items.Count > 0)
            {
                _cmbRegion.SelectedIndex = 0;
            }
            _cmbRegion.EndUpdate();

            // These tab indexes replace the ones set in InitializeComponent.
            txtDescription.TabIndex = 1;
            _cmbRegion.TabIndex = 2;
            _btnRun.TabIndex = 3;
            _btnGenerate.TabIndex = 4;
            WfMonday.TabIndex = 10000;
            WfTuesday.TabIndex = 10001;
            WfWednes.TabIndex = 10002;
            WfThurs.TabIndex = 10003;
            WfFriday.TabIndex = 10004;
            WFSaturday.TabIndex = 10005;
            WfSunday.TabIndex = 10006;
            dateTimeInput1.TabIndex = 10007;

            // The click handlers are attached here rather than in the designer code.
            _btnRun.Click += _btnRun_Click;
            _btnGenerate.Click += _btnGenerate_Click;
        }

        /// <summary>
        /// Hidden from designer serialization and the property grid, so the designer never tries to
        /// persist the record object.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            Browsable(false),
        ]
        public AutoBriefData AutoBriefData
        {
            get => _autoBriefData;
            // Every assignment reloads all controls from the new record. Assigning null leaves the
            // current controls unchanged, because InitializeUI returns early.
            set
            {
                _autoBriefData = value;
                InitializeUI();
            }
        }

        /// <summary>
        /// Writes the control state into the existing record and returns true. It returns false if
        /// the record, its DaysOfWeek or its Symbols is null, or if any step throws, in which case
        /// the exception is logged. Fields written before a failure keep their new values.
        /// </summary>
        public bool ApplySettings()
        {
            bool success;

            try
            {
                if (_autoBriefData == null || _autoBriefData.DaysOfWeek == null || _autoBriefData.Symbols == null)
                {
                    return false;
                }

                _autoBriefData.Name = txtDescription.Text;
                _autoBriefData.Region = (AutoBriefData.AutoBriefRegion)SymbolSelectorPanel.GetComboSelection(_cmbRegion, 0, 226, 240);

                // Days of weeks
                _autoBriefData.DaysOfWeek.Clear();
                // Days are re-added in Monday-to-Sunday order whatever their earlier order was.
                // For example, with Friday and Monday checked, the list becomes [Monday, Friday].
                if (WfMonday.Checked)
                {
                    _autoBriefData.DaysOfWeek.Add(DayOfWeek.Monday);
                }
                if (WfTuesday.Checked)
                {
                    _autoBriefData.DaysOfWeek.Add(DayOfWeek.Tuesday);
                }
                if (WfWednes.Checked)
                {
                    _autoBriefData.DaysOfWeek.Add(DayOfWeek.Wednesday);
                }
                if (WfThurs.Checked)
                {
                    _autoBriefData.DaysOfWeek.Add(DayOfWeek.Thursday);
                }
                if (WfFriday.Checked)
                {
                    _autoBriefData.DaysOfWeek.Add(DayOfWeek.Friday);
                }
                if (WFSaturday.Checked)
                {
                    _autoBriefData.DaysOfWeek.Add(DayOfWeek.Saturday);
                }
                if (WfSunday.Checked)
                {
                    _autoBriefData.DaysOfWeek.Add(DayOfWeek.Sunday);
                }
                // Only the time of day from the picker is stored. Its date part is dropped.
                _autoBriefData.TimeOfDay = dateTimeInput1.Value.TimeOfDay;

                // Symbols
                _autoBriefData.Symbols.Clear();

                // Symbols were cleared above, so the rows fully replace the old list, in
                // _symbolLines order. Null entries are skipped.
                foreach (AutoBriefPanel2 line in _symbolLines)
                {
                    if (line != null)
                    {
                        _autoBriefData.Symbols.Add(new AutoBriefData.AutoBriefSymbol
                        {
                            Symbol = line.SelectedSymbol,
                            Component = line.SelectedComponent
                        });
                    }
                }

                success = true;
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Collects the component chosen in each row. The set removes duplicates, so rows with A, A
        /// and B give {A, B}.
        /// </summary>
        public HashSet<AutoBriefData.AutoBriefComponent> GetCurrentComponents()
        {
            var result = new HashSet<AutoBriefData.AutoBriefComponent>();
            foreach (AutoBriefPanel2 line in _symbolLines)
            {
                if (line != null)
                {
                    result.Add(line.SelectedComponent);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds a row preset to the given component. Its symbol is left at whatever AutoBriefPanel2
        /// starts with.
        /// </summary>
        public void AddComponent(AutoBriefData.AutoBriefComponent component)
        {
            var line = new AutoBriefPanel2
            {
                SelectedComponent = component
            };
            line.Dock = DockStyle.Top;
            // The third row added gets tab index 102.
            line.TabIndex = 100 + _symbolLines.Count;
            _symbolLines.Add(line);
            panelEx1.Controls.Add(line);
            // With DockStyle.Top, WinForms docks the control at child index 0 last, below the
            // others. Moving each new row to index 0 therefore keeps rows on screen in insertion
            // order.
            panelEx1.Controls.SetChildIndex(line, 0);
            // Each row is given 28 pixels of scroll height, so five rows need 140.
            panelEx1.AutoScrollMinSize = new Size(0, _symbolLines.Count * 28);
        }

        /// <summary>
        /// Removes only the first row whose component matches. Other rows with the same component
        /// stay, and nothing happens if no row matches.
        /// </summary>
        public void RemoveComponent(AutoBriefData.AutoBriefComponent component)
        {
            var line = _symbolLines.FirstOrDefault(x => x.SelectedComponent == component);
            if (line == null)
            {
                return;
            }
            _symbolLines.Remove(line);
            panelEx1.Controls.Remove(line);
            panelEx1.AutoScrollMinSize = new Size(0, _symbolLines.Count * 28);
        }

        /// <summary>
        /// Does nothing when no record is set. Otherwise it overwrites every control and rebuilds
        /// all symbol rows from the record.
        /// </summary>
        private void InitializeUI()
        {
            if (_autoBriefData == null)
            {
                return;
            }

            txtDescription.Text = _autoBriefData.Name;
            Properties.Resources.SetComboItem(_cmbRegion, (int)_autoBriefData.Region, 'ͷ', 891);

            // When DaysOfWeek is null, every day box ends up unchecked.
            WfMonday.Checked = _autoBriefData.DaysOfWeek?.Contains(DayOfWeek.Monday) ?? false;
            WfTuesday.Checked = _autoBriefData.DaysOfWeek?.Contains(DayOfWeek.Tuesday) ?? false;
            WfWednes.Checked = _autoBriefData.DaysOfWeek?.Contains(DayOfWeek.Wednesday) ?? false;
            WfThurs.Checked = _autoBriefData.DaysOfWeek?.Contains(DayOfWeek.Thursday) ?? false;
            WfFriday.Checked = _autoBriefData.DaysOfWeek?.Contains(DayOfWeek.Friday) ?? false;
            WFSaturday.Checked = _autoBriefData.DaysOfWeek?.Contains(DayOfWeek.Saturday) ?? false;
            WfSunday.Checked = _autoBriefData.DaysOfWeek?.Contains(DayOfWeek.Sunday) ?? false;

            // The picker gets a base date from the helper plus the stored time of day. Only the
            // HH:mm part is shown.
            var time = AutoBriefPanel.ChooseDate('Ƹ', 'ǎ');
            time = time.Add(_autoBriefData.TimeOfDay);
            dateTimeInput1.Value = time;

            // Old rows are taken off the panel before the list is cleared. Without this step,
            // stale rows would stay visible next to the rebuilt ones.
            foreach (AutoBriefPanel2 line in _symbolLines)
            {
                if (line != null)
                {
                    panelEx1.Controls.Remove(line);
                }
            }

            _symbolLines.Clear();

            if (_autoBriefData.Symbols == null)
            {
                return;
            }

            foreach (var o in _autoBriefData.Symbols)
            {
                // Entries that are not AutoBriefSymbol are skipped.
                if (o is AutoBriefData.AutoBriefSymbol symbol)
                {
                    var l = new AutoBriefPanel2
                    {
                        SelectedSymbol = symbol.Symbol,
                        SelectedComponent = symbol.Component
                    };
                    l.Dock = DockStyle.Top;
                    l.TabIndex = 100 + _symbolLines.Count;
                    _symbolLines.Add(l);
                    panelEx1.Controls.Add(l);
                    panelEx1.Controls.SetChildIndex(l, 0);
                }
            }

            panelEx1.AutoScrollMinSize = new Size(0, _symbolLines.Count * 28);
        }

        /// <summary>
        /// Each click starts a new background thread at below-normal priority with its own token
        /// source. Being a background thread, it does not keep the process alive. It uses the
        /// record as last written, so control edits not yet applied through ApplySettings are not
        /// seen.
        /// </summary>
        private void _btnRun_Click(object sender, EventArgs e)
        {
            var tokenSource = new CancellationTokenSource();
            var t = new Thread(() =>
            {
                AutoBriefCollection.AddRunner(_autoBriefData, tokenSource);
                // Runs after AddRunner returns and on the worker thread, so its handlers execute
                // off the UI thread.
                AutoBriefCollection.FireOnEndRun();
            });
            t.Priority = ThreadPriority.BelowNormal;
            t.IsBackground = true;
            t.Name = "Generate Brief-idx:";
            t.Start();
        }

        /// <summary>
        /// Runs synchronously on the UI thread. The logger is filled into the local variable
        /// through the ref parameter.
        /// </summary>
        private void _btnGenerate_Click(object sender, EventArgs e)
        {
            Logger log = null;
            ExpiryOptionsPanel.GetLogger(ref log, "AutoBrief", 463, 397);
            Runner.GenerateBrief(_autoBriefData, log);
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new beeTableLayoutPanel();
            label9 = new Label();
            label3 = new Label();
            panelEx2 = new PanelEx();
            panelEx3 = new PanelEx();
            beeTableLayoutPanel2 = new beeTableLayoutPanel();
            _lblDaysTitle = new Label();
            WfMonday = new CheckBoxX();
            WfTuesday = new CheckBoxX();
            WfWednes = new CheckBoxX();
            WfThurs = new CheckBoxX();
            WfFriday = new CheckBoxX();
            WFSaturday = new CheckBoxX();
            WfSunday = new CheckBoxX();
            dateTimeInput1 = new DateTimeInput();
            label6 = new Label();
            panelEx1 = new PanelEx();
            panelEx4 = new PanelEx();
            beeTableLayoutPanel1 = new beeTableLayoutPanel();
            label1 = new Label();
            txtDescription = new TextBoxX();
            label2 = new Label();
            _cmbRegion = new ComboBoxEx();
            _btnRun = new ButtonX();
            _btnGenerate = new ButtonX();
            tableLayoutPanel1.SuspendLayout();
            panelEx2.SuspendLayout();
            panelEx3.SuspendLayout();
            beeTableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)dateTimeInput1).BeginInit();
            panelEx4.SuspendLayout();
            beeTableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(label9, 0, 0);
            tableLayoutPanel1.Controls.Add(label3, 2, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new Size(993, 28);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Dock = DockStyle.Fill;
            label9.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label9.Location = new Point(3, 0);
            label9.Name = "label9";
            label9.Size = new Size(94, 28);
            label9.TabIndex = 0;
            label9.Text = "Region";
            label9.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = DockStyle.Fill;
            label3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label3.Location = new Point(203, 0);
            label3.Name = "label3";
            label3.Size = new Size(787, 28);
            label3.TabIndex = 2;
            label3.Text = "Description";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelEx2
            // 
            panelEx2.CanvasColor = Color.Empty;
            panelEx2.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx2.Controls.Add(tableLayoutPanel1);
            panelEx2.DisabledBackColor = Color.Empty;
            panelEx2.Dock = DockStyle.Top;
            panelEx2.Location = new Point(0, 28);
            panelEx2.Name = "panelEx2";
            panelEx2.Size = new Size(993, 28);
            panelEx2.Style.Alignment = StringAlignment.Center;
            panelEx2.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx2.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx2.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx2.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx2.Style.GradientAngle = 90;
            panelEx2.TabIndex = 20;
            // 
            // panelEx3
            // 
            panelEx3.CanvasColor = Color.Empty;
            panelEx3.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx3.Controls.Add(beeTableLayoutPanel2);
            panelEx3.DisabledBackColor = Color.Empty;
            panelEx3.Dock = DockStyle.Bottom;
            panelEx3.Location = new Point(0, 420);
            panelEx3.Name = "panelEx3";
            panelEx3.Size = new Size(993, 100);
            panelEx3.Style.Alignment = StringAlignment.Center;
            panelEx3.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx3.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx3.Style.Border = eBorderType.SingleLine;
            panelEx3.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx3.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx3.Style.GradientAngle = 90;
            panelEx3.TabIndex = 1000000;
            // 
            // beeTableLayoutPanel2
            // 
            beeTableLayoutPanel2.ColumnCount = 7;
            beeTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
            beeTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28572F));
            beeTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28572F));
            beeTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28572F));
            beeTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28572F));
            beeTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28572F));
            beeTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28572F));
            beeTableLayoutPanel2.Controls.Add(_lblDaysTitle, 0, 0);
            beeTableLayoutPanel2.Controls.Add(WfMonday, 0, 1);
            beeTableLayoutPanel2.Controls.Add(WfTuesday, 1, 1);
            beeTableLayoutPanel2.Controls.Add(WfWednes, 2, 1);
            beeTableLayoutPanel2.Controls.Add(WfThurs, 3, 1);
            beeTableLayoutPanel2.Controls.Add(WfFriday, 4, 1);
            beeTableLayoutPanel2.Controls.Add(WFSaturday, 5, 1);
            beeTableLayoutPanel2.Controls.Add(WfSunday, 6, 1);
            beeTableLayoutPanel2.Controls.Add(dateTimeInput1, 3, 2);
            beeTableLayoutPanel2.Controls.Add(label6, 2, 2);
            beeTableLayoutPanel2.Dock = DockStyle.Fill;
            beeTableLayoutPanel2.Location = new Point(0, 0);
            beeTableLayoutPanel2.Name = "beeTableLayoutPanel2";
            beeTableLayoutPanel2.RowCount = 4;
            beeTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            beeTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            beeTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            beeTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            beeTableLayoutPanel2.Size = new Size(993, 100);
            beeTableLayoutPanel2.TabIndex = 0;
            // 
            // _lblDaysTitle
            // 
            _lblDaysTitle.AutoSize = true;
            beeTableLayoutPanel2.SetColumnSpan(_lblDaysTitle, 7);
            _lblDaysTitle.Dock = DockStyle.Fill;
            _lblDaysTitle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _lblDaysTitle.Location = new Point(3, 0);
            _lblDaysTitle.Name = "_lblDaysTitle";
            _lblDaysTitle.Size = new Size(987, 28);
            _lblDaysTitle.TabIndex = 0;
            _lblDaysTitle.Text = "Days";
            _lblDaysTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // WfMonday
            // 
            WfMonday.BackgroundStyle.CornerType = eCornerType.Square;
            WfMonday.Dock = DockStyle.Fill;
            WfMonday.Location = new Point(3, 31);
            WfMonday.Name = "WfMonday";
            WfMonday.Size = new Size(135, 22);
            WfMonday.Style = eDotNetBarStyle.StyleManagerControlled;
            WfMonday.TabIndex = 1;
            WfMonday.Text = "Mon";
            // 
            // WfTuesday
            // 
            WfTuesday.BackgroundStyle.CornerType = eCornerType.Square;
            WfTuesday.Dock = DockStyle.Fill;
            WfTuesday.Location = new Point(144, 31);
            WfTuesday.Name = "WfTuesday";
            WfTuesday.Size = new Size(135, 22);
            WfTuesday.Style = eDotNetBarStyle.StyleManagerControlled;
            WfTuesday.TabIndex = 2;
            WfTuesday.Text = "Tue";
            // 
            // WfWednes
            // 
            WfWednes.BackgroundStyle.CornerType = eCornerType.Square;
            WfWednes.Dock = DockStyle.Fill;
            WfWednes.Location = new Point(285, 31);
            WfWednes.Name = "WfWednes";
            WfWednes.Size = new Size(135, 22);
            WfWednes.Style = eDotNetBarStyle.StyleManagerControlled;
            WfWednes.TabIndex = 3;
            WfWednes.Text = "Wed";
            // 
            // WfThurs
            // 
            WfThurs.BackgroundStyle.CornerType = eCornerType.Square;
            WfThurs.Dock = DockStyle.Fill;
            WfThurs.Location = new Point(426, 31);
            WfThurs.Name = "WfThurs";
            WfThurs.Size = new Size(135, 22);
            WfThurs.Style = eDotNetBarStyle.StyleManagerControlled;
            WfThurs.TabIndex = 4;
            WfThurs.Text = "Thu";
            // 
            // WfFriday
            // 
            WfFriday.BackgroundStyle.CornerType = eCornerType.Square;
            WfFriday.Dock = DockStyle.Fill;
            WfFriday.Location = new Point(567, 31);
            WfFriday.Name = "WfFriday";
            WfFriday.Size = new Size(135, 22);
            WfFriday.Style = eDotNetBarStyle.StyleManagerControlled;
            WfFriday.TabIndex = 5;
            WfFriday.Text = "Fri";
            // 
            // WFSaturday
            // 
            WFSaturday.BackgroundStyle.CornerType = eCornerType.Square;
            WFSaturday.Dock = DockStyle.Fill;
            WFSaturday.Location = new Point(708, 31);
            WFSaturday.Name = "WFSaturday";
            WFSaturday.Size = new Size(135, 22);
            WFSaturday.Style = eDotNetBarStyle.StyleManagerControlled;
            WFSaturday.TabIndex = 6;
            WFSaturday.Text = "Sat";
            // 
            // WfSunday
            // 
            WfSunday.BackgroundStyle.CornerType = eCornerType.Square;
            WfSunday.Dock = DockStyle.Fill;
            WfSunday.Location = new Point(849, 31);
            WfSunday.Name = "WfSunday";
            WfSunday.Size = new Size(141, 22);
            WfSunday.Style = eDotNetBarStyle.StyleManagerControlled;
            WfSunday.TabIndex = 7;
            WfSunday.Text = "Sun";
            // 
            // dateTimeInput1
            // 
            dateTimeInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            dateTimeInput1.BackgroundStyle.CornerType = eCornerType.Square;
            dateTimeInput1.ButtonDropDown.Shortcut = eShortcut.AltDown;
            dateTimeInput1.CustomFormat = "HH:mm";
            dateTimeInput1.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Both;
            dateTimeInput1.Dock = DockStyle.Fill;
            dateTimeInput1.Format = eDateTimePickerFormat.Custom;
            dateTimeInput1.IsPopupCalendarOpen = false;
            dateTimeInput1.Location = new Point(426, 59);
            dateTimeInput1.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            dateTimeInput1.MonthCalendar.CalendarDimensions = new Size(1, 1);
            dateTimeInput1.MonthCalendar.ClearButtonVisible = true;
            dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            dateTimeInput1.MonthCalendar.DisplayMonth = new DateTime(2026, 1, 1, 0, 0, 0, 0);
            dateTimeInput1.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            dateTimeInput1.MonthCalendar.TodayButtonVisible = true;
            ExpiryOptionsPanel.SetItemFlags<BaseItem>(dateTimeInput1.MonthCalendar, false, 'Ɗ', 482);
            dateTimeInput1.Name = "dateTimeInput1";
            dateTimeInput1.Size = new Size(135, 22);
            dateTimeInput1.Style = eDotNetBarStyle.StyleManagerControlled;
            dateTimeInput1.TabIndex = 8;
            dateTimeInput1.TimeSelectorTimeFormat = eTimeSelectorFormat.Time24H;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = DockStyle.Fill;
            label6.Location = new Point(285, 56);
            label6.Name = "label6";
            label6.Size = new Size(135, 28);
            label6.TabIndex = 9;
            label6.Text = "Date/Time";
            label6.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelEx1
            // 
            panelEx1.AutoScroll = true;
            panelEx1.CanvasColor = Color.Empty;
            panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx1.DisabledBackColor = Color.Empty;
            panelEx1.Dock = DockStyle.Fill;
            panelEx1.Location = new Point(0, 56);
            panelEx1.Name = "panelEx1";
            panelEx1.Size = new Size(993, 364);
            panelEx1.Style.Alignment = StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            panelEx1.TabIndex = 30;
            // 
            // panelEx4
            // 
            panelEx4.CanvasColor = Color.Empty;
            panelEx4.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx4.Controls.Add(beeTableLayoutPanel1);
            panelEx4.DisabledBackColor = Color.Empty;
            panelEx4.Dock = DockStyle.Top;
            panelEx4.Location = new Point(0, 0);
            panelEx4.Name = "panelEx4";
            panelEx4.Size = new Size(993, 28);
            panelEx4.Style.Alignment = StringAlignment.Center;
            panelEx4.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx4.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx4.Style.Border = eBorderType.SingleLine;
            panelEx4.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx4.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx4.Style.GradientAngle = 90;
            panelEx4.TabIndex = 0;
            // 
            // beeTableLayoutPanel1
            // 
            beeTableLayoutPanel1.ColumnCount = 7;
            beeTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            beeTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            beeTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            beeTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            beeTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            beeTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            beeTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            beeTableLayoutPanel1.Controls.Add(label1, 0, 0);
            beeTableLayoutPanel1.Controls.Add(txtDescription, 1, 0);
            beeTableLayoutPanel1.Controls.Add(label2, 2, 0);
            beeTableLayoutPanel1.Controls.Add(_cmbRegion, 3, 0);
            beeTableLayoutPanel1.Controls.Add(_btnRun, 5, 0);
            beeTableLayoutPanel1.Controls.Add(_btnGenerate, 6, 0);
            beeTableLayoutPanel1.Dock = DockStyle.Fill;
            beeTableLayoutPanel1.Location = new Point(0, 0);
            beeTableLayoutPanel1.Name = "beeTableLayoutPanel1";
            beeTableLayoutPanel1.RowCount = 1;
            beeTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            beeTableLayoutPanel1.Size = new Size(993, 28);
            beeTableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(3, 0);
            label1.Name = "label1";
            label1.Size = new Size(94, 28);
            label1.TabIndex = 0;
            label1.Text = "Description";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtDescription
            // 
            txtDescription.Border.Class = "TextBoxBorder";
            txtDescription.Border.CornerType = eCornerType.Square;
            txtDescription.Dock = DockStyle.Fill;
            txtDescription.Location = new Point(103, 3);
            txtDescription.Name = "txtDescription";
            txtDescription.PreventEnterBeep = true;
            txtDescription.Size = new Size(194, 22);
            txtDescription.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new Point(303, 0);
            label2.Name = "label2";
            label2.Size = new Size(94, 28);
            label2.TabIndex = 2;
            label2.Text = "Region";
            label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _cmbRegion
            // 
            _cmbRegion.DisplayMember = "Text";
            _cmbRegion.Dock = DockStyle.Fill;
            _cmbRegion.DrawMode = DrawMode.OwnerDrawFixed;
            _cmbRegion.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbRegion.FormattingEnabled = true;
            _cmbRegion.ItemHeight = 17;
            _cmbRegion.Location = new Point(403, 3);
            _cmbRegion.Name = "_cmbRegion";
            _cmbRegion.Size = new Size(194, 23);
            _cmbRegion.Style = eDotNetBarStyle.StyleManagerControlled;
            _cmbRegion.TabIndex = 3;
            // 
            // _btnRun
            // 
            _btnRun.AccessibleRole = AccessibleRole.PushButton;
            _btnRun.Dock = DockStyle.Fill;
            _btnRun.Location = new Point(796, 3);
            _btnRun.Name = "_btnRun";
            _btnRun.Size = new Size(94, 22);
            _btnRun.Style = eDotNetBarStyle.StyleManagerControlled;
            _btnRun.TabIndex = 4;
            _btnRun.Text = "Run";
            _btnRun.Tooltip = "Run the brief in the background";
            // 
            // _btnGenerate
            // 
            _btnGenerate.AccessibleRole = AccessibleRole.PushButton;
            _btnGenerate.Dock = DockStyle.Fill;
            _btnGenerate.Location = new Point(896, 3);
            _btnGenerate.Name = "_btnGenerate";
            _btnGenerate.Size = new Size(94, 22);
            _btnGenerate.Style = eDotNetBarStyle.StyleManagerControlled;
            _btnGenerate.TabIndex = 5;
            _btnGenerate.Text = "Generate";
            _btnGenerate.Tooltip = "Generate component pool from symbol list as below\r\n";
            // 
            // CtlAutoBriefItemEditor
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx1);
            Controls.Add(panelEx3);
            Controls.Add(panelEx2);
            Controls.Add(panelEx4);
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            Name = "CtlAutoBriefItemEditor";
            Size = new Size(993, 520);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            panelEx2.ResumeLayout(false);
            panelEx3.ResumeLayout(false);
            beeTableLayoutPanel2.ResumeLayout(false);
            beeTableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)dateTimeInput1).EndInit();
            panelEx4.ResumeLayout(false);
            beeTableLayoutPanel1.ResumeLayout(false);
            beeTableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
