/*
 * Gives callers one-line access to DotNetBar, WinForms and trading-book members. Each helper takes
 * its target as a constrained generic argument and does a single get, set or call on it.
 * InitializeResolver attaches ResolveAssembly to the current domain's ResourceResolve event at
 * most once. GetSymbolLabel and RefreshControl choose their action from the XOR of two selector
 * arguments.
 */
using DevComponents.DotNetBar;
using System.Drawing;
using System;
using System.Globalization;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using DataFeed;

namespace beeBook
{
	public partial class ButtonStyle
	{
		internal sealed partial class AssemblyResolver
		{
			[SecuritySafeCritical]
			internal static void InitializeResolver()
			{
				// Fast path: once the flag is set, callers return without taking the lock.
				if (resolverRegistered)
				{
					return;
				}
				lock (typeof(AssemblyResolver))
				{
					// Checked again inside the lock so that two threads that both passed the first
					// test cannot attach the handler twice.
					if (!resolverRegistered)
					{
						resolverRegistered = true;
						// The handler stays attached for the life of the domain, because nothing
						// in this class removes it.
						AppDomain.CurrentDomain.ResourceResolve += ResolveAssembly;
					}
				}
			}

			[SecuritySafeCritical]
			internal static string GetResourceString<TCulture, TManager, TName>(TManager manager, TName name, TCulture culture, int guardA, int guardB)
				where TCulture : CultureInfo
				where TManager : ResourceManager
				where TName : class
			{
				// The name is cast through object to string, so a TName that is not a string
				// throws InvalidCastException here rather than at compile time.
				return manager.GetString((string)(object)name, culture);
			}

			[SecuritySafeCritical]
			internal static IDataFeed GetDataFeed<TBook>(TBook book, short guardA, int guardB) where TBook : CtlBaseBook
			{
				return book.Datafeed;
			}

			[SecuritySafeCritical]
			internal static void SetRequestTag<TBook, TTag>(TBook book, TTag tag, int guardA, int guardB) where TBook : CtlBaseBook
			{
				book.RequestTag = tag;
			}

			[SecuritySafeCritical]
			internal static bool IsSameSelection<TFirst, TSecond>(TFirst first, TSecond second, short guardA, int guardB)
				where TFirst : SymbolSelection
				where TSecond : SymbolSelection
			{
				return first == second;
			}

			[SecuritySafeCritical]
			internal static void SetDock<TControl>(TControl control, DockStyle dock, int guardA, char guardB) where TControl : Control
			{
				control.Dock = dock;
			}

			[SecuritySafeCritical]
			internal static string GetSymbolLabel<TSelection>(TSelection selection, char selectorA, short selectorB) where TSelection : SymbolSelection
			{
				// The XOR of the two selectors minus 54 picks the field. For example, selectorA 50
				// and selectorB 4 give 54, so case 0 returns Name. Results 55 to 58 give
				// Identifier, Name again, CurrencyCode and CurrencySymbol, and any other result
				// returns null.
				switch ((selectorB ^ selectorA) - 54)
				{
					case 0:
						return selection.Name;
					case 1:
						return selection.Identifier;
					case 2:
						return selection.Name;
					case 3:
						return selection.CurrencyCode;
					case 4:
						return selection.CurrencySymbol;
					default:
						return null;
				}
			}

			[SecuritySafeCritical]
			internal static void RefreshControl<TControl>(TControl control, short selectorA, int selectorB) where TControl : Control
			{
				// The XOR minus 109 picks the action: 109 suspends layout, 110 invalidates the
				// control, and any other value does nothing. Layout stays suspended until a
				// matching ResumeLayout call is made on the control.
				switch ((selectorA ^ selectorB) - 109)
				{
					case 0:
						control.SuspendLayout();
						break;
					case 1:
						control.Invalidate();
						break;
				}
			}

			[SecuritySafeCritical]
			internal static void SetCornerType<TStyle>(TStyle style, eCornerType cornerType, int guardA, short guardB) where TStyle : ElementStyle
			{
				style.CornerType = cornerType;
			}

			[SecuritySafeCritical]
			internal static void SetControlName<TControl, TName>(TControl control, TName name, char guardA, short guardB)
				where TControl : Control
				where TName : class
			{
				// As with the resource name, a TName that is not a string fails the cast with
				// InvalidCastException.
				control.Name = (string)(object)name;
			}

			[SecuritySafeCritical]
			internal static void AddSubItems<TItems>(TItems items, BaseItem[] subItems, short guardA, int guardB) where TItems : SubItemsCollection
			{
				items.AddRange(subItems);
			}

			[SecuritySafeCritical]
			internal static void SetImageIndex<TButton>(TButton button, int imageIndex, short guardA, int guardB) where TButton : ButtonItem
			{
				button.ImageIndex = imageIndex;
			}

			[SecuritySafeCritical]
			internal static void SetItemName<TName, TItem>(TItem item, TName name, char guardA, char guardB)
				where TName : class
				where TItem : BaseItem
			{
				// Same cast rule as SetControlName: only string names succeed.
				item.Name = (string)(object)name;
			}

			[SecuritySafeCritical]
			internal static void ChangeLegSelection<TForm, TSymbol>(TForm form, TSymbol symbol, double value, bool flag, short guardA, short guardB)
				where TForm : FrmBaseDOM
				where TSymbol : MultiLegSymbol
			{
				form.ChangeSymbolSelection(symbol, value, flag);
			}

			[SecuritySafeCritical]
			internal static MultiLegSymbol GetMultiLegSymbol<TBook>(TBook book, char guardA, char guardB) where TBook : CtlBaseBook
			{
				return book.MLSymbol;
			}

			[SecuritySafeCritical]
			internal static Color GetBorderColor<TBook>(TBook book, short guardA, int guardB) where TBook : CtlBaseBook
			{
				return book.BorderColor;
			}

			[SecuritySafeCritical]
			internal static string GetLegIdentifier<TSymbol>(TSymbol symbol, int guardA, int guardB) where TSymbol : MultiLegSymbol
			{
				return symbol.Identifier;
			}
		}
	}
}
