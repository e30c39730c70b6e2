/*
 * Shows a small fixed-size dialog with a picture, a two-entry drop-down and an OK button. The
 * constructor builds the controls through InitializeComponent, sets a window icon when a file
 * exists at a computed path, picks one of four images by display language and a computed number,
 * and fills the drop-down. When the form closes, a settings flag is written from a value computed
 * over the drop-down. Static helpers below set or read one property of the object they receive.
 */
using System;
using System.Security;

namespace App.Bars
{
    internal sealed class OrderEntryForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private DevComponents.DotNetBar.PanelEx panel;
        private DevComponents.DotNetBar.ButtonX okButton;
        /// <summary>
        /// Holds the layout panel (Ⴗ), picture box (Ⴀ) and drop-down (Ⴍ) that InitializeComponent
        /// creates.
        /// </summary>
        private DataFeed.MultiLegOrderRequest.ControlSet controlSet;

        public OrderEntryForm()
        {
            // InitializeComponent writes into controlSet's fields, so controlSet must exist before
            // it runs.
            this.controlSet = new DataFeed.MultiLegOrderRequest.ControlSet();
            this.InitializeComponent();
            string iconPath = DataFeed.OpenInterestOptionPain.ChartDataItem.Ⴅ<string, string, string>(DataFeed.SerializationSupport.Ⴀ<System.AppDomain>(DataFeed.ChartSourceAssetElement.ႷႠ('̈', 830), '\u009D', 'Ú'), DataFeed.FrmSelectDatafeedMultiple.Ⴈ(29, typeof(DataFeed.TimeAndSalesItem), 1411205646, 5), DataFeed.Selections.FrmSelectSingleAssetChart.Ⴜ(660367242, 0L, 8), '\t', '/');
            // The Icon constructor needs an existing file, so the icon is only loaded when the
            // path is found.
            if (SingleAssetChartForm.FileExists<string>(iconPath, 639, 555))
            {
                DataFeed.OpenInterestOptionPain.ChartDataItem.Ⴐ<DevComponents.DotNetBar.OfficeForm, System.Drawing.Icon>(this, new System.Drawing.Icon(iconPath), 315, 343);
            }

            object obj = null;
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colorParameters = DataFeed.ChartSources.FrmChartOrderQuantity.ႥႨ('Ȁ', 595);
            int num = DataFeed.OpenInterestByExpiry.Ⴀ(OrderBookForm.GetCanvasColor(ref colorParameters, '@', 18), 'ʴ', 741);

            // English takes one image pair and every other language takes the other.
            switch (DataFeed.SecurityTypeConverter.Ⴜ(312, 366))
            {
                case calneVo.LanguageSettings.Language.English:
                    // A num above 127 picks the first image of the pair, and 127 or less picks the
                    // second. For example, 200 under English gives ႥႼ and 100 under English gives
                    // ႥႣ.
                    obj = (num > 127 ? DataFeed.Resources.Images.ႥႼ()
                        : DataFeed.Resources.Images.ႥႣ());
                    break;

                default:
                    obj = (num > 127 ? DataFeed.Resources.Images.ႥႤ()
                        : DataFeed.Resources.Images.ႥႰ());
                    break;
            }

            // The chosen image is cast to Bitmap, so each of the four image sources must return a
            // Bitmap or the cast throws.
            DataFeed.Resources.BaseOrderManager_it.ႠႥ<System.Windows.Forms.PictureBox, System.Drawing.Image>(this.controlSet.Ⴀ, (System.Drawing.Bitmap)obj, 498, 387);
            DataFeed.OrderSideStringConverter.Ⴃ<DevComponents.DotNetBar.Controls.ComboBoxEx>(this.controlSet.Ⴍ, 641, 703).Clear();
            this.controlSet.Ⴍ.Items.Add(DataFeed.Resources.DataFeed.ႨႨႷ());
            this.controlSet.Ⴍ.Items.Add(DataFeed.Resources.DataFeed.ႥႳ());
            // Index 0 is valid only because two entries were just added; on an empty list this
            // assignment would throw.
            this.controlSet.Ⴍ.SelectedIndex = 0;
            // The button's DialogResult is OK, so on a modal form a click also closes the dialog
            // after this handler runs.
            this.okButton.Click += this.OkButton_Click;
        }

        /// <summary>
        /// Subscribed in InitializeComponent, so it runs once on every close, whichever way the
        /// form was closed.
        /// </summary>
        private void OnFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // ShowSelectionHelp is true only when the computed value equals 0.
            beeSettings.DataFeed.ShowSelectionHelp = DataFeed.Selections.FrmSelectSingleAssetChart.ႠႥ<System.Windows.Forms.ListControl>(this.controlSet.Ⴍ, 69, '@') == 0;
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Nothing is disposed when called from a finalizer (disposing false), and a null field
            // is skipped. The base call still runs in every case.
            if (disposing && this.controlSet.Ⴐ != null)
            {
                this.controlSet.Ⴐ.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The picture box is wrapped in BeginInit/EndInit, so its property assignments are applied
        /// together at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(OrderEntryForm));
            this.panel = new DevComponents.DotNetBar.PanelEx();
            this.controlSet.Ⴗ = new beeUI.beeTableLayoutPanel();
            this.controlSet.Ⴀ = new System.Windows.Forms.PictureBox();
            this.controlSet.Ⴍ = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            DataFeed.FrmGenericEditOrder.Ⴃ<System.Windows.Forms.Control>(this.panel, 126, 48);
            DataFeed.FrmGenericEditOrder.Ⴃ<System.Windows.Forms.Control>(this.controlSet.Ⴗ, 478, 400);
            ((System.ComponentModel.ISupportInitialize)this.controlSet.Ⴀ).BeginInit();
            DataFeed.Selections.FrmSelectMultiAssetChart.ႭႭ<System.Windows.Forms.Control>(this, 48, 39);
            DataFeed.OpenInterestOptionPain.Ⴓ<DevComponents.DotNetBar.PanelEx>(this.panel, System.Drawing.Color.Empty, '¬', 226);
            DataFeed.FrmGenericEditOrder.Ⴓ<DevComponents.DotNetBar.PanelEx>(this.panel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 858, '̑');
            DataFeed.Resources.CtlBaseBook.Ⴐ<System.Windows.Forms.Control>(this.panel, 593, 'ȱ').Add(this.controlSet.Ⴗ);
            DataFeed.IChartSourceSerializationSupport.Ⴅ<DevComponents.DotNetBar.PanelEx>(this.panel, System.Drawing.Color.Empty, 'ˢ', 674);
            ResourceApplier.Ⴐ<object, string, System.ComponentModel.ComponentResourceManager>(componentResourceManager, this.panel, AssetsSettingsPanel.ResolveString(412780469, 4, 7L), 'ɣ', 636);
            DataFeed.ComboRealMarketOrder.Ⴄ<string, System.Windows.Forms.Control>(this.panel, AssetsSettingsPanel.ResolveString(412780464, 1, 3L), 225, 249);
            ComboOrderDialog.SetStyleAlignment<DevComponents.DotNetBar.ItemStyle>(DataFeed.Resources.Images.Ⴀ<DevComponents.DotNetBar.PanelEx>(this.panel, 788, '̤'), System.Drawing.StringAlignment.Center, 241, 148);
            DataFeed.FrmSymbolsCreation.ႠႰ<DevComponents.DotNetBar.ColorEx>(DataFeed.Resources.ctlOrderManager.ႳႠ<DevComponents.DotNetBar.ItemStyle>(DataFeed.Resources.Images.Ⴀ<DevComponents.DotNetBar.PanelEx>(this.panel, 213, 'å'), 564, 'Ț'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 633, 597);
            DataFeed.FrmSymbolsCreation.ႠႠ<DevComponents.DotNetBar.ItemStyle>(DataFeed.Resources.Images.Ⴀ<DevComponents.DotNetBar.PanelEx>(this.panel, 569, 'ȉ'), DevComponents.DotNetBar.eBorderType.SingleLine, 57, '\u0006');
            DataFeed.FrmSymbolsCreation.ႠႰ<DevComponents.DotNetBar.ColorEx>(DataFeed.Resources.Images.Ⴐ<DevComponents.DotNetBar.ItemStyle>(DataFeed.Resources.Images.Ⴀ<DevComponents.DotNetBar.PanelEx>(this.panel, 680, 'ʘ'), 'ɞ', 623), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 559, 515);
            DataFeed.FrmSymbolsCreation.ႠႰ<DevComponents.DotNetBar.ColorEx>(DataFeed.CtlHistoryParameters.Ⴍ<DevComponents.DotNetBar.ItemStyle>(DataFeed.Resources.Images.Ⴀ<DevComponents.DotNetBar.PanelEx>(this.panel, 62, '\u000E'), '̢', '̅'), DevComponents.DotNetBar.eColorSchemePart.PanelText, 638, 594);
            OrderBookForm.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(DataFeed.Resources.Images.Ⴀ<DevComponents.DotNetBar.PanelEx>(this.panel, 947, '\u0383'), 90, 219, 183);
            ResourceApplier.Ⴐ<object, string, System.ComponentModel.ComponentResourceManager>(componentResourceManager, this.controlSet.Ⴗ, DataFeed.ChartSourceAssetElement.Ⴀ(1216058649, 1, null), 'ɠ', 639);
            DataFeed.ComboRealMarketOrder.Ⴃ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(DataFeed.OptionChainFilters.Ⴃ<System.Windows.Forms.TableLayoutPanel>(this.controlSet.Ⴗ, '͟', 892), this.controlSet.Ⴀ, 0, 0, 316, 'Ś');
            DataFeed.ComboRealMarketOrder.Ⴃ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(DataFeed.OptionChainFilters.Ⴃ<System.Windows.Forms.TableLayoutPanel>(this.controlSet.Ⴗ, 'ß', 252), this.controlSet.Ⴍ, 0, 1, 755, 'ʕ');
            DataFeed.ComboRealMarketOrder.Ⴃ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(DataFeed.OptionChainFilters.Ⴃ<System.Windows.Forms.TableLayoutPanel>(this.controlSet.Ⴗ, '\u0001', 34), this.okButton, 3, 1, 279, 'ű');
            DataFeed.ComboRealMarketOrder.Ⴄ<string, System.Windows.Forms.Control>(this.controlSet.Ⴗ, DataFeed.ChartSourceAssetElement.Ⴀ(1216058652, 4, null), 680, 688);
            DataFeed.Selections.FrmSplitAmount.ႰႨ<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this.controlSet.Ⴗ, this.controlSet.Ⴀ, 4, 1008, 'Ώ');
            ResourceApplier.Ⴐ<object, string, System.ComponentModel.ComponentResourceManager>(componentResourceManager, this.controlSet.Ⴀ, DataFeed.Resources.ctlOrderManager.Ⴅ(4L, null, 634768158, 7), 'Ǭ', 499);
            DataFeed.ComboRealMarketOrder.Ⴄ<string, System.Windows.Forms.Control>(this.controlSet.Ⴀ, DataFeed.Resources.ctlOrderManager.Ⴅ(15L, null, 634768156, 5), 639, 615);
            ButtonPanel.SetTabStop<System.Windows.Forms.PictureBox>(this.controlSet.Ⴀ, false, 'Ĝ', 'Ģ');
            DataFeed.MultiLegOrderRequest.Ⴄ<string, System.Windows.Forms.ListControl>(this.controlSet.Ⴍ, DataFeed.IChartSourceSerializationSupport.Ⴐ(3, 862355530, null, null), 'Í', '\u00AD');
            ResourceApplier.Ⴐ<object, string, System.ComponentModel.ComponentResourceManager>(componentResourceManager, this.controlSet.Ⴍ, DataFeed.ExchangeSession.Ⴄ(28, 741555361, 3), 'ƞ', 385);
            ButtonPanel.SetDrawMode<System.Windows.Forms.ComboBox>(this.controlSet.Ⴍ, System.Windows.Forms.DrawMode.OwnerDrawFixed, 571, 573);
            this.controlSet.Ⴍ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controlSet.Ⴍ.FormattingEnabled = true;
            this.controlSet.Ⴍ.Name = DataFeed.ExchangeSession.Ⴄ(8, 741555362, 0);
            this.controlSet.Ⴍ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            componentResourceManager.ApplyResources(this.okButton, DataFeed.Selections.FrmSelectSingleAssetChart.Ⴜ(660367306, 4L, 2));
            this.okButton.Name = DataFeed.Selections.FrmSelectSingleAssetChart.Ⴜ(660367305, 0L, 1);
            this.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            componentResourceManager.ApplyResources(this, DataFeed.QuantityAmountSelection.Ⴐ(null, 5, 286963735, 3));
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.panel);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = DataFeed.Resources.ctlOrderManager.Ⴅ(6L, null, 634769135, 3);
            base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.panel.ResumeLayout(false);
            this.controlSet.Ⴗ.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.controlSet.Ⴀ).EndInit();
            base.ResumeLayout(false);
        }

        private void OkButton_Click(object sender, System.EventArgs e)
        {
            DataFeed.FrmBaseDOM.ႣႨ<System.Windows.Forms.Form>(this, 357, 358);
        }

        /// <summary>
        /// The runtime runs this once, before the first use of any static member or instance of the
        /// type.
        /// </summary>
        [SecuritySafeCritical]
        static OrderEntryForm()
        {
            DataFeed.FrmSelectChart.Ⴅ();
        }

        [SecuritySafeCritical]
        internal static double RoundValue(double value, short seed, int key)
        {
            // Math.Round rounds midpoints to the even neighbour, so 2.5 gives 2 and 3.5 gives 4.
            return Math.Round(value);
        }

        [SecuritySafeCritical]
        internal static bool TryResolveCurrencySymbol<T0>(T0 currency, ref string symbol, int key, char seed) where T0 : class
        {
            // The explicit cast throws unless currency is a string or null.
            return calneVo.Currencies.TryGetCurrencySymbol((string)(object)currency, out symbol);
        }

        [SecuritySafeCritical]
        internal static DevComponents.Editors.InputButtonSettings GetButtonSettings<T0>(T0 control, char seed, char key) where T0 : DevComponents.Editors.VisualControlBase
        {
            // The as cast returns null when ButtonCustom2 is not an InputButtonSettings.
            return control.ButtonCustom2 as DevComponents.Editors.InputButtonSettings;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridRow GetGridRow<T0>(T0 cell, char seed, int key) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return cell.GridRow as DevComponents.DotNetBar.SuperGrid.GridRow;
        }

        [SecuritySafeCritical]
        internal static void SetDock<T0>(T0 control, System.Windows.Forms.DockStyle dock, int key, short seed) where T0 : System.Windows.Forms.Control
        {
            control.Dock = dock;
        }

        [SecuritySafeCritical]
        internal static void SetIntegerValue<T0>(T0 input, int value, int key, int seed) where T0 : DevComponents.Editors.IntegerInput
        {
            input.Value = value;
        }

        [SecuritySafeCritical]
        internal static void SetSortIndicator<T0>(T0 column, DevComponents.DotNetBar.SuperGrid.SortIndicator indicator, short key, short seed) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.SortIndicator = indicator;
        }

        [SecuritySafeCritical]
        internal static System.Configuration.SettingsBase GetSynchronizedSettings<T0>(T0 settings, short seed, int key) where T0 : System.Configuration.SettingsBase
        {
            // Returns a synchronized wrapper around the settings object rather than the object
            // passed in.
            return System.Configuration.SettingsBase.Synchronized(settings);
        }

        [SecuritySafeCritical]
        internal static bool GetTopMost<T0>(T0 form, short key, char seed) where T0 : System.Windows.Forms.Form
        {
            return form.TopMost;
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime choose field order and packing, so this struct has no
        /// fixed memory layout.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ControlBundle
        {
            internal System.ComponentModel.IContainer Components;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBox;
            internal DevComponents.DotNetBar.ButtonX OkButton;
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct WorkerState
        {
            internal object SyncRoot;
            /// <summary>
            /// A HashSet keeps one copy of each Guid, so adding a duplicate leaves the set
            /// unchanged.
            /// </summary>
            internal System.Collections.Generic.HashSet<System.Guid> Ids;
            internal int Count;
            internal System.Threading.AutoResetEvent Signal;
            internal int Index;
        }
    }
}
