/*
 * Handles incoming WebSocket messages for the subscription session and defines small objects that
 * each capture a value and expose it through callbacks. ProcessMessage checks the message kind in
 * a fixed order. A text message closes the socket and is logged, a ping is dropped, and a binary
 * payload is parsed into frames that are queued on the owner's session. The other nested classes
 * hold one or two public fields set by their caller. Their methods either return the captured
 * value, update an existing value passed in, or test a candidate against a stored key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.SymbolSelection
{
    internal sealed partial class SubscriptionManager : IDisposable
    {
        private sealed partial class MessageReceiver
        {
            /// <summary>
            /// Runs once per received message. The checks run in order: text, then ping, then
            /// binary. Only binary payloads that parse into a frame list reach the session queue.
            /// </summary>
            internal void ProcessMessage(object c, WebSocketSharp.MessageEventArgs e)
            {
                // The text branch does not return, so after closing the socket and logging, the
                // same message still goes through the ping and binary checks below.
                if (SaxoBank.Resources.SaxoBank.IsTextMessage<WebSocketSharp.MessageEventArgs>(e, '\u0017', 111))
                {
                    ControlUtilities.CloseSocket<WebSocketSharp.WebSocket>(Owner.session.Socket, 247, 200);
                    SaxoBank.Resources.Forms.FrmSymbolSelection.LogMessage<zalneBex.Logger, object>(LogFactory.GetLogger(106, 34), ControlUtilities.DecodeText(1, 1392413984, null), 612, 635);
                }

                if (SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.IsPingMessage<WebSocketSharp.MessageEventArgs>(e, 753, 723))
                {
                    return;
                }

                // Anything that is neither a ping nor binary stops here, so only binary data is
                // ever parsed.
                if (!ArgumentChecks.IsBinaryMessage<WebSocketSharp.MessageEventArgs>(e, 1017, 903))
                {
                    return;
                }

                // ParseFrames returns an object, so its result is type-checked before use. A null
                // or any non-list result skips queuing without raising an error.
                object frames = SubscriptionManager.ParseFrames(NotBookedDetailsPanel.GetRawData<WebSocketSharp.MessageEventArgs>(e, '\u036C', '\u036E'));
                if (!(frames is IList<SaxoBank.WebSocketMessage>))
                {
                    return;
                }

                // Frames are enqueued in list order, so consumers of session.Messages see them in
                // the order they were parsed.
                foreach (SaxoBank.WebSocketMessage message in (IList<SaxoBank.WebSocketMessage>)frames)
                {
                    Owner.session.Messages.Enqueue(message);
                }
            }
        }

        /// <summary>
        /// Wraps a string that GetValue hands back whatever arguments it is given.
        /// </summary>
        private sealed class FixedValueHolder
        {
            public string FixedValue;

            public FixedValueHolder()
            {
            }

            internal string GetValue(string c, string e)
            {
                return FixedValue;
            }
        }

        /// <summary>
        /// Holds a default subscription and a symbol selection. These back a value-selection
        /// callback and an account predicate.
        /// </summary>
        private sealed class AccountMatcher
        {
            public SubscriptionManager.PriceSubscription Selected;

            public DataFeed.SymbolSelection Selection;

            public AccountMatcher()
            {
            }

            /// <summary>
            /// With no existing subscription, the captured Selected is returned. Otherwise the
            /// existing one is kept and its RetryCount goes up by one, so a subscription at
            /// RetryCount 2 comes back as the same object at 3.
            /// </summary>
            internal SubscriptionManager.PriceSubscription SelectNext(string c, SubscriptionManager.PriceSubscription e)
            {
                if (e == null)
                {
                    return Selected;
                }

                e.RetryCount++;
                return e;
            }

            /// <summary>
            /// An account matches when its AccountKey equals the account read from the selection's
            /// BrokerOrderParameters. Selection must be set before this is called.
            /// </summary>
            internal bool MatchesAccount(SaxoBank.AccountDetails c)
            {
                return c.AccountKey == LoginEnvironmentControl.GetAccount<DataFeed.BrokerOrderParameters>(Selection.BrokerOrderParameters, 1015, 1006);
            }

            internal SubscriptionManager.PriceSubscription GetSelected(string c, SubscriptionManager.PriceSubscription e)
            {
                return Selected;
            }
        }

        /// <summary>
        /// Works like AccountMatcher.SelectNext, but for CachedAccount values.
        /// </summary>
        private sealed class FallbackAdvancer
        {
            public SubscriptionManager.CachedAccount Fallback;

            public FallbackAdvancer()
            {
            }

            /// <summary>
            /// A null input yields Fallback. A non-null account is returned as the same instance
            /// after its RetryCount is incremented.
            /// </summary>
            internal SubscriptionManager.CachedAccount Advance(string c, SubscriptionManager.CachedAccount e)
            {
                if (e == null)
                {
                    return Fallback;
                }

                e.RetryCount++;
                return e;
            }

            internal SubscriptionManager.CachedAccount GetFallback(string c, SubscriptionManager.CachedAccount e)
            {
                return Fallback;
            }
        }

        private sealed class AccountKeyContext
        {
            public string AccountKey;

            public AccountKeyContext()
            {
            }

            /// <summary>
            /// The result comes entirely from Checks.ContainsText, applied to the candidate's
            /// AccountKey and the stored AccountKey.
            /// </summary>
            internal bool MatchesKey(SaxoBank.AccountDetails c)
            {
                return Checks.ContainsText<string, string>(c.AccountKey, AccountKey, 'ƙ', 430);
            }
        }

        private sealed class ReferenceLookup
        {
            public string ExpectedKey;

            public ReferenceLookup()
            {
            }

            /// <summary>
            /// Tests the subscription's ReferenceId() against ExpectedKey through the same helper
            /// as the account check.
            /// </summary>
            internal bool MatchesSymbol(SubscriptionManager.PriceSubscription c)
            {
                return Checks.ContainsText<string, string>(c.ReferenceId(), ExpectedKey, 'ϵ', 962);
            }
        }

        private sealed class DefaultSelector
        {
            public SubscriptionManager.PriceSubscription Default;

            public DefaultSelector()
            {
            }

            /// <summary>
            /// Both arguments are ignored, so every call returns the captured Default, even if that
            /// is null.
            /// </summary>
            internal SubscriptionManager.PriceSubscription Select(string c, SubscriptionManager.PriceSubscription e)
            {
                return Default;
            }
        }

        private sealed class PrefixMatcher
        {
            public string Prefix;

            public PrefixMatcher()
            {
            }

            /// <summary>
            /// Matches cached accounts by ReferenceId() against Prefix through Checks.ContainsText.
            /// </summary>
            internal bool MatchesName(SubscriptionManager.CachedAccount c)
            {
                return Checks.ContainsText<string, string>(c.ReferenceId(), Prefix, '\u0360', 855);
            }
        }

        private sealed class DefaultSequenceResolver
        {
            public SubscriptionManager.CachedAccount Default;

            public DefaultSequenceResolver()
            {
            }

            /// <summary>
            /// Returns the captured Default for any key or existing value.
            /// </summary>
            internal SubscriptionManager.CachedAccount GetDefault(string c, SubscriptionManager.CachedAccount e)
            {
                return Default;
            }
        }

        private sealed class AskDepthCapture
        {
            public DataFeed.MarketDepthItem DepthItem;

            public AskDepthCapture()
            {
            }

            /// <summary>
            /// The depth level and existing item are ignored, and the captured DepthItem is
            /// returned.
            /// </summary>
            internal DataFeed.MarketDepthItem GetDepthItem(int c, DataFeed.MarketDepthItem e)
            {
                return DepthItem;
            }
        }

        private sealed class BidDepthCapture
        {
            public DataFeed.MarketDepthItem FallbackDepthItem;

            public BidDepthCapture()
            {
            }

            /// <summary>
            /// Like AskDepthCapture, this always returns the captured FallbackDepthItem.
            /// </summary>
            internal DataFeed.MarketDepthItem SelectDepthItem(int c, DataFeed.MarketDepthItem e)
            {
                return FallbackDepthItem;
            }
        }

        private sealed class AccountSelectionResolver
        {
            public SaxoBank.SaxoBank.PositionStream Account;

            public AccountSelectionResolver()
            {
            }

            internal SaxoBank.SaxoBank.PositionStream GetAccount(string c, SaxoBank.SaxoBank.PositionStream e)
            {
                return Account;
            }

            /// <summary>
            /// The arguments are ignored, and the selection is read from the captured Account on
            /// each call. Account must be non-null, otherwise the call throws
            /// NullReferenceException.
            /// </summary>
            internal DataFeed.SymbolSelection GetSelection(string c, DataFeed.SymbolSelection e)
            {
                return Account.GetSymbolSelection();
            }
        }

        private sealed class PositionApplier
        {
            public DataFeed.OpenPosition Position;

            public SaxoBank.SaxoBank.TrackedPosition DefaultResult;

            public PositionApplier()
            {
            }

            /// <summary>
            /// A missing tracked position yields DefaultResult. An existing one is updated in place
            /// from Position and returned, so callers keep the same object.
            /// </summary>
            internal SaxoBank.SaxoBank.TrackedPosition ApplyPosition(string c, SaxoBank.SaxoBank.TrackedPosition e)
            {
                if (e == null)
                {
                    return DefaultResult;
                }

                e.Update(Position);
                return e;
            }
        }

        private sealed class ActivityResponseMerger
        {
            public SaxoBank.ActivityOrderResponse Response;

            public ActivityResponseMerger()
            {
            }

            /// <summary>
            /// Without an existing response, the captured Response is used as is. Otherwise
            /// Response is merged into the existing one, which is then returned.
            /// </summary>
            internal SaxoBank.ActivityOrderResponse MergeResponse(string c, SaxoBank.ActivityOrderResponse e)
            {
                if (e == null)
                {
                    return Response;
                }

                e.MergeWith(Response);
                return e;
            }
        }

        private sealed class TradeAcknowledger
        {
            public SubscriptionManager Session;

            public SaxoBank.TradeMessageResponse Message;

            public TradeAcknowledger()
            {
            }

            /// <summary>
            /// Marks the captured message as read by its MessageID. If the session has no
            /// TradeMessages collection, the null-conditional call skips this quietly. Session
            /// itself must be set.
            /// </summary>
            internal void Acknowledge()
            {
                Session.session.TradeMessages?.MarkAsRead(Message.MessageID);
            }
        }

        private sealed class FormCloseSubscriber
        {
            public System.Windows.Forms.Form TargetForm;
            public System.Action CloseAction;

            public System.Action DisposeAction;

            public FormClosedEventHandler FormClosedHandler;

            public FormCloseSubscriber()
            {
            }

            internal void SubscribeFormClosed()
            {
                System.Windows.Forms.Form form = TargetForm;
                // The handler delegate is created on the first call and stored. Later calls reuse
                // that same instance instead of building a new one.
                FormClosedEventHandler handler = FormClosedHandler ?? (FormClosedHandler = OnFormClosed);
                BackgroundStyler.AddFormClosed<FormClosedEventHandler, System.Windows.Forms.Form>(form, handler, 'ȫ', 'ɗ');
            }

            /// <summary>
            /// Closing the form runs CloseAction only when one was assigned. The sender and event
            /// arguments are not used.
            /// </summary>
            internal void OnFormClosed(object c, FormClosedEventArgs e)
            {
                if (CloseAction != null)
                {
                    SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.InvokeAction<System.Action>(CloseAction, 'Ę', 'į');
                }
            }

            /// <summary>
            /// Runs DisposeAction only when it is non-null, so calling this with nothing assigned
            /// does nothing.
            /// </summary>
            internal void InvokeDispose()
            {
                if (DisposeAction != null)
                {
                    SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.InvokeAction<System.Action>(DisposeAction, 'C', 't');
                }
            }
        }
    }
}
