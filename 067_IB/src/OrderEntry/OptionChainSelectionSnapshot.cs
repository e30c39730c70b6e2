/*
 * Extends the base trading-class and expiry selection with a nullable expiry value, and hosts a
 * set of small static forwarding helpers. Most helpers take their target object first and do one
 * property read or write or one library call. A few choose between several operations by XOR-ing
 * two numeric arguments and subtracting a fixed offset; any result outside the handled cases falls
 * back to a default. The only instance state is the expiry value, which Clone carries over
 * together with the trading class and the visibility flag. Three nested holders group control
 * references for a disclaimer view, a header and a history grid view.
 */
using System;
using System.IO;

namespace OrderEntry
{
    /// <summary>
    /// The only state added to the base selection is the nullable expiry value, so Clone must copy
    /// it explicitly for it to survive a copy.
    /// </summary>
    internal sealed class OptionChainSelectionSnapshot : DataFeed.OptionChainTradingClassExpirySelection
    {
        // Its string table is not in the source, so its decoders return no text.
        internal static string DecodeTypeString(Type key1, int key2, char key3, int key4)
        {
            return string.Empty;
        }

        internal static string DecodeAssemblyString(object key1, int key2, int key3)
        {
            return string.Empty;
        }

        /// <summary>
        /// The constructor sets only the base members, so the expiry value stays null until
        /// SetExpiryValue is called.
        /// </summary>
        public OptionChainSelectionSnapshot(string tradingClass, DateTime expiry)
            : base(tradingClass, expiry)
        {
        }
        

        public override object Clone()
        {
           // The copy's expiry comes from AccountDetailsView.GetExpiry applied to this instance
           // rather than being read from a base member, and the two char arguments are passed
           // unchanged.
           OptionChainSelectionSnapshot _res = new OptionChainSelectionSnapshot(base.TradingClass, AccountDetailsView.GetExpiry(this, '\u0152', '\u016D'));
            _res.ShowTradingClass = this.ShowTradingClass;
            // Without this step the clone would carry a null expiry value, because the constructor
            // never sets it.
            _res.SetExpiryValue(this.GetExpiryValue());
            
          
            return _res;
        }

        /// <summary>
        /// Null means no value has been set, and the setter accepts any double, including negatives
        /// and NaN.
        /// </summary>
        private double? expiryValue;
        [System.Runtime.CompilerServices.SpecialName]
		public double? GetExpiryValue()
		{
			return this.expiryValue;
		}

        [System.Runtime.CompilerServices.SpecialName]
		public void SetExpiryValue(double? value)
		{
			this.expiryValue = value;
		}

        /// <summary>
        /// Here ordinal is the zero-based column index in the current row.
        /// </summary>
        internal static DateTime ReadDateTime<T0>(T0 reader, int ordinal, short e, short f) where T0 : System.Data.Common.DbDataReader
        {
            return reader.GetDateTime(ordinal);
        }

        /// <summary>
        /// The parameter's Value is typed as object, so a value-type argument is boxed when it is
        /// stored.
        /// </summary>
        internal static void SetParameterValue<T0, T1>(T0 parameter, T1 value, int e, char f) where T0 : System.Data.Common.DbParameter
        {
            parameter.Value = value;
        }

        /// <summary>
        /// Reads the static calneVo.UserInfo.Admin flag, so the result depends on global state
        /// rather than on the arguments.
        /// </summary>
        internal static bool IsAdminUser(int b, int c)
        {
            return calneVo.UserInfo.Admin;
        }

        internal static string ApplyStringOperation<T0>(T0 value, short c, short e) where T0 : class
        {
            // The cast throws InvalidCastException when value is not a string; a null value passes
            // through as null.
            string text = (string)(object)value;
            // The case comes from (c ^ e) - 8. For example, c = 9 and e = 1 give 8 - 8 = 0, the
            // directory name; c = 12 and e = 0 give 4, so the whole file is read. Any other
            // result, negatives included, returns null.
            switch ((c ^ e) - 8)
            {
                case 0:
                    return Path.GetDirectoryName(text);
                case 1:
                    return System.Web.HttpUtility.UrlEncode(text);
                case 2:
                    return Path.GetFileNameWithoutExtension(text);
                case 3:
                    return Uri.EscapeDataString(text);
                case 4:
                    return File.ReadAllText(text);
                default:
                    return null;
            }
        }

        internal static void SetFilterMatchType<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.FilterMatchType matchType, char e, int f) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.FilterMatchType = matchType;
        }

        internal static void SetCellValue<T0, T1>(T0 cell, T1 value, short e, int f) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            cell.Value = value;
        }

        internal static int FindComboIndex<T0, T1>(T0 combo, T1 text, int e, int f) where T0 : System.Windows.Forms.ComboBox where T1 : class
        {
            // Returns -1 when no item matches; the WinForms exact-match lookup ignores letter
            // case.
            return combo.FindStringExact((string)(object)text);
        }

        internal static object GetSelectedItem<T0>(T0 combo, int c, short e) where T0 : System.Windows.Forms.ComboBox
        {
            return combo.SelectedItem;
        }

        internal static void SetDrawMode<T0>(T0 combo, System.Windows.Forms.DrawMode drawMode, int e, char f) where T0 : System.Windows.Forms.ComboBox
        {
            combo.DrawMode = drawMode;
        }

        internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 control, short c, int e) where T0 : DevComponents.Editors.VisualControlBase
        {
            return control.BackgroundStyle;
        }

        internal static DevComponents.Editors.InputButtonSettings GetButtonSettings<T0>(T0 input, int c, int e) where T0 : DevComponents.Editors.NumericInputBase
        {
            // Returns the settings of the free-text button, not a general button-settings object.
            return input.ButtonFreeText;
        }

        internal static string GetContractField<T0>(T0 contract, char c, int e) where T0 : IBApi.Contract
        {
            // The case comes from (e ^ c) - 94. For example, e = 95 and c = 1 give 94 - 94 = 0,
            // the combo legs description; an XOR result of 95 gives the last trade date or
            // contract month, and anything else gives null.
            switch ((e ^ c) - 94)
            {
                case 0:
                    return contract.ComboLegsDescription;
                case 1:
                    return contract.LastTradeDateOrContractMonth;
                default:
                    return null;
            }
        }

        internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, int f, short k) where T0 : Stream
        {
            // Returns the stream's new position, and throws NotSupportedException on a stream that
            // cannot seek.
            return stream.Seek(offset, origin);
        }

        internal static string[] SplitString<T0>(T0 text, char[] separators, StringSplitOptions options, int f, int k) where T0 : class
        {
            return ((string)(object)text).Split(separators, options);
        }

        internal static DateTime GetCurrentTime(short b, char c)
        {
            // The case comes from (c ^ b) - 4. For example, b = 4 and c = 0 give local time, b = 5
            // and c = 0 give UTC, and every other pair gives default(DateTime), which is
            // DateTime.MinValue.
            switch ((c ^ b) - 4)
            {
                case 0:
                    return DateTime.Now;
                case 1:
                    return DateTime.UtcNow;
                default:
                    return default(DateTime);
            }
        }

        internal static string GetTradingClass<T0>(T0 selection, char c, int e) where T0 : DataFeed.OptionChainTradingClassExpirySelection
        {
            return selection.TradingClass;
        }

        internal static void SetTradingClass<T0, T1>(T0 selection, T1 value, char e, char f) where T0 : DataFeed.OptionChainTradingClassExpirySelection where T1 : class
        {
            selection.TradingClass = (string)(object)value;
        }

        internal static string GetExceptionMessage<T0>(T0 exception, short c, char e) where T0 : Exception
        {
            return exception.Message;
        }

        internal static byte[] ReadFileBytes<T0>(T0 path, int c, int e) where T0 : class
        {
            return File.ReadAllBytes((string)(object)path);
        }

        internal static System.Xml.XmlElement SelectXmlElement<T0, T1>(T1 node, T0 name, char e, char f) where T0 : class where T1 : System.Xml.XmlNode
        {
            // The XmlNode indexer returns the first child element with that name, or null when
            // there is none.
            return node[(string)(object)name];
        }

        internal static string ToLowerText<T0>(T0 text, int c, char e) where T0 : class
        {
            // ToLower without arguments uses the current culture, so the result can differ between
            // machine locales.
            return ((string)(object)text).ToLower();
        }

        internal static void ReloadSettings<T0>(T0 settings, int c, int e) where T0 : System.Configuration.ApplicationSettingsBase
        {
            // The case comes from (c ^ e) - 10. For example, c = 10 and e = 0 reload the stored
            // values and drop unsaved changes, c = 11 and e = 0 upgrade from a previous version's
            // settings, and any other pair does nothing.
            switch ((c ^ e) - 10)
            {
                case 0:
                    settings.Reload();
                    break;
                case 1:
                    settings.Upgrade();
                    break;
            }
        }

        internal static bool ShouldShowDisclaimer(int b, int c)
        {
            // The case comes from (b ^ c) - 23. A result of 23 reads the disclaimer setting, 24
            // returns Thread.Yield, which is true only when the OS switched to another thread, and
            // every other pair returns true.
            switch ((b ^ c) - 23)
            {
                case 0:
                    return beeSettings.IB.ShowDisclaimer;
                case 1:
                    return System.Threading.Thread.Yield();
                default:
                    return true;
            }
        }

        internal static DataFeed.FuturesSymbol GetFuturesSymbol<T0>(T0 block, int c, char e) where T0 : DataFeed.ctlInfoFutureBlock
        {
            return block.Symbol;
        }

        internal static string GetPaperMessage(int b, short c)
        {
            return DataFeed.DataFeedUtils.GetPaperTradingOnlyMessage();
        }

        internal static void SetFilledPrice<T0>(T0 order, double price, char e, int f) where T0 : DataFeed.RealMarketOrder
        {
            order.FilledPrice = price;
        }

        internal static DataFeed.SymbolSelection GetSymbolSelection<T0>(T0 order, int c, char e) where T0 : DataFeed.SingleRealMarketOrder
        {
            return order.Symbol;
        }

        internal static int GetLength<T0>(T0 text, char c, char e) where T0 : class
        {
            // A null text throws NullReferenceException rather than returning zero.
            return ((string)(object)text).Length;
        }

        internal static TimeZoneInfo GetTimeZone(char b, int c)
        {
            return TimeZoneInfo.Local;
        }

        internal static string GetSide<T0>(T0 execution, int c, short e) where T0 : IBApi.Execution
        {
            return execution.Side;
        }

        internal static bool SaveCache<T0, T1>(T1 cache, T0 path, int e, short f) where T0 : class where T1 : DataFeed.SymbolSelectionCache
        {
            // Returns the result of SaveToFile unchanged.
            return cache.SaveToFile((string)(object)path);
        }

        internal static void DeleteDirectory<T0>(T0 path, bool recursive, int e, char f) where T0 : class
        {
            // When recursive is false, Directory.Delete throws IOException if the directory is not
            // empty.
            Directory.Delete((string)(object)path, recursive);
        }

        internal static long GetTickTime<T0>(T0 tick, char c, char e) where T0 : IBApi.HistoricalTick
        {
            return tick.Time;
        }

        /// <summary>
        /// The handler is cast to the NewMultiLegQuoteHandler delegate type; a handler of another
        /// type throws InvalidCastException, and a null handler throws NullReferenceException.
        /// </summary>
        internal static void InvokeMultiLegTick<T0, T1>(T1 handler, T0 tick, char e, short f) where T0 : DataFeed.MultiLegTick where T1 : class
        {
            ((DataFeed.NewMultiLegQuoteHandler)(object)handler).Invoke(tick);
        }

        internal static DataFeed.SymbolSelection GetTickSymbolSelection<T0>(T0 tick, short c, short e) where T0 : DataFeed.Tick
        {
            return tick.SymbolSelection;
        }

        internal static string GetPeriodicityText(DataFeed.Periodicity periodicity, int interval, int e, char f)
        {
            // The title text is built entirely by ChartSelection.GetPeriodicityTitle from the
            // periodicity and the interval.
            return DataFeed.ChartSelection.GetPeriodicityTitle(periodicity, interval);
        }

        internal static void SetSorted<T0>(T0 combo, bool sorted, char e, char f) where T0 : System.Windows.Forms.ComboBox
        {
            // Turning Sorted on makes the combo keep its items in alphabetical order, so any index
            // found earlier may no longer point to the same item.
            combo.Sorted = sorted;
        }

        internal static bool ContainsItem<T0, T1>(T0 items, T1 item, short e, char f) where T0 : DevComponents.DotNetBar.SubItemsCollection where T1 : DevComponents.DotNetBar.BaseItem
        {
            return items.Contains(item);
        }

        internal static void RemoveItem<T0, T1>(T0 items, T1 item, short e, int f) where T0 : DevComponents.DotNetBar.SubItemsCollection where T1 : DevComponents.DotNetBar.BaseItem
        {
            items.Remove(item);
        }

        internal static void SetBorderRightWidth<T0>(T0 style, int width, int e, char f) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderRightWidth = width;
        }

        internal static void SetDeposit<T0, T1>(T0 parameters, T1 value, char e, int f) where T0 : DataFeed.BrokerOrderParameters where T1 : class
        {
            parameters.Deposit = (string)(object)value;
        }

        internal static void SetColumnAutoSizeMode<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode mode, int e, int f) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ColumnAutoSizeMode = mode;
        }

        internal static System.Drawing.Color GetGreenColor(short b, short c)
        {
            return System.Drawing.Color.Green;
        }

        internal static object GetResourceObject<T0, T1>(T1 manager, T0 name, short e, char f) where T0 : class where T1 : System.Resources.ResourceManager
        {
            // ResourceManager.GetObject returns null when no resource has that name.
            return manager.GetObject((string)(object)name);
        }

        internal static object GetCellValue<T0>(T0 cell, short c, short e) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return cell.Value;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridRow GetCellRow<T0>(T0 cell, short c, char e) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return cell.GridRow;
        }

        /// <summary>
        /// Groups references to the disclaimer view's controls; every field is null until something
        /// assigns it.
        /// </summary>
        internal sealed class DisclaimerControls
        {
            internal DevComponents.DotNetBar.PanelEx MainPanel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.PictureBox LogoBox;
            internal System.Windows.Forms.Panel ContentPanel;
            internal System.Windows.Forms.Label DescriptionLabel;
            internal System.Windows.Forms.Label FooterLabel;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX AcceptCheckBox;
            internal DevComponents.DotNetBar.ButtonX OkButton;
            internal beeUI.beeSuperGrid GridControl;

            internal DisclaimerControls()
            {
            }
        }

        /// <summary>
        /// Auto layout lets the runtime order the fields. Because this is a struct, assigning to a
        /// field of a copy leaves the original unchanged.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(
            System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct HeaderControls
        {
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.PanelEx HeaderPanel;
            internal System.Windows.Forms.PictureBox LogoPicture;
            internal System.Windows.Forms.Label TitleLabel;
            internal DevComponents.DotNetBar.ButtonX CloseButton;
            internal System.Windows.Forms.LinkLabel WebsiteLink;
        }

        [System.Runtime.InteropServices.StructLayout(
            System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct HistoryGridControls
        {
            internal calneVo.ThreadSafeObject<DevComponents.DotNetBar.SuperGrid.GridRow> RowCache;
            internal calneVo.ThreadSafeObject<global::DataFeed.SymbolSelection> SelectionCache;
            /// <summary>
            /// The global:: qualifiers keep DataFeed referring to the namespace, because this
            /// struct declares a field with that name.
            /// </summary>
            internal global::IB.IBDataFeed DataFeed;
            internal DevComponents.DotNetBar.SuperGrid.GridRow CurrentRow;
            internal DevComponents.DotNetBar.ButtonX RunButton;
            internal beeUI.beeSuperGrid HistoryGrid;
            internal DevComponents.DotNetBar.SuperTabControl MainTabs;
            internal DevComponents.DotNetBar.SuperTabItem DataTab;
            internal DevComponents.DotNetBar.SuperTabItem SettingsTab;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx SymbolCombo;
            internal DevComponents.DotNetBar.Controls.TextBoxX StartDateBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX EndDateBox;
            internal beeUI.beeDoubleInput PriceInput;
            internal DevComponents.DotNetBar.Controls.TextBoxX ExchangeBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX CurrencyBox;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx TypeCombo;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx PeriodCombo;
        }
    }

}
