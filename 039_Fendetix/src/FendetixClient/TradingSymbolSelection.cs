/*
 * Describes a tradable symbol whose calculations are simple: quote amounts are price times base
 * amount, profit follows the ratio of close to entry price, and the session is open around the
 * clock. It also formats profit with a currency symbol, falling back when the connection's
 * currency table has no entry. Binary persistence runs in both directions through the nested
 * serializer, which hands reading to ReadBinary and writing to WriteBinary. Both directions go
 * through base-class routines.
 */
using System;
using System.IO;
using calneVo;
using DataFeed;
using SymbolManagerConnector;

namespace FendetixClient
{
  internal sealed class TradingSymbolSelection : SymbolSelection
  {
    internal InstrumentMapper Detail;

    public override SymbolSelection CreateCopy()
    {
      TradingSymbolSelection symbolSelection = new TradingSymbolSelection();
      symbolSelection.CreateCopyBase(this);
      // The copy gets the same Detail reference rather than a new mapper, so the original and the
      // copy share one instance.
      symbolSelection.Detail = this.Detail;
      return symbolSelection;
    }

    public override double? GetSecondaryCurrencyTradeQuantity(
      double price,
      double amountBase)
    {
      // For example, price 2.5 and amountBase 4 give 10.
      return new double?(price * amountBase);
    }

    /// <summary>
    /// When the entry-price check passes, the result is the fractional price change scaled by the
    /// quote amount; entry 100, close 110 and amountQuote 200 give (1.1 - 1) * 200 = 20. When the
    /// check fails the result is 0.0, which also avoids dividing by the entry price.
    /// </summary>
    public override double GetProfitLoss(double amountQuote, double entryPrice, double closePrice) => !TradingSymbolSelection2.IsValidPrice(entryPrice, 448, 468) ? 0.0 : (closePrice / entryPrice - 1.0) * amountQuote;

    public override double GetOrderAmount(double orderAmount, double orderPrice) => orderAmount;

    public override double GetTakeProfitStopLossPrice(
      double entryPrice,
      double entryAmount,
      double halfSpreadTicks,
      bool isBuySide)
    {
      // Each input passes three guards in turn, and any failing guard returns NaN before the
      // formula runs.
      if (GenericHelper.IsInfinite(entryPrice, 508, 401))
        return double.NaN;
      if (AssemblyResolveHandler.IsNaNValue(entryPrice, 223, 'Ã'))
        return double.NaN;
      if (GenericComparer.Absolute(entryPrice, 755, 'ˎ') < double.Epsilon)
        return double.NaN;
      if (GenericHelper.IsInfinite(entryAmount, 314, 343))
        return double.NaN;
      if (AssemblyResolveHandler.IsNaNValue(entryAmount, 776, '̔'))
        return double.NaN;
      if (GenericComparer.Absolute(entryAmount, 139, '¶') < double.Epsilon)
        return double.NaN;
      if (GenericHelper.IsInfinite(halfSpreadTicks, 204, 161))
        return double.NaN;
      if (AssemblyResolveHandler.IsNaNValue(halfSpreadTicks, 791, '̋'))
        return double.NaN;
      if (Math.Abs(halfSpreadTicks) < double.Epsilon)
        return double.NaN;
      // For example, entryPrice 100, entryAmount 50 and halfSpreadTicks 2 give (150 / 50) * 2 = 6.
      double num = (entryPrice + entryAmount) / entryAmount * halfSpreadTicks;
      // Only the buy side passes through RoundTick; the sell side returns the unrounded value.
      if (isBuySide)
        num = this.RoundTick(num);
      return num;
    }

    public override bool IsInSession(DateTime time) => true;

    public override bool IsInSession(DateTime time, double secondsOffset, bool isOpen) => true;

    public override void GetCurrentTimeSession(DateTime time, out DateTime timeFrom, out DateTime timeTo)
    {
      // The time argument is ignored, and the session is built from the current time the helper
      // returns.
      DateTime now = AssemblyResolveHandler.GetCurrentTime('ɔ', 'Ȼ');
      timeFrom = JsonRestSerializer.GetDatePart(ref now, 965, 1002);
      // The end sits one day after timeFrom, minus one millisecond, so back-to-back sessions never
      // overlap.
      timeTo = timeFrom.AddDays(1.0).AddMilliseconds(-1.0);
    }

    public override void GetTodayTimeSession(DateTime time, out DateTime timeFrom, out DateTime timeTo)
    {
      DateTime now = AssemblyResolveHandler.GetCurrentTime('˧', 'ʈ');
      timeFrom = JsonRestSerializer.GetDatePart(ref now, 857, 886);
      timeTo = timeFrom.AddDays(1.0).AddMilliseconds(-1.0);
    }

    public override void GetTradingHours(DateTime time, Action<TimeSpan, TimeSpan, bool> addTimeSpans)
    {
      // One span, from the start of the day to 23:59:59.999, is reported as open. With a null
      // callback nothing happens.
      addTimeSpans?.Invoke(TimeSpan.Zero, new TimeSpan(0, 23, 59, 59, 999), true);
    }

    public override void GetTradingHours(
      DateTime time,
      out TimeSpan timeFrom,
      out TimeSpan timeTo,
      out bool isOpen)
    {
      timeFrom = TimeSpan.Zero;
      timeTo = new TimeSpan(0, 23, 59, 59, 999);
      isOpen = true;
    }

    public override string GetProfitLossString(double price)
    {
      string symbol = AssemblyResolveHandler.GetCurrencyField<SymbolSelection>(this, 100, 'e');
      CurrencyDescription currencyDescription;
      // The symbol from the table replaces the fallback only when the key exists and its entry is
      // not null.
      if (Connection.currencies.TryGetValue(GenericComparer.GetCurrencyKey<SymbolSelection>(this, 535, 'Ȃ'), out currencyDescription) && currencyDescription != null)
        symbol = currencyDescription.Symbol;
      return price.ToCurrencyString(symbol);
    }

    public override void SaveBinaryWriter(BinaryWriter writer) => this.SaveBinaryWriterBase(writer, 16095057);

    internal void WriteBinary(BinaryWriter writer) => SessionHelper.WriteSelection<SymbolSelection, BinaryWriter>(this, writer, '˿', 'ʣ');

    internal static TradingSymbolSelection ReadBinary(MemoryStream reader)
    {
      TradingSymbolSelection selection = new TradingSymbolSelection();
      // On a failed base read the half-built instance is discarded and null is returned. It reads
      // with the same constant that SaveBinaryWriter writes.
      return selection.ReadBinaryReaderBase(reader, 16095057) ? selection : null;
    }

    internal sealed class TradingSymbolSerializer : SymbolSelectionSerializer
    {
      public override SymbolSelection ReadBinaryReader(MemoryStream reader) => TradingSymbolSelection.ReadBinary(reader);

      public override void SaveBinaryWriter(BinaryWriter writer, SymbolSelection symbolSelection)
      {
        // Any selection of another type is skipped silently and nothing is written.
        if (!(symbolSelection is TradingSymbolSelection selection))
          return;
        selection.WriteBinary(writer);
      }
    }
  }
}
