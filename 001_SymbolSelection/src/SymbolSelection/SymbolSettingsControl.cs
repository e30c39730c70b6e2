/*
 * A WinForms user control edits the settings of one symbol (text, point value, lot size, tick,
 * broker-cost and feed entries, and a timezone) and turns them into a DataFeed.SymbolSelection.
 * The constructor fills the timezone combo with the system time zones and wires the OK, cancel and
 * feed-combo handlers. RunRefreshComboItems fills the other combos from SymbolCache, and
 * LoadSelection pushes an existing selection into the inputs, matching combo entries by their
 * ComboItem value. OK reads the inputs back into a new Selection and raises SymbolChanged; cancel
 * raises SelectionChanged, whose handlers are stored in the ControlSet struct field. The feed
 * combo's integer value acts as the security type and picks the default timezone: 1 gets one zone,
 * every other value another.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using zalneBex;

namespace SymbolSelection
{
    internal sealed partial class SymbolSettingsControl : System.Windows.Forms.UserControl
    {
        #region Public methods
        /// <summary>
        /// Set to a new object by the OK handler and to the caller's object by LoadSelection, which
        /// may be null and may have its Timezone filled in there.
        /// </summary>
        public DataFeed.SymbolSelection Selection;

        private System.EventHandler symbolChanged;
        /// <summary>
        /// Both accessors build the new delegate from a snapshot and publish it with
        /// Interlocked.CompareExchange, retrying until no other thread replaced the field in
        /// between, so concurrent subscriptions never drop a handler.
        /// </summary>
        public event System.EventHandler SymbolChanged
        {
            add
            {
                System.EventHandler eventHandler = this.symbolChanged;
                System.EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.symbolChanged, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                System.EventHandler eventHandler = this.symbolChanged;
                System.EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.symbolChanged, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Handlers are kept in the delegate inside the controls struct; ref
        /// this.controls.SelectionChanged points at that field in this instance rather than at a
        /// copy. The cancel handler raises it.
        /// </summary>
        public event System.EventHandler SelectionChanged
        {
            add
            {
                System.EventHandler eventHandler = this.controls.SelectionChanged;
                System.EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.controls.SelectionChanged, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                System.EventHandler eventHandler = this.controls.SelectionChanged;
                System.EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.controls.SelectionChanged, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        #endregion

        #region Fields
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label pointValueLabel;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private System.Windows.Forms.Label securityTypeLabel;
        private System.Windows.Forms.Label lotSizeLabel;
        private beeUI.beeDoubleInput pointValueInput;
        private beeUI.beeDoubleInput lotSizeInput;
        private DevComponents.DotNetBar.Controls.ComboBoxEx timezoneCombo;
        private DevComponents.DotNetBar.Controls.ComboBoxEx tickCombo;
        /// <summary>
        /// A mutable struct held in a field: members are always reached through this.controls, so
        /// assignments in InitializeComponent land in the field itself; copying it into a local
        /// would detach the copy.
        /// </summary>
        private ControlSet controls;
        #endregion

        #region Constructor 
        public SymbolSettingsControl()
        {
            // Must run first, because it creates every child control that the rest of the
            // constructor touches.
            this.InitializeComponent();
            this.CreateControl();

            // Creating the handle here binds the control to the constructing thread, so
            // InvokeRequired in LoadSelection and RunRefreshComboItems can detect calls from other
            // threads and marshal them with Invoke.
            if (!this.IsHandleCreated)
                CreateHandle();

            IntPtr handle = this.Handle;

            System.Collections.ObjectModel.ReadOnlyCollection<TimeZoneInfo> timeZoneInfos = TimeZoneInfo.GetSystemTimeZones();
            this.timezoneCombo.BeginUpdate();
            foreach (TimeZoneInfo item in timeZoneInfos)
            {
                // The item shows the zone's display text and stores its Id as Value;
                // SelectTimezone and GetSelectedTimezone work on that Id string.
                ComboItem combo = new ComboItem(item.ToString(), item.Id);
                this.timezoneCombo.Items.Add(combo);
            }
            this.SelectTimezone(LoginSettingsPanel.DecodeString(604231267, 3, 3L, 9L));

            this.timezoneCombo.EndUpdate();
            // From here on, every feed selection change resets the timezone, including changes
            // made by LoadSelection through SelectItemByValue.
            this.controls.FeedCombo.SelectedIndexChanged += this.OnFeedComboSelectedIndexChanged;

            this.cancelButton.Click += this.OnCancelButtonClick;

            this.controls.OkButton.Click += this.OnOkButtonClick;
        }
        #endregion

        #region PanelDownloadSymbol functions
        /// <summary>
        /// An empty symbol shows an error and returns without touching Selection or raising
        /// SymbolChanged. Unselected tick and broker combos give -1, an unselected feed gives
        /// security type 1. Each selected combo Value must be a boxed int for the casts to succeed.
        /// The security type is stored twice: feed value 2 yields SecurityType "2" and CategoryID
        /// 2.
        /// </summary>
        private void OnOkButtonClick(object sender, System.EventArgs e)
        {
            int tick = -1;
            int broker_cost = -1;
            int security_type = 1;
            ComboItem item;
            if (string.IsNullOrEmpty(this.controls.SymbolBox.Text))
            {
                MessageBox.Show(BarChart.Resources.BarChart.EmptySymbolMessage, BarChart.Resources.BarChart.EmptySymbolCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            double point_value = this.pointValueInput.Value;
            double lot_size = this.lotSizeInput.Value;
            item = this.tickCombo.SelectedItem as ComboItem;
            if (item != null)
            {
                tick = (int)item.Value;
            }
            item = this.controls.BrokerCombo.SelectedItem as ComboItem;
            if (item != null)
            {
                broker_cost = (int)item.Value;
            }
            item = this.controls.FeedCombo.SelectedItem as ComboItem;
            if (item != null)
            {
                security_type = (int)item.Value;
            }
            string timezone = this.GetSelectedTimezone();

            this.Selection = new DataFeed.SymbolSelection()
            {
                Symbol = this.controls.SymbolBox.Text,
                PointValue = point_value,
                LotSize = lot_size,
                TickID = tick,
                BrokerCostsID = broker_cost,
                DataFeed = LoginSettingsPanel.DecodeString(604231486, 5, 14L, 3L),
                SecurityID = -1,
                SecurityType = security_type.ToString(),
                Timezone = timezone,
                CategoryID = security_type,
                CurrencyID = SymbolManagerConnector.UnderlyingGrid.DefaultCurrencyID
            };

            // Raised only after Selection has been replaced, so handlers can read the new object.
            this.symbolChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Returns silently once disposal has started; calls from other threads are re-run on the
        /// UI thread. A null selection leaves the inputs as they are but still sets Selection to
        /// null. An unparsable SecurityType falls back to 1.
        /// </summary>
        public void LoadSelection(DataFeed.SymbolSelection selection)
        {
            if (this.Disposing || this.IsDisposed)
                return;

            if (!base.InvokeRequired)
            {
                if (selection != null)
                {
                    int securityType;
                    if (!int.TryParse(selection.SecurityType, out securityType))
                        securityType = 1;

                    this.controls.SymbolBox.Text = selection.Symbol;
                    this.pointValueInput.Value = selection.PointValue;
                    this.lotSizeInput.Value = selection.LotSize;

                    // SelectItemByValue leaves a combo's current selection as it is when no item
                    // matches, so these combos need to be filled by RunRefreshComboItems
                    // beforehand.
                    SelectItemByValue(this.tickCombo, selection.TickID);
                    SelectItemByValue(this.controls.BrokerCombo, selection.BrokerCostsID);
                    SelectItemByValue(this.controls.FeedCombo, securityType);

                    this.pointValueInput.SetDisplayFormat();
                    this.lotSizeInput.SetDisplayFormat();

                    // A missing timezone is written back into the caller's object, chosen by
                    // security type the same way as in OnFeedComboSelectedIndexChanged.
                    if (string.IsNullOrEmpty(selection.Timezone))
                    {
                        if (securityType == 1)
                            selection.Timezone = LoginSettingsPanel.DecodeString(604231269, 5, 13L, 6L);
                        else
                            selection.Timezone = LoginSettingsPanel.DecodeString(604231289, 1, 10L, 10L);
                    }

                    // Has to follow the feed combo selection, because that selection fires the
                    // handler that resets the timezone to the default and would overwrite this
                    // value.
                    this.SelectTimezone(selection.Timezone);
                }

                this.Selection = selection;
            }
            else
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => this.LoadSelection(selection)));
        }

        /// <summary>
        /// Marshals to the UI thread first. Each combo is cleared and refilled only when its cache
        /// list is non-null and non-empty; otherwise it keeps its current items. Clearing drops the
        /// current selection. Exceptions are logged and not rethrown.
        /// </summary>
        public void RunRefreshComboItems()
        {
            if (base.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(this.RunRefreshComboItems));
                return;
            }

            try
            {
                if (SymbolCache.MarketItems != null && SymbolCache.MarketItems.Count > 0)
                {
                    this.tickCombo.BeginUpdate();
                    this.tickCombo.Items.Clear();

                    foreach (ComboItem comboItem in SymbolCache.MarketItems)
                        this.tickCombo.Items.Add(comboItem);

                    this.tickCombo.EndUpdate();
                }

                if (SymbolCache.SectorItems != null && SymbolCache.SectorItems.Count > 0)
                {
                    this.controls.BrokerCombo.BeginUpdate();
                    this.controls.BrokerCombo.Items.Clear();

                    foreach (ComboItem comboItem in SymbolCache.SectorItems)
                        this.controls.BrokerCombo.Items.Add(comboItem);

                    this.controls.BrokerCombo.EndUpdate();
                }

                if (SymbolCache.AllItems != null && SymbolCache.AllItems.Count > 0)
                {
                    this.controls.FeedCombo.BeginUpdate();
                    this.controls.FeedCombo.Items.Clear();

                    foreach (ComboItem comboItem in SymbolCache.AllItems)
                        this.controls.FeedCombo.Items.Add(comboItem);

                    this.controls.FeedCombo.EndUpdate();
                }
            }
            catch (Exception ex)
            {
                Logger.DFBarChart.Error(ex);
            }
        }

        /// <summary>
        /// A null or empty id selects the first entry. Otherwise the scan compares each item's
        /// Value as a string and stops at the first match; when nothing matches, the previous
        /// selection stays.
        /// </summary>
        private void SelectTimezone(string timezone)
        {
            if (string.IsNullOrEmpty(timezone))
                this.timezoneCombo.SelectedIndex = 0;
            else
                for (int i = 0, count = this.timezoneCombo.Items.Count; i < count; i++)
                {
                    ComboItem item = this.timezoneCombo.Items[i] as ComboItem;
                    if (item != null)
                    {
                        if (Convert.ToString(item.Value) == timezone)
                        {
                            this.timezoneCombo.SelectedIndex = i;
                            break;
                        }
                    }
                }
        }

        /// <summary>
        /// Returns the selected zone's Id; only when nothing is selected does it fall back to a
        /// default picked by the feed's security type.
        /// </summary>
        private string GetSelectedTimezone()
        {
            int securityType = 1;

            ComboItem item = this.timezoneCombo.SelectedItem as ComboItem;
            if (item != null)
                return item.Value.ToString();

            item = this.controls.FeedCombo.SelectedItem as ComboItem;

            if (item != null)
                securityType = (int)item.Value;

            if (securityType == 1)
                return LoginSettingsPanel.DecodeString(604231267, 3, 8L, 14L);
            else
                return LoginSettingsPanel.DecodeString(604231290, 2, 14L, 10L);
        }

        /// <summary>
        /// Equals on boxed values matches only items whose Value is a boxed int equal to value; for
        /// example, a string "2" does not match 2. The first match wins, and with no match the
        /// selection is left unchanged.
        /// </summary>
        private static void SelectItemByValue(ComboBoxEx combo, int value)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                ComboItem item = combo.Items[i] as ComboItem;
                if (item != null && Equals(item.Value, value))
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Replaces any timezone the user chose with the default for the new security type: 1 gets
        /// one zone, every other value another.
        /// </summary>
        private void OnFeedComboSelectedIndexChanged(object sender, System.EventArgs e)
        {
            int securityType = 1;
            ComboItem item = this.controls.FeedCombo.SelectedItem as ComboItem;
            if (item != null)
                securityType = (int)item.Value;

            if (securityType == 1)
                this.SelectTimezone(LoginSettingsPanel.DecodeString(604231266, 2, 6L, 10L));
            else
                this.SelectTimezone(LoginSettingsPanel.DecodeString(604231293, 5, 13L, 0L));
        }

        /// <summary>
        /// Forwards the button's own sender and arguments to SelectionChanged subscribers;
        /// Selection is left unchanged.
        /// </summary>
        private void OnCancelButtonClick(object sender, System.EventArgs e)
        {
            this.controls.SelectionChanged?.Invoke(sender, e);
        }
        #endregion

        #region Dispose Code
        /// <summary>
        /// Managed components are disposed only on an explicit Dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Builds the whole child-control tree. Layout is suspended, and the numeric inputs are
        /// held in BeginInit/EndInit while properties are set. Resources are applied per control
        /// under a key, and each control is placed at a (column, row) cell of the table. Every
        /// input spans three columns.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager cmp = new System.ComponentModel.ComponentResourceManager(typeof(SymbolSettingsControl));

            this.controls.Panel = new DevComponents.DotNetBar.PanelEx();
            this.controls.TableLayout = new beeUI.beeTableLayoutPanel();
            this.controls.HeaderLabel = new System.Windows.Forms.Label();
            this.pointValueLabel = new System.Windows.Forms.Label();
            this.controls.OkButton = new DevComponents.DotNetBar.ButtonX();
            this.controls.StatusLabel = new System.Windows.Forms.Label();
            this.controls.FeedLabel = new System.Windows.Forms.Label();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.controls.DescriptionLabel = new System.Windows.Forms.Label();
            this.securityTypeLabel = new System.Windows.Forms.Label();
            this.lotSizeLabel = new System.Windows.Forms.Label();
            this.controls.SymbolBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.controls.FeedCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.pointValueInput = new beeUI.beeDoubleInput();
            this.lotSizeInput = new beeUI.beeDoubleInput();
            this.timezoneCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tickCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.controls.BrokerCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();

            this.controls.Panel.SuspendLayout();
            this.controls.TableLayout.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.pointValueInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lotSizeInput)).BeginInit();

            this.SuspendLayout();

            #region Panel
            this.controls.Panel.CanvasColor = AssemblyResolver.PickColor('\u0310', 833);
            this.controls.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.controls.Panel.Controls.Add(this.controls.TableLayout);
            this.controls.Panel.DisabledBackColor = System.Drawing.Color.Empty;
            cmp.ApplyResources(this.controls.Panel, SymbolPickerWindow.GetString2(null, 7, 1427520247));
            this.controls.Panel.Name = SymbolPickerWindow.GetString2(null, 7, 1427520247);
            this.controls.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.controls.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controls.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.controls.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.controls.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.controls.Panel.Style.GradientAngle = 90;
            #endregion

            #region TableLayout
            this.controls.TableLayout.BackColor = AssemblyResolver.PickColor('\u02AC', 766);
            cmp.ApplyResources(this.controls.TableLayout, LoginSettingsPanel.DecodeString(604231256, 8, 1L, 12L));
            this.controls.TableLayout.Controls.Add(this.controls.HeaderLabel, 0, 1);
            this.controls.TableLayout.Controls.Add(this.pointValueLabel, 0, 3);
            this.controls.TableLayout.Controls.Add(this.controls.OkButton, 2, 9);
            this.controls.TableLayout.Controls.Add(this.controls.StatusLabel, 0, 5);
            this.controls.TableLayout.Controls.Add(this.controls.FeedLabel, 0, 6);
            this.controls.TableLayout.Controls.Add(this.cancelButton, 3, 9);
            this.controls.TableLayout.Controls.Add(this.controls.DescriptionLabel, 0, 7);
            this.controls.TableLayout.Controls.Add(this.securityTypeLabel, 0, 2);
            this.controls.TableLayout.Controls.Add(this.lotSizeLabel, 0, 4);
            this.controls.TableLayout.Controls.Add(this.controls.SymbolBox, 1, 1);
            this.controls.TableLayout.Controls.Add(this.controls.FeedCombo, 1, 2);
            this.controls.TableLayout.Controls.Add(this.pointValueInput, 1, 3);
            this.controls.TableLayout.Controls.Add(this.lotSizeInput, 1, 4);
            this.controls.TableLayout.Controls.Add(this.timezoneCombo, 1, 5);
            this.controls.TableLayout.Controls.Add(this.tickCombo, 1, 6);
            this.controls.TableLayout.Controls.Add(this.controls.BrokerCombo, 1, 7);
            this.controls.TableLayout.Name = LoginSettingsPanel.DecodeString(604231248, 0, 7L, 11L);
            #endregion

            #region HeaderLabel
            cmp.ApplyResources(this.controls.HeaderLabel, SymbolPickerWindow.GetString2(null, 0, 1427520236));
            this.controls.HeaderLabel.Name = SymbolPickerWindow.GetString2(null, 4, 1427520232);
            #endregion

            #region pointValueLabel
            cmp.ApplyResources(this.pointValueLabel, LoginSettingsPanel.DecodeString(604231260, 8, 8L, 11L));
            this.pointValueLabel.Name = LoginSettingsPanel.DecodeString(604231254, 2, 7L, 6L);
            #endregion

            #region OkButton
            this.controls.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            cmp.ApplyResources(this.controls.OkButton, LoginSettingsPanel.DecodeString(604231677, 2, 0L, 11L));
            this.controls.OkButton.Name = LoginSettingsPanel.DecodeString(604231674, 5, 11L, 1L);
            this.controls.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            #endregion

            #region StatusLabel
            cmp.ApplyResources(this.controls.StatusLabel, LoginSettingsPanel.DecodeString(604231262, 6, 7L, 4L));
            this.controls.StatusLabel.Name = LoginSettingsPanel.DecodeString(604231256, 0, 1L, 2L);
            #endregion

            #region FeedLabel
            cmp.ApplyResources(this.controls.FeedLabel, SymbolPickerWindow.GetString2(null, 8, 1427520088));
            this.controls.FeedLabel.Name = SymbolPickerWindow.GetString2(null, 7, 1427520087);
            #endregion

            #region cancelButton
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmp.ApplyResources(this.cancelButton, LoginSettingsPanel.DecodeString(604231259, 7, 11L, 0L));
            this.cancelButton.Name = LoginSettingsPanel.DecodeString(604231262, 2, 7L, 11L);
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            #endregion

            #region DescriptionLabel
            cmp.ApplyResources(this.controls.DescriptionLabel, LoginSettingsPanel.DecodeString(604231333, 2, 5L, 6L));
            this.controls.DescriptionLabel.Name = LoginSettingsPanel.DecodeString(604231330, 5, 2L, 3L);
            #endregion

            #region securityTypeLabel
            cmp.ApplyResources(this.securityTypeLabel, SymbolPickerWindow.GetString2(null, 2, 1427520079));
            this.securityTypeLabel.Name = SymbolPickerWindow.GetString2(null, 1, 1427520076);
            #endregion

            #region lotSizeLabel
            cmp.ApplyResources(this.lotSizeLabel, LoginSettingsPanel.DecodeString(604231341, 7, 14L, 7L));
            this.lotSizeLabel.Name = LoginSettingsPanel.DecodeString(604231337, 3, 3L, 14L);
            #endregion

            #region SymbolBox
            this.controls.SymbolBox.Border.Class = SymbolPickerWindow.GetString2(null, 2, 1427520072);
            this.controls.SymbolBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.TableLayout.SetColumnSpan(this.controls.SymbolBox, 3);
            cmp.ApplyResources(this.controls.SymbolBox, SymbolPickerWindow.GetString2(null, 8, 1427520050));
            this.controls.SymbolBox.Name = SymbolPickerWindow.GetString2(null, 4, 1427520062);
            this.controls.SymbolBox.PreventEnterBeep = true;
            #endregion

            #region FeedCombo
            this.controls.TableLayout.SetColumnSpan(this.controls.FeedCombo, 3);
            this.controls.FeedCombo.DisplayMember = LoginSettingsPanel.DecodeString(604231342, 3, 15L, 12L);
            cmp.ApplyResources(this.controls.FeedCombo, LoginSettingsPanel.DecodeString(604231350, 0, 6L, 12L));
            this.controls.FeedCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.controls.FeedCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controls.FeedCombo.FormattingEnabled = true;
            this.controls.FeedCombo.Name = LoginSettingsPanel.DecodeString(604231345, 7, 15L, 5L);
            this.controls.FeedCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            #endregion

            #region pointValueInput
            this.pointValueInput.AutoSetDisplayFormat = true;
            this.pointValueInput.AutoSetIncrement = false;
            this.pointValueInput.BackgroundStyle.Class = SymbolPickerWindow.GetString2(null, 6, 1427520049);
            this.pointValueInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pointValueInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.controls.TableLayout.SetColumnSpan(this.pointValueInput, 3);
            this.pointValueInput.DisplayFormat = LoginSettingsPanel.DecodeString(604231626, 1, 11L, 3L);
            cmp.ApplyResources(this.pointValueInput, LoginSettingsPanel.DecodeString(604231357, 4, 7L, 13L));
            this.pointValueInput.Increment = 1d;
            this.pointValueInput.Name = LoginSettingsPanel.DecodeString(604231359, 6, 2L, 15L);
            this.pointValueInput.ShowUpDown = true;
            this.pointValueInput.Value = 1d;
            this.pointValueInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Update;
            #endregion

            #region lotSizeInput
            this.lotSizeInput.AutoSetDisplayFormat = true;
            this.lotSizeInput.AutoSetIncrement = false;
            this.lotSizeInput.BackgroundStyle.Class = SymbolPickerWindow.GetString2(null, 5, 1427520050);
            this.lotSizeInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lotSizeInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.controls.TableLayout.SetColumnSpan(this.lotSizeInput, 3);
            this.lotSizeInput.DisplayFormat = LoginSettingsPanel.DecodeString(604231626, 1, 7L, 8L);
            cmp.ApplyResources(this.lotSizeInput, LoginSettingsPanel.DecodeString(604231194, 7, 9L, 9L));
            this.lotSizeInput.Increment = 1d;
            this.lotSizeInput.Name = LoginSettingsPanel.DecodeString(604231198, 3, 9L, 10L);
            this.lotSizeInput.ShowUpDown = true;
            this.lotSizeInput.Value = 1d;
            this.lotSizeInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Update;
            #endregion

            #region timezoneCombo
            this.controls.TableLayout.SetColumnSpan(this.timezoneCombo, 3);
            this.timezoneCombo.DisplayMember = LoginSettingsPanel.DecodeString(604231333, 8, 1L, 9L);
            cmp.ApplyResources(this.timezoneCombo, LoginSettingsPanel.DecodeString(604231348, 8, 3L, 10L));
            this.timezoneCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.timezoneCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timezoneCombo.FormattingEnabled = true;
            this.timezoneCombo.Name = LoginSettingsPanel.DecodeString(604231358, 2, 10L, 10L);
            this.timezoneCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            #endregion

            #region tickCombo
            this.controls.TableLayout.SetColumnSpan(this.tickCombo, 3);
            this.tickCombo.DisplayMember = LoginSettingsPanel.DecodeString(604231338, 7, 8L, 9L);
            cmp.ApplyResources(this.tickCombo, LoginSettingsPanel.DecodeString(604231298, 5, 12L, 7L));
            this.tickCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tickCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tickCombo.FormattingEnabled = true;
            this.tickCombo.Name = LoginSettingsPanel.DecodeString(604231303, 0, 6L, 10L);
            this.tickCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            #endregion

            #region BrokerCombo
            this.controls.TableLayout.SetColumnSpan(this.controls.BrokerCombo, 3);
            this.controls.BrokerCombo.DisplayMember = LoginSettingsPanel.DecodeString(604231342, 3, 15L, 9L);
            cmp.ApplyResources(this.controls.BrokerCombo, LoginSettingsPanel.DecodeString(604231310, 4, 11L, 5L));
            this.controls.BrokerCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.controls.BrokerCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controls.BrokerCombo.FormattingEnabled = true;
            this.controls.BrokerCombo.Name = LoginSettingsPanel.DecodeString(604231304, 2, 6L, 14L);
            this.controls.BrokerCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            #endregion

            #region SymbolSettingsControl
            cmp.ApplyResources(this, LoginSettingsPanel.DecodeString(604231623, 4, 14L, 7L));
            base.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.controls.Panel);
            this.DoubleBuffered = true;
            base.Name = LoginSettingsPanel.DecodeString(604231306, 7, 6L, 3L);

            this.controls.Panel.ResumeLayout(false);
            this.controls.TableLayout.ResumeLayout(false);
            this.controls.TableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pointValueInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lotSizeInput)).EndInit();
            this.ResumeLayout(false);
            #endregion
        }
        #endregion

        #region Nested types
        /// <summary>
        /// Pairs a SymbolGridControl with the tab panel that hosts it; it holds references only.
        /// </summary>
        internal sealed class TabPanelHost
        {
            internal SymbolGridControl Table;
            internal DevComponents.DotNetBar.SuperTabControlPanel TabPanel;

            internal TabPanelHost()
            {
            }
        }

        /// <summary>
        /// Holds references to the buttons, grid, tabs and editors of a tabbed editor; it has no
        /// behavior of its own.
        /// </summary>
        internal sealed class TabControls
        {
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.ButtonX ApplyButton;
            internal beeUI.beeSuperGrid Grid;
            internal DevComponents.DotNetBar.SuperTabItem SymbolTab;
            internal DevComponents.DotNetBar.SuperTabItem FeedTab;
            internal DevComponents.DotNetBar.Controls.TextBoxX SymbolTextBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX NameTextBox;
            internal beeUI.beeDoubleInput PriceInput;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx BrokerComboBox;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx FeedComboBox;
            internal DevComponents.DotNetBar.Controls.CheckBoxX EnabledCheckBox;

            internal TabControls()
            {
            }
        }

        /// <summary>
        /// Auto layout lets the runtime order these fields freely. Since this is a struct, callers
        /// must reach it through the containing field, as this class does, or changes go to a copy.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ControlSet
        {
            internal System.EventHandler SelectionChanged;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal beeUI.beeTableLayoutPanel TableLayout;
            internal System.Windows.Forms.Label HeaderLabel;
            internal DevComponents.DotNetBar.ButtonX OkButton;
            internal System.Windows.Forms.Label StatusLabel;
            internal System.Windows.Forms.Label FeedLabel;
            internal System.Windows.Forms.Label DescriptionLabel;
            internal DevComponents.DotNetBar.Controls.TextBoxX SymbolBox;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx FeedCombo;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx BrokerCombo;
        }
        #endregion
    }
}
