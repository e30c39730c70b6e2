/*
 * Holds one contract's latest prices and description, and gathers static helpers that each reach a
 * single member on WinForms, DotNetBar, grid, broker-client or feed objects: reading or setting
 * one property, attaching one event handler, or calling one method. Most helpers take their target
 * as a generic parameter constrained to the type that declares the member, and pass their other
 * arguments straight through. Three helpers instead choose their member with a switch on key XOR
 * selector minus a fixed offset. Three nested structs group the controls and state fields used by
 * a grid form, a result panel and an input form.
 */
namespace App.Trading
{
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using DevComponents.Editors;
    using DevComponents.Editors.DateTimeAdv;
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal sealed class ContractRecord
    {
        /// <summary>
        /// Stays null until a caller assigns it; the price fields below start at 0 until set.
        /// </summary>
        public IBApi.Contract Contract;
        public double Bid;
        public double Ask;
        public double Last;
        public double Open;
        public double High;
        public double Low;
        /// <summary>
        /// Starts as an empty string, so callers reading it before assignment get text rather than
        /// null.
        /// </summary>
        public string Description = string.Empty;

        public ContractRecord()
        {
        }

        internal static bool CheckHandleCreated<T0>(T0 control, short selector, short key) where T0: Control
        {
            return control.IsHandleCreated;
        }

        /// <summary>
        /// Throws NullReferenceException when T0 is a reference type and value is null.
        /// </summary>
        internal static string ConvertToText<T0>(T0 value, short selector, short key)
        {
            return value.ToString();
        }

        internal static bool IsControlDisposing<T0>(T0 control, int key, char selector) where T0: Control
        {
            return control.Disposing;
        }

        /// <summary>
        /// Hands current and total unchanged to the form's own NotifyProgress.
        /// </summary>
        internal static void ReportSymbolProgress<T0>(T0 form, int current, int total, char selector, short key) where T0: FrmSymbolsCreation
        {
            form.NotifyProgress(current, total);
        }

        internal static string GetControlText<T0>(T0 control, int key, short selector) where T0: Control
        {
            return control.Text;
        }

        /// <summary>
        /// The double cast through object makes a string argument pass through and null become a
        /// null Class; any other reference type throws InvalidCastException at run time.
        /// </summary>
        internal static void SetElementClass<T0, T1>(T0 style, T1 value, char selector, int key) where T0: ElementStyle where T1: class
        {
            style.Class = (string) (object) value;
        }

        internal static void SetFormattingEnabled<T0>(T0 listControl, bool enabled, short selector, short key) where T0: ListControl
        {
            listControl.FormattingEnabled = enabled;
        }

        /// <summary>
        /// Same string cast as SetElementClass: a non-string exchange throws InvalidCastException.
        /// </summary>
        internal static void SetContractExchange<T0, T1>(T0 contract, T1 exchange, int key, short selector) where T0: IBApi.Contract where T1: class
        {
            contract.Exchange = (string) (object) exchange;
        }

        /// <summary>
        /// Returns DesignatedLocation or Exchange depending on key and selector, and null for any
        /// other combination.
        /// </summary>
        internal static string GetComboLegValue<T0>(T0 leg, short selector, short key) where T0: IBApi.ComboLeg
        {
            // With selector 0, key 60 gives 60 - 60 = 0 and returns DesignatedLocation; key 61
            // gives 1 and returns Exchange; key 62 falls to default.
            switch ((key ^ selector) - 60)
            {
                case 0:
                    return leg.DesignatedLocation;

                case 1:
                    return leg.Exchange;

                default:
                    return null;
            }
        }

        /// <summary>
        /// accountCode goes through the same string cast, so it must be a string or null.
        /// </summary>
        internal static void RequestAccountUpdates<T0, T1>(T0 client, bool subscribe, T1 accountCode, char selector, char key) where T0: IBApi.EClient where T1: class
        {
            client.reqAccountUpdates(subscribe, (string) (object) accountCode);
        }

        internal static void CancelMarketDepth<T0>(T0 client, int tickerId, bool isSmartDepth, char selector, int key) where T0: IBApi.EClient
        {
            client.cancelMktDepth(tickerId, isSmartDepth);
        }

        /// <summary>
        /// The generic order differs from the argument order, but the call passes format, arg0,
        /// arg1 and arg2 in their declared positions, each boxed to object.
        /// </summary>
        internal static void LogError<T0, T1, T2, T3, T4>(T4 logger, T0 format, T3 arg0, T1 arg1, T2 arg2, short key, char selector) where T0: class where T4: zalneBex.Logger
        {
            logger.ErrorFormat((string) (object) format, (object) arg0, (object) arg1, (object) arg2);
        }

        /// <summary>
        /// Left is the rectangle's X coordinate.
        /// </summary>
        internal static int GetRectangleLeft(ref Rectangle rectangle, char selector, int key)
        {
            return rectangle.Left;
        }

        /// <summary>
        /// Task.Delay treats -1 as an infinite wait and throws ArgumentOutOfRangeException for
        /// other negative values.
        /// </summary>
        internal static Task CreateDelayTask(int milliseconds, char selector, char key)
        {
            return Task.Delay(milliseconds);
        }

        /// <summary>
        /// Returns the year or the month of the date, or the fixed value 14 when the switch matches
        /// neither case.
        /// </summary>
        internal static int GetDateComponent(ref DateTime date, char selector, char key)
        {
            // Chars take part as their numeric codes: key 23 with selector 0 gives 0 and returns
            // Year; key 22 with selector 1 gives 23 - 23 = 0 too; key 24 with selector 0 gives 1
            // and returns Month.
            switch ((key ^ selector) - 23)
            {
                case 0:
                    return date.Year;

                case 1:
                    return date.Month;

                default:
                    return 14;
            }
        }

        internal static string GetConfigFilename<T0>(T0 exception, char selector, char key) where T0: ConfigurationException
        {
            return exception.Filename;
        }

        internal static void SetControlDock<T0>(T0 control, DockStyle dock, int key, int selector) where T0: Control
        {
            control.Dock = dock;
        }

        internal static long GetTickTime<T0>(T0 tick, int selector, int key) where T0: IBApi.HistoricalTickBidAsk
        {
            return tick.Time;
        }

        /// <summary>
        /// Throws OverflowException for NaN, infinities and doubles beyond the decimal range.
        /// </summary>
        internal static decimal ConvertToDecimal(double value, char selector, short key)
        {
            return (decimal) value;
        }

        internal static void SetOrderQuantity<T0>(T0 order, decimal quantity, int key, short selector) where T0: IBApi.Order
        {
            order.TotalQuantity = quantity;
        }

        internal static void AddFormClosedHandler<T1>(T1 form, FormClosedEventHandler handler, short selector, int key) where T1: Form
        {
            form.FormClosed += handler;
        }

        internal static void SetMultiLeg<T0, T1>(T1 request, T0 symbol, short selector, int key) where T0: MultiLegSymbol where T1: MultiLegOrderRequest
        {
            request.MultiLeg = symbol;
        }

        /// <summary>
        /// True for positive and negative infinity; NaN and finite values give false.
        /// </summary>
        internal static bool IsInfiniteValue(double value, short selector, char key)
        {
            return double.IsInfinity(value);
        }

        /// <summary>
        /// fileName must be a string or null; any other reference type fails the cast before
        /// loading starts.
        /// </summary>
        internal static OptionChain LoadOptionChain<T0>(T0 fileName, int key, short selector) where T0: class
        {
            return OptionChain.LoadFromFile((string) (object) fileName);
        }

        /// <summary>
        /// The writer's position advances by whatever SerializationSupport.Write emits for the
        /// selection.
        /// </summary>
        internal static void WriteSymbolSelection<T0, T1>(T0 writer, T1 selection, int key, short selector) where T0: BinaryWriter where T1: SymbolSelection
        {
            DataFeed.SerializationSupport.Write(writer, selection);
        }

        /// <summary>
        /// The as cast gives null, not an exception, when Tabs is not a SubItemsCollection.
        /// </summary>
        internal static SubItemsCollection GetSuperTabItems<T0>(T0 tabControl, short selector, char key) where T0: SuperTabControl
        {
            return tabControl.Tabs as SubItemsCollection;
        }

        /// <summary>
        /// value is boxed to object before the grid's SearchForGroup compares it; recursive is
        /// passed through unchanged.
        /// </summary>
        internal static int FindGroupIndex<T0, T1, T2>(T1 grid, T2 items, int column, T0 value, bool recursive, int key, int selector) where T1: beeSuperGrid where T2: GridItemsCollection
        {
            return grid.SearchForGroup(items, column, (object) value, recursive);
        }

        /// <summary>
        /// defaultValue is handed to GetBoolCell with the row and the boxed column.
        /// </summary>
        internal static bool GetRowBoolCell<T0, T1, T2>(T2 grid, T1 row, T0 column, bool defaultValue, char selector, int key) where T1: GridRow where T2: beeSuperGrid
        {
            return grid.GetBoolCell(row, (object) column, defaultValue);
        }

        internal static void SetLinkTabStop<T0>(T0 link, bool tabStop, int key, int selector) where T0: LinkLabel
        {
            link.TabStop = tabStop;
        }

        internal static void SetRowHeaderIndexOffset<T0>(T0 panel, int offset, int key, short selector) where T0: GridPanel
        {
            panel.RowHeaderIndexOffset = offset;
        }

        /// <summary>
        /// Sets exactly one of two panel flags, or nothing, depending on selector and key.
        /// </summary>
        internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, char selector, char key) where T0: GridPanel
        {
            // Key 26 with selector 0 gives 0 and sets ShowDropShadow; key 27 gives 1 and sets
            // ShowRowGridIndex; key 28 matches no case and leaves the panel unchanged.
            switch ((selector ^ key) - 26)
            {
                case 0:
                    panel.ShowDropShadow = value;
                    break;

                case 1:
                    panel.ShowRowGridIndex = value;
                    break;
            }
        }

        internal static void AddKeyUpHandler<T0>(T0 control, KeyEventHandler handler, int selector, int key) where T0: Control
        {
            control.KeyUp += handler;
        }

        internal static string GetSymbolCategory<T0>(T0 selection, int key, short selector) where T0: SymbolSelection
        {
            return selection.Category;
        }

        internal static void SetIntegerMinValue<T0>(T0 input, int minValue, char selector, int key) where T0: IntegerInput
        {
            input.MinValue = minValue;
        }

        /// <summary>
        /// Reads the picker's current DateTime Value.
        /// </summary>
        internal static DateTime BrokerUi<T0>(T0 input, char selector, int key) where T0: DateTimeInput
        {
            return input.Value;
        }

        internal static CellVisualStyles GetCellStyles<T0>(T0 styles, short selector, char key) where T0: DefaultVisualStyles
        {
            return styles.CellStyles;
        }

        /// <summary>
        /// Auto layout lets the runtime order these fields in memory as it chooses, so code must
        /// not rely on field order or offsets.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct GridFormControls
        {
            /// <summary>
            /// Run, pause, retry and poll state is kept next to the timer, handler and controls of
            /// one grid form.
            /// </summary>
            internal bool IsRunning,
                IsPaused;
            internal int RetryCount,
                PollInterval;
            internal System.Threading.Timer RefreshTimer;
            internal EventHandler RefreshRequested;
            internal IContainer Components;
            internal beeTableLayoutPanel LayoutPanel;
            internal System.Windows.Forms.Panel ContentPanel;
            internal CheckBoxX EnableCheckBox;
            internal ButtonX OkButton,
                CancelButton,
                ApplyButton;
            internal beeSuperGrid ResultGrid;
        }

        /// <summary>
        /// Holds one result panel's selection index, its controls and the WinForms timer used with
        /// them.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ResultPanelControls
        {
            internal int SelectedIndex;
            internal PictureBox StatusIcon;
            internal CheckBoxX ShowCheckBox;
            internal ButtonX CloseButton;
            internal LabelX MessageLabel;
            internal Label TitleLabel;
            internal System.Windows.Forms.Timer HideTimer;
        }

        /// <summary>
        /// Groups the labels, buttons, inputs and buy, sell, long and short combo items of one
        /// input form.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct InputFormControls
        {
            internal beeTableLayoutPanel MainLayout;
            internal Label NameLabel,
                TypeLabel,
                ExchangeLabel,
                CurrencyLabel,
                SymbolLabel,
                PriceLabel,
                QuantityLabel,
                DateLabel;
            internal ButtonX SaveButton,
                DeleteButton;
            internal PanelEx EditPanel;
            internal ComboBoxEx TypeComboBox;
            internal TextBoxX NameTextBox;
            internal ComboItem BuyItem,
                SellItem,
                LongItem,
                ShortItem;
            internal beeDoubleInput PriceInput,
                StopInput,
                LimitInput;
            internal TextBoxX NotesTextBox,
                CodeTextBox,
                DescriptionTextBox;
        }
    }
}
