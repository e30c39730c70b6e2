/*
 * Wraps single library calls (array split, substring search, number and date parsing, time-span
 * negation, culture number format, the UTC zone, a session's last price, setting one bar field)
 * behind a check that two key arguments XOR to a fixed constant; when they don't, each returns a
 * fallback such as null, default, true or a fixed constant. Nested classes capture the owning
 * window plus values for grid filtering, loading a symbol selection into the controls and toggling
 * multi-select. Each nested class's static constructor calls AttachResourceResolver before the
 * type is first used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace SymbolSelection
{
    internal sealed partial class AssemblyResolver : DataFeed.SymbolSelectionWindow
    {
        /// <summary>
        /// Picks which bar field receives value from (key2 ^ key1) - 58: 0 sets Open, 1 High, 2
        /// Close, 3 Volume. For example key1 = 0 and key2 = 59 gives 1, so High is set. Any other
        /// result leaves the bar unchanged, and no key pair reaches Low.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void FillBar<T0>(T0 bar, double value, short key1, int key2) where T0 : DataFeed.BarInterface
        {
            switch ((key2 ^ key1) - 58)
            {
                case 0:
                    bar.Open = value;
                    break;
                case 1:
                    bar.High = value;
                    break;
                case 2:
                    bar.Close = value;
                    break;
                case 3:
                    bar.Volume = value;
                    break;
            }
        }

        /// <summary>
        /// Splits only when key1 ^ key2 equals 115, otherwise returns null. text is cast with as,
        /// so a non-string argument reaches Split as null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string[] SplitText<T0>(T0 text, char[] separators, StringSplitOptions options, int key1, char key2) where T0 : class
        {
            if ((key1 ^ key2) - 115 == 0)
            {
                return (text as string).Split(separators, options);
            }
            return null;
        }

        /// <summary>
        /// With mismatched keys this returns 1, which callers cannot tell apart from a real match
        /// at index 1.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int IndexOfText<T0, T1>(T1 text, T0 value, short key1, short key2) where T0 : class where T1 : class
        {
            if ((key2 ^ key1) - 33 == 0)
            {
                return (text as string).IndexOf(value as string);
            }
            return 1;
        }

        /// <summary>
        /// With mismatched keys this returns true and leaves result at whatever the caller passed
        /// in by ref.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool TryParseDouble<T0, T1>(T1 text, NumberStyles styles, T0 provider, ref double result, int key1, short key2) where T0 : IFormatProvider where T1 : class
        {
            if ((key1 ^ key2) - 55 == 0)
            {
                return double.TryParse(text as string, styles, provider, out result);
            }
            return true;
        }

        /// <summary>
        /// DateTime.Parse throws on unparsable text; only a key mismatch yields default(DateTime)
        /// instead.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static DateTime ParseDate<T0, T1>(T1 text, T0 provider, char key1, int key2) where T0 : IFormatProvider where T1 : class
        {
            if ((key1 ^ key2) - 5 == 0)
            {
                return DateTime.Parse(text as string, provider);
            }
            return default(DateTime);
        }

        [System.Security.SecuritySafeCritical]
        internal static TimeSpan NegateTimeSpan(TimeSpan value, char key1, int key2)
        {
            if ((key1 ^ key2) - 67 == 0)
            {
                return -value;
            }
            return default(TimeSpan);
        }

        /// <summary>
        /// Hands back the culture's own NumberFormat object when the keys match, or null when they
        /// don't.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static NumberFormatInfo GetNumberFormat<T0>(T0 culture, int key1, short key2) where T0 : CultureInfo
        {
            if ((key1 ^ key2) - 102 == 0)
            {
                return culture.NumberFormat;
            }
            return null;
        }

        /// <summary>
        /// The keys are XORed in the reverse order here, which gives the same result because XOR is
        /// commutative.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static TimeZoneInfo FindTimeZone(int key1, char key2)
        {
            if ((key2 ^ key1) - 47 == 0)
            {
                return TimeZoneInfo.Utc;
            }
            return null;
        }

        /// <summary>
        /// When the keys don't match this returns a fixed constant instead of reading session.Last.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static float GetLastPrice<T0>(T0 session, short key1, int key2) where T0 : ddfplus.Session
        {
            if ((key1 ^ key2) - 61 == 0)
            {
                return session.Last;
            }
            return 1.2723247f;
        }

        [System.Serializable]
        private sealed class EventHandlerCache
        {
            public static readonly EventHandlerCache Instance;

            /// <summary>
            /// Static, so a handler stored here is shared by every window rather than held per
            /// instance.
            /// </summary>
            public static EventHandler<GridGetCellFormattedValueEventArgs> CellFormattedValueHandler;

            public static EventHandler<GridGetCellStyleEventArgs> CellStyleHandler;

            /// <summary>
            /// Attaches the resolver before creating Instance, so the instance is built after the
            /// hook is in place.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            static EventHandlerCache()
            {
                AssemblyResolver.AttachResourceResolver();
                Instance = new EventHandlerCache();
            }
        }

        private sealed class FilterCategoryClosure
        {
            public AssemblyResolver Owner;

            public int Category;

            /// <summary>
            /// Groups the primary grid's rows by Category on the Securities column, then
            /// auto-selects the row when it is the only one left visible.
            /// </summary>
            internal void Apply()
            {
                AssemblyResolver.FindGroup<beeUI.beeSuperGrid, GridItemsCollection, object>(Owner.controls.grid, BarChart.Resources.BarChart.GetRows<GridContainer>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(Owner.controls.grid, 115, 6), '̤', 882), Category, SecuritiesColumns.Securities, false, 749, 'ʏ');
                Owner.controls.grid.AutoSelectRowIfOnlyVisible(Owner.controls.grid.PrimaryGrid);
            }

            [System.Security.SecuritySafeCritical]
            static FilterCategoryClosure() => AssemblyResolver.AttachResourceResolver();
        }

        private sealed class FilterCategoriesClosure
        {
            public AssemblyResolver Owner;

            public IList<int> Categories;

            public Func<object, bool> Matcher;

            /// <summary>
            /// Checks the owner window's current filterCategories, not this closure's Categories.
            /// </summary>
            internal bool IsOwnerCategory(int category)
            {
                return Owner.filterCategories.Contains(category);
            }

            internal bool IsSelectedCategory(int category)
            {
                return Categories.Contains(category);
            }

            /// <summary>
            /// Matcher is built once and reused on later calls; a caller may also preset it to swap
            /// in a different test.
            /// </summary>
            internal void Apply()
            {
                if (Matcher == null)
                {
                    Matcher = new Func<object, bool>(MatchesCategory);
                }
                Owner.controls.grid.SearchForGroup(BarChart.Resources.BarChart.GetRows<GridContainer>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(Owner.controls.grid, 1019, 910), 'Α', 967), Matcher, SecuritiesColumns.Securities, false);
                Owner.controls.grid.AutoSelectRowIfOnlyVisible(Owner.controls.grid.PrimaryGrid);
            }

            /// <summary>
            /// Turns a grid cell value into an int category and tests it against Categories. Null
            /// values and a null Categories list never match.
            /// </summary>
            internal bool MatchesCategory(object value)
            {
                if (value == null)
                {
                    return false;
                }
                if (Categories == null)
                {
                    return false;
                }
                int category = int.MinValue;
                if (value is string)
                {
                    string text = value as string;
                    // Text for which PathIsUsable reports true is rejected before any parsing.
                    if (LoginSettingsPanel.PathIsUsable<string>(text, 'ş', 278))
                    {
                        return false;
                    }
                    // Text that TryParseInt rejects, such as "abc", does not match.
                    if (!BarChart.Resources.BarChart.TryParseInt<string>(text, ref category, 'ʉ', 648))
                    {
                        return false;
                    }
                }
                else if (value is long)
                {
                    category = (int)(long)value;
                }
                else
                {
                    // Unboxing succeeds only for a boxed int (or an enum based on int); a boxed
                    // short or double throws here and returns false.
                    try
                    {
                        category = (int)value;
                    }
                    catch
                    {
                        return false;
                    }
                }
                return Categories.Contains(category);
            }

            [System.Security.SecuritySafeCritical]
            static FilterCategoriesClosure() => AssemblyResolver.AttachResourceResolver();
        }

        private sealed class InitializeClosure
        {
            public DataFeed.SymbolSelection Selection2;

            public AssemblyResolver Owner;

            /// <summary>
            /// Copies a stored symbol selection into the window's controls and then locates its
            /// grid row.
            /// </summary>
            internal void Apply()
            {
                // Stops before touching any control when CompareSymbolSelections reports true for
                // Selection2 against null.
                if (AssemblyResolver.CompareSymbolSelections<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(Selection2, null, 914, 'ϥ'))
                {
                    return;
                }
                int side = default;
                // SecurityType decides the side combo value; text that fails to parse, for example
                // "x", falls back to side 1.
                if (!BarChart.Resources.BarChart.TryParseInt<string>(Selection2.SecurityType, ref side, 'Ϛ', 987))
                {
                    side = 1;
                }
                LoginSettingsPanel.SetControlLabel<Control, string>(Owner.controls.symbolLabel, Selection2.Symbol, 231, 135);
                LoginSettingsPanel.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(Owner.numericInput, Selection2.PointValue, 244, 151);
                LoginSettingsPanel.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(Owner.controls.lotSizeInput, Selection2.LotSize, 765, 670);
                BarChart.Resources.BarChart.SelectValue<ComboBoxEx>(Owner.filterComboBox, Selection2.TickID, 399, 464);
                BarChart.Resources.BarChart.SelectValue<ComboBoxEx>(Owner.controls.brokerCostsComboBox, Selection2.BrokerCostsID, 583, 536);
                BarChart.Resources.BarChart.SelectValue<ComboBoxEx>(Owner.sideComboBox, side, 999, 952);
                // Both numeric inputs are refreshed only after their values and the combo
                // selections have been set.
                SymbolPickerWindow.RefreshInput<beeUI.beeDoubleInput>(Owner.numericInput, 917, 1023);
                SymbolPickerWindow.RefreshInput<beeUI.beeDoubleInput>(Owner.controls.lotSizeInput, 182, 220);
                // Writes a default timezone back into Selection2 itself, chosen by side, so the
                // caller's selection object is changed.
                if (LoginSettingsPanel.PathIsUsable<string>(Selection2.Timezone, 'ǖ', 415))
                {
                    if (side == 1)
                    {
                        Selection2.Timezone = LoginSettingsPanel.DecodeString(604231269, 5, 6L, 5L);
                    }
                    else
                    {
                        Selection2.Timezone = LoginSettingsPanel.DecodeString(604231288, 0, 0L, 13L);
                    }
                }
                Owner.SelectComboItemByValue(Selection2.Timezone);
                // An empty ID, or one equal to the decoded constant, leaves containerRow
                // untouched.
                if (string.IsNullOrEmpty(Selection2.ID))
                {
                    return;
                }
                if (Selection2.ID == LoginSettingsPanel.DecodeString(604231320, 8, 7L, 13L))
                {
                    return;
                }
                Owner.containerRow = Owner.FindGridRowForSecurity(Selection2);
            }

            [System.Security.SecuritySafeCritical]
            static InitializeClosure() => AssemblyResolver.AttachResourceResolver();
        }

        private sealed class SupportMultipleClosure
        {
            public AssemblyResolver Owner;

            public bool Multiple;

            internal void Apply()
            {
                // Stores the flag on the window and sets the grid panel's MultiSelect to the same
                // value, keeping the two in step.
                Owner.supportMultiple = Multiple;
                SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(Owner.controls.grid, 3, 118).MultiSelect = Multiple;
            }

            [System.Security.SecuritySafeCritical]
            static SupportMultipleClosure() => AssemblyResolver.AttachResourceResolver();
        }

        private sealed partial class ShowOnlyCustomClosure
        {
            /// <summary>
            /// The window whose controls this closure acts on.
            /// </summary>
            public AssemblyResolver Window;

            /// <summary>
            /// Flag captured for the owning window when this closure is built.
            /// </summary>
            public bool OnlyCustom;
        }
    }
}
