/*
 * Static helpers that each pass one call through to a .NET, DotNetBar, RestSharp or app object or
 * static service and return or assign its result. Generic parameters are constrained to the
 * concrete type, and bodies cast back to that type or through object. Two holder types keep
 * references to form controls, colours and app objects as fields that start unset and are filled
 * from outside.
 */
#pragma warning disable

namespace OrderFeed
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Security;
    using System.Drawing;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using calneVo;
    using SymbolManagerConnector;
    using RestSharp;

    internal sealed partial class ControlBinder
    {
        /// <summary>
        /// Because the handler goes through object before the NewQuoteHandler cast, a T1 of any
        /// other type compiles but throws InvalidCastException at run time.
        /// </summary>
        [SecuritySafeCritical]
        internal static void InvokeTickHandler<T0, T1>(T1 handler, T0 tick, short key1, short key2) where T0 : Tick
        {
            // The cast to Tick only widens the generic argument and cannot fail, because T0 is
            // constrained to Tick.
            // The type is sealed, which C# refuses as a constraint (CS0701): the cast stands in for it.
            ((NewQuoteHandler)(object)handler)((Tick)tick);
        }

        [SecuritySafeCritical]
        internal static bool CheckUserPermission(UserPermissions permission, short key1, short key2)
        {
            // The result is whatever UserInfo.HasPermission reports for the given permission;
            // nothing is stored here.
            return UserInfo.HasPermission(permission);
        }

        [SecuritySafeCritical]
        internal static void ApplyAccountString<T0, T1>(T1 parameters, T0 account, short key1, char key2) where T0 : class where T1 : BrokerOrderParameters
        {
            // T0 is only constrained to class, so a non-string account throws InvalidCastException
            // here, while a null account sets AccountString to null.
            parameters.AccountString = (string)(object)account;
        }

        [SecuritySafeCritical]
        internal static LingerOption ReadLingerOption<T0>(T0 socket, short key1, int key2) where T0 : Socket
        {
            // Socket.LingerState reads the socket option on each get, so a disposed socket throws
            // ObjectDisposedException.
            return socket.LingerState;
        }

        [SecuritySafeCritical]
        internal static Uri BuildRequestUri<T0, T1>(T0 client, T1 request, int key1, char key2) where T0 : RestClient where T1 : IRestRequest
        {
            // RestSharp builds the URI from the client's base URL plus the request's resource and
            // parameters; the cast only widens.
            return client.BuildUri((IRestRequest)request);
        }

        [SecuritySafeCritical]
        internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, SecurityContextSource securityContextSource, char key1, char key2)
        {
            // rawSymbolStore may be null, and securityContextSource picks whether the loaded
            // assembly takes the current AppDomain's or the calling assembly's security context.
            return Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
        }

        [SecuritySafeCritical]
        internal static int GetSecurityId<T0>(T0 row, char key1, char key2) where T0 : GridRowExt
        {
            // The constraint makes the cast always succeed; a null row throws
            // NullReferenceException.
            return ((GridRowExt)row).SecurityID;
        }

        [SecuritySafeCritical]
        internal static void SetPreventEnterBeep<T0>(T0 textBox, bool value, char key1, char key2) where T0 : TextBoxX
        {
            ((TextBoxX)textBox).PreventEnterBeep = value;
        }

        [SecuritySafeCritical]
        internal static bool IsExpanded<T0>(T0 panel, int key1, int key2) where T0 : ExpandablePanel
        {
            // Reads the panel's current Expanded flag.
            return ((ExpandablePanel)panel).Expanded;
        }

        [SecuritySafeCritical]
        internal static void SetTextColor<T0>(T0 button, Color color, char key1, char key2) where T0 : DevComponents.DotNetBar.ButtonX
        {
            ((DevComponents.DotNetBar.ButtonX)button).TextColor = color;
        }

        [SecuritySafeCritical]
        internal static void SetExpandedBounds<T0>(T0 panel, Rectangle bounds, short key1, short key2) where T0 : DevComponents.DotNetBar.ExpandablePanel
        {
            ((DevComponents.DotNetBar.ExpandablePanel)panel).ExpandedBounds = bounds;
        }

        [SecuritySafeCritical]
        internal static BrokerCosts FetchBrokerCosts(int brokerId, char key1, char key2)
        {
            // The as operator turns a result of any other type into null instead of throwing, so
            // callers must handle null as well as a missing broker.
            return Connection.GetBrokerCosts(brokerId) as BrokerCosts;
        }

        [SecuritySafeCritical]
        internal static TableLayoutRowStyleCollection GetRowStyles<T0>(T0 panel, short key1, int key2) where T0 : TableLayoutPanel
        {
            // The panel's own collection comes back, so adding or editing row styles changes that
            // panel's layout.
            return ((TableLayoutPanel)panel).RowStyles;
        }

        [SecuritySafeCritical]
        internal static string GetMemberName<T0>(T0 member, short key1, char key2) where T0 : MemberInfo
        {
            return member.Name;
        }

        [SecuritySafeCritical]
        internal static void SetItemName<T0, T1>(T1 item, T0 name, short key1, int key2) where T0 : class where T1 : BaseItem
        {
            ((BaseItem)item).Name = (string)(object)name;
        }

        /// <summary>
        /// The empty constructor leaves every reference null and both colours at Color.Empty until
        /// a caller assigns them.
        /// </summary>
        internal sealed class FormControls
        {
            internal Color BorderColor;
            internal Color TextColor;
            internal Obbeno.Obbeno Session;
            internal SymbolSelection SymbolPicker;
            internal Side SideSelector;
            internal IContainer Components;
            internal beeUI.beeTableLayoutPanel LayoutTable;
            internal System.Windows.Forms.Label StatusLabel;
            internal PanelEx ContentPanel;
            internal ComboBoxEx SymbolCombo;
            internal ComboBoxEx SideCombo;
            internal IntegerInput QuantityInput;
            internal DevComponents.DotNetBar.ButtonX SubmitButton;
            internal DevComponents.DotNetBar.ButtonX CancelButton;

            internal FormControls()
            {
            }
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct ChildControls
        {
            internal Obbeno.Obbeno Account;
            internal IContainer Container;
            internal beeUI.beeTableLayoutPanel TablePanel;
            internal ComboBoxEx InstrumentCombo;
            internal ComboBoxEx ExchangeCombo;
        }
    }
}
