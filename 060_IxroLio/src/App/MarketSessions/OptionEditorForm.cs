/*
 * A modal dialog that edits a quantity for one option. The constructor builds the controls, shows
 * an icon only if its path is an existing file, and then loads the option into the label and the
 * numeric input. The input's maximum is pinned to the loaded quantity, and its minimum and step
 * are set to the symbol's order block size. After the dialog closes, the caller reads the result
 * through CurrentValue. The rest are small static helpers, each wrapping a single property access
 * or call and ignoring its key arguments.
 */
using System;

namespace App.MarketSessions
{
    internal sealed class OptionEditorForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label quantityLabel;
        private DevComponents.DotNetBar.ButtonX cancelButton;

        /// <summary>
        /// Holds the controls that the constructor and CurrentValue use after InitializeComponent
        /// has assigned them.
        /// </summary>
        internal sealed class ControlSet
        {
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal System.Windows.Forms.Label Label;
            internal beeUI.beeDoubleInput ValueInput;
            internal DevComponents.DotNetBar.ButtonX OkButton;

            internal ControlSet()
            {
            }
        }

        private OptionEditorForm.ControlSet controls;
        public OptionEditorForm(galdaLio.Options.Option opt)
        {
            // This must run before InitializeComponent, because that method writes into the
            // ControlSet's fields and would throw a NullReferenceException on a null reference.
            this.controls = new OptionEditorForm.ControlSet();
            this.InitializeComponent();
            string icon = IxroLio.UI.Controls.CtlFuturesTermStructure.ႨႤ<string, string, string>(ShortPutExerciseForm.ႳႳ<System.AppDomain>(IxroLio.UI.Forms.Security_Editors.frmEditOption.ႠႠ(580, 527), '\u0019', 63), IxroLio.UI.SerializationSupport.Ⴄ(null, 707134050, 0, 15), MarketSessionsGrid.DecodeString(1363789116, 5, 7), 47, 98);
            // The check is File.Exists, so the icon is only built from a path that exists.
            // Constructing an Icon from a missing file would throw.
            if (OptionEditorForm.IsFileOrEmpty(icon, 671, 735))
            {
                ControlLayoutHelper.ႣႭ<DevComponents.DotNetBar.OfficeForm, System.Drawing.Icon>(this, new System.Drawing.Icon(icon), 403, 430);
            }
            IxroLio.UI.Forms.Security_Editors.frmEditOption.ႤႰ<System.Windows.Forms.Control, string>(this.controls.Label, string.Empty, 853, '͔');
            IxroLio.UI.Resources.frmBuySell.Ⴓ<System.Windows.Forms.Control>(this.controls.OkButton, false, 1, 117);
            // With a null option the constructor stops here, so the OK button is never enabled by
            // this constructor.
            if (opt == null) return;
            IxroLio.UI.Forms.Security_Editors.frmEditOption.ႤႰ<System.Windows.Forms.Control, string>(this.controls.Label, ControlLayoutHelper.ႳႠ<galdaLio.Security>(opt, 'ͦ', 790), 475, 'ǚ');
            IxroLio.UI.SerializationSupport.Ⴀ<DevComponents.Editors.DoubleInput>(this.controls.ValueInput, ControlLayoutHelper.ႳႳ(IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႣႰ<galdaLio.Security>(opt, 667, 685), 490, 472), '®', 152);
            // The loaded quantity becomes the ceiling, so the user can only keep or lower it. For
            // example, a loaded value of 10 allows at most 10.
            this.controls.ValueInput.MaxValue = this.controls.ValueInput.Value;
            if (opt.Symbol != null)
            {
                // Both the minimum and the step equal the block size. With a block of 100 and a
                // loaded value of 500, the up/down steps go 400, 300 and so on, down to no lower
                // than 100. If there is no Symbol, the designer's Increment of 1 stays and OK is
                // not enabled here.
                this.controls.ValueInput.MinValue = opt.Symbol.OrdersQuantityBlockSize;
                this.controls.ValueInput.Increment = this.controls.ValueInput.MinValue;
                this.controls.OkButton.Enabled = true;
            }
        }
        /// <summary>
        /// Reads the edited value back from ValueInput. Call it once ShowDialog has returned; the
        /// OK button carries DialogResult.OK.
        /// </summary>
        public double CurrentValue()
        {
            return IxroLio.UI.Forms.Securities.TShortPutExercisePosition.ႭႠ<DevComponents.Editors.DoubleInput>(this.controls.ValueInput, 407, 488);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the controls, places them into the table layout's column and row cells, and
        /// applies resources. It ends with EndInit to match the earlier BeginInit. The constructor
        /// overwrites the Increment set here whenever a Symbol is known.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionEditorForm));
            this.controls.Panel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.controls.Label = new System.Windows.Forms.Label();
            this.quantityLabel = new System.Windows.Forms.Label();
            this.controls.ValueInput = new beeUI.beeDoubleInput();
            this.controls.OkButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            IxroLio.UI.Forms.Securities.frmSelectFutures.ႤႰ<System.Windows.Forms.Control>(this.controls.Panel, 'ͳ', '̣');
            IxroLio.UI.Forms.Securities.frmSelectFutures.ႤႰ<System.Windows.Forms.Control>(this.tableLayoutPanel, 'Μ', 'ό');
            ((System.ComponentModel.ISupportInitialize)this.controls.ValueInput).BeginInit();
            IxroLio.UI.Forms.Securities.frmShortPutExercise.ႨႤ<System.Windows.Forms.Control>(this, '˵', 765);
            IxroLio.UI.Resources.ctlStrategyTrades.Ⴅ(this.controls.Panel, System.Drawing.Color.Empty, 'ƶ', 'ƺ');
            IxroLio.UI.Forms.Portfolio.FrmPortfolioHistorySettings.ႥႤ(this.controls.Panel, DevComponents.DotNetBar.eDotNetBarStyle.Metro, '̵', 845);
            IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴓ<System.Windows.Forms.Control>(this.controls.Panel, 955, 982).Add(this.tableLayoutPanel);
            IxroLio.UI.Resources.ctlStrategyTrades.Ⴅ(this.controls.Panel, System.Drawing.Color.Empty, 'ȯ', 'Ȥ');
            LayoutHelper.ႰႥ(resources, this.controls.Panel, IxroLio.UI.SerializationSupport.Ⴄ(null, 707133741, 6, 15), 373, 350);
            IxroLio.UI.Forms.Security_Editors.frmEditOption.ႤႰ(this.controls.Panel, IxroLio.UI.SerializationSupport.Ⴄ(null, 707133737, 2, 5), 197, 'Å');
            IxroLio.UI.AbstractPartControl.Ⴍ(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ(this.controls.Panel, 95, '\u001F'), System.Drawing.StringAlignment.Center, 662, 660);
            IxroLio.UI.Forms.Securities.frmSelectOptions.ႨႥ(FuturesTermStructureControl.GetItemBackColor(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ(this.controls.Panel, 309, 'ŵ'), 843, 829), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 321, 'Ņ');
            IxroLio.UI.Resources.ctlStrategyMixedLegs.Ⴄ(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ(this.controls.Panel, 755, 'ʳ'), DevComponents.DotNetBar.eBorderType.SingleLine, 805, '̚');
            IxroLio.UI.Forms.Securities.frmSelectOptions.ႨႥ(ShortPutExerciseForm.GetBorderColor(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ(this.controls.Panel, 452, 'Ƅ'), 536, 'Ȱ'), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 904, 'Ό');
            IxroLio.UI.Forms.Securities.frmSelectOptions.ႨႥ(ShortPutExerciseForm.GetForeColor(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ(this.controls.Panel, 11, 'K'), 'Έ', 'δ'), DevComponents.DotNetBar.eColorSchemePart.PanelText, 905, '\u038D');
            IxroLio.UI.Forms.Security_Editors.frmEditUnderlying.ႥႣ(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ(this.controls.Panel, 445, 'ǽ'), 90, 770, 785);
            LayoutHelper.ႰႥ(resources, tableLayoutPanel, MarketSessionsGrid.DecodeString(1363789325, 2, 4), 458, 481);
            IxroLio.UI.Forms.Securities.frmShortPutExercise.ႨႼ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(IxroLio.UI.Resources.ctlStrategyMixedLegs.ႠႤ<System.Windows.Forms.TableLayoutPanel>(tableLayoutPanel, '͑', '̴'), this.controls.Label, 0, 0, '¡', 134);
            IxroLio.UI.Forms.Securities.frmShortPutExercise.ႨႼ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(IxroLio.UI.Resources.ctlStrategyMixedLegs.ႠႤ<System.Windows.Forms.TableLayoutPanel>(tableLayoutPanel, '\u0007', 'b'), quantityLabel, 0, 2, '\u000F', 40);
            IxroLio.UI.Forms.Securities.frmShortPutExercise.ႨႼ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(IxroLio.UI.Resources.ctlStrategyMixedLegs.ႠႤ<System.Windows.Forms.TableLayoutPanel>(tableLayoutPanel, 'w', '\u0012'), this.controls.ValueInput, 1, 2, 'ē', 308);
            IxroLio.UI.Forms.Securities.frmShortPutExercise.ႨႼ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(IxroLio.UI.Resources.ctlStrategyMixedLegs.ႠႤ<System.Windows.Forms.TableLayoutPanel>(tableLayoutPanel, 'Ï', 'ª'), this.controls.OkButton, 1, 4, '̷', 784);
            IxroLio.UI.Forms.Securities.frmShortPutExercise.ႨႼ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(IxroLio.UI.Resources.ctlStrategyMixedLegs.ႠႤ<System.Windows.Forms.TableLayoutPanel>(tableLayoutPanel, 'H', '-'), cancelButton, 2, 4, '\u001D', 58);
            IxroLio.UI.Forms.Security_Editors.frmEditOption.ႤႰ<System.Windows.Forms.Control, string>(tableLayoutPanel, MarketSessionsGrid.DecodeString(1363789323, 4, 23), 938, 'Ϊ');
            LayoutHelper.ႰႥ(resources, this.controls.Label, MarketSessionsGrid.DecodeString(1363789348, 8, 30), 213, 254);
            IxroLio.UI.Forms.Securities.frmShortPutExercise.ႣႠ<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutPanel>(tableLayoutPanel, this.controls.Label, 3, 80, 98);
            IxroLio.UI.Forms.Security_Editors.frmEditOption.ႤႰ<System.Windows.Forms.Control, string>(this.controls.Label, MarketSessionsGrid.DecodeString(1363789352, 4, 20), 648, 'ʈ');
            LayoutHelper.ႰႥ(resources, quantityLabel, MarketSessionsGrid.DecodeString(1363789329, 0, 12), 724, 767);
            IxroLio.UI.Forms.Security_Editors.frmEditOption.ႤႰ<System.Windows.Forms.Control, string>(quantityLabel, MarketSessionsGrid.DecodeString(1363789332, 5, 26), 22, '\u0016');
            IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႷ<DevComponents.Editors.NumericInputBase>(this.controls.ValueInput, false, 793, '̬');
            IxroLio.UI.Resources.frmEditDividends.ႤႷ(this.controls.ValueInput, true, 'Ŋ', 263);
            IxroLio.UI.Forms.Securities.TShortPutExercisePosition.ႭႨ(this.controls.ValueInput, false, 85, ' ');
            IxroLio.UI.Controls.ctlPortfolioHistoryDataInfoPanel.ႭႳ<DevComponents.DotNetBar.ElementStyle, string>(MarketSessionsGrid.GetBackgroundStyle<DevComponents.Editors.VisualControlBase>(this.controls.ValueInput, 462, 'ƛ'), IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴃ(574575801, 1, 3L), 324, 'ũ');
            IxroLio.UI.Controls.ctlChainPreview.ႤႼ<DevComponents.DotNetBar.ElementStyle>(MarketSessionsGrid.GetBackgroundStyle<DevComponents.Editors.VisualControlBase>(this.controls.ValueInput, 549, 'ɰ'), DevComponents.DotNetBar.eCornerType.Square, 594, 528);
            IxroLio.UI.Resources.FrmAnalysisOutputSetup.ႷႤ<DevComponents.Editors.InputButtonSettings>(LayoutHelper.ႨႣ<DevComponents.Editors.NumericInputBase>(this.controls.ValueInput, 'ǣ', 450), DevComponents.DotNetBar.eShortcut.F2, 18, 'K');
            IxroLio.UI.Forms.Securities.frmShortPutExercise.ႣႠ<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutPanel>(tableLayoutPanel, this.controls.ValueInput, 2, 86, 100);
            ControlLayoutHelper.ႳႥ<string, DevComponents.Editors.NumericInputBase>(this.controls.ValueInput, MarketSessionsGrid.DecodeString(1363789089, 8, 3), 131, '§');
            LayoutHelper.ႰႥ(resources, this.controls.ValueInput, IxroLio.UI.SerializationSupport.Ⴄ(null, 707133816, 7, 9), 587, 608);
            this.controls.ValueInput.Increment = 1;
            this.controls.ValueInput.Name = IxroLio.UI.SerializationSupport.Ⴄ(null, 707133815, 8, 10);
            this.controls.ValueInput.ShowUpDown = true;
            this.controls.ValueInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            this.controls.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.controls.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.controls.OkButton, IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(8, 1447971029, 7));
            this.controls.OkButton.Name = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(7, 1447971034, 13);
            this.controls.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(cancelButton, IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768543, 8));
            cancelButton.Name = IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768531, 4);
            cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            resources.ApplyResources(this, IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(3, 1447971046, 10));
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.controls.Panel);
            this.DoubleBuffered = true;
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = IxroLio.UI.SerializationSupport.Ⴄ(null, 707134519, 5, 2);
            this.controls.Panel.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.controls.ValueInput).EndInit();
            base.ResumeLayout(false);
        }
        /// <summary>
        /// Runs a static routine of another type once, before this class is first used.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static OptionEditorForm()
        {
            IxroLio.UI.Forms.Security_Editors.frmEditUnderlying.Ⴗ();
        }
        [System.Security.SecuritySafeCritical]
        internal static bool IsFileOrEmpty<T0>(T0 path, short key1, short key2) where T0 : class
        {
            return System.IO.File.Exists((string)(object)path);
        }
        [System.Security.SecuritySafeCritical]
        internal static bool IsControlUsable<T0>(T0 control, char key1, int key2) where T0 : System.Windows.Forms.Control
        {
            return control.Enabled;
        }
        [System.Security.SecuritySafeCritical]
        internal static bool IsSecurityDisposed<T0>(T0 security, short key1, short key2) where T0 : galdaLio.Security
        {
            return security.IsDisposed;
        }
        [System.Security.SecuritySafeCritical]
        internal static double GetHistoricalVolatility<T0>(T0 underlying, int key1, int key2) where T0 : galdaLio.Underlyings.Underlying
        {
            return underlying.HistoricalVolatility;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetExpandFillColorScheme<T0>(T0 splitter, DevComponents.DotNetBar.eColorSchemePart part, int key1, short key2) where T0 : DevComponents.DotNetBar.ExpandableSplitter
        {
            splitter.ExpandFillColorSchemePart = part;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetForeColor<T0>(T0 control, System.Drawing.Color color, char key1, int key2) where T0 : System.Windows.Forms.Control
        {
            control.ForeColor = color;
        }
        [System.Security.SecuritySafeCritical]
        internal static System.Exception GetLastLoadException(char key1, short key2)
        {
            // The as cast yields null when the stored value is not an Exception.
            return calneVo.LoadSave.GetLastException() as System.Exception;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetDialogColor<T0>(T0 dialog, System.Drawing.Color color, int key1, int key2) where T0 : System.Windows.Forms.ColorDialog
        {
            dialog.Color = color;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetAccount<T0, T1>(T1 parameters, T0 account, char key1, int key2) where T0 : class where T1 : DataFeed.BrokerOrderParameters
        {
            // The cast throws if account is a non-string object. A null account is stored as null.
            parameters.Account = (string)(object)account;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetSeriesName<T0, T1>(T0 item, T1 name, char key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.LegendItem where T1 : class
        {
            item.SeriesName = (string)(object)name;
        }
        [System.Security.SecuritySafeCritical]
        internal static void ClearColumns<T0>(T0 columns, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnCollection
        {
            columns.Clear();
        }
        [System.Security.SecuritySafeCritical]
        internal static int GetArgb(ref System.Drawing.Color color, short key1, short key2)
        {
            // Returns the packed 32-bit ARGB value. For example, opaque red (255, 255, 0, 0) gives
            // 0xFFFF0000, which is -65536.
            return color.ToArgb();
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetSelectedTab<T0>(T0 tabControl, int index, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            tabControl.SelectedTabIndex = index;
        }
    }
}
