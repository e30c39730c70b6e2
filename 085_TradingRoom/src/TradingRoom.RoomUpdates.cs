/*
 * Two handlers for incoming socket messages each turn the message's first argument into a
 * dynamically typed document, test one field of it against a constant, and then act on the trading
 * room control or the static connection state. Every dynamic operation goes through a call site
 * cached in a BinderCallSites field: it is created on first use and reused on later calls, so the
 * binder work happens once per site. ApplyRoomUpdate returns silently when the test fails and
 * otherwise pushes a numeric value and a second field into the control with Color.White.
 * HandleConnectionError either resets the connection and asks the client to reconnect, or shows
 * the error text in the status bar and a task error dialog.
 */
using System;
using System.Drawing;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using beeUI;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using SocketIOClient;
using SocketIOClient.Messages;

namespace TradingRoom
{
    public partial class TradingRoom
    {
        private sealed partial class RoomMessageHandler
        {
            /// <summary>
            /// Reads the document, requires one field to equal a constant, then casts a second
            /// field to int and passes it, a third field and Color.White to a member invoked on
            /// TradingRoom.tradingRoom.
            /// </summary>
            internal void ApplyRoomUpdate(IMessage e)
            {
                // Each site below follows the same pattern: if the cached field is still null it
                // is built here; otherwise the existing site and its cached binding are reused.
                if (BinderCallSites.ObjectConvertSite == null)
                {
                    BinderCallSites.ObjectConvertSite = CallSite<Func<CallSite, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, ControllerItem.DecodeString(8, 835501187, 0, 'Ö'), null, typeof(TradingRoom), new CSharpArgumentInfo[]
                    {
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.None, null, 397, 'ǿ')
                    }));
                }
                // Only the first argument parsed from e.Json is used; any further arguments are
                // ignored. The member named by the DecodeString result is invoked on that
                // argument, and the result becomes the input to the next step.
                object o = BinderCallSites.ObjectConvertSite.Target(BinderCallSites.ObjectConvertSite, ctlRoom.GetMessageArgs<JsonEncodedEventMessage>(e.Json, 912, 951)[0]);

                // This site is bound with IsStaticType on its first argument, so the call it makes
                // is a static member call on the type passed in, here JsonConvert, rather than a
                // call on an instance.
                if (BinderCallSites.JsonConvertSite == null)
                {
                    BinderCallSites.JsonConvertSite = CallSite<Func<CallSite, Type, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, frmTradingRoom.DecodeString(2, 11L, 239461874, 4), null, typeof(TradingRoom), new CSharpArgumentInfo[]
                    {
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null, 192, '²'),
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.None, null, 661, '˧')
                    }));
                }
                // The result of the static JsonConvert member applied to o is held as a plain
                // object, and every later field access on it goes through the dynamic index sites.
                object document = BinderCallSites.JsonConvertSite.Target(BinderCallSites.JsonConvertSite, typeof(JsonConvert), o);

                // The equality site returns a dynamic result, so this IsTrue site is needed to
                // turn it into a real bool that an if statement can test.
                if (BinderCallSites.TruthSite == null)
                {
                    BinderCallSites.TruthSite = CallSite<Func<CallSite, object, bool>>.Create(Binder.UnaryOperation(CSharpBinderFlags.None, ExpressionType.IsTrue, typeof(TradingRoom), new CSharpArgumentInfo[]
                    {
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.None, null, 194, '°')
                    }));
                }
                // The right-hand operand is flagged as a compile-time constant string, so the
                // comparison is bound as dynamic value == string.
                if (BinderCallSites.StringMemberSite == null)
                {
                    BinderCallSites.StringMemberSite = CallSite<Func<CallSite, object, string, object>>.Create(Binder.BinaryOperation(CSharpBinderFlags.None, ExpressionType.Equal, typeof(TradingRoom), new CSharpArgumentInfo[]
                    {
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.None, null, 341, 'ħ'),
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null, 12, '~')
                    }));
                }
                // Indexes the document with a constant string key, in the same way as
                // document["key"] on a dynamic object.
                if (BinderCallSites.StringIndexSite == null)
                {
                    BinderCallSites.StringIndexSite = CallSite<Func<CallSite, object, string, object>>.Create(Binder.GetIndex(CSharpBinderFlags.None, typeof(TradingRoom), new CSharpArgumentInfo[]
                    {
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.None, null, 304, 'ł'),
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null, 833, '̳')
                    }));
                }
                // The three sites run innermost first: index the document, compare the result with
                // the decoded constant, then convert the comparison to bool.
                bool matches = BinderCallSites.TruthSite.Target(BinderCallSites.TruthSite,
                    BinderCallSites.StringMemberSite.Target(BinderCallSites.StringMemberSite,
                        BinderCallSites.StringIndexSite.Target(BinderCallSites.StringIndexSite, document, ControllerItem.DecodeString(2, 835501193, 1, 'õ')),
                        ControllerItem.DecodeString(2, 835501206, 8, 'X')));
                // A message whose field does not match leaves the control untouched, and no
                // further sites are created or invoked.
                if (!matches)
                    return;

                // Created with ResultDiscarded because the invoked member's return value is not
                // used. The argument info marks the control, the int and the Color as compile-time
                // typed, so only the indexed value is bound by its run-time type.
                if (BinderCallSites.ApplyStatusColorSite == null)
                {
                    BinderCallSites.ApplyStatusColorSite = CallSite<Action<CallSite, ctlTradingRoom, int, object, Color>>.Create(Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, ControllerItem.DecodeString(8, 835501285, 2, '¢'), null, typeof(TradingRoom), new CSharpArgumentInfo[]
                    {
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.UseCompileTimeType, null, 286, 'Ŭ'),
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.UseCompileTimeType, null, 687, '˝'),
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.None, null, 63, 'M'),
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.UseCompileTimeType, null, 696, 'ˊ')
                    }));
                }
                // Built with ConvertExplicit, so the conversion acts like an (int) cast on the
                // dynamic value rather than an implicit conversion.
                if (BinderCallSites.IntConversionSite == null)
                {
                    BinderCallSites.IntConversionSite = CallSite<Func<CallSite, object, int>>.Create(global::TradingRoom.Resources.TradingRoom.CreateConvertBinder<Type, Type>(CSharpBinderFlags.ConvertExplicit, typeof(int), typeof(TradingRoom), 'Ð', '²'));
                }
                if (BinderCallSites.ConstantIndexSite == null)
                {
                    BinderCallSites.ConstantIndexSite = CallSite<Func<CallSite, object, string, object>>.Create(Binder.GetIndex(CSharpBinderFlags.None, typeof(TradingRoom), new CSharpArgumentInfo[]
                    {
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.None, null, 92, '.'),
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null, 603, 'ȩ')
                    }));
                }
                // The field is read from the document and cast to int in one expression. If the
                // binder finds no explicit conversion from the value's run-time type to int, it
                // throws here, before the control is touched.
                int status = BinderCallSites.IntConversionSite.Target(BinderCallSites.IntConversionSite,
                    BinderCallSites.ConstantIndexSite.Target(BinderCallSites.ConstantIndexSite, document, frmTradingRoom.DecodeString(4, 4L, 239461856, 4)));

                // A second index site is used with a different key from the one read into status,
                // and its argument infos are created directly rather than through
                // CreateArgumentInfo.
                if (BinderCallSites.StringAssignSite == null)
                {
                    BinderCallSites.StringAssignSite = CallSite<Func<CallSite, object, string, object>>.Create(Binder.GetIndex(CSharpBinderFlags.None, typeof(TradingRoom), new CSharpArgumentInfo[]
                    {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null)
                    }));
                }
                // The control receives the int status, the indexed value still untyped, and a
                // fixed Color.White, in that order.
                BinderCallSites.ApplyStatusColorSite.Target(BinderCallSites.ApplyStatusColorSite, TradingRoom.tradingRoom, status,
                    BinderCallSites.StringAssignSite.Target(BinderCallSites.StringAssignSite, document, frmTradingRoom.DecodeString(7, 9L, 239461780, 20)),
                    Color.White);
            }

            /// <summary>
            /// Reads the document and branches on one field: a matching value resets the connection
            /// state and requests a reconnect, and any other value shows an error dialog. Both
            /// branches first update the status bar.
            /// </summary>
            internal void HandleConnectionError(IMessage e)
            {
                // These sites are separate from those in ApplyRoomUpdate even where their shape
                // matches, so each handler builds and caches its own bindings.
                if (BinderCallSites.ObjectSite == null)
                {
                    BinderCallSites.ObjectSite = CallSite<Func<CallSite, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, ControllerItem.DecodeString(9, 835501187, 0, '\u0087'), null, typeof(TradingRoom), new CSharpArgumentInfo[]
                    {
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.None, null, 347, 'ĩ')
                    }));
                }
                // As in ApplyRoomUpdate, only element zero of the parsed message arguments is
                // passed on.
                object o = BinderCallSites.ObjectSite.Target(BinderCallSites.ObjectSite, ctlRoom.GetMessageArgs<JsonEncodedEventMessage>(e.Json, 688, 663)[0]);

                if (BinderCallSites.TypeObjectSite == null)
                {
                    BinderCallSites.TypeObjectSite = CallSite<Func<CallSite, Type, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, frmTradingRoom.DecodeString(2, 9L, 239461874, 16), null, typeof(TradingRoom), new CSharpArgumentInfo[]
                    {
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null, 663, '˥'),
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.None, null, 123, '\t')
                    }));
                }
                // The object produced by the static JsonConvert call is the source for every field
                // read in both branches below.
                object document = BinderCallSites.TypeObjectSite.Target(BinderCallSites.TypeObjectSite, typeof(JsonConvert), o);

                if (BinderCallSites.BoolSite == null)
                {
                    BinderCallSites.BoolSite = CallSite<Func<CallSite, object, bool>>.Create(Binder.UnaryOperation(CSharpBinderFlags.None, ExpressionType.IsTrue, typeof(TradingRoom), new CSharpArgumentInfo[]
                    {
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.None, null, 70, '4')
                    }));
                }
                if (BinderCallSites.StringSite == null)
                {
                    BinderCallSites.StringSite = CallSite<Func<CallSite, object, string, object>>.Create(Binder.BinaryOperation(CSharpBinderFlags.None, ExpressionType.Equal, typeof(TradingRoom), new CSharpArgumentInfo[]
                    {
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.None, null, 554, 'ɘ'),
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null, 32, 'R')
                    }));
                }
                if (BinderCallSites.StringBinarySite == null)
                {
                    BinderCallSites.StringBinarySite = CallSite<Func<CallSite, object, string, object>>.Create(Binder.GetIndex(CSharpBinderFlags.None, typeof(TradingRoom), new CSharpArgumentInfo[]
                    {
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.None, null, 132, 'ö'),
                        frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null, 79, '=')
                    }));
                }
                // Same chain as before: index the document, compare with a constant using ==, then
                // reduce the result to bool.
                bool matches = BinderCallSites.BoolSite.Target(BinderCallSites.BoolSite,
                    BinderCallSites.StringSite.Target(BinderCallSites.StringSite,
                        BinderCallSites.StringBinarySite.Target(BinderCallSites.StringBinarySite, document, ControllerItem.DecodeString(4, 835501194, 2, 'U')),
                        ControllerItem.DecodeString(5, 835501211, 5, '\u0005')));

                // Only this branch changes connection state. The else path leaves connected,
                // my_socket_id and socket as they were.
                if (matches)
                {
                    // The conversion site has no ConvertExplicit flag, so it performs an implicit
                    // conversion of the dynamic value to string.
                    if (BinderCallSites.StringReturnSite == null)
                    {
                        BinderCallSites.StringReturnSite = CallSite<Func<CallSite, object, string>>.Create(global::TradingRoom.Resources.TradingRoom.CreateConvertBinder<Type, Type>(CSharpBinderFlags.None, typeof(string), typeof(TradingRoom), 'Ƽ', 'Ǟ'));
                    }
                    if (BinderCallSites.StringSiteB == null)
                    {
                        BinderCallSites.StringSiteB = CallSite<Func<CallSite, object, string, object>>.Create(Binder.GetIndex(CSharpBinderFlags.None, typeof(TradingRoom), new CSharpArgumentInfo[]
                        {
                            frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.None, null, 965, 'η'),
                            frmTradingRoom.CreateArgumentInfo<string>(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null, 815, '͝')
                        }));
                    }
                    // If the converted value is null, the ?? falls back to genericErrorMessage, so
                    // UpdateStatusBar never receives null from this line. For example, a null
                    // field yields the generic message.
                    string text = BinderCallSites.StringReturnSite.Target(BinderCallSites.StringReturnSite,
                        BinderCallSites.StringSiteB.Target(BinderCallSites.StringSiteB, document, ControllerItem.DecodeString(5, 835501298, 3, 'f'))) ?? TradingRoom.genericErrorMessage;
                    TradingRoom.tradingRoom.UpdateStatusBar(text);
                    // connected is cleared and my_socket_id is emptied before the reconnect call,
                    // so that call runs with the reset state already in place.
                    TradingRoom.connected = false;
                    TradingRoom.my_socket_id = string.Empty;
                    // Without a socket there is nothing to reconnect; the state above is still
                    // reset and the method returns.
                    if (TradingRoom.socket != null)
                    {
                        // The socket is handed to ReconnectClient as a Client. The two integers
                        // are passed exactly as written.
                        ControllerItem.ReconnectClient<Client>(TradingRoom.socket, 678, 666);
                    }
                    return;
                }

                // The second branch reads a different key with its own pair of sites, again
                // converting implicitly to string.
                if (BinderCallSites.StringReturnSiteB == null)
                {
                    BinderCallSites.StringReturnSiteB = CallSite<Func<CallSite, object, string>>.Create(global::TradingRoom.Resources.TradingRoom.CreateConvertBinder<Type, Type>(CSharpBinderFlags.None, typeof(string), typeof(TradingRoom), 'Μ', 'Ͼ'));
                }
                if (BinderCallSites.StringIndexSiteB == null)
                {
                    BinderCallSites.StringIndexSiteB = CallSite<Func<CallSite, object, string, object>>.Create(Binder.GetIndex(CSharpBinderFlags.None, typeof(TradingRoom), new CSharpArgumentInfo[]
                    {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null)
                    }));
                }
                // Same null fallback as the first branch: a missing or null string becomes
                // genericErrorMessage before it is shown.
                string errorText = BinderCallSites.StringReturnSiteB.Target(BinderCallSites.StringReturnSiteB,
                    BinderCallSites.StringIndexSiteB.Target(BinderCallSites.StringIndexSiteB, document, ControllerItem.DecodeString(3, 835501305, 8, '|'))) ?? TradingRoom.genericErrorMessage;
                // The status bar is updated before the dialog is shown, so the text is already
                // visible while the dialog is open.
                TradingRoom.tradingRoom.UpdateStatusBar(errorText);
                // The dialog title comes from a resource string and the body is the same
                // errorText. The false and null arguments are passed exactly as written.
                beeDialogs.ShowTaskError(global::TradingRoom.Resources.TradingRoom.GetResourceString07(), errorText, false, null);
            }
        }
    }
}
