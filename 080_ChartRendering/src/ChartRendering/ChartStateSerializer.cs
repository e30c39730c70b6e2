/*
 * Converts a chart state (an Id, TPO parameters and an anchor selection) to and from a binary
 * form. Serialize writes every value into a private MemoryStream and hands that stream to the
 * caller's writer through DateConversionExtensions.WriteStream. Deserialize reads the block back
 * with DateConversionExtensions.ReadStream and rebuilds a new instance. Both methods must keep the
 * same field order.
 */
using System;
using System.Collections.Generic;


namespace ChartRendering
{
    internal sealed class ChartStateSerializer
    {
        private const int SerializationHeader = 670339605;

        private const int SerializationVersion = 1;

		public StockChartDX.TPOParameters TpoParameters;

        public Guid Id = Guid.Empty;

        public DataFeed.ChartSelection AnchorPoint;

    /// <summary>
    /// A null writer returns at once and writes nothing. Otherwise the values go in this order: two
    /// leading values, then Id, then TpoParameters, then AnchorPoint.
    /// </summary>
    internal void Serialize(System.IO.BinaryWriter writer)
    {
        if (writer == null)
        {
            return;
        }
        // The whole block is built in memory first, so the caller's writer receives it in a single
        // WriteStream call.
        using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
        {
            using (System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(memoryStream))
            {
                StockChartDX.OnDrawingDeletingEventArgs.Ⴗ<System.IO.BinaryWriter>(binaryWriter, SerializationHeader, '˓', 748);
                StockChartDX.OnDrawingDeletingEventArgs.Ⴗ<System.IO.BinaryWriter>(binaryWriter, SerializationVersion, '͢', 861);
                StockChartDX.CandlesVolumeParameters.Ⴈ<System.IO.BinaryWriter>(binaryWriter, StockChartDX.OnPanelsIndexesChangedArgs.Ⴗ(ref Id, 878, 890), 'ʹ', 839);
                TpoSerialization.WriteTpoParameters(binaryWriter, TpoParameters);
                StockChartDX.OnPaintEventArgs.Ⴗ<DataFeed.ChartSelection, System.IO.BinaryWriter>(binaryWriter, AnchorPoint, '\u0091', '¯');
                // This runs inside both using blocks, so the in-memory writer is still open when
                // the stream is passed on.
                DateConversionExtensions.WriteStream(writer, memoryStream);
            }
        }
    }

    /// <summary>
    /// Returns null for a null reader or a mismatched leading value. Otherwise it returns a new
    /// instance whose fields are read in the order Serialize writes them.
    /// </summary>
    internal static ChartStateSerializer Deserialize(System.IO.BinaryReader reader)
    {
        if (reader == null)
        {
            return null;
        }
        ChartStateSerializer result;
        using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
        {
            DateConversionExtensions.ReadStream(reader, memoryStream);
            StockChartDX.OnChangeTimeframeArgs.Ⴃ<System.IO.Stream>(memoryStream, 0L, System.IO.SeekOrigin.Begin, 102, 'J');
            using (System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(memoryStream))
            {
                // If the first value read differs from SerializationHeader, nothing more is read
                // and the result is null.
                if (StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyleExtensions.Ⴀ<System.IO.BinaryReader>(binaryReader, 313, 364) != SerializationHeader)
                {
                    result = null;
                }
                else
                {
                    // The second value is read and not stored, which moves the reader on to the Id
                    // bytes.
                    StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyleExtensions.Ⴀ<System.IO.BinaryReader>(binaryReader, 717, 664);
                    // Id is rebuilt from a 16-byte array. Because of the "as" cast, TpoParameters
                    // is null when the stored parameters are of another type.
                    result = new ChartStateSerializer
                    {
                        Id = new Guid(BarSeriesView.ReadPayload<System.IO.BinaryReader>(binaryReader, 16, 693, 655)),
                        TpoParameters = StockChartDX.PriceStyleParametersSerialization.ReadPriceStyleParameters(binaryReader) as StockChartDX.TPOParameters,
                        AnchorPoint = ႼႨ.Ⴈ<System.IO.BinaryReader>(binaryReader, 37, 'r')
                    };
                }
            }
        }
        return result;
    }

        /// <summary>
        /// A list of LineSegment items paired with a float weight, with no logic of its own.
        /// </summary>
        internal sealed class ItemGroup
        {
            internal List<LineSegment> items;

            internal float weight;
        }
}
}
