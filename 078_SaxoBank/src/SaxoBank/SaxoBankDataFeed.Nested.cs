/*
 * Extends the SaxoBank feed with a loop that prepares reference data, two nested classes that pair
 * a position with its symbol selection, and a cache of delegates and deserializer builders.
 * RunFeedLoop reads and can set the shared ConnectionHolder.IsReady flag, and that flag decides
 * whether reference data is synced or loaded from cache. CacheEntry resolves its symbol through
 * InstrumentCache2 and the owner's REST client and account list, while OpenPositionRecord keeps
 * its values in a PositionContext and is indexed in a shared static dictionary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using App.Streaming;
using DataFeed;
using RestSharp.Deserializers;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
public partial class SaxoBank : IDataFeed
{
/// <summary>
/// Ignores requestId and feed and returns this feed, as do the three lookup-slot methods below.
/// </summary>
private IDataFeed AdjustLookupSlot(Guid requestId, IDataFeed feed)
{
return this;
}
private IDataFeed MaskLookupSlot(Guid requestId, IDataFeed feed)
{
return this;
}
private IDataFeed OffsetLookupSlot(Guid requestId, IDataFeed feed)
{
return this;
}
private IDataFeed ClearLookupSlot(Guid requestId, IDataFeed feed)
{
return this;
}
private void RunFeedLoop() {
object error;
try {
// Once IsReady has been set, later runs skip the database-path check, because the flag is shared
// state that is never reset here.
if(!ConnectionHolder.IsReady) {
if(PayloadAttribute.FileExists<string>(GetDatabasePath(), 'Ÿ', 355)) {
ConnectionHolder.IsReady = true;
}
}
// The flag is checked again so that a check that has just succeeded goes straight to syncing
// rather than to the cached load.
if(ConnectionHolder.IsReady) {
SyncReferenceData();
}
else {
LoadCachedReferenceData();
}
}
catch (Exception exception)
{
// Exceptions are logged, not rethrown, so a failed sync or load ends this run quietly and the
// caller sees a normal return.
error = exception;
ClientDetailsPanel.GetLogger(69, 'K').Error(error as Exception);
}
}
private sealed class MarketOrderDraft : MultiLegOrderRequest
{
public PreCheckMultiLegOrderResponse MultiLegPreCheck;
}
private sealed class MarginResponse : OrderRequest
{
public PreCheckOrderResponse PreCheck;
}
/// <summary>
/// Holds a position response together with the symbol selection resolved for it; both stay null
/// unless resolution succeeds.
/// </summary>
internal sealed class CacheEntry
{
private SymbolSelection symbol;
private PositionResponse position;
public PositionResponse GetPosition() {
return position;
}
public void SetPosition(PositionResponse value) {
position = value;
}
public SymbolSelection GetSymbol2() {
return symbol;
}
public void SetSymbol(SymbolSelection value) {
symbol = value;
}
/// <summary>
/// Returns an empty string instead of null when there is no position, so callers can use the result
/// without a null check.
/// </summary>
public string GetPositionId() {
if(GetPosition() != null) {
return GetPosition().PositionID;
}
return String.Empty;
}
public CacheEntry() {
SetPosition(null);
SetSymbol(null);
}
/// <summary>
/// Each guard returns early and leaves both fields null. This happens with a missing owner or REST
/// client, a missing PositionBase, no AssetType or UIC, or no instrument details.
/// </summary>
public CacheEntry(SaxoBank owner, PositionResponse response) {
SetPosition(null);
SetSymbol(null);
if(owner == null || owner.restClient == null)
return;
if(response == null || response.PositionBase == null)
return;
if(!response.PositionBase.AssetType.HasValue || !response.PositionBase.UIC.HasValue)
return;
var details = InstrumentCache2.FetchInstrumentDetails(response.PositionBase.AssetType.Value, response.PositionBase.UIC.Value, true, owner.restClient);
if(details == null)
{
return;
}
AccountDetails account = null;
// The account stays null when the key check fails or when FirstOrDefault finds no match, and
// GetSymbol is then called with a null account.
if(!ClientDetailsPanel.IsNullOrEmptyString<string>(response.PositionBase.AccountKey, '\u008F', 172))
{
account = owner.accounts.FirstOrDefault(candidate => candidate != null && NotBookedDetailPanel.MatchText<string, string>(candidate.AccountKey, response.PositionBase.AccountKey, 'K', '.'));
}
SetSymbol(details.GetSymbol(owner, account));
// The position is stored only after the symbol has been resolved, so a non-null position means the
// whole lookup succeeded.
SetPosition(response);
}
}        
internal sealed class OpenPositionRecord
{
public SymbolSelection GetSymbol3() {
return state.PositionSelection;
}
public void SetSymbol(SymbolSelection value) {
state.PositionSelection = value;
}
public OpenPosition GetOpenPosition() {
return state.Position;
}
public void SetOpenPosition(OpenPosition value) {
state.Position = value;
}
/// <summary>
/// The key is derived from the current symbol selection, so changing the symbol later changes the
/// key this record would be stored under.
/// </summary>
public string GetCacheKey() {
return SaxoBank.BuildSymbolKey(GetSymbol3());
}
/// <summary>
/// Field initializers run before the constructor bodies, so state already exists when the setters
/// write through it.
/// </summary>
private AccountSelector.PositionContext state = new AccountSelector.PositionContext();
public OpenPositionRecord() {
SetSymbol(null);
SetOpenPosition(null);
}
public OpenPositionRecord(SymbolSelection selection, OpenPosition position) {
SetSymbol(selection);
SetOpenPosition(position);
}
/// <summary>
/// A process-wide map shared by every SaxoBank instance; ConcurrentDictionary allows access from
/// several threads at once.
/// </summary>
public static readonly ConcurrentDictionary<string, OpenPositionRecord> Instances = new ConcurrentDictionary<string, OpenPositionRecord>();
}
[Serializable]
private sealed partial class DelegateCache
{
/// <summary>
/// A single instance whose methods can serve as targets for the static delegate fields below, which
/// are empty until assigned elsewhere.
/// </summary>
public static readonly DelegateCache Instance = new DelegateCache();
public static Func<IDeserializer> DeserializerFactoryOne;
public static Func<IDeserializer> DeserializerFactoryTwo;
public static Func<IDeserializer> DeserializerFactoryThree;
public static Func<IDeserializer> DeserializerFactoryFour;
public static Func<IDeserializer> DeserializerFactoryFive;
public static Func<AccountDetails, bool> AccountPredicateOne;
public static Func<AccountDetails, string> AccountSelectorOne;
public static Func<AccountDetails, bool> AccountPredicateTwo;
public static Func<AccountDetails, string> AccountSelectorTwo;
public static Func<AccountDetails, bool> AccountPredicateThree;
public static Func<AccountDetails, string> AccountSelectorThree;
public static Func<double, double> ScaleSelector;
public static Func<RealMarketOrder, bool> MarketOrderPredicate;
public static Func<BrokerOrderParameters, bool> BrokerOrderPredicate;
public static Action ResetAction;
public static Func<CountryDescription, string> CountryNameSelector;
public static Func<SearchInstrumentsDescription, string> InstrumentNameSelector;
public static Func<AssetType, List<SearchInstrumentsDescription>, List<SearchInstrumentsDescription>> InstrumentListCombiner;
internal IDeserializer BuildDeserializerOne() {
return JsonRestSerializer.Create();
}
internal IDeserializer BuildDeserializerTwo() {
return JsonRestSerializer.Create();
}
internal IDeserializer BuildDeserializerThree() {
return JsonRestSerializer.Create();
}
internal IDeserializer BuildDeserializerFour() {
return JsonRestSerializer.Create();
}
internal IDeserializer BuildDeserializerFive() {
return JsonRestSerializer.Create();
}
/// <summary>
/// This null test is the same one used by IsAccountPresent and IsAccountValid.
/// </summary>
internal bool HasAccount(AccountDetails account) {
return account != null;
}
internal string GetAccountLabel(AccountDetails account) {
return AccountSelector.FormatValue<object>(account, 'ȟ', 545);
}
internal bool IsAccountPresent(AccountDetails account) {
return account != null;
}
internal string GetAccountName(AccountDetails account) {
return AccountSelector.FormatValue<object>(account, 'ǒ', 492);
}
internal bool IsAccountValid(AccountDetails account) {
return account != null;
}
internal string GetAccountKey(AccountDetails account) {
return AccountSelector.FormatValue<object>(account, 'ǳ', 461);
}
internal double ScaleValue(double value) {
return GridPanelConfigurator.RoundOrAbsolute(value, 238, 198);
}
internal bool IsMarketOrder(RealMarketOrder order) {
// True only when the order's bracket type is BracketOrderType.None, meaning a plain order with no
// bracket legs.
return TradeRecord.GetBracketOrderType<RealMarketOrder>(order, 705, 724) == BracketOrderType.None;
}
/// <summary>
/// Returns false for null parameters and for an account name that is null or empty.
/// </summary>
internal bool CanSubmitBrokerOrder(BrokerOrderParameters parameters) {
if(parameters != null)
{
return !String.IsNullOrEmpty(global::SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.GetAccountName<BrokerOrderParameters>(parameters, 480, 'ǯ'));
}
return false;
}
}
}
}
