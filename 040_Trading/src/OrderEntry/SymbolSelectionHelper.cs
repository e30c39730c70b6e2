/*
 * Wraps single platform and library operations (colour luminance, numeric input setup,
 * order-parameter comparison, copying and account, grid cells, double parsing, exception text, a
 * paper-trading setting, symbol-window flags and path helpers) in static methods that act only
 * when their two trailing key arguments XOR to an expected value. On a mismatch they do nothing or
 * return a fallback such as null, false, 2, or true for the paper-trading check. The methods share
 * no state, and the fields of the class and its nested holder carry no logic.
 */
using System;
using DataFeed;
using calneVo;
using System.ComponentModel;
using System.Drawing;
using DevComponents.Editors;
using System.Globalization;
using DevComponents.DotNetBar.SuperGrid;
namespace OrderEntry {
    sealed class SymbolSelectionHelper {
        public double MinimumValue;
        public double MaximumValue;
        public double StepValue;
        public double DefaultValue;
        public string Label = string.Empty;
        public SymbolSelectionHelper() {
        }
        internal static int GetColorLuminance(Color color, short key1, char key2) { return (key1 ^ key2) == 65 ? color.Luminance() : 2; }
        /// <summary>
        /// One entry point sets either of two properties: XOR 115 writes Value, XOR 116 writes
        /// Increment, and any other result leaves the input unchanged.
        /// </summary>
        internal static void SetDoubleInputValues<T0>(T0 input, double value, char key1, short key2) where T0 : DoubleInput { int key = key2 ^ key1; if (key == 115) input.Value = value; else if (key == 116) input.Increment = value; }
        internal static void SetDisplayFormat<T0, T1>(T1 input, T0 format, short key1, short key2) where T0 : class where T1 : NumericInputBase { if ((key1 ^ key2) == 105) input.DisplayFormat = (string)(object)format; }
        /// <summary>
        /// Both arguments are cast to BrokerOrderParameters so that type's == and != operators are
        /// used; XOR 115 tests equality, 116 inequality, and any other key returns false.
        /// </summary>
        internal static bool CompareOrderParameters<T0, T1>(T0 first, T1 second, short key1, int key2) where T0 : BrokerOrderParameters where T1 : BrokerOrderParameters { int key = key1 ^ key2; if (key == 115) return (BrokerOrderParameters)first == (BrokerOrderParameters)second; if (key == 116) return (BrokerOrderParameters)first != (BrokerOrderParameters)second; return false; }
        internal static GridCellCollection GetGridCells<T0>(T0 row, short key1, char key2) where T0 : GridRow { return (key2 ^ key1) == 91 ? row.Cells : null; }
        /// <summary>
        /// An `as` cast means a copy from CreateCopy that is not a BrokerOrderParameters also
        /// yields null, the same as a key mismatch.
        /// </summary>
        internal static BrokerOrderParameters CloneOrderParameters<T0>(T0 parameters, char key1, short key2) where T0 : BrokerOrderParameters { return (key2 ^ key1) == 66 ? parameters.CreateCopy() as BrokerOrderParameters : null; }
        /// <summary>
        /// On a key mismatch, result keeps the value the caller passed in and the method returns
        /// false.
        /// </summary>
        internal static bool TryParseDouble<T0, T1>(T0 text, NumberStyles styles, T1 provider, ref double result, short key1, short key2) where T0 : class where T1 : IFormatProvider { if ((key1 ^ key2) == 5) return double.TryParse((string)(object)text, styles, provider, out result); else return false; }
        internal static string GetExceptionMessage<T0>(T0 exception, char key1, char key2) where T0 : Exception { if ((key1 ^ key2) == 9) return exception.Message; else return null; }
        internal static void SetOrderAccount<T0, T1>(T1 parameters, T0 account, int key1, short key2) where T0 : class where T1 : BrokerOrderParameters { if ((key2 ^ key1) == 111) parameters.Account = (string)(object)account; }
        /// <summary>
        /// The fallback is inverted here: mismatched keys report true, and only XOR 45 reads
        /// PaperTradingOnly from the settings.
        /// </summary>
        internal static bool IsPaperTradingOnly(int key1, int key2) { if ((key1 ^ key2) != 45) return true; else return beeSettings.brameDor.PaperTradingOnly; }
        internal static SymbolSelection GetSingleOrderSymbol<T0>(T0 order, char key1, short key2) where T0 : SingleRealMarketOrder { return (key2 ^ key1) == 101 ? (SymbolSelection)order.Symbol : null; }
        /// <summary>
        /// XOR 58 sets SupportMultiple and XOR 59 sets ShowOnlyPredefined; other keys leave the
        /// window untouched.
        /// </summary>
        internal static void ConfigureSymbolWindow<T0>(T0 window, bool value, char key1, char key2) where T0 : SymbolSelectionWindow { int key = key2 ^ key1; if (key == 58) window.SupportMultiple = value; else if (key == 59) window.ShowOnlyPredefined = value; }
        internal static char[] GetInvalidFileNameChars(int key1, char key2) { return (key2 ^ key1) == 61 ? System.IO.Path.GetInvalidFileNameChars() : null; }
        /// <summary>
        /// The first path argument is typed T1 and the second T0, and both are cast to string
        /// before Path.Combine.
        /// </summary>
        internal static string CombinePaths<T0, T1>(T1 first, T0 second, char key1, short key2) where T0 : class where T1 : class { if ((key2 ^ key1) == 58) return System.IO.Path.Combine((string)(object)first, (string)(object)second); else return null; }
        /// <summary>
        /// Plain holder for a dialog's colours, symbol selection, order side and controls; it has
        /// no behaviour of its own.
        /// </summary>
        internal sealed class DialogControls {
            internal Color BackColor;
            internal Color ForeColor;
            internal SymbolSelection Selection;
            internal Side OrderSide;
            internal IContainer Components;
            internal beeUI.beeTableLayoutPanel TableLayout;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal DevComponents.DotNetBar.ButtonX OkButton;
            internal DialogControls() {
            }
        }
    }
}
