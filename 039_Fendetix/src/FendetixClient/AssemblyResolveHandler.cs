/*
 * Wraps framework and UI-library calls (path combining, style colours, control collections,
 * cancellation, delegates, exception messages and more) in static generic helpers that each take
 * two extra key arguments. Every helper XORs its two keys and subtracts a constant, then runs the
 * wrapped call only on the expected result. Otherwise it returns a fallback such as null, false,
 * true or default, or does nothing. The generic parameters only constrain argument types, and no
 * state is shared between helpers.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security;
using System.Threading;
using SymbolManagerConnector;

namespace FendetixClient
{
	internal sealed partial class AssemblyResolveHandler : CurrencyDescription
	{
		[SecuritySafeCritical]
		internal static string CombinePathParts<T0, T1, T2>(T0 first, T1 second, T2 third, char keyA, short keyB) where T0 : class where T1 : class where T2 : class
		{
			// Runs only when the two keys XOR to 2. Each argument is cast to string, so a
			// non-string object makes the cast throw rather than return null.
			if ((keyA ^ keyB) - 2 != 0)
			{
				return null;
			}
			return Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.ColorEx GetBackColor<T0>(T0 style, int keyA, short keyB) where T0 : DevComponents.DotNetBar.ItemStyle
		{
			if ((keyA ^ keyB) - 89 != 0)
			{
				return null;
			}
			return style.BackColor1;
		}

		[SecuritySafeCritical]
		internal static void SetColorSchemePart<T0>(T0 color, DevComponents.DotNetBar.eColorSchemePart part, int keyA, int keyB) where T0 : DevComponents.DotNetBar.ColorEx
		{
			if ((keyA ^ keyB) - 82 == 0)
			{
				color.ColorSchemePart = part;
			}
		}

		[SecuritySafeCritical]
		internal static System.Windows.Forms.TableLayoutControlCollection GetPanelControls<T0>(T0 panel, char keyA, char keyB) where T0 : System.Windows.Forms.TableLayoutPanel
		{
			if ((keyB ^ keyA) - 54 != 0)
			{
				return null;
			}
			return panel.Controls;
		}

		[SecuritySafeCritical]
		internal static DevComponents.AdvTree.ElementStyleCollection GetElementStyles<T0>(T0 tree, char keyA, char keyB) where T0 : DevComponents.AdvTree.AdvTree
		{
			if ((keyA ^ keyB) - 76 != 0)
			{
				return null;
			}
			return tree.Styles;
		}

		[SecuritySafeCritical]
		internal static int PickExtremeValue(int first, int second, char keyA, char keyB)
		{
			// An XOR of 110 picks the larger value, 111 picks the smaller, and any other result
			// returns first unchanged. For example, first 3 and second 8 give 8, 3 or 3.
			switch ((keyA ^ keyB) - 110)
			{
			case 0:
				return Math.Max(first, second);
			case 1:
				return Math.Min(first, second);
			default:
				return first;
			}
		}

		[SecuritySafeCritical]
		internal static void CancelAndDispose<T0>(T0 source, int keyA, char keyB) where T0 : CancellationTokenSource
		{
			// An XOR of 73 cancels and 74 disposes, so a single call never does both. Any other
			// key pair leaves the source untouched.
			switch ((keyA ^ keyB) - 73)
			{
			case 0:
				source.Cancel();
				break;
			case 1:
				source.Dispose();
				break;
			}
		}

		[SecuritySafeCritical]
		internal static bool AreOrderParametersEqual<T0, T1>(T0 first, T1 second, int keyA, short keyB) where T0 : DataFeed.BrokerOrderParameters where T1 : DataFeed.BrokerOrderParameters
		{
			// Mismatched keys report the parameters as equal, so a wrong key pair can never be
			// told apart from a real match.
			if ((keyA ^ keyB) - 4 != 0)
			{
				return true;
			}
			return first == second;
		}

		[SecuritySafeCritical]
		internal static Assembly GetRequestingAssembly<T0>(T0 args, int keyA, short keyB) where T0 : ResolveEventArgs
		{
			if ((keyB ^ keyA) - 11 != 0)
			{
				return null;
			}
			return args.RequestingAssembly;
		}

		[SecuritySafeCritical]
		internal static void CopySelectionFrom<T0, T1>(T1 target, T0 source, char keyA, int keyB) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
		{
			if ((keyA ^ keyB) - 40 == 0)
			{
				target.CopyFrom(source);
			}
		}

		[SecuritySafeCritical]
		internal static DateTime GetCurrentTime(char keyA, char keyB)
		{
			if ((keyA ^ keyB) - 111 != 0)
			{
				// On mismatched keys this returns DateTime.MinValue rather than throwing, so
				// callers see a very old time.
				return default(DateTime);
			}
			return DateTime.Now;
		}

		[SecuritySafeCritical]
		internal static bool IsNaNValue(double value, short keyA, char keyB)
		{
			if ((keyA ^ keyB) - 28 != 0)
			{
				// A key mismatch returns false, the same answer as a number that is not NaN.
				return false;
			}
			return double.IsNaN(value);
		}

		[SecuritySafeCritical]
		internal static string GetCurrencyField<T0>(T0 selection, int keyA, char keyB) where T0 : DataFeed.SymbolSelection
		{
			object field;
			// An XOR of 1, 2 or 3 selects CurrencySymbol, Name or CurrencyCode in turn. Other
			// values select nothing, and the as-cast turns a non-string field into null.
			switch ((keyB ^ keyA) - 1)
			{
			case 0:
				field = selection.CurrencySymbol;
				break;
			case 1:
				field = selection.Name;
				break;
			case 2:
				field = selection.CurrencyCode;
				break;
			default:
				field = null;
				break;
			}
			return field as string;
		}

		[SecuritySafeCritical]
		internal static zalneBex.Logger GetLogger(char keyA, short keyB)
		{
			if ((keyA ^ keyB) - 90 != 0)
			{
				return null;
			}
			return zalneBex.Logger.DFFendetix;
		}

		[SecuritySafeCritical]
		internal static Delegate CombineDelegates<T0, T1>(T1 first, T0 second, char keyA, char keyB) where T0 : Delegate where T1 : Delegate
		{
			if ((keyA ^ keyB) - 103 != 0)
			{
				return null;
			}
			// Delegate.Combine returns the other delegate when one argument is null, and null when
			// both are.
			return Delegate.Combine(first, second);
		}

		[SecuritySafeCritical]
		internal static string GetExceptionMessage<T0>(T0 exception, int keyA, char keyB) where T0 : Exception
		{
			if ((keyA ^ keyB) - 88 != 0)
			{
				return null;
			}
			return exception.Message;
		}
	}
}
