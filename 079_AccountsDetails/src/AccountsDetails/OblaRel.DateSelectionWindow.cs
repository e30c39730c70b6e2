/*
 * Static helpers on the broker order form that each apply one property assignment, event
 * subscription or method call to the object passed in, and return any result unchanged. The
 * trailing numeric and character arguments have no effect, except in SetBorderPatternPosition,
 * where selector and key together choose the border side. No state is shared between the helpers,
 * so they can be called in any order.
 */
using XRemoting.Flow;
using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using elbeRen;

namespace AccountsDetails
{
	internal sealed partial class BrokerOrderForm : SymbolSelectionWindow
	{
		[System.Security.SecuritySafeCritical]
		internal static object GetGridElementTag<T0>( T0 element, char key, short salt ) where T0 : GridElement
		{
			return element.Tag;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetColorSchemePart<T0>( T0 color, eColorSchemePart part, short key, short salt ) where T0 : ColorEx
		{
			color.ColorSchemePart = part;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetPanelBorderStyle<T0>( T0 panel, System.Windows.Forms.BorderStyle style, short key, short salt ) where T0 : System.Windows.Forms.Panel
		{
			panel.BorderStyle = style;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Windows.Forms.Form ShowTaskErrorForm<T0, T1, T2>( T1 caption, T0 message, bool showDetails, T2 owner, short key, int salt ) where T0 : class where T1 : class where T2 : IWin32Window
		{
			// The `as string` casts turn any non-string caption or message into null rather than
			// throwing. The form returned by beeDialogs is passed straight back to the caller.
			return beeUI.beeDialogs.ShowTaskError( caption as string, message as string, showDetails, owner );
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetPreventEnterBeep<T0>( T0 textBox, bool prevent, char key, short salt ) where T0 : TextBoxX
		{
			textBox.PreventEnterBeep = prevent;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetControlSize<T0>( T0 control, Size size, int key, char salt ) where T0 : Control
		{
			control.Size = size;
		}

		[System.Security.SecuritySafeCritical]
		internal static void InitSession( XRemoting.OrderExecutionMode mode, char key, char salt )
		{
			XRemoting.Session.Init( mode );
		}

		[System.Security.SecuritySafeCritical]
		internal static void DisposeComponent<T0>( T0 component, short key, char salt ) where T0 : System.ComponentModel.Component
		{
			component.Dispose();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetMinutesFrame<T0>( T0 parameters, int minutes, char key, int salt ) where T0 : AdditionalSubscriptionParameters
		{
			parameters.MinutesFrame = minutes;
		}

		[System.Security.SecuritySafeCritical]
		internal static void InvalidateControl<T0>( T0 control, short key, char salt ) where T0 : Control
		{
			control.Invalidate();
		}

		[System.Security.SecuritySafeCritical]
		internal static void CloseForm<T0>( T0 form, char key, short salt ) where T0 : System.Windows.Forms.Form
		{
			form.Close();
		}

		[System.Security.SecuritySafeCritical]
		internal static void AddMarkupLinkClick<T0>( T0 label, MarkupLinkClickEventHandler handler, short key, short salt ) where T0 : LabelX
		{
			// Subscribing uses `+=`, so calling this twice with the same handler makes each markup
			// link click run that handler twice.
			label.MarkupLinkClick += handler;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetInputButtonText<T0, T1>( T0 button, T1 text, int key, short salt ) where T0 : InputButtonSettings where T1 : class
		{
			// A text argument that is not a string is assigned as null instead of raising a cast
			// error.
			button.Text = text as string;
		}

		[System.Security.SecuritySafeCritical]
		internal static double RoundValue( double value, int key, short salt )
		{
			// Math.Round with no mode rounds midpoints to the nearest even number, so 2.5 gives 2
			// and 3.5 gives 4.
			return Math.Round( value );
		}

		[System.Security.SecuritySafeCritical]
		internal static void InitChartDrag<T0>( T0 parameters, Control[] controls, int key, char salt ) where T0 : ChartMarketOrderParameters
		{
			parameters.SetupDrag( controls );
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBorderPatternPosition<T0>( T0 pattern, LinePattern line, short key, char selector ) where T0 : BorderPattern
		{
			// The side is chosen by `(selector ^ key) - 36`. With key 0, selector 36 gives 0 and
			// sets Bottom, and selector 37 gives 1 and sets Left. Any other result leaves the
			// pattern unchanged.
			switch( ( selector ^ key ) - 36 )
			{
				case 0:
					pattern.Bottom = line;
					break;
				case 1:
					pattern.Left = line;
					break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetUnderlyingPrice<T0>( T0 calc, double price, short key, short salt ) where T0 : OptionCalc
		{
			calc.UnderlyingPrice = price;
		}

		[System.Security.SecuritySafeCritical]
		internal static void OpenConnection<T0>( T0 connection, int key, char salt ) where T0 : DbConnection
		{
			// The connection must be configured before this call. Whatever Open throws is passed
			// on to the caller unhandled.
			connection.Open();
		}

		[System.Security.SecuritySafeCritical]
		internal static void ClearParameters<T0>( T0 parameters, int key, char salt ) where T0 : DbParameterCollection
		{
			// Clears every parameter in the collection, so a reused command starts with no
			// parameters before new ones are added.
			parameters.Clear();
		}
	}
}
