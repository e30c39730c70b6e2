/*
 * Static helpers forward one call each to strings, dates, orders, REST requests, grid controls and
 * border styles, returning the wrapped member's result or assigning the given value, and keep no
 * state between calls. The string helpers cast with as, so a non-string argument makes them throw.
 * Three nested types hold data for the dialog: category predicates, control references and a flat
 * record of fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid.Style;
using RestSharp;

namespace SymbolGrid
{

    internal sealed partial class SymbolSelectionDialog : SymbolSelectionWindow
    {
        /// <summary>
        /// f is the text searched for and k its replacement, although their type parameters run T2
        /// then T1; every occurrence is replaced, and a null f throws.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string ReplaceText<T0, T1, T2>(T0 b, T2 f, T1 k, int p, short r) where T0 : class where T1 : class where T2 : class
        {
            return (b as string).Replace(f as string, k as string);
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetOrderAccount<T0>(T0 b, int f, int k) where T0 : BrokerOrderParameters
        {
            return b.Account;
        }

        [System.Security.SecuritySafeCritical]
        internal static DialogResult ShowDialogForm<T0>(T0 b, short f, short k) where T0 : Form
        {
            return b.ShowDialog();
        }

        /// <summary>
        /// DateTime is immutable, so the ref argument is only read and the shifted date is
        /// returned; a negative f moves it earlier, and leaving the DateTime range throws.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.DateTime AddDaysToDate(ref System.DateTime b, double f, short k, char p)
        {
            return b.AddDays(f);
        }

        /// <summary>
        /// Math.Round with a digit count rounds midpoints to even, so 0.125 with f = 2 gives 0.12,
        /// not 0.13; f outside 0 to 15 throws.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static double RoundValue(double b, int f, short k, int p)
        {
            return System.Math.Round(b, f);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRequestQuantity<T0>(T0 b, double f, int k, char p) where T0 : RealMarketOrder
        {
            b.RequestQuantity = f;
        }

        [System.Security.SecuritySafeCritical]
        internal static RealMarketOrder GetOrderById(Guid b, int f, short k)
        {
            return RealMarketOrder.GetByID(b);
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetOrderTypeIndex<T0>(T0 b, int f, short k) where T0 : BrokerOrderParameters
        {
            return b.OrderTypeIndex;
        }

        /// <summary>
        /// As in AddDaysToDate, b stays unchanged and b plus f is returned.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.DateTime AddTimeSpan(ref System.DateTime b, TimeSpan f, short k, char p)
        {
            return b.Add(f);
        }

        [System.Security.SecuritySafeCritical]
        internal static string ToLowerText<T0>(T0 b, short f, char k) where T0 : class
        {
            return (b as string).ToLower();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTimeout<T0>(T0 b, int f, int k, int p) where T0 : RestRequest
        {
            b.Timeout = f;
        }

        /// <summary>
        /// Gives the zero-based position of the last f, or -1 when f is absent.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int LastIndexOfChar<T0>(T0 b, char f, short k, short p) where T0 : class
        {
            return (b as string).LastIndexOf(f);
        }

        /// <summary>
        /// p is boxed and cast to Enum, so T0 must be an enum type or the call throws
        /// InvalidCastException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int SearchGroup<T0, T1, T2>(T2 b, T1 f, int k, T0 p, bool r, int s, short t) where T1 : GridItemsCollection where T2 : beeUI.beeSuperGrid
        {
            return b.SearchForGroup(f, k, (Enum)(object)p, r);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLeft<T0>(T0 b, LinePattern f, char k, short p) where T0 : BorderPattern
        {
            b.Left = f;
        }

        [System.Security.SecuritySafeCritical]
        internal static SuperTabMenuBox GetMenuBox<T0>(T0 b, short f, int k) where T0 : SuperTabControlBox
        {
            return b.MenuBox;
        }

		/// <summary>
		/// MatchesFilter tests the owner's filterCategories and IsAllowed its own
		/// allowedCategories; either throws if its owner or list is unset.
		/// </summary>
		private sealed class CategoryFilter
		{
			public SymbolSelectionDialog owner;

			public IList<int> allowedCategories;

			internal bool MatchesFilter(int b)
			{
				return owner.filterCategories.Contains(b);
			}

			internal bool IsAllowed(int b)
			{
				return allowedCategories.Contains(b);
			}
		}
		/// <summary>
		/// Bundles references to a dialog's bank, grid panel, editor and layout controls; the empty
		/// constructor leaves every field null until assigned.
		/// </summary>
		internal sealed class SelectionPresenter
		{
			internal Obbeno.Obbeno bank;

			internal SymbolGridPanel gridPanel;

			internal SymbolEditor editor;

			internal IContainer components;

			internal PanelEx panel;

			internal beeUI.beeTableLayoutPanel mainLayout;

			internal GroupPanel groupPanel;

			internal beeUI.beeTableLayoutPanel innerLayout;

			internal Label label;

			internal SuperTabControl tabControl;

			internal SuperTabItem firstTab;

			internal SuperTabItem secondTab;

			internal SelectionPresenter()
			{
			}
		}

		/// <summary>
		/// Unset strings stay null, numbers 0 and dates DateTime.MinValue, since the constructor
		/// sets nothing.
		/// </summary>
		internal sealed class RecordDetails
		{
			internal string Text1;

			internal string Text2;

			internal string Text3;

			internal string Text4;

			internal string Text5;

			internal string Text6;

			internal double Number1;

			internal double Number2;

			internal string Text7;

			internal DateTime Date1;

			internal string Text8;

			internal string Text9;

			internal string Text10;

			internal string Text11;

			internal string Text12;

			internal string Text13;

			internal string Text14;

			internal string Text15;

			internal string Text16;

			internal double Number3;

			internal string Text17;

			internal string Text18;

			internal DateTime Date2;

			internal string Text19;

			internal string Text20;

			internal double Number4;

			internal string Text21;

			internal string Text22;

			internal string Text23;

			internal string Text24;

			internal string Text25;

			internal string Text26;

			internal string Text27;

			internal string Text28;

			internal RecordDetails()
			{
			}
		}
	}

}
