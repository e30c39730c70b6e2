/*
 * Small helper classes nested in the SaxoBank data feed, each holding state in public fields and
 * exposing one method that can be passed as a delegate. Most are tests on
 * SearchInstrumentsDescription entries: they compare Identifier with a stored instrument id, or
 * GroupID with the GroupID of a reference Description, and some also require an empty TradableAs
 * list. The fields must be set before the method runs, and a reference Description without a
 * GroupID makes the group tests throw. The rest match a currency by name, set a thread-safe flag,
 * or pick which TradeRecord to keep.
 */
using renlaVel;
using calneVo;
using zalneBex;
using beeSettings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.Validator;
using RestSharp;
using SaxoBank.Resources;
using SaxoBank.Resources.Controls.AccountDetails;
using SymbolManagerConnector;
using Microsoft.Win32;
using Newtonsoft.Json;
using App.Streaming;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO.Compression;
using System.Net.Mail;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace SaxoBank
{
    public partial class SaxoBank : DataFeed.IDataFeed
    {
        private sealed partial class SelectionContext
        {
            internal bool HasAccountBalance(AccountDetails account)
            {
                // A null account returns false instead of reaching the AccountID access below.
                if (account == null)
                {
                    return false;
                }
                // Compares the account's AccountID with the name that
                // CtlAccountBalance.GetAccountName returns for the selection's
                // BrokerOrderParameters; string == is an ordinal, case-sensitive comparison.
                return account.AccountID == global::SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.GetAccountName<DataFeed.BrokerOrderParameters>(Selection.BrokerOrderParameters, 341, 'Ś');
            }

            internal bool MatchesIdentifier(SearchInstrumentsDescription description)
            {
                System.Nullable<long> identifier = description.Identifier;
                // An entry with no Identifier never matches, whatever InstrumentId holds.
                if (!identifier.HasValue)
                {
                    return false;
                }
                return identifier.Value == InstrumentId;
            }

            internal bool MatchesInstrument(SearchInstrumentsDescription description)
            {
                // Uses the same test as MatchesIdentifier: the Identifier must have a value equal
                // to InstrumentId.
                System.Nullable<long> identifier = description.Identifier;
                if (!identifier.HasValue)
                {
                    return false;
                }
                return identifier.Value == InstrumentId;
            }
        }

        private sealed class InstrumentContext
        {
            public SearchInstrumentsDescription Description;

            /// <summary>
            /// True only when the group matches and TradableAs has no entries. For example, with a
            /// reference GroupID of 7, an entry with GroupID 7 and TradableAs null or empty returns
            /// true, and the same entry with one TradableAs value returns false.
            /// </summary>
            internal bool MatchesGroup(SearchInstrumentsDescription description)
            {
                System.Nullable<long> groupId = description.GroupID;
                if (!groupId.HasValue)
                {
                    return false;
                }
                // Reading Description.GroupID.Value throws InvalidOperationException when the
                // reference Description has no GroupID.
                if (groupId.Value != Description.GroupID.Value)
                {
                    return false;
                }
                if (description.TradableAs == null)
                {
                    return true;
                }
                // A Length below 1 means the array is empty, so an empty array counts the same as
                // null.
                return description.TradableAs.Length < 1;
            }
        }

        private sealed class GroupTradableFilter
        {
            public SearchInstrumentsDescription Description;

            /// <summary>
            /// Applies the same rule as InstrumentContext.MatchesGroup: the group must match and
            /// TradableAs must be null or empty.
            /// </summary>
            internal bool IsTradable(SearchInstrumentsDescription description)
            {
                System.Nullable<long> groupId = description.GroupID;
                if (!groupId.HasValue)
                {
                    return false;
                }
                if (groupId.Value != Description.GroupID.Value)
                {
                    return false;
                }
                if (description.TradableAs == null)
                {
                    return true;
                }
                return description.TradableAs.Length < 1;
            }
        }

        private sealed class GroupIdMatcher
        {
            public SearchInstrumentsDescription Description;
            public System.Func<SearchInstrumentsDescription, bool> Predicate;

            /// <summary>
            /// Tests the group only and ignores TradableAs, so it accepts every entry that
            /// MatchesGroup accepts and more.
            /// </summary>
            internal bool MatchesGroupId(SearchInstrumentsDescription description)
            {
                System.Nullable<long> groupId = description.GroupID;
                if (!groupId.HasValue)
                {
                    return false;
                }
                // Throws when Description.GroupID is null, as in the other group tests.
                return groupId.Value == Description.GroupID.Value;
            }
        }

        private sealed class DetailsLoadState
        {
            public calneVo.ThreadSafeBool Flag;

            internal void Apply()
            {
                // Sets Flag to true through SetThreadSafeFlag; Flag must be assigned first.
                global::SaxoBank.Resources.SaxoBank.SetThreadSafeFlag<calneVo.ThreadSafeBool>(Flag, true, '\u0328', '\u0328');
            }
        }

        private sealed class IdentifierFilter
        {
            public long InstrumentId;

            internal bool MatchesInstrumentId(SearchInstrumentsDescription description)
            {
                System.Nullable<long> identifier = description.Identifier;
                if (!identifier.HasValue)
                {
                    return false;
                }
                // Equality with InstrumentId is the whole test, and entries without an Identifier
                // are rejected.
                return identifier.Value == InstrumentId;
            }
        }

        private sealed class GroupIdComparer
        {
            public SearchInstrumentsDescription Description;
            public System.Func<SearchInstrumentsDescription, bool> Predicate;

            internal bool MatchesGroupIdentifier(SearchInstrumentsDescription description)
            {
                System.Nullable<long> groupId = description.GroupID;
                if (!groupId.HasValue)
                {
                    return false;
                }
                // Like MatchesGroupId, this compares GroupID only and ignores TradableAs.
                return groupId.Value == Description.GroupID.Value;
            }
        }

        private sealed class CurrencyMatcher
        {
            public GetOptionsChainResponse Response;

            internal bool MatchesCurrency(System.Collections.Generic.KeyValuePair<int, SymbolManagerConnector.CurrencyDescription> entry)
            {
                // Matches when the currency name equals Response.CurrencyCode exactly, with
                // ordinal and case-sensitive comparison.
                return entry.Value.Name == Response.CurrencyCode;
            }
        }

        private sealed class SubscriptionState
        {
            public TradeRecord cachedValue;

            internal TradeRecord Resolve(string key, TradeRecord existing)
            {
                // When there is no existing record, the stored cachedValue is returned instead.
                if (existing == null)
                {
                    return cachedValue;
                }
                // An existing record is advanced in place and the same instance is returned, so no
                // new record is created.
                existing.Advance();
                return existing;
            }
        }

        private sealed partial class InstrumentLoadContext
        {
            /// <summary>
            /// Owner and Progress are carried together so the instance can reach both the feed and
            /// its progress form.
            /// </summary>
            public SaxoBank Owner;
            public beeUI.frmProgress Progress;
        }
    }
}
