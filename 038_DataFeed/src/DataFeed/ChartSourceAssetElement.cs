/*
 * Holds one chart source entry: a data symbol, an optional orders symbol and an optional time
 * window. Entries are copied field by field and shown as a label that names their data feeds.
 * WriteTo serializes an entry into a memory buffer behind a marker and version. ReadFrom parses
 * such a block in the same field order and returns null if the marker differs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;
using calneVo;
using DataFeed.ChartSources;
using DevComponents.Editors;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DataFeed;

public partial class ChartSourceAssetElement
{
    public SymbolSelection DataSymbol;
    public SymbolSelection OrdersSymbol;
    /// <summary>
    /// True only when both bounds are something other than zero, MinValue or MaxValue, so a default
    /// bound on either side turns filtering off.
    /// </summary>
    public bool FilterData => FromTime != TimeSpan.Zero && FromTime != TimeSpan.MinValue && FromTime != TimeSpan.MaxValue
                              && ToTime != TimeSpan.Zero && ToTime != TimeSpan.MinValue && ToTime != TimeSpan.MaxValue;
    public TimeSpan FromTime = TimeSpan.Zero;
    public TimeSpan ToTime = TimeSpan.Zero;
    
    public ChartSourceAssetElement()
    {
    }
    
    /// <summary>
    /// A null source keeps the defaults. Symbols are copied through CreateCopy, and null symbols
    /// stay null.
    /// </summary>
    public ChartSourceAssetElement(ChartSourceAssetElement rhs)
    {
        if(rhs is null)
            return;

        DataSymbol = rhs.DataSymbol?.CreateCopy();
        OrdersSymbol = rhs.OrdersSymbol?.CreateCopy();
        FromTime = new TimeSpan(rhs.FromTime.Ticks);
        ToTime = new TimeSpan(rhs.ToTime.Ticks);
    }
    
    /// <summary>
    /// Example: data ES on feed A with orders ES on feed B gives "ES [ A ] / B". An orders symbol
    /// with a different name is appended after " - ", and its feed is shown only if it differs from
    /// the data feed.
    /// </summary>
    public override string ToString()
    {
        if(DataSymbol == null)
            return base.ToString();
            
        var s = new System.Text.StringBuilder();
        s.Append(DataSymbol.Name);

        var dataDataFeed = string.Empty;

        var dataFeed = AvailableDataFeeds.GetBySymbolSelection(DataSymbol);
        if(dataFeed is not null)
        {
            dataDataFeed = dataFeed.ShortDataFeedName;
            s.Append($" [ {dataDataFeed} ]");
        }

        if (OrdersSymbol != null)
        {
            var ordersDataFeed = string.Empty;

            dataFeed = AvailableDataFeeds.GetBySymbolSelection(OrdersSymbol);
            
            if(dataFeed is not null)
                ordersDataFeed = dataFeed.ShortDataFeedName;
        
            if (OrdersSymbol.Name != DataSymbol.Name)
            {
                s.Append(" - ");
                s.Append(OrdersSymbol.Name);
            
                if (ordersDataFeed != dataDataFeed)
                    s.Append($" [ {ordersDataFeed} ]");
            }
            else if (ordersDataFeed != dataDataFeed)
                s.Append(" / ").Append(ordersDataFeed);
        }
        return s.ToString();        
    }

    internal void WriteTo(BinaryWriter w)
    {
        if (w is null)
            return;
        
        using var ms = new MemoryStream();
        
        using (BinaryWriter bw = new BinaryWriter(ms))
        {
            // ReadFrom rejects the block when this marker does not match.
            bw.Write(527570563);
            bw.Write(1); // Version

            SerializationSupport.Write(bw, DataSymbol);
            SerializationSupport.Write(bw, OrdersSymbol);
            bw.Write(FromTime.Ticks);
            bw.Write(ToTime.Ticks);

            calneVo.LoadSave.Write(w, ms);
        }
    }
    
    internal static ChartSourceAssetElement ReadFrom(BinaryReader r)
    {
        if (r is null)
            return null;

        using var ms = new MemoryStream();
        
        // Rewinding is needed so that parsing starts at the marker.
        calneVo.LoadSave.Read(r, ms);
        ms.Seek(0, SeekOrigin.Begin);

        using var br = new BinaryReader(ms);
        var key = br.ReadInt32();

        if (key != 527570563)
            return null;

        // The version is read only to step past it.
        br.ReadInt32();

        // Fields are read in the order WriteTo writes them.
        return new ChartSourceAssetElement
        {
            DataSymbol = SerializationSupport.ReadSymbolSelection(br, true),
            OrdersSymbol = SerializationSupport.ReadSymbolSelection(br, true),
            FromTime = new TimeSpan(br.ReadInt64()),
            ToTime = new TimeSpan(br.ReadInt64())
        };
    }
}
