/*
 * Static generic helpers each forward one call or property access to an object whose type is fixed
 * by the generic constraint: order, account and settings values, calendar, file-name, WinForms and
 * DotNetBar UI helpers, and SQLite parameters. Most ignore their trailing key arguments. Two of
 * them combine the two keys with XOR and use the result to choose which member to return. A nested
 * class pairs this panel with a symbol selection so that the selection can be reloaded into the
 * panel later.
 */
namespace DataImport {
    internal sealed partial class OrderEntryPanel : System.Windows.Forms.UserControl {
		#region Internal members


        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static void SetBirthDay<T0>(T0 bag, System.DateTime birthDay, short key1, int key2)
            where T0 : XRemoting.Data.LoginBag
        {
            // The two key arguments are never read; the value is passed straight to the property
            // setter.
            bag.BirthDay = birthDay;
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static void DisposeQueue<T0>(T0 queue, short key1, int key2)
            where T0 : XRemoting.Flow.MessageQueue
        {
            // Disposes the queue directly, so callers should not use the queue after this call.
            queue.Dispose();
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static string GetSymbolStorageName<T0>(T0 selection, char key1, char key2)
            where T0 : DataFeed.SymbolSelection
        {
            // The keys pick the result: an XOR of 78 returns the selection's name and 79 returns
            // its open-interest database file name. For example, key1 'N' (78) with key2 '\0'
            // gives 0 here and returns the name. Any other combination returns null.
            switch ((key1 ^ key2) - 78) {
                case 0:
                    return selection.Name;
                case 1:
                    return OpenInterest.OpenInterestDB.GetDbFileName(selection);
                default:
                    return null;
            }
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static void SetFilledQuantity<T0>(T0 order, double quantity, int key1, char key2)
            where T0 : DataFeed.RealMarketOrder
        {
            order.FilledQuantity = quantity;
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static string GetTriggerId<T0>(T0 order, char key1, int key2)
            where T0 : DataFeed.SingleRealMarketOrder
        {
            // The `as` cast returns null instead of throwing when TriggerID is null or is not a
            // string.
            return (object)order.TriggerID as string;
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static DataFeed.OrderRequest GetOrderResult<T0>(T0 form, int key1, char key2)
            where T0 : DataFeed.FrmGenericEditOrder
        {
            // Returns whatever Result holds on the form at the time of the call.
            return form.Result;
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static void SetZenvirelAccounts<T0, T1, T2>(T0 parameters, T2 account, T1 subAccount, char key, int selector)
            where T0 : DataFeed.BrokerOrderParameters
            where T1 : class
            where T2 : class
        {
            // Any non-zero selector sets the bond account and zero sets the cash account. Both
            // casts throw InvalidCastException if an argument is a non-null object that is not a
            // string, while null passes through as a null string.
            if (selector != 0) {
                parameters.SetZenvirelBondAccount((string)(object)account, (string)(object)subAccount);
            }
            else {
                parameters.SetZenvirelCashAccount((string)(object)account, (string)(object)subAccount);
            }
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static int GetFieldAsInt<T0>(T0 field, int key1, int key2)
            where T0 : XRemoting.Data.Field
        {
            return field.GetAsInt();
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static int GetStringLength<T0>(T0 text, char key1, short key2)
            where T0 : class
        {
            // A null argument throws NullReferenceException and a non-string argument throws
            // InvalidCastException, so callers must pass a real string.
            return ((string)(object)text).Length;
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static string GetLastAnagraphyDownload(int key1, char key2)
        {
            // The setting is read on every call, so a value saved after an earlier call is picked
            // up.
            return beeSettings.Zenvirel.LastAnagraphyDownload;
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static int GetWeekNumber<T0>(T0 calendar, System.DateTime date,
            System.Globalization.CalendarWeekRule rule, System.DayOfWeek firstDayOfWeek,
            short key1, short key2)
            where T0 : System.Globalization.Calendar
        {
            // The week number depends on both the rule and the first day of the week, so the same
            // date can fall in different weeks under different arguments.
            return calendar.GetWeekOfYear(date, rule, firstDayOfWeek);
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static char[] GetInvalidFileChars(char key1, short key2)
        {
            // Callers can test each character of a candidate file name against this array before
            // building a path.
            return System.IO.Path.GetInvalidFileNameChars();
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static int AddColumnStyle<T0, T1>(T1 styles, T0 style, short key1, char key2)
            where T0 : System.Windows.Forms.ColumnStyle
            where T1 : System.Windows.Forms.TableLayoutColumnStyleCollection
        {
            // Returns the index the style received in the collection, which callers can use to
            // find the style again.
            return styles.Add(style);
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color GetDefaultColor(char key1, short key2)
        {
            // Both keys are ignored, so every call returns Maroon.
            return System.Drawing.Color.Maroon;
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static void SetPredefinedColor<T0>(T0 tab, DevComponents.DotNetBar.eTabItemColor color,
            char key1, short key2)
            where T0 : DevComponents.DotNetBar.SuperTabItem
        {
            tab.PredefinedColor = color;
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SubItemsCollection GetSubItems<T0>(T0 item,
            char key1, short key2)
            where T0 : DevComponents.DotNetBar.BaseItem
        {
            return item.SubItems;
        }
        //...................................................................
        [System.Security.SecuritySafeCritical]
        internal static System.Data.SQLite.SQLiteParameter BuildOptionParameter<T0>(T0 statement, int key1,
            int key2)
            where T0 : OpenInterest.OpenInterestInsertStatement
        {
            // The XOR of the keys, minus 6, chooses the parameter. Results 0 to 3 map to trading
            // class, strike, implied volatility and delta. For example, key1 4 with key2 2 gives
            // 6, then 0, which returns TradingClass. Any other result returns null.
            switch ((key2 ^ key1) - 6) {
                case 0:
                    return statement.TradingClass;
                case 1:
                    return statement.Strike;
                case 2:
                    return statement.ImpliedVolatility;
                case 3:
                    return statement.Delta;
                default:
                    return null;
            }
        }

        #endregion Internal members

        #region Private nested classes

        private sealed class QuantityKey {
            #region Internal members

            /// <summary>
            /// Both fields are public and stay null after the parameterless constructor, so they
            /// must be set before Refresh is called.
            /// </summary>
            public OrderEntryPanel Owner;
            public DataFeed.SymbolSelection Selection;

            public QuantityKey() {
            }

            [System.Security.SecuritySafeCritical]
            static QuantityKey() {
                // The static constructor runs once, before the first instance is created, so the
                // resolver hook is in place before any QuantityKey exists.
                MarketOrderForm.EnsureResolverHooked();
            }

            internal void Refresh() {
                // Throws NullReferenceException if Owner has not been assigned.
                Owner.LoadSelection(Selection);
            }

            #endregion Internal members
        }// class QuantityKey

        #endregion Private nested classes
    }// class OrderEntryPanel
}// namespace DataImport
