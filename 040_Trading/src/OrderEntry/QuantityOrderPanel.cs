/*
 * Provides a small market-order panel with a quantity input, a quick-order button and a second
 * button that cancels, laid out in a table inside a single-line-bordered panel. The constructor
 * builds the controls through InitializeComponent. Initialize then binds a symbol selection and an
 * order side: it fits the input's values and display format to the symbol's block size and colours
 * the button by side and canvas brightness. Clicking the quick-order button reads the input, asks
 * m_Evdalor for a default market order and submits it through the base class when the result is an
 * OrderRequest. The class also carries static one-line accessors for grid, bar, order and stream
 * members, plus two nested holder types.
 */
namespace OrderEntry
{
    using calneVo;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.Editors;
    using System;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Threading;
    using System.Windows.Forms;

    internal sealed class QuantityOrderPanel : ChartMarketOrderParameters
    {
        // Fields
        private Evdalor.Evdalor m_Evdalor;
        internal System.Windows.Forms.Label quantityLabel;
        private ButtonX btnQuickOrder;
        private beeDoubleInput numQuantity;
        /// <summary>
        /// Holds the table layout, both buttons, the outer panel, the bound selection, the order
        /// side and the component container that Dispose releases.
        /// </summary>
        private SymbolSelectionHelper.DialogControls controls;

        // Properties
        public override double Quantity
        {
            get
            {
                // Reads straight from the base class, so the value can differ from what the input
                // shows until a setter or btnQuickOrder_Click syncs it.
                return base.Quantity;
            }
            set
            {
                base.Quantity = value;
                // Setting Quantity also updates the visible input, keeping any fraction so a
                // fractional lot shows as set.
                numQuantity.Value = value;
            }
        }

        // Methods
        [SecuritySafeCritical]
        static QuantityOrderPanel()
        {
            ControlHelpers.Ⴗ();
        }

        public QuantityOrderPanel(Evdalor.Evdalor evdalor)
        {
            // Must be created before InitializeComponent, which assigns controls.TableLayout,
            // controls.OkButton and controls.Panel; with the calls reversed those assignments
            // would throw a NullReferenceException.
            controls = new SymbolSelectionHelper.DialogControls();
            controls.BackColor = ColorHelper.Ⴜ('ϲ', 956);
            controls.ForeColor = ColorHelper.Ⴜ('Ȑ', 607);
            InitializeComponent();
            MetroColorGeneratorParameters parameters = ColorHelper.Ⴈ('Ȥ', 'ɀ');
            // Canvas colours with luminance above 127 count as light, so the default colours set
            // before InitializeComponent are replaced by the light-theme pair.
            if (SymbolSelectionHelper.GetColorLuminance(ControlUtil.Ⴍ(ref parameters, 'ƅ', 'Ǧ'), 541, 'ɜ') > 127)
            {
                controls.BackColor = ResourceStore.PickColor(600, 625);
                controls.ForeColor = Evdalor.Resources.Evdalor.Ⴗ(173, 218);
            }
            // Starts with no selection; Initialize supplies one, and until then the validating
            // handler and the click handler both check the selection before using it.
            controls.Selection = null;
            m_Evdalor = evdalor;
            Evdalor.Resources.ErrorMessages.Ⴐ<NumericInputBase>(numQuantity, (eTriggerType)2, 155, 'ï');
            Evdalor.Resources.ErrorMessages.Ⴓ<NumericInputBase, EventHandler>(numQuantity, new EventHandler(numQuantity_Click), 'Θ', 'α');
            // The Validating handler is attached here rather than in InitializeComponent, which
            // only wires the two button clicks.
            Evdalor.Controls.CtlLogin.Ⴈ<CancelEventHandler, Control>(numQuantity, new CancelEventHandler(numQuantity_Validating), 103, 'r');
            // Both the label and the whole table layout are passed to the base class's SetupDrag,
            // so dragging on either starts the same drag.
            SetupDrag(new Control[] { quantityLabel, controls.TableLayout });
            numQuantity.InputHorizontalAlignment = eHorizontalAlignment.Right;
            SetQuantityShortcutsToControls(new beeDoubleInput[] { numQuantity });
        }

        /// <summary>
        /// Meant to be called after construction with the symbol to trade. Each call attaches
        /// another pair of mouse handlers to btnQuickOrder, and the colours depend on which side
        /// group mode falls in.
        /// </summary>
        public override void Initialize(SymbolSelection selectedSymbol, SymbolSelection originSymbol, Side mode)
        {
            controls.Selection = selectedSymbol;
            controls.OrderSide = mode;
            if (ControlHelpers.Ⴃ<SymbolSelection, SymbolSelection>(controls.Selection, null, 402, 470))
            {
                if (DetailsGridPanel.IsValidPrice(controls.Selection.OrdersQuantityBlockSize, 'ȵ', 619))
                {
                    // The input's values are set from the block size twice, once before and once
                    // after the other call, so the same block size is applied on both sides of
                    // that step.
                    SymbolSelectionHelper.SetDoubleInputValues<DoubleInput>(numQuantity, controls.Selection.OrdersQuantityBlockSize, '\u0011', 98);
                    ComponentHelper.ႰႣ<DoubleInput>(numQuantity, controls.Selection.OrdersQuantityBlockSize, '\u008E', 206);
                    SymbolSelectionHelper.SetDoubleInputValues<DoubleInput>(numQuantity, controls.Selection.OrdersQuantityBlockSize, '\u0344', 816);
                    // Turns off automatic increment, so the step stays the block size set above.
                    SetAutoIncrement<beeDoubleInput>(numQuantity, false, 481, 'Ǘ');
                    ControlHelper.Ⴄ<beeDoubleInput>(numQuantity, false, 491, 459);
                    int decimals = ControlHelper.Ⴓ(controls.Selection.OrdersQuantityBlockSize, 0, 92);
                    // A positive decimals count appends that many zeros to the localized prefix;
                    // for example, decimals of 2 adds "00". A count of zero selects a separate
                    // fixed format.
                    SymbolSelectionHelper.SetDisplayFormat<string, NumericInputBase>(numQuantity, decimals > 0 ? AccountTabsControl.ConcatText<string, string>(OrderEntryPanel.GetLocalizedString(1754866311, '\u008C', 3), new string('0', decimals), '̮', 886) : ComponentHelper.Ⴃ(null, 1, null, 1984322300), 576, 553);
                }
                // Only symbols that trade by amount relabel the quantity field. The label includes
                // the formatted block size when that size is valid and falls back to a shorter
                // text without it.
                if (controls.Selection.UseAmountAsQuantity)
                {
                    if (DetailsGridPanel.IsValidPrice(controls.Selection.OrdersQuantityBlockSize, 'Μ', 962))
                    {
                        ControlUtil.ႳႰ<Control, string>(quantityLabel, ControlUtil.ႭႭ<object, object, string>(Evdalor.Resources.Evdalor.ႣႼ(), controls.Selection.OrdersQuantityBlockSize.ToString(ResourceStore.DecodeString(null, 102030148, 4), (IFormatProvider)ControlUtil.ႭႳ('ˆ', 707)), ControlHelper.Ⴅ<SymbolSelection>(controls.Selection, 'ũ', 323), 148, 'Þ'), 343, 326);
                    }
                    else
                    {
                        ControlUtil.ႳႰ<Control, string>(quantityLabel, ControlHelpers.Ⴐ<string, object>(Evdalor.Resources.Evdalor.ႣႠ(), ControlHelper.Ⴅ<SymbolSelection>(controls.Selection, '\u03A2', 904), 357, 352), 116, 101);
                    }
                }
            }
            // Runs for every side before the switch, so even a side outside both case groups gets
            // this colour setting.
            Evdalor.Resources.ErrorMessages.Ⴜ<ButtonX>(btnQuickOrder, (eButtonColor)8, 960, 917);
            MetroColorGeneratorParameters parameters;
            switch (controls.OrderSide)
            {
                // Sides 0, 2 and 3 share one look and button text; on a canvas with luminance
                // above 127 the colours come from the resource store, and otherwise a fixed colour
                // with black text is used.
                case (Side)0:
                case (Side)2:
                case (Side)3:
                    parameters = ColorHelper.Ⴈ('ο', 'ϛ');
                    if (SymbolSelectionHelper.GetColorLuminance(ControlUtil.Ⴍ(ref parameters, 'u', '\u0016'), 989, 'Μ') > 127)
                    {
                        Evdalor.Resources.Evdalor.Ⴍ<Control>(btnQuickOrder, ResourceStore.PickColor(289, 264), 507, 480);
                        DetailsGridPanel.SetTextColor<ButtonX>(btnQuickOrder, ResourceStore.PickColor(857, 883), 340, 326);
                        ComponentHelper.ႰႰ<ButtonX>(btnQuickOrder, (eHotTrackingStyle)2, 'ȥ', 560);
                        Evdalor.Resources.Evdalor.Ⴅ<Control, EventHandler>(btnQuickOrder, new EventHandler(btnQuickOrder_MouseEnter), '͘', 867);
                        Evdalor.Controls.CtlLogin.Ⴗ<EventHandler, Control>(btnQuickOrder, new EventHandler(btnQuickOrder_MouseLeave), 'ʸ', 761);
                    }
                    else
                    {
                        btnQuickOrder.BackColor = ColorHelper.Ⴜ('ʩ', 743);
                        btnQuickOrder.TextColor = Color.Black;
                        btnQuickOrder.HotTrackingStyle = (eHotTrackingStyle)2;
                        btnQuickOrder.MouseEnter += new EventHandler(btnTrade_MouseEnter);
                        btnQuickOrder.MouseLeave += new EventHandler(btnTrade_MouseLeave);
                    }
                    btnQuickOrder.Text = Evdalor.Resources.Evdalor.ႣႨ();
                    break;
                case (Side)1:
                case (Side)4:
                case (Side)5:
                case (Side)6:
                    // Sides 1, 4, 5 and 6 share the other button text. A light canvas gives maroon
                    // with white text and the bid hover handlers, and a dark canvas gives coral
                    // with black text and the ask hover handlers.
                    parameters = StyleManager.MetroColorGeneratorParameters;
                    if (calneVo.Extensions.Luminance(parameters.CanvasColor) > 127)
                    {
                        btnQuickOrder.BackColor = Color.Maroon;
                        btnQuickOrder.TextColor = Color.White;
                        btnQuickOrder.HotTrackingStyle = (eHotTrackingStyle)2;
                        btnQuickOrder.MouseEnter += new EventHandler(btnTradeBid_MouseEnter);
                        btnQuickOrder.MouseLeave += new EventHandler(btnTradeBid_MouseLeave);
                    }
                    else
                    {
                        btnQuickOrder.BackColor = Color.Coral;
                        btnQuickOrder.TextColor = Color.Black;
                        btnQuickOrder.HotTrackingStyle = (eHotTrackingStyle)2;
                        btnQuickOrder.MouseEnter += new EventHandler(btnTradeAsk_MouseEnter);
                        btnQuickOrder.MouseLeave += new EventHandler(btnTradeAsk_MouseLeave);
                    }
                    btnQuickOrder.Text = Evdalor.Resources.Evdalor.ႼႠ();
                    break;
            }
        }

        private void btnQuickOrder_Click(object sender, EventArgs e)
        {
            // The raw input value is stored in the base field before it is checked, so m_Quantity
            // holds it even when the click stops at the next test.
            m_Quantity = ControlUtil.ႭႨ<DoubleInput>(numQuantity, 247, 187);
            if (!DetailsGridPanel.IsValidPrice(m_Quantity, 'Ť', 314))
            {
                // An invalid quantity leaves the order unsent and passes the input to another
                // helper before returning.
                ColorHelper.Ⴐ<Control>(numQuantity, 886, 823);
                return;
            }
            if (m_Evdalor == null)
            {
                return;
            }
            if (!ColorHelpers.ႨႳ<SymbolSelection, SymbolSelection>(controls.Selection, null, 537, 'Ⱦ'))
            {
                return;
            }
            // GetDefaultMarketOrder returns an object; any result that is not an OrderRequest,
            // including null, is dropped without feedback.
            object order = m_Evdalor.GetDefaultMarketOrder(controls.Selection, m_Quantity);
            if (order is OrderRequest)
            {
                base.SubmitOrder(order as OrderRequest);
            }
        }

        /// <summary>
        /// InitializeComponent wires this to controls.OkButton, so that button cancels through the
        /// base class's CancelOrder.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.CancelOrder();
        }

        protected override void Dispose(bool disposing)
        {
            // Components may never have been assigned, hence the null check; the base Dispose runs
            // in every case.
            if (disposing && controls.Components != null)
            {
                controls.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended for the table layout, the panel and the panel itself at the start
        /// and resumed in the reverse order at the end, so the cell placements below are applied in
        /// one pass. The four controls go to the index pairs (0,0) label, (0,2) quick-order button,
        /// (2,2) second button and (2,0) quantity input. The input starts at 1 with 0 passed to the
        /// other value setter and the general display format, and Initialize later overrides these
        /// from the symbol's block size. F2 is set as the shortcut in the input's button settings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(QuantityOrderPanel));
            quantityLabel = new System.Windows.Forms.Label();
            controls.TableLayout = new beeTableLayoutPanel();
            btnQuickOrder = new ButtonX();
            controls.OkButton = new ButtonX();
            numQuantity = new beeDoubleInput();
            controls.Panel = new PanelEx();
            Evdalor.Controls.CtlLogin.Ⴄ<Control>(controls.TableLayout, '˸', 'ʝ');
            ((ISupportInitialize)numQuantity).BeginInit();
            Evdalor.Controls.CtlLogin.Ⴄ<Control>(controls.Panel, 'ǉ', 'Ƭ');
            OrderEntryPanel.SuspendControlLayout<Control>(this, 'ʟ', 748);
            AccountTabsControl.SetAutoEllipsis<System.Windows.Forms.Label>(quantityLabel, true, 'ø', '\u0084');
            ControlUtil.ႳႨ<object, ComponentResourceManager, string>(resources, quantityLabel, ComponentHelper.Ⴃ(null, 7, null, 1984322294), 158, 245);
            Evdalor.Controls.CtlLogin.Ⴐ<Control, TableLayoutPanel>(controls.TableLayout, quantityLabel, 2, 427, 'Ǥ');
            ControlUtil.ႳႰ<Control, string>(quantityLabel, ComponentHelper.Ⴃ(null, 8, null, 1984322297), 46, 62);
            Evdalor.Resources.Evdalor.Ⴍ<Control>(controls.TableLayout, ResourceStore.PickColor(658, 697), 279, 268);
            ControlUtil.ႳႨ<object, ComponentResourceManager, string>(resources, controls.TableLayout, ComponentHelper.Ⴃ(null, 0, null, 1984322297), 14, 101);
            OrderEntryPanel.AddToTableCell<TableLayoutControlCollection, Control>(GetTableLayoutControls<TableLayoutPanel>(controls.TableLayout, 218, 233), quantityLabel, 0, 0, 981, 926);
            OrderEntryPanel.AddToTableCell<TableLayoutControlCollection, Control>(GetTableLayoutControls<TableLayoutPanel>(controls.TableLayout, 1021, 974), btnQuickOrder, 0, 2, 501, 446);
            OrderEntryPanel.AddToTableCell<TableLayoutControlCollection, Control>(GetTableLayoutControls<TableLayoutPanel>(controls.TableLayout, 354, 337), controls.OkButton, 2, 2, 561, 634);
            OrderEntryPanel.AddToTableCell<TableLayoutControlCollection, Control>(GetTableLayoutControls<TableLayoutPanel>(controls.TableLayout, 347, 360), numQuantity, 2, 0, 496, 443);
            ControlUtil.ႳႰ<Control, string>(controls.TableLayout, ComponentHelper.Ⴃ(null, 1, null, 1984322296), 945, 929);
            ControlUtil.ႭႠ<Control>(btnQuickOrder, AccessibleRole.PushButton, 938, 955);
            Evdalor.Controls.CtlLogin.Ⴐ<Control, TableLayoutPanel>(controls.TableLayout, btnQuickOrder, 2, 259, 'Ō');
            ControlUtil.ႳႨ<object, ComponentResourceManager, string>(resources, btnQuickOrder, ComponentHelper.Ⴃ(null, 3, null, 1984322212), 539, 624);
            ControlUtil.ႳႰ<Control, string>(btnQuickOrder, ComponentHelper.Ⴃ(null, 3, null, 1984322212), 522, 538);
            ComponentHelper.ႰႥ<PopupItemControl>(btnQuickOrder, eDotNetBarStyle.StyleManagerControlled, '\u007F', 122);
            Evdalor.Controls.CtlLogin.Ⴗ<EventHandler, Control>(btnQuickOrder, new EventHandler(btnQuickOrder_Click), '}', 63);
            ControlUtil.ႭႠ<Control>(controls.OkButton, AccessibleRole.PushButton, 475, 458);
            Evdalor.Controls.CtlLogin.Ⴐ<Control, TableLayoutPanel>(controls.TableLayout, controls.OkButton, 2, 86, '\u0019');
            ControlUtil.ႳႨ<object, ComponentResourceManager, string>(resources, controls.OkButton, ResourceStore.DecodeString(null, 102030125, 3), 52, 95);
            ControlUtil.ႳႰ<Control, string>(controls.OkButton, ResourceStore.DecodeString(null, 102030122, 4), 928, 944);
            ComponentHelper.ႰႥ<PopupItemControl>(controls.OkButton, eDotNetBarStyle.StyleManagerControlled, 'Ʌ', 576);
            Evdalor.Controls.CtlLogin.Ⴗ<EventHandler, Control>(controls.OkButton, new EventHandler(btnCancel_Click), 'å', 167);
            ComponentHelper.ႰႠ<NumericInputBase>(numQuantity, false, 110, '\u0015');
            ControlHelper.Ⴄ<beeDoubleInput>(numQuantity, true, 441, 409);
            SetAutoIncrement<beeDoubleInput>(numQuantity, false, 76, 'z');
            Evdalor.Resources.ErrorMessages.ႣႨ<ElementStyle, string>(OrderEntryPanel.GetBackgroundStyle<VisualControlBase>(numQuantity, 53, 124), OrderEntryPanel.GetLocalizedString(1754866318, '¬', 7), 424, 'ǣ');
            DetailsGridPanel.SetCornerType<ElementStyle>(OrderEntryPanel.GetBackgroundStyle<VisualControlBase>(numQuantity, 836, 781), eCornerType.Square, 501, 441);
            ControlHelper.Ⴀ<InputButtonSettings>(DetailsGridPanel.GetButtonSettings<NumericInputBase>(numQuantity, 403, 418), eShortcut.F2, 425, 'ǅ');
            Evdalor.Controls.CtlLogin.Ⴐ<Control, TableLayoutPanel>(controls.TableLayout, numQuantity, 2, 427, 'Ǥ');
            SymbolSelectionHelper.SetDisplayFormat<string, NumericInputBase>(numQuantity, ComponentHelper.Ⴃ(null, 0, null, 1984322301), 419, 458);
            ControlUtil.ႳႨ<object, ComponentResourceManager, string>(resources, numQuantity, OrderEntryPanel.GetLocalizedString(1754866244, '¬', 0), 984, 947);
            SymbolSelectionHelper.SetDoubleInputValues<DoubleInput>(numQuantity, 1d, '\u0083', 247);
            ComponentHelper.ႰႣ<DoubleInput>(numQuantity, 0d, 'Ƕ', 438);
            ControlUtil.ႳႰ<Control, string>(numQuantity, OrderEntryPanel.GetLocalizedString(1754866252, 'k', 8), 667, 651);
            ComponentHelper.ႰႠ<NumericInputBase>(numQuantity, true, 602, 'Ƞ');
            Evdalor.Resources.ErrorMessages.Ⴐ<NumericInputBase>(numQuantity, (eTriggerType)2, 257, 'ŵ');
            controls.Panel.CanvasColor = SystemColors.Control;
            controls.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            controls.Panel.Controls.Add(controls.TableLayout);
            controls.Panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(controls.Panel, ComponentHelper.Ⴃ(null, 3, null, 1984322294));
            controls.Panel.Name = ComponentHelper.Ⴃ(null, 4, null, 1984322289);
            controls.Panel.Style.Alignment = StringAlignment.Center;
            controls.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            controls.Panel.Style.Border = eBorderType.SingleLine;
            controls.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            controls.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            controls.Panel.Style.GradientAngle = 90;
            base.AutoScaleMode = AutoScaleMode.None;
            base.Controls.Add(controls.Panel);
            resources.ApplyResources(this, OrderEntryPanel.GetLocalizedString(1754866428, 'o', 0));
            base.Name = ResourceStore.DecodeString(null, 102030135, 2);
            controls.TableLayout.ResumeLayout(false);
            controls.TableLayout.PerformLayout();
            ((ISupportInitialize)numQuantity).EndInit();
            controls.Panel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void numQuantity_Click(object sender, EventArgs e)
        {
            // A click on the input resets its input position through the helper, on every click.
            DetailsGridPanel.ResetInputPosition2<VisualControlBase>(numQuantity, 97, '\u0016');
        }

        /// <summary>
        /// Runs only when a selection with a valid block size is bound, so with no symbol the typed
        /// value is kept as entered.
        /// </summary>
        private void numQuantity_Validating(object sender, CancelEventArgs e)
        {
            if (ControlHelpers.Ⴃ<SymbolSelection, SymbolSelection>(controls.Selection, null, 980, 912))
            {
                if (DetailsGridPanel.IsValidPrice(controls.Selection.OrdersQuantityBlockSize, 'þ', 160))
                {
                    // The typed value is first passed with the block size to one helper, and the
                    // result is then passed with the block size to SelectExtremum.
                    double quantity = Evdalor.Resources.ErrorMessages.ႣႼ(ControlUtil.ႭႨ<DoubleInput>(numQuantity, 790, 858), controls.Selection.OrdersQuantityBlockSize, 'ÿ', 158);
                    quantity = OrderEntryPanel.SelectExtremum(quantity, controls.Selection.OrdersQuantityBlockSize, 666, 'ˠ');
                    // double.Epsilon is the smallest positive double, so any real difference
                    // triggers the write, and an unchanged value is not written back.
                    if (Math.Abs(quantity - numQuantity.Value) > double.Epsilon)
                    {
                        numQuantity.Value = quantity;
                    }
                }
            }
        }

        private void btnQuickOrder_MouseEnter(object sender, EventArgs e)
        {
            // Hover colours pair with the light branch for sides 0, 2 and 3: black text on enter,
            // and white text on leave.
            Evdalor.Resources.Evdalor.Ⴍ<Control>(btnQuickOrder, ColorHelper.Ⴜ('ǜ', 402), 812, 823);
            btnQuickOrder.TextColor = Color.Black;
        }

        private void btnQuickOrder_MouseLeave(object sender, EventArgs e)
        {
            Evdalor.Resources.Evdalor.Ⴍ<Control>(btnQuickOrder, ResourceStore.PickColor(864, 841), 211, 200);
            btnQuickOrder.TextColor = Color.White;
        }

        private void btnTrade_MouseEnter(object sender, EventArgs e)
        {
            // Pairs with the dark branch for sides 0, 2 and 3: white text on hover, and the fixed
            // colour with black text restored on leave.
            Evdalor.Resources.Evdalor.Ⴍ<Control>(btnQuickOrder, ResourceStore.PickColor(667, 690), 268, 279);
            btnQuickOrder.TextColor = Color.White;
        }

        private void btnTrade_MouseLeave(object sender, EventArgs e)
        {
            Evdalor.Resources.Evdalor.Ⴍ<Control>(btnQuickOrder, ColorHelper.Ⴜ('ɧ', 553), 951, 940);
            btnQuickOrder.TextColor = Color.Black;
        }

        private void btnTradeBid_MouseEnter(object sender, EventArgs e)
        {
            // Used only on a light canvas for sides 1, 4, 5 and 6: black text on hover, and white
            // text on leave to match the maroon set in Initialize.
            Evdalor.Resources.Evdalor.Ⴍ<Control>(btnQuickOrder, ColorHelper.Ⴜ('¥', 234), 331, 336);
            btnQuickOrder.TextColor = Color.Black;
        }

        private void btnTradeBid_MouseLeave(object sender, EventArgs e)
        {
            Evdalor.Resources.Evdalor.Ⴍ<Control>(btnQuickOrder, Evdalor.Resources.Evdalor.Ⴗ(791, 864), 143, 148);
            btnQuickOrder.TextColor = Color.White;
        }

        private void btnTradeAsk_MouseEnter(object sender, EventArgs e)
        {
            // Used only on a dark canvas for sides 1, 4, 5 and 6: white text on hover, and black
            // text restored on leave to match the coral look.
            Evdalor.Resources.Evdalor.Ⴍ<Control>(btnQuickOrder, Evdalor.Resources.Evdalor.Ⴗ(161, 214), 395, 400);
            btnQuickOrder.TextColor = Color.White;
        }

        private void btnTradeAsk_MouseLeave(object sender, EventArgs e)
        {
            Evdalor.Resources.Evdalor.Ⴍ<Control>(btnQuickOrder, ColorHelper.Ⴜ('Ϭ', 931), 525, 534);
            btnQuickOrder.TextColor = Color.Black;
        }

        /// <summary>
        /// The key arguments of this and the accessors below take no part in the result, except in
        /// SetFilledValues.
        /// </summary>
        [SecuritySafeCritical]
        internal static TableLayoutControlCollection GetTableLayoutControls<T>(T tableLayout, short key1, short key2) where T : TableLayoutPanel
        {
            return tableLayout.Controls;
        }

        [SecuritySafeCritical]
        internal static void SetAutoIncrement<T>(T numeric, bool value, short key1, char key2) where T : beeDoubleInput
        {
            numeric.AutoSetIncrement = value;
        }

        [SecuritySafeCritical]
        internal static Control GetParentControl<T>(T control, char key1, char key2) where T : Control
        {
            return control.Parent;
        }

        [SecuritySafeCritical]
        internal static GridPanel GetPrimaryGrid<T>(T grid, short key1, char key2) where T : SuperGridControl
        {
            return grid.PrimaryGrid;
        }

        [SecuritySafeCritical]
        internal static void SetWatermarkText<T0, T1>(T0 row, T1 text, char key1, int key2) where T0 : GridGroupByRow where T1 : class
        {
            // The as cast gives null for any T1 that is not a string, which clears the watermark
            // instead of throwing.
            row.WatermarkText = text as string;
        }

        [SecuritySafeCritical]
        internal static Type GetObjectType<T>(T value, short key1, char key2)
        {
            // Boxes value types, and for a null reference the call throws a
            // NullReferenceException.
            return value.GetType();
        }

        [SecuritySafeCritical]
        internal static object GetCellValue<T>(T cell, char key1, short key2) where T : GridCell
        {
            return cell.Value;
        }

        [SecuritySafeCritical]
        internal static void SetDialogResult<T>(T form, DialogResult result, char key1, short key2) where T : Form
        {
            form.DialogResult = result;
        }

        [SecuritySafeCritical]
        internal static void SetAutoSizeMode<T>(T column, ColumnAutoSizeMode mode, char key1, char key2) where T : GridColumn
        {
            column.AutoSizeMode = mode;
        }

        [SecuritySafeCritical]
        internal static void SetEnableFiltering<T>(T column, DevComponents.DotNetBar.SuperGrid.Style.Tbool value, short key1, int key2) where T : GridColumn
        {
            column.EnableFiltering = value;
        }

        [SecuritySafeCritical]
        internal static void SetFilledValues<T>(T order, double value, int key1, char key2) where T : RealMarketOrder
        {
            // The key pair chooses the member to set. For example, key1 98 with key2 (char)0 gives
            // 98 - 97 = 1, which writes FilledQuantity. Any selector other than 0 or 1 leaves the
            // order unchanged.
            int selector = (key1 ^ key2) - 97;
            if (selector == 0)
            {
                order.FilledPrice = value;
            }
            else if (selector == 1)
            {
                order.FilledQuantity = value;
            }
        }

        [SecuritySafeCritical]
        internal static bool AreChartSelectionsEqual<T0, T1>(T0 first, T1 second, short key1, char key2) where T0 : ChartSelection where T1 : ChartSelection
        {
            // Both sides are cast to ChartSelection, so this uses the == chosen for that static
            // type, which is reference equality unless ChartSelection overloads the operator.
            return (ChartSelection)first == (ChartSelection)second;
        }

        [SecuritySafeCritical]
        internal static RealMarketOrder GetRealMarketOrderById(Guid id, char key1, int key2)
        {
            return RealMarketOrder.GetByID(id);
        }

        [SecuritySafeCritical]
        internal static int GetRectangleTop(ref Rectangle rectangle, int key1, char key2)
        {
            // Takes the rectangle by ref, so the struct is read in place without being copied.
            return rectangle.Top;
        }

        [SecuritySafeCritical]
        internal static void SetBarDate<T>(T bar, DateTime date, short key1, char key2) where T : BarInterface
        {
            bar.Date = date;
        }

        [SecuritySafeCritical]
        internal static double GetBarClose<T>(T bar, short key1, char key2) where T : BarInterface
        {
            return bar.Close;
        }

        [SecuritySafeCritical]
        internal static bool IsLetterChar(char value, char key1, int key2)
        {
            return char.IsLetter(value);
        }

        [SecuritySafeCritical]
        internal static void InvokeOrderStatusHandler<T0, T1, T2>(T2 handler, T0 feed, T1 order, char key1, char key2) where T0 : IDataFeed where T1 : RealMarketOrder where T2 : OrderStatusNotificationHandler
        {
            // A null handler throws a NullReferenceException here; the feed and the order are
            // passed through unchanged.
            handler.Invoke(feed, order);
        }

        [SecuritySafeCritical]
        internal static Assembly GetRequestingAssembly<T>(T args, int key1, char key2) where T : ResolveEventArgs
        {
            return args.RequestingAssembly;
        }

        [SecuritySafeCritical]
        internal static int ReadStream<T>(T stream, byte[] buffer, int offset, int count, int key1, int key2) where T : Stream
        {
            // Per Stream.Read, the result can be smaller than count and is 0 at the end of the
            // stream, so callers that need count bytes must loop.
            return stream.Read(buffer, offset, count);
        }

        // Nested Types
        internal sealed class FeedState
        {
            // Fields
            internal Evdalor.Evdalor broker;
            /// <summary>
            /// Keyed by string, with concurrent dictionaries so several threads can read and write
            /// entries without extra locking.
            /// </summary>
            internal ConcurrentDictionary<string, CodeTable> symbolCache;
            internal ConcurrentDictionary<string, int> countCache;
            internal ControlData resources;
            internal ThreadSafeBool isRunning;
            internal ThreadSafeLong lastUpdate;
            internal ConcurrentDictionary<string, Tick> tickCache;
            /// <summary>
            /// The worker thread is stored together with isRunning and lastUpdate, which use
            /// thread-safe wrapper types, so those values can be shared with it.
            /// </summary>
            internal Thread workerThread;
            internal NewQuoteHandler quoteHandler;
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder the fields, so this struct cannot be marshalled
        /// to unmanaged code with a fixed layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct PanelControls
        {
            internal Color gridColor;
            internal Evdalor.Evdalor broker;
            internal Side side;
            internal IContainer components;
            internal PanelEx panel;
            internal beeDoubleInput firstInput;
            internal ExpandablePanel expandablePanel;
            internal System.Windows.Forms.Label statusLabel;
            internal beeDoubleInput secondInput;
            internal beeDoubleInput thirdInput;
            internal ButtonX actionButton;
            internal beeDoubleInput fourthInput;
        }
    }
}
