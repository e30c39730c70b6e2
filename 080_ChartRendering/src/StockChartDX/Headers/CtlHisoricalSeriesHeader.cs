/*
 * Builds the header strip above a historical chart, where the user picks a symbol, timeframe, bar
 * count, volume overlay and chart group, and toggles an order book button; each user pick is
 * passed on through a public event. The owner pushes its state in through the Set methods, which
 * clear _loaded while they change selections, so the SelectedIndexChanged handlers return early
 * and no event echoes back. The constructor fills the combos, applies the initial selection and
 * order book flag, and only then attaches the handlers, so setting up the control raises no
 * events.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using beeUI;
using calneVo;
using Charting;

namespace StockChartDX.Headers
{
    /// <summary>
    /// A UserControl that hosts one docked bar holding every combo and button, in the order added
    /// in InitializeComponent.
    /// </summary>
    public class CtlHisoricalSeriesHeader : UserControl
    {
        /// <summary>
        /// Every symbol ever passed to SetSymbol, kept to rebuild the symbol dropdown; nothing here
        /// removes entries, and duplicates are decided by SymbolSelection's own equality.
        /// </summary>
        private readonly HashSet<SymbolSelection> _symbols;
        /// <summary>
        /// Guard flag: while false, the handlers return without raising events, so programmatic
        /// selection changes stay silent.
        /// </summary>
        private bool _loaded;

        /// <summary>
        /// Preset bar counts listed in this order; SetBarCount inserts any other requested value at
        /// the top of the list.
        /// </summary>
        static readonly int[] _barsCount = { 50, 100, 150, 200, 250, 500, 1000, 1500, 2000, 2500, 5000, 10000 };

        private System.ComponentModel.IContainer _components = null;
        private DevComponents.DotNetBar.Bar _HeaderBar;
        private DevComponents.DotNetBar.ComboBoxItem _PeriodsCombo;
        private DevComponents.DotNetBar.ComboBoxItem _ComboBarsCount;
        private DevComponents.DotNetBar.ComboBoxItem _ComboOverlay;
        private DevComponents.DotNetBar.ButtonItem _OpenVolumeOverlaySettings;
        private DevComponents.DotNetBar.ComboBoxItem _ComboSymbols;
        private DevComponents.DotNetBar.ComboBoxItem _GroupsCombo;
        private DevComponents.DotNetBar.ButtonItem _OpenGroupSettings;
        private DevComponents.DotNetBar.ButtonItem _BtnOrderBook;
        private DevComponents.Editors.ComboItem _comboItemGroup0;
        private DevComponents.Editors.ComboItem _comboItemGroup1;
        private DevComponents.Editors.ComboItem _comboItemGroup2;
        private DevComponents.Editors.ComboItem _comboItemGroup3;
        private DevComponents.Editors.ComboItem _comboItemGroup4;
        private DevComponents.Editors.ComboItem _comboItemGroup5;
        private DevComponents.Editors.ComboItem _comboItemGroup6;
        private DevComponents.Editors.ComboItem _comboItemGroup7;
        private DevComponents.Editors.ComboItem _comboItemGroup8;

        /// <summary>
        /// The handlers are subscribed at the very end, after SetSelection and
        /// SetOrderBookVisibleFlag, so the initial state does not reach subscribers; a null
        /// selection leaves the combos on their defaults.
        /// </summary>
        public CtlHisoricalSeriesHeader(ChartSelection selection = null, bool orderBookVisible = false)
        {
            this._symbols = new HashSet<SymbolSelection>();
            _loaded = true;

            InitializeComponent();

            _PeriodsCombo.Items.Clear();
            foreach (var tf in PeriodicityPair.COMMON_TIMEFRAMES)
                _PeriodsCombo.Items.Add(tf);

            _ComboBarsCount.Items.Clear();
            foreach (var barsCount in _barsCount)
                _ComboBarsCount.Items.Add(new ComboItem(barsCount.ToString(), barsCount));

            _ComboOverlay.Items.Clear();

            // Overlays other than None are sorted by display text, and None is then appended, so
            // it is always the last entry.
            var volumeOverlayItems = new List<Tuple<string, VolumeOverlay>>();
            foreach (var overlay in VolumeOverlayExtensions.GetAvailableItems())
            {
                if (overlay == VolumeOverlay.None)
                    continue;

                volumeOverlayItems.Add(new Tuple<string, VolumeOverlay>(overlay.EnumToString(), overlay));
            }
            volumeOverlayItems = volumeOverlayItems.OrderBy(t => t.Item1).ToList();
            volumeOverlayItems.Add(new Tuple<string, VolumeOverlay>(VolumeOverlay.None.EnumToString(), VolumeOverlay.None));
            foreach (var pair in volumeOverlayItems)
                _ComboOverlay.Items.Add(new ComboItem(pair.Item1, pair.Item2));

            // Entry 0 of the group combo stands for group index -1. The handler is not attached
            // yet, so the settings button must be disabled here by hand.
            _GroupsCombo.SelectedIndex = 0;
            _OpenGroupSettings.Enabled = false;

            // ComboBoxEx is checked for null before the dropdown is capped at 16 visible rows.
            if (_PeriodsCombo.ComboBoxEx != null)
                _PeriodsCombo.ComboBoxEx.MaxDropDownItems = 16;
            if (_ComboBarsCount.ComboBoxEx != null)
                _ComboBarsCount.ComboBoxEx.MaxDropDownItems = 16;
            if (_ComboOverlay.ComboBoxEx != null)
                _ComboOverlay.ComboBoxEx.MaxDropDownItems = 16;
            if (_GroupsCombo.ComboBoxEx != null)
                _GroupsCombo.ComboBoxEx.MaxDropDownItems = 16;

            SetSelection(selection);
            SetOrderBookVisibleFlag(orderBookVisible);

            _PeriodsCombo.SelectedIndexChanged += _onPeriodDropDownList_SelectedIndexChanged;
            _ComboSymbols.SelectedIndexChanged += _comboSymbols_SelectedIndexChanged;
            _ComboBarsCount.SelectedIndexChanged += _comboBarsCount_SelectedIndexChanged;
            _ComboOverlay.SelectedIndexChanged += _comboOverlay_SelectedIndexChanged;
            _OpenVolumeOverlaySettings.Click += _openVolumeOverlaySettings_Click;
            _GroupsCombo.SelectedIndexChanged += _comboGroups_SelectedIndexChanged;
            _OpenGroupSettings.Click += _openGroupSettings_Click;
            _BtnOrderBook.CheckedChanged += _btnOrderBook_CheckedChanged;
        }

        public event EventHandler<SymbolSelection> OnChangeSymbol;

        public event EventHandler<PeriodicityPair> OnChangeTimeFrame;

        public event EventHandler<int> OnChangeBarsCount;

        public event EventHandler<VolumeOverlay> OnChangeVolumeOverlay;

        public event EventHandler OnOpenVolumeOverlaySettings;

        public event EventHandler<int> OnGroupChanged;

        public event EventHandler OnOpenChartGroupSettings;

        public event EventHandler<bool> OnShowHideOrderBook;

        /// <summary>
        /// The finally block restores _loaded even when selection is null or a setter throws. The
        /// volume overlay is not part of this call and needs SetVolumeOverlay.
        /// </summary>
        public void SetSelection(ChartSelection selection)
        {
            try
            {
                _loaded = false;

                if (selection == null)
                    return;

                SetSymbol(selection.SymbolSelection);
                SetTimeFrame(selection.Periodicity, selection.Interval, true);
                SetBarCount(selection.BarsCount, true);
            }
            finally
            {
                _loaded = true;
            }
        }

        /// <summary>
        /// Rebuilds the symbol list: the given symbol first, the other remembered symbols sorted by
        /// text, and a properties entry with a null value last; then it selects index 0. ComboWidth
        /// fits only the current symbol, while DropDownWidth fits the widest entry, each plus the
        /// scrollbar width and 8 pixels. _loaded is not cleared here; selecting index 0 stays
        /// silent because the handler ignores index 0.
        /// </summary>
        public void SetSymbol(SymbolSelection symbol)
        {
            if (symbol == null)
                return;

            _symbols.Add(symbol);
            _ComboSymbols.Items.Clear();
            _ComboSymbols.Items.Add(new ComboItem(symbol.ToString(), symbol));

            var size = TextRenderer.MeasureText(symbol.ToString(), this.Font);
            var maxWidth = size.Width;
            _ComboSymbols.ComboWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;

            foreach (SymbolSelection item in _symbols.OrderBy(s => s.ToString()))
            {
                if (item == symbol) continue;
                _ComboSymbols.Items.Add(new ComboItem(item.ToString(), item));

                size = TextRenderer.MeasureText(item.ToString(), this.Font);
                maxWidth = Math.Max(maxWidth, size.Width);
            }

            _ComboSymbols.Items.Add(new ComboItem(LocalizedStrings.GetPropertiesText(), null));
            size = TextRenderer.MeasureText(LocalizedStrings.GetPropertiesText(), this.Font);
            maxWidth = Math.Max(maxWidth, size.Width);
            _ComboSymbols.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;

            _ComboSymbols.SelectedIndex = 0;
        }

        /// <summary>
        /// Selects the first entry whose periodicity and interval both match. If none matches, a
        /// new pair is inserted at index 0 and selected. With resetCombo false, custom pairs
        /// inserted earlier stay in the list.
        /// </summary>
        public void SetTimeFrame(Periodicity periodicity, int interval, bool resetCombo)
        {
            try
            {
                _loaded = false;

                if (resetCombo)
                {
                    _PeriodsCombo.Items.Clear();

                    var timeframes = PeriodicityPair.COMMON_TIMEFRAMES;
                    for (int i = 0; i < timeframes.Length; i++)
                        _PeriodsCombo.Items.Add(timeframes[i]);
                }

                var selected = -1;
                // The counter goes up for every item, null ones included, so it always equals the
                // current item's index.
                foreach (PeriodicityPair tf in _PeriodsCombo.Items)
                {
                    selected++;
                    if (tf == null)
                        continue;
                    if (tf.Periodicity != periodicity)
                        continue;
                    if (tf.Interval != interval)
                        continue;

                    _PeriodsCombo.SelectedIndex = selected;
                    return;
                }

                _PeriodsCombo.Items.Insert(0, new PeriodicityPair(periodicity, interval));
                _PeriodsCombo.SelectedIndex = 0;
            }
            finally
            {
                _loaded = true;
            }
        }

        /// <summary>
        /// Same pattern as SetTimeFrame. For example, 300 is not a preset, so "300" is inserted at
        /// index 0 and selected; when resetCombo is true the list is rebuilt first, so only one
        /// custom entry remains.
        /// </summary>
        private void SetBarCount(int barsCount, bool resetCombo)
        {
            try
            {
                _loaded = false;

                if (resetCombo)
                {
                    _ComboBarsCount.Items.Clear();

                    var barsCounts = _barsCount;
                    for (int i = 0; i < barsCounts.Length; i++)
                        _ComboBarsCount.Items.Add(new ComboItem($"{barsCounts[i]}", barsCounts[i]));
                }

                var selected = -1;
                foreach (var item in _ComboBarsCount.Items)
                {
                    selected++;

                    var barItem = item as ComboItem;
                    if (barItem == null)
                        continue;

                    int itemBarsCount;
                    // A value that is not a boxed int fails the cast and becomes -1, which the
                    // next check treats as no match.
                    try { itemBarsCount = (int)barItem.Value; }
                    catch { itemBarsCount = -1; }

                    if (itemBarsCount < 0)
                        continue;

                    if (itemBarsCount != barsCount)
                        continue;

                    _ComboBarsCount.SelectedIndex = selected;
                    return;
                }

                _ComboBarsCount.Items.Insert(0, new ComboItem(string.Format("{0}", barsCount), barsCount));
                _ComboBarsCount.SelectedIndex = 0;
            }
            finally
            {
                _loaded = true;
            }
        }

        /// <summary>
        /// Selects the entry whose value equals overlay; if none does, the selection stays as it
        /// was. break rather than return lets the settings button state below be updated either
        /// way.
        /// </summary>
        public void SetVolumeOverlay(VolumeOverlay overlay)
        {
            try
            {
                _loaded = false;
                var selected = -1;
                foreach (var item in _ComboOverlay.Items)
                {
                    selected++;

                    var cmbItem = item as ComboItem;
                    if (cmbItem == null)
                        continue;

                    var cItem = VolumeOverlay.None;
                    try { cItem = (VolumeOverlay)cmbItem.Value; }
                    catch { continue; }

                    if (cItem != overlay)
                        continue;

                    _ComboOverlay.SelectedIndex = selected;
                    break;
                }

                // The settings button is enabled for every overlay except None.
                _OpenVolumeOverlaySettings.Enabled = (overlay != VolumeOverlay.None);
            }
            finally
            {
                _loaded = true;
            }
        }

        /// <summary>
        /// The combo index is the group index plus one. For example, group 2 selects entry 3, and
        /// group -1 selects entry 0. With nine entries the accepted groups are -1 to 7, and any
        /// other value is ignored. The handler still updates the settings button, because that step
        /// runs before its _loaded check.
        /// </summary>
        public void SetGroup(int groupIndex)
        {
            try
            {
                _loaded = false;

                var index = groupIndex + 1;
                if (index < 0 || index >= _GroupsCombo.Items.Count)
                    return;

                _GroupsCombo.SelectedIndex = index;
            }
            finally
            {
                _loaded = true;
            }
        }

        /// <summary>
        /// Setting Checked while _loaded is false keeps OnShowHideOrderBook from firing.
        /// </summary>
        public void SetOrderBookVisibleFlag(bool orderBookVisible)
        {
            _loaded = false;
            _BtnOrderBook.Checked = orderBookVisible;
            _loaded = true;
        }

        /// <summary>
        /// Only shows or hides the button; its checked state is unchanged.
        /// </summary>
        public void SetOrderBookButtonVisible(bool buttonVisible)
        {
            _BtnOrderBook.Visible = buttonVisible;
        }

        #region " CONTROL EVENT HANDLERS "

        /// <summary>
        /// Index 0 is always the current symbol, so choosing it again raises nothing. Choosing the
        /// properties entry raises OnChangeSymbol with a null symbol, because that entry's value is
        /// null.
        /// </summary>
        private void _comboSymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loaded)
                return;
            if (_ComboSymbols.SelectedIndex == 0)
                return;

            var item = _ComboSymbols.SelectedItem as ComboItem;
            if (item == null)
                return;

            var symbol = item.Value as SymbolSelection;

            if (OnChangeSymbol != null)
                OnChangeSymbol(this, symbol);
        }

        /// <summary>
        /// AutoCheckOnClick flips Checked on each click; the new state is passed to subscribers.
        /// </summary>
        private void _btnOrderBook_CheckedChanged(object sender, EventArgs e)
        {
            if (!_loaded)
                return;

            var state = _BtnOrderBook.Checked;
            OnShowHideOrderBook?.Invoke(this, state);
        }

        /// <summary>
        /// Subscribers receive the combo's own PeriodicityPair instance, including a custom one
        /// that SetTimeFrame inserted.
        /// </summary>
        private void _onPeriodDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loaded)
                return;

            var periodicity = _PeriodsCombo.SelectedItem as PeriodicityPair;
            if (periodicity == null)
                return;

            if (OnChangeTimeFrame != null)
                OnChangeTimeFrame(this, periodicity);
        }

        /// <summary>
        /// A value that is not an int or is negative is dropped. The handler is copied to a local
        /// so the null check and the call use the same delegate.
        /// </summary>
        private void _comboBarsCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loaded)
                return;

            var item = _ComboBarsCount.SelectedItem as ComboItem;
            if (item == null)
                return;

            int barsCount;
            try { barsCount = (int)item.Value; }
            catch { barsCount = -1; }

            if (barsCount < 0)
                return;

            var onChangeBarsCount = OnChangeBarsCount;
            if (onChangeBarsCount == null)
                return;

            onChangeBarsCount(this, barsCount);
        }

        /// <summary>
        /// The settings button is updated before the subscriber check, so its state follows the
        /// combo even when nobody listens.
        /// </summary>
        private void _comboOverlay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loaded)
                return;

            var item = _ComboOverlay.SelectedItem as ComboItem;
            if (item == null)
                return;

            var overlay = VolumeOverlay.None;
            try { overlay = (VolumeOverlay)item.Value; }
            catch { return; }

            _OpenVolumeOverlaySettings.Enabled = (overlay != VolumeOverlay.None);

            var onChangeVolumeOverlay = OnChangeVolumeOverlay;
            if (onChangeVolumeOverlay == null)
                return;

            onChangeVolumeOverlay(this, overlay);
        }

        /// <summary>
        /// Clicks are forwarded whatever _loaded is, since they cannot come from the Set methods.
        /// </summary>
        private void _openVolumeOverlaySettings_Click(object sender, EventArgs e)
        {
            if (OnOpenVolumeOverlaySettings == null)
                return;

            OnOpenVolumeOverlaySettings(this, EventArgs.Empty);
        }

        /// <summary>
        /// The button state is updated before the _loaded check, so it also follows SetGroup and
        /// the constructor's selection. Subscribers get the combo index minus one, so entry 0
        /// arrives as -1.
        /// </summary>
        private void _comboGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            _OpenGroupSettings.Enabled = (_GroupsCombo.SelectedIndex > 0);

            if (!_loaded)
                return;

            var handler = OnGroupChanged;
            if (handler == null)
                return;

            handler(this, _GroupsCombo.SelectedIndex - 1);
        }

        /// <summary>
        /// Forwards the click as is; the button is only enabled while a group entry above 0 is
        /// selected.
        /// </summary>
        private void _openGroupSettings_Click(object sender, EventArgs e)
        {
            if (OnOpenChartGroupSettings == null)
                return;

            OnOpenChartGroupSettings(this, EventArgs.Empty);
        }

        #endregion


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlHisoricalSeriesHeader));
            this._HeaderBar = new DevComponents.DotNetBar.Bar();
            this._PeriodsCombo = new DevComponents.DotNetBar.ComboBoxItem();
            this._ComboBarsCount = new DevComponents.DotNetBar.ComboBoxItem();
            this._ComboOverlay = new DevComponents.DotNetBar.ComboBoxItem();
            this._OpenVolumeOverlaySettings = new DevComponents.DotNetBar.ButtonItem();
            this._GroupsCombo = new DevComponents.DotNetBar.ComboBoxItem();
            this._comboItemGroup0 = new DevComponents.Editors.ComboItem();
            this._comboItemGroup1 = new DevComponents.Editors.ComboItem();
            this._comboItemGroup2 = new DevComponents.Editors.ComboItem();
            this._comboItemGroup3 = new DevComponents.Editors.ComboItem();
            this._comboItemGroup4 = new DevComponents.Editors.ComboItem();
            this._comboItemGroup5 = new DevComponents.Editors.ComboItem();
            this._comboItemGroup6 = new DevComponents.Editors.ComboItem();
            this._comboItemGroup7 = new DevComponents.Editors.ComboItem();
            this._comboItemGroup8 = new DevComponents.Editors.ComboItem();
            this._OpenGroupSettings = new DevComponents.DotNetBar.ButtonItem();
            this._BtnOrderBook = new DevComponents.DotNetBar.ButtonItem();
            this._ComboSymbols = new DevComponents.DotNetBar.ComboBoxItem();
            ((System.ComponentModel.ISupportInitialize)(this._HeaderBar)).BeginInit();
            this.SuspendLayout();
            // 
            // _HeaderBar
            // 
            this._HeaderBar.AntiAlias = true;
            this._HeaderBar.CanDockBottom = false;
            this._HeaderBar.CanDockLeft = false;
            this._HeaderBar.CanDockRight = false;
            this._HeaderBar.CanMove = false;
            this._HeaderBar.CanUndock = false;
            resources.ApplyResources(this._HeaderBar, "_HeaderBar");
            this._HeaderBar.IsMaximized = false;
            this._HeaderBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._ComboSymbols,
            this._PeriodsCombo,
            this._ComboBarsCount,
            this._ComboOverlay,
            this._OpenVolumeOverlaySettings,
            this._GroupsCombo,
            this._OpenGroupSettings,
            this._BtnOrderBook});
            this._HeaderBar.Name = "_HeaderBar";
            this._HeaderBar.Stretch = true;
            this._HeaderBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._HeaderBar.TabStop = false;
            // 
            // _PeriodsCombo
            // 
            this._PeriodsCombo.BeginGroup = true;
            this._PeriodsCombo.ComboWidth = 90;
            this._PeriodsCombo.DropDownHeight = 106;
            this._PeriodsCombo.ItemHeight = 17;
            this._PeriodsCombo.Name = "_PeriodsCombo";
            resources.ApplyResources(this._PeriodsCombo, "_PeriodsCombo");
            // 
            // _ComboBarsCount
            // 
            this._ComboBarsCount.BeginGroup = true;
            this._ComboBarsCount.ComboWidth = 90;
            this._ComboBarsCount.DropDownHeight = 106;
            this._ComboBarsCount.ItemHeight = 17;
            this._ComboBarsCount.Name = "_ComboBarsCount";
            resources.ApplyResources(this._ComboBarsCount, "_ComboBarsCount");
            // 
            // _ComboOverlay
            // 
            this._ComboOverlay.BeginGroup = true;
            this._ComboOverlay.ComboWidth = 130;
            this._ComboOverlay.DropDownHeight = 106;
            this._ComboOverlay.ItemHeight = 17;
            this._ComboOverlay.Name = "_ComboOverlay";
            resources.ApplyResources(this._ComboOverlay, "_ComboOverlay");
            // 
            // _OpenVolumeOverlaySettings
            // 
            this._OpenVolumeOverlaySettings.Image = ((System.Drawing.Image)(resources.GetObject("_OpenVolumeOverlaySettings.Image")));
            this._OpenVolumeOverlaySettings.Name = "_OpenVolumeOverlaySettings";
            resources.ApplyResources(this._OpenVolumeOverlaySettings, "_OpenVolumeOverlaySettings");
            // 
            // _GroupsCombo
            // 
            this._GroupsCombo.BeginGroup = true;
            this._GroupsCombo.ComboWidth = 100;
            this._GroupsCombo.DropDownHeight = 106;
            this._GroupsCombo.ItemHeight = 17;
            this._GroupsCombo.Items.AddRange(new object[] {
            this._comboItemGroup0,
            this._comboItemGroup1,
            this._comboItemGroup2,
            this._comboItemGroup3,
            this._comboItemGroup4,
            this._comboItemGroup5,
            this._comboItemGroup6,
            this._comboItemGroup7,
            this._comboItemGroup8});
            this._GroupsCombo.Name = "_GroupsCombo";
            resources.ApplyResources(this._GroupsCombo, "_GroupsCombo");
            // 
            // _comboItemGroup0
            // 
            resources.ApplyResources(this._comboItemGroup0, "_comboItemGroup0");
            // 
            // _comboItemGroup1
            // 
            resources.ApplyResources(this._comboItemGroup1, "_comboItemGroup1");
            // 
            // _comboItemGroup2
            // 
            resources.ApplyResources(this._comboItemGroup2, "_comboItemGroup2");
            // 
            // _comboItemGroup3
            // 
            resources.ApplyResources(this._comboItemGroup3, "_comboItemGroup3");
            // 
            // _comboItemGroup4
            // 
            resources.ApplyResources(this._comboItemGroup4, "_comboItemGroup4");
            // 
            // _comboItemGroup5
            // 
            resources.ApplyResources(this._comboItemGroup5, "_comboItemGroup5");
            // 
            // _comboItemGroup6
            // 
            resources.ApplyResources(this._comboItemGroup6, "_comboItemGroup6");
            // 
            // _comboItemGroup7
            // 
            resources.ApplyResources(this._comboItemGroup7, "_comboItemGroup7");
            // 
            // _comboItemGroup8
            // 
            resources.ApplyResources(this._comboItemGroup8, "_comboItemGroup8");
            // 
            // _OpenGroupSettings
            // 
            this._OpenGroupSettings.Image = ((System.Drawing.Image)(resources.GetObject("_OpenGroupSettings.Image")));
            this._OpenGroupSettings.Name = "_OpenGroupSettings";
            resources.ApplyResources(this._OpenGroupSettings, "_OpenGroupSettings");
            // 
            // _BtnOrderBook
            // 
            this._BtnOrderBook.AutoCheckOnClick = true;
            this._BtnOrderBook.BeginGroup = true;
            this._BtnOrderBook.Image = ((System.Drawing.Image)(resources.GetObject("_BtnOrderBook.Image")));
            this._BtnOrderBook.Name = "_BtnOrderBook";
            resources.ApplyResources(this._BtnOrderBook, "_BtnOrderBook");
            // 
            // _ComboSymbols
            // 
            this._ComboSymbols.DropDownHeight = 106;
            this._ComboSymbols.ItemHeight = 17;
            this._ComboSymbols.Name = "_ComboSymbols";
            // 
            // CtlHisoricalSeriesHeader
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._HeaderBar);
            this.Name = "CtlHisoricalSeriesHeader";
            ((System.ComponentModel.ISupportInitialize)(this._HeaderBar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// _components is disposed only on explicit disposal, when disposing is true; the base call
        /// then disposes the hosted controls, the bar included.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
