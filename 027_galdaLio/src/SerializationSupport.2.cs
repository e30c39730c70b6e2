/*
 * Extension methods on BinaryWriter and BinaryReader that move nullable objects into and out of a
 * binary stream. Each writer first emits a Boolean null marker, where true means the object is
 * missing, and then passes the stream to the object's own save method. Each matching reader
 * consumes that marker and either returns null or calls the type's static load routine, so writes
 * and reads must happen in the same order for the stream to stay aligned. The three property-list
 * readers use a different layout with no marker: an Int32 count followed by that many Int32 enum
 * values. A null writer or reader makes every method do nothing or return null.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using galdaLio.Analysis;
using galdaLio;
using Montecarlo;
using elbeRen;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using galdaLio.WhatIf;

namespace galdaLio;

public static partial class SerializationSupport
{
    internal static void WritePutCallParity(this BinaryWriter bw, PutCallParity s)
    {
        // With a null writer nothing is written, not even the marker, so a reader expecting a
        // marker here would read the following field's bytes instead.
        if (bw is null)
        {
            return;
        }

        // A null object becomes a single true byte with no payload, because BinaryWriter stores a
        // Boolean as one byte.
        if (s is null)
        {
            bw.Write(true);
            return;
        }

        // False tells the reader that the object's own serialized data follows immediately after
        // this byte.
        bw.Write(false);
        s.Serialize(bw);
    }

    internal static void WritePortfolioLayout(this BinaryWriter bw, PortfolioLayout s)
    {
        if (bw is null)
        {
            return;
        }

        if (s is null)
        {
            bw.Write(true);
            return;
        }

        bw.Write(false);
        s.WriteLayout(bw);
    }

    internal static void WriteChainStrikeRangeSettings(this BinaryWriter bw, ChainStrikeRangeSettings s)
    {
        if (bw is null)
        {
            return;
        }

        if (s is null)
        {
            bw.Write(true);
            return;
        }

        bw.Write(false);
        s.WriteSettings(bw);
    }

    /// <summary>
    /// Unlike the internal writers around it, this one is public and named plainly Write, so a call
    /// reads as bw.Write(filters) next to the built-in overloads.
    /// </summary>
    public static void Write(this BinaryWriter bw, PriceFilters f)
    {
        if (bw is null)
        {
            return;
        }

        if (f is null)
        {
            bw.Write(true);
            return;
        }

        bw.Write(false);
        f.SaveBinaryWriter(bw);
    }

    internal static void WriteGammaScalping(this BinaryWriter bw, GammaScalping s)
    {
        if (bw is null)
        {
            return;
        }

        if (s is null)
        {
            bw.Write(true);
            return;
        }

        bw.Write(false);
        s.Save(bw);
    }

    internal static void WriteGammaScalpingStartStatus(this BinaryWriter bw, GammaScalpingStartStatus s)
    {
        if (bw is null)
        {
            return;
        }

        if (s is null)
        {
            bw.Write(true);
            return;
        }

        bw.Write(false);
        s.Serialize(bw);
    }

    internal static void WriteGammaScalpingCall(this BinaryWriter bw, GammaScalpingCall s)
    {
        if (bw is null)
        {
            return;
        }

        if (s is null)
        {
            bw.Write(true);
            return;
        }

        bw.Write(false);
        s.SaveState(bw);
    }

    internal static void WriteGammaScalpingPut(this BinaryWriter bw, GammaScalpingPut s)
    {
        if (bw is null)
        {
            return;
        }

        if (s is null)
        {
            bw.Write(true);
            return;
        }

        bw.Write(false);
        s.Serialize(bw);
    }

    /// <summary>
    /// Reading mirrors the writers: the leading Boolean is consumed first, and a true value means
    /// the template was stored as null.
    /// </summary>
    internal static PayoffChartTemplate ReadPayoffChartTemplate(this BinaryReader br)
    {
        if (br is null)
        {
            return null;
        }

        if (br.ReadBoolean())
        {
            return null;
        }

        // This is reached only on a false marker, and ReadFromBinary must consume exactly the
        // bytes written for the template so that the next read starts at the right offset.
        return PayoffChartTemplate.ReadFromBinary(br);
    }

    internal static EquityChartTemplate ReadEquityChartTemplate(this BinaryReader br)
    {
        if (br is null)
        {
            return null;
        }

        if (br.ReadBoolean())
        {
            return null;
        }

        return EquityChartTemplate.Deserialize(br);
    }

    internal static StrategySettings ReadStrategySettings(this BinaryReader br)
    {
        if (br is null)
        {
            return null;
        }

        if (br.ReadBoolean())
        {
            return null;
        }

        return StrategySettings.CreateFromReader(br);
    }

    internal static ChainViewSettings ReadChainViewSettings(this BinaryReader br)
    {
        if (br is null)
        {
            return null;
        }

        if (br.ReadBoolean())
        {
            return null;
        }

        return ChainViewSettings.ReadSettings(br);
    }

    /// <summary>
    /// This list is stored as a count followed by its values, with no Boolean marker in front,
    /// unlike the object readers in this class.
    /// </summary>
    internal static List<Security.Properties> ReadSecurityProperties(this BinaryReader br)
    {
        if (br is null)
        {
            return null;
        }

        var count = br.ReadInt32();
        // A count of zero or below yields null rather than an empty list, so an empty list and a
        // missing one read back the same. For example, a stored count of 0 consumes only those
        // four bytes.
        if (count < 1)
        {
            return null;
        }

        var list = new List<Security.Properties>();
        for (var i = 0; i < count; i++)
        {
            // Each element is a 4-byte Int32 cast straight to the enum, so any integer passes
            // through even if the enum does not define it. A count of 3 consumes 4 + 3×4 = 16
            // bytes in total.
            list.Add((Security.Properties)br.ReadInt32());
        }

        return list;
    }

    internal static List<Trade.Properties> ReadTradeProperties(this BinaryReader br)
    {
        if (br is null)
        {
            return null;
        }

        var count = br.ReadInt32();
        if (count < 1)
        {
            return null;
        }

        var list = new List<Trade.Properties>();
        for (var i = 0; i < count; i++)
        {
            list.Add((Trade.Properties)br.ReadInt32());
        }

        return list;
    }

    internal static List<StrategyContext.Properties> ReadStrategyContextProperties(this BinaryReader br)
    {
        if (br is null)
        {
            return null;
        }

        var count = br.ReadInt32();
        if (count < 1)
        {
            return null;
        }

        var list = new List<StrategyContext.Properties>();
        for (var i = 0; i < count; i++)
        {
            list.Add((StrategyContext.Properties)br.ReadInt32());
        }

        return list;
    }

    /// <summary>
    /// Each history reader calls a factory on MultiTimeframeHistory that matches the element type,
    /// so the method chosen here must match the history type that was written.
    /// </summary>
    internal static MultiTimeframeHistory<GreeksComposition> ReadGreeksCompositionHistory(this BinaryReader br)
    {
        if (br is null)
        {
            return null;
        }

        if (br.ReadBoolean())
        {
            return null;
        }

        return MultiTimeframeHistory<GreeksComposition>.CreateGreeksCompositionHistory(br);
    }

    internal static MultiTimeframeHistory<PortfolioHistoryData> ReadPortfolioHistory(this BinaryReader br)
    {
        if (br is null)
        {
            return null;
        }

        if (br.ReadBoolean())
        {
            return null;
        }

        return MultiTimeframeHistory<PortfolioHistoryData>.CreatePortfolioHistory(br);
    }

    internal static MultiTimeframeHistory<PortfolioHedgeHistoryData> ReadPortfolioHedgeHistory(
        this BinaryReader br)
    {
        if (br is null)
        {
            return null;
        }

        if (br.ReadBoolean())
        {
            return null;
        }

        return MultiTimeframeHistory<PortfolioHedgeHistoryData>.CreatePortfolioHedgeHistory(br);
    }

    internal static MultiTimeframeHistory<double> ReadDoubleHistory(this BinaryReader br)
    {
        if (br is null)
        {
            return null;
        }

        if (br.ReadBoolean())
        {
            return null;
        }

        return MultiTimeframeHistory<double>.CreateDoubleHistory(br);
    }

    /// <summary>
    /// Trade.Deserialize reads one trade, while ReadTradeList below reads a whole collection, and
    /// each has its own marker.
    /// </summary>
    internal static Trade ReadTrade(this BinaryReader br)
    {
        if (br is null)
        {
            return null;
        }

        if (br.ReadBoolean())
        {
            return null;
        }

        return Trade.Deserialize(br);
    }

    internal static TradeList ReadTradeList(this BinaryReader br)
    {
        if (br is null)
        {
            return null;
        }

        if (br.ReadBoolean())
        {
            return null;
        }

        return TradeList.ReadTradeList(br);
    }
}
