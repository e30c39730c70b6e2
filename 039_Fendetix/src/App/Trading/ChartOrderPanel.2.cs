/*
 * Static helpers for ChartOrderPanel, each wrapping one property read, assignment or call behind a
 * check that two integer arguments XOR to a fixed constant. On a mismatch a helper does nothing or
 * returns null, a default or a fixed number, so callers must pass a matching pair.
 * ResolveCachedText is the exception: it rebuilds text from the shared char array SyncRoot and key
 * array ColorValues, and memoises results in the string array PriceValues by slot.
 */
using System;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Security;
using System.Text;
using System.Windows.Forms;
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace App.Trading {
    internal sealed partial class ChartOrderPanel : ChartOrderParameters {
        [SecuritySafeCritical]
        internal static Assembly GetTypeAssembly<TType>(TType type, short key, int check)
            where TType : Type {
            // The guard passes only when check XOR key is 109; for example, key 100 and check 9
            // give 109.
            if ((check ^ key) != 109) {
                return null;
            }
            return type.Assembly;
        }

        internal static string ResolveCachedText(int first, int second, int third, Type owner) {
            // The start index into the char array comes from XORing the two arguments with a
            // constant; the third argument and owner are not read.
            int offset = second ^ 466073397 ^ first;
            char[] data = (char[])SyncRoot;
            int slot = data[offset];
            // The cache slot is the XOR of the first and third chars of the record, so it is
            // independent of the decoded text.
            slot = data[offset + 2] ^ slot;
            string[] cache = (string[])PriceValues;
            string text = cache[slot];
            // A filled slot is returned as is, so each record is decoded at most once while that
            // slot stays set.
            if (text != null) {
                return text;
            }
            char[] key = (char[])ColorValues;
            int position = offset;
            StringBuilder builder = new StringBuilder();
            // The record begins with a mask char, followed by a header char that is XORed with the
            // mask; the text data starts three chars in.
            char mask = data[position];
            int header = data[position + 1] ^ mask;
            position += 3;
            // Bits 0–4 and bits 6–15 (shifted down one) form the length. For example, header 69
            // gives 5 | 32 = 37, and bit 5 is clear, so no extension char is read.
            int length = (header & 31) | ((header & 65472) >> 1);
            if ((header & 32) != 0) {
                // When bit 5 is set, the length is widened by 15 bits with one more masked char,
                // which also moves the data start by one.
                length = (length << 15) | (data[position++] ^ mask);
            }
            int keyLength = key.Length;
            for (int index = 1; index <= length; index++) {
                // Chars are read from the end of the run backwards, so the output is the stored
                // run reversed, and each char is XORed with the mask and a key char chosen by
                // (index + position + 17) modulo the key length.
                builder.Append((char)(mask ^ data[position + length - index] ^ key[(index + position + 17) % keyLength]));
            }
            text = builder.ToString();
            // The result is stored before returning, so later calls with the same slot take the
            // early return.
            cache[slot] = text;
            return text;
        }

        [SecuritySafeCritical]
        internal static AppDomain GetCurrentAppDomain(int key, short check) {
            // The guard passes only when key XOR check is 104; otherwise no domain is returned.
            if ((key ^ check) != 104) {
                return null;
            }
            return AppDomain.CurrentDomain;
        }

        [SecuritySafeCritical]
        internal static MetroColorGeneratorParameters GetMetroColorParameters(int key, int check) {
            // A mismatch yields the default value of the parameters type rather than the style
            // manager's current setting.
            if ((check ^ key) != 39) {
                return default(MetroColorGeneratorParameters);
            }
            return StyleManager.MetroColorGeneratorParameters;
        }

        [SecuritySafeCritical]
        internal static string FormatText<TFirst, TSecond, TFormat>(TFormat format, TFirst first, TSecond second, char key, short check)
            where TFormat : class {
            if ((check ^ key) != 100) {
                return null;
            }
            // The format argument is cast to string, so it must be a string or null for the cast
            // to succeed.
            return string.Format((string)(object)format, (object)first, (object)second);
        }

        [SecuritySafeCritical]
        internal static NodeCollection GetNodes<TNode>(TNode node, short key, short check)
            where TNode : Node {
            if ((check ^ key) != 96) {
                return null;
            }
            return node.Nodes;
        }

        [SecuritySafeCritical]
        internal static string FormatDate<TFormat>(ref DateTime date, TFormat format, short key, int check)
            where TFormat : class {
            if ((key ^ check) != 113) {
                return null;
            }
            return date.ToString((string)(object)format);
        }

        [SecuritySafeCritical]
        internal static void SetDisabledBackColor<TPanel>(TPanel panel, Color color, int key, short check)
            where TPanel : PanelEx {
            if ((key ^ check) != 20) {
                return;
            }
            panel.DisabledBackColor = color;
        }

        [SecuritySafeCritical]
        internal static void SetColumnName<TColumn, TName>(TColumn column, TName name, char key, short check)
            where TColumn : DevComponents.AdvTree.ColumnHeader where TName : class {
            if ((key ^ check) != 88) {
                return;
            }
            column.Name = (string)(object)name;
        }

        [SecuritySafeCritical]
        internal static int GetTickCount(int key, short check) {
            if ((key ^ check) != 70) {
                // On a mismatch, the constant 10 comes back instead of Environment.TickCount.
                return 10;
            }
            return Environment.TickCount;
        }

        [SecuritySafeCritical]
        internal static int GetOrdersQuantityCurrencyId<TSelection>(TSelection selection, int key, short check)
            where TSelection : SymbolSelection {
            if ((key ^ check) != 30) {
                return 15;
            }
            return selection.OrdersQuantityCurrencyID;
        }

        [SecuritySafeCritical]
        internal static double GetDisplayAmount<TRequest>(TRequest request, double amount, double price, char key, int check)
            where TRequest : OrderRequest {
            // Here the required XOR is zero, so the guard passes only when check equals key.
            if ((check ^ key) != 0) {
                return 0.41671332583567433;
            }
            return request.GetDisplayOrderAmount(amount, price);
        }

        [SecuritySafeCritical]
        internal static string GetResultText<TArgs>(TArgs args, int key, int check)
            where TArgs : DownloadStringCompletedEventArgs {
            if ((check ^ key) != 100) {
                return null;
            }
            return args.Result;
        }

        [SecuritySafeCritical]
        internal static void SetControlSize<TControl>(TControl control, Size size, int key, short check)
            where TControl : Control {
            if ((check ^ key) != 114) {
                return;
            }
            control.Size = size;
        }

        [SecuritySafeCritical]
        internal static void SetFilledQuantity<TOrder>(TOrder order, double quantity, char key, int check)
            where TOrder : RealMarketOrder {
            if ((check ^ key) != 11) {
                return;
            }
            order.FilledQuantity = quantity;
        }

        [SecuritySafeCritical]
        internal static void InvokeMultiLegCompleted<TSymbol, TCallback>(TCallback callback, TSymbol symbol, SubscriptionConnectionResult result, short key, char check)
            where TSymbol : MultiLegSymbol where TCallback : OnMultiLegSubscriptionCompletedDelegate {
            if ((check ^ key) != 81) {
                return;
            }
            // The callback runs synchronously on the caller's thread, receiving the symbol and
            // result unchanged.
            callback(symbol, result);
        }
    }
}
