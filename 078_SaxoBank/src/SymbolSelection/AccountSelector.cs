/*
 * Shows a combo box of the broker's account entries and converts between the chosen entry and
 * DataFeed.BrokerOrderParameters. The constructor builds the controls, then fills the list with
 * each element of saxoBank.u that casts to a non-null SaxoBank.AccountDetails, leaving nothing
 * selected. GetParameters reads the current selection back as parameters, and ShowParameters does
 * the reverse by finding the account whose AccountKey matches the given parameters. The class also
 * holds static helpers that each forward to one member of a platform or library type and ignore
 * their trailing key arguments.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using beeUI;
using zalneBex;
namespace SymbolSelection
{
    internal sealed class AccountSelector : DataFeed.StrategyOrderParameters
    {
        /// <summary>
        /// Broker passed to the constructor; may be null, in which case the list stays empty and
        /// ShowParameters only clears the selection.
        /// </summary>
        private SaxoBank.SaxoBank saxoBank;
        internal System.Windows.Forms.Label StatusLabel;
        private beeUI.beeTableLayoutPanel layoutPanel;
        /// <summary>
        /// Holds the combo box created in InitializeComponent and the container that Dispose
        /// releases.
        /// </summary>
        private MarginGridPanel.ComponentControls controls = new MarginGridPanel.ComponentControls();
        public AccountSelector(SaxoBank.SaxoBank broker)
        {
            // Must run before the fill below, because InitializeComponent is what creates
            // controls.ComboBox.
            InitializeComponent();
            saxoBank = broker;
            ExposureGridPanel.RefreshComboItems<System.Windows.Forms.ComboBox>((System.Windows.Forms.ComboBox)controls.ComboBox, 'ƫ', 425);
            try
            {
                // The entries are cleared before any account is added.
                ComponentHelper.Ⴜ<DevComponents.DotNetBar.Controls.ComboBoxEx>((DevComponents.DotNetBar.Controls.ComboBoxEx)controls.ComboBox, 399, 'ǝ').Clear();
                if (saxoBank != null && saxoBank.u != null)
                {
                    foreach (object account in saxoBank.u)
                    {
                        // An element that is not an AccountDetails makes this cast throw; the
                        // catch below logs it and the remaining elements are not added.
                        if ((SaxoBank.AccountDetails)account != null)
                        {
                            ComponentHelper.Ⴜ<DevComponents.DotNetBar.Controls.ComboBoxEx>((DevComponents.DotNetBar.Controls.ComboBoxEx)controls.ComboBox, 735, 'ʍ').Add((object)((SaxoBank.AccountDetails)account));
                        }
                    }
                    ((ListControl)controls.ComboBox).SelectedIndex = -1;
                }
            }
            catch (Exception exception)
            {
                // Errors while filling are logged and not rethrown, so the control is still
                // created, possibly with a partial list.
                zalneBex.Logger.DFSaxo.Error(exception);
            }
            finally
            {
                ((System.Windows.Forms.ComboBox)(controls.ComboBox)).EndUpdate();
            }
        }
        /// <summary>
        /// Returns null when nothing is selected; otherwise the parameters come from the selected
        /// account itself.
        /// </summary>
        public override DataFeed.BrokerOrderParameters GetParameters()
        {
            // The "as" cast yields null both for an empty selection and for a selected item of
            // another type.
            object selected = MarketOrderPanel.GetSelectedComboItem<System.Windows.Forms.ComboBox>((System.Windows.Forms.ComboBox)controls.ComboBox, 827, 832) as SaxoBank.AccountDetails;
            if (selected == null)
            {
                return null;
            }
            return (selected as SaxoBank.AccountDetails).GetBrokerOrderParameters();
        }
        /// <summary>
        /// Selects the account whose AccountKey matches the given parameters, or leaves the list
        /// with no selection.
        /// </summary>
        public override void ShowParameters(DataFeed.BrokerOrderParameters parameters)
        {
            var filter = new AccountSelector.AccountFilter();
            filter.Parameters = parameters;
            ((ListControl)controls.ComboBox).SelectedIndex = -1;
            if (saxoBank == null || saxoBank.u == null)
            {
                return;
            }
            if (filter.Parameters == null)
            {
                return;
            }
            // Takes the first matching account. With accounts keyed K1 and K2 and parameters that
            // resolve to K2, match is the K2 entry.
            object match = saxoBank.u.FirstOrDefault<SaxoBank.AccountDetails>(new Func<SaxoBank.AccountDetails, bool>(filter.MatchesAccount));
            if (match is SaxoBank.AccountDetails)
            {
                int index = ComponentHelper.Ⴜ<DevComponents.DotNetBar.Controls.ComboBoxEx>((DevComponents.DotNetBar.Controls.ComboBoxEx)controls.ComboBox, 387, 'Ǒ').IndexOf((match as SaxoBank.AccountDetails));
                // A match that is not among the combo entries gives -1, so the cleared selection
                // is kept; otherwise, with K2 as the second entry, index is 1.
                if (index >= 0)
                {
                    ((ListControl)controls.ComboBox).SelectedIndex = index;
                }
            }
        }
        /// <summary>
        /// Disposes the component container only on an explicit dispose, not from a finalizer, then
        /// lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (controls.Components != null)
                {
                    controls.Components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Carries the parameters into a predicate that FirstOrDefault can call once per account.
        /// </summary>
        private sealed class AccountFilter
        {
            public DataFeed.BrokerOrderParameters Parameters;
            internal bool MatchesAccount(SaxoBank.AccountDetails account)
            {
                // Compares each account's key with the value SymbolLoadingForm.GetAccount derives
                // from Parameters.
                return account.AccountKey == SymbolLoadingForm.GetAccount<DataFeed.BrokerOrderParameters>(Parameters, 'λ', 932);
            }
        }
        /// <summary>
        /// Places the label in column 0 and the combo box in column 1 of row 0. The combo box is a
        /// fixed-height, owner-drawn drop-down list, so users can only pick existing entries.
        /// Layout is suspended while properties are set and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            StatusLabel = (new System.Windows.Forms.Label());
            layoutPanel = (new beeUI.beeTableLayoutPanel());
            controls.ComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            ColumnHelpers.ႥႰ<System.Windows.Forms.Control>((System.Windows.Forms.Control)layoutPanel, 162, 'ê');
            ClientDetailsControl.SuspendControlLayout<System.Windows.Forms.Control>(this, 979, 999);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager((typeof(SymbolSelection.AccountSelector)));
            BenchmarkGridPanel.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, StatusLabel, ResourceLookup.Ⴄ(1, 370978386, 17, null), 22, 20);
            AccountDetailsControl.SetControlName<string, System.Windows.Forms.Control>(StatusLabel, ResourceLookup.Ⴄ(3, 370978384, 11, null), 'ͪ', 781);
            BenchmarkGridPanel.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, layoutPanel, MarketOrderPanel.GetCachedTextAlt(6, '¤', null, 410855672), 586, 584);
            AddToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(MarginGridPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 812, '̴'), StatusLabel, 0, 0, '˦', 675);
            AddToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(MarginGridPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 500, 'Ǭ'), ((System.Windows.Forms.Control)(controls.ComboBox)), 1, 0, 'Ȁ', 581);
            AccountDetailsControl.SetControlName<string, System.Windows.Forms.Control>(layoutPanel, MarketOrderPanel.GetCachedTextAlt(1, '\u001A', null, 410855679), 'ϳ', 916);
            SetDisplayMember<string, System.Windows.Forms.ListControl>(((System.Windows.Forms.ListControl)(controls.ComboBox)), AccountDetailsControl.LookupString(null, 4, 1, 20551549), 754, 'ʿ');
            BenchmarkGridPanel.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, ((System.Windows.Forms.Control)(controls.ComboBox)), ColumnHelpers.Ⴍ(null, 1, typeof(SaxoBank.TradeMessageType), 56604035), 565, 567);
            MarketOrderPanel.SetComboDrawMode<System.Windows.Forms.ComboBox>((System.Windows.Forms.ComboBox)controls.ComboBox, System.Windows.Forms.DrawMode.OwnerDrawFixed, 711, 706);
            SetDropDownStyle<System.Windows.Forms.ComboBox>((System.Windows.Forms.ComboBox)controls.ComboBox, System.Windows.Forms.ComboBoxStyle.DropDownList, 291, 317);
            OrderTicketForm.SetFormattingEnabled<System.Windows.Forms.ListControl>(((System.Windows.Forms.ListControl)(controls.ComboBox)), true, 1002, 980);
            AccountDetailsControl.SetControlName<string, System.Windows.Forms.Control>(((System.Windows.Forms.Control)(controls.ComboBox)), ColumnHelpers.Ⴍ(null, 0, typeof(SaxoBank.SaxoBank.ႠႰႭႭ), 56604034), '̨', 847);
            ((DevComponents.DotNetBar.Controls.ComboBoxEx)controls.ComboBox).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(layoutPanel);
            resources.ApplyResources((object)this, ColumnHelpers.Ⴍ(null, 4, typeof(SaxoBank.SaxoBank.ႠႰႤႠ), 56604086));
            this.Name = AccountDetailsControl.LookupString(null, 3, 28, 20551539);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// The runtime runs this once, before the type is first used.
        /// </summary>
        [SecuritySafeCritical]
        static AccountSelector() { ComponentHelper.Ⴗ(); }
        /// <summary>
        /// Writes count bytes from buffer, starting at offset, to the stream. Like every helper
        /// below, its last two arguments are not used.
        /// </summary>
        [SecuritySafeCritical]
        internal static void WriteChunk<T0>(T0 stream, byte[] buffer, int offset, int count, char key1, short key2) where T0 : System.IO.Stream { stream.Write(buffer, offset, count); }
        [SecuritySafeCritical]
        internal static void SetVisible<T0>(T0 element, bool visible, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement { element.Visible = visible; }
        [SecuritySafeCritical]
        internal static void SetColumnAutoSizeMode<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode mode, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel { panel.ColumnAutoSizeMode = mode; }
        [SecuritySafeCritical]
        internal static int AddColumn<T0, T1>(T0 columns, T1 column, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnCollection where T1 : DevComponents.DotNetBar.SuperGrid.GridColumn { return columns.Add(column); }
        [SecuritySafeCritical]
        internal static RestSharp.IRestResponse ExecuteRequest<T0, T1>(T1 client, T0 request, short key1, char key2) where T0 : RestSharp.IRestRequest where T1 : RestSharp.RestClient { return client.Execute(request); }
        /// <summary>
        /// The control goes into the given column and row of the table layout, in that order.
        /// </summary>
        [SecuritySafeCritical]
        internal static void AddToLayout<T0, T1>(T0 collection, T1 control, int column, int row, char key1, int key2) where T0 : System.Windows.Forms.TableLayoutControlCollection where T1 : System.Windows.Forms.Control { collection.Add(control, column, row); }
        /// <summary>
        /// member is cast to string, so an argument of any other type throws InvalidCastException.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetDisplayMember<T0, T1>(T1 listControl, T0 member, short key1, char key2) where T0 : class where T1 : System.Windows.Forms.ListControl { listControl.DisplayMember = (string)(object)member; }
        [SecuritySafeCritical]
        internal static void SetDropDownStyle<T0>(T0 comboBox, System.Windows.Forms.ComboBoxStyle style, short key1, int key2) where T0 : System.Windows.Forms.ComboBox { comboBox.DropDownStyle = style; }
        [SecuritySafeCritical]
        internal static void SetChecked<T0>(T0 checkBox, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX { checkBox.Checked = value; }
        [SecuritySafeCritical]
        internal static void SetLayoutColumnSpan<T0, T1>(T0 panel, T1 control, int span, int key1, int key2) where T0 : System.Windows.Forms.TableLayoutPanel where T1 : System.Windows.Forms.Control { panel.SetColumnSpan(control, span); }
        [SecuritySafeCritical]
        internal static void SetValueChangedTrigger<T0>(T0 input, DevComponents.Editors.eTriggerType trigger, short key1, char key2) where T0 : DevComponents.Editors.NumericInputBase { input.ValueChangedTrigger = trigger; }
        [SecuritySafeCritical]
        internal static void SetAutoSetIncrement<T0>(T0 input, bool value, short key1, int key2) where T0 : beeUI.beeDoubleInput { input.AutoSetIncrement = value; }
        [SecuritySafeCritical]
        internal static bool ReadChecked<T0>(T0 button, char key1, short key2) where T0 : DevComponents.DotNetBar.ButtonX { return button.Checked; }
        [SecuritySafeCritical]
        internal static bool AreParametersEqual<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : DataFeed.BrokerOrderParameters where T1 : DataFeed.BrokerOrderParameters { return (DataFeed.BrokerOrderParameters)first != (DataFeed.BrokerOrderParameters)second; }
        [SecuritySafeCritical]
        internal static void SetSelectionGranularity<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.SelectionGranularity granularity, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel { panel.SelectionGranularity = granularity; }
        [SecuritySafeCritical]
        internal static void SetPreventEnterBeep<T0>(T0 textBox, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.Controls.TextBoxX { textBox.PreventEnterBeep = value; }
        /// <summary>
        /// long.TryParse sets result to 0 when parsing fails, so the caller's value is overwritten
        /// even when this returns false.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool TryParseLong<T0>(T0 text, ref long result, int key1, short key2) where T0 : class { return long.TryParse((string)(object)text, out result); }
        [SecuritySafeCritical]
        internal static string GetErrorMessage<T0>(T0 args, short key1, char key2) where T0 : WebSocketSharp.ErrorEventArgs { return args.Message; }
        [SecuritySafeCritical]
        internal static void SetSize<T0>(T0 item, double size, char key1, char key2) where T0 : DataFeed.MarketDepthItem { item.Size = size; }
        /// <summary>
        /// Decimal-to-int conversion drops the fraction toward zero, so 2.9m gives 2 and -2.9m
        /// gives -2; values outside the int range throw OverflowException.
        /// </summary>
        [SecuritySafeCritical]
        internal static int ToInt(decimal value, char key1, short key2) { return (int)value; }
        [SecuritySafeCritical]
        internal static void RaiseToFront<T0>(T0 control, char key1, char key2) where T0 : System.Windows.Forms.Control { control.BringToFront(); }
        /// <summary>
        /// A null text throws NullReferenceException instead of returning 0.
        /// </summary>
        [SecuritySafeCritical]
        internal static int GetLength<T0>(T0 text, int key1, short key2) where T0 : class { return ((string)(object)text).Length; }
        [SecuritySafeCritical]
        internal static void SerializeValue<T0, T1, T2>(T1 serializer, T0 writer, T2 value, char key1, int key2) where T0 : Newtonsoft.Json.JsonWriter where T1 : Newtonsoft.Json.JsonSerializer { serializer.Serialize(writer, value); }
        [SecuritySafeCritical]
        internal static System.DateTime GetBarDate<T0>(T0 bar, int key1, short key2) where T0 : DataFeed.BarInterface { return ((DataFeed.BarInterface)bar).Date; }
        [SecuritySafeCritical]
        internal static bool HasUserPermission(calneVo.UserPermissions permission, char key1, char key2) { return calneVo.UserInfo.HasPermission(permission); }
        /// <summary>
        /// Although value is passed by ref, it is not modified; a Utc value comes back unchanged,
        /// and Local or Unspecified values are converted as local time.
        /// </summary>
        [SecuritySafeCritical]
        internal static System.DateTime ToUtc(ref System.DateTime value, short key1, int key2) { return value.ToUniversalTime(); }
        [SecuritySafeCritical]
        internal static void ClearParameters<T0>(T0 parameters, int key1, short key2) where T0 : System.Data.Common.DbParameterCollection { parameters.Clear(); }
        [SecuritySafeCritical]
        internal static double GetBarHigh<T0>(T0 bar, char key1, char key2) where T0 : DataFeed.BarInterface { return ((DataFeed.BarInterface)bar).High; }
    }
}
