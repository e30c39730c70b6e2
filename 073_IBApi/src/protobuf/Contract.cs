/*
 * Holds one contract record as a protocol buffers message of twenty numbered fields, and can clone
 * it, merge into it, compare it, and convert it to and from the wire format. Presence is tracked
 * in two ways: four value-type fields use bits in the shared _hasBits0 mask, and the string fields
 * use null. The nested DeltaNeutralContract is present when it is non-null, and the ComboLegs list
 * is always allocated. Writing runs WriteTo, then the library, then InternalWriteTo, and
 * CalculateSize must count the same bytes in the same cases. Parsing runs
 * MergeFrom(CodedInputStream), then the library, then InternalMergeFrom, which fills the fields
 * one tag at a time.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace IBApi.protobuf {

  #region Messages
  /// <summary>
  /// Every getter returns a default value when its field is unset, so reading a property never
  /// reveals presence; only the Has properties, or null for DeltaNeutralContract, do that, and only
  /// present fields are written to the wire.
  /// </summary>
  public sealed class Contract : pb::IMessage<Contract>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The parser builds each parsed message from a new empty Contract. _unknownFields stays null
    /// until parsing or merging meets an unrecognised tag, and it holds those raw fields so they
    /// are written back out unchanged.
    /// </summary>
    private static readonly pb::MessageParser<Contract> _parser = new pb::MessageParser<Contract>(() => new Contract()); private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// The presence bits are 1 for ConId, 2 for Strike, 4 for Multiplier and 8 for IncludeExpired;
    /// the string fields need no bit because null marks them unset.
    /// </summary>
    private int _hasBits0;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<Contract> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this class to the first message type in the reflection descriptor, so
      // reordering messages there would change what Descriptor returns.
      get { return global::IBApi.protobuf.ContractReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Contract() {
      // All strings start null and all bits start clear, so a new instance reports every field as
      // unset and holds an empty leg list.
      comboLegs_ = new pbc::RepeatedField<global::IBApi.protobuf.ComboLeg>();
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Contract(Contract other) : this() {
      // The bits are copied together with the raw values, so a field that was cleared but still
      // holds an old value stays hidden in the copy as well.
      _hasBits0 = other._hasBits0;
      conId_ = other.conId_;
      symbol_ = other.symbol_;
      secType_ = other.secType_;
      lastTradeDateOrContractMonth_ = other.lastTradeDateOrContractMonth_;
      strike_ = other.strike_;
      right_ = other.right_;
      multiplier_ = other.multiplier_;
      exchange_ = other.exchange_;
      primaryExch_ = other.primaryExch_;
      currency_ = other.currency_;
      localSymbol_ = other.localSymbol_;
      tradingClass_ = other.tradingClass_;
      secIdType_ = other.secIdType_;
      secId_ = other.secId_;
      description_ = other.description_;
      issuerId_ = other.issuerId_;
      // The nested message is cloned, so later edits to the copy's DeltaNeutralContract do not
      // reach the original; null stays null and keeps the field absent.
      deltaNeutralContract_ = other.deltaNeutralContract_ != null ? other.deltaNeutralContract_.Clone() : null;
      includeExpired_ = other.includeExpired_;
      comboLegsDescrip_ = other.comboLegsDescrip_;
      // The leg list is cloned rather than shared, so adding or removing legs on either instance
      // leaves the other's list unchanged.
      comboLegs_ = other.comboLegs_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Contract Clone() {
      // Clone runs the copy constructor, which copies strings by reference, since they are
      // immutable, and clones the nested message and the list.
      return new Contract(this);
    }

    /// <summary>Field number for the "conId" field.</summary>
    public const int ConIdFieldNumber = 1;
    private readonly static int ConIdDefaultValue = 0;

    private int conId_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ConId {
      // The value is returned only when bit 1 is set. For example, after ConId = 5 and then
      // ClearConId(), conId_ still holds 5 but ConId reads 0.
      get { if ((_hasBits0 & 1) != 0) { return conId_; } else { return ConIdDefaultValue; } }
      set {
        // Setting any value, including 0, marks the field present, so an explicit 0 is still
        // serialised and makes HasConId true.
        _hasBits0 |= 1;
        conId_ = value;
      }
    }
    /// <summary>Gets whether the "conId" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasConId {
      get { return (_hasBits0 & 1) != 0; }
    }
    /// <summary>Clears the value of the "conId" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearConId() {
      // Clearing drops only the presence bit and leaves the old number in conId_, where the getter
      // and the serialiser no longer see it.
      _hasBits0 &= ~1;
    }

    /// <summary>Field number for the "symbol" field.</summary>
    public const int SymbolFieldNumber = 2;
    private readonly static string SymbolDefaultValue = "";

    private string symbol_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Symbol {
      // A null backing field reads as the empty string, so callers never receive null from this
      // property.
      get { return symbol_ ?? SymbolDefaultValue; }
      set {
        // Null is rejected with an exception, because null is reserved to mean unset. Assigning ""
        // marks the field present and makes it serialise as an empty string.
        symbol_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the symbol field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasSymbol {
      get { return symbol_ != null; }
    }
    /// <summary>Clears the value of the symbol field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearSymbol() {
      // Setting null is the only way to return the field to unset; after that Symbol reads ""
      // again and HasSymbol is false.
      symbol_ = null;
    }

    /// <summary>Field number for the "secType" field.</summary>
    public const int SecTypeFieldNumber = 3;
    private readonly static string SecTypeDefaultValue = "";

    private string secType_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string SecType {
      // Like Symbol, the value reads as "" when unset, and the setter below refuses null.
      get { return secType_ ?? SecTypeDefaultValue; }
      set {
        secType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the secType field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasSecType {
      get { return secType_ != null; }
    }
    /// <summary>Clears the value of the secType field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearSecType() {
      secType_ = null;
    }

    /// <summary>Field number for the "lastTradeDateOrContractMonth" field.</summary>
    public const int LastTradeDateOrContractMonthFieldNumber = 4;
    private readonly static string LastTradeDateOrContractMonthDefaultValue = "";

    private string lastTradeDateOrContractMonth_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string LastTradeDateOrContractMonth {
      // The value is held as free text; nothing here checks its format.
      get { return lastTradeDateOrContractMonth_ ?? LastTradeDateOrContractMonthDefaultValue; }
      set {
        lastTradeDateOrContractMonth_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the lastTradeDateOrContractMonth field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasLastTradeDateOrContractMonth {
      get { return lastTradeDateOrContractMonth_ != null; }
    }
    /// <summary>Clears the value of the lastTradeDateOrContractMonth field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearLastTradeDateOrContractMonth() {
      lastTradeDateOrContractMonth_ = null;
    }

    /// <summary>Field number for the "strike" field.</summary>
    public const int StrikeFieldNumber = 5;
    private readonly static double StrikeDefaultValue = 0D;

    private double strike_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double Strike {
      // Presence uses bit 2. When it is clear the getter returns 0 whatever strike_ holds.
      get { if ((_hasBits0 & 2) != 0) { return strike_; } else { return StrikeDefaultValue; } }
      set {
        _hasBits0 |= 2;
        strike_ = value;
      }
    }
    /// <summary>Gets whether the "strike" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasStrike {
      get { return (_hasBits0 & 2) != 0; }
    }
    /// <summary>Clears the value of the "strike" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearStrike() {
      _hasBits0 &= ~2;
    }

    /// <summary>Field number for the "right" field.</summary>
    public const int RightFieldNumber = 6;
    private readonly static string RightDefaultValue = "";

    private string right_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Right {
      get { return right_ ?? RightDefaultValue; }
      set {
        right_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the right field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasRight {
      get { return right_ != null; }
    }
    /// <summary>Clears the value of the right field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearRight() {
      right_ = null;
    }

    /// <summary>Field number for the "multiplier" field.</summary>
    public const int MultiplierFieldNumber = 7;
    private readonly static double MultiplierDefaultValue = 0D;

    private double multiplier_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double Multiplier {
      // Presence uses bit 4, so Multiplier reads 0 when unset, the same as an explicit 0 with
      // HasMultiplier true.
      get { if ((_hasBits0 & 4) != 0) { return multiplier_; } else { return MultiplierDefaultValue; } }
      set {
        _hasBits0 |= 4;
        multiplier_ = value;
      }
    }
    /// <summary>Gets whether the "multiplier" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasMultiplier {
      get { return (_hasBits0 & 4) != 0; }
    }
    /// <summary>Clears the value of the "multiplier" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMultiplier() {
      _hasBits0 &= ~4;
    }

    /// <summary>Field number for the "exchange" field.</summary>
    public const int ExchangeFieldNumber = 8;
    private readonly static string ExchangeDefaultValue = "";

    private string exchange_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Exchange {
      // Unset reads as ""; use HasExchange to tell unset apart from an explicit empty value.
      get { return exchange_ ?? ExchangeDefaultValue; }
      set {
        exchange_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the exchange field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasExchange {
      get { return exchange_ != null; }
    }
    /// <summary>Clears the value of the exchange field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearExchange() {
      exchange_ = null;
    }

    /// <summary>Field number for the "primaryExch" field.</summary>
    public const int PrimaryExchFieldNumber = 9;
    private readonly static string PrimaryExchDefaultValue = "";

    private string primaryExch_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string PrimaryExch {
      get { return primaryExch_ ?? PrimaryExchDefaultValue; }
      set {
        primaryExch_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the primaryExch field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasPrimaryExch {
      get { return primaryExch_ != null; }
    }
    /// <summary>Clears the value of the primaryExch field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearPrimaryExch() {
      primaryExch_ = null;
    }

    /// <summary>Field number for the "currency" field.</summary>
    public const int CurrencyFieldNumber = 10;
    private readonly static string CurrencyDefaultValue = "";

    private string currency_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Currency {
      get { return currency_ ?? CurrencyDefaultValue; }
      set {
        // Same null-rejecting pattern as the other strings: null would throw here, and
        // ClearCurrency is the way to unset.
        currency_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the currency field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasCurrency {
      get { return currency_ != null; }
    }
    /// <summary>Clears the value of the currency field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCurrency() {
      currency_ = null;
    }

    /// <summary>Field number for the "localSymbol" field.</summary>
    public const int LocalSymbolFieldNumber = 11;
    private readonly static string LocalSymbolDefaultValue = "";

    private string localSymbol_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string LocalSymbol {
      get { return localSymbol_ ?? LocalSymbolDefaultValue; }
      set {
        localSymbol_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the localSymbol field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasLocalSymbol {
      get { return localSymbol_ != null; }
    }
    /// <summary>Clears the value of the localSymbol field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearLocalSymbol() {
      localSymbol_ = null;
    }

    /// <summary>Field number for the "tradingClass" field.</summary>
    public const int TradingClassFieldNumber = 12;
    private readonly static string TradingClassDefaultValue = "";

    private string tradingClass_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string TradingClass {
      get { return tradingClass_ ?? TradingClassDefaultValue; }
      set {
        tradingClass_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the tradingClass field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasTradingClass {
      get { return tradingClass_ != null; }
    }
    /// <summary>Clears the value of the tradingClass field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearTradingClass() {
      tradingClass_ = null;
    }

    /// <summary>Field number for the "secIdType" field.</summary>
    public const int SecIdTypeFieldNumber = 13;
    private readonly static string SecIdTypeDefaultValue = "";

    private string secIdType_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string SecIdType {
      get { return secIdType_ ?? SecIdTypeDefaultValue; }
      set {
        secIdType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the secIdType field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasSecIdType {
      get { return secIdType_ != null; }
    }
    /// <summary>Clears the value of the secIdType field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearSecIdType() {
      secIdType_ = null;
    }

    /// <summary>Field number for the "secId" field.</summary>
    public const int SecIdFieldNumber = 14;
    private readonly static string SecIdDefaultValue = "";

    private string secId_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string SecId {
      get { return secId_ ?? SecIdDefaultValue; }
      set {
        secId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the secId field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasSecId {
      get { return secId_ != null; }
    }
    /// <summary>Clears the value of the secId field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearSecId() {
      secId_ = null;
    }

    /// <summary>Field number for the "description" field.</summary>
    public const int DescriptionFieldNumber = 15;
    private readonly static string DescriptionDefaultValue = "";

    private string description_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Description {
      get { return description_ ?? DescriptionDefaultValue; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the description field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDescription {
      get { return description_ != null; }
    }
    /// <summary>Clears the value of the description field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDescription() {
      description_ = null;
    }

    /// <summary>Field number for the "issuerId" field.</summary>
    public const int IssuerIdFieldNumber = 16;
    private readonly static string IssuerIdDefaultValue = "";

    private string issuerId_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string IssuerId {
      get { return issuerId_ ?? IssuerIdDefaultValue; }
      set {
        // IssuerId is field 16, the first field whose tag needs two bytes on the wire; see the
        // write and size methods.
        issuerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the issuerId field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasIssuerId {
      get { return issuerId_ != null; }
    }
    /// <summary>Clears the value of the issuerId field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearIssuerId() {
      issuerId_ = null;
    }

    /// <summary>Field number for the "deltaNeutralContract" field.</summary>
    public const int DeltaNeutralContractFieldNumber = 17;
    /// <summary>
    /// There are no Has or Clear members for this field. Presence is the reference being non-null,
    /// and assigning null removes the field.
    /// </summary>
    private global::IBApi.protobuf.DeltaNeutralContract deltaNeutralContract_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::IBApi.protobuf.DeltaNeutralContract DeltaNeutralContract {
      get { return deltaNeutralContract_; }
      set {
        // The setter stores the caller's instance itself, so later changes the caller makes to it
        // show through this contract.
        deltaNeutralContract_ = value;
      }
    }

    /// <summary>Field number for the "includeExpired" field.</summary>
    public const int IncludeExpiredFieldNumber = 18;
    private readonly static bool IncludeExpiredDefaultValue = false;

    private bool includeExpired_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IncludeExpired {
      // Presence uses bit 8, so an explicit false is distinguished from unset by HasIncludeExpired
      // and is written to the wire.
      get { if ((_hasBits0 & 8) != 0) { return includeExpired_; } else { return IncludeExpiredDefaultValue; } }
      set {
        _hasBits0 |= 8;
        includeExpired_ = value;
      }
    }
    /// <summary>Gets whether the "includeExpired" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasIncludeExpired {
      get { return (_hasBits0 & 8) != 0; }
    }
    /// <summary>Clears the value of the "includeExpired" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearIncludeExpired() {
      _hasBits0 &= ~8;
    }

    /// <summary>Field number for the "comboLegsDescrip" field.</summary>
    public const int ComboLegsDescripFieldNumber = 19;
    private readonly static string ComboLegsDescripDefaultValue = "";

    private string comboLegsDescrip_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ComboLegsDescrip {
      get { return comboLegsDescrip_ ?? ComboLegsDescripDefaultValue; }
      set {
        // Null is rejected here like the other strings, and ClearComboLegsDescrip is the way to
        // unset.
        comboLegsDescrip_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the comboLegsDescrip field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasComboLegsDescrip {
      get { return comboLegsDescrip_ != null; }
    }
    /// <summary>Clears the value of the comboLegsDescrip field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearComboLegsDescrip() {
      comboLegsDescrip_ = null;
    }

    /// <summary>Field number for the "comboLegs" field.</summary>
    public const int ComboLegsFieldNumber = 20;
    /// <summary>
    /// The codec carries tag 162, which is (20 &lt;&lt; 3) | 2: field 20 with length-delimited wire
    /// type. The write, size and read paths all use this one codec, so they agree on the tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::IBApi.protobuf.ComboLeg> _repeated_comboLegs_codec
        = pb::FieldCodec.ForMessage(162, global::IBApi.protobuf.ComboLeg.Parser);
    /// <summary>
    /// The list is readonly and ComboLegs has no setter, so callers edit its contents in place, and
    /// it is never null.
    /// </summary>
    private readonly pbc::RepeatedField<global::IBApi.protobuf.ComboLeg> comboLegs_ = new pbc::RepeatedField<global::IBApi.protobuf.ComboLeg>();
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::IBApi.protobuf.ComboLeg> ComboLegs {
      get { return comboLegs_; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A non-Contract argument becomes null through the cast, and the typed overload then returns
      // false.
      return Equals(other as Contract);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(Contract other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared through their getters, so an unset field matches one explicitly set to
      // its default. For example, an unset Symbol equals Symbol = "".
      if (ConId != other.ConId) return false;
      if (Symbol != other.Symbol) return false;
      if (SecType != other.SecType) return false;
      if (LastTradeDateOrContractMonth != other.LastTradeDateOrContractMonth) return false;
      // The doubles are compared by bit pattern, so two NaN values with the same bits are equal,
      // while 0.0 and -0.0 are not.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Strike, other.Strike)) return false;
      if (Right != other.Right) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Multiplier, other.Multiplier)) return false;
      if (Exchange != other.Exchange) return false;
      if (PrimaryExch != other.PrimaryExch) return false;
      if (Currency != other.Currency) return false;
      if (LocalSymbol != other.LocalSymbol) return false;
      if (TradingClass != other.TradingClass) return false;
      if (SecIdType != other.SecIdType) return false;
      if (SecId != other.SecId) return false;
      if (Description != other.Description) return false;
      if (IssuerId != other.IssuerId) return false;
      // object.Equals treats two nulls as equal and a null against a non-null as different, and it
      // uses the nested message's own Equals otherwise.
      if (!object.Equals(DeltaNeutralContract, other.DeltaNeutralContract)) return false;
      if (IncludeExpired != other.IncludeExpired) return false;
      if (ComboLegsDescrip != other.ComboLegsDescrip) return false;
      // The lists must have the same length and equal legs in the same order; the same legs in a
      // different order do not match.
      if(!comboLegs_.Equals(other.comboLegs_)) return false;
      // Unknown fields count too, so two contracts parsed from inputs that differ only in
      // unrecognised tags are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in each present field, so unset fields contribute nothing.
      int hash = 1;
      if (HasConId) hash ^= ConId.GetHashCode();
      if (HasSymbol) hash ^= Symbol.GetHashCode();
      if (HasSecType) hash ^= SecType.GetHashCode();
      if (HasLastTradeDateOrContractMonth) hash ^= LastTradeDateOrContractMonth.GetHashCode();
      // The same bitwise comparer that Equals uses hashes the double, keeping NaN and the sign of
      // zero consistent between the two methods.
      if (HasStrike) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Strike);
      if (HasRight) hash ^= Right.GetHashCode();
      if (HasMultiplier) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Multiplier);
      if (HasExchange) hash ^= Exchange.GetHashCode();
      if (HasPrimaryExch) hash ^= PrimaryExch.GetHashCode();
      if (HasCurrency) hash ^= Currency.GetHashCode();
      if (HasLocalSymbol) hash ^= LocalSymbol.GetHashCode();
      if (HasTradingClass) hash ^= TradingClass.GetHashCode();
      if (HasSecIdType) hash ^= SecIdType.GetHashCode();
      if (HasSecId) hash ^= SecId.GetHashCode();
      if (HasDescription) hash ^= Description.GetHashCode();
      if (HasIssuerId) hash ^= IssuerId.GetHashCode();
      // The nested message adds to the hash only when it is non-null.
      if (deltaNeutralContract_ != null) hash ^= DeltaNeutralContract.GetHashCode();
      if (HasIncludeExpired) hash ^= IncludeExpired.GetHashCode();
      if (HasComboLegsDescrip) hash ^= ComboLegsDescrip.GetHashCode();
      // The list is always hashed, even when empty.
      hash ^= comboLegs_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // The text is the library's JSON diagnostic rendering, meant for logs and debugging rather
      // than for parsing back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // The library sets up a write context and calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag byte is (field number << 3) | wire type; 8 is field 1 as a varint. Fields go out
      // in number order and only when present.
      if (HasConId) {
        output.WriteRawTag(8);
        output.WriteInt32(ConId);
      }
      if (HasSymbol) {
        output.WriteRawTag(18);
        output.WriteString(Symbol);
      }
      if (HasSecType) {
        output.WriteRawTag(26);
        output.WriteString(SecType);
      }
      if (HasLastTradeDateOrContractMonth) {
        output.WriteRawTag(34);
        output.WriteString(LastTradeDateOrContractMonth);
      }
      if (HasStrike) {
        // 41 is (5 << 3) | 1, a fixed 64-bit value, so the double always takes 8 bytes after its
        // tag.
        output.WriteRawTag(41);
        output.WriteDouble(Strike);
      }
      if (HasRight) {
        output.WriteRawTag(50);
        output.WriteString(Right);
      }
      if (HasMultiplier) {
        // 57 is (7 << 3) | 1, the fixed 64-bit type again, for the multiplier.
        output.WriteRawTag(57);
        output.WriteDouble(Multiplier);
      }
      if (HasExchange) {
        output.WriteRawTag(66);
        output.WriteString(Exchange);
      }
      if (HasPrimaryExch) {
        output.WriteRawTag(74);
        output.WriteString(PrimaryExch);
      }
      if (HasCurrency) {
        output.WriteRawTag(82);
        output.WriteString(Currency);
      }
      if (HasLocalSymbol) {
        output.WriteRawTag(90);
        output.WriteString(LocalSymbol);
      }
      if (HasTradingClass) {
        output.WriteRawTag(98);
        output.WriteString(TradingClass);
      }
      if (HasSecIdType) {
        output.WriteRawTag(106);
        output.WriteString(SecIdType);
      }
      if (HasSecId) {
        output.WriteRawTag(114);
        output.WriteString(SecId);
      }
      if (HasDescription) {
        output.WriteRawTag(122);
        output.WriteString(Description);
      }
      if (HasIssuerId) {
        // Field 16 gives (16 << 3) | 2 = 130, which is above 127, so the varint tag takes two
        // bytes, 130 and 1.
        output.WriteRawTag(130, 1);
        output.WriteString(IssuerId);
      }
      if (deltaNeutralContract_ != null) {
        // 138,1 encodes (17 << 3) | 2. WriteMessage writes the nested size and then its body.
        output.WriteRawTag(138, 1);
        output.WriteMessage(DeltaNeutralContract);
      }
      if (HasIncludeExpired) {
        // 144,1 encodes (18 << 3) | 0, a varint, and the bool follows as one byte.
        output.WriteRawTag(144, 1);
        output.WriteBool(IncludeExpired);
      }
      if (HasComboLegsDescrip) {
        output.WriteRawTag(154, 1);
        output.WriteString(ComboLegsDescrip);
      }
      // Each leg is written as its own record with tag 162 and a length prefix; an empty list
      // writes nothing.
      comboLegs_.WriteTo(ref output, _repeated_comboLegs_codec);
      if (_unknownFields != null) {
        // Unknown fields are appended last, so unrecognised input fields survive a parse and
        // re-serialise.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // This method must mirror InternalWriteTo case by case. If a field is written without being
      // counted here, or the reverse, the size and the bytes written no longer match.
      int size = 0;
      if (HasConId) {
        // Fields 1 to 15 need one tag byte. For example, ConId = 5 costs 1 + 1 = 2 bytes, and a
        // string adds its length prefix plus its UTF-8 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ConId);
      }
      if (HasSymbol) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Symbol);
      }
      if (HasSecType) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SecType);
      }
      if (HasLastTradeDateOrContractMonth) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastTradeDateOrContractMonth);
      }
      if (HasStrike) {
        // A tag byte plus a fixed 8 bytes means a present Strike always adds 9, whatever its
        // value.
        size += 1 + 8;
      }
      if (HasRight) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Right);
      }
      if (HasMultiplier) {
        size += 1 + 8;
      }
      if (HasExchange) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Exchange);
      }
      if (HasPrimaryExch) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PrimaryExch);
      }
      if (HasCurrency) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Currency);
      }
      if (HasLocalSymbol) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LocalSymbol);
      }
      if (HasTradingClass) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TradingClass);
      }
      if (HasSecIdType) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SecIdType);
      }
      if (HasSecId) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SecId);
      }
      if (HasDescription) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (HasIssuerId) {
        // Fields 16 and up need two tag bytes. For example, IssuerId "AB" costs 2 + 1 length byte
        // + 2 = 5.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(IssuerId);
      }
      if (deltaNeutralContract_ != null) {
        // The nested size includes its own length prefix, plus two bytes for tag 138,1.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(DeltaNeutralContract);
      }
      if (HasIncludeExpired) {
        // Two tag bytes plus one byte for the bool value give 3.
        size += 2 + 1;
      }
      if (HasComboLegsDescrip) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ComboLegsDescrip);
      }
      // The codec counts one two-byte tag, a length and the body for every leg.
      size += comboLegs_.CalculateSize(_repeated_comboLegs_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(Contract other) {
      // A null source leaves this instance unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Only fields set in the source overwrite this one, and unset source fields never clear
      // anything here. For example, merging a source with only Currency set changes only Currency.
      if (other.HasConId) {
        ConId = other.ConId;
      }
      if (other.HasSymbol) {
        Symbol = other.Symbol;
      }
      if (other.HasSecType) {
        SecType = other.SecType;
      }
      if (other.HasLastTradeDateOrContractMonth) {
        LastTradeDateOrContractMonth = other.LastTradeDateOrContractMonth;
      }
      if (other.HasStrike) {
        Strike = other.Strike;
      }
      if (other.HasRight) {
        Right = other.Right;
      }
      if (other.HasMultiplier) {
        Multiplier = other.Multiplier;
      }
      if (other.HasExchange) {
        Exchange = other.Exchange;
      }
      if (other.HasPrimaryExch) {
        PrimaryExch = other.PrimaryExch;
      }
      if (other.HasCurrency) {
        Currency = other.Currency;
      }
      if (other.HasLocalSymbol) {
        LocalSymbol = other.LocalSymbol;
      }
      if (other.HasTradingClass) {
        TradingClass = other.TradingClass;
      }
      if (other.HasSecIdType) {
        SecIdType = other.SecIdType;
      }
      if (other.HasSecId) {
        SecId = other.SecId;
      }
      if (other.HasDescription) {
        Description = other.Description;
      }
      if (other.HasIssuerId) {
        IssuerId = other.IssuerId;
      }
      // The nested message is merged field by field into this one's, and an empty instance is
      // created first when this side has none.
      if (other.deltaNeutralContract_ != null) {
        if (deltaNeutralContract_ == null) {
          DeltaNeutralContract = new global::IBApi.protobuf.DeltaNeutralContract();
        }
        DeltaNeutralContract.MergeFrom(other.DeltaNeutralContract);
      }
      if (other.HasIncludeExpired) {
        IncludeExpired = other.IncludeExpired;
      }
      if (other.HasComboLegsDescrip) {
        ComboLegsDescrip = other.ComboLegsDescrip;
      }
      // Legs are appended rather than replaced: two existing legs merged with three source legs
      // give five.
      comboLegs_.Add(other.comboLegs_);
      // Unknown fields from both sides are combined instead of the source's replacing this one's.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parsing merges into the current state and does not reset it, so reading into a populated
      // contract keeps any fields the input lacks.
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop normally.
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 closes a group. Returning here hands control back to whatever reader opened
        // that group.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        // The whole tag is compared, not only the field number, so field 1 sent with an unexpected
        // wire type falls through to the unknown fields.
        if (tag == 8) {
          ConId = input.ReadInt32();
          continue;
        }
        if (tag == 18) {
          // If a scalar field occurs more than once in the input, each read overwrites the last,
          // so the final occurrence wins.
          Symbol = input.ReadString();
          continue;
        }
        if (tag == 26) {
          SecType = input.ReadString();
          continue;
        }
        if (tag == 34) {
          LastTradeDateOrContractMonth = input.ReadString();
          continue;
        }
        if (tag == 41) {
          Strike = input.ReadDouble();
          continue;
        }
        if (tag == 50) {
          Right = input.ReadString();
          continue;
        }
        if (tag == 57) {
          Multiplier = input.ReadDouble();
          continue;
        }
        if (tag == 66) {
          Exchange = input.ReadString();
          continue;
        }
        if (tag == 74) {
          PrimaryExch = input.ReadString();
          continue;
        }
        if (tag == 82) {
          Currency = input.ReadString();
          continue;
        }
        if (tag == 90) {
          LocalSymbol = input.ReadString();
          continue;
        }
        if (tag == 98) {
          TradingClass = input.ReadString();
          continue;
        }
        if (tag == 106) {
          SecIdType = input.ReadString();
          continue;
        }
        if (tag == 114) {
          SecId = input.ReadString();
          continue;
        }
        if (tag == 122) {
          Description = input.ReadString();
          continue;
        }
        // ReadTag returns the decoded varint, so 130 here matches the two bytes 130,1 that
        // InternalWriteTo emits for field 16.
        if (tag == 130) {
          IssuerId = input.ReadString();
          continue;
        }
        if (tag == 138) {
          // Repeated occurrences of field 17 merge into the same nested instance instead of
          // replacing it.
          if (deltaNeutralContract_ == null) {
            DeltaNeutralContract = new global::IBApi.protobuf.DeltaNeutralContract();
          }
          input.ReadMessage(DeltaNeutralContract);
          continue;
        }
        if (tag == 144) {
          // 144 is (18 << 3) | 0; any non-zero varint reads as true.
          IncludeExpired = input.ReadBool();
          continue;
        }
        if (tag == 154) {
          ComboLegsDescrip = input.ReadString();
          continue;
        }
        if (tag == 162) {
          // The codec reads the leg records tagged 162 and appends them, one ComboLeg per record,
          // to whatever the list already holds.
          comboLegs_.AddEntriesFrom(ref input, _repeated_comboLegs_codec);
          continue;
        }
        // Any other tag is kept as an unknown field rather than dropped, and InternalWriteTo
        // writes it back out.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
    }

  }

  #endregion

}

#endregion Designer generated code
